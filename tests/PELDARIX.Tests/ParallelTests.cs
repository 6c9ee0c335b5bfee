/*
 * Exercises queued signing in the parallel signer classes. Each test logs in and chooses a
 * certificate with a PIN, then adds files or byte arrays to the queue, each tagged with a caller
 * id. After closing the queue it reads results back in queue order and calls iSignWaitForFinish.
 * The tests show which codes come back for missing input, a closed queue, a missing login or PIN,
 * and a failed item. They also show that DirectoryStaticParallelSigner instances share one queue.
 */
using System.IO;
using System.Windows.Forms;
using XL2TelroNor.Tests;
using Xunit;

namespace PELDARIX.Tests
{
    /// <summary>
    /// Queued signing on the worker thread, through both COM classes.
    /// </summary>
    public class ParallelTests
    {
        /// <summary>
        /// xUnit creates a new class instance per test, so each test gets its own
        /// TestFiles.Directory() result.
        /// </summary>
        private readonly string dir = TestFiles.Directory();

        public ParallelTests()
        {
            TestEnvironment.EnsureReady();
        }

        [Fact]
        public void QueuedFilesAndBytesComeBackInOrder()
        {
            DirectoryParallelSigner signer = new DirectoryParallelSigner();
            string a = TestFiles.MakePdf(dir, "a.pdf", "A");
            string b = TestFiles.MakePdf(dir, "b.pdf", "B");
            byte[] c = File.ReadAllBytes(TestFiles.MakePdf(dir, "c.pdf", "C"));
            Assert.Equal(1, signer.iAuthenticate(TestEnvironment.Login, TestEnvironment.Password));
            TestEnvironment.ChooseCertificate();
            Assert.Equal(0, signer.iAskForPin());

            Assert.Equal(0, signer.iSignDocumentAddToQueue(a, true, 11));
            Assert.Equal(0, signer.iSignDocumentAddToQueue(b, false, 12));
            // A missing file is refused when it is added, with 3; null bytes are refused with 15
            // (NoFileData). Neither item is queued, so neither comes back later.
            Assert.Equal(unchecked((int)0xA0000003), signer.iSignDocumentAddToQueue(Path.Combine(dir, "none.pdf"), false, 13));
            Assert.Equal(unchecked((int)0xA000000F), signer.iSignDocumentBytesAddToQueue(null, false, 14));
            Assert.Equal(0, signer.iSignDocumentCloseQueue());
            // Once the queue is closed, any further addition gets 14 (QueueClosed).
            Assert.Equal(unchecked((int)0xA000000E), signer.iSignDocumentAddToQueue(a, false, 15));

            string file;
            long userid;
            // Results come back in the order they were queued, each with the id it was added with:
            // a with 11, then b with 12.
            Assert.Equal(0, signer.iSignedDocumentGetFromQueue(out file, out userid));
            Assert.Equal(a + "|11", file + "|" + userid);
            // The string form packs the result as "code|file|id".
            Assert.Equal("0|" + b + "|12", signer.sSignedDocumentGetFromQueue());
            // When no queued item is left, the string form returns code 1 with an empty path and
            // id 0.
            Assert.Equal("1||0", signer.sSignedDocumentGetFromQueue());
            Assert.Equal(0, signer.iSignWaitForFinish());
            // a was queued with the timestamp flag set and now carries a timestamp token; b was
            // queued without it and has one verifying signature.
            Assert.NotNull(SignTests.Token(File.ReadAllBytes(a)));
            Assert.Equal(1, SignTests.Signatures(b));

            // The certificate dialog is answered and the PIN asked for again before the second
            // batch.
            TestEnvironment.ChooseCertificate();
            Assert.Equal(0, signer.iAskForPin());
            Assert.Equal(0, signer.iSignDocumentBytesAddToQueue(c, true, 21));
            Assert.Equal(0, signer.iSignDocumentCloseQueue());
            byte[] signedC;
            // Bytes come back through the out parameter together with the id they were queued
            // with, 21.
            Assert.Equal(0, signer.iSignedDocumentBytesGetFromQueue(out signedC, out userid));
            Assert.Equal(21, userid);
            Assert.NotNull(SignTests.Token(signedC));
            Assert.Equal(0, signer.iSignWaitForFinish());
        }

        [Fact]
        public void FailingItemIsReportedWithItsUserId()
        {
            DirectoryParallelSigner signer = new DirectoryParallelSigner();
            Assert.Equal(1, signer.iAuthenticate(TestEnvironment.Login, TestEnvironment.Password));
            TestEnvironment.ChooseCertificate();
            Assert.Equal(0, signer.iAskForPin());

            // Three bytes that are not a PDF are still accepted when queued, with 0. The failure
            // only shows up when the result is fetched.
            Assert.Equal(0, signer.iSignDocumentBytesAddToQueue(new byte[] { 1, 2, 3 }, false, 31));
            Assert.Equal(0, signer.iSignDocumentCloseQueue());
            byte[] signedBytes;
            long userid;
            int rc = signer.iSignedDocumentBytesGetFromQueue(out signedBytes, out userid);

            Assert.NotEqual(0, rc);
            // iSignWaitForFinish returns the same nonzero code as the failed fetch.
            Assert.Equal(rc, signer.iSignWaitForFinish());
        }

        [Fact]
        public void QueueNeedsLoginAndPin()
        {
            DirectoryParallelSigner signer = new DirectoryParallelSigner();
            string a = TestFiles.MakePdf(dir, "a.pdf", "A");

            // The order of checks is visible here. Before login an addition gets 8; after login
            // without a PIN it gets 1 (NoPinSet).
            Assert.Equal(unchecked((int)0xA0000008), signer.iSignDocumentAddToQueue(a, false, 1));
            Assert.Equal(1, signer.iAuthenticate(TestEnvironment.Login, TestEnvironment.Password));
            Assert.Equal(unchecked((int)0xA0000001), signer.iSignDocumentAddToQueue(a, false, 1));
            // Cancelling the PIN dialog makes iAskForPin return 1, and closing the queue then
            // still gets 1.
            Dialogs.OnNext(f => f is FormProperties, f => ((Button)f.Controls["btnCancel"]).PerformClick());
            Assert.Equal(1, signer.iAskForPin());
            Assert.Equal(unchecked((int)0xA0000001), signer.iSignDocumentCloseQueue());
        }

        [Fact]
        public void AbortAndClearStopTheWorker()
        {
            DirectoryParallelSigner signer = new DirectoryParallelSigner();
            string a = TestFiles.MakePdf(dir, "a.pdf", "A");
            Assert.Equal(1, signer.iAuthenticate(TestEnvironment.Login, TestEnvironment.Password));
            TestEnvironment.ChooseCertificate();
            Assert.Equal(0, signer.iAskForPin());

            // After iSignAbort, additions get 1, not 8: the abort drops the PIN but keeps the
            // login.
            Assert.Equal(0, signer.iSignAbort());
            Assert.Equal(unchecked((int)0xA0000001), signer.iSignDocumentAddToQueue(a, false, 1));

            TestEnvironment.ChooseCertificate();
            Assert.Equal(0, signer.iAskForPin());
            // After iClear, additions get 8: the clear drops the login as well.
            Assert.Equal(0, signer.iClear());
            Assert.Equal(unchecked((int)0xA0000008), signer.iSignDocumentAddToQueue(a, false, 1));
        }

        [Fact]
        public void StaticSignerSharesOneQueue()
        {
            // two COM instances, one signer behind them
            DirectoryStaticParallelSigner first = new DirectoryStaticParallelSigner();
            DirectoryStaticParallelSigner second = new DirectoryStaticParallelSigner();
            string a = TestFiles.MakePdf(dir, "a.pdf", "A");
            Assert.Equal(1, first.iAuthenticate(TestEnvironment.Login, TestEnvironment.Password));
            TestEnvironment.ChooseCertificate();
            Assert.Equal(0, first.iAskForPin());

            // first fills the queue while second closes it and reads the result.
            Assert.Equal(0, first.iSignDocumentAddToQueue(a, true, 41));
            Assert.Equal(0, second.iSignDocumentCloseQueue());
            Assert.Equal("0|" + a + "|41", second.sSignedDocumentGetFromQueue());
            Assert.Equal(0, second.iSignWaitForFinish());
            Assert.NotNull(SignTests.Token(File.ReadAllBytes(a)));
            Assert.Equal(0, second.iClear());
            // iClear through second logs out first too, so first now gets 8.
            Assert.Equal(unchecked((int)0xA0000008), first.iSignDocumentAddToQueue(a, false, 42));
        }
    }
}
