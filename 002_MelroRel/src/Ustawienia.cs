/*
 * Holds the program's settings in static fields and offers static helpers that read and write the
 * document, customer and PS_GP tables on SQL Server. loadSettings must run first: it fills
 * connectionString and the file paths from the encrypted Setup.xml, then pulls the remaining
 * values from the settings table through sprawdzWartoscUstawienia. Every other database helper
 * opens its own short-lived connection with that string. pobierzDaneOFakturze and
 * pobierzDaneOUpomnieniu build a Faktura by combining header queries with smaller lookups for mail
 * addresses, customer attributes and the template and print configuration. Delivery statuses go
 * through dodajStatusWysylki, which records history, sets receipt dates and writes status text to
 * the invoice, while the license and version methods post to a remote service and end the process
 * when a request fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using MetroFramework;
using MelroRel.Models;

namespace MelroRel
{
    /// <summary>
    /// All members except KomunikatApi are static, so the fields act as process-wide state.
    /// Whatever loadSettings or a later assignment stores is seen by every caller, and nothing
    /// clears these fields between calls.
    /// </summary>
    class Ustawienia
    {
        /// <summary>
        /// Chosen in loadSettings from either the connectionString or the connectionStringTest
        /// column. Every database helper below builds a new SqlConnection from it, so a helper
        /// called before loadSettings has set it cannot open its connection.
        /// </summary>
        public static string connectionString;
        /// <summary>
        /// Set to true only when loadSettings receives a non-empty argument, in the same branch
        /// that selects the test connection string.
        /// </summary>
        public static bool testowa;
        /// <summary>
        /// Used by Logger as a prefix. The daily file name is appended with no separator, so a
        /// value meant as a folder must end with a backslash, or the file name is joined onto the
        /// last folder name.
        /// </summary>
        public static string logPath;        
        /// <summary>
        /// Startup folder with a trailing backslash, set at the top of loadSettings and used to
        /// build the full path of Setup.xml.
        /// </summary>
        public static string appPath;
        public static string pdfCreatorPath;
        public static string certSN;
        public static string certPIN;
        /// <summary>
        /// Given a fixed value in loadSettings rather than read from Setup.xml, so editing the
        /// config file does not change it.
        /// </summary>
        public static int XLwersja;
        /// <summary>
        /// Read from Setup.xml. IdCentrumOperatora matches XLLogin against the operator identifier
        /// column.
        /// </summary>
        public static string XLLogin;
        public static string XLHaslo;
        public static string XLBaza;
        /// <summary>
        /// Loaded from the settings table under the code login. It is also sent as the l parameter
        /// of the license service requests.
        /// </summary>
        public static string login;
        public static string haslo;
        /// <summary>
        /// Both hold API addresses from the settings table. loadSettings copies one of them into
        /// adresAPI according to typAPI.
        /// </summary>
        public static string apitest;
        public static string apiprod;
        public static string firnazwa;
        public static string firulica;
        public static string firkodp;
        public static string firmiasto;
        public static string firNIP;

        /// <summary>
        /// Used by pobierzDaneOFakturze and pobierzDaneOUpomnieniu when the document carries a
        /// non-empty GP_Wysylka_z_towarem attribute. This value replaces the template when
        /// czyElektroniczna is "0", and eszablonArchiwizacyjny replaces it for any other value.
        /// </summary>
        public static string szablonArchiwizacyjny;
        public static string eszablonArchiwizacyjny;
        public static string signTrace;
        /// <summary>
        /// The four typ fields are parsed with Convert.ToInt16 from the settings table. An empty or
        /// non-numeric value throws, which sends loadSettings to its catch and leaves adresAPI and
        /// autoWysylkaNot unassigned.
        /// </summary>
        public static int typArchiwizacji;
        public static int typPodpisu;
        /// <summary>
        /// Also sent as the t parameter to the license service, and compared through the APIType
        /// enum when loadSettings picks adresAPI.
        /// </summary>
        public static int typAPI;  // 0 - test 1- prod            
        public static int typWyrozniania;
        /// <summary>
        /// Holds the test or the produkcja setting, depending on typAPI, so it always equals one of
        /// apitest and apiprod after a full load.
        /// </summary>
        public static string adresAPI;
        /// <summary>
        /// Fallback for zwrocOdbiorceFakturPapierowych when the customer has no recognised
        /// GP_Odbiorca attribute. pobierzDaneOFakturze compares the result with "1", "2" and "3" to
        /// pick the address column, so any other value keeps the main address.
        /// </summary>
        public static string adresDoFaktur; // 1 - adres glowny / 2 - adres do wysylke 

        public static string zalacznik;               //nazwa atrybutu do dodawania załączników xml        
        /// <summary>
        /// Checked by dodajLogDoBazy before it opens a connection. It becomes true only when the
        /// LogDoBazy column holds exactly "1".
        /// </summary>
        public static bool logDoBazy;                 //loguj do sql server
        /// <summary>
        /// Picks which SQL variant the line-item and invoice-header queries use. When true,
        /// currency, totals and rates come from TraNag. When false, they come from the first
        /// TraPlat payment row.
        /// </summary>
        public static bool wartoscDokumentuZTranaga;  //niestandardowa zrodlo wartości (z tabeli TraNag)
        /// <summary>
        /// Gates the note lookup at the end of pobierzDaneOFakturze. It is true only for the
        /// setting value "1".
        /// </summary>
        public static bool autoWysylkaNot;            //domyślnie automatyczne dobieranie do faktur wysyłanch notek

        /// <summary>
        /// File name only. loadSettings combines it with appPath, so the file has to sit in the
        /// startup folder.
        /// </summary>
        public static string setupXML = "Setup.xml";

        // settingsobject CDN.PS_GP_Ustawienia
        public static void loadSettings(string test="")  
        {
            // Any exception in the body is reported in one message box and swallowed. Fields
            // assigned before the failure keep their new values, and the rest keep whatever they
            // held before.
            try
            {
                // Application.StartupPath has no trailing separator, hence the added backslash
                // that later concatenations rely on.
                appPath = Application.StartupPath + "\\";

                // The DataSet takes in the whole XML. Its column names must match those read in
                // the loop below, or the indexer throws.
                DataSet ds = new DataSet();            
                // Setup.xml is stored encrypted. It is decrypted in place so that ReadXml can
                // parse it, and encrypted again as soon as the data is in memory.
                Konfigurator.CreateConfigFile.DecryptFile(appPath + setupXML);
                ds.ReadXml(appPath + setupXML);
                Konfigurator.CreateConfigFile.EncryptFile(appPath + setupXML);
                // Only the first table of the XML is used.
                DataTable dtConfig = ds.Tables[0];
                // Every row overwrites the same static fields, so with several rows the last row
                // wins. With no rows the fields keep their previous values, and the settings-table
                // reads below still run against whatever connectionString already holds.
                for (int i = 0; i < dtConfig.Rows.Count; i++)
                {
                    DataRow setuprow = dtConfig.Rows[i];
                    // The default empty argument selects the production connection string. Any
                    // other value, whatever its content, selects connectionStringTest.
                    if (test == "")
                    {
                        connectionString = setuprow["connectionString"].ToString();
                        testowa = false;
                    }
                    else
                    {
                        testowa = true;
                        connectionString = setuprow["connectionStringTest"].ToString();
                    }
                    // logPath and the fields below are read from the row the same way whichever
                    // connection string was chosen.
                    logPath = setuprow["logPath"].ToString();
                    XLwersja = 20163;
                    XLLogin = setuprow["XLLogin"].ToString();
                    XLHaslo = setuprow["XLHaslo"].ToString();
                    XLBaza = setuprow["XLBaza"].ToString();
                    signTrace = setuprow["Trace"].ToString();
                    szablonArchiwizacyjny = setuprow["szablonArchiwizacyjny"].ToString();
                    eszablonArchiwizacyjny = setuprow["eszablonArchiwizacyjny"].ToString();
                    pdfCreatorPath = setuprow["PDFCreator"].ToString();
                    certSN = setuprow["CertSN"].ToString();
                    certPIN = setuprow["CertPIN"].ToString();            
                    adresDoFaktur = setuprow["AdresDoFaktur"].ToString();
                    zalacznik = setuprow["Zalacznik"].ToString();

                    // Reading a column that the XML lacks throws ArgumentException. The empty
                    // catch keeps the previous value, which is false on a first load. Only the
                    // exact text "1" turns the flag on.
                    try
                    {
                        logDoBazy = setuprow["LogDoBazy"].ToString().Equals("1");
                    }
                    catch
                    {

                    }

                    // Same pattern: a missing ZrodloWartosciDokumentu column leaves
                    // wartoscDokumentuZTranaga unchanged instead of failing the whole load.
                    try
                    {
                        wartoscDokumentuZTranaga = setuprow["ZrodloWartosciDokumentu"].ToString().Equals("1");
                    }
                    catch
                    {

                    }
                }
                // From here on, values come from the settings table through connectionString, so
                // the loop above must already have set it. A failed connection ends the method in
                // the catch below.
                login = sprawdzWartoscUstawienia("login");
                haslo = sprawdzWartoscUstawienia("haslo");
                apitest = sprawdzWartoscUstawienia("test");
                apiprod = sprawdzWartoscUstawienia("produkcja");
                firnazwa = sprawdzWartoscUstawienia("firma_nazwa");
                firulica = sprawdzWartoscUstawienia("firma_ulica");
                firkodp = sprawdzWartoscUstawienia("firma_kodp");
                firmiasto = sprawdzWartoscUstawienia("firma_miasto");
                firNIP = sprawdzWartoscUstawienia("firma_nip");

                // Convert.ToInt16 throws FormatException for the empty string that
                // sprawdzWartoscUstawienia returns when a code is missing. Each of these four
                // codes therefore has to exist with a number.
                typArchiwizacji = Convert.ToInt16(sprawdzWartoscUstawienia("typ_archiwizacji"));
                typAPI = Convert.ToInt16(sprawdzWartoscUstawienia("typ_serwera"));
                typPodpisu = Convert.ToInt16(sprawdzWartoscUstawienia("typ_podpisu"));
                typWyrozniania = Convert.ToInt16(sprawdzWartoscUstawienia("typ_wyrozniania"));
                // Any typAPI value other than the one APIType.Test maps to selects the produkcja
                // address.
                if ((APIType)typAPI == APIType.Test)
                {
                    adresAPI = sprawdzWartoscUstawienia("test");
                }
                else
                {
                    adresAPI = sprawdzWartoscUstawienia("produkcja");
                }

                // sprawdzWartoscUstawienia skips its error message for this code, so a missing
                // auto_wysylka_not row quietly yields false.
                autoWysylkaNot = sprawdzWartoscUstawienia("auto_wysylka_not").Equals("1");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd przy wczytywaniu parametrów! " + ex.Message);
            }
        }       

        // wpisuje wiadomosc do logu
        public static void Logger(string logMessage)
        {
            // Each call appends one line to a file named logPath followed by the current local
            // date in yyyy-MM-dd form and .log, so a new file starts at local midnight.
            string filepath = logPath;

            // File.AppendText creates the file if it does not exist. The using block closes it
            // after every message, so each call reopens the file.
            using (StreamWriter w = File.AppendText(filepath + DateTime.Now.ToString("yyyy-MM-dd") + ".log"))
            {
                // Each line starts with a local timestamp to the second, then " : " and the
                // message text.
                w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " : " + logMessage);
            }
        }

        /// <summary>
        /// Converts a DateTime into a whole number of days counted from the base date on the next
        /// line. The SQL in this class adds day counts to the same base with DATEADD, so numbers
        /// produced here can be written to and read back from those date columns.
        /// </summary>
        public static int DateTimeToClaTms(DateTime dt)
        {
            DateTime base_date = new DateTime(1800, 12, 28);
            // Subtracting ticks keeps the time of day, so the span can hold a fraction of a day.
            Int64 dt_ticks = dt.Ticks - base_date.Ticks;
            TimeSpan span = new TimeSpan(dt_ticks);
            // The cast truncates toward zero. One day and eighteen hours after the base gives 1.75
            // and returns 1. Twelve hours before the base gives -0.5 and returns 0.
            return (int)span.TotalDays;
        }
        /// <summary>
        /// Posts the company NIP, the assembly file version, typAPI, login and typPodpisu to the
        /// license service. Returns true when the response body is non-empty; the body's content is
        /// not examined.
        /// </summary>
        public static bool sprawdzAkceptacjeNajnowszegoRegulamin()
        {
            // Show followed by Refresh paints the message window now, because the request below
            // blocks the calling thread until the server answers.
            Komunikat cm = new Komunikat("Trwa sprawdzanie akceptacji licencji...", "INFORMACJA");
            cm.Show();
            cm.Refresh();
            string vermessage = string.Empty;

            try
            {
                // pobieranie NIP firmy
                string nip = Ustawienia.podajNIPFirmy();

                // pobierz wersję altu
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                // The file version of the running executable is sent as the v parameter.
                System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);

                // The query string is built by plain concatenation. Spaces are removed from the
                // NIP, and an empty NIP from podajNIPFirmy is sent as an empty value.
                System.Net.WebRequest req = System.Net.WebRequest.Create("http://www.licencje.example/telronor/sprawdz_akceptacje.php?nip=" + nip.Replace(" ", "") + "&v=" + fvi.FileVersion + "&t=" + Ustawienia.typAPI.ToString() + "&l=" + login + "&p=" + Ustawienia.typPodpisu.ToString());
                // The body is a fixed form field. ContentLength has to be set before
                // GetRequestStream is called, which is why the byte array is built first.
                req.Method = "POST";
                string postData = "request=PS_GP_LIC";
                byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = byteArray.Length;
                Stream dataStream = req.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();

                // GetResponse throws WebException for an HTTP error status as well as for network
                // failures, so both end in the catch below.
                System.Net.WebResponse resp = req.GetResponse();

                // The cast holds because the request was created from an http address, which
                // yields an HttpWebRequest. Only the status text is written, to the console.
                Console.WriteLine(((System.Net.HttpWebResponse)resp).StatusDescription);
                dataStream = resp.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(dataStream);
                vermessage = sr.ReadToEnd();
                sr.Close();
                dataStream.Close();
                resp.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Problem z pobraniem statusu akceptacji licencji: " + ex.Message);
                // Environment.Exit ends the whole process. After a failed check the method never
                // returns, and cm.Close below is not reached.
                Environment.Exit(0);
            }
            cm.Close();
            // Reached only after a successful request. An empty body returns false.
            if (vermessage.Length > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Same request flow as the acceptance check, sent to the download script. Returns the raw
        /// response body, or an empty string when the body is empty.
        /// </summary>
        public static string pobierzNajnowszyRegulamin()
        {
            Komunikat cm = new Komunikat("Trwa pobieranie najnowszego pliku licencji...", "INFORMACJA");
            cm.Show();
            cm.Refresh();
            string vermessage = string.Empty;

            try
            {
                // pobieranie NIP firmy
                string nip = Ustawienia.podajNIPFirmy();

                // pobierz wersję altu
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);

                System.Net.WebRequest req = System.Net.WebRequest.Create("http://www.licencje.example/telronor/pobierz_regulamin.php?nip=" + nip.Replace(" ", "") + "&v=" + fvi.FileVersion + "&t=" + Ustawienia.typAPI.ToString() + "&l=" + login + "&p=" + Ustawienia.typPodpisu.ToString());
                req.Method = "POST";
                string postData = "request=PS_GP_LIC";
                byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = byteArray.Length;
                Stream dataStream = req.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();

                System.Net.WebResponse resp = req.GetResponse();

                Console.WriteLine(((System.Net.HttpWebResponse)resp).StatusDescription);
                dataStream = resp.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(dataStream);
                vermessage = sr.ReadToEnd();
                sr.Close();
                dataStream.Close();
                resp.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Problem z pobraniem najnowszego regulaminu " + ex.Message);
                Environment.Exit(0);
            }
            cm.Close();
            if (vermessage.Length > 0)
            {
                return vermessage;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Sends only the NIP and licID in the query string. Returns true for any non-empty
        /// response and exits the process on failure, like the other license calls.
        /// </summary>
        public static bool akceptujNajnowszyRegulamin(string licID)
        // akceptuj zaproponowany plik licencji
        {
            Komunikat cm = new Komunikat("Trwa akceptacja regulaminu...", "INFORMACJA");
            cm.Show();
            cm.Refresh();
            string vermessage = string.Empty;

            try
            {
                // pobieranie NIP firmy
                string nip = Ustawienia.podajNIPFirmy();

                // pobierz wersję altu
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                // The version info is read here as in the other calls, but only the NIP and licID
                // go into this request's URL.
                System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);

                System.Net.WebRequest req = System.Net.WebRequest.Create("http://www.licencje.example/telronor/zaakceptuj_regulamin.php?nip=" + nip.Replace(" ", "") + "&licid=" + licID);
                req.Method = "POST";
                string postData = "request=PS_GP_LIC";
                byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = byteArray.Length;
                Stream dataStream = req.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();

                System.Net.WebResponse resp = req.GetResponse();

                Console.WriteLine(((System.Net.HttpWebResponse)resp).StatusDescription);
                dataStream = resp.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(dataStream);
                vermessage = sr.ReadToEnd();
                sr.Close();
                dataStream.Close();
                resp.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Problem z akceptacja najnowszego regulaminu " + ex.Message);
                Environment.Exit(0);
            }
            cm.Close();
            if (vermessage.Length > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the trimmed ust_wartosc for a setting code, or an empty string when the code has
        /// no row. A NULL value also comes back empty, because DBNull converts to an empty string.
        /// </summary>
        public static string sprawdzWartoscUstawienia(string kodustawienia)
        {
            string wartosc = string.Empty;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "SELECT * FROM cdn.[PS_GP_Ustawienia] WHERE ust_kod = @kod";


                SqlCommand cmd = new SqlCommand(sql, connection);
                // A null code is replaced with an empty string, because AddWithValue given null
                // creates a parameter that SQL Server treats as not supplied.
                cmd.Parameters.AddWithValue("@kod", kodustawienia ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                // The result of Read is ignored. With no matching row the column access below
                // throws, and the catch turns that into the empty default. With several rows the
                // first one is used.
                dr.Read();
                try
                {
                    wartosc = dr["ust_wartosc"].ToString().Trim();
                }
                catch (Exception ex)
                {
                    // auto_wysylka_not is optional, so its absence produces no message. A missing
                    // row for any other code shows the code and the error text.
                    if(!kodustawienia.Equals("auto_wysylka_not"))
                        MessageBox.Show(kodustawienia + ": " + ex.Message);
                }
            }
            return wartosc;
        }



        /// <summary>
        /// Returns 0 when the count text is exactly "0" and 1 otherwise, including when the column
        /// read fails. The count covers documents whose TrN_SpiNumer points at this header and that
        /// have at least one TraElem row and one TraRozliczZal row. The result becomes the koncowa
        /// key of the configuration lookups.
        /// </summary>
        public static int czyFakturaKoncowa(string gidtyp, string gidnumer)
        {
            string wartosc = string.Empty;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // COUNT without GROUP BY always yields one row. Read therefore finds data even
                // when nothing matches, and the method then returns 0.
                string sql = @"select count(s.TrN_GIDNumer) as ile
                                from CDN.TraNag s join CDN.TraNag w on w.TrN_SpiNumer = s.TrN_GIDNumer
			                                      join CDN.TraElem on w.TrN_GIDNumer = TrE_GIDNumer
				                                  join CDN.TraRozliczZal on w.TrN_GIDTyp = TRZ_KonTyp and w.TrN_GIDNumer = TRZ_KonNumer
                                where s.TrN_GIDNumer = @gidnumer and s.TrN_GIDTyp = @gidtyp";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@gidnumer", gidnumer);
                cmd.Parameters.AddWithValue("@gidtyp", gidtyp);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["ile"].ToString().Trim();
                }
                catch
                {

                }
            }
            if (wartosc.Equals("0"))    return 0;
            else                        return 1;
        }


        /// <summary>
        /// Returns 2 when Trn_korektadanych is 0 and 3 when it is 1. Returns 0 when the header is
        /// not found, is not of GIDTyp 2041, or holds another value. The result is passed on as the
        /// korekta key of the template and print configuration lookups.
        /// </summary>
        public static int czyFakturaKorekta(string gidnumer)
        {
            string wartosc = string.Empty;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @" select Trn_korektadanych
                                from CDN.TraNag s
                                where s.TrN_GIDNumer = @gidnumer and s.TrN_GIDTyp = 2041";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@gidnumer", gidnumer);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    // The early returns sit inside the using block, so the connection is still
                    // disposed on those paths.
                    wartosc = dr["Trn_korektadanych"].ToString().Trim();
                    if (wartosc.Equals("0")) return 2;
                    if (wartosc.Equals("1")) return 3;
                }
                catch
                {

                }
            }
            return 0;
        }



        /// <summary>
        /// Finds the template configuration row whose five key columns all match the arguments.
        /// Returns null when no row matches, which zwrocSzabloniWydrukDlaFaktury reports to the
        /// user.
        /// </summary>
        public static SzablonKonfig zwrocSzablonKonfig(string gidtyp, string duplikat, string koncowa, string elektroniczna, int korekta)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"select * from cdn.PS_GP_Konfig_szablonow 
                                     WHERE sz_gidtyp_dok = @gidtyp and sz_duplikat = @duplikat and sz_koncowa = @koncowa and sz_typ_dok = @elektroniczna and sz_korekta = @korekta";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@gidtyp", gidtyp ?? string.Empty);
                cmd.Parameters.AddWithValue("@duplikat", duplikat ?? string.Empty);
                cmd.Parameters.AddWithValue("@koncowa", koncowa ?? string.Empty);
                cmd.Parameters.AddWithValue("@elektroniczna", elektroniczna ?? string.Empty);
                cmd.Parameters.AddWithValue("@korekta", korekta.ToString());
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                // With no matching row, the column read throws. The empty catch swallows it, and
                // control reaches the null return after the using block.
                try
                {
                    // The key values are copied from the arguments rather than read back from the
                    // row. korekta is not stored in the result.
                    SzablonKonfig s = new SzablonKonfig();
                    s.gidtyp = gidtyp;
                    s.czyDuplikat = duplikat;
                    s.czyKoncowa = koncowa;
                    s.czyElektroniczna = elektroniczna;

                    s.nazwa_atrybutu = dr["sz_nazwa_atrybutu"].ToString().Trim();
                    s.nazwa_szablonu = dr["sz_nazwa_szablonu"].ToString().Trim();
                    s.wartosc_szablonu = dr["sz_wartosc_szablonu"].ToString().Trim();
                    return s;
                }
                catch
                {

                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup against the print configuration. The returned wartosc_wydruku is
        /// slash-separated text that zwrocSzabloniWydrukDlaFaktury later splits into three
        /// integers.
        /// </summary>
        public static WydrukKonfig zwrocWydrukKonfig(string gidtyp, string duplikat, string koncowa, string elektroniczna, int korekta)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"select * from cdn.PS_GP_Konfig_wydrukow 
                                      WHERE w_gidtyp_dok = @gidtyp and w_duplikat = @duplikat and w_koncowa = @koncowa and w_typ_dok = @elektroniczna and w_korekta = @korekta";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@gidtyp", gidtyp ?? string.Empty);
                cmd.Parameters.AddWithValue("@duplikat", duplikat ?? string.Empty);
                cmd.Parameters.AddWithValue("@koncowa", koncowa ?? string.Empty);
                cmd.Parameters.AddWithValue("@elektroniczna", elektroniczna ?? string.Empty);
                cmd.Parameters.AddWithValue("@korekta", korekta.ToString());
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    WydrukKonfig w = new WydrukKonfig();
                    w.gidtyp = gidtyp;
                    w.czyDuplikat = duplikat;
                    w.czyKoncowa = koncowa;
                    w.czyElektroniczna = elektroniczna;

                    w.nazwa_atrybutu = dr["w_nazwa_atrybutu"].ToString().Trim();
                    w.nazwa_wydruku = dr["w_nazwa_wydruku"].ToString().Trim();
                    w.wartosc_wydruku = dr["w_wartosc_wydruku"].ToString().Trim();
                    return w;
                }
                catch
                {

                }
            }
            return null;
        }

        
        /// <summary>
        /// Returns the trimmed dw_duplikat of one send-queue row, or an empty string when the id is
        /// unknown.
        /// </summary>
        public static string sprawdzCzyDuplikat(string dwid)
        {
            string wartosc = string.Empty;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "SELECT dw_duplikat FROM cdn.[PS_GP_Do_wyslania] WHERE dw_id = @dwid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@dwid", dwid ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["dw_duplikat"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Maps a send-queue id to the invoice header number stored in dw_tranag. An empty result
        /// means the row does not exist, for example after zwrocFaktureKtoraZostalaNadana deleted
        /// it.
        /// </summary>
        public static string dwid2trngid(string dwid)
        {
            string wartosc = string.Empty;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "SELECT dw_tranag FROM cdn.[PS_GP_Do_wyslania] WHERE dw_id = @dwid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@dwid", dwid ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["dw_tranag"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Maps a note queue id to its nu_uponag header number. The result is empty when the row is
        /// missing, and dodajStatusWysylkiNoty then passes that empty number on.
        /// </summary>
        public static string nuid2upogid(string nuid)
        {
            string wartosc = string.Empty;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "SELECT nu_uponag FROM cdn.[PS_GP_NotyUpomnienia] WHERE nu_id = @nuid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@nuid", nuid ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["nu_uponag"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Returns the nu_numer of a note queue row, or empty when the id is unknown.
        /// </summary>
        public static string nuid2numerNoty(string nuid)
        {
            string wartosc = string.Empty;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "SELECT nu_numer FROM cdn.[PS_GP_NotyUpomnienia] WHERE nu_id = @nuid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@nuid", nuid ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["nu_numer"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Returns the dw_numer stored on the send-queue row, or empty when the id is unknown.
        /// </summary>
        public static string dwid2numerFaktury(string dwid)
        {
            string wartosc = string.Empty;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "SELECT dw_numer FROM cdn.[PS_GP_Do_wyslania] WHERE dw_id = @dwid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@dwid", dwid ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["dw_numer"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Filters on the header number alone, not on the type. If several header types share a
        /// number, the first row returned is used.
        /// </summary>
        public static string trngid2NumerFaktury(string trngid)
        {
            string wartosc = string.Empty;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"select TrN_DokumentObcy from cdn.TraNag
                                        where trn_gidnumer = @trngid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@trngid", trngid);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["TrN_DokumentObcy"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Reverse of trngid2NumerFaktury: returns the first header whose TrN_DokumentObcy equals
        /// the given text. With duplicate numbers, which header comes first depends on the order
        /// the server returns rows.
        /// </summary>
        public static string numerFaktury2trngid(string numerFaktury)
        {
            string wartosc = string.Empty;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"select trn_gidnumer from cdn.TraNag
                                    where TrN_DokumentObcy = @numer";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@numer", numerFaktury ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["trn_gidnumer"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Builds one Pozycja per result row. Prompt.CzyZaliczkowa(gidtyp) chooses between reading
        /// the lines of the linked order and the invoice's own lines. wartoscDokumentuZTranaga
        /// chooses between header currency and the currency of the first payment row. That gives
        /// four SQL variants with the same output columns.
        /// </summary>
        public static List<Pozycja> pobierzPozycjeFaktury(string trngid, string gidtyp)
        {
            List<Pozycja> lPozycje = new List<Pozycja>();

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "";

                // In the zaliczkowa variants, the lines come from the ZamElem rows of the order
                // that TrN_ZaNNumer points to, not from TraElem.
                if (Prompt.CzyZaliczkowa(gidtyp))
                {
                    // faktura zaliczkowa
                    if(wartoscDokumentuZTranaga)
                    {
                        // Every variant first sets @atr to 1 when the customer's
                        // GP_Jednostka_miary attribute equals 'Podstawowa', and to 0 otherwise.
                        // With 1, quantity and unit stay in the item's base unit. With 0, quantity
                        // becomes Ilosc*PrzeliczM/PrzeliczL in the ZaE_JmZ unit, so 10 with
                        // PrzeliczM 1 and PrzeliczL 5 gives 2. Here, header PLN with a foreign
                        // line gives CenaUzgodniona*Ilosc. Header foreign with a PLN line gives
                        // WartoscPoRabacie*KursM/KursL, so 430 at KursM 1 and KursL 4.30 gives
                        // 100.
                        sql = "declare @atr int\r\n                                set @atr=\r\n                                (select case when (select Atr_Wartosc from cdn.Atrybuty\r\n                                join cdn.AtrybutyKlasy on Atr_AtkId=AtK_ID\r\n                                join cdn.KntKarty on Atr_ObiNumer=Knt_GIDNumer and Atr_ObiTyp=Knt_GIDTyp\r\n                                where AtK_Nazwa='GP_Jednostka_miary' and Knt_GIDNumer=(select TrN_KntNumer from cdn.TraNag where TrN_GIDNumer=@trngid))='Podstawowa' then 1 else 0 end)\r\n\r\n\r\n                                select \r\n                                                ZaE_GIDLp as tre_gidlp, \r\n                                                ZaE_TwrNazwa as tre_twrnazwa, \r\n                                                ZaE_TwrKod as tre_twrkod, \r\n\t\t\t\t                                case when @atr=1 then ZaE_Ilosc else ZaE_Ilosc*ZaE_PrzeliczM/ZaE_PrzeliczL end as TrE_Ilosc, \r\n\t\t\t\t                                case when @atr=1 then twr_jm else ZaE_JmZ end as jednostka, \r\n\t\t\t\t                                trn_waluta as TrE_Waluta, \r\n                                                ZaE_StawkaPod as tre_stawkapod,\r\n                                case when(trn_waluta = 'PLN' and ZaE_Waluta <> 'PLN') then ZaE_CenaUzgodniona*ZaE_Ilosc else\r\n                                (case when(trn_waluta <> 'PLN' and ZaE_Waluta = 'PLN') then ZaE_WartoscPoRabacie*(trn_kursM / TrN_KursL) else\r\n                                ZaE_WartoscPoRabacie end) end as TrE_KsiegowaNetto, \r\n\t\t\t\t\t\t\t\t(ZaE_WartoscPoRabacie*(ZaE_StawkaPod/100)) as podatekwartosc\r\n\r\n\t\t\t\t\t\t\t\tfrom cdn.ZamNag\r\n\t\t\t\t\t\t\t\tjoin cdn.ZamElem on ZaE_GIDNumer=ZaN_GIDNumer and ZaN_GIDTyp=ZaE_GIDTyp\r\n\t\t\t\t\t\t\t\tjoin cdn.TwrKarty on Twr_GIDNumer=ZaE_TwrNumer and Twr_GIDTyp=ZaE_TwrTyp\r\n\t\t\t\t\t\t\t\tjoin cdn.TraNag on TrN_ZaNNumer=ZaN_GIDNumer and TrN_ZaNTyp=ZaN_GIDTyp\r\n                                where TrN_GIDNumer = @trngid ";
                    }else
                    {
                        // Currency comes from the first payment row (TrP_GIDLp=1), and the inner
                        // join returns no lines when that row is missing. Payment PLN with a
                        // foreign line gives WartoscPoRabacie*TrN_KursL/TrN_KursM. Payment foreign
                        // with a PLN line gives CenaUzgodniona*Ilosc. Tax is
                        // WartoscPoRabacie*StawkaPod/100, scaled by TrN_KursL/TrN_KursM or
                        // TrP_KursM/TrP_KursL in those two cases. A missing unit attribute makes
                        // the comparison NULL, so @atr is 0.
                        sql = "declare @atr int\r\n                                       set @atr=\r\n                                       (select case when (select Atr_Wartosc from cdn.Atrybuty\r\n                                     join cdn.AtrybutyKlasy on Atr_AtkId=AtK_ID\r\n                                      join cdn.KntKarty on Atr_ObiNumer=Knt_GIDNumer and Atr_ObiTyp=Knt_GIDTyp\r\n                                     where AtK_Nazwa='GP_Jednostka_miary' and Knt_GIDNumer=(select TrN_KntNumer from cdn.TraNag where TrN_GIDNumer=@trngid))='Podstawowa' then 1 else 0 end)\r\n\r\n\r\n                                select \r\n                                ZaE_GIDLp as tre_gidlp, \r\n                                ZaE_TwrNazwa as tre_twrnazwa, \r\n                                ZaE_TwrKod as tre_twrkod, \r\n                                case when @atr=1 then ZaE_Ilosc else ZaE_Ilosc*ZaE_PrzeliczM/ZaE_PrzeliczL end as TrE_Ilosc,\r\n                                case when @atr=1 then Twr_Jm else ZaE_JmZ end as jednostka, \r\n                                TrP_Waluta as TrE_Waluta, \r\n                                ZaE_StawkaPod as tre_stawkapod,\r\n                                case when(TrP_Waluta = 'PLN' and ZaE_Waluta <> 'PLN') then ZaE_WartoscPoRabacie*(TrN_KursL / TrN_KursM) else\r\n                                (case when(TrP_Waluta <> 'PLN' and ZaE_Waluta = 'PLN') then ZaE_CenaUzgodniona*ZaE_Ilosc else\r\n                                ZaE_WartoscPoRabacie end) end as TrE_KsiegowaNetto, \r\n\t\t\t\t\t\t\t\t case when(TrP_Waluta = 'PLN' and ZaE_Waluta <> 'PLN') then (ZaE_WartoscPoRabacie*(ZaE_StawkaPod/100))*(TrN_KursL / TrN_KursM) else\r\n                                (case when(TrP_Waluta <> 'PLN' and ZaE_Waluta = 'PLN') then (ZaE_WartoscPoRabacie*(ZaE_StawkaPod/100))*(TrP_KursM / TrP_KursL) else\r\n                                (ZaE_WartoscPoRabacie*(ZaE_StawkaPod/100)) end) end as podatekwartosc\r\n    \r\n\t\t\t\t\t\t\t\tfrom cdn.ZamNag\r\n\t\t\t\t\t\t\t\tjoin cdn.ZamElem on ZaE_GIDNumer=ZaN_GIDNumer and ZaN_GIDTyp=ZaE_GIDTyp\r\n\t\t\t\t\t\t\t\tjoin cdn.TwrKarty on Twr_GIDNumer=ZaE_TwrNumer and Twr_GIDTyp=ZaE_TwrTyp\r\n\t\t\t\t\t\t\t\tjoin cdn.TraNag on TrN_ZaNNumer=ZaN_GIDNumer and TrN_ZaNTyp=ZaN_GIDTyp\r\n\t\t\t\t\t\t\t\tjoin cdn.TraPlat on TrP_GIDNumer=TrN_GIDNumer and TrN_GIDTyp=TrP_GIDTyp and TrP_GIDLp=1\r\n                                where TrN_GIDNumer = @trngid ";
                    }
                    
                }
                else
                {
                    // zwykla faktura
                    if (wartoscDokumentuZTranaga)
                    {
                        // Regular invoice lines come from TraElem, and tax is TrE_KsiegowaBrutto
                        // minus TrE_KsiegowaNetto. Header PLN with a foreign line gives
                        // TrE_Cena*TrE_Ilosc as net. Header foreign with a PLN line gives the
                        // discounted value times TrN_KursM/TrN_KursL. Otherwise net is the
                        // discounted value.
                        sql = "declare @atr int\r\n                                    set @atr=\r\n                                    (select case when (select Atr_Wartosc from cdn.Atrybuty\r\n                                    join cdn.AtrybutyKlasy on Atr_AtkId=AtK_ID\r\n                                    join cdn.KntKarty on Atr_ObiNumer=Knt_GIDNumer and Atr_ObiTyp=Knt_GIDTyp\r\n                                    where AtK_Nazwa='GP_Jednostka_miary' and Knt_GIDNumer=(select TrN_KntNumer from cdn.TraNag where TrN_GIDNumer=@trngid))='Podstawowa' then 1 else 0 end)\r\n\r\n\r\n                                    select TrE_GIDLp, TrE_TwrNazwa, TrE_TwrKod, \r\n\t\t\t\t                                    case when @atr=1 then tre_ilosc else tre_ilosc*TrE_PrzeliczM/TrE_PrzeliczL end as TrE_Ilosc, \r\n\t\t\t\t                                    case when @atr=1 then twr_jm else TrE_JmZ end as jednostka, \r\n\t\t\t\t                                    trn_waluta as TrE_Waluta, tre_stawkapod,\r\n                                    case when(trn_waluta = 'PLN' and tre_waluta <> 'PLN') then TrE_Cena*TrE_Ilosc else\r\n                                    (case when(trn_waluta <> 'PLN' and tre_waluta = 'PLN') then tre_wartoscPorabacie*(trn_kursM / TrN_KursL) else\r\n                                    tre_wartoscporabacie end) end as TrE_KsiegowaNetto, \r\n                                    TrE_KsiegowaBrutto - TrE_KsiegowaNetto as podatekwartosc\r\n                                    from cdn.TraElem\r\n                                    join cdn.TwrKarty on Twr_GIDNumer = TrE_Twrnumer and Twr_GIDTyp = TrE_TwrTyp and Twr_GIDFirma = TrE_TwrFirma\r\n                                    join cdn.tranag on TrN_GIDNumer = TrE_GIDNumer and TrN_GIDTyp = TrE_GIDTyp\r\n                                    where TrN_GIDNumer = @trngid ";
                    }else
                    {
                        // Same as the previous variant, but currency and rates come from the first
                        // payment row. The inner join to TraPlat drops all lines when that row is
                        // missing.
                        sql = "declare @atr int\r\n                                    set @atr=\r\n                                    (select case when (select Atr_Wartosc from cdn.Atrybuty\r\n                                    join cdn.AtrybutyKlasy on Atr_AtkId=AtK_ID\r\n                                    join cdn.KntKarty on Atr_ObiNumer=Knt_GIDNumer and Atr_ObiTyp=Knt_GIDTyp\r\n                                    where AtK_Nazwa='GP_Jednostka_miary' and Knt_GIDNumer=(select TrN_KntNumer from cdn.TraNag where TrN_GIDNumer=@trngid))='Podstawowa' then 1 else 0 end)\r\n\r\n\r\n                                    select TrE_GIDLp, TrE_TwrNazwa, TrE_TwrKod, \r\n                                    case when @atr=1 then tre_ilosc else tre_ilosc*TrE_PrzeliczM/TrE_PrzeliczL end as TrE_Ilosc,\r\n                                    case when @atr=1 then Twr_Jm else TrE_JmZ end as jednostka, \r\n                                    TrP_Waluta as TrE_Waluta, tre_stawkapod,\r\n                                    case when(TrP_Waluta = 'PLN' and tre_waluta <> 'PLN') then TrE_Cena*TrE_Ilosc else\r\n                                    (case when(TrP_Waluta <> 'PLN' and tre_waluta = 'PLN') then tre_wartoscPorabacie*(TrP_KursM / TrP_KursL) else\r\n                                    tre_wartoscporabacie end) end as TrE_KsiegowaNetto, \r\n                                    TrE_KsiegowaBrutto - TrE_KsiegowaNetto as podatekwartosc\r\n                                    from cdn.TraElem\r\n                                    join cdn.TwrKarty on Twr_GIDNumer = TrE_Twrnumer and Twr_GIDTyp = TrE_TwrTyp and Twr_GIDFirma = TrE_TwrFirma\r\n                                    join cdn.tranag on TrN_GIDNumer = TrE_GIDNumer and TrN_GIDTyp = TrE_GIDTyp\r\n\t\t\t\t\t\t\t\t    join cdn.TraPlat on TrP_GIDNumer=TrN_GIDNumer and TrN_GIDTyp=TrP_GIDTyp and TrP_GIDLp=1\r\n                                    where TrN_GIDNumer = @trngid ";
                    }
                    
                }

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@trngid", trngid);
                SqlDataReader dr = cmd.ExecuteReader();

                // An exception while reading shows its message and returns the lines collected so
                // far, so the list can be partial. No matching rows give an empty list.
                try
                {
                    // Aliases such as TrE_Ilosc are read as tre_ilosc. SqlDataReader falls back to
                    // a case-insensitive name match, so the aliases may differ from these names
                    // only in letter case.
                    while(dr.Read())
                    {
                        Pozycja singlePozycja = new Pozycja();

                        singlePozycja.twrnazwa = dr["tre_twrnazwa"].ToString().Trim();
                        singlePozycja.twrkod = dr["tre_twrkod"].ToString().Trim();
                        singlePozycja.ilosc = dr["tre_ilosc"].ToString().Trim();
                        singlePozycja.jm = dr["jednostka"].ToString().Trim();
                        singlePozycja.waluta = dr["tre_waluta"].ToString().Trim();
                        singlePozycja.podatekwartosc = dr["podatekwartosc"].ToString().Trim();
                        singlePozycja.podatekstawka = dr["tre_stawkapod"].ToString().Trim();
                        singlePozycja.netto = dr["tre_ksiegowanetto"].ToString().Trim();
                        singlePozycja.lp = dr["tre_gidlp"].ToString().Trim();
                        
                        lPozycje.Add(singlePozycja);
                    }
                }catch(Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            return lPozycje;
        }

        /// <summary>
        /// Like pobierzPozycjeFaktury, but every row also carries the order's foreign number, line
        /// number and date. SELECT DISTINCT removes rows that repeat in every column, which the
        /// joins to order and sub-element tables can produce.
        /// </summary>
        public static List<Pozycja> pobierzPozycjeFakturyZZamowieniami(string trngid, string gidtyp)
        {
            List<Pozycja> lPozycje = new List<Pozycja>();

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "";

                if (Prompt.CzyZaliczkowa(gidtyp))
                {
                    //jesli faktura zaliczkowa
                    if(wartoscDokumentuZTranaga)
                    {
                        // In this variant the line currency is ZaE_Waluta from the order line.
                        // zam_data is the order issue date, falling back to TrN_Data2 when the
                        // order date is NULL.
                        sql = @" declare @atr int
                                    set @atr=
                                    (select case when (select Atr_Wartosc from cdn.Atrybuty
                                    join cdn.AtrybutyKlasy on Atr_AtkId=AtK_ID
                                    join cdn.KntKarty on Atr_ObiNumer=Knt_GIDNumer and Atr_ObiTyp=Knt_GIDTyp
                                    where AtK_Nazwa='GP_Jednostka_miary' and Knt_GIDNumer=(select TrN_KntNumer from cdn.TraNag where TrN_GIDNumer=@trngid))='Podstawowa' then 1 else 0 end)


                                    select distinct 

                                    zae_twrnazwa as tre_twrnazwa, 
                                    zae_twrkod as tre_twrkod, 
                                    case when @atr=1 then twr_jm else zae_jmz end as jednostka, 
                                    case when @atr=1 then zae_ilosc else zae_ilosc*zae_przeliczm/zae_przeliczl end as [tre_ilosc], 
                                    zae_gidlp as tre_gidlp,
                                    zae_waluta as tre_waluta, 
                                    zae_stawkapod as tre_stawkapod,
                                    (ZaE_WartoscPoRabacie*(ZaE_StawkaPod/100)) as podatekwartosc,

                               case when(trn_waluta = 'PLN' and ZaE_Waluta <> 'PLN') then ZaE_CenaUzgodniona*ZaE_Ilosc else
                                (case when(trn_waluta <> 'PLN' and ZaE_Waluta = 'PLN') then ZaE_WartoscPoRabacie*(trn_kursM / TrN_KursL) else
                                ZaE_WartoscPoRabacie end) end as TrE_KsiegowaNetto, 
                                
                                    Zan_DokumentObcy as [zam_gid], 
                                    zae_gidlp as [zam_lp], 
                                    isnull(dateadd(day,ZaN_DataWystawienia,'18001228'), DATEADD(day,trn_data2,'18001228')) as [zam_data]
									from cdn.ZamNag
								join cdn.ZamElem on ZaE_GIDNumer=ZaN_GIDNumer and ZaN_GIDTyp=ZaE_GIDTyp
								join cdn.TwrKarty on Twr_GIDNumer=ZaE_TwrNumer and Twr_GIDTyp=ZaE_TwrTyp
								join cdn.TraNag on TrN_ZaNNumer=ZaN_GIDNumer and TrN_ZaNTyp=ZaN_GIDTyp

								    where TrN_GIDNumer = @trngid ";
                    }else
                    {
                        // Payment PLN with a foreign line gives
                        // WartoscPoRabacie*TrN_KursL/TrN_KursM. Payment foreign with a PLN line
                        // gives CenaUzgodniona*Ilosc*TrP_KursM/TrP_KursL. Otherwise net is
                        // WartoscPoRabacie. The inner join requires a payment row with TrP_GIDLp
                        // 1.
                        sql = @"declare @atr int
                                    set @atr=
                                    (select case when (select Atr_Wartosc from cdn.Atrybuty
                                    join cdn.AtrybutyKlasy on Atr_AtkId=AtK_ID
                                    join cdn.KntKarty on Atr_ObiNumer=Knt_GIDNumer and Atr_ObiTyp=Knt_GIDTyp
                                    where AtK_Nazwa='GP_Jednostka_miary' and Knt_GIDNumer=(select TrN_KntNumer from cdn.TraNag where TrN_GIDNumer=@trngid))='Podstawowa' then 1 else 0 end)


                                    select distinct 

                                    zae_twrnazwa as tre_twrnazwa, 
                                    zae_twrkod as tre_twrkod, 
                                    case when @atr=1 then twr_jm else zae_jmz end as jednostka, 
                                    case when @atr=1 then zae_ilosc else zae_ilosc*zae_przeliczm/zae_przeliczl end as [tre_ilosc], 
                                    zae_gidlp as tre_gidlp,
                                    TrP_Waluta as tre_waluta, 
                                    zae_stawkapod as tre_stawkapod,
                                     case when(TrP_Waluta = 'PLN' and ZaE_Waluta <> 'PLN') then (ZaE_WartoscPoRabacie*(ZaE_StawkaPod/100))*(TrN_KursL / TrN_KursM) else
                                (case when(TrP_Waluta <> 'PLN' and ZaE_Waluta = 'PLN') then (ZaE_WartoscPoRabacie*(ZaE_StawkaPod/100))*(TrP_KursM / TrP_KursL) else
                                (ZaE_WartoscPoRabacie*(ZaE_StawkaPod/100)) end) end as podatekwartosc,

                                  case when(TrP_Waluta = 'PLN' and ZaE_Waluta <> 'PLN') then ZaE_WartoscPoRabacie*(TrN_KursL / TrN_KursM) else
                                (case when(TrP_Waluta <> 'PLN' and ZaE_Waluta = 'PLN') then (ZaE_CenaUzgodniona*ZaE_Ilosc)*(TrP_KursM / TrP_KursL) else
                                ZaE_WartoscPoRabacie end) end as TrE_KsiegowaNetto,  
                                
                                    Zan_DokumentObcy as [zam_gid], 
                                    zae_gidlp as [zam_lp], 
                                    isnull(dateadd(day,ZaN_DataWystawienia,'18001228'), DATEADD(day,trn_data2,'18001228')) as [zam_data]
                                    
									from cdn.ZamNag
								join cdn.ZamElem on ZaE_GIDNumer=ZaN_GIDNumer and ZaN_GIDTyp=ZaE_GIDTyp
								join cdn.TwrKarty on Twr_GIDNumer=ZaE_TwrNumer and Twr_GIDTyp=ZaE_TwrTyp
								join cdn.TraNag on TrN_ZaNNumer=ZaN_GIDNumer and TrN_ZaNTyp=ZaN_GIDTyp
								join cdn.TraPlat on TrP_GIDNumer=TrN_GIDNumer and TrN_GIDTyp=TrP_GIDTyp and TrP_GIDLp=1
								    where TrN_GIDNumer = @trngid ";
                    }
                    
                }
                else
                {
                    //jesli zwykla
                    if(wartoscDokumentuZTranaga)
                    {
                        // Regular lines join TraSElem with an inner join, so only lines with at
                        // least one sub-element row appear. A line whose sub-elements point at
                        // different orders yields one row per distinct order. The left join keeps
                        // lines without an order of ZaN_ZamTyp 1280; for them zam_gid is NULL and
                        // zam_data falls back to TrN_Data2.
                        sql = @" declare @atr int
                                        set @atr=
                                        (select case when (select Atr_Wartosc from cdn.Atrybuty
                                        join cdn.AtrybutyKlasy on Atr_AtkId=AtK_ID
                                        join cdn.KntKarty on Atr_ObiNumer=Knt_GIDNumer and Atr_ObiTyp=Knt_GIDTyp
                                        where AtK_Nazwa='GP_Jednostka_miary' and Knt_GIDNumer=(select TrN_KntNumer from cdn.TraNag where TrN_GIDNumer=@trngid))='Podstawowa' then 1 else 0 end)


                                        select distinct 

                                        tre_twrnazwa, 
                                        tre_twrkod, 
                                        case when @atr=1 then twr_jm else TrE_JmZ end as jednostka, 
                                        case when @atr=1 then tre_ilosc else tre_ilosc*TrE_PrzeliczM/TrE_PrzeliczL end as [tre_ilosc], 
                                        tre_gidlp,
                                        trn_waluta as tre_waluta, 
                                        tre_stawkapod,
                                        TrE_KsiegowaBrutto-TrE_KsiegowaNetto as podatekwartosc,

                                        case when (trn_waluta='PLN' and tre_waluta<>'PLN') then TrE_Cena*TrE_Ilosc else
                                        (case when (trn_waluta<>'PLN' and tre_waluta='PLN') then tre_wartoscPorabacie*(trn_kursM/TrN_KursL) else
                                        tre_wartoscporabacie end) end as TrE_KsiegowaNetto,
                                
                                        Zan_DokumentObcy as [zam_gid], 
                                        TrS_ZlcLp as [zam_lp], 
                                        isnull(dateadd(day,ZaN_DataWystawienia,'18001228'), DATEADD(day,trn_data2,'18001228')) as [zam_data]
                                        from cdn.TraElem

                                        join cdn.TwrKarty on Twr_GIDNumer=TrE_Twrnumer and Twr_GIDTyp=TrE_TwrTyp and Twr_GIDFirma=TrE_TwrFirma
                                        join cdn.tranag on TrN_GIDNumer=TrE_GIDNumer and TrN_GIDTyp=TrE_GIDTyp
                                        join cdn.TraSElem on TrE_GIDNumer=TrS_GIDNumer and TrE_GIDTyp=TrS_GIDTyp and TrE_GIDLp=TrS_GIDLp
                                        left join cdn.zamnag on TrS_ZlcNumer=ZaN_GIDNumer and TrS_ZlcTyp=ZaN_GIDTyp and ZaN_ZamTyp=1280
								        where TrN_GIDNumer = @trngid ";
                    }else
                    {
                        // Same as the previous variant, with currency and rates from the first
                        // payment row. It filters on TrE_GIDNumer, which the join makes equal to
                        // TrN_GIDNumer.
                        sql = @"declare @atr int
                                        set @atr=
                                        (select case when (select Atr_Wartosc from cdn.Atrybuty
                                        join cdn.AtrybutyKlasy on Atr_AtkId=AtK_ID
                                        join cdn.KntKarty on Atr_ObiNumer=Knt_GIDNumer and Atr_ObiTyp=Knt_GIDTyp
                                        where AtK_Nazwa='GP_Jednostka_miary' and Knt_GIDNumer=(select TrN_KntNumer from cdn.TraNag where TrN_GIDNumer=@trngid))='Podstawowa' then 1 else 0 end)


                                        select distinct 

                                        tre_twrnazwa, 
                                        tre_twrkod, 
                                        case when @atr=1 then twr_jm else TrE_JmZ end as jednostka, 
                                        case when @atr=1 then tre_ilosc else tre_ilosc*TrE_PrzeliczM/TrE_PrzeliczL end as [tre_ilosc], 
                                        tre_gidlp,
                                        TrP_Waluta as tre_waluta, 
                                        tre_stawkapod,
                                        TrE_KsiegowaBrutto-TrE_KsiegowaNetto as podatekwartosc,

                                        case when (TrP_Waluta='PLN' and tre_waluta<>'PLN') then TrE_Cena*TrE_Ilosc else
                                        (case when (TrP_Waluta<>'PLN' and tre_waluta='PLN') then tre_wartoscPorabacie*(TrP_KursM/TrP_KursL) else
                                        tre_wartoscporabacie end) end as TrE_KsiegowaNetto,
                                
                                        Zan_Dokumentobcy as [zam_gid], 
                                        TrS_ZlcLp as [zam_lp], 
                                        isnull(dateadd(day,ZaN_DataWystawienia,'18001228'), DATEADD(day,trn_data2,'18001228')) as [zam_data]
                                        from cdn.TraElem

                                        join cdn.TwrKarty on Twr_GIDNumer=TrE_Twrnumer and Twr_GIDTyp=TrE_TwrTyp and Twr_GIDFirma=TrE_TwrFirma
                                        join cdn.tranag on TrN_GIDNumer=TrE_GIDNumer and TrN_GIDTyp=TrE_GIDTyp
								        join cdn.TraPlat on TrP_GIDNumer=TrN_GIDNumer and TrP_GIDTyp=TrN_GIDTyp and TrP_GIDLp=1
                                        join cdn.TraSElem on TrE_GIDNumer=TrS_GIDNumer and TrE_GIDTyp=TrS_GIDTyp and TrE_GIDLp=TrS_GIDLp
                                        left join cdn.zamnag on TrS_ZlcNumer=ZaN_GIDNumer and TrS_ZlcTyp=ZaN_GIDTyp and ZaN_ZamTyp=1280
								        where TrE_GIDNumer = @trngid ";
                        
                    }
                    
                }

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@trngid", trngid);
                SqlDataReader dr = cmd.ExecuteReader();

                try
                {
                    // All twelve columns must be present in every variant. A missing one throws,
                    // and the empty catch returns the rows read so far without any message.
                    while (dr.Read())
                    {
                        Pozycja singlePozycja = new Pozycja();

                        singlePozycja.twrnazwa = dr["tre_twrnazwa"].ToString().Trim();
                        singlePozycja.twrkod = dr["tre_twrkod"].ToString().Trim();
                        singlePozycja.ilosc = dr["tre_ilosc"].ToString().Trim();
                        singlePozycja.jm = dr["jednostka"].ToString().Trim();
                        singlePozycja.waluta = dr["tre_waluta"].ToString().Trim();
                        singlePozycja.podatekwartosc = dr["podatekwartosc"].ToString().Trim();
                        singlePozycja.podatekstawka = dr["tre_stawkapod"].ToString().Trim();
                        singlePozycja.netto = dr["tre_ksiegowanetto"].ToString().Trim();
                        singlePozycja.lp = dr["tre_gidlp"].ToString().Trim();
                        singlePozycja.zam_gid = dr["zam_gid"].ToString().Trim();
                        singlePozycja.zam_lp = dr["zam_lp"].ToString().Trim();
                        // zam_data arrives as a DateTime and becomes text in the current culture's
                        // format, or empty when NULL.
                        singlePozycja.zam_data = dr["zam_data"].ToString().Trim();

                        lPozycje.Add(singlePozycja);
                    }
                }
                catch
                {
                }
            }
            return lPozycje;
        }

        /// <summary>
        /// Returns the dw_szablon stored on the send-queue row, or empty. zwrocSzablonFaktury runs
        /// the same query.
        /// </summary>
        public static string pobierzSzablonzWysylki(string dwid)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "SELECT dw_szablon FROM cdn.[PS_GP_Do_wyslania] WHERE dw_id = @dwid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@dwid", dwid ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["dw_szablon"].ToString().Trim();
                }
                catch
                {
                }
            }
            return wartosc;
        }

        /// <summary>
        /// Counterpart for note rows, reading nu_szablon, or empty when the id is unknown.
        /// </summary>
        public static string pobierzSzablonzWysylkiNoty(string nuid)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "SELECT nu_szablon FROM cdn.[PS_GP_NotyUpomnienia] WHERE nu_id = @nuid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@nuid", nuid ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["nu_szablon"].ToString().Trim();
                }
                catch
                {
                }
            }
            return wartosc;
        }



        /// <summary>
        /// Sets a named attribute on the object of type 32 with the given number, through a stored
        /// procedure. 32 is the same object type that sprawdzWartoscAtrybutuKontrahenta filters on.
        /// Returns ExecuteNonQuery's count, which is -1 both when the call fails here and when the
        /// procedure runs with row counting turned off.
        /// </summary>
        public static int nadajAtrybut(string obiNumer, string atrybut, string wartosc)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "exec CDN.PulsarDodajAtrPoNazwie @atrybut, 32, @obiNumer, 0, 0, @wartosc";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@atrybut", atrybut ?? string.Empty);
                cmd.Parameters.AddWithValue("@obiNumer", obiNumer);
                cmd.Parameters.AddWithValue("@wartosc", wartosc ?? string.Empty);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }catch
                {

                }
            }
            return wynik;
        }

        /// <summary>
        /// Writes the fixed attribute GP_Nota_wyslana_z_faktura on the note identified by gidTyp
        /// and gidNoty. Errors are swallowed and show up only as -1.
        /// </summary>
        public static int nadajAtrybutNocie(string gidNoty, string gidTyp, string wartosc)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "exec CDN.PulsarDodajAtrPoNazwie 'GP_Nota_wyslana_z_faktura', @gidTyp, @gidNoty, 0, 0, @wartosc";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@gidTyp", gidTyp);
                cmd.Parameters.AddWithValue("@gidNoty", gidNoty);
                cmd.Parameters.AddWithValue("@wartosc", wartosc ?? string.Empty);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {
                }
            }
            return wynik;
        }


        /// <summary>
        /// Writes the status text to the invoice through a stored procedure. The object type is
        /// looked up by zwrocGidTypFaktury on its own connection. data needs three numeric parts in
        /// year-month-day order separated by '-', and is turned into a DateTimeToClaTms day count.
        /// Parsing happens outside the try, so a malformed date throws to the caller.
        /// </summary>
        public static int nadajStatusFakturze(string obiNumer, string wartosc, string data)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // If trngid matches no header, gidTyp is empty, and the empty string is passed as
                // the type parameter.
                string gidTyp = zwrocGidTypFaktury(obiNumer);

                string[] datas = data.Split(new char[] { '-' });
                int dt = DateTimeToClaTms(new DateTime(Convert.ToInt32(datas[0]), Convert.ToInt32(datas[1]), Convert.ToInt32(datas[2])));

                string sql = "exec CDN.PulsarPoDoreczeniu '', @gidTyp, @obiNumer, 0, 0, @wartosc, @data";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@gidTyp", gidTyp);
                cmd.Parameters.AddWithValue("@obiNumer", obiNumer);
                cmd.Parameters.AddWithValue("@wartosc", wartosc ?? string.Empty);
                // The day count is sent as text; ten days after the base date is sent as "10".
                cmd.Parameters.AddWithValue("@data", dt.ToString());
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {

                }
            }
            return wynik;
        }


        /// <summary>
        /// True when a GP_Wysylka_z_towarem attribute row exists with a non-empty value. The filter
        /// uses Atr_ObiNumer only, so an object of any type with that number counts.
        /// pobierzDaneOUpomnieniu passes a UpoNag number here.
        /// </summary>
        public static bool czyFakturaWyslanaZTowarem(string trngid)
        {
            string atrwartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"SELECT atr_wartosc
	                                    FROM cdn.atrybuty
	                                    JOIN CDN.AtrybutyKlasy ON AtK_ID = atr_atkid
	                                    WHERE atk_nazwa = 'GP_Wysylka_z_towarem' AND Atr_ObiNumer = @trngid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@trngid", trngid ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    atrwartosc = dr["atr_wartosc"].ToString().Trim();
                }
                catch
                {

                }
            }
            return atrwartosc.Length > 0;
        }

        /// <summary>
        /// Returns the header type as text, or empty when the number is unknown. The first row is
        /// taken if several types share the number.
        /// </summary>
        public static string zwrocGidTypFaktury(string trngid)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"SELECT trn_gidtyp
	                                    FROM cdn.tranag
	                                    WHERE trn_gidnumer = @trngid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@trngid", trngid ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["trn_gidtyp"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Returns dw_szablon for the queue row, trimmed, or empty when the id is unknown.
        /// </summary>
        public static string zwrocSzablonFaktury(string dwid)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"SELECT dw_szablon
	                                    FROM cdn.PS_GP_Do_wyslania
	                                    WHERE dw_id = @dwid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@dwid", dwid ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["dw_szablon"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Overwrites knt_email on the customer card. Returns the affected row count: 0 when the
        /// number is unknown and -1 on an exception.
        /// </summary>
        [Obsolete]
        public static int zmienMailKontrahenta(string kntNumer, string wartosc)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "UPDATE cdn.kntKarty SET knt_email = @wartosc WHERE knt_gidnumer = @kntNumer";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@wartosc", wartosc ?? string.Empty);
                cmd.Parameters.AddWithValue("@kntNumer", kntNumer);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {

                }
            }
            return wynik;
        }

        /// <summary>
        /// Inserts a print configuration row. The first four arguments are trimmed and must not be
        /// null, or a NullReferenceException leaves before the try; the other four fall back to
        /// empty strings. Here skorekta comes before selektroniczna, while zmienDaneWydruku takes
        /// them the other way round.
        /// </summary>
        public static int dodajWydruk(string satrybut, string snazwa, string swydruk, string sgidtyp, string sduplikat, string skoncowa, string skorekta, string selektroniczna)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"INSERT INTO cdn.PS_GP_Konfig_wydrukow(w_nazwa_atrybutu, w_nazwa_wydruku, w_wartosc_wydruku, w_gidtyp_dok, w_duplikat, w_koncowa, w_typ_dok, w_korekta)
                                    VALUES( 
                                      @atrybut,
                                      @nazwa,
                                      @wydruk,
                                      @gidtyp,
                                      @duplikat,
                                      @koncowa,
                                      @elektroniczna,
                                      @korekta
                                     )";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@atrybut", satrybut.Trim());
                cmd.Parameters.AddWithValue("@nazwa", snazwa.Trim());
                cmd.Parameters.AddWithValue("@wydruk", swydruk.Trim());
                cmd.Parameters.AddWithValue("@gidtyp", sgidtyp.Trim());
                cmd.Parameters.AddWithValue("@duplikat", sduplikat ?? string.Empty);
                cmd.Parameters.AddWithValue("@koncowa", skoncowa ?? string.Empty);
                cmd.Parameters.AddWithValue("@elektroniczna", selektroniczna ?? string.Empty);
                cmd.Parameters.AddWithValue("@korekta", skorekta ?? string.Empty);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {
                    // Any SQL error shows this message, and the result stays -1.
                    MetroMessageBox.Show(Form.ActiveForm, "Problem z dodaniem - niepoprawne wartości lub taka konfiguracja może już istnieć!", "Problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return wynik;
        }

        /// <summary>
        /// Updates every column of the print configuration row with id sid and returns 0 when no
        /// row has that id. The null rules match dodajWydruk, but the last two arguments are in the
        /// order selektroniczna, skorekta.
        /// </summary>
        public static int zmienDaneWydruku(string sid, string satrybut, string snazwa, string swydruk, string sgidtyp, string sduplikat, string skoncowa, string selektroniczna, string skorekta)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"UPDATE cdn.PS_GP_Konfig_wydrukow SET 
                                    w_nazwa_atrybutu = @atrybut,
                                    w_nazwa_wydruku = @nazwa,
                                    w_wartosc_wydruku = @wydruk,
                                    w_gidtyp_dok = @gidtyp,
                                    w_duplikat = @duplikat,
                                    w_koncowa = @koncowa,
                                    w_typ_dok = @elektroniczna,
                                    w_korekta = @korekta
                                     WHERE w_id = @id";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@atrybut", satrybut.Trim());
                cmd.Parameters.AddWithValue("@nazwa", snazwa.Trim());
                cmd.Parameters.AddWithValue("@wydruk", swydruk.Trim());
                cmd.Parameters.AddWithValue("@gidtyp", sgidtyp.Trim());
                cmd.Parameters.AddWithValue("@duplikat", sduplikat ?? string.Empty);
                cmd.Parameters.AddWithValue("@koncowa", skoncowa ?? string.Empty);
                cmd.Parameters.AddWithValue("@elektroniczna", selektroniczna ?? string.Empty);
                cmd.Parameters.AddWithValue("@korekta", skorekta ?? string.Empty);
                cmd.Parameters.AddWithValue("@id", sid);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {
                    MetroMessageBox.Show(Form.ActiveForm, "Problem z dodaniem - niepoprawne wartości lub taka konfiguracja może już istnieć!", "Problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return wynik;
        }

        /// <summary>
        /// Template counterpart of dodajWydruk, with the same argument order and null rules.
        /// </summary>
        public static int dodajSzablon(string satrybut, string snazwa, string sszablon, string sgidtyp, string sduplikat, string skoncowa, string skorekta, string selektroniczna)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"INSERT INTO cdn.PS_GP_Konfig_szablonow(sz_nazwa_atrybutu, sz_nazwa_szablonu, sz_wartosc_szablonu, sz_gidtyp_dok, sz_duplikat, sz_koncowa, sz_typ_dok, sz_korekta)
                                    VALUES( 
                                      @atrybut,
                                      @nazwa,
                                      @szablon,
                                      @gidtyp,
                                      @duplikat,
                                      @koncowa,
                                      @elektroniczna,
                                      @korekta
                                     )";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@atrybut", satrybut.Trim());
                cmd.Parameters.AddWithValue("@nazwa", snazwa.Trim());
                cmd.Parameters.AddWithValue("@szablon", sszablon.Trim());
                cmd.Parameters.AddWithValue("@gidtyp", sgidtyp.Trim());
                cmd.Parameters.AddWithValue("@duplikat", sduplikat ?? string.Empty);
                cmd.Parameters.AddWithValue("@koncowa", skoncowa ?? string.Empty);
                cmd.Parameters.AddWithValue("@elektroniczna", selektroniczna ?? string.Empty);
                cmd.Parameters.AddWithValue("@korekta", skorekta ?? string.Empty);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {
                    MetroMessageBox.Show(Form.ActiveForm, "Problem z dodaniem - niepoprawne wartości lub taka konfiguracja może już istnieć!", "Problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return wynik;
        }

        /// <summary>
        /// Template counterpart of zmienDaneWydruku; selektroniczna comes before skorekta here too.
        /// </summary>
        public static int zmienDaneSzablonu(string sid, string satrybut, string snazwa, string sszablon, string sgidtyp, string sduplikat, string skoncowa, string selektroniczna, string skorekta)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"UPDATE cdn.PS_GP_Konfig_szablonow SET 
                                    sz_nazwa_atrybutu = @atrybut,
                                    sz_nazwa_szablonu = @nazwa,
                                    sz_wartosc_szablonu = @szablon,
                                    sz_gidtyp_dok = @gidtyp,
                                    sz_duplikat = @duplikat,
                                    sz_koncowa = @koncowa,
                                    sz_typ_dok = @elektroniczna,
                                    sz_korekta = @korekta
                                     WHERE sz_id = @id";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@atrybut", satrybut.Trim());
                cmd.Parameters.AddWithValue("@nazwa", snazwa.Trim());
                cmd.Parameters.AddWithValue("@szablon", sszablon.Trim());
                cmd.Parameters.AddWithValue("@gidtyp", sgidtyp.Trim());
                cmd.Parameters.AddWithValue("@duplikat", sduplikat ?? string.Empty);
                cmd.Parameters.AddWithValue("@koncowa", skoncowa ?? string.Empty);
                cmd.Parameters.AddWithValue("@elektroniczna", selektroniczna ?? string.Empty);
                cmd.Parameters.AddWithValue("@korekta", skorekta ?? string.Empty);
                cmd.Parameters.AddWithValue("@id", sid);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {
                    MetroMessageBox.Show(Form.ActiveForm, "Problem z modyfikacją - niepoprawne wartości lub taka konfiguracja może już istnieć!", "Problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return wynik;
        }

        /// <summary>
        /// Deletes one template configuration row. 0 means no row had that id; -1 means the delete
        /// failed and a message was shown.
        /// </summary>
        public static int usunKonfiguracjeSzablonu(string sid)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"DELETE FROM cdn.PS_GP_Konfig_szablonow 
                                     WHERE sz_id = @id";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@id", sid);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Problem z usunięciem: " + ex.Message);
                }
            }
            return wynik;
        }

        /// <summary>
        /// Print configuration counterpart of usunKonfiguracjeSzablonu, with the same return
        /// values.
        /// </summary>
        public static int usunKonfiguracjeWydruku(string sid)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"DELETE FROM cdn.PS_GP_Konfig_wydrukow 
                                     WHERE w_id = @id";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@id", sid);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Problem z usunięciem: " + ex.Message);
                }
            }
            return wynik;
        }

        /// <summary>
        /// Deletes the send-queue row with this dw_id; afterwards lookups such as dwid2trngid
        /// return empty for it. Returns the deleted row count, or -1 after an error message.
        /// </summary>
        public static int zwrocFaktureKtoraZostalaNadana(string dwid)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"DELETE FROM cdn.PS_GP_Do_wyslania 
                                     WHERE dw_id = @dwid";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@dwid", dwid);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Problem z usunięciem: " + ex.Message);
                }
            }
            return wynik;
        }

        /// <summary>
        /// Deletes the note queue row with this nu_id, with the same return values.
        /// </summary>
        public static int zwrocNoteKtoraZostalaNadana(string nuid)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"DELETE FROM cdn.PS_GP_NotyUpomnienia 
                                     WHERE nu_id = @nuid";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@nuid", nuid);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Problem z usunięciem: " + ex.Message);
                }
            }
            return wynik;
        }

        /// <summary>
        /// Inserts a send report only when none exists yet for this dwid, so this method writes at
        /// most one report per dwid. When a report already exists, nothing is written and -1 is
        /// returned, the same value as a failed insert.
        /// </summary>
        public static int dodajRaportWyslania(string trngid, string dwid, string numer, string szablon, string raport, string typ)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                string checkSQL = "SELECT COUNT(*) as ile from cdn.PS_GP_Raporty WHERE aut_dwid = @dwid";
                SqlCommand checkCmd = new SqlCommand(checkSQL, connection);
                checkCmd.Parameters.AddWithValue("@dwid", dwid);
                // COUNT(*) comes back from SQL Server as an int, so the direct cast holds.
                int ile = (int)checkCmd.ExecuteScalar();
                if (ile == 0)
                {
                    string sql = @"INSERT INTO cdn.PS_GP_Raporty(aut_trngid, aut_dwid, aut_faktura, aut_szablon, aut_message, aut_typ, aut_data)
                                    VALUES( 
                                      @trngid,
                                      @dwid,
                                      @numer,
                                      @szablon,
                                      @raport,
                                      @typ,
                                      GETDATE()
                                     )";
                    SqlCommand cmd = new SqlCommand(sql, connection);
                    // Trim on a null argument throws before the try, so all six arguments must be
                    // non-null.
                    cmd.Parameters.AddWithValue("@trngid", trngid.Trim());
                    cmd.Parameters.AddWithValue("@dwid", dwid.Trim());
                    cmd.Parameters.AddWithValue("@numer", numer.Trim());
                    cmd.Parameters.AddWithValue("@szablon", szablon.Trim());
                    cmd.Parameters.AddWithValue("@raport", raport.Trim());
                    cmd.Parameters.AddWithValue("@typ", typ.Trim());
                    try
                    {
                        wynik = cmd.ExecuteNonQuery();
                    }
                    catch
                    {
                    }
                }
            }
            return wynik;
        }

        /// <summary>
        /// Does nothing and returns -1 unless logDoBazy is set. The row's timestamp comes from the
        /// server's GETDATE, not the client clock.
        /// </summary>
        public static int dodajLogDoBazy(string user, string wiadomosc)
        {
            int wynik = -1;
            if (logDoBazy)
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();

                    string sql = @"INSERT INTO cdn.PS_GP_Logi(log_user, log_data, log_tresc)
                                        VALUES( 
                                          @user,
                                          GETDATE(),
                                          @tresc
                                         )";
                    SqlCommand cmd = new SqlCommand(sql, connection);
                    cmd.Parameters.AddWithValue("@user", user.Trim());
                    cmd.Parameters.AddWithValue("@tresc", wiadomosc.Trim());
                    try
                    {
                        wynik = cmd.ExecuteNonQuery();
                    }
                    catch
                    {
                    }
                }
            }
            return wynik;
        }

        /// <summary>
        /// Updates only an existing code and returns 0 when the code has no row. The static fields
        /// are not refreshed, so values cached by loadSettings change only after it runs again.
        /// </summary>
        public static int zmienUstawienie(string ustawienie, string wartosc)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                string sql = "UPDATE cdn.PS_GP_Ustawienia SET ust_wartosc = @wartosc WHERE ust_kod = @kod";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@wartosc", wartosc ?? string.Empty);
                cmd.Parameters.AddWithValue("@kod", ustawienie ?? string.Empty);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {

                }
            }
            return wynik;
        }

        /// <summary>
        /// Changes the template stored for one queued invoice. Returns -1 on an SQL error and 0
        /// when the id is unknown.
        /// </summary>
        public static int zmienSzablonWysylki(string dwid, string szablon)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                string sql = "UPDATE cdn.PS_GP_Do_wyslania SET dw_szablon = @szablon WHERE dw_id = @dwid";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@szablon", szablon ?? string.Empty);
                cmd.Parameters.AddWithValue("@dwid", dwid);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {

                }
            }
            return wynik;
        }

        /// <summary>
        /// Note counterpart of zmienSzablonWysylki, writing nu_szablon.
        /// </summary>
        public static int zmienSzablonWysylkiNoty(string nuid, string szablon)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                string sql = "UPDATE cdn.PS_GP_NotyUpomnienia SET nu_szablon = @szablon WHERE nu_id = @nuid";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@szablon", szablon ?? string.Empty);
                cmd.Parameters.AddWithValue("@nuid", nuid);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {

                }
            }
            return wynik;
        }

        /// <summary>
        /// Sets dw_status to 1 and stamps the send time from the server clock. There is no try
        /// here, so connection or SQL errors reach the caller.
        /// </summary>
        public static int oznaczFaktureJakoWyslana(string dwid)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                string sql = @"UPDATE cdn.PS_GP_Do_wyslania 
                                            SET dw_status = 1, dw_data_wys = GETDATE()
                                            WHERE dw_id = @dwid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@dwid", dwid);
                int dane = cmd.ExecuteNonQuery();

                return dane;
            }
        }

        /// <summary>
        /// Writes a new dw_status on the queue row. Returns the affected row count, or -1 on an SQL
        /// error.
        /// </summary>
        public static int aktualizujStatusWysylki(string dwid, string status)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // Removes a single leading zero, so "05" becomes "5" but "005" becomes "05". An
                // empty status makes status[0] throw IndexOutOfRangeException before the try.
                if (status[0] == '0') status = status.Substring(1);

                string sql = "UPDATE cdn.PS_GP_Do_wyslania SET dw_status = @status WHERE dw_id = @dwid";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@status", status);
                cmd.Parameters.AddWithValue("@dwid", dwid);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {

                }
            }
            return wynik;
        }


        /// <summary>
        /// Note counterpart writing nu_status, with the same leading-zero handling.
        /// </summary>
        public static int aktualizujStatusWysylkiNoty(string nuid, string status)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                if (status[0] == '0') status = status.Substring(1);

                string sql = "UPDATE cdn.PS_GP_NotyUpomnienia SET nu_status = @status WHERE nu_id = @nuid";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@status", status);
                cmd.Parameters.AddWithValue("@nuid", nuid);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {

                }
            }
            return wynik;
        }

        /// <summary>
        /// Sets the invoice receipt date through a stored procedure. The SQL text is built with
        /// String.Format, but both inserted values are ints, so it holds only two numbers. A
        /// non-numeric tranag makes Convert.ToInt32 throw inside the try, and the result stays -1.
        /// </summary>
        public static int ustawDateOdbioruFaktury(string tranag, string data)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                // The date is split and converted before the try, so a value without three numeric
                // parts throws to the caller.
                string[] datas = data.Split(new char[] { '-' });
                int dt = DateTimeToClaTms(new DateTime(Convert.ToInt32(datas[0]), Convert.ToInt32(datas[1]), Convert.ToInt32(datas[2])));
                try
                {
                    string sql = String.Format("exec cdn.PulsarUstawDateOdbioruFaktury {0}, {1}", dt, Convert.ToInt32(tranag));

                    SqlCommand cmd = new SqlCommand(sql, connection);
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {

                }
            }
            return wynik;
        }

        /// <summary>
        /// Writes the day count directly into UPN_DataDor of the note header, with the same date
        /// rules as ustawDateOdbioruFaktury.
        /// </summary>
        public static int ustawDateOdbioruNoty(string uponag, string data)
        {
            int wynik = -1;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                string[] datas = data.Split(new char[] { '-' });
                int dt = DateTimeToClaTms(new DateTime(Convert.ToInt32(datas[0]), Convert.ToInt32(datas[1]), Convert.ToInt32(datas[2])));

                string sql = @"UPDATE CDN.UpoNag SET UPN_DataDor = @data WHERE UPN_GIDNumer = @uponag";


                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@data", dt.ToString());
                cmd.Parameters.AddWithValue("@uponag", uponag);
                try
                {
                    wynik = cmd.ExecuteNonQuery();
                }
                catch
                {

                }
            }
            return wynik;
        }

        /// <summary>
        /// Records a delivery status for a queued invoice and mirrors it on the invoice. The
        /// history row is inserted only when this dwid and status pair is not yet in PS_GP_Statusy;
        /// the steps after that run every time. The return value is the insert count, so -1 also
        /// means the status was already recorded.
        /// </summary>
        public static int dodajStatusWysylki(string dwid, string status, string data, string ident = "")
        {
            int wynik = -1;
            // Normalised before the existence check, so "05" and "5" count as the same status.
            if (status[0] == '0') status = status.Substring(1);
            
            if (!czyStatusIstnieje(dwid, status))
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    string sql = "INSERT INTO cdn.PS_GP_Statusy(sts_dw_id, sts_status, sts_data) VALUES(@dwid, @status, @data)";
                    SqlCommand cmd = new SqlCommand(sql, connection);
                    cmd.Parameters.AddWithValue("@dwid", dwid);
                    cmd.Parameters.AddWithValue("@status", status);
                    cmd.Parameters.AddWithValue("@data", data ?? string.Empty);

                    try
                    {
                        wynik = cmd.ExecuteNonQuery();
                    }
                    catch
                    {

                    }
                }
            }

            // Looked up after the insert. When the queue row has been deleted, this is empty and
            // the invoice calls below receive an empty number.
            string trngid = dwid2trngid(dwid);

            string tekstStatusu = string.Empty;
            // Codes other than 1, 2, 3, 4, 5 and 10 leave the text empty, so the invoice status
            // becomes ": " followed by the date.
            if (status.Equals("1"))
                tekstStatusu = "Utworzony";
            if (status.Equals("2"))
                tekstStatusu = "Wychodzący";
            if (status.Equals("3"))
                tekstStatusu = "Wysłany";
            if (status.Equals("4"))
                tekstStatusu = "Niedoręczony";
            if (status.Equals("5"))
                tekstStatusu = "Doręczony";
            if (status.Equals("10"))
                tekstStatusu = "Usunięty";

            // Status 5 also stores the receipt date. ustawDateOdbioruFaktury parses data outside
            // any try, so a malformed date throws out of this method before the status text is
            // written.
            if (status.Equals("5"))
            {
                ustawDateOdbioruFaktury(trngid, data);
            }

            try
            {
                // Example: status "05" with a year-month-day date becomes "5" and the text
                // Doręczony, so the invoice receives "Doręczony: " followed by that same date
                // text.
                nadajStatusFakturze(trngid, tekstStatusu + ": " + data, data);
            }catch
            {
                // Exceptions from nadajStatusFakturze are shown with the dwid, trngid and ident
                // values, and the method still returns normally.
                MetroMessageBox.Show(Form.ActiveForm, "Problem przy aktualizacji statusu faktury {dwid=" + dwid + ",trngid=" + trngid + ",ident=" + ident + "} - prawdopodobnie usunieto rekord w tabeli PS_GP_Do_wyslania", "Aktualizacja statusów", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return wynik;
        }


        /// <summary>
        /// For notes, only the receipt date is written, and only for status 5. The return value is
        /// -1 on every path.
        /// </summary>
        public static int dodajStatusWysylkiNoty(string nuid, string status, string data, string ident = "")
        {
            int wynik = -1;
            if (status[0] == '0') status = status.Substring(1);

            // An unknown nuid gives an empty header number, which ustawDateOdbioruNoty then uses
            // in its update.
            string upogid = nuid2upogid(nuid);

            string tekstStatusu = string.Empty;
            if (status.Equals("1"))
                tekstStatusu = "Utworzony";
            if (status.Equals("2"))
                tekstStatusu = "Wychodzący";
            if (status.Equals("3"))
                tekstStatusu = "Wysłany";
            if (status.Equals("4"))
                tekstStatusu = "Niedoręczony";
            if (status.Equals("5"))
                tekstStatusu = "Doręczony";
            if (status.Equals("10"))
                tekstStatusu = "Usunięty";


            if (status.Equals("5"))
            {
                ustawDateOdbioruNoty(upogid, data);
            }

            return wynik;
        }


        /// <summary>
        /// True when at least one history row has this dwid and status. The column read succeeds
        /// only when Read found a row. The leading-zero rule is applied here as well.
        /// </summary>
        public static bool czyStatusIstnieje(string dwid, string status)
        {
            bool isok = false;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                if (status[0] == '0') status = status.Substring(1);
                string sql = @"SELECT sts_dw_id, sts_status
                                    FROM CDN.PS_GP_Statusy
                                    WHERE sts_dw_id = @dwid and sts_status = @status";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@dwid", dwid);
                cmd.Parameters.AddWithValue("@status", status);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    string statusID = dr["sts_status"].ToString().Trim();
                    isok = true;
                }
                catch
                {

                }
            }
            return isok;
        }

        /// <summary>
        /// Returns the first customer whose Knt_Nip equals the text exactly, or empty. Formatting
        /// such as dashes must match the stored value.
        /// </summary>
        public static string NIP2kntid(string nip)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"SELECT Knt_GIDNumer FROM CDN.KntKarty
                                     WHERE Knt_Nip = @nip";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@nip", nip ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["knt_gidnumer"].ToString().Trim();
                }
                catch
                {
                }
            }
            return wartosc;
        }

        /// <summary>
        /// Returns every customer number matching the NIP; the list may be empty, and null means
        /// reading failed. When the first two characters do not parse as an int, they are treated
        /// as a prefix. "PL1234567890" searches Knt_Nip "1234567890" with Knt_NipPrefiks "PL",
        /// while "1234567890" searches the whole text.
        /// </summary>
        public static List<string> NIP2kntidList(string nip)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                List<string> lKnt = new List<string>();
                connection.Open();
                string sql = @"SELECT Knt_GIDNumer FROM CDN.KntKarty
                                     WHERE Knt_Nip = @nip";
                string nipPrefix = string.Empty;
                string nipNo = string.Empty;
                try
                {
                    // A NIP shorter than two characters, or null, throws here. The catch leaves
                    // both parts empty and keeps the whole-NIP query.
                    nipPrefix = nip.Substring(0, 2);
                    nipNo = nip.Substring(2);

                    int tmp;
                    if(!int.TryParse(nipPrefix, out tmp))
                    {
                        sql = @"SELECT Knt_GIDNumer FROM CDN.KntKarty
                                       WHERE Knt_Nip = @nipNo AND Knt_NipPrefiks = @nipPrefix";
                    }
                }
                catch
                {

                }
                
                // All three parameters are added in both cases; each query uses only the ones it
                // names.
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@nip", nip ?? string.Empty);
                cmd.Parameters.AddWithValue("@nipNo", nipNo);
                cmd.Parameters.AddWithValue("@nipPrefix", nipPrefix);
                SqlDataReader dr = cmd.ExecuteReader();
                try
                {
                    while(dr.Read())
                    {
                        wartosc = dr["knt_gidnumer"].ToString().Trim();
                        lKnt.Add(wartosc);
                    }
                    return lKnt;
                }
                catch
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Returns every customer number with exactly this PESEL: an empty list when none match,
        /// null when reading fails.
        /// </summary>
        public static List<string> PESEL2kntidList(string pesel)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                List<string> lKnt = new List<string>();
                connection.Open();
                string sql = @"SELECT Knt_GIDNumer FROM CDN.KntKarty
                                     WHERE Knt_Pesel = @pesel";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@pesel", pesel ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                try
                {
                    while (dr.Read())
                    {
                        wartosc = dr["knt_gidnumer"].ToString().Trim();
                        lKnt.Add(wartosc);
                    }
                    return lKnt;
                }
                catch
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Returns dw_status as text, such as "5" after a status update that removed a leading
        /// zero, or empty when the row is missing.
        /// </summary>
        public static string sprawdzStatusFaktury(string dwid)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"SELECT dw_status FROM CDN.PS_GP_Do_wyslania
								     WHERE dw_id = @dwid";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@dwid", dwid ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["dw_status"].ToString().Trim();
                }
                catch
                {
                }
            }
            return wartosc;
        }

        /// <summary>
        /// Returns the first value of the named attribute on customer kntid, restricted to object
        /// type 32. The result is empty when the attribute is missing or NULL. The template, print,
        /// consent and recipient rules all read customer settings through this method.
        /// </summary>
        public static string sprawdzWartoscAtrybutuKontrahenta(string atrybut, string kntid)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"  SELECT atr_wartosc
	                                    FROM cdn.atrybuty
	                                    JOIN CDN.AtrybutyKlasy ON AtK_ID = atr_atkid
	                                    WHERE Atr_ObiTyp=32 AND atk_nazwa = @atrybut AND Atr_ObiNumer = @kntid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@atrybut", atrybut ?? string.Empty);
                cmd.Parameters.AddWithValue("@kntid", kntid);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["atr_wartosc"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Returns the foreign number of the order header, or empty when the number is unknown.
        /// </summary>
        public static string zwrocZamowienieDokumentObcy(string zanId)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"  select 
                                        ZaN_DokumentObcy as wartosc
                                        from cdn.ZamNag
                                        where ZaN_GIDNumer = @zanId";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@zanId", zanId);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["wartosc"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// The day count becomes a date in SQL and then text through DateTime.ToString, so the
        /// format follows the current culture.
        /// </summary>
        public static string zwrocZamowienieData(string zanId)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"  select 
                                        DATEADD(day, ZaN_DataWystawienia, convert(date, '1800-12-28', 120)) as wartosc
                                        from cdn.ZamNag
                                        where ZaN_GIDNumer = @zanId";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@zanId", zanId);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["wartosc"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Returns the line number of the first order line with this item code. If the item is on
        /// several lines, the order the server returns them in decides which comes first.
        /// </summary>
        public static string zwrocZamowieniePozycjaLP(string zanId, string twrKod)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"  select ZaE_GIDLp as wartosc from cdn.ZamElem
                                        where ZaE_GIDNumer = @zanId and ZaE_TwrKod = @twrKod";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@zanId", zanId);
                cmd.Parameters.AddWithValue("@twrKod", twrKod ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["wartosc"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }


        /// <summary>
        /// Returns the first address from the first column of the procedure's first row. A
        /// non-string or missing result becomes null through the as cast; Trim then throws, and the
        /// catch returns empty. The value is split on commas and semicolons and only the first
        /// piece is kept, untrimmed, so a value starting with a separator gives an empty result.
        /// </summary>
        public static string sprawdzMail(string dokId, string kntId, string dokTyp)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                string sql = @"exec CDN.PulsarZnajdzMail @dokId, @kntId, @dokTyp";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@dokId", dokId);
                cmd.Parameters.AddWithValue("@kntId", kntId);
                cmd.Parameters.AddWithValue("@dokTyp", dokTyp);
                try
                {
                    string tmp = cmd.ExecuteScalar() as string;
                    tmp = tmp.Trim();
                    string[] maile = tmp.Split(new char[] { ',', ';' });
                    wartosc = maile[0];
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Same handling for the first copy recipient, taken from a second procedure.
        /// </summary>
        public static string sprawdzMailDW1(string dokId, string kntId, string dokTyp)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                string sql = @"exec CDN.PulsarZnajdzMailDW1 @dokId, @kntId, @dokTyp";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@dokId", dokId);
                cmd.Parameters.AddWithValue("@kntId", kntId);
                cmd.Parameters.AddWithValue("@dokTyp", dokTyp);
                try
                {
                    string tmp = cmd.ExecuteScalar() as string;
                    tmp = tmp.Trim();
                    string[] maile = tmp.Split(new char[] { ',', ';' });
                    wartosc = maile[0];
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Same handling for the second copy recipient, from a third procedure.
        /// </summary>
        public static string sprawdzMailDW2(string dokId, string kntId, string dokTyp)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                string sql = @"exec CDN.PulsarZnajdzMailDW2 @dokId, @kntId, @dokTyp";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@dokId", dokId);
                cmd.Parameters.AddWithValue("@kntId", kntId);
                cmd.Parameters.AddWithValue("@dokTyp", dokTyp);
                try
                {
                    string tmp = cmd.ExecuteScalar() as string;
                    tmp = tmp.Trim();
                    string[] maile = tmp.Split(new char[] { ',', ';' });
                    wartosc = maile[0];
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Decides the delivery form from the GP_ZgodaOD and GP_ZgodaDO customer attributes, read
        /// as DateTimeToClaTms day counts; a missing attribute counts as 0. Returns "1" when the
        /// start is set, not after today, and the end is 0 or not before today; otherwise "0". With
        /// today N: start N-10 and end 0 gives "1", end N-1 gives "0", start N+5 gives "0".
        /// </summary>
        public static string czyElektroniczna(string kntid)
        {
            DateTime dt = DateTime.Now;
            string odpowiedz = "";

            // Each attribute is read twice, once for the length test and once for the value. A
            // non-numeric value makes Convert.ToInt32 throw, and the exception leaves this method.
            int zgodaOD = Convert.ToInt32(sprawdzWartoscAtrybutuKontrahenta("GP_ZgodaOD", kntid).Length > 0 ? sprawdzWartoscAtrybutuKontrahenta("GP_ZgodaOD", kntid) : "0");
            int zgodaDO = Convert.ToInt32(sprawdzWartoscAtrybutuKontrahenta("GP_ZgodaDO", kntid).Length > 0 ? sprawdzWartoscAtrybutuKontrahenta("GP_ZgodaDO", kntid) : "0");
            // Both bounds are inclusive, so a start or end equal to today's count still gives "1".
            int data = DateTimeToClaTms(dt);

            if (zgodaOD == 0)
            {
                odpowiedz = "papierowa";
            }
            else
            {
                if (zgodaOD <= data)
                {
                    if (zgodaDO == 0)
                    {
                        odpowiedz = "elektroniczna";
                    }
                    else
                    {
                        if (zgodaDO >= data)
                        {
                            odpowiedz = "elektroniczna";
                        }
                        else
                        {
                            odpowiedz = "papierowa";
                        }
                    }



                }
                else
                {
                    odpowiedz = "papierowa";
                }
            }

            // This text is what zwrocSzabloniWydrukDlaFaktury passes as the elektroniczna key to
            // both configuration tables.
            return odpowiedz.Equals("papierowa", StringComparison.CurrentCultureIgnoreCase) ? "0" : "1";
        }

        /// <summary>
        /// Looks up the template and print configuration for this key combination. A customer
        /// attribute named in each configuration then overrides the configured default. Returns
        /// null after a message when either configuration is missing; the template is checked
        /// first.
        /// </summary>
        public static TypFaktury zwrocSzabloniWydrukDlaFaktury(string kntid, string gidtyp, int koncowa, int korekta, bool duplikat = false)
        {
            TypFaktury typFaktury = new TypFaktury();

            typFaktury.czyElektroniczna = czyElektroniczna(kntid);
            string szablon = "";
            string wydruk = "";
            Wydruk w = new Wydruk();
            // The duplicate flag becomes "1" or "0" for the configuration keys.
            int dup = duplikat ? 1 : 0;

            SzablonKonfig szabPar = zwrocSzablonKonfig(gidtyp, dup.ToString(), koncowa.ToString(), typFaktury.czyElektroniczna, korekta);
            WydrukKonfig wydPar = zwrocWydrukKonfig(gidtyp, dup.ToString(), koncowa.ToString(), typFaktury.czyElektroniczna, korekta);

            if (szabPar == null)
            {
                MessageBox.Show("Brak konfiguracji SZABLONU dla typu dokumentu = " + gidtyp + ", duplikat = " + (duplikat ? "1" : "0") + ", końcowa = " + koncowa.ToString() + ", elektroniczna = " + typFaktury.czyElektroniczna + ", korekta = " + korekta.ToString());
                return null;
            }
            else if (wydPar == null)
            {
                MessageBox.Show("Brak konfiguracji WYDRUKU dla typu dokumentu = " + gidtyp + ", duplikat = " + (duplikat ? "1" : "0") + ", końcowa = " + koncowa.ToString() + ", elektroniczna = " + typFaktury.czyElektroniczna + ", korekta = " + korekta.ToString());
                return null;
            }
            else
            {
                // A non-empty attribute value wins; an empty or missing one falls back to the
                // configured default. The attribute is read twice.
                szablon = sprawdzWartoscAtrybutuKontrahenta(szabPar.nazwa_atrybutu, kntid).Length > 0 ? sprawdzWartoscAtrybutuKontrahenta(szabPar.nazwa_atrybutu, kntid) : szabPar.wartosc_szablonu;
                wydruk = sprawdzWartoscAtrybutuKontrahenta(wydPar.nazwa_atrybutu, kntid).Length > 0 ? sprawdzWartoscAtrybutuKontrahenta(wydPar.nazwa_atrybutu, kntid) : wydPar.wartosc_wydruku;

                try
                {
                    // The print text needs three integer parts separated by '/'; "12/34/1" gives
                    // zrodlo 12, wydruk 34 and format 1. On a parse failure the message is shown
                    // but the result is still returned, with only the parts before the failure
                    // set.
                    w.zrodlo = Convert.ToInt32(wydruk.Split(new char[] { '/' })[0]);
                    w.wydruk = Convert.ToInt32(wydruk.Split(new char[] { '/' })[1]);
                    w.format = Convert.ToInt32(wydruk.Split(new char[] { '/' })[2]);
                }
                catch
                {
                    MessageBox.Show("Niepoprawna składnia wydruku");
                }

                typFaktury.szablon = szablon;
                typFaktury.wydruk = w;
                return typFaktury;
            }
        }

        /// <summary>
        /// Maps the customer's GP_Odbiorca attribute, ignoring case, to "1" for Główny, "2" for
        /// Docelowy and "3" for Płatnik. An empty or other value returns adresDoFaktur. The
        /// customer is first found from the invoice number.
        /// </summary>
        private static string zwrocOdbiorceFakturPapierowych(string trngid)
        {
            string odpowiedz = sprawdzWartoscAtrybutuKontrahenta("GP_Odbiorca", trnGid2kntNumer(trngid));

            if (odpowiedz == string.Empty)
            {
                return adresDoFaktur;
            }
            else
            {
                if (odpowiedz.Equals("Główny", StringComparison.CurrentCultureIgnoreCase))
                    return "1";
                else if (odpowiedz.Equals("Docelowy", StringComparison.CurrentCultureIgnoreCase))
                    return "2";
                else if (odpowiedz.Equals("Płatnik", StringComparison.CurrentCultureIgnoreCase))
                    return "3";
                else return adresDoFaktur;
            }
        }

        /// <summary>
        /// Same mapping for a customer number given directly.
        /// </summary>
        private static string zwrocOdbiorceFakturPapierowychUpomnienie(string kntNumer)
        {
            string odpowiedz = sprawdzWartoscAtrybutuKontrahenta("GP_Odbiorca", kntNumer);

            if (odpowiedz == string.Empty)
            {
                return adresDoFaktur;
            }
            else
            {
                if (odpowiedz.Equals("Główny", StringComparison.CurrentCultureIgnoreCase))
                    return "1";
                else if (odpowiedz.Equals("Docelowy", StringComparison.CurrentCultureIgnoreCase))
                    return "2";
                else if (odpowiedz.Equals("Płatnik", StringComparison.CurrentCultureIgnoreCase))
                    return "3";
                else return adresDoFaktur;
            }
        }

        /// <summary>
        /// Returns the customer number behind the header's TrN_KntNumer. Because of the join, a
        /// header whose customer card is missing also gives empty.
        /// </summary>
        public static string trnGid2kntNumer(string trngid)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"SELECT Knt_gidnumer 
                                  
                                    FROM CDN.TraNag
                                    JOIN CDN.KntKarty on knt_gidnumer = trn_kntnumer

                                    WHERE trn_gidnumer = @trngid";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@trngid", trngid ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["Knt_gidnumer"].ToString().Trim();
                }
                catch
                {
                }
            }
            return wartosc;
        }
        /// <summary>
        /// Returns ope_frsid of the operator whose identifier equals XLLogin, or empty when none
        /// matches.
        /// </summary>
        public static string IdCentrumOperatora()
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"Select ope_frsid from cdn.opekarty where ope_ident= @login";
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@login", XLLogin ?? string.Empty);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["ope_frsid"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }
        /// <summary>
        /// Builds a Faktura from the invoice header, customer card, configuration and customer
        /// attributes. The header, address and note queries share one connection, while each helper
        /// opens its own. Returns null when the template or print configuration is missing. A
        /// missing header makes the first column read throw to the caller.
        /// </summary>
        public static Faktura pobierzDaneOFakturze(string trngid, bool duplikat = false)
        {
            Faktura faktura = new Faktura();

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = "";

                
                // With this flag, currency, totals and rate come from TraNag; otherwise from the
                // payment rows.
                if(wartoscDokumentuZTranaga)
                {
                    // Dates are stored as day counts and turned into dates with DATEADD.
                    // sumaWWalucie divides gross by KursL/KursM and rounds to two places, so gross
                    // 430.00 with KursL 4.30 and KursM 1 gives 100.00. nrb strips spaces and
                    // dashes from the account number, using the virtual account function when
                    // kar_identkontr is 1. nrb_iban also adds the bank country code unless the
                    // text already contains PL.
                    sql = @"SELECT DATEADD(day, TrN_Data2, convert(date, '1800-12-28',120)) as TrN_Data2, 
                                    DATEADD(day, TrN_Termin, convert(date, '1800-12-28',120)) as TrN_Termin, 
                                    TrN_ZaNNumer,
                                    TrN_DokumentObcy, 
                                    Knt_Akronim, 
                                    Knt_Nazwa1, 
                                    Knt_gidnumer, 
                                    Knt_Nip,
                                    Knt_EMail,
                                    TrN_Waluta,
                                    trn_nettoR+trn_vatr as sumaBrutto,
                                    cast(round((trn_nettoR+trn_vatr) / (TrN_KursL/trn_kursM), 2) as numeric(36,2)) as sumaWWalucie,
                                    TrN_GIDTyp,
                                    TrN_GIDNumer,
                                    (select ope_nazwisko from CDN.OpeKarty where Ope_GIDNumer = TrN_OpeNumerZ) as operator,
                                    (select case when kar_identkontr=1 then replace(replace(cdn.WirtualnyNumerRachunku(kar_rachidentnrkier,kar_rachident,trn_kntnumer,'PL'),' ',''),'-','') else replace(replace(kar_nrrachunku,'-',''),' ','') end from cdn.TraNag
									join cdn.Rejestry on TrN_KarNumer=KAR_GIDNumer and TrN_KarTyp=KAR_GIDTyp and KAR_GIDFirma=TrN_GIDFirma where TrN_GIDTyp= t.TrN_GIDTyp and TrN_GIDNumer = t.TrN_GIDNumer ) as nrb,
									Trn_KursL/Trn_KursM as [Kurs],
                                    (select case when kar_identkontr=1 then 
									case when replace(replace(cdn.WirtualnyNumerRachunku(kar_rachidentnrkier,kar_rachident,trn_kntnumer,'PL'),' ',''),'-','') like '%PL%'
									then replace(replace(cdn.WirtualnyNumerRachunku(kar_rachidentnrkier,kar_rachident,trn_kntnumer,'PL'),' ',''),'-','')
									else Bnk_KodKraju+replace(replace(cdn.WirtualnyNumerRachunku(kar_rachidentnrkier,kar_rachident,trn_kntnumer,'PL'),' ',''),'-','') end
									else Bnk_KodKraju+replace(replace(kar_nrrachunku,'-',''),' ','') end from cdn.TraNag
									join cdn.Rejestry on TrN_KarNumer=KAR_GIDNumer and TrN_KarTyp=KAR_GIDTyp 
									join cdn.Banki on KAR_BNKNumer=Bnk_GIDNumer
									and KAR_GIDFirma=TrN_GIDFirma where TrN_GIDTyp= t.TrN_GIDTyp and TrN_GIDNumer = t.TrN_GIDNumer) as nrb_iban,
                                    (select cdn.ps_pobierz_nr_zamowienia(t.trn_gidnumer, t.trn_gidtyp)) as nr_zamowienia

                                    FROM CDN.TraNag t
                                    JOIN CDN.KntKarty on knt_gidnumer = trn_kntnumer

                                    WHERE trn_gidnumer = @trngid";
                }else
                {
                    // Currency comes from the first payment row when it has one, otherwise
                    // TrN_Waluta. Gross is the sum of all payment amounts. sumaWWalucie sums
                    // TrP_KwotaSys for PLN rows and TrP_Kwota for others. The left join keeps a
                    // header without payments, and ISNULL turns missing sums into 0.00.
                    sql = @"SELECT DATEADD(day, TrN_Data2, convert(date, '1800-12-28',120)) as TrN_Data2, 
                                    DATEADD(day, TrN_Termin, convert(date, '1800-12-28',120)) as TrN_Termin, 
                                    TrN_ZaNNumer,
                                    TrN_DokumentObcy, 
                                    Knt_Akronim, 
                                    Knt_Nazwa1, 
                                    Knt_gidnumer, 
                                    Knt_Nip,
                                    Knt_EMail,
                                    case when isnull(TrP_Waluta,'')='' then TrN_Waluta else TrP_Waluta end as trn_waluta,
                                    isnull((select sum(p.trp_kwota) from cdn.traplat p where p.TrP_GIDNumer=TrN_GIDNumer and p.TrP_GIDTyp=TrN_GIDTyp),0.00) as sumaBrutto,
                                    isnull(cast(round((select case when p.TrP_Waluta='PLN' then sum(p.TrP_KwotaSys) else sum(p.TrP_Kwota) end
									 from cdn.traplat p where p.TrP_GIDNumer=TrN_GIDNumer and p.TrP_GIDTyp=TrN_GIDTyp
									 group by p.TrP_Waluta) 
									, 2) as numeric(36,2)),0.00) as sumaWWalucie,
                                    TrN_GIDTyp,
                                    TrN_GIDNumer,
                                    (select ope_nazwisko from CDN.OpeKarty where Ope_GIDNumer = TrN_OpeNumerZ) as operator,
                                    (select case when kar_identkontr=1 then replace(replace(cdn.WirtualnyNumerRachunku(kar_rachidentnrkier,kar_rachident,TrP_KntNumer,'PL'),' ',''),'-','') else replace(replace(kar_nrrachunku,'-',''),' ','') end from cdn.TraPlat
									join cdn.Rejestry on TrP_KARNumer=KAR_GIDNumer and TrP_KARTyp=KAR_GIDTyp and KAR_GIDFirma=TrP_KARFirma where TrP_GIDTyp= t.TrN_GIDTyp and TrP_GIDNumer= t.TrN_GIDNumer ) as nrb,
									TrP_KursL/trp_kursm as [Kurs],
                                    (select case when kar_identkontr=1 then 
									case when replace(replace(cdn.WirtualnyNumerRachunku(kar_rachidentnrkier,kar_rachident,trn_kntnumer,'PL'),' ',''),'-','') like '%PL%'
									then replace(replace(cdn.WirtualnyNumerRachunku(kar_rachidentnrkier,kar_rachident,trn_kntnumer,'PL'),' ',''),'-','')
									else Bnk_KodKraju+replace(replace(cdn.WirtualnyNumerRachunku(kar_rachidentnrkier,kar_rachident,trn_kntnumer,'PL'),' ',''),'-','') end
									else Bnk_KodKraju+replace(replace(kar_nrrachunku,'-',''),' ','') end from cdn.TraNag
									join cdn.Rejestry on TrN_KarNumer=KAR_GIDNumer and TrN_KarTyp=KAR_GIDTyp 
									join cdn.Banki on KAR_BNKNumer=Bnk_GIDNumer
									and KAR_GIDFirma=TrN_GIDFirma where TrN_GIDTyp= t.TrN_GIDTyp and TrN_GIDNumer = t.TrN_GIDNumer) as nrb_iban,
                                    (select cdn.ps_pobierz_nr_zamowienia(t.trn_gidnumer, t.trn_gidtyp)) as nr_zamowienia

                                    FROM CDN.TraNag t
									left join cdn.TraPlat on TrP_GIDNumer=TrN_GIDNumer and TrP_GIDTyp=TrN_GIDTyp and trp_gidlp=1
                                    JOIN CDN.KntKarty on knt_gidnumer = trn_kntnumer

                                    WHERE trn_gidnumer = @trngid";
                }
                

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@trngid", trngid);
                SqlDataReader dr = cmd.ExecuteReader();
                // Read's result is not checked. With no header, the first column access throws
                // InvalidOperationException, which this method does not catch.
                dr.Read();

                faktura.trngid = trngid;
                faktura.ZanNumer = dr["TrN_ZaNNumer"].ToString();
                faktura.gidtyp = dr["trn_gidtyp"].ToString();
                // The date arrives as DateTime text. The part before the first space is re-parsed
                // in the current culture and written as yyyy-MM-dd.
                DateTime dt = DateTime.Parse(dr["trn_data2"].ToString().Split(new char[] { ' ' })[0]);
                faktura.data = dt.ToString("yyyy-MM-dd");
                DateTime dt2 = DateTime.Parse(dr["trn_termin"].ToString().Split(new char[] { ' ' })[0]);
                faktura.termin = dt2.ToString("yyyy-MM-dd");
                faktura.rachunek = dr["nrb"].ToString();
                faktura.rachunekIban = dr["nrb_iban"].ToString();
                faktura.numer = dr["trn_dokumentobcy"].ToString();
                faktura.waluta = dr["trn_waluta"].ToString();
                // Decimal text uses the culture's separator. Commas are replaced, so a rate
                // printed as 4,3000 is stored as 4.3000.
                faktura.kurs = dr["kurs"].ToString().Replace(',', '.');
                faktura.kwota = dr["sumaWWalucie"].ToString().Replace(',', '.');
                faktura.autor = dr["operator"].ToString();
                faktura.nrZamowienia = dr["nr_zamowienia"].ToString();

                faktura.kntNumer = dr["knt_gidnumer"].ToString();
                faktura.kntAkronim = dr["knt_akronim"].ToString();
                faktura.kntNazwa = dr["knt_nazwa1"].ToString();
                faktura.kntNIP = dr["knt_nip"].ToString();
                // These helpers run on their own connections while dr is still open on this one.
                faktura.kntEmail = sprawdzMail(faktura.trngid, faktura.kntNumer, faktura.gidtyp);
                faktura.duplikat = duplikat;
                // koncowa and korekta must be known before the configuration lookup, because both
                // are part of its key.
                faktura.koncowa = czyFakturaKoncowa(faktura.gidtyp, faktura.trngid);
                faktura.korekta = czyFakturaKorekta(faktura.trngid);
                TypFaktury szablonIWydruk = zwrocSzabloniWydrukDlaFaktury(faktura.kntNumer, faktura.gidtyp, faktura.koncowa, faktura.korekta, duplikat);
                // The lookup has already shown its message. Returning here leaves the using block,
                // which disposes the connection.
                if (szablonIWydruk == null) return null;
                faktura.szablon = szablonIWydruk.szablon;
                faktura.czyElektroniczna = szablonIWydruk.czyElektroniczna;
                faktura.wydruk = szablonIWydruk.wydruk;
                

                // A document sent with goods swaps the configured template for an archival one
                // chosen by the electronic flag.
                if (czyFakturaWyslanaZTowarem(faktura.trngid))
                {
                    if (faktura.czyElektroniczna.Equals("0"))
                    {
                        faktura.szablon = szablonArchiwizacyjny;
                    }
                    else
                    {
                        faktura.szablon = eszablonArchiwizacyjny;
                    }
                }

                // This check runs after the archival one. During an automatic run
                // (GlownaForma.automatALL), a non-empty GlownaForma.ai.szablon overrides both the
                // configured and the archival template.
                if (GlownaForma.automatALL && GlownaForma.ai != null && !string.IsNullOrEmpty(GlownaForma.ai.szablon))
                {
                    faktura.szablon = GlownaForma.ai.szablon;
                }

                faktura.kntEmailCC1 = sprawdzMailDW1(faktura.trngid, faktura.kntNumer, faktura.gidtyp);
                faktura.kntEmailCC2 = sprawdzMailDW2(faktura.trngid, faktura.kntNumer, faktura.gidtyp);
                faktura.czyDodawacXML = sprawdzWartoscAtrybutuKontrahenta("GP_Czy_dodawac_XML", faktura.kntNumer);
                faktura.czyWysylacObraz = sprawdzWartoscAtrybutuKontrahenta("GP_Wysylac_obraz_do_papierowej", faktura.kntNumer);
                faktura.metodaWysylki = sprawdzWartoscAtrybutuKontrahenta("GP_Metoda_wysylki", faktura.kntNumer);
                faktura.kodDostepu = sprawdzWartoscAtrybutuKontrahenta("GP_Haslo", faktura.kntNumer);
                // The reader must be closed before the next command on this connection, since a
                // connection serves one open reader at a time unless multiple active result sets
                // are enabled.
                dr.Close();

                //pobierz glowny adres kontrahenta
                string sql2 = @"select case when len(KnA_Ulica) = 0 then kna_adres else kna_ulica end as kna_adreso, 
                                                KnA_KodP, kna_miasto
								 from CDN.KntAdresy
                                            where KnA_GIDNumer = (select TrN_KnANumer from CDN.TraNag where TrN_GIDNumer = @trngid)";

                // The main address is the record TrN_KnANumer points to. When KnA_Ulica is empty,
                // kna_adres is used instead.
                SqlCommand cmd2 = new SqlCommand(sql2, connection);
                cmd2.Parameters.AddWithValue("@trngid", faktura.trngid);
                SqlDataReader dr2 = cmd2.ExecuteReader();
                dr2.Read();
                try
                {
                    faktura.adresUlica = dr2["kna_adreso"].ToString();
                    faktura.adresKodp = dr2["kna_kodp"].ToString();
                    faktura.adresMiasto = dr2["kna_miasto"].ToString();
                }
                catch (Exception ex)
                {
                    // A missing address is reported but does not stop the method; the address
                    // fields keep their defaults.
                    MessageBox.Show("Problem z uzyskaniem adresu glownego kontrahenta " + faktura.kntNumer + ", kod błędu: " + ex.Message);
                }
                dr2.Close();

                // TrN_AdX is always one of three fixed column names, which is why it can go
                // straight into the SQL text. zwrocOdbiorceFakturPapierowych runs up to three
                // times and reads the attribute each time. Any result other than "2" or "3" keeps
                // TrN_KnANumer.
                string TrN_AdX = "TrN_KnANumer";
                if (zwrocOdbiorceFakturPapierowych(faktura.trngid).Equals("1"))
                    TrN_AdX = "TrN_KnANumer";
                if (zwrocOdbiorceFakturPapierowych(faktura.trngid).Equals("2"))
                    TrN_AdX = "TrN_AdWNumer";
                if (zwrocOdbiorceFakturPapierowych(faktura.trngid).Equals("3"))
                    TrN_AdX = "TrN_AdPNumer";

                string sql3 = @"select kna_nazwa1, case when len(KnA_Ulica) = 0 then kna_adres else kna_ulica end as kna_adreso, 
                                         KnA_KodP, kna_miasto
								         from CDN.KntAdresy
                                         where KnA_GIDNumer = (select " + TrN_AdX + " from CDN.TraNag where TrN_GIDNumer = @trngid)";

                SqlCommand cmd3 = new SqlCommand(sql3, connection);
                cmd3.Parameters.AddWithValue("@trngid", faktura.trngid);
                SqlDataReader dr3 = cmd3.ExecuteReader();
                dr3.Read();
                try
                {
                    faktura.adresKorespNazwa = dr3["kna_nazwa1"].ToString();
                    faktura.adresKorespUlica = dr3["kna_adreso"].ToString();
                    faktura.adresKorespKodp = dr3["kna_kodp"].ToString();
                    faktura.adresKorespMiasto = dr3["kna_miasto"].ToString();
                }
                catch
                {
                    // When the selected address record is missing, the correspondence address
                    // falls back to the customer name and main address.
                    faktura.adresKorespNazwa = faktura.kntNazwa;
                    faktura.adresKorespUlica = faktura.adresUlica;
                    faktura.adresKorespKodp = faktura.adresKodp;
                    faktura.adresKorespMiasto = faktura.adresMiasto;
                }
                dr3.Close();


                // Runs only with autoWysylkaNot. Each note returned for this invoice gets its own
                // print configuration, looked up with the note's type and the invoice's koncowa
                // and korekta. A note without configuration is still added, without a wydruk,
                // after the lookup's message.
                if (autoWysylkaNot)
                {
                    //pobierz powiązane noty
                    string sql4 = @"select * from CDN.PS_PELDARIX_noty_do_FS(@gidtyp, @trngid)";
                    SqlCommand cmd4 = new SqlCommand(sql4, connection);
                    cmd4.Parameters.AddWithValue("@gidtyp", faktura.gidtyp);
                    cmd4.Parameters.AddWithValue("@trngid", faktura.trngid);
                    SqlDataReader dr4 = cmd4.ExecuteReader();

                    while (dr4.Read())
                    {
                        Nota nt = new Nota();
                        nt.gidTyp = dr4["gidtyp"].ToString();
                        nt.gidNumer = dr4["gidnumer"].ToString();
                        nt.numer = dr4["numer"].ToString();
                        TypFaktury typNoty = zwrocSzabloniWydrukDlaFaktury(faktura.kntNumer, nt.gidTyp, faktura.koncowa, faktura.korekta, false);
                        if (typNoty != null) nt.wydruk = typNoty.wydruk;
                        faktura.noty.Add(nt);
                    }
                    dr4.Close();
                }

                connection.Close();
            }
            return faktura;
        }

        /// <summary>
        /// Sums upe_kwotaods of the lines with type 2832. No lines give a NULL sum, which comes
        /// back as an empty string.
        /// </summary>
        public static string policzZalegloscDlaNoty(string upogid)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"  select sum(upe_kwotaods) as wartosc from cdn.UpoElem
                                        where UPE_GIDNumer = @upogid and UPE_GIDTyp = 2832";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@upogid", upogid);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["wartosc"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Adds the sums of upe_kwotazal and upe_kwotaods for type 2833. If either sum is NULL, the
        /// total is NULL and the result is empty.
        /// </summary>
        public static string policzZalegloscDlaUpomnienia(string upogid)
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"  select sum(upe_kwotazal) + sum(upe_kwotaods) as wartosc from cdn.UpoElem
                                        where UPE_GIDNumer = @upogid and UPE_GIDTyp = 2833";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@upogid", upogid);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["wartosc"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Fills a Faktura from a UpoNag header and stores the header number in trngid. The amount
        /// is computed only for types 2832 and 2833; for any other type kwota is not set here. The
        /// rest follows pobierzDaneOFakturze, but addresses come from the customer's current
        /// address records, not from references on the document.
        /// </summary>
        public static Faktura pobierzDaneOUpomnieniu(string upogid)
        {
            Faktura faktura = new Faktura();

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"SELECT DATEADD(day, UPN_DataUp, convert(date, '1800-12-28',120)) as TrN_Data2, 
                                    cdn.NumerDokumentu(upn_gidtyp, 0, 0, UPN_Numer, upn_rok, UPN_Seria, 0) as dok, 
                                    Knt_Akronim, 
                                    Knt_Nazwa1, 
                                    Knt_gidnumer, 
                                    Knt_Nip,
                                    Knt_EMail,
                                    upn_Waluta,
                                    upn_GIDTyp,
                                    upn_GIDNumer,
                                    (select ope_nazwisko from CDN.OpeKarty where Ope_GIDNumer = UPN_OpeNumer) as operator

                                    FROM CDN.UpoNag
                                    JOIN CDN.KntKarty on knt_gidnumer = upn_kntnumer

                                    WHERE upn_gidnumer = @upogid";


                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue("@upogid", upogid);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();

                faktura.trngid = upogid;
                faktura.gidtyp = dr["upn_gidtyp"].ToString();
                // Unlike the invoice path, the date is kept as the text before the first space, so
                // its format follows the current culture.
                faktura.data = dr["trn_data2"].ToString().Split(new char[] { ' ' })[0];
                faktura.numer = dr["dok"].ToString();

                if(faktura.gidtyp == "2832")
                {
                    //noty
                    faktura.kwota = policzZalegloscDlaNoty(faktura.trngid);
                }
                if (faktura.gidtyp == "2833")
                {
                    //upomnienia
                    faktura.kwota = policzZalegloscDlaUpomnienia(faktura.trngid);
                }

                faktura.waluta = dr["upn_waluta"].ToString();
                faktura.autor = dr["operator"].ToString();


                faktura.kntNumer = dr["knt_gidnumer"].ToString();
                faktura.kntAkronim = dr["knt_akronim"].ToString();
                faktura.kntNazwa = dr["knt_nazwa1"].ToString();
                faktura.kntNIP = dr["knt_nip"].ToString();
                faktura.kntEmail = sprawdzMail(faktura.trngid, faktura.kntNumer, faktura.gidtyp);
                faktura.korekta = 0; // noty i upomnienia nie są fakturami korygującymi (trngid to UpN_GIDNumer)
                // koncowa is not set in this method, so the lookup uses whatever value a new
                // Faktura holds.
                TypFaktury szablonIWydruk = zwrocSzabloniWydrukDlaFaktury(faktura.kntNumer, faktura.gidtyp, faktura.koncowa, faktura.korekta, false);
                if (szablonIWydruk == null) return null;
                faktura.szablon = szablonIWydruk.szablon;
                faktura.czyElektroniczna = szablonIWydruk.czyElektroniczna;
                faktura.wydruk = szablonIWydruk.wydruk;


                // The attribute check matches on number alone, so here it looks at attribute rows
                // whose object number equals the UpoNag number.
                if (czyFakturaWyslanaZTowarem(faktura.trngid))
                {
                    if (faktura.czyElektroniczna.Equals("0"))
                    {
                        faktura.szablon = szablonArchiwizacyjny;
                    }
                    else
                    {
                        faktura.szablon = eszablonArchiwizacyjny;
                    }
                }

                if (GlownaForma.automatALL && GlownaForma.ai != null && !string.IsNullOrEmpty(GlownaForma.ai.szablon))
                {
                    faktura.szablon = GlownaForma.ai.szablon;
                }

                faktura.kntEmailCC1 = sprawdzMailDW1(faktura.trngid, faktura.kntNumer, faktura.gidtyp);
                faktura.kntEmailCC2 = sprawdzMailDW2(faktura.trngid, faktura.kntNumer, faktura.gidtyp);
                faktura.czyDodawacXML = sprawdzWartoscAtrybutuKontrahenta("GP_Czy_dodawac_XML", faktura.kntNumer);
                faktura.czyWysylacObraz = sprawdzWartoscAtrybutuKontrahenta("GP_Wysylac_obraz_do_papierowej", faktura.kntNumer);
                faktura.metodaWysylki = sprawdzWartoscAtrybutuKontrahenta("GP_Metoda_wysylki", faktura.kntNumer);
                faktura.kodDostepu = sprawdzWartoscAtrybutuKontrahenta("GP_Haslo", faktura.kntNumer);
                dr.Close();

                //pobierz glowny adres kontrahenta
                string sql2 = @"select top 1 case when len(KnA_Ulica) = 0 then kna_adres else kna_ulica end as kna_adreso, 
                                                KnA_KodP, kna_miasto, KnA_GIDTyp
								 from CDN.KntAdresy
                                            where KnA_KntNumer = @kntNumer and KnA_GIDTyp = 864 and KnA_DataArc = 0";

                // The main address is a non-archived record of type 864 for this customer. With
                // several such records, TOP 1 without ORDER BY leaves the choice to the server.
                SqlCommand cmd2 = new SqlCommand(sql2, connection);
                cmd2.Parameters.AddWithValue("@kntNumer", faktura.kntNumer);
                SqlDataReader dr2 = cmd2.ExecuteReader();
                dr2.Read();
                try
                {
                    faktura.adresUlica = dr2["kna_adreso"].ToString();
                    faktura.adresKodp = dr2["kna_kodp"].ToString();
                    faktura.adresMiasto = dr2["kna_miasto"].ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Problem z uzyskaniem adresu glownego kontrahenta " + faktura.kntNumer + ", kod błędu: " + ex.Message);
                }
                dr2.Close();

                string sql3 = @"select top 1 kna_nazwa1, case when len(KnA_Ulica) = 0 then kna_adres else kna_ulica end as kna_adreso, 
                                                KnA_KodP, kna_miasto, KnA_GIDTyp
								 from CDN.KntAdresy
                                            where KnA_KntNumer = @kntNumer and KnA_GIDTyp = 896 and KnA_DataArc = 0";

                // The correspondence address is a non-archived record of type 896. When none
                // exists, it falls back to the main address.
                SqlCommand cmd3 = new SqlCommand(sql3, connection);
                cmd3.Parameters.AddWithValue("@kntNumer", faktura.kntNumer);
                SqlDataReader dr3 = cmd3.ExecuteReader();
                dr3.Read();
                try
                {
                    faktura.adresKorespNazwa = dr3["kna_nazwa1"].ToString();
                    faktura.adresKorespUlica = dr3["kna_adreso"].ToString();
                    faktura.adresKorespKodp = dr3["kna_kodp"].ToString();
                    faktura.adresKorespMiasto = dr3["kna_miasto"].ToString();
                }
                catch
                {
                    faktura.adresKorespNazwa = faktura.kntNazwa;
                    faktura.adresKorespUlica = faktura.adresUlica;
                    faktura.adresKorespKodp = faktura.adresKodp;
                    faktura.adresKorespMiasto = faktura.adresMiasto;
                }
                dr3.Close();

                connection.Close();
            }
            return faktura;
        }

        /// <summary>
        /// Returns the trimmed NIP of a non-archived Firma row of type 848 with a non-empty NIP, or
        /// empty when none exists. The license calls send it with spaces removed.
        /// </summary>
        public static string podajNIPFirmy()
        {
            string wartosc = string.Empty;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string sql = @"select top 1 frm_nip from CDN.Firma  where Frm_GIDTyp=848 and Frm_DataArc = 0 and len(frm_nip) > 0";

                SqlCommand cmd = new SqlCommand(sql, connection);
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                try
                {
                    wartosc = dr["frm_nip"].ToString().Trim();
                }
                catch
                {

                }
            }
            return wartosc;
        }

        /// <summary>
        /// Posts the license key along with the same identifying parameters as the other license
        /// calls. Returns the raw response body, or empty. The timeout is 300000 ms, five minutes,
        /// instead of the WebRequest default of 100 seconds.
        /// </summary>
        public static string sprawdzLicencje(string license)
        {
            Komunikat cm = new Komunikat("Trwa sprawdzanie licencji...", "INFORMACJA");
            cm.Show();
            cm.Refresh();
            string vermessage = string.Empty;

            try
            {
                // pobieranie NIP firmy
                string nip = Ustawienia.podajNIPFirmy();

                // pobierz wersję altu
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);

                System.Net.WebRequest req = System.Net.WebRequest.Create("http://www.licencje.example/telronor/license.php?nip=" + nip.Replace(" ", "") + "&v=" + fvi.FileVersion + "&t=" + Ustawienia.typAPI.ToString() + "&l=" + login + "&p=" + Ustawienia.typPodpisu.ToString() + "&lic=" + license);
                req.Method = "POST";
                string postData = "request=PS_GP_LIC";
                byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = byteArray.Length;
                req.Timeout = 300000;
                Stream dataStream = req.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();

                System.Net.WebResponse resp = req.GetResponse();

                Console.WriteLine(((System.Net.HttpWebResponse)resp).StatusDescription);
                dataStream = resp.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(dataStream);
                vermessage = sr.ReadToEnd();
                sr.Close();
                dataStream.Close();
                resp.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Problem z pobraniem licencji na program:\n" + ex.Message);
                // As in the other license calls, any failure ends the process.
                Environment.Exit(0);
            }
            cm.Close();
            if (vermessage.Length > 0)
            {
                return  vermessage;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Asks the version script for the current version using a fixed form body, and returns the
        /// response text or empty. podajNIPFirmy runs inside the try, so a database failure here
        /// also shows the version message and exits.
        /// </summary>
        public static string sprawdzWersje()
        {
            Komunikat cm = new Komunikat("Trwa sprawdzanie wersji aplikacji...", "INFORMACJA");
            cm.Show();
            cm.Refresh();
            string vermessage = string.Empty;

            try
            {
                // pobieranie NIP firmy
                string nip = Ustawienia.podajNIPFirmy();
                
                System.Net.WebRequest req = System.Net.WebRequest.Create("http://www.licencje.example/telronor/wersja.php");
                req.Method = "POST";
                string postData = "request=PS_GP_VER";
                byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = byteArray.Length;
                req.Timeout = 300000;
                Stream dataStream = req.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();

                System.Net.WebResponse resp = req.GetResponse();

                Console.WriteLine(((System.Net.HttpWebResponse)resp).StatusDescription);
                dataStream = resp.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(dataStream);
                vermessage = sr.ReadToEnd();
                sr.Close();
                dataStream.Close();
                resp.Close();
            }
            catch
            {
                MessageBox.Show("Problem z pobraniem aktualnego numeru wersji!");
                Environment.Exit(0);
            }
            cm.Close();
            if (vermessage.Length > 0)
            {
                return vermessage;
            }
            else
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Instance method that returns an empty string for every argument.
        /// </summary>
        public string KomunikatApi(int blad, int funkcja)
        {

            return string.Empty;
        }
    }

}
