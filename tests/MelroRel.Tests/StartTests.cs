/*
 * Checks that starting up fills the static Ustawienia fields from a copy of the sample Setup.xml
 * and from cdn.PS_GP_Ustawienia, and that the file is left encrypted in place. The test loads the
 * plain copy and expects it rewritten with a "XL2TN-DPAPI1" header. It then clears two fields and
 * loads the encrypted file again to get the same values. Finally it decrypts the file with
 * Konfigurator and compares it with the sample text. AssertSettings holds the expected values for
 * both loads.
 */
using System.IO;
using System.Text;
using XL2TelroNor.Tests;
using Xunit;

namespace MelroRel.Tests
{
    /// <summary>
    /// The start's settings, from Setup.xml (kept encrypted in place) and cdn.PS_GP_Ustawienia.
    /// </summary>
    public class StartTests
    {
        public StartTests()
        {
            XL.EnsureReady();
        }

        /// <summary>
        /// Both loads must produce exactly these values, so any setting that is lost or changed by
        /// encryption fails here.
        /// </summary>
        private static void AssertSettings()
        {
            Assert.Equal("Data Source=127.0.0.1,1433;Initial Catalog=XL;User ID=xl;Password=xl;Encrypt=False", Ustawienia.connectionString);
            Assert.False(Ustawienia.testowa);
            Assert.Equal("logi\\", Ustawienia.logPath);
            Assert.Equal("ADMIN", Ustawienia.XLLogin);
            Assert.Equal("0", Ustawienia.signTrace);
            Assert.Equal("Archiwum", Ustawienia.szablonArchiwizacyjny);
            Assert.Equal("7AAE1E4C0D8D3BE1246DFF54521D6E0BE5E09EEE", Ustawienia.certSN);
            Assert.Equal("1234", Ustawienia.certPIN);
            Assert.Equal("1", Ustawienia.adresDoFaktur);
            Assert.True(Ustawienia.logDoBazy);
            Assert.False(Ustawienia.wartoscDokumentuZTranaga);

            Assert.Equal("demo", Ustawienia.login);
            Assert.Equal("demo123", Ustawienia.haslo);
            Assert.Equal("Melro Sp. z o.o.", Ustawienia.firnazwa);
            Assert.Equal("5250000001", Ustawienia.firNIP);
            Assert.Equal(16, Ustawienia.typPodpisu);
            Assert.Equal(0, Ustawienia.typAPI);
            Assert.Equal("http://127.0.0.1:8090/WebService/GM24IntegrationService.svc", Ustawienia.adresAPI);
            Assert.True(Ustawienia.autoWysylkaNot);
        }

        [Fact]
        public void LoadSettingsReadsSetupXmlThenKeepsItEncrypted()
        {
            string dir = TestFiles.Directory() + "/";
            File.Copy(XL.Sample, dir + "Setup.xml");

            XL.LoadSettings(dir + "Setup.xml");
            AssertSettings();
            // Only the first 12 bytes are read as ASCII, the length of the header marker.
            Assert.StartsWith("XL2TN-DPAPI1", Encoding.ASCII.GetString(File.ReadAllBytes(dir + "Setup.xml"), 0, 12));

            // Clearing two fields shows that the second load really reads the encrypted file again
            // and does not keep earlier values.
            Ustawienia.connectionString = null;
            Ustawienia.login = null;
            XL.LoadSettings(dir + "Setup.xml");
            AssertSettings();

            // Decrypting in place must give back the sample text exactly, so the encryption round
            // trip loses nothing.
            Konfigurator.CreateConfigFile.DecryptFile(dir + "Setup.xml");
            Assert.Equal(File.ReadAllText(XL.Sample), File.ReadAllText(dir + "Setup.xml"));
        }
    }
}
