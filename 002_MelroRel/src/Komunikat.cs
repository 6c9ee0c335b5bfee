/*
 * Shows a small centered MetroForm message window, with naglowek in the top label and text below.
 */
using System.Windows.Forms;

namespace MelroRel
{
    public partial class Komunikat : MetroFramework.Forms.MetroForm
    {
        public Komunikat(string text, string naglowek = "INFORMACJA")
        {
            InitializeComponent();
            this.CenterToScreen();
            Info.Text = naglowek;
            Infobox.Text = text;
        }
    }
}
