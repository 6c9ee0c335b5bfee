using System;
using System.Data;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;

namespace MelroRel
{
    /// <summary>
    /// "Szablony": the TelroNor template of each document kind (cdn.PS_GP_Konfig_szablonow). A row is added from the
    /// fields below the grid, changed in the grid and saved, or deleted. KonfiguracjaWydrukow does the same for
    /// printouts.
    /// </summary>
    public partial class KonfiguracjaSzablonow : MetroForm
    {
        private protected readonly Grid grid = new Grid();

        public KonfiguracjaSzablonow()
        {
            InitializeComponent();
            this.CenterToScreen();
            UstawKolumny();
            cmbGidTyp.Items.AddRange(new object[] { "2033", "2037", "2041", "2045", "2832", "2833" });
            cmbKorekta.Items.AddRange(new object[] { "0", "2", "3" });
            cmbGidTyp.SelectedIndex = 0;
            cmbKorekta.SelectedIndex = 0;
        }

        protected virtual void UstawKolumny()
        {
            grid.SetColumnSzablon(gridKonfig);
        }

        protected virtual DataTable Wczytaj()
        {
            return GlownaForma.Dane("SELECT * FROM CDN.PS_GP_Konfig_szablonow ORDER BY sz_gidtyp_dok, sz_duplikat, sz_koncowa, sz_typ_dok, sz_korekta");
        }

        protected virtual int Dodaj(string atrybut, string nazwa, string wartosc, string gidtyp, string duplikat, string koncowa, string korekta, string elektroniczna)
        {
            return Ustawienia.dodajSzablon(atrybut, nazwa, wartosc, gidtyp, duplikat, koncowa, korekta, elektroniczna);
        }

        protected virtual int Zmien(string id, string atrybut, string nazwa, string wartosc, string gidtyp, string duplikat, string koncowa, string elektroniczna, string korekta)
        {
            return Ustawienia.zmienDaneSzablonu(id, atrybut, nazwa, wartosc, gidtyp, duplikat, koncowa, elektroniczna, korekta);
        }

        protected virtual int Usun(string id)
        {
            return Ustawienia.usunKonfiguracjeSzablonu(id);
        }

        private void KonfiguracjaSzablonow_Load(object sender, EventArgs e)
        {
            gridKonfig.DataSource = Wczytaj();
        }

        private static string Flaga(bool zaznaczona)
        {
            return zaznaczona ? "1" : "0";
        }

        private void btnDodaj_Click(object sender, EventArgs e)
        {
            if (txtNazwa.Text.Trim().Length == 0 || txtWartosc.Text.Trim().Length == 0)
            {
                MetroMessageBox.Show(this, "Podaj nazwę i wartość.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (Dodaj(txtAtrybut.Text, txtNazwa.Text, txtWartosc.Text, cmbGidTyp.Text, Flaga(chkDuplikat.Checked), Flaga(chkKoncowa.Checked), cmbKorekta.Text, Flaga(chkElektroniczna.Checked)) > 0)
                gridKonfig.DataSource = Wczytaj();
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            gridKonfig.EndEdit();
            DataGridViewRow row = gridKonfig.CurrentRow;
            if (row == null) return;
            // columns: ID, attribute, name, value, type, duplicate, final, electronic, correction
            string[] v = new string[9];
            for (int i = 0; i < v.Length; i++) v[i] = Convert.ToString(row.Cells[i].Value).Trim();
            if (Zmien(v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7], v[8]) > 0)
            {
                gridKonfig.DataSource = Wczytaj();
                MetroMessageBox.Show(this, "Zapisano zmiany.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnUsun_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = gridKonfig.CurrentRow;
            if (row == null) return;
            if (MetroMessageBox.Show(this, "Usunąć wybraną konfigurację?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            if (Usun(Convert.ToString(row.Cells[0].Value)) > 0)
                gridKonfig.DataSource = Wczytaj();
        }
    }
}
