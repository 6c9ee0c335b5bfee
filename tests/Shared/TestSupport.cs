using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XL2TelroNor.Tests
{
    /// <summary>
    /// What both parts' tests need around them: the repository, the test certificate in Mono's CurrentUser store and
    /// the TelroNor service stand-in on its port.
    /// </summary>
    internal static class TestSupport
    {
        public const string Login = "demo";
        public const string Password = "demo123";
        public const int ServicePort = 8090;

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
        /// Debug or Release, as the tests were built.
        /// </summary>
        public static string Configuration
        {
            get { return Path.GetFileName(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'))); }
        }

        public static string StandIn(string name)
        {
            return Path.Combine(RepoRoot, "stubs", name, "bin", Configuration, "net48", name + ".exe");
        }

        /// <summary>
        /// Imports tests/data/test.pfx as stubs/import-test-certificate.sh does, unless it is there; its serial number.
        /// </summary>
        public static string ImportCertificate()
        {
            string pfx = Path.Combine(RepoRoot, "tests", "data", "test.pfx");
            string serial = new X509Certificate2(pfx, "test").SerialNumber;
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            bool present = store.Certificates.Find(X509FindType.FindBySerialNumber, serial, false).Count > 0;
            store.Close();
            if (!present) Run("bash", Path.Combine(RepoRoot, "stubs", "import-test-certificate.sh"));
            return serial;
        }

        /// <summary>
        /// Starts the TelroNor service stand-in unless it is up; fresh: anew, without the documents it kept.
        /// </summary>
        public static void StartService(bool fresh)
        {
            string exe = StandIn("Gm24Service");
            if (fresh)
            {
                // only the stand-in that wrote its id beside it
                string dir = Path.GetDirectoryName(exe), pidFile = Path.Combine(dir, "Gm24Service.pid");
                string id = File.Exists(pidFile) ? File.ReadAllText(pidFile).Trim() : "";
                string cmdline = "/proc/" + id + "/cmdline";
                if (id != "" && File.Exists(cmdline) && File.ReadAllText(cmdline).Contains("Gm24Service.exe")) Run("kill", id);
                for (int i = 0; i < 50 && PortOpen(ServicePort); i++) System.Threading.Thread.Sleep(100);
                string documents = Path.Combine(dir, "documents");
                if (Directory.Exists(documents)) Directory.Delete(documents, true);
            }
            if (PortOpen(ServicePort)) return;
            // its output goes to a log beside it, so it outlives the test run without a pipe to write to
            Process.Start(new ProcessStartInfo("/bin/sh", "-c \"exec mono '" + exe + "' >> '" + exe + ".log' 2>&1\"") { UseShellExecute = false });
            for (int i = 0; i < 100 && !PortOpen(ServicePort); i++) System.Threading.Thread.Sleep(100);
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

        public static string Run(string file, string arguments)
        {
            Process p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    internal static class TestFiles
    {
        public static string Directory()
        {
            string dir = Path.Combine(Path.GetTempPath(), "xl2telronor-tests", Path.GetRandomFileName());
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
        private static readonly System.Collections.Generic.List<Timer> waiting = new System.Collections.Generic.List<Timer>();

        public static void OnNext(Func<Form, bool> match, Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && match(f))
                    {
                        Stop(timer);
                        answer(f);
                        return;
                    }
                }
            };
            waiting.Add(timer);
            timer.Start();
        }

        private static void Stop(Timer timer)
        {
            timer.Stop();
            timer.Dispose();
            waiting.Remove(timer);
        }

        /// <summary>
        /// Drops the answers a test left waiting for a window that never came, so that they answer no later test's.
        /// </summary>
        public static void Reset()
        {
            foreach (Timer timer in waiting.ToArray()) Stop(timer);
        }

        public static void Press(Func<Form, bool> match, string button)
        {
            OnNext(match, f =>
            {
                foreach (Control c in f.Controls)
                    if (c is Button && c.Text == button) ((Button)c).PerformClick();
            });
        }

        /// <summary>
        /// The next message box: its text goes to read, then the button is pressed.
        /// </summary>
        public static void Message(Action<string> read, string button = "OK")
        {
            OnNext(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                if (read != null) read((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                foreach (Control c in f.Controls)
                    if (c is Button && c.Text == button) ((Button)c).PerformClick();
            });
        }
    }
}
