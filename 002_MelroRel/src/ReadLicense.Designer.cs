namespace MelroRel
{
    partial class ReadLicense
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadLicense));
            this.txtRegulamin = new MetroFramework.Controls.MetroTextBox();
            this.btnAkceptuj = new MetroFramework.Controls.MetroButton();
            this.btnZamknij = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // txtRegulamin
            // 
            this.txtRegulamin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtRegulamin.Location = new System.Drawing.Point(23, 63);
            this.txtRegulamin.MaxLength = 0;
            this.txtRegulamin.Multiline = true;
            this.txtRegulamin.Name = "txtRegulamin";
            this.txtRegulamin.ReadOnly = true;
            this.txtRegulamin.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRegulamin.Size = new System.Drawing.Size(554, 380);
            this.txtRegulamin.TabIndex = 0;
            // 
            // btnAkceptuj
            // 
            this.btnAkceptuj.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAkceptuj.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnAkceptuj.Location = new System.Drawing.Point(287, 452);
            this.btnAkceptuj.Name = "btnAkceptuj";
            this.btnAkceptuj.Size = new System.Drawing.Size(180, 33);
            this.btnAkceptuj.TabIndex = 1;
            this.btnAkceptuj.Text = "Akceptuję regulamin";
            this.btnAkceptuj.UseSelectable = true;
            this.btnAkceptuj.Click += new System.EventHandler(this.btnAkceptuj_Click);
            // 
            // btnZamknij
            // 
            this.btnZamknij.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnZamknij.Location = new System.Drawing.Point(477, 452);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Size = new System.Drawing.Size(100, 33);
            this.btnZamknij.TabIndex = 2;
            this.btnZamknij.Text = "Zamknij";
            this.btnZamknij.UseSelectable = true;
            this.btnZamknij.Click += new System.EventHandler(this.btnZamknij_Click);
            // 
            // ReadLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 500);
            this.Controls.Add(this.txtRegulamin);
            this.Controls.Add(this.btnAkceptuj);
            this.Controls.Add(this.btnZamknij);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReadLicense";
            this.Style = MetroFramework.MetroColorStyle.Green;
            this.Text = "Regulamin";
            this.Load += new System.EventHandler(this.ReadLicense_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private MetroFramework.Controls.MetroTextBox txtRegulamin;
        private MetroFramework.Controls.MetroButton btnAkceptuj;
        private MetroFramework.Controls.MetroButton btnZamknij;
    }
}
