/*
 * Checks the XML envelope that Faktura.zwrocDaneXMLFakturydlaGreenMail(true) builds for invoices
 * loaded with Ustawienia.pobierzDaneOFakturze. It covers duplicate numbering, the recipient e-mail
 * and copy addresses, the correspondence address and the attachment list. Envelope parses the
 * returned string so every assertion can query it by XPath. Tests change static settings and
 * fields of the loaded invoice, so Dispose resets Ustawienia.zalacznik, GlownaForma.ai and the
 * zalaczniki folder after each test.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using MelroRel.Models;
using Xunit;

namespace MelroRel.Tests
{
    /// <summary>
    /// The rules of an invoice's envelope (Faktura.zwrocDaneXMLFakturydlaGreenMail) that sending rests on.
    /// </summary>
    public class EnvelopeTests : IDisposable
    {
        public EnvelopeTests()
        {
            XL.EnsureReady();
        }

        public void Dispose()
        {
            Ustawienia.zalacznik = string.Empty;
            GlownaForma.ai = null;
            if (Directory.Exists(XL.AppDir + "zalaczniki")) Directory.Delete(XL.AppDir + "zalaczniki", true);
        }

        private static XmlDocument Envelope(Faktura fa)
        {
            // A new document is built on every call, so calling Envelope twice on the same invoice
            // checks that building repeats cleanly.
            XmlDocument envelope = new XmlDocument();
            envelope.LoadXml(fa.zwrocDaneXMLFakturydlaGreenMail(true));
            return envelope;
        }

        [Fact]
        public void DuplicateNumberEndsWithDOnce()
        {
            // Loaded with the flag true, the number must carry "/D" once in both the metadata and
            // the UTF-8 XML decoded from Base64 under Dane/Tresc. A second build must not append a
            // second "/D".
            Faktura fa = Ustawienia.pobierzDaneOFakturze("101", true);
            XmlDocument envelope = Envelope(fa);
            XmlDocument data = new XmlDocument();
            data.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(XL.Text(envelope, "//Dane/Tresc"))));

            Assert.Equal("FS-101/26/D", XL.Text(envelope, "//Metadane/Numer"));
            Assert.Equal("FS-101/26/D", XL.Text(data, "/Faktura/Numer"));
            Assert.Equal("FS-101/26/D", XL.Text(Envelope(fa), "//Metadane/Numer"));
        }

        [Fact]
        public void RecipientEmailCopiesAndCorrespondenceAddress()
        {
            XmlDocument email = Envelope(Ustawienia.pobierzDaneOFakturze("101"));
            Assert.Equal("faktury@alfa.example", XL.Text(email, "//Odbiorca/Email"));
            // Both copy addresses are joined with ';' and followed by a trailing space, which the
            // expected text includes.
            Assert.Equal("ksiegowosc@alfa.example;prezes@alfa.example ", XL.Text(email, "//Odbiorca/EmailCC"));
            Assert.Null(email.SelectSingleNode("//AdresKorespondencyjny"));

            Faktura paper = Ustawienia.pobierzDaneOFakturze("102");
            Assert.Equal("skan@beta.example", XL.Text(Envelope(paper), "//Odbiorca/Email"));
            Assert.Equal("Beta S.A. - magazyn", XL.Text(Envelope(paper), "//AdresKorespondencyjny/Nazwa"));
            // Clearing czyWysylacObraz removes the recipient e-mail and the copies from the paper
            // invoice, even though a copy address is set.
            paper.czyWysylacObraz = string.Empty;
            paper.kntEmailCC1 = "kopia@beta.example";
            Assert.Null(Envelope(paper).SelectSingleNode("//Odbiorca/Email"));
            Assert.Null(Envelope(paper).SelectSingleNode("//Odbiorca/EmailCC"));

            Faktura copies = Ustawienia.pobierzDaneOFakturze("101");
            copies.kntEmailCC2 = string.Empty;
            // With only the first copy address, the trailing space remains. With only the second,
            // no EmailCC element is written at all.
            Assert.Equal("ksiegowosc@alfa.example ", XL.Text(Envelope(copies), "//Odbiorca/EmailCC"));
            copies.kntEmailCC1 = string.Empty;
            copies.kntEmailCC2 = "prezes@alfa.example";
            Assert.Null(Envelope(copies).SelectSingleNode("//Odbiorca/EmailCC"));

            // Once GlownaForma.ai holds a new ArchiveInfo, invoice 102 no longer gets a
            // correspondence address; Dispose sets it back to null.
            GlownaForma.ai = new ArchiveInfo();
            Assert.Null(Envelope(Ustawienia.pobierzDaneOFakturze("102")).SelectSingleNode("//AdresKorespondencyjny"));
        }

        [Fact]
        public void AttachmentsComeBeforeTheNotes()
        {
            Faktura fa = Ustawienia.pobierzDaneOFakturze("101");
            Directory.CreateDirectory(XL.AppDir + "zalaczniki");
            // The first file is the one named in Ustawienia.zalacznik; the second is named after
            // the invoice number with '/' replaced by '.'. The expected names show the first
            // file's name cut at its first dot ("cennik.v2.pdf" becomes "Zalacznik-cennik"), and
            // the order is general attachment, invoice attachment, then the note's PDF.
            File.WriteAllText(XL.AppDir + "zalaczniki/cennik.v2.pdf", "cennik");
            File.WriteAllText(XL.AppDir + "zalaczniki/FS-101.26.pdf", "opis");
            Ustawienia.zalacznik = "cennik.v2.pdf";

            XmlNodeList all = Envelope(fa).SelectNodes("//Zalaczniki/Zalacznik/Nazwa");
            Assert.Equal(new[] { "Zalacznik-cennik", "Zalacznik-do-FS-101/26", "Nota-NO-7/26/ODS" }, new[] { all[0].InnerText, all[1].InnerText, all[2].InnerText });
            Assert.Equal(3, all.Count);
            Assert.Equal("cennik", Encoding.ASCII.GetString(Convert.FromBase64String(XL.Text(Envelope(fa), "//Zalacznik[1]/Tresc"))));
            Assert.Equal(File.ReadAllBytes(XL.AppDir + "noty/201.pdf"), Convert.FromBase64String(XL.Text(Envelope(fa), "//Zalacznik[3]/Tresc")));

            // With both files removed, the note's PDF is the only attachment left.
            File.Delete(XL.AppDir + "zalaczniki/cennik.v2.pdf");
            File.Delete(XL.AppDir + "zalaczniki/FS-101.26.pdf");
            Assert.Equal("Nota-NO-7/26/ODS", XL.Text(Envelope(fa), "//Zalaczniki/Zalacznik/Nazwa"));

            // With autoWysylkaNot off, the whole Zalaczniki element disappears. The value is
            // restored in finally because other tests expect it to be true.
            Ustawienia.autoWysylkaNot = false;
            try
            {
                Assert.Null(Envelope(fa).SelectSingleNode("//Zalaczniki"));
            }
            finally
            {
                Ustawienia.autoWysylkaNot = true;
            }
        }
    }
}
