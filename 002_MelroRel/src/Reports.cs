using System;
using System.Data.SqlClient;
using MetroFramework.Forms;

namespace MelroRel
{
    /// <summary>
    /// "Raporty wysyłek": the answer of each send (cdn.PS_GP_Raporty) with the document's delivery status, newest
    /// first, for the dates picked.
    /// </summary>
    public partial class Reports : MetroForm
    {
        private readonly Grid grid = new Grid();

        public Reports()
        {
            InitializeComponent();
            this.CenterToScreen();
            dtOd.Value = DateTime.Today.AddMonths(-1);
            dtDo.Value = DateTime.Today;
            grid.SetColumnRaport(gridRaporty);
        }

        private void Reports_Load(object sender, EventArgs e)
        {
            Pokaz();
        }

        private void btnPokaz_Click(object sender, EventArgs e)
        {
            Pokaz();
        }

        private void Pokaz()
        {
            gridRaporty.DataSource = GlownaForma.Dane(@"SELECT r.aut_id, r.aut_faktura, r.aut_data, r.aut_szablon, r.aut_message,
                    CASE WHEN r.aut_typ = 'nota' THEN nu.nu_status2 ELSE dw.dw_status2 END AS dw_status2
                FROM CDN.PS_GP_Raporty r
                    LEFT JOIN CDN.PS_GP_Do_wyslania dw ON dw.dw_id = r.aut_dwid
                    LEFT JOIN CDN.PS_GP_NotyUpomnienia nu ON nu.nu_id = r.aut_dwid
                WHERE r.aut_data >= @od AND r.aut_data < @do
                ORDER BY r.aut_data DESC, r.aut_id DESC",
                new SqlParameter("@od", dtOd.Value.Date), new SqlParameter("@do", dtDo.Value.Date.AddDays(1)));
        }
    }
}
