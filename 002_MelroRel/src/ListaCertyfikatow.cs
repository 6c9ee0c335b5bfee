using System.Drawing;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using PELDARIX;

namespace MelroRel
{
    /// <summary>
    /// "Certyfikaty": the certificates the signer library can sign with (serial, subject, issuer, valid to, newest
    /// first); the one Setup.xml's CertSN names is marked.
    /// </summary>
    public partial class ListaCertyfikatow : MetroForm
    {
        public ListaCertyfikatow()
        {
            InitializeComponent();
            this.CenterToScreen();
        }

        private void ListaCertyfikatow_Load(object sender, System.EventArgs e)
        {
            DirectorySigner signer = new DirectorySigner();
            int rc = signer.iAuthenticate(Ustawienia.login, Ustawienia.haslo);
            object lista = rc == 1 ? signer.iGetCertificates() : rc;
            string[,] certyfikaty = lista as string[,];
            if (certyfikaty == null)
            {
                MetroMessageBox.Show(this, "Nie udało się pobrać listy certyfikatów (kod 0x" + ((int)lista).ToString("X8") + ").", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            for (int i = 0; i < certyfikaty.GetLength(0); i++)
            {
                bool wUzyciu = certyfikaty[i, 0].Equals(Ustawienia.certSN, System.StringComparison.OrdinalIgnoreCase);
                int row = gridCertyfikaty.Rows.Add(certyfikaty[i, 0], certyfikaty[i, 1], certyfikaty[i, 2], certyfikaty[i, 3], wUzyciu ? "TAK" : string.Empty);
                if (wUzyciu) gridCertyfikaty.Rows[row].DefaultCellStyle.Font = new Font(gridCertyfikaty.Font, FontStyle.Bold);
            }
        }
    }
}
