namespace MelroRel
{
    partial class Validation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Validation));
            this.lblNumer = new MetroFramework.Controls.MetroLabel();
            this.txtNumer = new MetroFramework.Controls.MetroTextBox();
            this.btnSprawdz = new MetroFramework.Controls.MetroButton();
            this.lblWynik = new MetroFramework.Controls.MetroLabel();
            this.txtXml = new MetroFramework.Controls.MetroTextBox();
            this.SuspendLayout();
            // 
            // lblNumer
            // 
            this.lblNumer.Location = new System.Drawing.Point(23, 67);
            this.lblNumer.Name = "lblNumer";
            this.lblNumer.Size = new System.Drawing.Size(110, 19);
            this.lblNumer.Text = "Numer faktury:";
            // 
            // txtNumer
            // 
            this.txtNumer.Location = new System.Drawing.Point(137, 64);
            this.txtNumer.Name = "txtNumer";
            this.txtNumer.Size = new System.Drawing.Size(200, 23);
            this.txtNumer.TabIndex = 0;
            // 
            // btnSprawdz
            // 
            this.btnSprawdz.Location = new System.Drawing.Point(347, 62);
            this.btnSprawdz.Name = "btnSprawdz";
            this.btnSprawdz.Size = new System.Drawing.Size(120, 27);
            this.btnSprawdz.TabIndex = 1;
            this.btnSprawdz.Text = "Sprawdź";
            this.btnSprawdz.UseSelectable = true;
            this.btnSprawdz.Click += new System.EventHandler(this.btnSprawdz_Click);
            // 
            // lblWynik
            // 
            this.lblWynik.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblWynik.Location = new System.Drawing.Point(23, 98);
            this.lblWynik.Name = "lblWynik";
            this.lblWynik.Size = new System.Drawing.Size(754, 19);
            this.lblWynik.Text = "";
            // 
            // txtXml
            // 
            this.txtXml.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtXml.Location = new System.Drawing.Point(23, 124);
            this.txtXml.MaxLength = 0;
            this.txtXml.Multiline = true;
            this.txtXml.Name = "txtXml";
            this.txtXml.ReadOnly = true;
            this.txtXml.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtXml.Size = new System.Drawing.Size(754, 396);
            this.txtXml.TabIndex = 2;
            this.txtXml.WordWrap = false;
            // 
            // Validation
            // 
            this.AcceptButton = this.btnSprawdz;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 540);
            this.Controls.Add(this.lblNumer);
            this.Controls.Add(this.txtNumer);
            this.Controls.Add(this.btnSprawdz);
            this.Controls.Add(this.lblWynik);
            this.Controls.Add(this.txtXml);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Validation";
            this.Style = MetroFramework.MetroColorStyle.Purple;
            this.Text = "Walidacja XML";
            this.ResumeLayout(false);
        }

        #endregion

        private MetroFramework.Controls.MetroLabel lblNumer;
        private MetroFramework.Controls.MetroTextBox txtNumer;
        private MetroFramework.Controls.MetroButton btnSprawdz;
        private MetroFramework.Controls.MetroLabel lblWynik;
        private MetroFramework.Controls.MetroTextBox txtXml;
    }
}
