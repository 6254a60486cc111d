using System.Text;

namespace TinyMCESpell
{
    /// <summary>
    /// Phonetic keys for the spell checker: SpellChecker.PhoneticCode groups dictionary words and
    /// misspellings by the Metaphone key of a word, so words that sound alike are offered as
    /// suggestions.
    /// </summary>
    public static class Linguistics
    {
        /// <summary>
        /// The Metaphone key of a word, in upper case, with '0' for "th". Letters other than A to Z
        /// are skipped; a word without letters gives "".
        /// </summary>
        public static string Metaphone(string word)
        {
            var letters = new StringBuilder();
            foreach (char c in (word ?? "").ToUpperInvariant())
            {
                if (c >= 'A' && c <= 'Z')
                    letters.Append(c);
            }
            string w = letters.ToString();
            if (w.Length == 0)
                return "";

            // Silent first letters, and X at the start sounding as S.
            if (w.StartsWith("AE") || w.StartsWith("GN") || w.StartsWith("KN") || w.StartsWith("PN") || w.StartsWith("WR"))
                w = w.Substring(1);
            else if (w[0] == 'X')
                w = "S" + w.Substring(1);
            else if (w.StartsWith("WH"))
                w = "W" + w.Substring(2);

            var key = new StringBuilder();
            int last = w.Length - 1;
            for (int i = 0; i < w.Length; i++)
            {
                char c = w[i];
                char prev = i > 0 ? w[i - 1] : '\0';
                char next = i < last ? w[i + 1] : '\0';
                char after = i < last - 1 ? w[i + 2] : '\0';

                // Doubled letters count once, except C.
                if (c == prev && c != 'C')
                    continue;

                switch (c)
                {
                    case 'A':
                    case 'E':
                    case 'I':
                    case 'O':
                    case 'U':
                        if (i == 0)
                            key.Append(c);
                        break;
                    case 'B':
                        if (!(i == last && prev == 'M'))
                            key.Append('B');
                        break;
                    case 'C':
                        if (next == 'I' && after == 'A')
                            key.Append('X');
                        else if (next == 'H')
                            key.Append(prev == 'S' ? 'K' : 'X');
                        else if (next == 'I' || next == 'E' || next == 'Y')
                        {
                            if (prev != 'S')
                                key.Append('S');
                        }
                        else
                            key.Append('K');
                        break;
                    case 'D':
                        if (next == 'G' && (after == 'E' || after == 'Y' || after == 'I'))
                            key.Append('J');
                        else
                            key.Append('T');
                        break;
                    case 'G':
                        if (next == 'H' && !(i + 2 > last || IsVowel(after)))
                            break;
                        if (next == 'N' && (i + 1 == last || (i + 3 == last && after == 'E' && w[i + 3] == 'D')))
                            break;
                        if ((next == 'I' || next == 'E' || next == 'Y') && prev != 'G')
                            key.Append('J');
                        else
                            key.Append('K');
                        break;
                    case 'H':
                        if (IsVowel(next) && !"CGPST".Contains(prev.ToString()))
                            key.Append('H');
                        break;
                    case 'K':
                        if (prev != 'C')
                            key.Append('K');
                        break;
                    case 'P':
                        key.Append(next == 'H' ? 'F' : 'P');
                        break;
                    case 'Q':
                        key.Append('K');
                        break;
                    case 'S':
                        if (next == 'H' || (next == 'I' && (after == 'O' || after == 'A')))
                            key.Append('X');
                        else
                            key.Append('S');
                        break;
                    case 'T':
                        if (next == 'I' && (after == 'O' || after == 'A'))
                            key.Append('X');
                        else if (next == 'H')
                            key.Append('0');
                        else if (!(next == 'C' && after == 'H'))
                            key.Append('T');
                        break;
                    case 'V':
                        key.Append('F');
                        break;
                    case 'W':
                    case 'Y':
                        if (IsVowel(next))
                            key.Append(c);
                        break;
                    case 'X':
                        key.Append("KS");
                        break;
                    case 'Z':
                        key.Append('S');
                        break;
                    default:
                        // F, J, L, M, N, R sound as written.
                        key.Append(c);
                        break;
                }
            }
            return key.ToString();
        }

        private static bool IsVowel(char c)
        {
            return c == 'A' || c == 'E' || c == 'I' || c == 'O' || c == 'U';
        }
    }
}
