namespace MelroRel
{
    partial class KonfiguracjaSzablonow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KonfiguracjaSzablonow));
            this.gridKonfig = new MetroFramework.Controls.MetroGrid();
            this.btnZapisz = new MetroFramework.Controls.MetroButton();
            this.btnUsun = new MetroFramework.Controls.MetroButton();
            this.lblNowa = new MetroFramework.Controls.MetroLabel();
            this.txtAtrybut = new MetroFramework.Controls.MetroTextBox();
            this.txtNazwa = new MetroFramework.Controls.MetroTextBox();
            this.txtWartosc = new MetroFramework.Controls.MetroTextBox();
            this.cmbGidTyp = new MetroFramework.Controls.MetroComboBox();
            this.chkDuplikat = new MetroFramework.Controls.MetroCheckBox();
            this.chkKoncowa = new MetroFramework.Controls.MetroCheckBox();
            this.chkElektroniczna = new MetroFramework.Controls.MetroCheckBox();
            this.cmbKorekta = new MetroFramework.Controls.MetroComboBox();
            this.btnDodaj = new MetroFramework.Controls.MetroButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridKonfig)).BeginInit();
            this.SuspendLayout();
            // 
            // gridKonfig
            // 
            this.gridKonfig.AllowUserToAddRows = false;
            this.gridKonfig.AllowUserToDeleteRows = false;
            this.gridKonfig.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridKonfig.Location = new System.Drawing.Point(23, 63);
            this.gridKonfig.Name = "gridKonfig";
            this.gridKonfig.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridKonfig.Size = new System.Drawing.Size(1154, 380);
            this.gridKonfig.TabIndex = 0;
            // 
            // btnZapisz
            // 
            this.btnZapisz.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnZapisz.Location = new System.Drawing.Point(837, 450);
            this.btnZapisz.Name = "btnZapisz";
            this.btnZapisz.Size = new System.Drawing.Size(165, 30);
            this.btnZapisz.TabIndex = 1;
            this.btnZapisz.Text = "Zapisz zmiany wiersza";
            this.btnZapisz.UseSelectable = true;
            this.btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
            // 
            // btnUsun
            // 
            this.btnUsun.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnUsun.Location = new System.Drawing.Point(1012, 450);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new System.Drawing.Size(165, 30);
            this.btnUsun.TabIndex = 2;
            this.btnUsun.Text = "Usuń wiersz";
            this.btnUsun.UseSelectable = true;
            this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
            // 
            // lblNowa
            // 
            this.lblNowa.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblNowa.Location = new System.Drawing.Point(23, 494);
            this.lblNowa.Name = "lblNowa";
            this.lblNowa.Size = new System.Drawing.Size(480, 19);
            this.lblNowa.Text = "Nowa konfiguracja: atrybut XL, nazwa, wartość, typ dokumentu, korekta";
            // 
            // txtAtrybut
            // 
            this.txtAtrybut.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.txtAtrybut.Location = new System.Drawing.Point(23, 520);
            this.txtAtrybut.Name = "txtAtrybut";
            this.txtAtrybut.Size = new System.Drawing.Size(180, 23);
            this.txtAtrybut.TabIndex = 3;
            // 
            // txtNazwa
            // 
            this.txtNazwa.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.txtNazwa.Location = new System.Drawing.Point(213, 520);
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.Size = new System.Drawing.Size(180, 23);
            this.txtNazwa.TabIndex = 4;
            // 
            // txtWartosc
            // 
            this.txtWartosc.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.txtWartosc.Location = new System.Drawing.Point(403, 520);
            this.txtWartosc.Name = "txtWartosc";
            this.txtWartosc.Size = new System.Drawing.Size(180, 23);
            this.txtWartosc.TabIndex = 5;
            // 
            // cmbGidTyp
            // 
            this.cmbGidTyp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmbGidTyp.ItemHeight = 23;
            this.cmbGidTyp.Location = new System.Drawing.Point(593, 518);
            this.cmbGidTyp.Name = "cmbGidTyp";
            this.cmbGidTyp.Size = new System.Drawing.Size(80, 29);
            this.cmbGidTyp.TabIndex = 6;
            this.cmbGidTyp.UseSelectable = true;
            // 
            // chkDuplikat
            // 
            this.chkDuplikat.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkDuplikat.Location = new System.Drawing.Point(683, 522);
            this.chkDuplikat.Name = "chkDuplikat";
            this.chkDuplikat.Size = new System.Drawing.Size(80, 19);
            this.chkDuplikat.TabIndex = 7;
            this.chkDuplikat.Text = "Duplikat";
            this.chkDuplikat.UseSelectable = true;
            // 
            // chkKoncowa
            // 
            this.chkKoncowa.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkKoncowa.Location = new System.Drawing.Point(763, 522);
            this.chkKoncowa.Name = "chkKoncowa";
            this.chkKoncowa.Size = new System.Drawing.Size(80, 19);
            this.chkKoncowa.TabIndex = 8;
            this.chkKoncowa.Text = "Końcowa";
            this.chkKoncowa.UseSelectable = true;
            // 
            // chkElektroniczna
            // 
            this.chkElektroniczna.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkElektroniczna.Location = new System.Drawing.Point(843, 522);
            this.chkElektroniczna.Name = "chkElektroniczna";
            this.chkElektroniczna.Size = new System.Drawing.Size(100, 19);
            this.chkElektroniczna.TabIndex = 9;
            this.chkElektroniczna.Text = "Elektroniczna";
            this.chkElektroniczna.UseSelectable = true;
            // 
            // cmbKorekta
            // 
            this.cmbKorekta.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmbKorekta.ItemHeight = 23;
            this.cmbKorekta.Location = new System.Drawing.Point(953, 518);
            this.cmbKorekta.Name = "cmbKorekta";
            this.cmbKorekta.Size = new System.Drawing.Size(50, 29);
            this.cmbKorekta.TabIndex = 10;
            this.cmbKorekta.UseSelectable = true;
            // 
            // btnDodaj
            // 
            this.btnDodaj.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDodaj.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnDodaj.Location = new System.Drawing.Point(1012, 516);
            this.btnDodaj.Name = "btnDodaj";
            this.btnDodaj.Size = new System.Drawing.Size(165, 30);
            this.btnDodaj.TabIndex = 11;
            this.btnDodaj.Text = "Dodaj";
            this.btnDodaj.UseSelectable = true;
            this.btnDodaj.Click += new System.EventHandler(this.btnDodaj_Click);
            // 
            // KonfiguracjaSzablonow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 570);
            this.Controls.Add(this.gridKonfig);
            this.Controls.Add(this.btnZapisz);
            this.Controls.Add(this.btnUsun);
            this.Controls.Add(this.lblNowa);
            this.Controls.Add(this.txtAtrybut);
            this.Controls.Add(this.txtNazwa);
            this.Controls.Add(this.txtWartosc);
            this.Controls.Add(this.cmbGidTyp);
            this.Controls.Add(this.chkDuplikat);
            this.Controls.Add(this.chkKoncowa);
            this.Controls.Add(this.chkElektroniczna);
            this.Controls.Add(this.cmbKorekta);
            this.Controls.Add(this.btnDodaj);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "KonfiguracjaSzablonow";
            this.Style = MetroFramework.MetroColorStyle.Brown;
            this.Text = "Szablony";
            this.Load += new System.EventHandler(this.KonfiguracjaSzablonow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridKonfig)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        protected MetroFramework.Controls.MetroGrid gridKonfig;
        private MetroFramework.Controls.MetroButton btnZapisz;
        private MetroFramework.Controls.MetroButton btnUsun;
        private MetroFramework.Controls.MetroLabel lblNowa;
        private MetroFramework.Controls.MetroTextBox txtAtrybut;
        private MetroFramework.Controls.MetroTextBox txtNazwa;
        private MetroFramework.Controls.MetroTextBox txtWartosc;
        private MetroFramework.Controls.MetroComboBox cmbGidTyp;
        private MetroFramework.Controls.MetroCheckBox chkDuplikat;
        private MetroFramework.Controls.MetroCheckBox chkKoncowa;
        private MetroFramework.Controls.MetroCheckBox chkElektroniczna;
        private MetroFramework.Controls.MetroComboBox cmbKorekta;
        private MetroFramework.Controls.MetroButton btnDodaj;
    }
}
