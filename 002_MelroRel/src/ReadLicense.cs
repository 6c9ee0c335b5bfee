using System;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;

namespace MelroRel
{
    /// <summary>
    /// The newest terms of use from the licence host ("id;text"), shown for the user to accept; shown by
    /// IntroChooseModule while they are not accepted.
    /// </summary>
    public partial class ReadLicense : MetroForm
    {
        private string licID = string.Empty;

        public ReadLicense()
        {
            InitializeComponent();
            this.CenterToScreen();
        }

        private void ReadLicense_Load(object sender, EventArgs e)
        {
            string regulamin = Ustawienia.pobierzNajnowszyRegulamin();
            int i = regulamin.IndexOf(';');
            if (i >= 0) licID = regulamin.Substring(0, i);
            txtRegulamin.Text = regulamin.Substring(i + 1);
        }

        private void btnAkceptuj_Click(object sender, EventArgs e)
        {
            if (Ustawienia.akceptujNajnowszyRegulamin(licID))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MetroMessageBox.Show(this, "Nie udało się zaakceptować regulaminu.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
