namespace MelroRel
{
    partial class About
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.lblNazwa = new MetroFramework.Controls.MetroLabel();
            this.lblWersja = new MetroFramework.Controls.MetroLabel();
            this.lblPodpis = new MetroFramework.Controls.MetroLabel();
            this.btnZamknij = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // lblNazwa
            // 
            this.lblNazwa.Font = new System.Drawing.Font("Calibri Light", 14F, System.Drawing.FontStyle.Bold);
            this.lblNazwa.Location = new System.Drawing.Point(23, 70);
            this.lblNazwa.Name = "lblNazwa";
            this.lblNazwa.Size = new System.Drawing.Size(300, 28);
            this.lblNazwa.Text = "XL2TelroNor";
            // 
            // lblWersja
            // 
            this.lblWersja.Location = new System.Drawing.Point(23, 106);
            this.lblWersja.Name = "lblWersja";
            this.lblWersja.Size = new System.Drawing.Size(300, 19);
            this.lblWersja.Text = "Wersja";
            // 
            // lblPodpis
            // 
            this.lblPodpis.Location = new System.Drawing.Point(23, 132);
            this.lblPodpis.Name = "lblPodpis";
            this.lblPodpis.Size = new System.Drawing.Size(300, 19);
            this.lblPodpis.Text = "Biblioteka podpisu";
            // 
            // btnZamknij
            // 
            this.btnZamknij.Location = new System.Drawing.Point(223, 170);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Size = new System.Drawing.Size(100, 30);
            this.btnZamknij.TabIndex = 0;
            this.btnZamknij.Text = "Zamknij";
            this.btnZamknij.UseSelectable = true;
            this.btnZamknij.Click += new System.EventHandler(this.btnZamknij_Click);
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 220);
            this.Controls.Add(this.lblNazwa);
            this.Controls.Add(this.lblWersja);
            this.Controls.Add(this.lblPodpis);
            this.Controls.Add(this.btnZamknij);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "About";
            this.Resizable = false;
            this.Style = MetroFramework.MetroColorStyle.Silver;
            this.Text = "O programie";
            this.ResumeLayout(false);
        }

        #endregion

        private MetroFramework.Controls.MetroLabel lblNazwa;
        private MetroFramework.Controls.MetroLabel lblWersja;
        private MetroFramework.Controls.MetroLabel lblPodpis;
        private MetroFramework.Controls.MetroButton btnZamknij;
    }
}
