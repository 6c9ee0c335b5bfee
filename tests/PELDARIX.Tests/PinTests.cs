/*
 * Tests how a logged-in DirectorySigner keeps and drops its PIN, both through iSetPin and through
 * the FormProperties dialog. The dialog is answered by handlers registered with Dialogs before the
 * call that opens it. The tests also cover the certificate list in table and string form, and the
 * code 8 that a signer which never logged in gets.
 */
using System;
using System.Windows.Forms;
using XL2TelroNor.Tests;
using Xunit;

namespace PELDARIX.Tests
{
    /// <summary>
    /// The PIN, the PIN dialog and the certificate list.
    /// </summary>
    public class PinTests
    {
        /// <summary>
        /// Each test gets a new signer, and the constructor logs it in, so PIN calls start from a
        /// logged-in state with no PIN.
        /// </summary>
        private readonly DirectorySigner signer = new DirectorySigner();

        public PinTests()
        {
            TestEnvironment.EnsureReady();
            Assert.Equal(1, signer.iAuthenticate(TestEnvironment.Login, TestEnvironment.Password));
        }

        [Fact]
        public void SetPinIsKeptUntilCleared()
        {
            // PinExists returns 0 or 1; ClearPin returns 0 and takes the count back to 0.
            Assert.Equal(0, signer.PinExists());
            Assert.Equal(0, signer.iSetPin(TestEnvironment.Serial, "1234"));
            Assert.Equal(1, signer.PinExists());
            Assert.Equal(0, signer.ClearPin());
            Assert.Equal(0, signer.PinExists());
        }

        [Fact]
        public void AskForPinKeepsTheChosenCertificate()
        {
            string file = TestFiles.MakePdf(TestFiles.Directory(), "a.pdf", "A");

            // ChooseCertificate answers the PIN dialog, so iAskForPin keeps a PIN and the
            // signature made after it verifies.
            TestEnvironment.ChooseCertificate();
            Assert.Equal(0, signer.iAskForPin());
            Assert.Equal(1, signer.PinExists());
            Assert.Equal(0, signer.iSignDocument(file, false));
            Assert.Equal(1, SignTests.Signatures(file));
        }

        [Fact]
        public void CancelledDialogLeavesNoPin()
        {
            Assert.Equal(0, signer.iSetPin(TestEnvironment.Serial, "1234"));
            // Cancelling the dialog returns 1 and also removes the PIN set just before. Signing
            // then fails with 1 (NoPinSet).
            Dialogs.OnNext(f => f is FormProperties, f => ((Button)f.Controls["btnCancel"]).PerformClick());

            Assert.Equal(1, signer.iAskForPin());
            Assert.Equal(0, signer.PinExists());
            Assert.Equal(unchecked((int)0xA0000001), signer.iSignDocument(TestFiles.MakePdf(TestFiles.Directory(), "a.pdf", "A"), false));
        }

        [Fact]
        public void DialogTakesTheCallersPropertiesAndHidesThePin()
        {
            string title = null, header = null, item = null;
            bool pinVisible = true;
            // The third argument becomes the header label, the fourth the window title and the
            // fifth the item text.
            signer.SetFormProperties(500, 220, "Nagłówek", "Tytuł", "Faktura FS/1");
            signer.SetFormPINVisibility(false);
            // The handler reads the controls before it clicks OK, because they are gone once the
            // dialog closes.
            Dialogs.OnNext(f => f is FormProperties, f =>
            {
                title = f.Text;
                header = f.Controls["lblHeader"].Text;
                item = f.Controls["txtItem"].Text;
                pinVisible = f.Controls["txtPin"].Visible;
                ((Button)f.Controls["btnOK"]).PerformClick();
            });

            Assert.Equal(0, signer.iAskForPin());
            Assert.Equal("Tytuł", title);
            Assert.Equal("Nagłówek", header);
            Assert.Equal("Faktura FS/1", item);
            Assert.False(pinVisible);
            // With the PIN box hidden, OK still leaves a PIN set.
            Assert.Equal(1, signer.PinExists());
        }

        [Fact]
        public void CertificateListHoldsTheTestCertificate()
        {
            // The table is returned as an object. Column 0 holds the serial and columns 1 and 2
            // hold distinguished names; column 3 is a date string that begins yyyy-MM-dd.
            string[,] table = (string[,])signer.iGetCertificates();
            int row = -1;
            for (int i = 0; i < table.GetLength(0); i++)
                if (table[i, 0] == TestEnvironment.Serial) row = i;

            Assert.True(row >= 0);
            Assert.Contains("CN=Jan Testowy", table[row, 1]);
            Assert.Contains("CN=Jan Testowy", table[row, 2]);
            Assert.Equal("2056-12-05", table[row, 3].Substring(0, 10));
            // Rows are ordered by column 3, from the latest value to the earliest, compared
            // ordinally.
            for (int i = 1; i < table.GetLength(0); i++)
                Assert.True(string.CompareOrdinal(table[i - 1, 3], table[i, 3]) >= 0);

            string text = Assert.IsType<string>(signer.iGetCertificatesString());
            // The string form holds each row's four columns joined by tabs.
            Assert.Contains(TestEnvironment.Serial + "\t" + table[row, 1] + "\t" + table[row, 2] + "\t" + table[row, 3], text);
        }

        [Fact]
        public void NotLoggedInGetsNoPinAndNoCertificates()
        {
            DirectorySigner loggedOut = new DirectorySigner();

            Assert.Equal(unchecked((int)0xA0000008), loggedOut.iSetPin(TestEnvironment.Serial, "1234"));
            Assert.Equal(unchecked((int)0xA0000008), loggedOut.iAskForPin());
            // When not logged in, iGetCertificates returns the int code boxed instead of a table.
            Assert.Equal(unchecked((int)0xA0000008), loggedOut.iGetCertificates());
        }
    }
}
