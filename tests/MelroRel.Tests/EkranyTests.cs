/*
 * Exercises the settings, certificate list, template and printout configuration, report and
 * validation screens. Each test opens its form, fills its controls, and compares grids, messages
 * and database rows with expected values. The Row helper finds a grid row by cell text.
 * ConfigurationRoundTrip runs one add, change and delete sequence for both configuration forms,
 * which differ only in the query that reads the stored name back. Tests that change shared state,
 * such as a setting or a PDF file, restore it in a finally block so later tests see the original
 * data.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using XL2TelroNor.Tests;
using Xunit;

namespace MelroRel.Tests
{
    /// <summary>
    /// The other screens of the menu, through their forms, against the SQL Server stand-in.
    /// </summary>
    public class EkranyTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test method, so this preparation runs before each
        /// test.
        /// </summary>
        public EkranyTests()
        {
            XL.EnsureReady();
        }

        private static DataGridViewRow Row(DataGridView grid, int column, string value)
        {
            // Convert.ToString turns a null cell into an empty string instead of throwing; when no
            // row matches, the result is null, and the deletion check in ConfigurationRoundTrip
            // relies on that.
            return grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[column].Value) == value);
        }

        [Fact]
        public void SettingChangedIsReadBackByLoadSettings()
        {
            UstawieniaForma form = new UstawieniaForma();
            form.Show();
            DataGridView grid = XL.Find<DataGridView>(form, "gridUstawienia");
            DataGridViewRow firma = Row(grid, 0, "firma_nazwa");
            Assert.Equal("Melro Sp. z o.o.", firma.Cells["Wartosc"].Value);

            // The new name is written straight into the grid cell and saved. LoadSettings must
            // then read the new company name back, while an unrelated setting such as login keeps
            // its value.
            firma.Cells["Wartosc"].Value = "Melro Nowa Sp. z o.o.";
            Assert.Equal("Zapisano ustawienia.", XL.Press(form, "btnZapisz"));
            try
            {
                XL.LoadSettings(XL.AppDir + "Setup.xml");
                Assert.Equal("Melro Nowa Sp. z o.o.", Ustawienia.firnazwa);
                Assert.Equal("demo", Ustawienia.login);
            }
            finally
            {
                // Puts the original company name back even when an assertion above fails, because
                // other tests expect "Melro Sp. z o.o.".
                Ustawienia.zmienUstawienie("firma_nazwa", "Melro Sp. z o.o.");
            }
        }

        [Fact]
        public void CertificateListMarksTheCertificateInUse()
        {
            ListaCertyfikatow form = new ListaCertyfikatow();
            form.Show();

            // The row is found by the serial number held in Ustawienia.certSN, so the configured
            // certificate must be both listed and flagged "TAK".
            DataGridViewRow row = Row(XL.Find<DataGridView>(form, "gridCertyfikaty"), 0, Ustawienia.certSN);
            Assert.Contains("CN=Jan Testowy", Convert.ToString(row.Cells[1].Value));
            Assert.Equal("TAK", row.Cells["WUzyciu"].Value);
            form.Close();
        }

        /// <summary>
        /// Adds, changes and deletes a configuration through the form; query reads its name from the table.
        /// </summary>
        private static void ConfigurationRoundTrip(KonfiguracjaSzablonow form, string query)
        {
            form.Show();
            DataGridView grid = XL.Find<DataGridView>(form, "gridKonfig");
            XL.Find<TextBox>(form, "txtAtrybut").Text = "GP_Proba";
            XL.Find<TextBox>(form, "txtNazwa").Text = "Próba";
            XL.Find<TextBox>(form, "txtWartosc").Text = "Wartość próbna";
            // 2832 and "3" are the values the callers' queries filter on, so the query reads this
            // entry's name back.
            XL.Find<ComboBox>(form, "cmbGidTyp").SelectedItem = "2832";
            XL.Find<ComboBox>(form, "cmbKorekta").SelectedItem = "3";
            XL.Click(form, "btnDodaj");
            Assert.Equal("Próba", XL.Scalar(query));
            // A second add with the same fields must be refused with a message starting "Problem z
            // dodaniem".
            Assert.StartsWith("Problem z dodaniem", XL.Press(form, "btnDodaj"));

            // Column 2 holds the name. The edited cell is also made current before saving, and the
            // query must then return the changed name.
            DataGridViewRow row = Row(grid, 2, "Próba");
            row.Cells[2].Value = "Próba zmieniona";
            grid.CurrentCell = row.Cells[2];
            Assert.Equal("Zapisano zmiany.", XL.Press(form, "btnZapisz"));
            Assert.Equal("Próba zmieniona", XL.Scalar(query));

            grid.CurrentCell = Row(grid, 2, "Próba zmieniona").Cells[2];
            // Deletion is confirmed with "Yes". Afterwards both the table and the grid must lack
            // the entry, which is why Row has to return null.
            XL.Press(form, "btnUsun", "Yes");
            Assert.Null(XL.Scalar(query));
            Assert.Null(Row(grid, 2, "Próba zmieniona"));
            form.Close();
        }

        [Fact]
        public void TemplateConfigurationIsAddedChangedAndDeleted()
        {
            ConfigurationRoundTrip(new KonfiguracjaSzablonow(), "SELECT sz_nazwa_szablonu FROM CDN.PS_GP_Konfig_szablonow WHERE sz_gidtyp_dok = 2832 AND sz_korekta = '3'");
        }

        [Fact]
        public void PrintoutConfigurationIsAddedChangedAndDeleted()
        {
            ConfigurationRoundTrip(new KonfiguracjaWydrukow(), "SELECT w_nazwa_wydruku FROM CDN.PS_GP_Konfig_wydrukow WHERE w_gidtyp_dok = 2832 AND w_korekta = '3'");
        }

        [Fact]
        public void ReportGridShowsTheSendReportsWithTheirStatus()
        {
            XL.ClearQueues();
            // MAX(dw_id) gives the id of the row just inserted only while nothing else inserts at
            // the same time. dw_status 3 is expected to show as "Wysłany" in the report grid.
            string dwid = Convert.ToString(XL.Scalar(@"INSERT INTO CDN.PS_GP_Do_wyslania (dw_tranag, dw_typ, dw_numer, dw_szablon, dw_status)
                VALUES (102, 2033, 'FS-102/26', 'Faktura', 3); SELECT MAX(dw_id) FROM CDN.PS_GP_Do_wyslania"));
            Ustawienia.dodajRaportWyslania("102", dwid, "FS-102/26", "Faktura", "Wysłano, identyfikator TelroNor: 42", "faktura");

            Reports form = new Reports();
            form.Show();
            DataGridViewRow row = Row(XL.Find<DataGridView>(form, "gridRaporty"), 1, "FS-102/26");

            Assert.Equal("Wysłano, identyfikator TelroNor: 42", row.Cells["Wynik wysyłki"].Value);
            Assert.Equal("Wysłany", row.Cells["Status doręczenia"].Value);
            form.Close();
        }

        [Fact]
        public void ValidationBuildsTheEnvelopeWithoutThePdf()
        {
            Validation form = new Validation();
            form.Show();
            // The invoice PDF is moved aside so validation has to build the XML without it. The
            // finally block moves it back, since other tests read that file.
            File.Move(XL.AppDir + "faktury/102.pdf", XL.AppDir + "faktury/102.pdf.bak");
            try
            {
                XL.Find<TextBox>(form, "txtNumer").Text = "FS-102/26";
                XL.Click(form, "btnSprawdz");
                Assert.Equal("XML poprawny", XL.Find<Label>(form, "lblWynik").Text);
                Assert.Contains("<Numer>FS-102/26</Numer>", XL.Find<TextBox>(form, "txtXml").Text);
            }
            finally
            {
                File.Move(XL.AppDir + "faktury/102.pdf.bak", XL.AppDir + "faktury/102.pdf");
            }

            // An unknown number must produce a not-found message and leave the XML box empty.
            XL.Find<TextBox>(form, "txtNumer").Text = "FS-999/26";
            XL.Click(form, "btnSprawdz");
            Assert.Equal("Nie znaleziono faktury FS-999/26", XL.Find<Label>(form, "lblWynik").Text);
            Assert.Equal(string.Empty, XL.Find<TextBox>(form, "txtXml").Text);
            form.Close();
        }
    }
}
