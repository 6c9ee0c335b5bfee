/*
 * Two plain data holders: one keeps three integer print values, the other keeps seven string
 * settings describing a printout.
 */
namespace MelroRel
{
    class Wydruk
    {
        public int zrodlo;
        public int wydruk;
        public int format;
    }
    class WydrukKonfig
    {
        public string nazwa_wydruku;
        public string wartosc_wydruku;
        public string nazwa_atrybutu;
        public string gidtyp;
        public string czyDuplikat;
        public string czyKoncowa;
        public string czyElektroniczna;
    }
}
