namespace MelroRel
{
    partial class ListaCertyfikatow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListaCertyfikatow));
            this.gridCertyfikaty = new MetroFramework.Controls.MetroGrid();
            this.NumerSeryjny = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Podmiot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Wystawca = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WaznyDo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WUzyciu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridCertyfikaty)).BeginInit();
            this.SuspendLayout();
            // 
            // gridCertyfikaty
            // 
            this.gridCertyfikaty.AllowUserToAddRows = false;
            this.gridCertyfikaty.AllowUserToDeleteRows = false;
            this.gridCertyfikaty.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridCertyfikaty.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.NumerSeryjny, this.Podmiot, this.Wystawca, this.WaznyDo, this.WUzyciu });
            this.gridCertyfikaty.Location = new System.Drawing.Point(23, 63);
            this.gridCertyfikaty.Name = "gridCertyfikaty";
            this.gridCertyfikaty.ReadOnly = true;
            this.gridCertyfikaty.Size = new System.Drawing.Size(854, 314);
            this.gridCertyfikaty.TabIndex = 0;
            // 
            // NumerSeryjny
            // 
            this.NumerSeryjny.HeaderText = "Numer seryjny";
            this.NumerSeryjny.Name = "NumerSeryjny";
            this.NumerSeryjny.Width = 260;
            // 
            // Podmiot
            // 
            this.Podmiot.HeaderText = "Podmiot";
            this.Podmiot.Name = "Podmiot";
            this.Podmiot.Width = 230;
            // 
            // Wystawca
            // 
            this.Wystawca.HeaderText = "Wystawca";
            this.Wystawca.Name = "Wystawca";
            this.Wystawca.Width = 180;
            // 
            // WaznyDo
            // 
            this.WaznyDo.HeaderText = "Ważny do";
            this.WaznyDo.Name = "WaznyDo";
            this.WaznyDo.Width = 110;
            // 
            // WUzyciu
            // 
            this.WUzyciu.HeaderText = "W użyciu";
            this.WUzyciu.Name = "WUzyciu";
            this.WUzyciu.Width = 60;
            // 
            // ListaCertyfikatow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 400);
            this.Controls.Add(this.gridCertyfikaty);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ListaCertyfikatow";
            this.Style = MetroFramework.MetroColorStyle.Lime;
            this.Text = "Certyfikaty";
            this.Load += new System.EventHandler(this.ListaCertyfikatow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridCertyfikaty)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private MetroFramework.Controls.MetroGrid gridCertyfikaty;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumerSeryjny;
        private System.Windows.Forms.DataGridViewTextBoxColumn Podmiot;
        private System.Windows.Forms.DataGridViewTextBoxColumn Wystawca;
        private System.Windows.Forms.DataGridViewTextBoxColumn WaznyDo;
        private System.Windows.Forms.DataGridViewTextBoxColumn WUzyciu;
    }
}
