namespace MelroRel
{
    partial class Reports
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reports));
            this.lblOd = new MetroFramework.Controls.MetroLabel();
            this.dtOd = new MetroFramework.Controls.MetroDateTime();
            this.lblDo = new MetroFramework.Controls.MetroLabel();
            this.dtDo = new MetroFramework.Controls.MetroDateTime();
            this.btnPokaz = new MetroFramework.Controls.MetroButton();
            this.gridRaporty = new MetroFramework.Controls.MetroGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gridRaporty)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOd
            // 
            this.lblOd.Location = new System.Drawing.Point(23, 67);
            this.lblOd.Name = "lblOd";
            this.lblOd.Size = new System.Drawing.Size(30, 19);
            this.lblOd.Text = "Od:";
            // 
            // dtOd
            // 
            this.dtOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtOd.Location = new System.Drawing.Point(57, 63);
            this.dtOd.Name = "dtOd";
            this.dtOd.Size = new System.Drawing.Size(120, 29);
            this.dtOd.TabIndex = 0;
            // 
            // lblDo
            // 
            this.lblDo.Location = new System.Drawing.Point(193, 67);
            this.lblDo.Name = "lblDo";
            this.lblDo.Size = new System.Drawing.Size(30, 19);
            this.lblDo.Text = "Do:";
            // 
            // dtDo
            // 
            this.dtDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDo.Location = new System.Drawing.Point(227, 63);
            this.dtDo.Name = "dtDo";
            this.dtDo.Size = new System.Drawing.Size(120, 29);
            this.dtDo.TabIndex = 1;
            // 
            // btnPokaz
            // 
            this.btnPokaz.Location = new System.Drawing.Point(363, 63);
            this.btnPokaz.Name = "btnPokaz";
            this.btnPokaz.Size = new System.Drawing.Size(100, 29);
            this.btnPokaz.TabIndex = 2;
            this.btnPokaz.Text = "Pokaż";
            this.btnPokaz.UseSelectable = true;
            this.btnPokaz.Click += new System.EventHandler(this.btnPokaz_Click);
            // 
            // gridRaporty
            // 
            this.gridRaporty.AllowUserToAddRows = false;
            this.gridRaporty.AllowUserToDeleteRows = false;
            this.gridRaporty.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridRaporty.Location = new System.Drawing.Point(23, 101);
            this.gridRaporty.Name = "gridRaporty";
            this.gridRaporty.ReadOnly = true;
            this.gridRaporty.Size = new System.Drawing.Size(904, 400);
            this.gridRaporty.TabIndex = 3;
            // 
            // Reports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(950, 520);
            this.Controls.Add(this.lblOd);
            this.Controls.Add(this.dtOd);
            this.Controls.Add(this.lblDo);
            this.Controls.Add(this.dtDo);
            this.Controls.Add(this.btnPokaz);
            this.Controls.Add(this.gridRaporty);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Reports";
            this.Style = MetroFramework.MetroColorStyle.Teal;
            this.Text = "Raporty wysyłek";
            this.Load += new System.EventHandler(this.Reports_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridRaporty)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private MetroFramework.Controls.MetroLabel lblOd;
        private MetroFramework.Controls.MetroDateTime dtOd;
        private MetroFramework.Controls.MetroLabel lblDo;
        private MetroFramework.Controls.MetroDateTime dtDo;
        private MetroFramework.Controls.MetroButton btnPokaz;
        private MetroFramework.Controls.MetroGrid gridRaporty;
    }
}
