using System;
using System.Windows.Forms;
using MelroRel.Forms;
using MelroRel.Models;

namespace MelroRel
{
    static class Program
    {
        /// <summary>
        /// XL2TelroNor [automatALL|automatSTATUS [data_start [data_end [ilosc [szablon]]]]]
        /// No argument opens the main menu; automatALL sends every waiting invoice (documents dated data_start..data_end,
        /// at most ilosc of them, with template szablon where given), automatSTATUS refreshes the statuses.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string tryb = args.Length > 0 ? args[0] : string.Empty;
            ArchiveInfo ai = null;
            if (tryb.Length > 0)
            {
                ai = new ArchiveInfo();
                ai.data_start = args.Length > 1 ? args[1] : string.Empty;
                ai.data_end = args.Length > 2 ? args[2] : string.Empty;
                ai.ilosc = args.Length > 3 ? Convert.ToInt32(args[3]) : 0;
                ai.szablon = args.Length > 4 ? args[4] : string.Empty;
            }

            IntroChooseModule menu = new IntroChooseModule(tryb, ai);
            // the unattended modes close the menu once their work is done
            if (!menu.IsDisposed) Application.Run(menu);
        }
    }
}
