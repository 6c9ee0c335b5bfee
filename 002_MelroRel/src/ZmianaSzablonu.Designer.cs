namespace MelroRel
{
    partial class ZmianaSzablonu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZmianaSzablonu));
            this.lblNumerFaktury = new MetroFramework.Controls.MetroLabel();
            this.button1 = new MetroFramework.Controls.MetroButton();
            this.cmbSzablony = new MetroFramework.Controls.MetroComboBox();
            this.SuspendLayout();
            // 
            // lblNumerFaktury
            // 
            this.lblNumerFaktury.AutoSize = true;
            this.lblNumerFaktury.Location = new System.Drawing.Point(57, 68);
            this.lblNumerFaktury.Name = "lblNumerFaktury";
            this.lblNumerFaktury.Size = new System.Drawing.Size(42, 19);
            this.lblNumerFaktury.TabIndex = 5;
            this.lblNumerFaktury.Text = "label1";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.button1.Location = new System.Drawing.Point(58, 137);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(185, 33);
            this.button1.TabIndex = 4;
            this.button1.Text = "Zmień";
            this.button1.UseSelectable = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cmbSzablony
            // 
            this.cmbSzablony.FormattingEnabled = true;
            this.cmbSzablony.ItemHeight = 23;
            this.cmbSzablony.Location = new System.Drawing.Point(58, 99);
            this.cmbSzablony.Name = "cmbSzablony";
            this.cmbSzablony.Size = new System.Drawing.Size(185, 29);
            this.cmbSzablony.TabIndex = 3;
            this.cmbSzablony.UseSelectable = true;
            // 
            // ZmianaSzablonu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 197);
            this.Controls.Add(this.lblNumerFaktury);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmbSzablony);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ZmianaSzablonu";
            this.Resizable = false;
            this.Style = MetroFramework.MetroColorStyle.Green;
            this.Text = "Zmiana szablonu";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MetroFramework.Controls.MetroLabel lblNumerFaktury;
        private MetroFramework.Controls.MetroButton button1;
        private MetroFramework.Controls.MetroComboBox cmbSzablony;
    }
}
