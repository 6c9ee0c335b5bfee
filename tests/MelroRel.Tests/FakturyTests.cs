/*
 * Drives the main invoice form end to end. The tests select invoices in the list grid, queue and
 * send them, refresh their statuses, change templates, return refused ones and queue sent ones
 * again as duplicates. The constructor builds a new form for December 2026 with empty queues for
 * each test, and Dispose closes it. Queue ticks invoices, checks the queuing message and reads
 * back each queue row's id, which the tests combine with the document number to find received
 * envelopes. Sent envelopes are checked for a PDF signature that iTextSharp verifies, for data
 * that parses as XML, and against report, status and attribute rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text.pdf;
using MelroRel.Models;
using MetroFramework.Controls;
using XL2TelroNor.Tests;
using Xunit;

namespace MelroRel.Tests
{
    /// <summary>
    /// "Faktury" as a user drives it, against the stand-ins.
    /// </summary>
    public class FakturyTests : IDisposable
    {
        private readonly GlownaForma form;

        public FakturyTests()
        {
            XL.EnsureReady();
            XL.ClearQueues();
            // An empty mode string and a null archive give the form that these tests drive through
            // its buttons. The last test passes "automatALL" and "automatSTATUS" instead.
            form = new GlownaForma(string.Empty, null);
            form.Show();
            XL.Find<DateTimePicker>(form, "dtOd").Value = new DateTime(2026, 12, 1);
            XL.Find<DateTimePicker>(form, "dtDo").Value = new DateTime(2026, 12, 31);
            XL.Click(form, "btnPokaz");
        }

        public void Dispose()
        {
            form.Close();
        }

        private string Press(string button)
        {
            return XL.Press(form, button);
        }

        private MetroGrid Grid(string name)
        {
            return XL.Grid(form, name);
        }

        /// <summary>
        /// Queues the invoices from the first grid; their queue rows' ids.
        /// </summary>
        private List<string> Queue(params string[] numbers)
        {
            XL.Tick(Grid("gridFaktury"), "Faktura", numbers);
            // The expected text counts the invoices twice: for two numbers it is "Dodano do
            // wysyłki 2 z 2 faktur.".
            Assert.Equal("Dodano do wysyłki " + numbers.Length + " z " + numbers.Length + " faktur.", Press("btnNadaj"));
            List<string> dwids = new List<string>();
            foreach (string number in numbers)
                dwids.Add(Convert.ToString(XL.Scalar("SELECT dw_id FROM CDN.PS_GP_Do_wyslania WHERE dw_numer = @p0", number)));
            return dwids;
        }

        private static byte[] Pdf(XmlDocument envelope)
        {
            // The invoice PDF sits Base64-encoded under /Dokument/Obraz/Tresc.
            return Convert.FromBase64String(XL.Text(envelope, "/Dokument/Obraz/Tresc"));
        }

        [Fact]
        public void QueuedInvoicesAreSignedSentAndReported()
        {
            XL.AssertOnPage(form, "btnNadaj", "btnZmienSzablon", "btnZwroc", "btnWyslij", "btnStatusy", "btnDuplikat");
            List<string> dwids = Queue("FS-101/26", "FS-102/26");
            Assert.Equal(new[] { "FS-101/26", "FS-102/26" }, XL.Column(Grid("gridDoWyslania"), "Faktura"));
            Assert.Equal(new[] { "Faktura", "Faktura" }, XL.Column(Grid("gridDoWyslania"), "Szablon"));
            // The count is taken before sending so that only envelopes received afterwards are
            // examined.
            int before = XL.ReceivedCount();

            XL.Tick(Grid("gridDoWyslania"), "Faktura", "FS-101/26", "FS-102/26");
            Assert.Equal("Wysłano 2 z 2 faktur.", Press("btnWyslij"));

            Dictionary<string, XmlDocument> received = XL.Received(before);
            // Received envelopes are keyed by the TraNag number and the queue id, for example
            // "101_" followed by the first id.
            XmlDocument email = received["101_" + dwids[0]], paper = received["102_" + dwids[1]];
            Assert.Equal("faktury@alfa.example", XL.Text(email, "//Odbiorca/Email"));
            Assert.Null(email.SelectSingleNode("//AdresKorespondencyjny"));
            Assert.Equal("Aleja Magazynowa 7 ", XL.Text(paper, "//AdresKorespondencyjny/Adres"));
            foreach (XmlDocument envelope in new[] { email, paper })
            {
                Assert.Equal("true", XL.Text(envelope, "//Obraz/Podpisany"));
                Assert.Equal("true", XL.Text(envelope, "//Obraz/OznakowanyCzasem"));
                // The first signature must verify. The next statement only requires the Base64
                // data to parse as XML, and it throws if it does not.
                AcroFields fields = new PdfReader(Pdf(envelope)).AcroFields;
                Assert.True(fields.VerifySignature(fields.GetSignatureNames()[0]).Verify());
                new XmlDocument().LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(XL.Text(envelope, "//Dane/Tresc"))));
            }

            Assert.Equal(new[] { "FS-101/26", "FS-102/26" }, XL.Column(Grid("gridWyslane"), "Faktura"));
            Assert.Empty(XL.Column(Grid("gridDoWyslania"), "Faktura"));
            // Every successful send writes a report row carrying the service identifier. Note 201,
            // sent with invoice 101, must have its GP_Nota_wyslana_z_faktura attribute set to the
            // invoice number.
            Assert.Equal(2, XL.Scalar("SELECT COUNT(*) FROM CDN.PS_GP_Raporty WHERE aut_message LIKE 'Wysłano, identyfikator TelroNor: %'"));
            Assert.Equal("FS-101/26", XL.Scalar(@"SELECT Atr_Wartosc FROM CDN.Atrybuty JOIN CDN.AtrybutyKlasy ON AtK_ID = Atr_AtkId
                WHERE AtK_Nazwa = 'GP_Nota_wyslana_z_faktura' AND Atr_ObiNumer = 201"));
        }

        [Fact]
        public void StatusesComeFromTheService()
        {
            List<string> dwids = Queue("FS-101/26", "FS-102/26");
            XL.Tick(Grid("gridDoWyslania"), "Faktura", "FS-101/26", "FS-102/26");
            Press("btnWyslij");
            Assert.Equal(new[] { "Utworzony", "Utworzony" }, XL.Column(Grid("gridWyslane"), "Status"));

            // After sending, both invoices show "Utworzony". The refresh moves 101 to "Doręczony"
            // (status 5) and 102 to "Wysłany" (status 3), and only the delivered one gets today's
            // TrN_DataOdbioru.
            Assert.Equal("Zaktualizowano statusy 2 faktur.", Press("btnStatusy"));

            Assert.Equal(new[] { "Doręczony", "Wysłany" }, XL.Column(Grid("gridWyslane"), "Status"));
            Assert.Equal(1, XL.Scalar("SELECT COUNT(*) FROM CDN.PS_GP_Statusy WHERE sts_dw_id = @p0 AND sts_status = 5", dwids[0]));
            Assert.Equal(1, XL.Scalar("SELECT COUNT(*) FROM CDN.PS_GP_Statusy WHERE sts_dw_id = @p0 AND sts_status = 3", dwids[1]));
            Assert.Equal(XL.Today, XL.Scalar("SELECT TrN_DataOdbioru FROM CDN.TraNag WHERE TrN_GIDNumer = 101"));
        }

        [Fact]
        public void TemplateIsChangedThroughZmianaSzablonu()
        {
            string dwid = Queue("FS-101/26")[0];
            // Selecting a cell picks the queue row that the template dialog acts on.
            Grid("gridDoWyslania").CurrentCell = Grid("gridDoWyslania").Rows[0].Cells["Kontrahent"];
            string message = null;
            // The handler is registered before the click because ZmianaSzablonu opens during
            // btnZmienSzablon. It picks the template, captures the message text and confirms with
            // button1.
            Dialogs.OnNext(f => f is ZmianaSzablonu, f =>
            {
                XL.Find<ComboBox>(f, "cmbSzablony").SelectedItem = "Faktura z EPO";
                Dialogs.Message(m => message = m);
                XL.Click(f, "button1");
            });

            XL.Click(form, "btnZmienSzablon");

            Assert.Equal("Zmiana udana!", message);
            Assert.Equal("Faktura z EPO", Ustawienia.pobierzSzablonzWysylki(dwid));
            Assert.Equal(new[] { "Faktura z EPO" }, XL.Column(Grid("gridDoWyslania"), "Szablon"));
        }

        [Fact]
        public void RefusedDocumentIsReportedAndTheNextOneGoesOn()
        {
            List<string> dwids = Queue("FS-101/26", "FS-102/26");
            // Removing the first invoice's template makes its send fail while the second still
            // goes. The message reports 1 of 2 and lists the error, the failed invoice stays
            // queued, and a report row records the error.
            Ustawienia.zmienSzablonWysylki(dwids[0], string.Empty);

            XL.Tick(Grid("gridDoWyslania"), "Faktura", "FS-101/26", "FS-102/26");
            string message = Press("btnWyslij");

            Assert.StartsWith("Wysłano 1 z 2 faktur.", message);
            Assert.Contains("FS-101/26: Dokument nie ma szablonu", message);
            Assert.Equal(new[] { "FS-101/26" }, XL.Column(Grid("gridDoWyslania"), "Faktura"));
            Assert.Equal("Błąd wysyłki: Dokument nie ma szablonu", XL.Scalar("SELECT aut_message FROM CDN.PS_GP_Raporty WHERE aut_dwid = @p0", dwids[0]));

            XL.Tick(Grid("gridDoWyslania"), "Faktura", "FS-101/26");
            // Returning the ticked failed invoice removes it from the queue.
            XL.Click(form, "btnZwroc");
            Assert.Empty(XL.Column(Grid("gridDoWyslania"), "Faktura"));
        }

        [Fact]
        public void EmptyChoiceIsMetWithAMessage()
        {
            // With nothing ticked, both buttons reply with a message.
            Assert.Equal("Nie zaznaczono żadnej faktury.", Press("btnNadaj"));
            Assert.Equal("Nie zaznaczono żadnej faktury do wysłania.", Press("btnWyslij"));
        }

        [Fact]
        public void SentInvoiceIsQueuedAgainAsDuplicate()
        {
            Queue("FS-102/26");
            XL.Tick(Grid("gridDoWyslania"), "Faktura", "FS-102/26");
            Press("btnWyslij");

            XL.Tick(Grid("gridWyslane"), "Faktura", "FS-102/26");
            // A sent invoice queued again is marked "TAK" as a duplicate, and its template becomes
            // "Duplikat faktury".
            Assert.Equal("Dodano do wysyłki 1 duplikatów.", Press("btnDuplikat"));

            Assert.Equal(new[] { "TAK" }, XL.Column(Grid("gridDoWyslania"), "Duplikat"));
            Assert.Equal(new[] { "Duplikat faktury" }, XL.Column(Grid("gridDoWyslania"), "Szablon"));
        }

        [Fact]
        public void AutomatAllQueuesAndSendsWithoutDialogs()
        {
            // The form built by the constructor is closed first, so only the automated form runs.
            form.Close();
            int before = XL.ReceivedCount();
            // ArchiveInfo supplies the date range, a count of 2 and the template. With
            // "automatALL", ShowDialog returns after queuing and sending, and every envelope uses
            // that template with no correspondence address.
            ArchiveInfo ai = new ArchiveInfo { data_start = "2026-12-01", data_end = "2026-12-31", ilosc = 2, szablon = "Faktura automatyczna" };

            new GlownaForma("automatALL", ai).ShowDialog();

            Dictionary<string, XmlDocument> received = XL.Received(before);
            Assert.Equal(2, received.Count);
            foreach (XmlDocument envelope in received.Values)
            {
                Assert.Equal("Faktura automatyczna", XL.Text(envelope, "/Dokument/Szablon"));
                Assert.Null(envelope.SelectSingleNode("//AdresKorespondencyjny"));
            }
            // Both queue rows end at status 1, the log table records each send, and the day's file
            // logi/yyyy-MM-dd.log contains the summary.
            Assert.Equal(2, XL.Scalar("SELECT COUNT(*) FROM CDN.PS_GP_Do_wyslania WHERE dw_status = 1"));
            Assert.Equal(2, XL.Scalar("SELECT COUNT(*) FROM CDN.PS_GP_Logi WHERE log_tresc LIKE 'Wysłano fakturę %'"));
            Assert.Contains("Wysłano 2 z 2 faktur.", File.ReadAllText("logi/" + DateTime.Now.ToString("yyyy-MM-dd") + ".log"));

            // A second run with "automatSTATUS" refreshes the statuses, and exactly one row
            // reaches status 5.
            new GlownaForma("automatSTATUS", ai).ShowDialog();
            Assert.Equal(1, XL.Scalar("SELECT COUNT(*) FROM CDN.PS_GP_Do_wyslania WHERE dw_status = 5"));
        }
    }
}
