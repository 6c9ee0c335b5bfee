using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELDARIX
{
    /// <summary>
    /// The PIN dialog: the user picks a certificate from the store and types its PIN. Header,
    /// title, item text and size come from SetFormProperties/SetFormItem; zero or null keeps the
    /// default. The PIN entry is hidden by the HidePIN config flag or by SetFormPINVisibility(false).
    /// </summary>
    internal partial class FormProperties : Form
    {
        private string[,] certificates;

        public FormProperties() : this(0, 0, null, null, null, false)
        {
        }

        public FormProperties(int w, int h, string header, string title, string item, bool hidePIN)
        {
            InitializeComponent();
            if (w > 0 && h > 0) this.ClientSize = new Size(w, h);
            if (!string.IsNullOrEmpty(header)) lblHeader.Text = header;
            if (!string.IsNullOrEmpty(title)) this.Text = title;
            if (!string.IsNullOrEmpty(item)) txtItem.Text = item;

            bool pinVisible = !(hidePIN || DirectorySignerConfig.HidePIN);
            lblPin.Visible = pinVisible;
            txtPin.Visible = pinVisible;

            // rows of serial, subject, issuer, valid-to, newest first
            certificates = Factory.CertificateTable();
            for (int row = 0; row < certificates.GetLength(0); row++)
                cmbCertificates.Items.Add(certificates[row, 1] + " (" + certificates[row, 0] + ", " + certificates[row, 3] + ")");
            if (cmbCertificates.Items.Count > 0) cmbCertificates.SelectedIndex = 0;
            btnOK.Enabled = cmbCertificates.Items.Count > 0;
        }

        /// <summary>
        /// The file being signed, shown in the item line.
        /// </summary>
        public string File
        {
            get { return txtItem.Text; }
            set { lblItem.Text = "Plik:"; txtItem.Text = value; }
        }

        /// <summary>
        /// The folder being signed, shown in the item line.
        /// </summary>
        public string Directory
        {
            get { return txtItem.Text; }
            set { lblItem.Text = "Katalog:"; txtItem.Text = value; }
        }

        /// <summary>
        /// Serial number of the chosen certificate.
        /// </summary>
        public string SN
        {
            get { return cmbCertificates.SelectedIndex < 0 ? null : certificates[cmbCertificates.SelectedIndex, 0]; }
        }

        /// <summary>
        /// The PIN typed, as ASCII bytes.
        /// </summary>
        public byte[] PIN
        {
            get { return System.Text.Encoding.ASCII.GetBytes(txtPin.Text); }
        }
    }
}
