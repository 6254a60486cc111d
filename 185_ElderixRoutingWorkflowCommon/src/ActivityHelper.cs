/*
 * Fills call-variable placeholders in activity text with values from a media record, producing an
 * actual text and a masked text side by side. The ReplaceCallVariablesWithValues overloads all
 * lead to the five-argument version. That version first rewrites dial-pad column comparisons, then
 * replaces <<name>> tokens, then builds a parameter table that
 * ReplaceSQLVariableParametersWithValues uses to fill @parameters. Other helpers match dialed
 * digits against comma lists, numeric ranges and wildcard patterns, and build dial-pad LIKE or
 * LDAP filters from the shared DialpadCharMapping table. They also validate e-mail and SMS
 * recipient lists, resolve configuration entities by variable type and compute estimated wait
 * times.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.Routing.Workflow.Common;
using Microsoft.Security.Application;
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Elderix.Routing.Workflow.Common
{
    /// <summary>
    /// Holds no state besides DialpadCharMapping, which its methods only read; every member is
    /// static.
    /// </summary>
    public static class ActivityHelper
    {
        /// <summary>The dial pad character mapping</summary>
        private static string[] DialpadCharMapping = new string[] { "0", "1", "abc2", "def3", "ghi4", "jkl5", "mno6", "pqrs7", "tuv8", "wxyz9" };

        /// <summary>Replaces the call variables with values.</summary>
        /// <remarks>
        /// Replaces the variable with the according values apropriately and masked values as well.
        /// </remarks>
        public static Variable.CallVariableDisplay ReplaceCallVariablesWithValues(string aRawString, Media.IMediaRecord aMediaRecord)
        {
            // Passes no parameter map, so only <<name>> tokens are replaced; supportLike and
            // replaceQuote reach true through the overload chain.
            return ReplaceCallVariablesWithValues(aRawString, aMediaRecord, null);
        }

        /// <summary>Replaces the call variables with values.</summary>
        /// <remarks>
        /// Replaces the variable with the according values apropriately and masked values as well and
        /// up to to 3 parameters. this should be use only for SQL activity statements
        /// </remarks>
        public static Variable.CallVariableDisplay ReplaceCallVariablesWithValues(string aRawString, Media.IMediaRecord aMediaRecord, BindingList<VariableColumnMapping> parameterCallVariableValueMap)
        {
            // Defaults supportLike to true, so dial-pad comparisons become SQL LIKE clauses rather
            // than LDAP-style filter expressions.
            return ReplaceCallVariablesWithValues(aRawString, aMediaRecord, parameterCallVariableValueMap, true);
        }

        /// <summary>Replaces the call variables with values.</summary>
        /// <remarks>
        /// Replaces the variable with the according values apropriately and masked values as well and
        /// up to to 3 parameters. this should be use only for SQL activity statements
        /// </remarks>
        public static Variable.CallVariableDisplay ReplaceCallVariablesWithValues(string aRawString, Media.IMediaRecord aMediaRecord, BindingList<VariableColumnMapping> parameterCallVariableValueMap, bool supportLike)
        {
            // Defaults replaceQuote to true, so single quotes in substituted @parameter values are
            // doubled.
            return ReplaceCallVariablesWithValues(aRawString, aMediaRecord, parameterCallVariableValueMap, supportLike, true);
        }

        /// <summary>Replaces the call variables with values.</summary>
        /// <remarks>
        /// Replaces the variable with the according values apropriately and masked values as well and
        /// up to to 3 parameters. this should be use only for SQL activity statements
        /// </remarks>
        public static Variable.CallVariableDisplay ReplaceCallVariablesWithValues(string aRawString, Media.IMediaRecord aMediaRecord, BindingList<VariableColumnMapping> parameterCallVariableValueMap, bool supportLike, bool replaceQuote)
        {
            // Every later step edits ActualValue and MaskValue together: actual text comes from
            // GetCastedData, masked text from MaskedData.
            Variable.CallVariableDisplay lCallVariableDisplay = new Variable.CallVariableDisplay(aRawString);

            // First pass handles only mappings flagged UseDialPadCompare, rewriting their "column
            // = value" comparison in the statement into a dial-pad match.
            if (parameterCallVariableValueMap != null)
            {
                foreach (VariableColumnMapping parameterCallVariable in parameterCallVariableValueMap)
                {
                    if (parameterCallVariable.UseDialPadCompare)
                    {
                        string colName = parameterCallVariable.ColumnName;

                        // Group 1 captures the non-space token before an equals sign whose right
                        // side is the mapped column name, optionally quoted; with ColumnName
                        // "@last", the text "LastName = '@last'" gives group 1 "LastName" and
                        // group 0 the whole comparison.
                        string regExPattern = @"([^\s]+)\s*=\s*'?" + colName + "'?";
                        // Regex.Match finds only the first occurrence, so only the first
                        // comparison against this column is rewritten in this pass.
                        Match m = Regex.Match(lCallVariableDisplay.ActualValue, regExPattern);

                        if (m.Groups.Count > 1)
                        {
                            // Group 1 holds the left-hand column token; each of its captures
                            // produces one rewritten comparison.
                            foreach (Group g in m.Groups[1].Captures)
                            {
                                Media.LittleCallVariable callVariable = aMediaRecord.GetVariable(parameterCallVariable.VariableRefId, false);

                                if (callVariable != null)
                                {
                                    string actualStr;
                                    string maskedStr;
                                    string actualData = callVariable.GetCastedData().ToString();

                                    if (actualData != null)
                                    {
                                        if (supportLike)
                                        {
                                            // For a value "23" this gives "LastName LIKE
                                            // '[abc2][def3]%'", a prefix match where each digit
                                            // also accepts its keypad letters.
                                            actualStr = g.Value + " LIKE '" + GetSQLDialPadLikeString(actualData) + "'";
                                            maskedStr = g.Value + " LIKE '" + GetSQLDialPadLikeString(callVariable.MaskedData) + "'";
                                        }
                                        else
                                        {
                                            // The LDAP-style branch escapes single quotes with a
                                            // backslash and builds a nested AND/OR filter through
                                            // BuildString.
                                            actualStr = GetLDAPSQLDialPadLikeString(g.Value, actualData.Replace("'", "\\'"));
                                            maskedStr = GetLDAPSQLDialPadLikeString(g.Value, callVariable.MaskedData.Replace("'", "\\'"));
                                        }
                                        // The whole matched comparison, group 0, is swapped out,
                                        // and the masked text gets the same conversion applied to
                                        // MaskedData.
                                        lCallVariableDisplay.ActualValue = lCallVariableDisplay.ActualValue.Replace(m.Groups[0].Value, actualStr);
                                        lCallVariableDisplay.MaskValue = lCallVariableDisplay.MaskValue.Replace(m.Groups[0].Value, maskedStr);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // replace regular call variables ignoring sql statements
            foreach (Match match in GetVariableRegex().Matches(aRawString))
            {
                // Matches come from aRawString, not from the partly rewritten text, and the full
                // match including the angle brackets, such as "<<CallerName>>", is the lookup key;
                // tokens for unknown variables are left in place.
                Media.LittleCallVariable callVariable = aMediaRecord.GetVariable(match.Value);
                if ((callVariable != null))
                {
                    object castData = callVariable.GetCastedData();
                    if (castData != null)
                    {
                        // String.Replace swaps every occurrence, so a token repeated in the text
                        // is filled everywhere on its first match and later duplicate matches find
                        // nothing left to replace.
                        lCallVariableDisplay.ActualValue = lCallVariableDisplay.ActualValue.Replace(match.Value, castData.ToString());
                        lCallVariableDisplay.MaskValue = lCallVariableDisplay.MaskValue.Replace(match.Value, callVariable.MaskedData);
                    }
                    else
                    {
                        // A variable that exists but has no value is replaced by an empty string
                        // rather than left as a token.
                        lCallVariableDisplay.ActualValue = lCallVariableDisplay.ActualValue.Replace(match.Value, string.Empty);
                        lCallVariableDisplay.MaskValue = lCallVariableDisplay.MaskValue.Replace(match.Value, string.Empty);
                    }
                }
            }

            // parameters replacement

            // data table for the input parameters
            if (parameterCallVariableValueMap != null)
            {
                // Each row maps a parameter name to its actual and masked value;
                // ReplaceSQLVariableParametersWithValues reads these columns by name, so
                // "Parameter", "Value" and "MaksedValue" must keep exactly these spellings.
                var parameterDataTable = new DataTable();
                parameterDataTable = new DataTable();
                parameterDataTable.Columns.Add(new DataColumn("Parameter"));
                parameterDataTable.Columns.Add(new DataColumn("Value"));
                parameterDataTable.Columns.Add(new DataColumn("MaksedValue"));
                foreach (VariableColumnMapping parameterCallVariable in parameterCallVariableValueMap)
                {
                    Media.LittleCallVariable callVariable = null;
                    // A Guid.Empty reference id means the variable cannot be looked up by id, so
                    // the code falls back to searching by display name.
                    if (parameterCallVariable.VariableRefId != Guid.Empty)
                    {
                        callVariable = aMediaRecord.GetVariable(parameterCallVariable.VariableRefId, false);
                    }
                    else
                    {
                        Logger.Log(Level.Info, "Query Activity {0} the variable {1} reference id is {2} finding value by variable name in the media record", aRawString, parameterCallVariable.ColumnName, parameterCallVariable.VariableRefId);

                        char[] forbiddenChar = "@".ToCharArray();

                        // Removes every '@' from the column name so that "@City" becomes "City"
                        // and can be compared with a variable's DisplayName.
                        string cleanColumnName = new string((from c in parameterCallVariable.ColumnName where !forbiddenChar.Contains(c) select c).ToArray());

                        foreach (Media.LittleCallVariable lCurrentLittleCallVariable in aMediaRecord.Variables.Values)
                        {
                            // The comparison is exact and case-sensitive, and the first variable
                            // found in the dictionary's enumeration order wins.
                            if (lCurrentLittleCallVariable.DisplayName == cleanColumnName)
                            {
                                callVariable = lCurrentLittleCallVariable;

                                break;
                            }
                        }

                        if (callVariable == null)
                        {
                            Logger.Log(Level.Warning, "Query Activity {0} the variable {1} reference id is {2} could not find variable in the Media Record", aRawString, parameterCallVariable.ColumnName, parameterCallVariable.VariableRefId);
                        }
                    }

                    if (callVariable != null)
                    {
                        DataRow data = parameterDataTable.NewRow();
                        // Quotes are stripped so that a mapped name such as "'@City'" is stored as
                        // "@City", matching the bare token that GetSQLParameterRegEx finds.
                        data[0] = parameterCallVariable.ColumnName.Replace("'", "");
                        if (parameterCallVariable.UseDialPadCompare)
                        {
                            // Dial-pad parameters are substituted with the LIKE pattern itself, so
                            // "42" becomes "[ghi4][abc2]%".
                            data[1] = GetSQLDialPadLikeString(callVariable.GetCastedData().ToString());
                            data[2] = GetSQLDialPadLikeString(callVariable.MaskedData);
                        }
                        else
                        {
                            object castData = callVariable.GetCastedData();
                            
                            // DateTime values are parsed and re-rendered through TelephonyHelper
                            // using the variable's own date and time format types, and the same
                            // result fills both columns, so masked text shows the real date.
                            if (callVariable.VariableType == Variable.VariableType.DateTime)
                            {
                                var lDateValue = Telephony.TelephonyHelper.ExtractDateTimeValue(Telephony.TelephonyHelper.ConvertToDateTime(castData.ToString(),callVariable.DateFormatType, callVariable.TimeFormatType), callVariable.DateFormatType, callVariable.TimeFormatType);

                                data[1] = lDateValue;
                                data[2] = lDateValue;
                            }
                            else
                            {
                                // When castData is null the row's value cells stay unset and later
                                // read back as empty strings, so the parameter is replaced by
                                // nothing.
                                if (castData != null)
                                {
                                    data[1] = castData.ToString();
                                    data[2] = callVariable.MaskedData;
                                }
                            }
                        }

                        // Rows are added only for variables that were found; parameters without a
                        // row remain as written in the statement.
                        parameterDataTable.Rows.Add(data);
                    }
                    else
                    {
                        Logger.Log(Level.Info, "Could not find Column Name {0} that is mapped to variable id {1}, this is most likely due to the variable being deleted", parameterCallVariable.ColumnName, parameterCallVariable.VariableRefId);
                    }
                }

                // Parameter substitution runs last, on text that already has its dial-pad
                // comparisons and <<token>> values filled in.
                lCallVariableDisplay = ReplaceSQLVariableParametersWithValues(lCallVariableDisplay, parameterDataTable, replaceQuote);
            }

            return lCallVariableDisplay;
        }

        /// <summary>Replaces the HTML call variables with values.</summary>
        /// <remarks>
        /// Replaces the variable with the according values apropriately and masked values as well.
        /// </remarks>
        public static Variable.CallVariableDisplay ReplaceHTMLCallVariablesWithValues(string aRawString, Media.IMediaRecord aMediaRecord)
        {
            // Same flow as the plain version, but tokens are searched in their HTML-encoded form
            // "&lt;&lt;name&gt;&gt;" and decoded before lookup, so the media record is queried
            // with "<<name>>".
            Variable.CallVariableDisplay lCallVariableDisplay = new Variable.CallVariableDisplay(aRawString);

            foreach (Match match in GetHTMLVariableRegex().Matches(aRawString))
            {
                Media.LittleCallVariable callVariable = aMediaRecord.GetVariable(HttpUtility.HtmlDecode(match.Value));
                if ((callVariable != null))
                {
                    object castData = callVariable.GetCastedData();
                    if (castData != null)
                    {
                        if (HttpUtility.HtmlDecode(match.Value).Equals("<<Transcript>>"))
                        {
                            // For the transcript only, masked data is turned into HTML paragraphs
                            // with hyperlinks and stored back on the variable object itself, so
                            // later readers of that variable also see the HTML form.
                            callVariable.MaskedData = callVariable.MaskedData.ToHtml(true, true, true);
                        }
                        // The actual value is inserted as plain ToString text; only the masked
                        // transcript receives HTML formatting.
                        lCallVariableDisplay.ActualValue = lCallVariableDisplay.ActualValue.Replace(match.Value, castData.ToString());
                        lCallVariableDisplay.MaskValue = lCallVariableDisplay.MaskValue.Replace(match.Value, callVariable.MaskedData);
                    }
                    else
                    {
                        lCallVariableDisplay.ActualValue = lCallVariableDisplay.ActualValue.Replace(match.Value, string.Empty);
                        lCallVariableDisplay.MaskValue = lCallVariableDisplay.MaskValue.Replace(match.Value, string.Empty);
                    }
                }
            }

            return lCallVariableDisplay;
        }

        /// <summary>
        /// Appends the patterns to the file as one comma-separated line, creating the containing
        /// folder first if it does not exist.
        /// </summary>
        public static void ExportPatterns(string filename,List<string> patterns)
        {
            // DirectoryInfo is used on the file path only for its Parent, which is the folder that
            // holds the file.
            var informationFileInfo = new System.IO.DirectoryInfo(filename);
            var fileAlreadyExists = 0;

            if (!informationFileInfo.Parent.Exists)
            {
                informationFileInfo.Parent.Create();
            }

            // The true argument opens the file for append, so each call adds a line at the end and
            // creates the file if it is missing.
            var writer = new System.IO.StreamWriter(filename, true);
            var count = 0;

            if (fileAlreadyExists != 0)
            {
                writer.WriteLine();
            }

            try
            {
                foreach (var item in patterns)
                {
                    // Every item except the last gets a trailing comma and the last one ends the
                    // line, so ["1","2","3"] writes "1,2,3"; an empty list writes nothing.
                    if (count< patterns.Count-1)
                    {
                        writer.Write($"{item},");
                    }
                    else
                    {
                        writer.WriteLine(item);
                    }
                    count++;
                }
            }
            finally
            {
                // The writer is flushed and closed in finally even if a write throws; a failure
                // while opening happens before the try block.
                writer.Flush();
                writer.Close();
            }
        }

        /// <summary>Determines whether the specified patternToMatch should be matched an a list of patterns.</summary>
        /// <param name="patternToMatch">The pattern to match.</param>
        /// <param name="patterns">The patterns.</param>
        /// <param name="token"><see cref="Token"/>  - The log enry source</param>
        public static bool PatternMatches(string patternToMatch, IList<string> patterns, Token token)
        {
            // Calls the full overload with maskResult set to false.
            return PatternMatches(patternToMatch, patterns, false, token);
        }

        /// <summary>Determines whether the specified patternToMatch should be matched an a list of patterns.</summary>
        /// <param name="patternToMatch">The pattern to match.</param>
        /// <param name="patterns">The patterns.</param>
        /// <param name="token"><see cref="Token"/>  - The log enry source</param>
        public static bool PatternMatches(string patternToMatch, IList<string> patterns, bool maskResult, Token token)
        {
            // Null or empty digits never match any pattern.
            if (string.IsNullOrEmpty(patternToMatch))
            {
                Logger.Log(Level.Debug, token, " Provider Digits: are empty");
                return false;
            }

            string actual;
            actual = patternToMatch;

            // Patterns are tried in order and the first success returns true; each is read as a
            // comma list, a dash range, or a wildcard pattern.
            foreach (string pattern in patterns)
            {
                Logger.Log(Level.Detail, token, " Provider Digits: {0}, Expected Pattern: {1}", actual, pattern);
                string temp = pattern;

                // A comma list becomes alternated anchored regexes; "1,2,100,200" yields
                // "^[12]$|^100$|^200$".
                if (pattern.Contains(','))
                {
                    var lPatternBuilder = new StringBuilder();
                    bool lAppendOrCondition = false;
                    var lIndividualCriterias = pattern.Split(',');

                    // The lambda reads lAppendOrCondition at call time, which is why the flag is
                    // set before each call; entries of one character or less are not appended by
                    // it.
                    Action<string> lAppendCondition = lCriteria =>
                        {
                            if (lCriteria.Length > 1)
                            {
                                lPatternBuilder.AppendFormat("^{0}${1}", lCriteria, lAppendOrCondition ? "|" : string.Empty);
                            }
                        };

                    // Only the leading run of single-character entries goes into the character
                    // class, inserted as-is, so "1,2,100" yields "[12]".
                    var lGroupRegEx2 = lIndividualCriterias.ToList()
                            .TakeWhile(lCriteria => lCriteria.Length == 1)
                            .Aggregate(new StringBuilder(), (lBuilder, lCriteria) => lBuilder.Append(lCriteria), lBuilder => lBuilder.ToString());

                    if (!string.IsNullOrEmpty(lGroupRegEx2))
                    {
                        lPatternBuilder.AppendFormat("^[{0}]$", lGroupRegEx2);
                    }

                    // Everything from the first entry longer than one character onward, so a
                    // single-character entry after it, as in "100,5", is not matched as a whole
                    // number.
                    var lOtherCriterias = lIndividualCriterias.ToList().SkipWhile(lCriteria => lCriteria.Length <= 1).ToList();

                    if (lOtherCriterias.Any())
                    {
                        if (!string.IsNullOrEmpty(lPatternBuilder.ToString()))
                        {
                            lPatternBuilder.Append("|");
                        }

                        if (lOtherCriterias.Count > 1)
                        {
                            lAppendOrCondition = true;
                            lOtherCriterias.Take(lOtherCriterias.Count - 1).ToList().ForEach(lAppendCondition);
                        }

                        lAppendOrCondition = false;
                        lAppendCondition(lOtherCriterias.Last());
                    }

                    temp = lPatternBuilder.ToString();
                }
                else if (pattern.Contains('-'))
                {
                    // A range such as "1000-1999" is compared numerically and inclusively after
                    // parsing each side to long, so "0100" counts as 100; a side that fails to
                    // parse leaves its bound at 0.
                    string[] phoneNumbers = pattern.Split('-');
                    if (phoneNumbers.Length == 2)
                    {
                        long value = 1;
                        long rangeBeginning = 0;
                        long rangeEnd = 0;
                        long provid = 0;

                        if (phoneNumbers[1].StartsWith("0"))
                        {
                            Logger.Log(Level.Debug, token, "Stripping leading zeros from {0} for only the Upper comparison", phoneNumbers[1]);
                        }

                        if (long.TryParse(phoneNumbers[1], out value))
                        {
                            rangeEnd = value;
                        }

                        if (phoneNumbers[0].StartsWith("0"))
                        {
                            Logger.Log(Level.Debug, token, "Stripping leading zeros from {0} for only the Lower comparison", phoneNumbers[0]);
                        }

                        if (long.TryParse(phoneNumbers[0], out value))
                        {
                            rangeBeginning = value;
                        }

                        // Non-numeric digits leave provid at 0, which falls inside any range
                        // starting at 0. When the range does not match, execution still reaches
                        // the regex below with temp equal to the raw pattern.
                        if (long.TryParse(patternToMatch, out value))
                        {
                            provid = value;
                        }

                        if (provid <= rangeEnd && provid >= rangeBeginning)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    // '?' matches any one character, 'x' or 'X' matches any run, and '*' and '+'
                    // are literal; "55?X" becomes "^55..*$".
                    temp = pattern.Replace("?", ".");
                    temp = temp.Replace("*", "\\*");
                    temp = temp.Replace("+", "\\+");
                    temp = temp.ToLowerInvariant().Replace("x", ".*");
                    temp = "^" + temp + "$";
                }

                // A new case-sensitive Regex is built for each pattern on every call.
                Regex matcher = new Regex(temp);
                if (matcher.IsMatch(patternToMatch))
                {
                    Logger.Log(Level.Debug, token, " Provided Digits {0} successfully matched Condition {1}", actual, pattern);
                    return true;
                }
            }

            return false;
        }

        /// <summary>Gets the SQL dial pad string.</summary>
        public static string GetSQLDialPadLikeString(string dialpadString)
        {
            // Each digit becomes a bracket class of its keypad letters plus itself, other
            // characters are dropped, and a trailing % makes it a prefix match; "Ab2" yields
            // "[abc2]%" and an empty input yields "%".
            StringBuilder sb = new StringBuilder("");

            // '2' = 'abc2', '222111'
            string dialpadLower = dialpadString.ToLower();
            for (int i = 0; i < dialpadLower.Length; i++)
            {
                char ch = dialpadLower[i];
                if (ch >= '0' && ch <= '9')
                {
                    sb.Append("[" + DialpadCharMapping[ch - '0'] + "]");
                }
            }

            sb.Append("%");

            return sb.ToString();
        }

        /// <summary>Gets the LDAP SQL dial pad string.</summary>
        public static string GetLDAPSQLDialPadLikeString(string varName, string dialpadString)
        {
            // Starts BuildString at the first digit with an empty prefix.
            return BuildString(varName, "", dialpadString, 0);
        }

        /// <summary>Gets the variable regex.</summary>
        public static Regex GetVariableRegex()
        {
            // Matches "<<", the shortest run of non-whitespace, then ">>", so "<<CallerName>>"
            // matches but "<<Caller Name>>" does not.
            return new Regex(string.Format(@"\{0}(?<variable>[^\s]*?){1}", "<<", ">>"));
        }

        /// <summary>Gets the Encoded variable regex.</summary>
        public static Regex GetHTMLVariableRegex()
        {
            // Same shape as GetVariableRegex but with the delimiters HTML-encoded, so it finds
            // "&lt;&lt;name&gt;&gt;" in encoded text.
            return new Regex(string.Format(@"\{0}(?<variable>[^\s]*?){1}", HttpUtility.HtmlEncode("<<"), HttpUtility.HtmlEncode(">>")));
        }

        /// <summary>Gets the SQL parameter regular ex.</summary>
        public static Regex GetSQLParameterRegEx()
        {
            // Matches '@' followed by letters, digits, underscores or hyphens, but not when
            // preceded by a word character, so "a@b" inside an address is skipped while
            // "@Customer-Id" matches whole.
            return new Regex(@"(?<!\w)@[\d\w\-]+");
        }

        /// <summary>Strings to number.</summary>
        public static string StringToNumber(string str)
        {
            // Maps letters to keypad digits and copies other characters unchanged, so "Hello1"
            // yields "435561".
            string result = "";

            // abc => "222"
            string lowerStr = str.ToLower();
            for (int i = 0; i < lowerStr.Length; i++)
            {
                char ch = lowerStr[i];
                if (ch >= 'a' && ch <= 'z')
                {
                    // (ch - 'a') / 3 + 2 places three letters per key, and s, v, y and z use +1 to
                    // absorb the four-letter keys; 'p' gives 5+2=7, 's' gives 6+1=7, 't' gives
                    // 6+2=8, and 'z' gives 8+1=9.
                    result += ((ch - 'a') / 3 + (ch == 's' || ch == 'v' || ch == 'y' || ch == 'z' ? 1 : 2)).ToString();
                }
                else
                {
                    result += ch.ToString();
                }
            }

            return result;
        }

        /// <summary>In argument get value.</summary>
        public static T InArgumentGetValue<T>(InArgument<T> value)
        {
            // Only literal expressions can be read here without an activity context, so a null
            // argument or any other kind of expression yields default(T).
            if (value == null)
            {
                return default(T);
            }

            if (value.Expression is Literal<T>)
            {
                return (value.Expression as Literal<T>).Value;
            }

            return default(T);
        }

        /// <summary>In argument set value.</summary>
        public static InArgument<T> InArgumentSetValue<T>(T value)
        {
            // Wraps the constant as a literal argument, which is the form InArgumentGetValue can
            // read back.
            return new InArgument<T>(value);
        }

        public static string GetEmailRegexPattern()
        {
            // Written in upper case, so callers pass IgnoreCase; the top-level domain needs at
            // least two letters.
            return @"^[A-Z0-9._%+-]+@(?:[A-Z0-9-]+\.)+[A-Z]{2,}$";
        }

        public static string GetPhoneNumberRegexPattern()
        {
            // Accepts either '+' followed by 2 to 15 digits with a non-zero first digit, or 10 to
            // 15 plain digits.
            return "^(\\+[1-9]\\d{1,14}|[0-9]{10,15})$";
        }

        /// <summary>
        /// Verify that only one email-address has been entered without a trailing semi-colon
        /// </summary>
        /// <param name="aText">The recipient email-address text</param>
        /// <returns>True if all of the text is a sinlge e-mail-address</returns>
        public static bool CheckForValidEmailRecipient(string aText)
        {
            List<string> lAddresses = aText.Split(';').ToList();
            if (lAddresses.Count > 1)
            {
                return false;
            }

            return CheckForValidEmailRecipients(aText);
        }
        /// <summary>
        /// Verifies that all email-addresses are valid
        /// </summary>
        /// <param name="aText">The recipient email-address text</param>
        /// <returns>True only if all of the recipients are e-mail-addresses</returns>
        public static bool CheckForValidEmailRecipients(string aText)
        {
            //validate that all the variable recipients are valid once we replace media record variables
            List<string> lAddresses = aText.Split(';').ToList();

            bool lIsValid = true;
            lAddresses.ForEach(lAddress =>
                {
                    string lTrimmedAddress = lAddress.Trim();

                    for (Match lMatchedVariable = ActivityHelper.GetVariableRegex().Match(lAddress); lMatchedVariable.Success; lMatchedVariable = lMatchedVariable.NextMatch())
                    {                        
                        for (int i = 1; i < lMatchedVariable.Groups.Count; i++)
                        {
                            if (lMatchedVariable.Groups[i].Success)
                            {                                
                                lTrimmedAddress = lTrimmedAddress.Replace(lMatchedVariable.Value, "test@test.com");
                            }
                        }
                    }

                    // With &=, one bad entry makes the result false while the rest are still
                    // checked; an empty segment fails the pattern.
                    lIsValid &= Regex.IsMatch(lTrimmedAddress, GetEmailRegexPattern(), RegexOptions.IgnoreCase);
                });

            return lIsValid;
        }

        /// <summary>
        /// Verifies that all recipients are valid
        /// </summary>
        /// <param name="aText">The recipient email-address text</param>
        /// <returns>True only if all of the recipients are e-mail-addresses</returns>
        public static bool CheckForValidSMSRecipients(string aText)
        {
            //validate that all the variable recipients are valid once we replace media record variables
            List<string> lAddresses = aText.Split(';').ToList();

            bool lIsValid = true;
            lAddresses.ForEach(lAddress =>
            {
                string lTrimmedAddress = lAddress.Trim();

                for (Match lMatchedVariable = ActivityHelper.GetVariableRegex().Match(lAddress); lMatchedVariable.Success; lMatchedVariable = lMatchedVariable.NextMatch())
                {
                    for (int i = 1; i < lMatchedVariable.Groups.Count; i++)
                    {
                        if (lMatchedVariable.Groups[i].Success)
                        {
                            // The 11-digit placeholder satisfies the 10-to-15-digit branch of the
                            // phone pattern.
                            lTrimmedAddress = lTrimmedAddress.Replace(lMatchedVariable.Value, "12345678901");
                        }
                    }
                }
                lIsValid &= Regex.IsMatch(lTrimmedAddress, GetPhoneNumberRegexPattern(), RegexOptions.IgnoreCase);
            });

            return lIsValid;
        }


        /// <summary>
        /// Create a variable name that is unique within the workflow
        /// the name of the variable will be appended with the workflow name to ensure it is unique
        /// CreateVariableUniqueName=name:workflowName
        /// </summary>
        /// <param name="mediaRecord"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string CreateVariableUniqueName(Media.IMediaRecord mediaRecord, string name)
        {
            // Workflow "Main" and name "Count" give "Main:Count".
            return string.Format("{0}:{1}", mediaRecord.GetVariableData<string>("<<WorkflowName>>"), name);
        }

        /// <summary>
        /// Agent tries an agent and then an extension, Queue tries a queue and then a queue group,
        /// and the other listed types return null.
        /// </summary>
        public static IEntity GetDeviceEntity(Guid guidResult, Variable.VariableType variableType)
        {
            IEntity rEntity = null;
            switch (variableType)
            {
                case Variable.VariableType.Agent:
                    rEntity = Entity<jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent>.GetByID(guidResult);
                    rEntity = rEntity?? Entity<jaltaRen.Configuration.BusinessObjects.Extension>.GetByID(guidResult);
                    break;
                case Variable.VariableType.Queue:
                    rEntity = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(guidResult);

                    if (rEntity == null)
                    {
                        rEntity = EntityMembership<QueueGroup, QueueBase, QueueCollection>.GetByID(guidResult);
                    }
                    break;
                case Variable.VariableType.PromptEntity:
                    rEntity = EntityMembership<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt, PromptMember, PromptMemberCollection>.GetByID(guidResult);
                    break;
                case Variable.VariableType.Subroutine:
                    rEntity = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Subroutine.GetByID(guidResult);
                    break;
                case Variable.VariableType.HuntGroup:
                    rEntity = EntityMembership<HuntGroup, HuntGroupMember, HuntGroupMemberCollection>.GetByID(guidResult);
                    break;
                case Variable.VariableType.TimedEventVariable:
                case Variable.VariableType.DN:
                default:
                    break;
            }

            return rEntity;
        }

        /// <summary>
        /// Returns Guid.Empty for a null record; any exception while reading the variable is logged
        /// and Guid.Empty is returned.
        /// </summary>
        public static Guid GetCallBackRefID(this Media.IMediaRecord mediaRecord)
        {
            Guid lResult = Guid.Empty;

            try
            {
                if (mediaRecord != null)
                {
                    lResult = mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>");
                }
            }
            catch (Exception lGetCallBackRefIDExpception)
            {
                Logger.Log(lGetCallBackRefIDExpception);
            }

            return lResult;
        }

        /// <summary>
        /// Calculates the estimated wait time
        /// </summary>
        /// <param name="ewtFromQueue">The estimated wait time from the queue</param>
        /// <param name="positionInQueue">The caller's position in the queue</param>
        /// <param name="availableAgents">The number of available agents</param>
        /// <returns>The estimated wait time</returns>
        public static TimeSpan CalculateEstimatedWaitTime(TimeSpan ewtFromQueue, int positionInQueue, int availableAgents)
        {
            // 30 s per position at position 4 gives 120 s, and with 3 available agents that
            // becomes 40 s; integer division truncates the result.
            int lSeconds = (Convert.ToInt32(ewtFromQueue.TotalSeconds) * positionInQueue);
            
            // Zero or negative agent counts skip the division and leave the unscaled total.
            if (availableAgents > 0)
            {
                lSeconds /= availableAgents;
            }

            return new TimeSpan(0, 0, lSeconds);
        }

        /// <summary>Builds the string.</summary>
        private static string BuildString(string varName, string prefix, string dailString, int index)
        {
            // Recursive: for the digit at index it ORs one branch per keypad character, each
            // requiring varName to start with prefix+character and ANDed with the expansion of the
            // next digit. Branches grow three- or fourfold per digit.
            StringBuilder ret = new StringBuilder();
            if (index >= dailString.Length)
            {
                // Past the end of the string, or at a non-digit character, the expansion is empty.
                return "";
            }

            char dailPad = dailString[index];
            if ((dailPad >= '0') && (dailPad <= '9'))
            {
                string charArray = DialpadCharMapping[dailPad - '0'];
                ret.Append("(");
                for (int i = 0; i < charArray.Length; i++)
                {
                    ret.Append("(");
                    char ch = charArray[i];
                    ret.Append(string.Format("{0} = '{1}{2}*'", varName, prefix, ch));
                    if (index + 1 < dailString.Length)
                    {
                        ret.Append(" AND ");
                        ret.Append(BuildString(varName, prefix + ch, dailString, index + 1));
                    }
                    if (i + 1 < charArray.Length)
                    {
                        ret.Append(") OR ");
                    }
                    else
                    {
                        ret.Append(" ) ");
                    }
                }
                ret.Append(" ) ");
                // For "2" and varName cn the result is " cn='*' AND ((cn = 'a*') OR (cn = 'b*') OR
                // (cn = 'c*') OR (cn = '2*' )  ) ", where cn='*' requires the attribute to be
                // present.
                ret.Insert(0, string.Format(" {0}='*' AND ", varName));
            }

            return ret.ToString();
        }

        /// <summary>Replaces the SQL variable parameters with values.</summary>
        private static Variable.CallVariableDisplay ReplaceSQLVariableParametersWithValues(Variable.CallVariableDisplay cvDisplay, DataTable parameterCallVariable, bool replaceQ)
        {
            Regex lRegEx = GetSQLParameterRegEx();
            // Works on a new display object carrying the incoming actual and masked texts.
            Variable.CallVariableDisplay lCallVariableDisplay = new Variable.CallVariableDisplay(cvDisplay.ActualValue);
            lCallVariableDisplay.MaskValue = cvDisplay.MaskValue;
            // Matches are collected once from the actual text before any replacement.
            MatchCollection mc = lRegEx.Matches(cvDisplay.ActualValue);
            string val = "";
            string masked = "";
            foreach (Match item in mc)
            {
                DataRow dr = DataSetUtil.SelectSingle(parameterCallVariable, "Parameter", item.Value);

                // When dr is null the parameter token stays as written.
                if (dr != null)
                {
                    // The trailing \b keeps "@Id" from replacing the start of "@IdType".
                    Regex lRegEx2 = new Regex(string.Format(@"(?<name>{0})\b", item.Value));
                    val = dr["Value"].ToString();
                    masked = dr["MaksedValue"].ToString();
                    // Quotes are doubled only when the actual value contains one and replaceQ is
                    // set, so O'Brien becomes O''Brien, and the masked value is doubled alongside
                    // it.
                    if (val.Contains(@"'") && replaceQ)
                    {
                        val = val.Replace(@"'", "''");
                        masked = masked.Replace(@"'", "''");
                    }

                    // Dollar signs are doubled because Regex.Replace treats '$' as a substitution
                    // marker; this keeps a value such as "$5" literal.
                    lCallVariableDisplay.ActualValue = lRegEx2.Replace(lCallVariableDisplay.ActualValue, val.Replace("$", "$$"));
                    lCallVariableDisplay.MaskValue = lRegEx2.Replace(lCallVariableDisplay.MaskValue, masked.Replace("$", "$$"));
                }
            }

            return lCallVariableDisplay;
        }
    }
}
