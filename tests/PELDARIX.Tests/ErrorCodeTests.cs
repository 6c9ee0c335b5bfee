/*
 * Checks that each numeric cause of DirectorySignerException yields a fixed Polish message, and
 * that its HResult is 0xA0000000 plus the cause. The HResult also has to match what
 * Signer.HRForException reports for the same exception. Two special cases are covered separately:
 * the signature-length message, which carries two numbers, and a cause the table does not know.
 */
using PELDARIX;
using Xunit;

namespace PELDARIX.Tests
{
    public class ErrorCodeTests
    {
        /// <summary>
        /// Both DirectorySignerException.Cause and DirectorySignerError constants feed the int
        /// parameter, so both sets share one numbering: for example NoPinSet is 1 and
        /// USER_CERT_NOT_FOUND is 4.
        /// </summary>
        [Theory]
        [InlineData(DirectorySignerException.Cause.NoPinSet, 1, "Brak PIN'u")]
        [InlineData(DirectorySignerException.Cause.InvalidLogPass, 2, "Zły login lub hasło do systemu telronor")]
        [InlineData(DirectorySignerException.Cause.FileNotFound, 3, "Plik x.pdf nie istnieje")]
        [InlineData(DirectorySignerError.USER_CERT_NOT_FOUND, 4, "Nie odnaleziono Certifikatu x.pdf w magazynie użytkownika")]
        [InlineData(DirectorySignerException.Cause.DirNotFound, 5, "Katalog x.pdf nie istnieje")]
        [InlineData(DirectorySignerException.Cause.DirNoFiles, 6, "Katalog x.pdf jest pusty")]
        [InlineData(DirectorySignerError.NO_PRIVATEKEY_FOR_CERT, 7, "Certifikat x.pdf nie posiada klucza prywatnego")]
        [InlineData(DirectorySignerException.Cause.NotAuthenticated, 8, "Komponent nie zalogowany do systemu telronor")]
        [InlineData(DirectorySignerException.Cause.AuthenticationFailed, 9, "Brak uprawnień do systemu telronor")]
        [InlineData(DirectorySignerError.NO_SIGNATURE, 10, "Podpis jest pusty")]
        [InlineData(DirectorySignerException.Cause.NotOnline, 13, "Funkcja nie supportowana w trybie offline")]
        [InlineData(DirectorySignerException.Cause.QueueClosed, 14, "Kolejka zamknięta")]
        [InlineData(DirectorySignerException.Cause.NoFileData, 15, "Brak danych")]
        public void CodeGivesItsMessageAndHResult(int cause, int code, string message)
        {
            DirectorySignerException x = new DirectorySignerException(cause, "x.pdf");

            // This ties the named constant to its plain number, so a renumbered constant fails
            // here before its message or HResult is checked.
            Assert.Equal(code, cause);
            Assert.Equal(message, x.Message);
            // unchecked is needed because 0xA0000000 does not fit a signed int. With code 9 the
            // expected HResult is 0xA0000009, the value LoginTests expects from a refused login.
            Assert.Equal(unchecked((int)0xA0000000) + code, x.HResult);
            Assert.Equal(x.HResult, Signer.HRForException(x));
        }

        [Fact]
        public void SignatureTooLongNamesBothLengths()
        {
            // With SIGN_LEN the two extra arguments appear in the message as "actual > limit",
            // here 9000 and 8000.
            Assert.Equal("Zła długość podpisu 9000 > 8000", new DirectorySignerException(DirectorySignerError.SIGN_LEN, 9000, 8000).Message);
        }

        [Fact]
        public void UnknownCodeKeepsItsNumber()
        {
            // For 99, a cause with no entry, the message falls back to a generic text, but the
            // number stays in the HResult: 0xA0000000 + 99 = 0xA0000063.
            DirectorySignerException x = new DirectorySignerException(99);

            Assert.Equal("Error", x.Message);
            Assert.Equal(unchecked((int)0xA0000063), x.HResult);
        }
    }
}
