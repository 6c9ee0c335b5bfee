/*
 * Internal settable data holder pairing three string fields with one Wydruk reference, which may
 * be null.
 */
namespace MelroRel.Models
{
    internal class Nota
    {
        public string gidNumer { get; set; }
        public string gidTyp { get; set; }
        public string numer { get; set; }
        public Wydruk wydruk { get; set; }
    }
}
