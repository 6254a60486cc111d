/*
 * Wraps the value side of a property-value pair and turns it into query fragments. GetIdQuery
 * builds the id clause, and IsAttachmentSize normalizes a size with an optional unit into bytes.
 * The remaining checks and trims classify operators and @ or dash characters for callers that
 * decide how to treat the value.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm
{
    internal class TermValue : SearchTermBase<TermValue>
    {
        public void RemoveStartingAtCharacter()
        {
            mString = mString.TrimStart('@');
        }

        public void RemoveEndingAtCharacter()
        {
            mString = mString.TrimEnd('@');
        }

        public string GetIdQuery()
        {
            // A leading NOT keyword or minus gives a negated id clause, so "not abc" gives
            // "-id:(abc)".
            if (mString.ToLower().StartsWith("not "))
            {
                return $"-id:({mString.Substring(4).Trim()})";
            }
            if (mString.ToLower().StartsWith("-"))
            {
                return $"-id:({mString.Substring(1).Trim()})";
            }
            // The GUID check ignores surrounding spaces and quotes. A non-GUID without " OR " gets
            // a trailing wildcard, so "ab12" gives "id:ab12*", while a full GUID or an OR list is
            // matched exactly.
            bool wasParsed = Guid.TryParse(mString.Trim().TrimStart('"').TrimEnd('"'), out var _);

            return !wasParsed && !mString.Contains(" OR ")
                ? $"id:{mString}*"
                : $"id:{mString}";
        }

        public bool EndsWithOr()
        {
            return mString.EndsWith(" OR");
        }

        public bool IsAndOperator()
        {
            return mString.ToLower() == "and";
        }

        public bool IsOrOperator()
        {
            return mString.ToLower() == "or";
        }

        public bool IsNotOperator()
        {
            return mString.ToLower() == "not" || mString.ToLower() == "-";
        }

        public bool ContainsDotCharacter()
        {
            return mString.Contains(".");
        }

        public bool ContainsDashCharacter()
        {
            return mString.Contains("-");
        }

        public bool ContainsAtCharacter()
        {
            return mString.Contains("@");
        }

        public bool StartsWithAtCharacter()
        {
            return mString.StartsWith("@");
        }

        public bool EndsWithAtCharacter()
        {
            return mString.EndsWith("@");
        }

        public bool EndsWithNumericChar()
        {
            // Needs a non-empty string. Only the last character is parsed, so "x9" is true.
            return int.TryParse(mString[mString.Length - 1].ToString(), out _);
        }

        public bool StartsWithComparisonOperator()
        {
            return mString.StartsWith(">") || mString.StartsWith("<");
        }

        public TermValue AppendNotOperator()
        {
            return new TermValue { mString = $"-{mString}" };
        }

        public TermValue[] SplitByPropertyValueSplitChar()
        {
            return SplitByChar(KeyValueSplitChar);
        }

        public bool IsAttachmentSize(out TermValue attachmentSize)
        {
            // Assigned first so the out value holds the unchanged term on every false return.
            attachmentSize = this;

            // Matches an optional comparison operator, digits, and an optional b, kb or mb unit,
            // with spaces allowed between and around them.
            const string pattern = @"^(>|>=|<|<=)?\s*(\d+)\s*(b|kb|mb)?\s*$";
            Match match = Regex.Match(mString, pattern, RegexOptions.IgnoreCase);

            if (!match.Success)
            {
                return false;
            }

            if (!long.TryParse(match.Groups[2].Value, out long match2))
            {
                return false;
            }

            // Keeps the operator, drops spaces and the unit, and scales by powers of 1000. For
            // example, "> 5 kb" gives ">5000", "2mb" gives "2000000", and "7 b" or "7" gives "7".
            var stringBuilder = new StringBuilder(match.Groups[1].Value);
            switch (match.Groups[3].Value.ToLower())
            {
                case "kb":
                    stringBuilder.Append(1000 * match2);
                    break;

                case "mb":
                    stringBuilder.Append(1000 * 1000 * match2);
                    break;

                default:
                    stringBuilder.Append(match2);
                    break;
            }

            attachmentSize = (TermValue)stringBuilder.ToString();

            return true;
        }
    }
}
