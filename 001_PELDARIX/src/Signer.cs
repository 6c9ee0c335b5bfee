/*
 * Provides the one-shot signing API: authenticate against the web service or go offline, hold a
 * serial number and PIN, sign a file, a byte array or a folder of PDFs, merge PDFs and list
 * certificates. The i-prefixed methods turn exceptions into codes through HRForException.
 * Authenticate, SignFile2 and SignDirectory2 return bool and let exceptions propagate. Obsolete
 * wrappers keep an older flow in which a stored gTimeStamp flag, set when the PIN is asked for,
 * decides timestamping. The expected order is authenticate, then set or ask for a PIN, then sign;
 * dialog settings stored here are applied to every PIN form.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;

namespace PELDARIX
{
    /// <summary>
    /// Keeps the session state (credentials, offline flag, PIN and serial number) between calls
    /// from the native side.
    /// </summary>
    internal class Signer
    {
        /* All exceptions are thrown to native class for translation to HRESULT */

        internal bool offline;

        /// <summary>
        /// Null means no PIN is held; iSetPin stores ASCII bytes, iAskForPin stores what the dialog
        /// returns.
        /// </summary>
        private byte[] pin;

        private string sn;

        private string gm24login;
        private string gm24password;

        /// <summary>
        /// Forces any failure to be nonzero: an exception whose HRESULT maps to 0 becomes -1, so a
        /// caller testing for 0 never mistakes it for success.
        /// </summary>
        public static int HRForException(Exception x)
        {
            int HR = Marshal.GetHRForException(x);
            if (HR == 0) return -1;
            return HR;
        }

        /// <summary>
        /// Writes the assembly name and version as the first trace line.
        /// </summary>
        public static void TraceOn()
        {
            Trace.TraceOn();
            Trace.Info("TRACE STARTED: {0} {1}", Name(), Version());
        }

        public static void TraceOff()
        {
            Trace.TraceOff();
        }

        /// <summary>
        /// Zero or null until SetFormProperties is called; passed as they are to each
        /// FormProperties dialog.
        /// </summary>
        private int formW;
        private int formH;
        private string formHeader;
        private string formTitle;
        private string formItem;
        private bool formHidePIN;

        public void SetFormItem(string item)
        {
            this.formItem = item;
        }

        public void SetFormProperties(int w, int h, string header, string title, string item)
        {
            this.formW = w;
            this.formH = h;
            this.formHeader = header;
            this.formTitle = title;
            this.formItem = item;
        }

        public void SetFormPINVisibility(bool visible)
        {
            // Stored inverted because the dialog takes a hide flag.
            this.formHidePIN = !visible;
        }

        /// <summary>
        /// Has no catch, so it always reports 0; only the trace wraps it.
        /// </summary>
        public int ClearPin()
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                pin = null;
                sn = null;
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// Checks only pin; sn is not tested.
        /// </summary>
        public int PinExists()
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                if (pin != null) ret = 1;
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// Read only by the obsolete methods. AskForPin clears it and AskForPinAndTimeAuthority
        /// sets it.
        /// </summary>
        private bool gTimeStamp;
        
        /// <summary>
        /// A refused login (Authenticate returns false) becomes AuthenticationFailed. A declined
        /// offline switch reaches the catch here as a WebException, so it too becomes a code.
        /// </summary>
        public int iAuthenticate(string login, string password)
        {
            int ret = 0;
            try
            {   
                Trace.Enter();
                if (Authenticate(login, password)) ret = 1;
                else throw new DirectorySignerException(DirectorySignerException.Cause.AuthenticationFailed);
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// Clears timestamping even when the dialog was cancelled or failed.
        /// </summary>
        [Obsolete("This method is obsolete; use iAuthenticate and iAskForPin instead")]
        public int AskForPin()
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                ret = iAskForPin();
                gTimeStamp = false;
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// Sets a PIN without a dialog. The old PIN is cleared first, so a failure such as a null
        /// newpin leaves none. Encoding.ASCII turns non-ASCII characters into '?'.
        /// </summary>
        public int iSetPin(string serialNumber, string newpin)
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();
                ClearPin();
                sn = serialNumber;
                pin = System.Text.Encoding.ASCII.GetBytes(newpin);
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// The PIN is cleared before the dialog, so cancelling leaves no PIN and returns 1.
        /// </summary>
        public int iAskForPin()
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();
                ClearPin();
                using (FormProperties p = new FormProperties(formW, formH, formHeader, formTitle, formItem, formHidePIN))
                {
                    if (p.ShowDialog() != DialogResult.OK)
                    {
                        return 1;
                    }
                    sn = p.SN;
                    pin = p.PIN;
                }
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// Returns the certificate table from Factory on success, or a boxed int code on failure.
        /// </summary>
        public object iGetCertificates()
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();
                return Factory.CertificateTable();
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// Builds one line per row with four tab-separated columns. Length counts every cell of the
        /// 2-D array, so 3 rows of 4 give 12, divided by 4 gives 3 rows.
        /// </summary>
        public object iGetCertificatesString()
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();

                string[,] cert = Factory.CertificateTable();
                StringBuilder sb = new StringBuilder();
                for (int pos = 0; pos < cert.Length/4; ++pos)
                {
                    sb.Append(cert[pos, 0]).Append('\t').Append(cert[pos, 1]).Append('\t').Append(cert[pos, 2]).Append('\t').AppendLine(cert[pos, 3]);
                }
                
                return sb.ToString();
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// Authenticates only when the login differs from the stored one, refuses in offline mode,
        /// then asks for the PIN. Timestamping is enabled even if the dialog is cancelled.
        /// </summary>
        [Obsolete("This method is obsolete; use iAuthenticate and iAskForPin instead")]
        public int AskForPinAndTimeAuthority(string login, string password)
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                CheckIfAuthenticated(login, password);
                CheckIfOnline();
                ret = iAskForPin();
                gTimeStamp = true;
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        [Obsolete("This method is obsolete; use iAuthenticate, iAskForPin and iSignDocument instead")]
        public int SignDocument(string file)
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                ret = iSignDocument(file, gTimeStamp);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// Signs with the stored serial number and PIN. The wait form is shown, and DoEvents lets
        /// it paint before the blocking Factory call.
        /// </summary>
        public int iSignDocument(string file, bool timestamp)
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();
                CheckIfOnline(timestamp);
                if (!System.IO.File.Exists(file)) throw new DirectorySignerException(DirectorySignerException.Cause.FileNotFound, file);
                // PIN presence is checked after the file and network checks, so a missing file is
                // reported first.
                if (PinExists() == 0) throw new DirectorySignerException(DirectorySignerException.Cause.NoPinSet);
                FormWait wait = new FormWait();
                try
                {
                    wait.Show();
                    Application.DoEvents();
                    string[] files = { file };
                    Factory.SignFiles(files, sn, pin, gm24login, gm24password, timestamp);
                }
                finally
                {
                    wait.Close();
                }
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        [Obsolete("This method is obsolete; use iAuthenticate, iAskForPin and iSignBytes instead")]
        public int SignBytes(byte[] inBytes, out byte[] outBytes)
        {
            int ret = 0;
            outBytes = null;
            try
            {
                Trace.Enter();
                ret = iSignBytes(inBytes, out outBytes, gTimeStamp);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// Same flow as iSignDocument for an in-memory document; inBytes is passed to Factory
        /// unchecked.
        /// </summary>
        public int iSignBytes(byte[] inBytes, out byte[] outBytes, bool timestamp)
        {
            int ret = 0;
            outBytes = null;
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();
                CheckIfOnline(timestamp);
                if (PinExists() == 0) throw new DirectorySignerException(DirectorySignerException.Cause.NoPinSet);
                FormWait wait = new FormWait();
                try
                {
                    wait.Show();
                    Application.DoEvents();
                    outBytes = Factory.SignBytes(inBytes, sn, pin, gm24login, gm24password, timestamp);
                }
                finally
                {
                    wait.Close();
                }
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        [Obsolete("This method is obsolete; use iAuthenticate, iAskForPin and iSignBytesO instead")]
        public object SignBytesO(byte[] inBytes)
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                byte[] outBytes;
                ret = iSignBytes(inBytes, out outBytes, gTimeStamp);
                // The caller gets the signed bytes on success or the int code otherwise, both as
                // object.
                if (ret == 0) return outBytes;
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        public object iSignBytesO(byte[] inBytes, bool timestamp)
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                byte[] outBytes;
                ret = iSignBytes(inBytes, out outBytes, timestamp);
                if (ret == 0) return outBytes;
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /* Security API */

        public bool Authenticate(string login, string password)
        {
            // Same validation and offline prompt as the queued API, but an empty reply returns
            // false instead of throwing. Any other exception, including a declined offline switch,
            // leaves the method.
            bool ok = false;
            try
            {
                Trace.Enter();
                gm24login = null;
                gm24password = null;
                offline = false;
                if (login == null || password == null || login == "" || login.Length > 50 || password.Length > 30) throw new DirectorySignerException(DirectorySignerException.Cause.InvalidLogPass);
                using (global::PELDARIX.PELDARIX.GM24IntegrationService client = new global::PELDARIX.PELDARIX.GM24IntegrationService())
                {
                    Trace.Info("client created");
                    client.Timeout = 5000;
                    Trace.Info("timeout {0}", client.Timeout);
                    string allowed = client.DirectorySignerLogin(login, password);
                    Trace.Info("allowed {0}", allowed);
                    if (allowed.Length > 0)
                    {
                        gm24login = login;
                        gm24password = password;
                        ok = true;
                    }

                }
            }
            catch (System.Net.WebException x)
            {
                if (MessageBox.Show("Brak połączenia do systemu mailhub.example. Czy chcesz pracować w trybie offline ?",
                        "Błąd połączenia",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes) // there is no connection to the service, can work offline
                {
                    Trace.Info("offline mode on");
                    // Offline counts as success even though no credentials are stored.
                    ok = offline = true;
                }
                else
                {
                    Trace.Error(x);
                    throw x; //rethrow net exception just to display information in web
                }
            }
            catch (Exception x)
            {
                Trace.Error(x);
                throw x;
            }
            finally
            {
                Trace.Exit(ok);
            }
            return ok;
        }

        private void CheckIfAuthenticated()
        {
            if (offline) return; // nothing to do in offline mode
            if (gm24login == null) throw new DirectorySignerException(DirectorySignerException.Cause.NotAuthenticated);
        }

        private void CheckIfAuthenticated(string login, string password)
        {
            // Only the login is compared with the stored one; a match skips the service call.
            // Offline mode has no stored login, so it always re-authenticates.
            if (gm24login != null && gm24login == login) return;
            if (!Authenticate(login, password)) throw new DirectorySignerException(DirectorySignerException.Cause.AuthenticationFailed);
        }

        private void CheckIfOnline()
        {
            // The no-argument form treats the request as timestamped, so offline mode always fails
            // here.
            CheckIfOnline(true);
        }

        private void CheckIfOnline(bool cond)
        {
            if (offline && cond) throw new DirectorySignerException(DirectorySignerException.Cause.NotOnline);
        }

        /* SINGLE FILE API */

        public bool SignFile2(string file, bool timestamp)
        {
            // Checks session and file, then opens a fresh PIN dialog for this file. The result is
            // false if the user cancels.
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();
                CheckIfOnline(timestamp);
                if (!System.IO.File.Exists(file)) throw new DirectorySignerException(DirectorySignerException.Cause.FileNotFound, file);
                string[] files = { file };
                // A null directory tells Sign to show the single file in the dialog.
                return Sign(null, files, timestamp);
            }
            catch (Exception x)
            {
                Trace.Error(x);
                throw x;
            }
            finally
            {
                Trace.Exit();
            }
        }

        [Obsolete("This method is obsolete; use Authenticate and SignFile2 instead")]
        public bool SignFile(string file)
        {
            try
            {
                Trace.Enter();
                // Calls SignFile2 without timestamping.
                return SignFile2(file, false); // false to maintain old interface
            }
            finally
            {
                Trace.Exit();
            }
        }

        [Obsolete("This method is obsolete; use Authenticate and SignFile2 instead")]
        public bool SignFileTS(string file, string login, string password)
        {
            try
            {
                Trace.Enter();
                try
                {
                    // Authenticates with the given credentials before signing with a timestamp; a
                    // refusal is traced and rethrown.
                    CheckIfAuthenticated(login, password);
                }
                catch (Exception x)
                {
                    Trace.Error(x);
                    throw x;
                }
                return SignFile2(file, true);
            }
            finally
            {
                Trace.Exit();
            }
        }

        /// <summary>
        /// Always asks for a PIN through the dialog and ignores any stored pin. The dialog shows
        /// either the file or the directory, and all files are signed in one Factory.SignFiles
        /// call.
        /// </summary>
        private bool Sign(string directory, string[] files, bool ts)
        {
            using (FormProperties form = new FormProperties(formW, formH, formHeader, formTitle, formItem, formHidePIN))
            {
                if (directory == null) { form.File = files[0]; } else { form.Directory = directory; }
                if (form.ShowDialog() != DialogResult.OK) return false;

                FormWait wait = new FormWait();
                try
                {
                    wait.Show();
                    Application.DoEvents();
                    Factory.SignFiles(files, form.SN, form.PIN, gm24login, gm24password, ts);
                }
                finally
                {
                    wait.Close();
                }
                return true;
            }
        }

        /// <summary>
        /// Same checks as MergePDFs in the queued API, reported as a code instead of an exception.
        /// </summary>
        public int iMergePDFs(string file1, string file2, string output)
        {
            int ret = 0;
            try
            {
                Trace.Enter();

                if (!System.IO.File.Exists(file1)) throw new DirectorySignerException(DirectorySignerException.Cause.FileNotFound, file1);
     
                if (!System.IO.File.Exists(file2)) throw new DirectorySignerException(DirectorySignerException.Cause.FileNotFound, file2);

                string[] files = { file1, file2 };
                Factory.MergeFiles(files, output);
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /* DIRECTORY API */
    
        public bool SignDirectory2(string directory, bool timestamp)
        {
            // Signs the PDFs found directly in the folder (subfolders are not searched). An
            // existing folder without them raises DirNoFiles.
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();
                CheckIfOnline(timestamp);
                if (!Directory.Exists(directory)) throw new DirectorySignerException(DirectorySignerException.Cause.DirNotFound, directory);
                // With a three-letter extension, Directory.GetFiles also matches longer extensions
                // that begin with pdf.
                string[] files = Directory.GetFiles(directory, "*.pdf");
                if (files.Length == 0) throw new DirectorySignerException(DirectorySignerException.Cause.DirNoFiles, directory);
                return Sign(directory, files, timestamp);
            }
            catch (Exception x)
            {
                Trace.Error(x);
                throw x;
            }
            finally
            {
                Trace.Exit();
            }
        }

        [Obsolete("This method is obsolete; use Authenticate and SignDirectory2 instead")]
        public bool SignDirectory(string directory)
        {
            try
            {
                Trace.Enter();
                // Calls SignDirectory2 without timestamping.
                return SignDirectory2(directory, false); // false to maintain old interface
            }
            finally
            {
                Trace.Exit();
            }
        }

        [Obsolete("This method is obsolete; use Authenticate and SignDirectory2 instead")]
        public bool SignDirectoryTS(string directory, string login, string password)
        {
            try
            {
                Trace.Enter();
                try
                {
                    // Authenticates with the given credentials, then signs the folder with a
                    // timestamp.
                    CheckIfAuthenticated(login, password);
                }
                catch (Exception x)
                {
                    Trace.Error(x);
                    throw x;
                }
                return SignDirectory2(directory, true);
            }
            finally
            {
                Trace.Exit();
            }
        }

        /* Helpers */

        public static string Name()
        {
            try
            {
                // The name comes from the assembly's CodeBase without its extension; any failure
                // returns a fixed marker string instead of throwing.
                string codeBase = System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase;
                return Path.GetFileNameWithoutExtension(codeBase);
            }
            catch (Exception)
            {
                return "Name_Exception";
            }
        }

        public static string Version()
        {
            try
            {
                // Returns the assembly version, or a fixed marker string if reading it throws.
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            catch (Exception)
            {
                return "Version_Exception";
            }
        }

    }
}
