/*
 * Tests signing with a logged-in DirectorySigner: a file in place, every PDF in a folder, and byte
 * arrays, each with or without a timestamp. Signatures counts a PDF's signatures and requires each
 * one to verify. Token reads the timestamp from the last signature. ParallelTests and PinTests
 * reuse both helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using XL2TelroNor.Tests;
using Xunit;

namespace PELDARIX.Tests
{
    /// <summary>
    /// Signing a file in place, every PDF of a folder, and bytes.
    /// </summary>
    public class SignTests
    {
        private readonly DirectorySigner signer = new DirectorySigner();
        private readonly string dir = TestFiles.Directory();

        public SignTests()
        {
            TestEnvironment.EnsureReady();
            Assert.Equal(1, signer.iAuthenticate(TestEnvironment.Login, TestEnvironment.Password));
        }

        /// <summary>
        /// Number of signatures in the PDF; each one must verify over its byte range.
        /// </summary>
        internal static int Signatures(byte[] pdf)
        {
            // iTextSharp's VerifySignature checks each signature over its own byte range, so a
            // change to the file after signing fails the assertion.
            AcroFields fields = new PdfReader(pdf).AcroFields;
            IList<string> names = fields.GetSignatureNames();
            foreach (string name in names)
                Assert.True(fields.VerifySignature(name).Verify(), name + " does not verify");
            return names.Count;
        }

        internal static int Signatures(string file)
        {
            return Signatures(File.ReadAllBytes(file));
        }

        /// <summary>
        /// The signer's RFC 3161 token, checked against the signature it stamps; null when there is none.
        /// </summary>
        internal static TimeStampToken Token(byte[] pdf)
        {
            AcroFields fields = new PdfReader(pdf).AcroFields;
            IList<string> names = fields.GetSignatureNames();
            // Only the last signature is read, so for a file signed twice the token comes from the
            // newest signature.
            byte[] contents = fields.GetSignatureDictionary(names[names.Count - 1]).GetAsString(PdfName.Contents).GetOriginalBytes();
            SignerInformation si = null;
            // The loop leaves si holding the last signer in the CMS structure.
            foreach (SignerInformation s in new CmsSignedData(contents).GetSignerInfos().GetSigners()) si = s;
            if (si.UnsignedAttributes == null) return null;

            Org.BouncyCastle.Asn1.Cms.Attribute attribute = si.UnsignedAttributes[PkcsObjectIdentifiers.IdAASignatureTimeStampToken];
            TimeStampToken token = new TimeStampToken(new CmsSignedData(attribute.AttrValues[0].GetEncoded()));
            // The token's message imprint must equal the SHA-1 of the signer's signature value,
            // which shows that the token stamps this signature.
            Assert.Equal(DigestUtilities.CalculateDigest("SHA1", si.GetSignature()), token.TimeStampInfo.GetMessageImprintDigest());
            return token;
        }

        [Fact]
        public void SignDocumentWithAndWithoutTimestamp()
        {
            string plain = TestFiles.MakePdf(dir, "plain.pdf", "A");
            string stamped = TestFiles.MakePdf(dir, "stamped.pdf", "B");
            Assert.Equal(0, signer.iSetPin(TestEnvironment.Serial, "1234"));

            Assert.Equal(0, signer.iSignDocument(plain, false));
            Assert.Equal(0, signer.iSignDocument(stamped, true));

            Assert.Equal(1, Signatures(plain));
            Assert.Null(Token(File.ReadAllBytes(plain)));
            Assert.Equal(1, Signatures(stamped));
            // The token's generation time must be within 5 minutes of the current UTC time.
            Assert.True(Math.Abs((Token(File.ReadAllBytes(stamped)).TimeStampInfo.GenTime - DateTime.UtcNow).TotalMinutes) < 5);

            // Signing an already signed file adds a second signature rather than replacing the
            // first, and both verify.
            Assert.Equal(0, signer.iSignDocument(plain, true));
            Assert.Equal(2, Signatures(plain));
        }

        [Fact]
        public void SignDocumentRefusesWhatItCannotSign()
        {
            string file = TestFiles.MakePdf(dir, "a.pdf", "A");

            // Without a PIN the result is 1. With a PIN, a missing file gives 3, serial "00" gives
            // 4 (USER_CERT_NOT_FOUND), and a signer that never logged in gives 8.
            Assert.Equal(unchecked((int)0xA0000001), signer.iSignDocument(file, false));
            Assert.Equal(0, signer.iSetPin(TestEnvironment.Serial, "1234"));
            Assert.Equal(unchecked((int)0xA0000003), signer.iSignDocument(Path.Combine(dir, "none.pdf"), false));
            Assert.Equal(0, signer.iSetPin("00", "1234"));
            Assert.Equal(unchecked((int)0xA0000004), signer.iSignDocument(file, false));
            Assert.Equal(unchecked((int)0xA0000008), new DirectorySigner().iSignDocument(file, false));
            // None of the refused calls changed the file.
            Assert.Equal(0, Signatures(file));
        }

        [Fact]
        public void SignFileThroughTheDialog()
        {
            string file = TestFiles.MakePdf(dir, "a.pdf", "A");
            string shown = null;
            // The dialog's item box shows the path of the file being signed.
            TestEnvironment.ChooseCertificate(inspect: f => shown = f.Controls["txtItem"].Text);

            Assert.True(signer.SignFile2(file, true));
            Assert.Equal(file, shown);
            Assert.NotNull(Token(File.ReadAllBytes(file)));

            // A cancelled dialog makes SignFile2 return false and leaves the file with its one
            // signature. A missing file, by contrast, is thrown as an exception carrying code 3.
            Dialogs.OnNext(f => f is FormProperties, f => ((Button)f.Controls["btnCancel"]).PerformClick());
            Assert.False(signer.SignFile2(file, false));
            Assert.Equal(1, Signatures(file));

            DirectorySignerException x = Assert.Throws<DirectorySignerException>(() => signer.SignFile2(Path.Combine(dir, "none.pdf"), false));
            Assert.Equal(unchecked((int)0xA0000003), x.HResult);
        }

        [Fact]
        public void LegacySignCalls()
        {
            string a = TestFiles.MakePdf(dir, "a.pdf", "A");
            string b = TestFiles.MakePdf(dir, "b.pdf", "B");
            string c = TestFiles.MakePdf(dir, "c.pdf", "C");
            string d = TestFiles.MakePdf(dir, "d.pdf", "D");

            // Each legacy call opens the dialog, so each gets its own answer. The timestamp choice
            // made in AskForPinAndTimeAuthority or AskForPin carries over into the SignDocument
            // call that follows. That is why c has a token and d does not.
            TestEnvironment.ChooseCertificate();
            Assert.True(signer.SignFile(a));
            TestEnvironment.ChooseCertificate();
            Assert.True(signer.SignFileTS(b, TestEnvironment.Login, TestEnvironment.Password));
            TestEnvironment.ChooseCertificate();
            Assert.Equal(0, signer.AskForPinAndTimeAuthority(TestEnvironment.Login, TestEnvironment.Password));
            Assert.Equal(0, signer.SignDocument(c));
            TestEnvironment.ChooseCertificate();
            Assert.Equal(0, signer.AskForPin());
            Assert.Equal(0, signer.SignDocument(d));

            Assert.Null(Token(File.ReadAllBytes(a)));
            Assert.NotNull(Token(File.ReadAllBytes(b)));
            Assert.NotNull(Token(File.ReadAllBytes(c)));
            Assert.Null(Token(File.ReadAllBytes(d)));
        }

        [Fact]
        public void SignDirectoryAfterOneDialog()
        {
            string a = TestFiles.MakePdf(dir, "a.pdf", "A");
            string b = TestFiles.MakePdf(dir, "b.pdf", "B");
            // The text file is there to show that only PDFs in the folder are signed; its text is
            // checked unchanged below.
            File.WriteAllText(Path.Combine(dir, "note.txt"), "not a pdf");
            string shown = null;
            TestEnvironment.ChooseCertificate(inspect: f => shown = f.Controls["txtItem"].Text);

            Assert.True(signer.SignDirectory2(dir, true));
            // One dialog serves the whole folder, and its item box shows the folder path.
            Assert.Equal(dir, shown);
            Assert.NotNull(Token(File.ReadAllBytes(a)));
            Assert.NotNull(Token(File.ReadAllBytes(b)));
            Assert.Equal("not a pdf", File.ReadAllText(Path.Combine(dir, "note.txt")));

            TestEnvironment.ChooseCertificate();
            Assert.True(signer.SignDirectory(dir));
            TestEnvironment.ChooseCertificate();
            Assert.True(signer.SignDirectoryTS(dir, TestEnvironment.Login, TestEnvironment.Password));
            // a was signed once by each of the three folder calls, so it now has 3 signatures.
            Assert.Equal(3, Signatures(a));
        }

        [Fact]
        public void EmptyOrMissingDirectoryGivesItsError()
        {
            string empty = TestFiles.Directory();

            // The folder calls throw instead of returning codes: an empty folder gives 6
            // (DirNoFiles) and a missing one gives 5 (DirNotFound).
            Assert.Equal(unchecked((int)0xA0000006), Assert.Throws<DirectorySignerException>(() => signer.SignDirectory2(empty, false)).HResult);
            Assert.Equal(unchecked((int)0xA0000005), Assert.Throws<DirectorySignerException>(() => signer.SignDirectory2(Path.Combine(empty, "none"), false)).HResult);
        }

        [Fact]
        public void SignBytes()
        {
            byte[] pdf = File.ReadAllBytes(TestFiles.MakePdf(dir, "a.pdf", "A"));
            Assert.Equal(0, signer.iSetPin(TestEnvironment.Serial, "1234"));

            byte[] signedOut;
            // All four calls sign the same input bytes, so each result holds exactly one
            // signature. Only the iSignBytes call with the timestamp flag set gets a token.
            Assert.Equal(0, signer.iSignBytes(pdf, out signedOut, true));
            byte[] signedObject = (byte[])signer.iSignBytesO(pdf, false);
            byte[] legacyOut;
            Assert.Equal(0, signer.SignBytes(pdf, out legacyOut));
            byte[] legacyObject = (byte[])signer.SignBytesO(pdf);

            Assert.Equal(1, Signatures(signedOut));
            Assert.NotNull(Token(signedOut));
            Assert.Equal(1, Signatures(signedObject));
            Assert.Null(Token(signedObject));
            Assert.Equal(1, Signatures(legacyOut));
            Assert.Equal(1, Signatures(legacyObject));
        }

        [Fact]
        public void SignBytesWithoutPinGivesTheCodeBack()
        {
            byte[] outBytes;

            // Without a PIN, iSignBytes returns 1 and leaves the out array null, and iSignBytesO
            // returns the same code boxed as an object.
            Assert.Equal(unchecked((int)0xA0000001), signer.iSignBytes(new byte[] { 1 }, out outBytes, false));
            Assert.Null(outBytes);
            Assert.Equal(unchecked((int)0xA0000001), signer.iSignBytesO(new byte[] { 1 }, false));
        }
    }
}
