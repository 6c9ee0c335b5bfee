using System;
using System.Windows.Forms;
using XL2TelroNor.Tests;

namespace PELDARIX.Tests
{
    /// <summary>
    /// The signer's tests: the test certificate and the TelroNor service stand-in, logged in as its demo user.
    /// </summary>
    internal static class TestEnvironment
    {
        public const string Login = TestSupport.Login;
        public const string Password = TestSupport.Password;

        private static string serial;

        /// <summary>
        /// Serial number of the test certificate, as the library lists it.
        /// </summary>
        public static string Serial
        {
            get { EnsureReady(); return serial; }
        }

        public static void EnsureReady()
        {
            Dialogs.Reset();
            if (serial != null) return;
            serial = TestSupport.ImportCertificate();
            TestSupport.StartService(false);
        }

        /// <summary>
        /// Picks the test certificate in the PIN dialog, types the PIN and presses OK.
        /// </summary>
        public static void ChooseCertificate(string pin = "1234", Action<Form> inspect = null)
        {
            Dialogs.OnNext(f => f is FormProperties, f =>
            {
                if (inspect != null) inspect(f);
                ComboBox certificates = (ComboBox)f.Controls["cmbCertificates"];
                for (int i = 0; i < certificates.Items.Count; i++)
                    if (certificates.Items[i].ToString().Contains(Serial)) certificates.SelectedIndex = i;
                f.Controls["txtPin"].Text = pin;
                ((Button)f.Controls["btnOK"]).PerformClick();
            });
        }
    }
}
