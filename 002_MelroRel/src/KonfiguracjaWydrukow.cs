using System.Data;

namespace MelroRel
{
    /// <summary>
    /// "Wydruki": the XL printout of each document kind (cdn.PS_GP_Konfig_wydrukow), as source/printout/format;
    /// the same screen as "Szablony" on the printout configuration.
    /// </summary>
    public partial class KonfiguracjaWydrukow : KonfiguracjaSzablonow
    {
        public KonfiguracjaWydrukow()
        {
            InitializeComponent();
        }

        protected override void UstawKolumny()
        {
            grid.SetColumnWydruk(gridKonfig);
        }

        protected override DataTable Wczytaj()
        {
            return GlownaForma.Dane("SELECT * FROM CDN.PS_GP_Konfig_wydrukow ORDER BY w_gidtyp_dok, w_duplikat, w_koncowa, w_typ_dok, w_korekta");
        }

        protected override int Dodaj(string atrybut, string nazwa, string wartosc, string gidtyp, string duplikat, string koncowa, string korekta, string elektroniczna)
        {
            return Ustawienia.dodajWydruk(atrybut, nazwa, wartosc, gidtyp, duplikat, koncowa, korekta, elektroniczna);
        }

        protected override int Zmien(string id, string atrybut, string nazwa, string wartosc, string gidtyp, string duplikat, string koncowa, string elektroniczna, string korekta)
        {
            return Ustawienia.zmienDaneWydruku(id, atrybut, nazwa, wartosc, gidtyp, duplikat, koncowa, elektroniczna, korekta);
        }

        protected override int Usun(string id)
        {
            return Ustawienia.usunKonfiguracjeWydruku(id);
        }
    }
}
