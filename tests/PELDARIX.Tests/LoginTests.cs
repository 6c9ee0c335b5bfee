using System;
using System.Reflection;
using System.Windows.Forms;
using XL2TelroNor.Tests;
using Xunit;

namespace PELDARIX.Tests
{
    /// <summary>
    /// Logging in to the TelroNor service.
    /// </summary>
    public class LoginTests
    {
        public LoginTests()
        {
            // xUnit builds a new instance for every test, so this setup call runs before each one.
            TestEnvironment.EnsureReady();
        }

        [Fact]
        public void KnownUserLogsIn()
        {
            // The int form returns 1 on success and the bool form returns true; the parallel class
            // follows the same convention.
            Assert.Equal(1, new DirectorySigner().iAuthenticate(TestEnvironment.Login, TestEnvironment.Password));
            Assert.True(new DirectorySigner().Authenticate(TestEnvironment.Login, TestEnvironment.Password));
            Assert.Equal(1, new DirectoryParallelSigner().iAuthenticate(TestEnvironment.Login, TestEnvironment.Password));
        }

        [Fact]
        public void RefusedLoginLeavesTheComponentLoggedOut()
        {
            DirectorySigner signer = new DirectorySigner();

            // A refused login returns code 9 (AuthenticationFailed). The iSetPin call below then
            // gets code 8 (NotAuthenticated), which shows that the failed attempt left no session
            // behind.
            Assert.Equal(unchecked((int)0xA0000009), signer.iAuthenticate(TestEnvironment.Login, "wrong"));
            Assert.False(signer.Authenticate("nobody", "x"));
            Assert.Equal(unchecked((int)0xA0000008), signer.iSetPin(TestEnvironment.Serial, "1234"));
            Assert.Equal(unchecked((int)0xA0000009), new DirectoryParallelSigner().iAuthenticate("nobody", "x"));
        }

        /// <summary>
        /// Code 2 covers an empty or null login, a null password, a 51-character login and a
        /// 31-character password, in both classes.
        /// </summary>
        [Theory]
        [InlineData("", "pass")]
        [InlineData(null, "pass")]
        [InlineData("login", null)]
        [InlineData("123456789012345678901234567890123456789012345678901", "pass")]
        [InlineData("login", "1234567890123456789012345678901")]
        public void BadInputGivesTheLoginPasswordCode(string login, string password)
        {
            Assert.Equal(unchecked((int)0xA0000002), new DirectorySigner().iAuthenticate(login, password));
            Assert.Equal(unchecked((int)0xA0000002), new DirectoryParallelSigner().iAuthenticate(login, password));
        }

        [Fact]
        public void LegacyCallWithARefusedLoginFailsAuthentication()
        {
            DirectorySigner signer = new DirectorySigner();
            string file = TestFiles.MakePdf(TestFiles.Directory(), "a.pdf", "A");

            // SignFileTS logs in with the credentials it is given and reports a refusal by
            // throwing, not by returning a code; the code is carried in HResult.
            DirectorySignerException x = Assert.Throws<DirectorySignerException>(() => signer.SignFileTS(file, "nobody", "x"));
            Assert.Equal(unchecked((int)0xA0000009), x.HResult);
        }

        [Fact]
        public void UnreachableServiceOffersOfflineMode()
        {
            // The service address is a private static field, so it is swapped through reflection.
            // Port 1 on loopback makes every call fail to connect.
            FieldInfo url = typeof(DirectorySigner).Assembly.GetType("PELDARIX.DirectorySignerConfig").GetField("m_serviceUrl", BindingFlags.NonPublic | BindingFlags.Static);
            string saved = (string)url.GetValue(null);
            url.SetValue(null, "http://127.0.0.1:1/WebService/GM24IntegrationService.svc");
            try
            {
                DirectorySigner signer = new DirectorySigner();
                string file = TestFiles.MakePdf(TestFiles.Directory(), "a.pdf", "A");

                // Answering "Yes" to the connection-error dialog accepts offline mode. Login then
                // returns 1 and setting the PIN returns 0. A timestamped signature needs the
                // service and fails with 13 (NotOnline), while a plain signature still succeeds.
                Dialogs.Press(f => f.Text == "Błąd połączenia", "Yes");
                Assert.Equal(1, signer.iAuthenticate(TestEnvironment.Login, TestEnvironment.Password));
                Assert.Equal(0, signer.iSetPin(TestEnvironment.Serial, "1234"));
                Assert.Equal(unchecked((int)0xA000000D), signer.iSignDocument(file, true));
                Assert.Equal(0, signer.iSignDocument(file, false));

                // Answering "No" declines offline mode, so the bool login throws the WebException,
                // and the signer is left logged out (code 8).
                Dialogs.Press(f => f.Text == "Błąd połączenia", "No");
                Assert.Throws<System.Net.WebException>(() => signer.Authenticate(TestEnvironment.Login, TestEnvironment.Password));
                Assert.Equal(unchecked((int)0xA0000008), signer.iSignDocument(file, false));

                Dialogs.Press(f => f.Text == "Błąd połączenia", "Yes");
                Assert.Equal(1, new DirectoryParallelSigner().iAuthenticate(TestEnvironment.Login, TestEnvironment.Password));
            }
            finally
            {
                url.SetValue(null, saved);
            }
        }
    }
}
