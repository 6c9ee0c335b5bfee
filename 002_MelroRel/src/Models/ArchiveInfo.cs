/*
 * Plain settable data holder with two string bounds, an integer and a string; it does no
 * validation.
 */
namespace MelroRel.Models
{
    public class ArchiveInfo
    {
        public string data_start { get; set; }
        public string data_end { get; set; }
        public int ilosc { get; set; }
        public string szablon { get; set; }
    }
}
