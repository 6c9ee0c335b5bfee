/*
 * Drives the notes and reminders form the same way the invoice tests drive the main form. The
 * tests tick note NO-7/26/ODS and reminder UPO-3/26, then queue, send, refresh statuses and change
 * templates, checking envelopes, grids, UpoNag dates and report rows. The constructor shows a new
 * form for December 2026 with empty queues for each test, and Dispose closes it. QueueAndSend
 * queues and then sends both documents, and returns their queue ids keyed by UpoNag number 201 and
 * 202. Tests use those ids to find envelopes keyed as "nu_" plus number plus id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text.pdf;
using MetroFramework.Controls;
using XL2TelroNor.Tests;
using Xunit;

namespace MelroRel.Tests
{
    /// <summary>
    /// "Noty i upomnienia" as a user drives it, against the stand-ins.
    /// </summary>
    public class NotyTests : IDisposable
    {
        private readonly NoteReminder form;

        public NotyTests()
        {
            XL.EnsureReady();
            XL.ClearQueues();
            form = new NoteReminder();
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

        private Dictionary<string, string> QueueAndSend()
        {
            // The grid column is named "Faktura" for notes and reminders too.
            XL.Tick(Grid("gridNoty"), "Faktura", "NO-7/26/ODS", "UPO-3/26");
            Assert.Equal("Dodano do wysyłki 2 z 2 dokumentów.", Press("btnNadaj"));
            Dictionary<string, string> nuids = new Dictionary<string, string>();
            foreach (string upogid in new[] { "201", "202" })
                nuids[upogid] = Convert.ToString(XL.Scalar("SELECT nu_id FROM CDN.PS_GP_NotyUpomnienia WHERE nu_uponag = @p0", upogid));

            XL.Tick(Grid("gridDoWyslania"), "Faktura", "NO-7/26/ODS", "UPO-3/26");
            Assert.Equal("Wysłano 2 z 2 dokumentów.", Press("btnWyslij"));
            return nuids;
        }

        [Fact]
        public void NoteAndReminderAreSignedAndSent()
        {
            XL.AssertOnPage(form, "btnNadaj", "lblNumer", "cmbSzablony", "btnZmienSzablon", "btnZwroc", "btnWyslij", "btnStatusy");
            int before = XL.ReceivedCount();
            Dictionary<string, string> nuids = QueueAndSend();

            Dictionary<string, XmlDocument> received = XL.Received(before);
            XmlDocument note = received["nu_201_" + nuids["201"]], reminder = received["nu_202_" + nuids["202"]];
            // Amounts are written with a dot and two decimals, as in 12.34 and 1235.10.
            Assert.Equal("12.34", XL.Text(note, "//Metadane/Kwota"));
            Assert.Equal("Nota odsetkowa", XL.Text(note, "/Dokument/Szablon"));
            Assert.Equal("faktury@alfa.example", XL.Text(note, "//Odbiorca/Email"));
            Assert.Equal("1235.10", XL.Text(reminder, "//Metadane/Kwota"));
            Assert.Equal("UPO-3/26", XL.Text(reminder, "//Metadane/Numer"));
            // The reminder to Beta carries the correspondence address, while the note to Alfa
            // carries the e-mail.
            Assert.Equal("Beta S.A. - magazyn", XL.Text(reminder, "//AdresKorespondencyjny/Nazwa"));
            Assert.Equal("Aleja Magazynowa 7 ", XL.Text(reminder, "//AdresKorespondencyjny/Adres"));
            AcroFields fields = new PdfReader(Convert.FromBase64String(XL.Text(note, "//Obraz/Tresc"))).AcroFields;
            Assert.True(fields.VerifySignature(fields.GetSignatureNames()[0]).Verify());

            Assert.Equal(new[] { "NO-7/26/ODS", "UPO-3/26" }, XL.Column(Grid("gridWyslane"), "Faktura"));
            Assert.Equal(2, XL.Scalar("SELECT COUNT(*) FROM CDN.PS_GP_Raporty WHERE aut_typ = 'nota' AND aut_message LIKE 'Wysłano%'"));
        }

        [Fact]
        public void DeliveredNoteGetsItsReceiptDate()
        {
            QueueAndSend();

            Assert.Equal("Zaktualizowano statusy 2 dokumentów.", Press("btnStatusy"));

            Assert.Equal(new[] { "Doręczony", "Wysłany" }, XL.Column(Grid("gridWyslane"), "Status"));
            // Only note 201, which was delivered, gets today's UPN_DataDor. Reminder 202, only
            // sent, keeps 0.
            Assert.Equal(XL.Today, XL.Scalar("SELECT UPN_DataDor FROM CDN.UpoNag WHERE UPN_GIDNumer = 201"));
            Assert.Equal(0, XL.Scalar("SELECT UPN_DataDor FROM CDN.UpoNag WHERE UPN_GIDNumer = 202"));
        }

        [Fact]
        public void QueuedDocumentsTemplateIsChanged()
        {
            XL.Tick(Grid("gridNoty"), "Faktura", "UPO-3/26");
            Press("btnNadaj");
            MetroGrid queue = Grid("gridDoWyslania");
            // Selecting a queued row fills lblNumer and preselects the row's template. The change
            // is then made on the form itself, without a separate dialog.
            queue.CurrentCell = queue.Rows[0].Cells["Kontrahent"];
            Assert.Equal("UPO-3/26", XL.Find<Label>(form, "lblNumer").Text);
            Assert.Equal("Upomnienie", XL.Find<ComboBox>(form, "cmbSzablony").SelectedItem);

            XL.Find<ComboBox>(form, "cmbSzablony").SelectedItem = "Nota odsetkowa";
            Assert.Equal("Zmiana udana!", Press("btnZmienSzablon"));

            Assert.Equal(new[] { "Nota odsetkowa" }, XL.Column(Grid("gridDoWyslania"), "Szablon"));

            XL.Tick(Grid("gridDoWyslania"), "Faktura", "UPO-3/26");
            // Returning the ticked reminder must leave the queue empty.
            XL.Click(form, "btnZwroc");
            Assert.Empty(XL.Column(Grid("gridDoWyslania"), "Faktura"));
        }
    }
}
