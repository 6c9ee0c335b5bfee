using System.Drawing;
using System.Windows.Forms;

namespace PELDARIX
{
    /// <summary>
    /// The small "please wait" window shown while documents are signed.
    /// </summary>
    internal class FormWait : Form
    {
        private Label lblWait;

        public FormWait()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblWait = new Label();
            this.SuspendLayout();
            // 
            // lblWait
            // 
            this.lblWait.Dock = DockStyle.Fill;
            this.lblWait.Name = "lblWait";
            this.lblWait.Text = "Trwa podpisywanie dokumentów, proszę czekać...";
            this.lblWait.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FormWait
            // 
            this.ClientSize = new Size(320, 80);
            this.ControlBox = false;
            this.Controls.Add(this.lblWait);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormWait";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PELDARIX";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
