/*
 * Lets the user pick a new template for the item named by dwid and save it. The constructor asks
 * Ustawienia for the invoice number, a duplicate check and invoice data, fills the combo box with
 * the template names allowed for the invoice's type code, and selects the name Ustawienia reports
 * as current. The button handler saves the selected name through Ustawienia, shows the outcome and
 * closes the form.
 */
using MetroFramework.Forms;
using System;
using System.Windows.Forms;

namespace MelroRel
{
    public partial class ZmianaSzablonu : MetroForm
    {
        string dwid;
        public ZmianaSzablonu(string dwid)
        {
            InitializeComponent();
            this.CenterToScreen();
            this.dwid = dwid;

            String numerFaktury = Ustawienia.dwid2numerFaktury(dwid);
            // Any non-empty result from the duplicate check switches to the duplicate template
            // names below.
            bool czyDuplikat = Ustawienia.sprawdzCzyDuplikat(dwid).Length>0;
            string trn_gidnumer = Ustawienia.dwid2trngid(dwid);
            Faktura fa = Ustawienia.pobierzDaneOFakturze(trn_gidnumer, czyDuplikat);

            this.lblNumerFaktury.Text = numerFaktury;

            // Only codes 2033 and 2037 or 2041 and 2045 add names; for any other code the list
            // stays empty.
            if (!czyDuplikat) {
                if (fa.gidtyp.Equals("2033") || fa.gidtyp.Equals("2037"))
                {
                    cmbSzablony.Items.Add("Faktura");
                    cmbSzablony.Items.Add("Faktura z EPO");
                }
                if (fa.gidtyp.Equals("2041") || fa.gidtyp.Equals("2045"))
                {
                    cmbSzablony.Items.Add("Faktura korygująca");

                }
            }
            if (czyDuplikat)
            {
                if (fa.gidtyp.Equals("2033") || fa.gidtyp.Equals("2037"))
                {
                    cmbSzablony.Items.Add("Duplikat faktury");

                }
                if (fa.gidtyp.Equals("2041") || fa.gidtyp.Equals("2045"))
                {
                    cmbSzablony.Items.Add("Duplikat faktury korygującej");

                }
            }
            string szablon = Ustawienia.pobierzSzablonzWysylki(dwid);
            // Index 0 is the fallback when the stored name matches no entry; for example, type
            // 2033 without a duplicate and stored name "Faktura z EPO" selects index 1.
            int wybrany = 0;
            for(int i=0;i<cmbSzablony.Items.Count;i++)
            {
                
                if (szablon.Equals(cmbSzablony.Items[i].ToString()))
                    wybrany = i;
            }
            // A document type with no template above leaves the list empty and nothing selected.
            if (cmbSzablony.Items.Count > 0) cmbSzablony.SelectedIndex = wybrany;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            int index = cmbSzablony.SelectedIndex;
            String wartosc = index < 0 ? null : cmbSzablony.Items[index].ToString();
            // Any count above zero counts as saved; with no template to choose nothing is saved.
            if (wartosc != null && Ustawienia.zmienSzablonWysylki(dwid, wartosc) > 0)
            {
                MetroFramework.MetroMessageBox.Show(this, "Zmiana udana!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
            else
            {
                MetroFramework.MetroMessageBox.Show(this, "Problem ze zmianą!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Closes after either message, so each click is one save attempt.
            this.Close();
        }
    }
}
