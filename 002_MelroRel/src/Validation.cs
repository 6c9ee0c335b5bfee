/*
 * Finds the invoice's trngid by its number and loads its data. It builds the envelope with
 * zwrocDaneXMLFakturydlaGreenMail(true) and parses it, then decodes the Base64 text of
 * /Dokument/Dane/Tresc as UTF-8 and parses that too. On success the envelope is shown indented. On
 * an XmlException the message is shown with the raw envelope.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using MetroFramework.Forms;

namespace MelroRel
{
    /// <summary>
    /// "Walidacja XML": builds an invoice's envelope without its PDF (test) and checks that it, and the invoice data
    /// XML inside it, are well-formed.
    /// </summary>
    public partial class Validation : MetroForm
    {
        public Validation()
        {
            InitializeComponent();
            this.CenterToScreen();
        }

        private void btnSprawdz_Click(object sender, EventArgs e)
        {
            // Cleared first so that an earlier check's XML is not left on screen when the lookup
            // below fails.
            txtXml.Text = string.Empty;
            string trngid = Ustawienia.numerFaktury2trngid(txtNumer.Text.Trim());
            if (trngid.Length == 0)
            {
                lblWynik.Text = "Nie znaleziono faktury " + txtNumer.Text.Trim();
                return;
            }
            Faktura fa = Ustawienia.pobierzDaneOFakturze(trngid);
            if (fa == null)
            {
                lblWynik.Text = "Brak konfiguracji szablonu lub wydruku dla faktury " + txtNumer.Text.Trim();
                return;
            }
            string xml = fa.zwrocDaneXMLFakturydlaGreenMail(true);
            try
            {
                XmlDocument koperta = new XmlDocument();
                koperta.LoadXml(xml);
                // The decoded invoice XML is parsed only to prove it is well-formed; the document
                // is discarded, and only the envelope is displayed.
                new XmlDocument().LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(koperta.SelectSingleNode("/Dokument/Dane/Tresc").InnerText)));
                lblWynik.Text = "XML poprawny";
                using (StringWriter sw = new StringWriter())
                using (XmlTextWriter writer = new XmlTextWriter(sw) { Formatting = Formatting.Indented })
                {
                    koperta.WriteTo(writer);
                    writer.Flush();
                    txtXml.Text = sw.ToString();
                }
            }
            catch (XmlException x)
            {
                lblWynik.Text = "XML niepoprawny: " + x.Message;
                // The unformatted string is shown because it could not be loaded for reformatting,
                // so the exception message refers to this exact text.
                txtXml.Text = xml;
            }
        }
    }
}
