namespace MelroRel
{
    /// <summary>
    /// A row of cdn.PS_GP_Konfig_szablonow; the yes/no flags are held as text, as in WydrukKonfig.
    /// </summary>
    class SzablonKonfig
    {
        public string nazwa_szablonu;
        public string wartosc_szablonu;
        public string nazwa_atrybutu;
        public string gidtyp;
        public string czyDuplikat;
        public string czyKoncowa;
        public string czyElektroniczna;
    }

    /// <summary>
    /// What a document is sent as: electronic ("1") or paper ("0"), its TelroNor template and its XL printout.
    /// </summary>
    class TypFaktury
    {
        public string czyElektroniczna;
        public string szablon;
        public Wydruk wydruk;
    }
}
