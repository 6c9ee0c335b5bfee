namespace MelroRel
{
    /// <summary>
    /// One line of an invoice as the data XML lists it, with the order it came from; every field is text.
    /// </summary>
    class Pozycja
    {
        public string lp;
        public string twrnazwa;
        public string twrkod;
        public string ilosc;
        public string jm;
        public string waluta;
        public string podatekstawka;
        public string podatekwartosc;
        public string netto;
        public string zam_gid;
        public string zam_lp;
        public string zam_data;
    }
}
