using System.Text;

namespace MelroRel.Tools
{
    public static class StringExtensions
    {
        /// <summary>
        /// Drops the characters XML 1.0 does not allow (control characters other than tab, CR and LF, lone
        /// surrogates, U+FFFE and U+FFFF); everything else stays as it is.
        /// </summary>
        public static string RemoveInvalidXMLCharacters(this string text)
        {
            if (text == null) return null;
            StringBuilder sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    sb.Append(c).Append(text[++i]);
                }
                else if (c == '\t' || c == '\n' || c == '\r' || (c >= 0x20 && c <= 0xD7FF) || (c >= 0xE000 && c <= 0xFFFD))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
