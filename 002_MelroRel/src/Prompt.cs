namespace MelroRel
{
    static class Prompt
    {
        /// <summary>
        /// Whether an XL document type is an advance-payment invoice (FSZ, 2039): its lines come from the order it pays.
        /// </summary>
        public static bool CzyZaliczkowa(string gidtyp)
        {
            return gidtyp == "2039";
        }
    }
}
