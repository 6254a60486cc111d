/*
 * Turns header text into a list of name/value tokens, and handles extended parameters whose names
 * end in '*' and carry a charset, a language and percent-encoded bytes, as well as parameters
 * split across several tokens with a "*0" marker. SplitPairs makes three passes over one list. A
 * character scanner cuts pairs at '=' and the separator. A merge pass folds continuation parts
 * into their head token and trims the markers. A decode pass turns each extended token's value
 * into text. ContainsName and GetPairValue then search the finished list by name, and the first
 * match wins.
 */
using System;

namespace SqlFunctions
{
    internal sealed class CookieToken
    {
        private string name = "";
        private string value = "";
        private string charset;
        private string language;
        private bool isExtended = false;
        /// <summary>
        /// Returns chars from start up to but not including end. It first trims whitespace at both
        /// ends if asked, then drops one leading and one trailing double quote if present. For
        /// example, `  "abc" ` with both flags set gives abc. A single lone quote is removed only
        /// once, because the second check needs start &lt; end.
        /// </summary>
        private static string ExtractToken(char[] chars, int start, int end, bool trim, bool unquote)
        {
            string result;
            if (trim)
            {
                while (start < chars.Length && Char.IsWhiteSpace(chars[start]))
                {
                    start++;
                }

                while (end > start && Char.IsWhiteSpace(chars[end - 1]))
                {
                    end--;
                }
            }

            if (unquote)
            {
                if (start < end && chars[start] == '\"')
                {
                    start++;
                }

                if (start < end && chars[end - 1] == '\"')
                {
                    end--;
                }
            }

            result = new string(chars, start, end - start);
            return result;
        }

        public static ObjectList2 ParseCookies(string text)
        {
            ObjectList2 result = SplitPairs(text, ';');
            return result;
        }

        /// <summary>
        /// Walks the bytes of text and feeds each to the decoder that was given charset. When a
        /// byte is '%', it is replaced by what PercentDecoder.sl returns for the position after it,
        /// and the two following bytes are skipped. So a three-byte sequence like %41 adds a single
        /// byte.
        /// </summary>
        private static string DecodeValue(string text, string charset, string language)
        {
            byte[] bytes = ByteArrayUtils.on(text);
            CertificateOidMatcher decoded = new CertificateOidMatcher();
            decoded.oY(charset);
            int offset = 0;
            while (offset < bytes.Length)
            {
                byte current = bytes[offset++];
                if (current == '%')
                {
                    current = PercentDecoder.sl(bytes, offset);
                    offset += 2;
                }

                decoded.oT(current);
            }

            string result = decoded.fE();
            return result;
        }

        /// <summary>
        /// State 0 collects a name up to '=', and state 1 collects a value up to the separator. A
        /// ';' seen in state 0 drops any name text so far, so a segment without '=' produces no
        /// token. Quotes toggle inQuotes so a separator inside them is kept. For example, a=1;
        /// b="x;y" split on ';' gives a=1 and b=x;y.
        /// </summary>
        public static ObjectList2 SplitPairs(string text, char separator)
        {
            ObjectList2 pairs = new ObjectList2();
            int state = 0;
            int start = 0;
            int position = 0;
            string pairName = "";
            string pairValue = "";
            bool inQuotes = false;
            char[] chars = new char[0];
            char current;
            string prefix;
            string tokenCharset;
            string tokenLanguage;
            CookieToken first;
            int index;
            CookieToken token;
            int partIndex;
            int firstQuote;
            int secondQuote;
            ObjectList2 result;
            // Null or empty text leaves chars empty, so the scan is skipped and an empty list is
            // returned.
            if (text != null && (text.Length > 0))
            {
                chars = text.ToCharArray();
            }
            start = position = 0;
            while (position < chars.Length)
            {
                current = chars[position];
                switch (state)
                {
                    case 0:
                        if (current == ';')
                        {
                            start = position + 1;
                        }
                        else if (current == '=')
                        {
                            pairName = ExtractToken(chars, start, position, true, false);
                            start = position + 1;
                            state = 1;
                        }

                        break;
                    case 1:
                        // Quotes only flip the flag and stay in the text until ExtractToken strips
                        // the outer pair.
                        if (current == '"')
                        {
                            inQuotes = !inQuotes;
                        }
                        else if (current == separator && !inQuotes)
                        {
                            pairValue = ExtractToken(chars, start, position, true, true);
                            pairs.AddItem(new CookieToken(pairName, pairValue));
                            start = position + 1;
                            state = 0;
                        }

                        break;
                }

                position++;
            }

            // A value that runs to the end of the text without a closing separator is still added.
            if (state == 1)
            {
                pairValue = ExtractToken(chars, start, position, true, true);
                pairs.AddItem(new CookieToken(pairName, pairValue));
            }

            prefix = "";
            tokenCharset = "";
            tokenLanguage = "";
            first = null;
            index = 0;
            // Merge pass. When a name holds "*0" after its first character, the token becomes the
            // head of a continued parameter, and a prefix and a shorter name are cut from the name
            // at the marker. While a head is active, each later token without "*0" either starts
            // with that prefix, in which case its value is appended to the head and the token is
            // removed, or it ends the group.
            while (index < pairs.CountItems())
            {
                token = (CookieToken)pairs.ItemAt(index);
                pairName = token.GetName();
                pairValue = token.GetValue();
                partIndex = pairName.IndexOf("*0");
                if (partIndex > 0)
                {
                    prefix = ByteArrayUtils.lE(pairName, 0, partIndex + 1);
                    first = token;
                    token.SetName(ByteArrayUtils.lE(pairName, 0, partIndex));
                }

                // A trailing '*' marks an extended value. The name loses the '*' unless the "*0"
                // branch already renamed it. If the value holds two single quotes and the first is
                // past position 0, charset and language are taken from around them and the value
                // is cut to the text after the second quote.
                if (pairName.EndsWith("*"))
                {
                    if (partIndex < 0)
                    {
                        token.SetName(ByteArrayUtils.lE(pairName, 0, pairName.Length - 1));
                    }

                    firstQuote = pairValue.IndexOf('\'', 0);
                    secondQuote = pairValue.IndexOf('\'', firstQuote + 1);
                    if (firstQuote > 0 && (secondQuote > firstQuote))
                    {
                        tokenCharset = ByteArrayUtils.lE(pairValue, 0, firstQuote);
                        tokenLanguage = ByteArrayUtils.lE(pairValue, firstQuote + 1, secondQuote);
                        pairValue = ByteArrayUtils.sw(pairValue, secondQuote + 1);
                        token.charset = tokenCharset;
                        token.language = tokenLanguage;
                    }

                    token.isExtended = true;
                    token.SetValue(pairValue);
                }

                if (first != null && partIndex < 0)
                {
                    if (pairName.StartsWith(prefix))
                    {
                        first.SetValue(first.GetValue() + pairValue);
                        pairs.RemoveAtIndex(index);
                    }
                    else
                    {
                        first = null;
                        prefix = "";
                    }

                    // Stepping back before the increment revisits the same slot. After a removal,
                    // that slot holds the next token. After a group ends, the same token is looked
                    // at again with first cleared.
                    index -= 1;
                }

                index++;
            }

            // Decoding runs only after merging, so a continued parameter's joined value is decoded
            // once, as a whole, with the head token's charset.
            index = 0;
            while (index < pairs.CountItems())
            {
                token = (CookieToken)pairs.ItemAt(index);
                if (token.isExtended)
                {
                    token.Decode();
                }

                index++;
            }

            result = pairs;
            return result;
        }

        /// <summary>
        /// Linear scan using MatchesName, stopping at the first hit. The cookie's own name/value
        /// token is included in the search.
        /// </summary>
        public static bool ContainsName(ObjectList2 pairs, string pairName)
        {
            int index = 0;
            while (index < pairs.CountItems())
            {
                CookieToken token = (CookieToken)pairs.ItemAt(index);
                if (token.MatchesName(pairName))
                {
                    return true;
                }

                index++;
            }

            return false;
        }

        /// <summary>
        /// Same scan as ContainsName. When nothing matches it returns "", so a missing pair and an
        /// empty value look the same to callers.
        /// </summary>
        public static string GetPairValue(ObjectList2 pairs, string pairName)
        {
            int index = 0;
            while (index < pairs.CountItems())
            {
                CookieToken token = (CookieToken)pairs.ItemAt(index);
                if (token.MatchesName(pairName))
                {
                    return token.GetValue();
                }

                index++;
            }

            return "";
        }

        public CookieToken(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public void SetName(string newName)
        {
            this.name = newName;
        }

        public string GetName()
        {
            string result = name;
            return result;
        }

        public void SetValue(string newValue)
        {
            value = newValue;
        }

        public string GetValue()
        {
            string result = value;
            return result;
        }

        public bool MatchesName(string other)
        {
            bool result = ByteArrayUtils.sa(other, this.name);
            return result;
        }

        public override string ToString()
        {
            // Always quotes the value, for example a="1".
            string result = name + "=\"" + value + "\"";
            return result;
        }

        /// <summary>
        /// isExtended stays true after decoding, so a second call would decode the already decoded
        /// text again. SplitPairs calls it once per extended token.
        /// </summary>
        private void Decode()
        {
            if (!isExtended)
            {
                return;
            }

            value = DecodeValue(value, charset, language);
        }
    }
}
