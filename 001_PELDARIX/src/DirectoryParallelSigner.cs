/*
 * Exposes a ParallelSigner to COM through an object that owns its own instance, forwarding each
 * call unchanged and returning its int result code. Documents can be queued by path or as bytes,
 * and signed results read back as a path or as bytes, through ParallelSigner overloads. Version
 * and tracing call static Signer members, so they do not go through this object's signer.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;

namespace PELDARIX
{
    // Exposed com interface / non - static instance of class

    [Guid(ClassId),
    ClassInterface(ClassInterfaceType.AutoDual),
    ComVisible(true),
    ProgId("PELDARIX.DirectoryParallelSigner")]
    public class DirectoryParallelSigner
    {
        /// <summary>
        /// Fixed COM class identifier for this type. It must stay distinct from the other exposed
        /// classes, and must stay stable so that registered clients keep working.
        /// </summary>
        internal const string ClassId = "16FDB63C-14AE-437B-8EA9-39118D6C19C2";

        /// <summary>
        /// Each COM object creates its own ParallelSigner, so state built up through one object is
        /// separate from any other object's.
        /// </summary>
        private ParallelSigner signer = new ParallelSigner();

        public DirectoryParallelSigner()
        {

        }

        public int iAuthenticate(string login, string password)
        {
            return signer.iAuthenticate(login, password);
        }

        public int iClear()
        {
            return signer.iClear();
        }

        public int iAskForPin()
        {
            return signer.iAsk4Pin();
        }

        public int iSignDocumentAddToQueue(string file, bool timestamp, long userid)
        {
            return signer.iSignDocumentAdd2Queue(file, timestamp, userid);
        }

        public int iSignDocumentBytesAddToQueue(byte[] file, bool timestamp, long userid)
        {
            return signer.iSignDocumentAdd2Queue(file, timestamp, userid);
        }

        public int iSignDocumentCloseQueue()
        {
            return signer.iSignDocumentCloseQueue();
        }

        public int iSignedDocumentGetFromQueue(out string file, out long userid)
        {
            return signer.iSignedDocumentGetFromQueue(out file, out userid);
        }

        public string sSignedDocumentGetFromQueue()
        {
            string file;
            long userid;

            int rc = signer.iSignedDocumentGetFromQueue(out file, out userid);

            if (file == null)
                file = "";

            // Packs the code, path and user id into one string, so a caller needs no out
            // parameters. With rc 0, file "a.pdf" and userid 7 the result is "0|a.pdf|7"; a null
            // file gives "0||7".
            return rc + "|" + file + "|" + userid;
        }

        public int iSignedDocumentBytesGetFromQueue(out byte[] file, out long userid)
        {
            return signer.iSignedDocumentGetFromQueue(out file, out userid);
        }

        public int iSignWaitForFinish()
        {
            return signer.iSignWait4Finish();
        }

        public int iSignAbort()
        {
            return signer.iSignAbort();
        }

        public int MergePDFs(string file1, string file2, string output)
        {
            return signer.MergePDFs(file1, file2, output);
        }

        public string GetVersion()
        {
            return Signer.Version();
        }


        /// <summary>
        /// Static counterpart of GetVersion, so .NET code can read the version without creating an
        /// instance.
        /// </summary>
        public static string Version()
        {
            return Signer.Version();
        }

        /// <summary>
        /// This is a static Signer call, so the switch is not limited to this object's signer.
        /// </summary>
        public void TraceOn()
        {
            Signer.TraceOn();
        }

        public void TraceOff()
        {
            Signer.TraceOff();
        }
    }
}
