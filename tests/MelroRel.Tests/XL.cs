using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using XL2TelroNor.Tests;
using Xunit;

namespace MelroRel.Tests
{
    /// <summary>
    /// The program's tests run against the stand-ins: the XL database made anew (stubs/SqlServer/setup.sh, once a
    /// run, with the documents' PDFs in a folder of the run's own, the program's folder to the code), the TelroNor
    /// service stand-in started anew, and the settings loaded by Ustawienia.loadSettings from a copy of the sample
    /// Setup.xml.
    /// </summary>
    internal static class XL
    {
        public static string AppDir { get; private set; }

        public static string Sample
        {
            get { return Path.Combine(TestSupport.RepoRoot, "002_MelroRel", "src", "Setup.xml"); }
        }

        public static void EnsureReady()
        {
            if (AppDir == null)
            {
                TestSupport.ImportCertificate();
                TestSupport.StartService(true);
                string dir = TestFiles.Directory() + "/";
                string output = TestSupport.Run("bash", Path.Combine(TestSupport.RepoRoot, "stubs", "SqlServer", "setup.sh") + " " + dir);
                Assert.True(File.Exists(dir + "faktury/101.pdf"), output);
                File.Copy(Sample, dir + "Setup.xml");
                AppDir = dir;
            }
            Dialogs.Reset();
            GlownaForma.automatALL = false;
            GlownaForma.ai = null;
            LoadSettings(AppDir + "Setup.xml");
        }

        /// <summary>
        /// loadSettings reads Setup.xml beside the program; under the test host that is the host's folder, so the
        /// file's name is given from there. The documents' folder is the run's own.
        /// </summary>
        public static void LoadSettings(string setupXml)
        {
            int depth = Application.StartupPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length;
            Ustawienia.setupXML = string.Concat(Enumerable.Repeat("..\\", depth)) + setupXml.TrimStart('/').Replace('/', '\\');
            Ustawienia.loadSettings("");
            Ustawienia.appPath = AppDir;
        }

        public static DataTable Query(string sql, params object[] args)
        {
            using (SqlConnection connection = new SqlConnection(Ustawienia.connectionString))
            {
                SqlCommand cmd = new SqlCommand(sql, connection);
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                DataTable table = new DataTable();
                new SqlDataAdapter(cmd).Fill(table);
                return table;
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            DataTable table = Query(sql, args);
            return table.Rows.Count == 0 ? null : table.Rows[0][0];
        }

        /// <summary>
        /// Empties the program's queues and what hangs on them, for a test that starts from XL's documents alone.
        /// </summary>
        public static void ClearQueues()
        {
            Query(@"DELETE FROM CDN.PS_GP_Do_wyslania; DELETE FROM CDN.PS_GP_NotyUpomnienia; DELETE FROM CDN.PS_GP_Statusy;
                DELETE FROM CDN.PS_GP_Raporty; DELETE FROM CDN.PS_GP_Logi; SELECT 1");
        }

        /// <summary>
        /// The documents the service stand-in has received so far.
        /// </summary>
        public static int ReceivedCount()
        {
            string index = Path.Combine(Path.GetDirectoryName(TestSupport.StandIn("Gm24Service")), "documents", "index.txt");
            return File.Exists(index) ? File.ReadAllLines(index).Length : 0;
        }

        /// <summary>
        /// The envelopes the service stand-in received after the first `after`, by their Identyfikator.
        /// </summary>
        public static Dictionary<string, XmlDocument> Received(int after)
        {
            string dir = Path.Combine(Path.GetDirectoryName(TestSupport.StandIn("Gm24Service")), "documents");
            Dictionary<string, XmlDocument> received = new Dictionary<string, XmlDocument>();
            foreach (string line in File.ReadAllLines(Path.Combine(dir, "index.txt")).Skip(after))
            {
                XmlDocument envelope = new XmlDocument();
                envelope.Load(Path.Combine(dir, line.Split(';')[0] + ".xml"));
                received[line.Split(';')[2]] = envelope;
            }
            return received;
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Clicks a button, on its tab as the user would.
        /// </summary>
        public static void Click(Control form, string button)
        {
            Button b = Find<Button>(form, button);
            ShowTab(b);
            b.PerformClick();
        }

        /// <summary>
        /// Each control, on its tab as the user sees it, lies within the page and clear of the page's grid.
        /// </summary>
        public static void AssertOnPage(Control form, params string[] names)
        {
            foreach (string name in names)
            {
                Control control = Find<Control>(form, name);
                ShowTab(control);
                Control page = control.Parent, grid = page.Controls.OfType<DataGridView>().Single();
                Assert.True(page.ClientRectangle.Contains(control.Bounds), name + " " + control.Bounds + " is off its page " + page.ClientRectangle);
                Assert.False(control.Bounds.IntersectsWith(grid.Bounds), name + " " + control.Bounds + " is under the grid " + grid.Bounds);
            }
        }

        private static void ShowTab(Control control)
        {
            TabPage tab = control.Parent as TabPage;
            if (tab != null) ((TabControl)tab.Parent).SelectedTab = tab;
        }

        /// <summary>
        /// Clicks a button that shows a message box, answers it; its text.
        /// </summary>
        public static string Press(Control form, string button, string answer = "OK")
        {
            string message = null;
            Dialogs.Message(m => message = m, answer);
            Click(form, button);
            return message;
        }

        /// <summary>
        /// A grid of the form, its tab shown.
        /// </summary>
        public static MetroFramework.Controls.MetroGrid Grid(Control form, string name)
        {
            MetroFramework.Controls.MetroGrid grid = Find<MetroFramework.Controls.MetroGrid>(form, name);
            ShowTab(grid);
            return grid;
        }

        /// <summary>
        /// Ticks the rows of a grid whose column holds one of the values.
        /// </summary>
        public static void Tick(DataGridView grid, string column, params string[] values)
        {
            foreach (DataGridViewRow row in grid.Rows)
                if (values.Contains(Convert.ToString(row.Cells[column].Value))) row.Cells["Zaznacz"].Value = 1;
        }

        public static List<string> Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
        }

        public static string Text(XmlNode node, string path)
        {
            XmlNode n = node.SelectSingleNode(path);
            return n == null ? null : n.InnerText;
        }

        public static int Today
        {
            get { return Ustawienia.DateTimeToClaTms(DateTime.Today); }
        }
    }
}
