using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELDARIX.Tests
{
    /// <summary>
    /// What the signer's tests need around them: the test certificate in Mono's CurrentUser store and the
    /// TelroNor service stand-in on its port (started from the build output when it is not up yet).
    /// </summary>
    internal static class TestEnvironment
    {
        public const string Login = "demo";
        public const string Password = "demo123";
        public const int ServicePort = 8090;

        private static bool ready;
        private static string serial;

        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "XL2TelroNor.slnx"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        /// <summary>
        /// Serial number of the test certificate, as the library lists it.
        /// </summary>
        public static string Serial
        {
            get { EnsureReady(); return serial; }
        }

        public static void EnsureReady()
        {
            if (ready) return;
            ImportCertificate();
            StartService();
            ready = true;
        }

        private static void ImportCertificate()
        {
            // The library opens the default store ("MY"); certmgr writes to "My"; on Linux the names differ in case.
            string certs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "certs");
            Directory.CreateDirectory(Path.Combine(certs, "My"));
            if (!Directory.Exists(Path.Combine(certs, "MY"))) Run("ln", "-s My " + Path.Combine(certs, "MY"));

            X509Certificate2 test = new X509Certificate2(Path.Combine(RepoRoot, "tests", "data", "test.pfx"), "test");
            serial = test.SerialNumber;
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            bool present = store.Certificates.Find(X509FindType.FindBySerialNumber, serial, false).Count > 0;
            store.Close();
            if (!present) Run("certmgr", "-add -c -p test My " + Path.Combine(RepoRoot, "tests", "data", "test.pfx"));
        }

        private static void StartService()
        {
            if (PortOpen(ServicePort)) return;
            string exe = Path.Combine(RepoRoot, "stubs", "Gm24Service", "bin", Configuration, "net48", "Gm24Service.exe");
            // its output goes to a log beside it, so it outlives the test run without a pipe to write to
            Process service = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"exec mono '" + exe + "' >> '" + exe + ".log' 2>&1\"") { UseShellExecute = false });
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { service.Kill(); } catch { } };
            for (int i = 0; i < 100 && !PortOpen(ServicePort); i++) System.Threading.Thread.Sleep(100);
        }

        private static string Configuration
        {
            get { return Path.GetFileName(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'))); }
        }

        public static bool PortOpen(int port)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect("127.0.0.1", port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static void Run(string file, string arguments)
        {
            Process p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
        }
    }

    internal static class TestFiles
    {
        public static string Directory()
        {
            string dir = Path.Combine(Path.GetTempPath(), "peldarix-tests", Path.GetRandomFileName());
            System.IO.Directory.CreateDirectory(dir);
            return dir;
        }

        public static string MakePdf(string dir, string name, params string[] pages)
        {
            string path = Path.Combine(dir, name);
            using (FileStream fs = File.Create(path))
            {
                Document document = new Document();
                PdfWriter.GetInstance(document, fs);
                document.Open();
                foreach (string page in pages)
                {
                    document.NewPage();
                    document.Add(new Paragraph(page));
                }
                document.Close();
            }
            return path;
        }
    }

    /// <summary>
    /// Answers a modal window from inside its own message loop, the way a user would.
    /// </summary>
    internal static class Dialogs
    {
        public static void OnNext(Func<Form, bool> match, Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && match(f))
                    {
                        timer.Stop();
                        timer.Dispose();
                        answer(f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Picks the test certificate in the PIN dialog, types the PIN and presses OK.
        /// </summary>
        public static void ChooseCertificate(string pin = "1234", Action<Form> inspect = null)
        {
            OnNext(f => f is FormProperties, f =>
            {
                if (inspect != null) inspect(f);
                ComboBox certificates = (ComboBox)f.Controls["cmbCertificates"];
                for (int i = 0; i < certificates.Items.Count; i++)
                    if (certificates.Items[i].ToString().Contains(TestEnvironment.Serial)) certificates.SelectedIndex = i;
                f.Controls["txtPin"].Text = pin;
                ((Button)f.Controls["btnOK"]).PerformClick();
            });
        }

        public static void Press(Func<Form, bool> match, string button)
        {
            OnNext(match, f =>
            {
                foreach (Control c in f.Controls)
                    if (c is Button && c.Text == button) ((Button)c).PerformClick();
            });
        }
    }
}
