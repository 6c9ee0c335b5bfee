/*
 * Exposes a single Signer to COM and forwards each call to it unchanged. Three generations of the
 * interface sit side by side: form and PIN settings, i-prefixed methods that return int codes, and
 * older methods that return bool. The obsolete methods stay callable but name their replacements.
 * Results and any exceptions come straight from Signer. Version and tracing use static Signer
 * members that are independent of this object's signer.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;

namespace PELDARIX
{
    // Exposed com interface

    [Guid(ClassId),
    ClassInterface(ClassInterfaceType.AutoDual),
    ComVisible(true),
    ProgId("PELDARIX.DirectorySigner")]
    public class DirectorySigner
    {
        /// <summary>
        /// Fixed COM class identifier for this type. It must differ from the other exposed classes
        /// and stay stable for clients that are already registered.
        /// </summary>
        internal const string ClassId = "16FDB63C-14AE-437B-8EA9-39118D6C19C0";

        /// <summary>
        /// Each COM object owns its own Signer, so settings passed through one object, such as the
        /// form properties, apply only to that object's signer.
        /// </summary>
        private Signer signer = new Signer();

        public DirectorySigner()
        {

        }

        //------------------------ 4.XX version

        public void SetFormItem(string item)
        {
            signer.SetFormItem(item);
        }

        /// <summary>
        /// The width, height and texts pass through unchecked; any limits on them are up to Signer.
        /// </summary>
        public void SetFormProperties(int w, int h, string header, string title, string item)
        {
            signer.SetFormProperties(w, h, header, title, item);
        }

        public void SetFormPINVisibility(bool visible)
        {
            signer.SetFormPINVisibility(visible);
        }

        public int ClearPin()
        {
            return signer.ClearPin();
        }
        public int PinExists()
        {
            return signer.PinExists();
        }

        //------------------------ ARChiwa 5.01 version

        //////////////////
        // v5.01        //
        //////////////////

        public int iAuthenticate(string login, string password)
        {
            return signer.iAuthenticate(login, password);
        }

        public int iSetPin(string serialNumber, string pin)
        {
            return signer.iSetPin(serialNumber, pin);
        }

        public int iAskForPin()
        {
            return signer.iAskForPin();
        }

        /// <summary>
        /// Returned as object, so COM callers receive a variant; its actual contents are whatever
        /// Signer.iGetCertificates builds.
        /// </summary>
        public object iGetCertificates()
        {
            return signer.iGetCertificates();
        }

        public object iGetCertificatesString()
        {
            return signer.iGetCertificatesString();
        }

        /// <summary>
        /// The attribute only makes .NET compilers warn. COM callers can still invoke the method
        /// exactly as before.
        /// </summary>
        [Obsolete("This method is obsolete; use iAuthenticate and iAskForPin instead")]
        public int AskForPin()
        {
            return signer.AskForPin();
        }

        [Obsolete("This method is obsolete; use iAuthenticate and iAskForPin instead")]
        public int AskForPinAndTimeAuthority(string login, string password)
        {
            return signer.AskForPinAndTimeAuthority(login, password);
        }

        public int iSignDocument(string file, bool timestamp)
        {
            return signer.iSignDocument(file, timestamp);
        }

        [Obsolete("This method is obsolete; use iAuthenticate, iAskForPin and iSignDocument instead")]
        public int SignDocument(string file)
        {
            return signer.SignDocument(file);
        }

        /// <summary>
        /// The signed bytes come back through an out parameter. iSignBytesO below returns its
        /// result as an object instead, for callers that handle variants more easily than out
        /// parameters.
        /// </summary>
        public int iSignBytes(byte[] inBytes, out byte[] outBytes, bool timestamp)
        {
            return signer.iSignBytes(inBytes, out outBytes, timestamp);
        }

        [Obsolete("This method is obsolete; use iAuthenticate, iAskForPin and iSignBytes instead")]
        public int SignBytes(byte[] inBytes, out byte[] outBytes)
        {
            return signer.SignBytes(inBytes, out outBytes);
        }

        public object iSignBytesO(byte[] inBytes, bool timestamp)
        {
            return signer.iSignBytesO(inBytes, timestamp);
        }

        [Obsolete("This method is obsolete; use iAuthenticate, iAskForPin and iSignBytesO instead")]
        public object SignBytesO(byte[] inBytes)
        {
            return signer.SignBytesO(inBytes);
        }

        //------------------------ Archiwa 3.9 version

        public bool Authenticate(string login, string password)
        {
            // Older style: success is reported as a bool, with no code telling which failure
            // occurred.
            return signer.Authenticate(login, password);
        }

        public bool SignFile2(string file, bool timestamp)
        {
            return signer.SignFile2(file, timestamp);
        }

        [Obsolete("This method is obsolete; use Authenticate and SignFile2 instead")]
        public bool SignFile(string file)
        {
            return signer.SignFile(file);
        }

        [Obsolete("This method is obsolete; use Authenticate and SignFile2 instead")]
        public bool SignFileTS(string file, string login, string password)
        {
            return signer.SignFileTS(file, login, password);
        }

        /// <summary>
        /// The directory path goes to Signer as given; any existence or emptiness checks happen
        /// there.
        /// </summary>
        public bool SignDirectory2(string directory, bool timestamp)
        {
            return signer.SignDirectory2(directory, timestamp);
        }

        [Obsolete("This method is obsolete; use Authenticate and SignDirectory2 instead")]
        public bool SignDirectory(string directory)
        {
           return signer.SignDirectory(directory);
        }

        [Obsolete("This method is obsolete; use Authenticate and SignDirectory2 instead")]
        public bool SignDirectoryTS(string directory, string login, string password)
        {
           return signer.SignDirectoryTS(directory, login, password);
        }

        //------------------------------------------

        public int iMergePDFs(string file1, string file2, string output)
        {
            // Merging takes no login or PIN arguments here, yet it still runs through this
            // object's signer.
            return signer.iMergePDFs(file1, file2, output);
        }

        public string GetVersion()
        {
            return Signer.Version();
        }


        public static string Version()
        {
            return Signer.Version();
        }

        /// <summary>
        /// This is a static Signer call, so turning tracing on here is not limited to this object's
        /// signer.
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
