/*
 * Exposes ParallelSigner to COM like the per-instance wrapper, but every object of this class
 * forwards to one ParallelSigner held in a static field. Whatever one object sets up is seen by
 * every other object in the same AppDomain, and calls from several objects act on that same
 * signer. Version is an instance method here, and no merge method is offered.
 */
using System;
using System.Runtime.InteropServices;

namespace PELDARIX
{
    // Exposed com interface / static instance of class

    [Guid(ClassId),
    ClassInterface(ClassInterfaceType.AutoDual),
    ComVisible(true),
    ProgId("PELDARIX.DirectoryStaticParallelSigner")]
    public class DirectoryStaticParallelSigner
    {
        internal const string ClassId = "16FDB63C-14AE-437B-8EA9-39118D6C19C3";

        /// <summary>
        /// Created once when the type initializes and shared for the life of the AppDomain; objects
        /// created later reuse it.
        /// </summary>
        static private ParallelSigner signer = new ParallelSigner();

        public DirectoryStaticParallelSigner()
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

        /// <summary>
        /// Packs the code, path and user id into one string using the same format as the
        /// per-instance wrapper.
        /// </summary>
        public string sSignedDocumentGetFromQueue()
        {
            string file;
            long userid;

            int rc = signer.iSignedDocumentGetFromQueue(out file, out userid);

            if (file == null)
                file = "";

            // With rc 0, file "b.pdf" and userid 12 the result is "0|b.pdf|12"; a null file gives
            // "0||12".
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


        /// <summary>
        /// Not static, unlike in the other wrappers, so reading the version requires an instance.
        /// </summary>
        public string Version()
        {
            return Signer.Version();
        }

        public void TraceOn()
        {
            Signer.TraceOn();
        }

        public void TraceOff()
        {
            // This is a static Signer call, so switching tracing off affects more than the shared
            // signer behind this class.
            Signer.TraceOff();
        }
    }
}
