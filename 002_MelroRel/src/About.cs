using System;
using System.Diagnostics;
using System.Reflection;
using MetroFramework.Forms;
using PELDARIX;

namespace MelroRel
{
    /// <summary>
    /// "O programie": the program's name and version, and the signer library's version.
    /// </summary>
    public partial class About : MetroForm
    {
        public About()
        {
            InitializeComponent();
            this.CenterToScreen();
            string[] wersja = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion.Split('.');
            lblWersja.Text = "Wersja " + wersja[0] + "." + wersja[1] + "." + wersja[2];
            lblPodpis.Text = "Biblioteka podpisu PELDARIX " + DirectorySigner.Version();
        }

        private void btnZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
