/*
 * Queues invoices from the XL tables as rows of CDN.PS_GP_Do_wyslania with status 0. It then signs
 * each queued row, builds its envelope, sends it through GM24IntegrationServiceClient and marks it
 * sent, and later copies the statuses the service reports back onto those rows. The buttons and
 * the Shown handler share the same helpers: Kolejkuj queues, WyslijKolejno with WyslijFakture
 * sends, OdswiezStatusy reads statuses, and Odswiez reloads the three grids afterwards. The run's
 * mode and its ArchiveInfo are static, so every instance and every static helper sees the settings
 * of the form constructed last. Signing is prepared once per batch, and one signer serves every
 * document in it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using MelroRel.Models;
using MelroRel.TelroNorService;
using MetroFramework;
using MetroFramework.Forms;
using PELDARIX;

namespace MelroRel
{
    /// <summary>
    /// "Faktury": invoices in XL not yet queued, the queue (PS_GP_Do_wyslania, status 0) and the invoices sent, with
    /// their TelroNor status. Opened by the "Faktury" tile, and by IntroChooseModule itself for the unattended modes
    /// automatALL (queue and send every waiting invoice, then close) and automatSTATUS (refresh statuses, then close).
    /// </summary>
    public partial class GlownaForma : MetroForm
    {
        /// <summary>
        /// Set by the constructor to whether the mode is automatALL; being static it keeps the
        /// value of the form built last. WyslijFakture reads it to decide whether the queue's
        /// template wins.
        /// </summary>
        public static bool automatALL;
        /// <summary>
        /// Settings of an unattended run: data_start and data_end as yyyy-MM-dd text, ilosc as a
        /// limit and szablon as a template. Null means the whole range with no limit. Static, so
        /// constructing a new form replaces it.
        /// </summary>
        public static ArchiveInfo ai;

        /// <summary>
        /// Never null after the constructor; empty means the interactive screen.
        /// </summary>
        private readonly string tryb;
        private readonly Grid grid = new Grid();

        private const string SqlFakturyXL = @"SELECT t.TrN_GIDNumer AS trn_gidnumer, k.Knt_GIDNumer AS knt_gidnumer, k.Knt_Akronim AS knt_akronim,
                t.TrN_DokumentObcy AS trn_dokumentobcy, CONVERT(varchar(10), DATEADD(day, t.TrN_Data2, '18001228'), 120) AS data2
            FROM CDN.TraNag t JOIN CDN.KntKarty k ON k.Knt_GIDNumer = t.TrN_KntNumer
            WHERE t.TrN_GIDTyp IN (2033, 2037, 2041, 2045) AND t.TrN_Data2 BETWEEN @od AND @do
                AND NOT EXISTS (SELECT 1 FROM CDN.PS_GP_Do_wyslania WHERE dw_tranag = t.TrN_GIDNumer)
            ORDER BY t.TrN_Data2, t.TrN_GIDNumer";

        private const string SqlKolejka = @"SELECT dw.dw_tranag AS trn_gidnumer, dw.dw_id, k.Knt_Akronim AS knt_akronim, dw.dw_numer, dw.dw_duplikat,
                dw.dw_szablon, dw.dw_data_zrd, dw.dw_data_nad, dw.dw_data_wys, dw.dw_status2, dw.dw_typ
            FROM CDN.PS_GP_Do_wyslania dw JOIN CDN.TraNag t ON t.TrN_GIDNumer = dw.dw_tranag JOIN CDN.KntKarty k ON k.Knt_GIDNumer = t.TrN_KntNumer
            WHERE ((@wyslane = 0 AND dw.dw_status = 0) OR (@wyslane = 1 AND dw.dw_status > 0)) AND dw.dw_data_zrd BETWEEN @od AND @do
            ORDER BY dw.dw_id";

        public GlownaForma(string tryb, ArchiveInfo ai)
        {
            InitializeComponent();
            this.CenterToScreen();
            // A null mode is treated as empty, so the Equals calls here and in Automat cannot
            // fail.
            this.tryb = tryb ?? string.Empty;
            automatALL = this.tryb.Equals("automatALL", StringComparison.CurrentCultureIgnoreCase);
            GlownaForma.ai = ai;

            // The pickers start one month back and end today; they filter only the XL invoice
            // grid.
            dtOd.Value = DateTime.Today.AddMonths(-1);
            dtDo.Value = DateTime.Today;
            grid.SetColumnInvoices(gridFaktury);
            grid.SetColumnSentInvoices(gridDoWyslania, 0);
            grid.SetColumnSentInvoices(gridWyslane, 1);
        }

        /// <summary>
        /// True in both unattended modes. It makes Load skip the first refresh, makes Shown run the
        /// job and close, and makes Komunikat log instead of showing a box.
        /// </summary>
        private bool Automat
        {
            get { return automatALL || tryb.Equals("automatSTATUS", StringComparison.CurrentCultureIgnoreCase); }
        }

        private void GlownaForma_Load(object sender, EventArgs e)
        {
            // In the unattended modes the grids are never filled; the job reads its own data.
            if (!Automat) Odswiez();
        }

        private void GlownaForma_Shown(object sender, EventArgs e)
        {
            if (!Automat) return;
            // Any exception from the job is logged and the form still closes, so an unattended run
            // always ends instead of waiting for a user.
            try
            {
                if (automatALL) WyslijWszystko();
                else OdswiezStatusy();
            }
            catch (Exception x)
            {
                Log.LogMessage("Błąd: " + x.Message);
            }
            this.Close();
        }

        // ------------------------------------------------------------ pieces NoteReminder uses too

        /// <summary>
        /// The TelroNor service's client, on the address the settings choose (test or production).
        /// </summary>
        private static GM24IntegrationServiceClient KlientTelroNor()
        {
            // Transport security applies only when the address begins with https; a plain http
            // address gets none. Message size and reader quotas are raised to their maximum so a
            // large answer does not exceed the binding's default limits, and a send may take up to
            // five minutes.
            BasicHttpBinding binding = new BasicHttpBinding(Ustawienia.adresAPI.StartsWith("https", StringComparison.OrdinalIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            binding.SendTimeout = TimeSpan.FromMinutes(5);
            // Each call gets a new client, which Wywolaj closes or aborts after one operation.
            return new GM24IntegrationServiceClient(binding, new EndpointAddress(Ustawienia.adresAPI));
        }

        /// <summary>
        /// The signer, logged in and given its certificate as typ_podpisu says (PIN dialog, or CertSN/CertPIN from
        /// Setup.xml), or null when documents go unsigned.
        /// </summary>
        internal static DirectorySigner PrzygotujPodpis(out bool znakowanie)
        {
            SignType typ = (SignType)Ustawienia.typPodpisu;
            // znakowanie is set for every type, Brak included, so callers can always pass it on.
            znakowanie = typ == SignType.InteraktywnieZeZnakowaniem || typ == SignType.AutomatycznieZeZnakowaniem;
            if (typ == SignType.Brak) return null;

            DirectorySigner signer = new DirectorySigner();
            if (Ustawienia.signTrace == "1") signer.TraceOn();
            // iAuthenticate returns 1 on success; any other value becomes an error carrying its
            // hex code.
            int rc = signer.iAuthenticate(Ustawienia.login, Ustawienia.haslo);
            if (rc != 1) throw new Exception("logowanie do TelroNor nie powiodło się (" + Kod(rc) + ")");
            // The two Automatycznie types take the certificate from settings with no dialog, and
            // the others ask for the PIN. For both calls 0 is success and 1 means no certificate
            // was chosen.
            rc = typ == SignType.Automatycznie || typ == SignType.AutomatycznieZeZnakowaniem ? signer.iSetPin(Ustawienia.certSN, Ustawienia.certPIN) : signer.iAskForPin();
            if (rc == 1) throw new Exception("nie wybrano certyfikatu");
            if (rc != 0) throw new Exception("nie ustawiono certyfikatu (" + Kod(rc) + ")");
            return signer;
        }

        /// <summary>
        /// Signs the document's PDF in place and notes on the document what was done.
        /// </summary>
        internal static void Podpisz(Faktura dokument, string pdf, DirectorySigner signer, bool znakowanie)
        {
            // With no signer the PDF is left untouched and only the flags below are written.
            if (signer != null)
            {
                int rc = signer.iSignDocument(pdf, znakowanie);
                if (rc != 0) throw new Exception("podpis dokumentu nie powiódł się (" + Kod(rc) + ")");
            }
            // The flags are text values: a signer with znakowanie false gives podpisana "true" and
            // znakowana "false". zaszyfrowana is always "false".
            dokument.podpisana = signer != null ? "true" : "false";
            dokument.znakowana = signer != null && znakowanie ? "true" : "false";
            dokument.zaszyfrowana = "false";
        }

        private static string Kod(int rc)
        {
            // Formats the code as eight hex digits of its bit pattern, e.g. 255 gives 0x000000FF
            // and -1 gives 0xFFFFFFFF.
            return "0x" + rc.ToString("X8");
        }

        /// <summary>
        /// Calls the service outside the window's synchronization context: under Mono the WCF client may hand part of
        /// a call to that context, which the window's thread, waiting for the call, would never run.
        /// </summary>
        private static T Wywolaj<T>(Func<GM24IntegrationServiceClient, T> operacja)
        {
            // The current context is kept so the finally block can restore it even when the call
            // fails.
            SynchronizationContext kontekst = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            GM24IntegrationServiceClient klient = KlientTelroNor();
            try
            {
                T wynik = operacja(klient);
                klient.Close();
                return wynik;
            }
            catch
            {
                // If the operation or Close throws, the channel is aborted instead of closed and
                // the original exception is rethrown.
                klient.Abort();
                throw;
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(kontekst);
            }
        }

        /// <summary>
        /// Sends a document's envelope; the answer is the service's id of the document.
        /// </summary>
        internal static string WyslijDoTelroNor(Faktura dokument, string xml)
        {
            // Login and password come from settings on every call; the template, send method and
            // whether to attach the XML come from the document.
            return Wywolaj(klient => klient.GenerateAndSend(Ustawienia.login, Ustawienia.haslo, dokument.szablon, null, xml, false,
                dokument.metodaWysylki, null, dokument.czyDodawacXML == "1"));
        }

        /// <summary>
        /// The statuses the service holds for the documents sent: identifier, status code, date.
        /// </summary>
        internal static List<string[]> StatusyTelroNor()
        {
            string xml = Wywolaj(klient => klient.GetSentDocumentsStatus(Ustawienia.login, Ustawienia.haslo, null, null, null, null, null, null, null, null, null));
            XmlDocument doc = new XmlDocument();
            // Every Dokument element anywhere in the answer counts. Each needs Identyfikator,
            // Status and Data children, which land at indexes 0, 1 and 2 as OdswiezStatusy reads
            // them.
            doc.LoadXml(xml);
            List<string[]> statusy = new List<string[]>();
            foreach (XmlNode d in doc.SelectNodes("//Dokument"))
                statusy.Add(new[] { d["Identyfikator"].InnerText, d["Status"].InnerText, d["Data"].InnerText });
            return statusy;
        }

        internal static DataTable Dane(string sql, params SqlParameter[] parametry)
        {
            // Opens a fresh connection per query and disposes it on return. Fill opens and closes
            // a closed connection itself, so no Open is needed.
            using (SqlConnection connection = new SqlConnection(Ustawienia.connectionString))
            {
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddRange(parametry);
                DataTable dane = new DataTable();
                new SqlDataAdapter(cmd).Fill(dane);
                return dane;
            }
        }

        internal static int Wykonaj(string sql, params SqlParameter[] parametry)
        {
            using (SqlConnection connection = new SqlConnection(Ustawienia.connectionString))
            {
                // ExecuteNonQuery needs an open connection, unlike Fill in Dane; the method
                // returns the count of rows affected.
                connection.Open();
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddRange(parametry);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The values of a column in the rows whose "Zaznacz" box is ticked.
        /// </summary>
        internal static List<string> Zaznaczone(DataGridView widok, string kolumna)
        {
            // Commits a checkbox still being edited, so the row ticked last is counted.
            widok.EndEdit();
            List<string> wartosci = new List<string>();
            foreach (DataGridViewRow row in widok.Rows)
                if (Equals(row.Cells["Zaznacz"].Value, 1) || Equals(row.Cells["Zaznacz"].Value, true))
                    wartosci.Add(Convert.ToString(row.Cells[kolumna].Value));
            return wartosci;
        }

        /// <summary>
        /// An XL day number of a "yyyy-MM-dd" date; empty gives the open end of the range.
        /// </summary>
        internal static int DzienXL(string data, int domyslny)
        {
            // Throws when non-empty text is not exactly yyyy-MM-dd. WyslijWszystko passes 0 and
            // int.MaxValue as the open ends.
            return string.IsNullOrEmpty(data) ? domyslny : Ustawienia.DateTimeToClaTms(DateTime.ParseExact(data, "yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        // ------------------------------------------------------------ the form

        private void Komunikat(string tekst, MessageBoxIcon ikona)
        {
            // Unattended runs log instead of showing a modal box, which no one would close.
            if (Automat) Log.LogMessage(tekst);
            else MetroMessageBox.Show(this, tekst, this.Text, MessageBoxButtons.OK, ikona);
        }

        private void Odswiez()
        {
            // Only the XL list follows the pickers, as day numbers; the queue and sent grids
            // always use the whole Poczatek..Koniec range.
            gridFaktury.DataSource = Dane(SqlFakturyXL, new SqlParameter("@od", Ustawienia.DateTimeToClaTms(dtOd.Value.Date)), new SqlParameter("@do", Ustawienia.DateTimeToClaTms(dtDo.Value.Date)));
            gridDoWyslania.DataSource = Kolejka(false, Poczatek, Koniec);
            gridWyslane.DataSource = Kolejka(true, Poczatek, Koniec);
            lblInfo.Text = string.Format("Faktur w XL: {0}, do wysłania: {1}, wysłanych: {2}", gridFaktury.Rows.Count, gridDoWyslania.Rows.Count, gridWyslane.Rows.Count);
        }

        /// <summary>
        /// Open ends of the queue's date filter, both inside the range SQL Server's datetime
        /// accepts.
        /// </summary>
        private static readonly DateTime Poczatek = new DateTime(1900, 1, 1), Koniec = new DateTime(9999, 12, 31);

        private static DateTime DataXL(int dzien)
        {
            // Reverses the SQL's DATEADD from the same base day: day 0 is the base day itself and
            // day 1 the day after.
            return new DateTime(1800, 12, 28).AddDays(dzien);
        }

        private static DataTable Kolejka(bool wyslane, DateTime od, DateTime @do)
        {
            return Dane(SqlKolejka, new SqlParameter("@wyslane", wyslane ? 1 : 0), new SqlParameter("@od", od), new SqlParameter("@do", @do));
        }

        private void btnPokaz_Click(object sender, EventArgs e)
        {
            Odswiez();
        }

        private void btnNadaj_Click(object sender, EventArgs e)
        {
            // The ID column of the XL grid holds the TraNag number that Kolejkuj expects.
            List<string> trngids = Zaznaczone(gridFaktury, "ID");
            if (trngids.Count == 0)
            {
                Komunikat("Nie zaznaczono żadnej faktury.", MessageBoxIcon.Information);
                return;
            }
            int dodane = 0;
            foreach (string trngid in trngids)
                if (Kolejkuj(trngid, false)) dodane++;
            Odswiez();
            Komunikat("Dodano do wysyłki " + dodane + " z " + trngids.Count + " faktur.", MessageBoxIcon.Information);
        }

        /// <summary>
        /// Queues an invoice with the template its configuration gives; false when it has none (pobierzDaneOFakturze
        /// has said which is missing).
        /// </summary>
        private bool Kolejkuj(string trngid, bool duplikat)
        {
            // Null when the invoice has no template or print configuration, and then nothing is
            // inserted.
            Faktura fa = Ustawienia.pobierzDaneOFakturze(trngid, duplikat);
            if (fa == null) return false;
            // Takes type and date from the TraNag row itself, and dw_data_zrd gets the same day
            // conversion as SqlFakturyXL. Status 0 puts the row in the waiting queue. A duplicate
            // is marked TAK, which WyslijFakture later tests by length.
            Wykonaj(@"INSERT INTO CDN.PS_GP_Do_wyslania (dw_tranag, dw_typ, dw_numer, dw_duplikat, dw_szablon, dw_data_zrd, dw_data_nad, dw_status)
                SELECT TrN_GIDNumer, TrN_GIDTyp, @numer, @duplikat, @szablon, DATEADD(day, TrN_Data2, '18001228'), GETDATE(), 0 FROM CDN.TraNag WHERE TrN_GIDNumer = @trngid",
                new SqlParameter("@numer", fa.numer), new SqlParameter("@duplikat", duplikat ? "TAK" : string.Empty),
                new SqlParameter("@szablon", fa.szablon ?? string.Empty), new SqlParameter("@trngid", trngid));
            return true;
        }

        private void btnZmienSzablon_Click(object sender, EventArgs e)
        {
            if (gridDoWyslania.CurrentRow == null)
            {
                Komunikat("Nie wybrano faktury.", MessageBoxIcon.Information);
                return;
            }
            // Works on the current row, not the ticked ones. The grids reload after the dialog
            // closes so a changed template shows.
            ZmianaSzablonu zmiana = new ZmianaSzablonu(Convert.ToString(gridDoWyslania.CurrentRow.Cells["dwid"].Value));
            zmiana.ShowDialog(this);
            Odswiez();
        }

        private void btnZwroc_Click(object sender, EventArgs e)
        {
            List<string> dwids = Zaznaczone(gridDoWyslania, "dwid");
            if (dwids.Count == 0)
            {
                Komunikat("Nie zaznaczono żadnej faktury.", MessageBoxIcon.Information);
                return;
            }
            // Hands back each ticked queue row in turn, then reloads the grids.
            foreach (string dwid in dwids) Ustawienia.zwrocFaktureKtoraZostalaNadana(dwid);
            Odswiez();
        }

        private void btnWyslij_Click(object sender, EventArgs e)
        {
            List<string> dwids = Zaznaczone(gridDoWyslania, "dwid");
            if (dwids.Count == 0)
            {
                Komunikat("Nie zaznaczono żadnej faktury do wysłania.", MessageBoxIcon.Information);
                return;
            }
            Wyslij(dwids);
            Odswiez();
        }

        private void Wyslij(List<string> dwids)
        {
            bool bezBledow;
            // The icon is a warning when any invoice failed or signing could not be prepared.
            string podsumowanie = WyslijKolejno(dwids, WyslijFakture, "faktur", out bezBledow);
            Komunikat(podsumowanie, bezBledow ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Sends queued documents one by one (wyslij: null, or what went wrong), signed as typ_podpisu says; a failure
        /// does not stop the next one. The summary for the user.
        /// </summary>
        internal static string WyslijKolejno(List<string> ids, Func<string, DirectorySigner, bool, string> wyslij, string rodzaj, out bool bezBledow)
        {
            DirectorySigner signer;
            bool znakowanie;
            // Stays false when signing setup fails, so that case also reads as an error.
            bezBledow = false;
            try
            {
                // Prepared once for the batch, so the PIN dialog appears at most once and every
                // document shares the signer.
                signer = PrzygotujPodpis(out znakowanie);
            }
            catch (Exception x)
            {
                // When signing cannot be prepared, nothing is sent and this message is the whole
                // summary.
                return "Podpis dokumentów: " + x.Message;
            }

            List<string> bledy = new List<string>();
            foreach (string id in ids)
            {
                string blad = wyslij(id, signer, znakowanie);
                if (blad != null) bledy.Add(blad);
            }
            bezBledow = bledy.Count == 0;
            // For example, 5 ids with 2 errors give "Wysłano 3 z 5 faktur." followed by the two
            // error lines.
            string podsumowanie = "Wysłano " + (ids.Count - bledy.Count) + " z " + ids.Count + " " + rodzaj + ".";
            if (bledy.Count > 0) podsumowanie += "\nBłędy:\n" + string.Join("\n", bledy);
            return podsumowanie;
        }

        /// <summary>
        /// Signs, builds and sends one queued invoice, marks it sent and writes its report; null, or what went wrong.
        /// </summary>
        private string WyslijFakture(string dwid, DirectorySigner signer, bool znakowanie)
        {
            // Read before the try, so the error report in the catch still has the queue's number
            // and template.
            string trngid = Ustawienia.dwid2trngid(dwid);
            string numer = Ustawienia.dwid2numerFaktury(dwid);
            string szablon = Ustawienia.pobierzSzablonzWysylki(dwid);
            try
            {
                // The duplicate flag is rebuilt from the queue's TAK mark, so the data match what
                // was queued.
                Faktura fa = Ustawienia.pobierzDaneOFakturze(trngid, Ustawienia.sprawdzCzyDuplikat(dwid).Length > 0);
                if (fa == null) throw new Exception("brak konfiguracji szablonu lub wydruku");
                fa.dwid = dwid;
                // the queue's template, unless the unattended run was given its own
                if (!(automatALL && ai != null && !string.IsNullOrEmpty(ai.szablon))) fa.szablon = szablon;
                // The PDF is signed in place before the envelope is built from fa, whose flags
                // Podpisz has just set.
                Podpisz(fa, Ustawienia.appPath + "faktury\\" + trngid + ".pdf", signer, znakowanie);
                string odpowiedz = WyslijDoTelroNor(fa, fa.zwrocDaneXMLFakturydlaGreenMail());

                // The row is marked sent and the report written only after the service has
                // answered with an id. Each note of the invoice then gets the invoice number.
                Ustawienia.oznaczFaktureJakoWyslana(dwid);
                Ustawienia.dodajRaportWyslania(trngid, dwid, fa.numer, fa.szablon, "Wysłano, identyfikator TelroNor: " + odpowiedz, "faktura");
                foreach (Nota nota in fa.noty) Ustawienia.nadajAtrybutNocie(nota.gidNumer, nota.gidTyp, fa.numer);
                if (Automat) Log.LogMessage("Wysłano fakturę " + fa.numer + ", identyfikator TelroNor: " + odpowiedz);
                return null;
            }
            catch (Exception x)
            {
                // A failure before oznaczFaktureJakoWyslana leaves the row waiting. The message is
                // recorded, and the returned line joins WyslijKolejno's error list.
                Ustawienia.dodajRaportWyslania(trngid, dwid, numer, szablon, "Błąd wysyłki: " + x.Message, "faktura");
                return numer + ": " + x.Message;
            }
        }

        private void btnStatusy_Click(object sender, EventArgs e)
        {
            try
            {
                // A failure is shown, but the grids are reloaded either way.
                OdswiezStatusy();
            }
            catch (Exception x)
            {
                Komunikat("Problem z pobraniem statusów: " + x.Message, MessageBoxIcon.Error);
            }
            Odswiez();
        }

        private void OdswiezStatusy()
        {
            int zmienione = 0;
            foreach (string[] status in StatusyTelroNor())
            {
                // invoices are trngid_dwid; notes and reminders (nu_...) are NoteReminder's
                if (status[0].StartsWith("nu_")) continue;
                // Invoice identifiers join the TraNag number and the queue id with an underscore:
                // 123_45 gives queue id 45. Without an underscore, IndexOf gives -1 and the whole
                // identifier is used.
                string dwid = status[0].Substring(status[0].IndexOf('_') + 1);
                // Identifiers whose queue id maps to no invoice are skipped and not counted.
                if (Ustawienia.dwid2trngid(dwid).Length == 0) continue;
                // dodajStatusWysylki gets the code, the date and the full identifier, while
                // aktualizujStatusWysylki gets only the code.
                Ustawienia.dodajStatusWysylki(dwid, status[1], status[2], status[0]);
                Ustawienia.aktualizujStatusWysylki(dwid, status[1]);
                zmienione++;
            }
            Komunikat("Zaktualizowano statusy " + zmienione + " faktur.", MessageBoxIcon.Information);
        }

        private void btnDuplikat_Click(object sender, EventArgs e)
        {
            List<string> dwids = Zaznaczone(gridWyslane, "dwid");
            if (dwids.Count == 0)
            {
                Komunikat("Nie zaznaczono żadnej faktury.", MessageBoxIcon.Information);
                return;
            }
            int dodane = 0;
            foreach (string dwid in dwids)
                if (Kolejkuj(Ustawienia.dwid2trngid(dwid), true)) dodane++;
            Odswiez();
            Komunikat("Dodano do wysyłki " + dodane + " duplikatów.", MessageBoxIcon.Information);
        }

        /// <summary>
        /// automatALL: queues the invoices of ai's dates, then sends the queue of those dates, at most ai.ilosc.
        /// </summary>
        private void WyslijWszystko()
        {
            // Missing dates open the range, using 0 and int.MaxValue as XL day numbers.
            int od = DzienXL(ai == null ? null : ai.data_start, 0), @do = DzienXL(ai == null ? null : ai.data_end, int.MaxValue);
            // No ai, or an ilosc of 0 or less, means no limit.
            int limit = ai != null && ai.ilosc > 0 ? ai.ilosc : int.MaxValue;
            Log.LogMessage("Wysyłka automatyczna faktur");

            DataTable faktury = Dane(SqlFakturyXL, new SqlParameter("@od", od), new SqlParameter("@do", @do));
            // At most limit invoices are queued, in TrN_Data2 then TrN_GIDNumer order.
            for (int i = 0; i < faktury.Rows.Count && i < limit; i++)
                Kolejkuj(Convert.ToString(faktury.Rows[i]["trn_gidnumer"]), false);

            // The queue is read for the same range as dates. The open ends map back to Poczatek
            // and Koniec, because DataXL(int.MaxValue) would go beyond DateTime's range and throw.
            DataTable kolejka = Kolejka(false, od == 0 ? Poczatek : DataXL(od), @do == int.MaxValue ? Koniec : DataXL(@do));
            List<string> dwids = new List<string>();
            // The limit applies again here, to queue rows in dw_id order, and these may include
            // rows queued before this run.
            for (int i = 0; i < kolejka.Rows.Count && i < limit; i++)
                dwids.Add(Convert.ToString(kolejka.Rows[i]["dw_id"]));
            if (dwids.Count > 0) Wyslij(dwids);
            else Log.LogMessage("Brak faktur do wysłania.");
        }
    }
}
