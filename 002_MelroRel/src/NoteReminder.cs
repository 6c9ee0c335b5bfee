using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using PELDARIX;

namespace MelroRel
{
    /// <summary>
    /// "Noty i upomnienia": interest notes (2832) and reminders (2833) in XL not yet queued, the queue
    /// (PS_GP_NotyUpomnienia, status 0) and those sent, with their TelroNor status; sent as GlownaForma sends invoices.
    /// </summary>
    public partial class NoteReminder : MetroForm
    {
        private readonly Grid grid = new Grid();

        private const string SqlNotyXL = @"SELECT u.UPN_GIDNumer AS trn_gidnumer, k.Knt_GIDNumer AS knt_gidnumer, k.Knt_Akronim AS knt_akronim,
                cdn.NumerDokumentu(u.UPN_GIDTyp, 0, 0, u.UPN_Numer, u.UPN_Rok, u.UPN_Seria, 0) AS trn_dokumentobcy,
                CONVERT(varchar(10), DATEADD(day, u.UPN_DataUp, '18001228'), 120) AS data2
            FROM CDN.UpoNag u JOIN CDN.KntKarty k ON k.Knt_GIDNumer = u.UPN_KntNumer
            WHERE u.UPN_GIDTyp IN (2832, 2833) AND u.UPN_DataUp BETWEEN @od AND @do
                AND NOT EXISTS (SELECT 1 FROM CDN.PS_GP_NotyUpomnienia WHERE nu_uponag = u.UPN_GIDNumer)
            ORDER BY u.UPN_DataUp, u.UPN_GIDNumer";

        // the queue's columns named as the grid binds them
        private const string SqlKolejka = @"SELECT nu.nu_uponag AS trn_gidnumer, nu.nu_id AS dw_id, k.Knt_Akronim AS knt_akronim, nu.nu_numer AS dw_numer,
                '' AS dw_duplikat, nu.nu_szablon AS dw_szablon, nu.nu_data_zrd AS dw_data_zrd, nu.nu_data_nad AS dw_data_nad,
                nu.nu_data_wys AS dw_data_wys, nu.nu_status2 AS dw_status2, nu.nu_typ AS dw_typ
            FROM CDN.PS_GP_NotyUpomnienia nu JOIN CDN.UpoNag u ON u.UPN_GIDNumer = nu.nu_uponag JOIN CDN.KntKarty k ON k.Knt_GIDNumer = u.UPN_KntNumer
            WHERE (@wyslane = 0 AND nu.nu_status = 0) OR (@wyslane = 1 AND nu.nu_status > 0)
            ORDER BY nu.nu_id";

        public NoteReminder()
        {
            InitializeComponent();
            this.CenterToScreen();
            dtOd.Value = DateTime.Today.AddMonths(-1);
            dtDo.Value = DateTime.Today;
            grid.SetColumnInvoices(gridNoty);
            grid.SetColumnSentInvoicesNoteReminder(gridDoWyslania, 0);
            grid.SetColumnSentInvoicesNoteReminder(gridWyslane, 1);
        }

        private void NoteReminder_Load(object sender, EventArgs e)
        {
            foreach (DataRow row in GlownaForma.Dane("SELECT DISTINCT sz_wartosc_szablonu FROM CDN.PS_GP_Konfig_szablonow WHERE sz_gidtyp_dok IN (2832, 2833) ORDER BY sz_wartosc_szablonu").Rows)
                cmbSzablony.Items.Add(Convert.ToString(row[0]));
            Odswiez();
        }

        private void Komunikat(string tekst, MessageBoxIcon ikona)
        {
            MetroMessageBox.Show(this, tekst, this.Text, MessageBoxButtons.OK, ikona);
        }

        private void Odswiez()
        {
            gridNoty.DataSource = GlownaForma.Dane(SqlNotyXL, new SqlParameter("@od", Ustawienia.DateTimeToClaTms(dtOd.Value.Date)), new SqlParameter("@do", Ustawienia.DateTimeToClaTms(dtDo.Value.Date)));
            gridDoWyslania.DataSource = Kolejka(false);
            gridWyslane.DataSource = Kolejka(true);
            lblInfo.Text = string.Format("Not i upomnień w XL: {0}, do wysłania: {1}, wysłanych: {2}", gridNoty.Rows.Count, gridDoWyslania.Rows.Count, gridWyslane.Rows.Count);
        }

        private static DataTable Kolejka(bool wyslane)
        {
            return GlownaForma.Dane(SqlKolejka, new SqlParameter("@wyslane", wyslane ? 1 : 0));
        }

        private void btnPokaz_Click(object sender, EventArgs e)
        {
            Odswiez();
        }

        private void btnNadaj_Click(object sender, EventArgs e)
        {
            List<string> upogids = GlownaForma.Zaznaczone(gridNoty, "ID");
            if (upogids.Count == 0)
            {
                Komunikat("Nie zaznaczono żadnej noty ani upomnienia.", MessageBoxIcon.Information);
                return;
            }
            int dodane = 0;
            foreach (string upogid in upogids)
            {
                // pobierzDaneOUpomnieniu has said which configuration is missing when it gives nothing
                Faktura dokument = Ustawienia.pobierzDaneOUpomnieniu(upogid);
                if (dokument == null) continue;
                GlownaForma.Wykonaj(@"INSERT INTO CDN.PS_GP_NotyUpomnienia (nu_uponag, nu_typ, nu_numer, nu_szablon, nu_data_zrd, nu_data_nad, nu_status)
                    SELECT UPN_GIDNumer, UPN_GIDTyp, @numer, @szablon, DATEADD(day, UPN_DataUp, '18001228'), GETDATE(), 0 FROM CDN.UpoNag WHERE UPN_GIDNumer = @upogid",
                    new SqlParameter("@numer", dokument.numer), new SqlParameter("@szablon", dokument.szablon ?? string.Empty), new SqlParameter("@upogid", upogid));
                dodane++;
            }
            Odswiez();
            Komunikat("Dodano do wysyłki " + dodane + " z " + upogids.Count + " dokumentów.", MessageBoxIcon.Information);
        }

        private string WybranyNuid
        {
            get { return gridDoWyslania.CurrentRow == null ? null : Convert.ToString(gridDoWyslania.CurrentRow.Cells["dwid"].Value); }
        }

        private void gridDoWyslania_SelectionChanged(object sender, EventArgs e)
        {
            string nuid = WybranyNuid;
            lblNumer.Text = nuid == null ? string.Empty : Ustawienia.nuid2numerNoty(nuid);
            if (nuid != null) cmbSzablony.SelectedItem = Ustawienia.pobierzSzablonzWysylkiNoty(nuid);
        }

        private void btnZmienSzablon_Click(object sender, EventArgs e)
        {
            string nuid = WybranyNuid;
            if (nuid == null || cmbSzablony.SelectedIndex < 0)
            {
                Komunikat("Wybierz dokument i szablon.", MessageBoxIcon.Information);
                return;
            }
            if (Ustawienia.zmienSzablonWysylkiNoty(nuid, cmbSzablony.SelectedItem.ToString()) > 0)
                Komunikat("Zmiana udana!", MessageBoxIcon.Question);
            else
                Komunikat("Problem ze zmianą!", MessageBoxIcon.Hand);
            Odswiez();
        }

        private void btnZwroc_Click(object sender, EventArgs e)
        {
            List<string> nuids = GlownaForma.Zaznaczone(gridDoWyslania, "dwid");
            if (nuids.Count == 0)
            {
                Komunikat("Nie zaznaczono żadnego dokumentu.", MessageBoxIcon.Information);
                return;
            }
            foreach (string nuid in nuids) Ustawienia.zwrocNoteKtoraZostalaNadana(nuid);
            Odswiez();
        }

        private void btnWyslij_Click(object sender, EventArgs e)
        {
            List<string> nuids = GlownaForma.Zaznaczone(gridDoWyslania, "dwid");
            if (nuids.Count == 0)
            {
                Komunikat("Nie zaznaczono żadnego dokumentu do wysłania.", MessageBoxIcon.Information);
                return;
            }
            bool bezBledow;
            string podsumowanie = GlownaForma.WyslijKolejno(nuids, WyslijNote, "dokumentów", out bezBledow);
            Odswiez();
            Komunikat(podsumowanie, bezBledow ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Signs, builds and sends one queued note or reminder, marks it sent and writes its report; null, or what
        /// went wrong.
        /// </summary>
        private string WyslijNote(string nuid, DirectorySigner signer, bool znakowanie)
        {
            string upogid = Ustawienia.nuid2upogid(nuid);
            string numer = Ustawienia.nuid2numerNoty(nuid);
            string szablon = Ustawienia.pobierzSzablonzWysylkiNoty(nuid);
            try
            {
                Faktura dokument = Ustawienia.pobierzDaneOUpomnieniu(upogid);
                if (dokument == null) throw new Exception("brak konfiguracji szablonu lub wydruku");
                dokument.dwid = nuid;
                dokument.szablon = szablon;
                GlownaForma.Podpisz(dokument, Ustawienia.appPath + "noty\\" + upogid + ".pdf", signer, znakowanie);
                string odpowiedz = GlownaForma.WyslijDoTelroNor(dokument, dokument.zwrocDaneXMLNotydlaGreenMail());

                GlownaForma.Wykonaj("UPDATE CDN.PS_GP_NotyUpomnienia SET nu_status = 1, nu_data_wys = GETDATE() WHERE nu_id = @nuid", new SqlParameter("@nuid", nuid));
                Ustawienia.dodajRaportWyslania(upogid, nuid, dokument.numer, szablon, "Wysłano, identyfikator TelroNor: " + odpowiedz, "nota");
                return null;
            }
            catch (Exception x)
            {
                Ustawienia.dodajRaportWyslania(upogid, nuid, numer, szablon, "Błąd wysyłki: " + x.Message, "nota");
                return numer + ": " + x.Message;
            }
        }

        private void btnStatusy_Click(object sender, EventArgs e)
        {
            try
            {
                int zmienione = 0;
                foreach (string[] status in GlownaForma.StatusyTelroNor())
                {
                    // notes and reminders are nu_upogid_nuid
                    if (!status[0].StartsWith("nu_")) continue;
                    string nuid = status[0].Substring(status[0].LastIndexOf('_') + 1);
                    if (Ustawienia.nuid2upogid(nuid).Length == 0) continue;
                    Ustawienia.dodajStatusWysylkiNoty(nuid, status[1], status[2], status[0]);
                    Ustawienia.aktualizujStatusWysylkiNoty(nuid, status[1]);
                    zmienione++;
                }
                Odswiez();
                Komunikat("Zaktualizowano statusy " + zmienione + " dokumentów.", MessageBoxIcon.Information);
            }
            catch (Exception x)
            {
                Komunikat("Problem z pobraniem statusów: " + x.Message, MessageBoxIcon.Error);
            }
        }
    }
}
