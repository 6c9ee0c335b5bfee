using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using XL2TelroNor.Tests;
using Xunit;

namespace MelroRel.Tests
{
    /// <summary>
    /// The program's reads and writes of the XL database, through Ustawienia as the program calls it, against the
    /// SQL Server stand-in.
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// xUnit creates a new instance for each Fact, so EnsureReady runs before every test that
        /// depends on the seeded rows.
        /// </summary>
        public DataTests()
        {
            XL.EnsureReady();
        }

        [Fact]
        public void EmailInvoiceComesWithItsContractorTemplateAndNotes()
        {
            Faktura fa = Ustawienia.pobierzDaneOFakturze("101");

            Assert.Equal("FS-101/26", fa.numer);
            Assert.Equal("2033", fa.gidtyp);
            Assert.Equal("2026-12-01", fa.data);
            Assert.Equal("2026-12-15", fa.termin);
            Assert.Equal("2091.00", fa.kwota);
            Assert.Equal("PLN", fa.waluta);
            Assert.Equal("Kowalska", fa.autor);
            Assert.Equal("12102010261234000000000001", fa.rachunek);
            Assert.Equal("PL12102010261234000000000001", fa.rachunekIban);
            Assert.Equal("ZS-15/26", fa.nrZamowienia);
            Assert.Equal("ALFA", fa.kntAkronim);
            Assert.Equal("faktury@alfa.example", fa.kntEmail);
            Assert.Equal("ksiegowosc@alfa.example", fa.kntEmailCC1);
            Assert.Equal("prezes@alfa.example", fa.kntEmailCC2);
            Assert.Equal("1", fa.czyElektroniczna);
            Assert.Equal("Faktura", fa.szablon);
            // The three printout numbers are compared as one array in the order source, printout,
            // format.
            Assert.Equal(new[] { 1, 10, 1 }, new[] { fa.wydruk.zrodlo, fa.wydruk.wydruk, fa.wydruk.format });
            Assert.Equal("alfa123", fa.kodDostepu);
            Assert.Equal("EMAIL", fa.metodaWysylki);
            Assert.Equal("ul. Prosta 1", fa.adresUlica);
            Assert.Equal("Alfa Sp. z o.o.", fa.adresKorespNazwa);
            Assert.Equal("201", Assert.Single(fa.noty).gidNumer);
            Assert.Equal("NO-7/26/ODS", fa.noty[0].numer);
            Assert.Equal(30, fa.noty[0].wydruk.wydruk);

            // The template depends on the invoice: 103 gets the English one, and true as the
            // second argument gives the duplicate template for 101.
            Assert.Equal("Faktura EN", Ustawienia.pobierzDaneOFakturze("103").szablon);
            Assert.Equal("Duplikat faktury", Ustawienia.pobierzDaneOFakturze("101", true).szablon);
        }

        [Fact]
        public void PaperInvoiceGoesToTheContractorsDeliveryAddress()
        {
            Faktura fa = Ustawienia.pobierzDaneOFakturze("102");

            Assert.Equal("0", fa.czyElektroniczna);
            Assert.Equal("Faktura", fa.szablon);
            Assert.Equal("skan@beta.example", fa.czyWysylacObraz);
            Assert.Equal("10102010260000010203000000", fa.rachunek);
            // An invoice with no order gives an empty string here, not null.
            Assert.Equal(string.Empty, fa.nrZamowienia);
            Assert.Equal("ul. Długa 5", fa.adresUlica);
            Assert.Equal("Beta S.A. - magazyn", fa.adresKorespNazwa);
            Assert.Equal("Aleja Magazynowa 7", fa.adresKorespUlica);
            Assert.Equal("30-100", fa.adresKorespKodp);
            Assert.Empty(fa.noty);
        }

        [Fact]
        public void InvoiceLinesWithAndWithoutOrders()
        {
            List<Pozycja> plain = Ustawienia.pobierzPozycjeFaktury("101", "2033");
            List<Pozycja> ordered = Ustawienia.pobierzPozycjeFakturyZZamowieniami("101", "2033");

            Assert.Equal(new[] { "USL-WDR", "LIC-1" }, plain.ConvertAll(p => p.twrkod));
            // Parsing with the invariant culture keeps the check from depending on the machine's
            // decimal separator.
            Assert.Equal(10m, decimal.Parse(plain[0].ilosc, System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal("godz", plain[0].jm);
            Assert.Equal("345.00", plain[0].podatekwartosc);
            Assert.Equal(1500m, decimal.Parse(plain[0].netto, System.Globalization.CultureInfo.InvariantCulture));
            Pozycja zamowiona = ordered.Find(p => p.twrkod == "USL-WDR");
            Assert.Equal("ZS-15/26", zamowiona.zam_gid);
            Assert.Equal("1", zamowiona.zam_lp);
            Assert.Equal(new DateTime(2026, 11, 20), DateTime.Parse(zamowiona.zam_data));
            // A line with no order gets an empty order number instead of being left out of the
            // list.
            Assert.Equal(string.Empty, ordered.Find(p => p.twrkod == "LIC-1").zam_gid);
        }

        [Fact]
        public void AdvanceInvoiceLinesAreConvertedToTheCustomersUnit()
        {
            // the order's line of FS-101/26 (ALFA, no basic unit) read as an advance invoice's: 10 at 1:2 is 5;
            // BETA's own unit attribute stands beside it
            XL.Query(@"UPDATE CDN.ZamElem SET ZaE_PrzeliczL = 2 WHERE ZaE_GIDNumer = 501;
                INSERT INTO CDN.Atrybuty (Atr_AtkId, Atr_ObiTyp, Atr_ObiNumer, Atr_Wartosc) VALUES (8, 32, 1, 'Alternatywna'), (8, 32, 2, 'Podstawowa'); SELECT 1");
            try
            {
                // wartoscDokumentuZTranaga is static and shared by all tests, so both values are
                // tried here and it is reset to false afterwards.
                foreach (bool zTranaga in new[] { false, true })
                {
                    Ustawienia.wartoscDokumentuZTranaga = zTranaga;
                    // Document type 2039 reads invoice 101 as an advance invoice; 10 units at a
                    // 1:2 conversion give 5 whichever way the flag is set.
                    Assert.Equal(5m, decimal.Parse(Ustawienia.pobierzPozycjeFaktury("101", "2039")[0].ilosc, System.Globalization.CultureInfo.InvariantCulture));
                    Assert.Equal(5m, decimal.Parse(Ustawienia.pobierzPozycjeFakturyZZamowieniami("101", "2039")[0].ilosc, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            finally
            {
                Ustawienia.wartoscDokumentuZTranaga = false;
                XL.Query("UPDATE CDN.ZamElem SET ZaE_PrzeliczL = 1 WHERE ZaE_GIDNumer = 501; DELETE FROM CDN.Atrybuty WHERE Atr_AtkId = 8; SELECT 1");
            }
        }

        [Fact]
        public void InvoiceLoadsWhenItsNoteHasNoPrintoutConfiguration()
        {
            string message = null;
            // Moving the printout configuration of type 2832 to -2832 leaves the note's type
            // without one; the finally block moves it back.
            XL.Query("UPDATE CDN.PS_GP_Konfig_wydrukow SET w_gidtyp_dok = -2832 WHERE w_gidtyp_dok = 2832; SELECT 1");
            try
            {
                // The handler stores the text of any message shown, so the assert below can check
                // that the missing configuration was reported.
                Dialogs.Message(m => message = m);
                Faktura fa = Ustawienia.pobierzDaneOFakturze("101");

                // The note is still loaded, so a missing printout configuration gives a message
                // and not a failure.
                Assert.Equal("201", Assert.Single(fa.noty).gidNumer);
                Assert.StartsWith("Brak konfiguracji WYDRUKU dla typu dokumentu = 2832", message);
            }
            finally
            {
                XL.Query("UPDATE CDN.PS_GP_Konfig_wydrukow SET w_gidtyp_dok = 2832 WHERE w_gidtyp_dok = -2832; SELECT 1");
            }
        }

        [Fact]
        public void ReminderTakesNoCorrectionsTemplate()
        {
            // a correction invoice with the reminder's number
            string message = null;
            XL.Query("INSERT INTO CDN.TraNag (TrN_GIDNumer, TrN_GIDTyp, TrN_DokumentObcy, TrN_KntNumer) VALUES (202, 2041, 'FSK-4/26', 2); SELECT 1");
            try
            {
                // message stays null unless the program shows a message while the reminder is
                // loaded.
                Dialogs.Message(m => message = m);
                Assert.Equal("Upomnienie", Ustawienia.pobierzDaneOUpomnieniu("202").szablon);
                Assert.Null(message);
            }
            finally
            {
                XL.Query("DELETE FROM CDN.TraNag WHERE TrN_GIDNumer = 202; SELECT 1");
            }
        }

        [Fact]
        public void TemplateConfigurationRoundTrip()
        {
            // A return value of 1 means the template was added.
            Assert.Equal(1, Ustawienia.dodajSzablon("GP_Test", "Próbny", "Szablon próbny", "2039", "0", "0", "0", "1"));
            // The new row's id is found by document type 2039 alone, so this relies on 2039 having
            // no other template.
            string id = Convert.ToString(XL.Scalar("SELECT sz_id FROM CDN.PS_GP_Konfig_szablonow WHERE sz_gidtyp_dok = 2039"));
            SzablonKonfig konfig = Ustawienia.zwrocSzablonKonfig("2039", "0", "0", "1", 0);
            Assert.Equal("Szablon próbny", konfig.wartosc_szablonu);

            string message = null;
            Dialogs.Message(m => message = m);
            // A second template for the same type and options returns -1 and shows a message
            // starting with the text checked below.
            Assert.Equal(-1, Ustawienia.dodajSzablon("GP_Test", "Drugi", "Drugi", "2039", "0", "0", "0", "1"));
            Assert.StartsWith("Problem z dodaniem", message);

            Assert.Equal(1, Ustawienia.zmienDaneSzablonu(id, "GP_Test", "Próbny", "Szablon zmieniony", "2039", "0", "0", "1", "0"));
            Assert.Equal("Szablon zmieniony", Ustawienia.zwrocSzablonKonfig("2039", "0", "0", "1", 0).wartosc_szablonu);
            Assert.Equal(1, Ustawienia.usunKonfiguracjeSzablonu(id));
            // After the delete, no template of this type and these options is found, and null is
            // returned.
            Assert.Null(Ustawienia.zwrocSzablonKonfig("2039", "0", "0", "1", 0));
        }

        [Fact]
        public void DeliveredStatusIsRecordedOnTheInvoice()
        {
            XL.ClearQueues();
            // The insert and SELECT MAX run in one batch, and the largest id is taken as the id of
            // the row just inserted.
            string dwid = Convert.ToString(XL.Scalar(@"INSERT INTO CDN.PS_GP_Do_wyslania (dw_tranag, dw_typ, dw_numer, dw_szablon, dw_status)
                VALUES (101, 2033, 'FS-101/26', 'Faktura', 1); SELECT MAX(dw_id) FROM CDN.PS_GP_Do_wyslania"));

            Ustawienia.dodajStatusWysylki(dwid, "05", "2026-12-10");
            // The same status and date are sent twice; the COUNT below expects one row, so a
            // repeated call adds no duplicate.
            Ustawienia.dodajStatusWysylki(dwid, "05", "2026-12-10");

            // The status text "05" is stored as the number 5.
            Assert.Equal(1, XL.Scalar("SELECT COUNT(*) FROM CDN.PS_GP_Statusy WHERE sts_dw_id = @p0 AND sts_status = 5 AND sts_data = '2026-12-10'", dwid));
            // The receipt date on the invoice header is stored in the form DateTimeToClaTms gives
            // for that day.
            Assert.Equal(Ustawienia.DateTimeToClaTms(new DateTime(2026, 12, 10)), XL.Scalar("SELECT TrN_DataOdbioru FROM CDN.TraNag WHERE TrN_GIDNumer = 101"));
            // Both attributes are looked up by class name on invoice 101 of type 2033.
            string atrybut = @"SELECT Atr_Wartosc FROM CDN.Atrybuty JOIN CDN.AtrybutyKlasy ON AtK_ID = Atr_AtkId
                WHERE AtK_Nazwa = @p0 AND Atr_ObiTyp = 2033 AND Atr_ObiNumer = 101";
            Assert.Equal("Doręczony: 2026-12-10", XL.Scalar(atrybut, "GP_Status_wysylki"));
            Assert.Equal("2026-12-10", XL.Scalar(atrybut, "GP_Data_statusu"));
        }

        [Fact]
        public void DatabaseErrorReachesTheCaller()
        {
            // "abc" is not a valid invoice number; the SqlException must reach the caller and is
            // not swallowed or turned into a message.
            SqlException x = Assert.Throws<SqlException>(() => Ustawienia.oznaczFaktureJakoWyslana("abc"));
            Assert.Contains("integer", x.Message);
        }
    }
}
