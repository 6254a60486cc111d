namespace SqlFunctions
{
    class PowerFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "([value])]' desc='Returns the numeric attribute value raised to the power specified by the parameter value.'><ns prefix=Math             name=http://www.melmetro.com/formatters/math /><input name='value' desc='Power to raise the attribute value to.' default='2' /><output desc='Result of raising the attribute value to the specified power.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// An unparsable exponent falls back to 2, and an unparsable value to 0, so bad input gives
        /// a number rather than an error.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            double power = 2;
            if (parameters != null && parameters.Length > 0)
            {
                power = CoreHelpers.ParseDoubleOrDefault(parameters[0], 2);
            }
            string result = CoreHelpers.DoubleToString(System.Math.Pow(CoreHelpers.ParseDoubleOrDefault(value, 0), power));
            return result;
        }
    }
    class PowerFormatterAlias : PowerFormatter
    {
    }
    class RoundFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "([value])]' desc='Returns the numeric attribute value rounded to the number of decimal places specified by the parameter.'><ns prefix=Math             name=http://www.melmetro.com/formatters/math /><input name='value' desc='Number of decimal places.' default='2' /><output desc='Result of rounding the attribute value to the specified number of decimal places.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Rounds half-way values to even, since Math.Round defaults to MidpointRounding.ToEven.
        /// With 2 decimals, 1.125 scales to 112.5, rounds to 112, and gives 1.12.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            int decimals = 2;
            if (parameters != null && parameters.Length > 0)
            {
                decimals = CoreHelpers.ParseIntOrDefault(parameters[0], 2);
            }
            double number = CoreHelpers.ParseDoubleOrDefault(value, 0);
            // Scaling by 10^decimals and back lets a negative decimals value round to tens,
            // hundreds and so on. With -1, 47 becomes 4.7, then 5, then 50.
            number = number * System.Math.Pow(10, decimals);
            number = System.Math.Round(number);
            number = number / System.Math.Pow(10, decimals);
            string result = CoreHelpers.DoubleToString(number);
            return result;
        }
    }
    class RoundFormatterAlias : RoundFormatter
    {
    }
    class SubtractFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "([value])]' desc='Returns the difference between the numeric attribute value and the value specified by the parameter.'><ns prefix=Math             name=http://www.melmetro.com/formatters/math /><input name='value' desc='The numeric value to subtract the attribute value by.' default='1' /><output desc='Result of subtracting the specified parameter value from the attribute value .'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// An unparsable subtrahend falls back to 1, and an unparsable value to 0.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            double subtrahend = 1;
            if (parameters != null && parameters.Length > 0)
            {
                subtrahend = CoreHelpers.ParseDoubleOrDefault(parameters[0], 1);
            }
            string result = CoreHelpers.DoubleToString(CoreHelpers.ParseDoubleOrDefault(value, 0) - subtrahend);
            return result;
        }
    }
    class SubtractFormatterAlias : SubtractFormatter
    {
    }
    class Md5HashFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | md5hash()]' desc='Computes the MD5 hash of the attribute value.'><ns prefix=Miscellaneous    name=http://www.melmetro.com/formatters/misc /><output desc='The base-64-encoded MD5 hash.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Hashes the UTF-8 bytes of the value, so non-ASCII text hashes the same on every
        /// platform. A null value makes GetBytes throw ArgumentNullException.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            string text = value;
            using (System.Security.Cryptography.HashAlgorithm algorithm = new System.Security.Cryptography.MD5CryptoServiceProvider())
            {
                byte[] hash = algorithm.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
                string result = System.Convert.ToBase64String(hash);
                return result;
            }
        }
    }
    class MonthFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' desc='Returns the month component of the date represented by the attribute value expressed as a value between 1 and 12.'><ns prefix='Date'           name=http://www.melmetro.com/formatters/date /><input name='inputformat' desc='The input format specifier. Default is autodetected.'><output desc='The number representation of the month of the year.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Any parse failure is rethrown as a ScriptException carrying this formatter's name. The
        /// optional first parameter supplies an explicit input format.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            try
            {
                string inputFormat = null;
                if (parameters != null && parameters.Length > 0)
                {
                    inputFormat = parameters[0];
                }
                SmartDate date = CoreHelpers.ParseTimeWithFormat(value, SmartDate.Now(), inputFormat);
                string result = CoreHelpers.IntToString(date.GetMonth());
                return result;
            }
            catch (System.Exception ex)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), CoreHelpers.GetExceptionMessage(ex));
            }
        }
    }
    class MultiplyFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "([value])]' desc='Returns the result of multiplying the numeric attribute value with the specified value of the parameter.'><ns prefix=Math             name=http://www.melmetro.com/formatters/math /><input name='value' desc='The numeric value to multiply the numeric attribute value by. Default is 2.' default='2'/><output desc='The results of multiplying the numeric attribute value with the specified parameter value.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// An unparsable factor falls back to 2, and an unparsable value to 0.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            double number = CoreHelpers.ParseDoubleOrDefault(value, 0);
            double factor = 2;
            if (parameters != null && parameters.Length > 0)
            {
                factor = CoreHelpers.ParseDoubleOrDefault(parameters[0], 2);
            }
            string result = CoreHelpers.DoubleToString(number * factor);
            return result;
        }
    }
    class NotEqualsFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | notequals(value[, equals][, notequals])]' desc='Compares the attribute value with the first parameter value returns true (or equals) if they are not equal and false (or notequals) if they are.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><input name='value' desc='The string to compare with the attribute value.' required='true' /><input name='equals' desc='The value returned if attribute value does not equal the value represented by the first parameter.' default= 'true' /><input name='notequals'    desc='The value returned if attribute value equals the value represented by the first parameter.' default= 'false' /><output desc='The string true/false or equals/notequals as described.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// A string that equals the first parameter gives parameters[2], defaulting to "false".
        /// Anything else gives parameters[1], defaulting to "true". String.Equals here compares
        /// ordinally and is case-sensitive.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set at least one parameter.");
            }
            string notEqualResult = parameters != null && parameters.Length > 1 ? parameters[1] : "true";
            string equalResult = parameters != null && parameters.Length > 2 ? parameters[2] : "false";
            string result = value.Equals(parameters[0]) ? equalResult : notEqualResult;
            return result;
        }
    }
    class NoWhitespaceFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | nowhitespace() ]' desc='Removes the white space from the string represented by the atttribute value.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><output desc='The string without the space.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Removes every whitespace run, including line breaks. The IgnoreCase and Multiline
        /// options do not change what "\s+" matches.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            string result = System.Text.RegularExpressions.Regex.Replace(value, "\\s+", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline);
            return result;
        }
    }
    class OrFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | or(value)]' desc='Returns the OR of two values.  The values provided on each side must be 1/0, yes/no or true/false.'><ns prefix=Math             name=http://www.melmetro.com/formatters/math /><input name='value' desc='The boolean value to compare by.' required='true' /><output desc='The binary OR of the two inputs.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Returns "true" if either side parses as true. Parse exceptions on either side are
        /// swallowed and count as false.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must provide at least one parameter.");
            }
            try
            {
                if (CoreHelpers.ParseBoolOrDefault(value, false))
                {
                    return "true";
                }
            }
            catch (System.Exception)
            {
            }
            try
            {
                if (CoreHelpers.ParseBoolOrDefault(parameters[0], false))
                {
                    return "true";
                }
            }
            catch (System.Exception)
            {
            }
            return "false";
        }
    }
    class PathCombineFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | pathcombine(path)]'desc='Combines two path strings.'><ns prefix='Path'           name=http://www.melmetro.com/formatters/path /><input value='path' desc='The path to be combined with the path represented by the attribute value.' required='true'/><output desc='The combined path.' /></rsb:info>";
            return info;
        }
        /// <summary>
        /// Combines the attribute path with the parameter. An absolute parameter starting with '/'
        /// wins outright. A base starting with '~' is combined textually, segment by segment. Any
        /// other base is resolved to a full file-system path.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");
            }
            string basePath = value;
            string relativePath = parameters[0];
            // A rooted relative path replaces the base entirely, matching the usual path-combine
            // rule.
            if (relativePath.StartsWith("/"))
            {
                return relativePath;
            }
            // '~' paths cannot go through the file-system resolver, so they are joined as plain
            // strings. For example, "~/a/b/" with "../c" gives "~/a/c".
            if (basePath.StartsWith("~"))
            {
                // Trailing slashes are stripped so each appended segment adds exactly one
                // separator.
                basePath = TrimTrailing(basePath, '/');
                string[] segments = StringUtil.Split(relativePath, "/");
                for (int i = 0; i < segments.Length; i++)
                {
                    // Each ".." drops the last segment of the base; with no "/" left the base is
                    // already at its root and stays. Other segments, including "." and empty ones
                    // from doubled slashes, are appended as written.
                    if (segments[i].Equals(".."))
                    {
                        int cut = basePath.LastIndexOf('/');
                        if (cut >= 0)
                        {
                            basePath = StringUtil.Substring(basePath, 0, cut);
                        }
                    }
                    else
                    {
                        basePath = basePath + "/" + segments[i];
                    }
                }
                // The parameter's trailing slash is kept, so a directory reference stays a
                // directory reference.
                if (relativePath.EndsWith("/") && !basePath.EndsWith("/"))
                {
                    basePath += "/";
                }
            }
            else
            {
                basePath = CoreHelpers.CombinePath(basePath, relativePath);
                // GetFullPath resolves any ".." and anchors a relative result against the
                // process's current directory.
                basePath = System.IO.Path.GetFullPath(basePath);
            }
            return basePath;
        }
        /// <summary>
        /// Removes every trailing occurrence of the character, not just one. "~/a//" becomes "~/a",
        /// and a string made only of that character becomes empty.
        /// </summary>
        string TrimTrailing(string path, char trailing)
        {
            string trimmed = path;
            for (int i = path.Length - 1; i >= 0; --i)
            {
                if (path[i] == trailing)
                {
                    trimmed = StringUtil.Substring(trimmed, 0, trimmed.Length - 1);
                }
                else
                {
                    break;
                }
            }
            string result = trimmed;
            return result;
        }
    }
    class PercentageFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | percentage([count])]' desc='Returns the numeric value formatted as a percentage.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><input name='count' desc='Indicates how many places to the right of the decimal are displayed.' default='2'/><output desc='The original value formated as a percentage.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// The "P" format multiplies by 100, so 0.1234 with 2 decimals gives 12.34 with a percent
        /// sign. A negative decimals value keeps the en-US default of 2 digits.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            int decimals = 2;
            if (parameters != null && parameters.Length > 0)
            {
                decimals = CoreHelpers.ParseIntOrDefault(parameters[0], 2);
            }
            double number = CoreHelpers.ParseDoubleOrDefault(value, 0);
            // A fresh, non-user-overridden en-US culture keeps the output independent of the
            // machine's regional settings. Creating a new instance also keeps it writable for the
            // digit change below.
            var format = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
            if (decimals >= 0)
            {
                format.PercentDecimalDigits = decimals;
            }
            string result = number.ToString("P", format);
            return result;
        }
    }
    class PlatformFormatter : RequiredValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='platform' desc='Returns various aspects of the current runtime.'><input name='detail' desc='The information sought about the platform. If detail is not specified, Java or .NET is returned.' values='osname, osversion, version, username'><output desc='The platform information.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// The detail name is matched case-insensitively. No parameter, an empty one, or an unknown
        /// name returns ".net".
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            string result = "";
            if (parameters.Length < 1)
            {
                result = ".net";
                return result;
            }
            string detail = parameters[0];
            if (CoreHelpers.IsNullOrEmpty(detail))
            {
                result = ".net";
                return result;
            }
            detail = detail.ToLower();
            if (detail.Equals("version"))
            {
                result = System.Environment.Version.ToString();
            }
            else if (detail.Equals("osversion"))
            {
                result = System.Environment.OSVersion.Version.ToString();
            }
            else if (detail.Equals("osname"))
            {
                result = System.Environment.OSVersion.Platform.ToString();
            }
            else if (detail.Equals("username"))
            {
                result = System.Environment.UserName;
            }
            else if (detail.Equals("majorversion"))
            {
                result = System.Environment.Version.Major.ToString();
            }
            else
            {
                result = ".net";
            }
            return result;
        }
    }
    class PrintFormatter : IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | print([delim])]' desc='Returns a string with all the values of the attribute concatenated using the specified delimiter.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><input name='delim' desc='Delimiter to separate values with' default=','/><output desc='The concatenated values.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Joins all values with the delimiter placed only between them, so a single value comes
        /// back unchanged. An empty string is an allowed delimiter, while no values at all raises a
        /// ScriptException.
        /// </summary>
        public string Apply(string[] values, string[] parameters)
        {
            if (values == null || values.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "Attribute value is required.");
            }
            string delimiter = ",";
            if (parameters != null && parameters.Length > 0)
            {
                delimiter = parameters[0];
            }
            string joined = "";
            for (int i = 0; i < values.Length; i++)
            {
                joined = joined + values[i] + (i == values.Length - 1 ? "" : delimiter);
            }
            string result = joined;
            return result;
        }
    }
    class RandomIntegerFormatter : RequiredValueFormatterBase, IFunction
    {
        /// <summary>
        /// A single static generator is shared by all instances, so values drawn in quick
        /// succession do not repeat the way separately time-seeded instances can.
        /// </summary>
        private static System.Random generator = new System.Random();
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "([value])]' desc='Returns a random integer between 0 and the parameter value.'><ns prefix=Math             name=http://www.melmetro.com/formatters/math /><input name='value' desc='The value that limits the highest possible random integer.' default='100' /><output desc='A random integer between 0 and the specified value.'/></rsb:info>";
            return info;
        }
        public override string Evaluate(string value, string[] parameters)
        {
            int maximum = 100;
            if (parameters != null && parameters.Length > 0)
            {
                maximum = CoreHelpers.ParseIntOrDefault(parameters[0], 100);
            }
            // Random.Next excludes the upper bound, so the default gives 0 to 99. A maximum below
            // zero makes Next throw ArgumentOutOfRangeException, and a maximum of 0 always gives
            // 0.
            int next;
            lock (generator)
            {
                next = generator.Next(0, maximum);
            }
            string result = CoreHelpers.IntToString(next);
            return result;
        }
    }
    class RandomIntegerFormatterAlias : RandomIntegerFormatter
    {
    }
    class RandomTextFormatter : RequiredValueFormatterBase, IFunction
    {
        private static System.Random generator = new System.Random();
        public string GetDescription()
        {
            string info = "<rsb:info title='[ rss:attr | randomtext([count])]' desc='Returns random text for the specified amount of characters. If empty, the default is 8.'><ns prefix=Miscellaneous    name=http://www.melmetro.com/formatters/misc /><input name='count' desc='The number of characters to return. The default is 8.' default='8'/><output desc='The random text.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Builds text in a fixed character-class pattern. Even positions are digits, odd positions
        /// divisible by 3 are uppercase, and the rest are lowercase. Eight characters follow the
        /// pattern digit, lower, digit, upper, digit, lower, digit, lower.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            int count = 8;
            // The count parameter is read only when exactly one parameter is given. Otherwise the
            // default of 8 stands, and a count of zero or less yields an empty string.
            if (parameters.Length == 1)
            {
                try
                {
                    count = CoreHelpers.ParseIntOrDefault(parameters[0], 8);
                }
                catch (System.Exception)
                {
                }
            }
            string result = "";
            lock (generator)
            for (int i = 0; i < count; i++)
            {
                if (i % 2 == 0)
                {
                    // The offsets 48, 65 and 97 are the ASCII codes of '0', 'A' and 'a'. Next(10)
                    // and Next(26) return values from 0 up to but excluding the argument.
                    result = result + (char)(48 + generator.Next(10));
                }
                else if (i % 3 == 0)
                {
                    result = result + (char)(65 + generator.Next(26));
                }
                else
                {
                    result = result + (char)(97 + generator.Next(26));
                }
            }
            return result;
        }
    }
    class FileSizeFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' desc='Returns a readable, formatted size.'>  <input name='bytes' desc='The size in bytes.'/>  <output desc='The formatted size.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Picks the largest binary unit the size reaches, with up to two decimals. For example,
        /// 1536 gives "1.5 KB" and 1048576 gives "1 MB". Parse errors are rethrown as a
        /// ScriptException named GetFileSize.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            string formatted = "";
            try
            {
                double size = double.Parse(value);
                // 1024 cubed is 1073741824, which fits in an int, so this comparison does not
                // overflow.
                if (size >= (1024 * 1024) * 1024)
                {
                    formatted = string.Format("{0:##.##}", size / ((1024 * 1024) * 1024)) + " GB";
                }
                else if (size >= 1024 * 1024)
                {
                    formatted = string.Format("{0:##.##}", size / (1024.0 * 1024)) + " MB";
                }
                else if (size >= 1024)
                {
                    formatted = string.Format("{0:##.##}", size / 1024.0) + " KB";
                }
                else
                {
                    // The "##" format prints no digit for zero, so a size of 0 comes out as "
                    // Bytes".
                    formatted = string.Format("{0:##}", size) + " Bytes";
                }
            }
            catch (System.Exception ex)
            {
                throw new ScriptException("GetFileSize", ex.Message);
            }
            string result = formatted;
            return result;
        }
    }
    class NvDerivedFormatterOne : MatchFormatter
    {
    }
    class NvDerivedFormatterTwo : MatchFormatter
    {
    }
    class RegexReplaceFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | regexreplace(search, replacewith[, startat])]' desc='Replaces all occurences of the regular expression pattern found in the attribute value with replacewith.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><input name='search'        desc='The regular expression to search with.'   required=true /><input name='replacewith'   desc='The text to replace the match with.'      required=true /><input name='startat'       desc='The character index at which to start replacement.' default='0' /><output                     desc='The regex replaced string.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Applies the regex only from startAt onward. The head is copied untouched, so with
        /// Multiline a '^' can also match at startAt itself. An empty value is returned as is
        /// before the pattern is compiled.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            if (parameters.Length < 2)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must provide both the search string and the replacement text to regexreplace.");
            }
            if (CoreHelpers.IsNullOrEmpty(value))
            {
                return value;
            }
            int startAt = 0;
            if (parameters.Length > 2)
            {
                startAt = CoreHelpers.ParseIntOrDefault(parameters[2], 0);
            }
            // An empty pattern returns the replacement text as the whole result rather than
            // inserting it between every character.
            if (parameters[0] == "")
            {
                return parameters[1];
            }
            string head = StringUtil.Substring(value, 0, startAt);
            string tail = StringUtil.Substring(value, startAt);
            var regex = new System.Text.RegularExpressions.Regex(parameters[0], System.Text.RegularExpressions.RegexOptions.Multiline);
            tail = regex.Replace(tail, parameters[1]);
            return head + tail;
        }
    }
    class RemoveFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | remove(index[, count])]' desc='Deletes the characters from the attribute value; begins at the index specified by the first parameter.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><input name='index' desc='The position to begin deleting the characters .' required='true' /><input name='count' desc='The number of characters to delete. If not provided all characters starting from specified index will be deleted.'  /><output desc='The string that represents the attribute value after the specified number of characters has been deleted.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Deletes from index up to count characters. The count is clamped to what remains, so
        /// "abcdef" with index 2 and count 10 gives "ab". An index past the end, or a count of 0 or
        /// less, returns the value unchanged.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set at least one parameter.");
            }
            if (CoreHelpers.IsNullOrEmpty(value))
            {
                return "";
            }
            // A negative or unparsable index is treated as 0.
            int index = System.Math.Max(CoreHelpers.ParseIntOrDefault(parameters[0], 0), 0);
            if (index >= value.Length)
            {
                return value;
            }
            // A missing or unparsable count defaults to the full length, so everything from index
            // onward is removed.
            int count = parameters.Length > 1 ? CoreHelpers.ParseIntOrDefault(parameters[1], value.Length) : value.Length;
            if (count <= 0)
            {
                return value;
            }
            string result = value.Remove(index, System.Math.Min(count, value.Length - index));
            return result;
        }
    }
    class ReplaceFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | replace(oldvalue, newvalue[, ishex])]' desc='Replaces all occurrences of the first parameter in the string represented by the attribute value with the value of the second parameter.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><input name='oldvalue' desc='The string to be replaced.' required='true' /><input name='newvalue' desc='The string to replace all occurences of the first parameter.' required='true' /><input name='ishex' desc=\"Set to 'true' if the first parameter is a hex representation of a character to replace.\" default='false' /><output desc='The attribute value with all occurences of the first parameter replaced with the value of the second parameter.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Replaces every occurrence of the first parameter. When the third parameter is "true",
        /// the first parameter is read as a hex character code, so "41" stands for 'A'.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            if (parameters.Length < 2)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set at least one parameter.");
            }
            if (CoreHelpers.IsNullOrEmpty(value))
            {
                return value;
            }
            if (parameters.Length > 2 && "true".Equals(parameters[2].ToLower()))
            {
                parameters[0] = HexToChar(parameters[0]);
            }
            // An empty search string returns the replacement text as the whole result.
            if (parameters[0] == "")
            {
                return parameters[1];
            }
            value = CoreHelpers.ReplaceIfNotEmpty(value, parameters[0], parameters[1]);
            return value;
        }
        /// <summary>
        /// Converts a hex code to one UTF-16 character. Text that is not valid hex makes
        /// Convert.ToInt32 throw FormatException, and codes above FFFF make Convert.ToChar throw
        /// OverflowException.
        /// </summary>
        string HexToChar(string hex)
        {
            int code = System.Convert.ToInt32(hex, 16);
            string result = System.Convert.ToChar(code).ToString();
            return result;
        }
    }
    class LastIndexOfFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | rfind(substring[, startindex]) ]' desc='Returns the highest index at which the substring is found in the attribute value.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><input name='substring' desc='The string to search for in the original value.' required='true' /><input name='startindex' desc='The index at which to start the search.' /><output desc='The index at which the substring is found.  If the substring is not found, -1 is returned.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// The search starts from startIndex and goes leftward, clamped into 0 to Length-1. A
        /// missing or unparsable start index searches from the last character, and a miss returns
        /// -1.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set at least one parameter.");
            }
            int startIndex;
            startIndex = parameters.Length > 1 ? CoreHelpers.ParseIntOrDefault(parameters[1], value.Length - 1) : value.Length - 1;
            startIndex = System.Math.Min(startIndex, value.Length - 1);
            startIndex = System.Math.Max(startIndex, 0);
            string result = CoreHelpers.IntToString(value.LastIndexOf(parameters[0], startIndex));
            return result;
        }
    }
    class RightJustifyFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | rjust(width[, character])]' desc='Returns the attribute value in a string of length specified by the second parameter, right-justfied. Padding is done using the fillchar specified by the first parameter.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><input name='width'     desc='The total width of the output string.' required='true'/><input name='character' desc='The character used for padding, if not specified this defaults to a space.' default=' ' /><output desc='The string right justified with the required padding.  The original string is returned if the requested width is less than length of the attribute.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Left-pads to the given width with the first character of the second parameter. A value
        /// already at least that wide, or an unparsable width (treated as 0), is returned
        /// unchanged.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set at least one parameter.");
            }
            char paddingChar = ' ';
            if (parameters.Length > 1 && !CoreHelpers.IsNullOrEmpty(parameters[1]))
            {
                paddingChar = parameters[1][0];
            }
            int width = CoreHelpers.ParseIntOrDefault(parameters[0], 0);
            if (value.Length < width)
            {
                int paddingLength = width - value.Length;
                string padding = "";
                for (int i = 0; i < paddingLength; i++)
                {
                    padding = padding + paddingChar;
                }
                return padding + value;
            }
            return value;
        }
    }
    class VaDerivedFormatter : RootDirectoryFormatter
    {
    }
    class SplitTokenFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | rspit(delimiter, index)]' desc='Splits the string represented by the attribute value into tokens delimited with the first parameter and returns the token at the index specified by the second parameter; counts from the right.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><input name='delimiter' desc='The string used as a separator for splitting the string into tokens.' required='true' /><input name='index' desc='The index of the token requested where the first token is at index 1.' required='true' /><output desc='The requested token.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Returns the token counted from the right, 1-based. With tokens a,b,c, index 1 gives c
        /// and index 3 gives a. Negative indexes count from the left: -1 gives a and -3 gives c.
        /// Index 0, an empty value, or an index out of range gives an empty string.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            if (parameters.Length < 2)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set two paramters.");
            }
            int index = CoreHelpers.ParseIntOrDefault(parameters[1], 1);
            if (index == 0 || CoreHelpers.IsNullOrEmpty(value))
            {
                return "";
            }
            // An empty delimiter falls back to a single space rather than splitting on nothing.
            string delimiter = CoreHelpers.IsNullOrEmpty(parameters[0]) ? " " : parameters[0];
            string[] tokens = CoreHelpers.SplitAndTrim(value, false, delimiter);
            int tokenCount = tokens.Length;
            if (index >= 1 && index <= tokenCount)
            {
                // Maps a right-based 1..count index to a 0-based array index, for example 1 of 3
                // becomes 2.
                index = tokenCount - index;
            }
            else if (index < 0 && tokenCount + index >= 0)
            {
                // Maps a left-based negative index to a 0-based index, for example -1 becomes 0.
                // The guard above rejects anything past the first token.
                index = -1 - index;
            }
            else
            {
                return "";
            }
            return tokens[index];
        }
    }
    class SubstringFormatter2 : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | substring(index[, length])]' desc='Returns a substring of the attribute value; starts at the index specified by the parameter and counts to the right.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><input name='index' desc='The index at which the substring starts from the right.' required='true' /><input name='length' desc='The length of characters from start index. The substring to the end is returned if length is not specified.'/><output desc='The substring.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Takes a substring measured from the right end. The index is the number of characters
        /// dropped from the right. The optional length counts further leftward from that point and
        /// is clamped to the string's length. A negative or out-of-range index returns the value
        /// unchanged.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");
            }
            int index = CoreHelpers.ParseIntOrDefault(parameters[0], 0);
            // -1 marks "no length given" and is also the fallback for an unparsable length. Either
            // way the whole remainder up to the index is kept.
            int length = parameters.Length > 1 ? CoreHelpers.ParseIntOrDefault(parameters[1], -1) : -1;
            if (!(index < 0) && value.Length > index)
            {
                if (length < 0)
                {
                    value = StringUtil.Substring(value, 0, value.Length - index);
                }
                else
                {
                    // Clamping to value.Length keeps the start offset below from going negative
                    // when index plus length runs past the left end.
                    length = System.Math.Min(value.Length, index + length);
                    value = StringUtil.Substring(value, value.Length - length, value.Length - index);
                }
            }
            string result = value;
            return result;
        }
    }
    class S3LinkFormatter : RequiredValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[ rss:attr | s3link(sharedkey, accesskey, bucket, path) ]' desc='Retrieves the link required for S3.'><ns prefix=Miscellaneous    name=http://www.melmetro.com/formatters/misc /><input name=sharedkey   desc='The shared key used to access Amazon.' required=true /><input name=accesskey   desc='The access key used to access Amazon.' required=true /><input name=bucket      desc='The bucket used to access Amazon.' required=true /><input name=path        desc='The path within the bucket for your Amazon account.' required=true /><output desc='The link required for S3.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Needs four parameters in the order shared key, access key, bucket, path. The values are
        /// concatenated exactly as given, without any URL encoding.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            if (parameters.Length < 4)
            {
                throw new ScriptException("missingparameters", "You must provide at least a sharedkey, accesskey, bucket, and path in order to retrieve a link");
            }
            string link = "s3://" + parameters[2] + ".s3.amazonaws.com/" + parameters[3] + "?SharedKey=" + parameters[0] + "&AccessKey=" + parameters[1];
            return link;
        }
    }
    class Sha1HashFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | sha1hash([converttobase64])]' desc='Computes the SHA1 hash of the attribute value.'><input name='encodetobase64' desc='Is convert result into a base64-encoded string' values='true, false' def='true' /><ns prefix=Miscellaneous    name=http://www.melmetro.com/formatters/misc /><output desc='The base-64-encoded SHA1 hash.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Returns base64 by default. Only a first parameter that parses as false switches the
        /// output to hex.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            string text = value;
            System.Security.Cryptography.HashAlgorithm algorithm = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] hash = algorithm.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
            string result;
            if (parameters.Length > 0 && !CoreHelpers.ParseBoolOrDefault(parameters[0], true))
            {
                result = CoreHelpers.BytesToString(CoreHelpers.BytesToHex(hash, true));
            }
            else
            {
                result = System.Convert.ToBase64String(hash);
            }
            return result;
        }
    }
    class NxDerivedFormatter : LeftSplitFormatter
    {
    }
    class SqlEscapeFormatter : SingleValueFormatterBase, IFunction
    {
        private int dbType = 0;
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | sqlescape()]' desc='Converts the attribute value to a SQL-escaped, single-line string.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><input name='dbtype' desc='The database type to encode.' default='SQL' values='SQL,SQLite' /><output desc='A SQL-escaped version of the attribute value.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// Builds an escaped SQL expression. Plain runs go inside quotes, and each tab, CR, LF,
        /// quote or semicolon is pulled out as a separate encoded term, joined with '+' (SQL) or
        /// '||' (SQLite). For example, "it's" gives 'it' + CHAR(39) + 's', and the output is always
        /// one line.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            this.dbType = 0;
            if (parameters != null && parameters.Length > 0)
            {
                // Only "sqlite", compared case-insensitively, switches dbType to 1. Any other
                // first parameter, or none, keeps the default of 0.
                if (parameters[0].ToLower().Equals("sqlite"))
                {
                    this.dbType = 1;
                }
            }
            bool quote = true;
            // The second parameter turns quoting off only when it is "false" in any case. Without
            // quotes, literal runs are emitted bare and separated by spaces.
            if (parameters != null && parameters.Length > 1)
            {
                if (parameters[1].ToLower().Equals("false"))
                {
                    quote = false;
                }
            }
            // An empty input still has to be a valid SQL operand, so it becomes an empty literal,
            // or nothing when quoting is off.
            if (value.Length == 0)
            {
                return quote ? "''" : "";
            }
            string concatOperator = "";
            switch (this.dbType)
            {
                case 0:
                    concatOperator = "+";
                    break;
                case 1:
                    concatOperator = "||";
                    break;
            }
            string result = "";
            bool inLiteral = false;
            for (int i = 0; i < value.Length; i++)
            {
                char current = value[i];
                switch (current)
                {
                    case '\t':
                    case '\n':
                    case '\r':
                    case '\'':
                    case ';':
                        // Close an open literal run first, so the encoded term sits outside the
                        // quotes.
                        if (inLiteral)
                        {
                            result += quote ? "' " : " ";
                            inLiteral = false;
                        }
                        // No operator is placed before the first term, so the result never starts
                        // with a dangling '+' or '||'.
                        if (result.Length > 0)
                        {
                            result = result + concatOperator + " ";
                        }
                        result = result + EncodeChar(current) + " ";
                        break;
                    default:
                        // Open a new quoted run only on the transition out of encoded terms.
                        // Consecutive plain characters share one literal.
                        if (!inLiteral)
                        {
                            if (result.Length > 0)
                            {
                                result = result + concatOperator + " ";
                            }
                            if (quote)
                            {
                                result += "'";
                            }
                            inLiteral = true;
                        }
                        result += current;
                        break;
                }
            }
            // The loop closes a run only when a special character follows it, so a trailing run is
            // closed here.
            if (inLiteral && quote)
            {
                result += "'";
            }
            return result;
        }
        /// <summary>
        /// Lookup table for EncodeChar. Index n holds the uppercase hex digit for the 4-bit value
        /// n, so the two lookups there emit exactly two digits per byte.
        /// </summary>
        static char[] HexDigits = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
        /// <summary>
        /// Renders one special character as a SQL expression instead of a quoted literal. The
        /// dialect chosen by dbType (0 or 1) decides the form, and any other dbType yields an empty
        /// string.
        /// </summary>
        string EncodeChar(char character)
        {
            byte code;
            int type = this.dbType;
            switch (type)
            {
                case 0:
                    // SQL Server style. The character's UTF-16 code is written in decimal, so a
                    // single quote becomes CHAR(39).
                    return "CHAR(" + (int)character + ")";
                case 1:
                    // The cast keeps only the low 8 bits of the character. For the characters
                    // routed here (tab, newline, carriage return, quote, semicolon) that is the
                    // whole code, so ';' becomes x'3B'.
                    code = (byte)character;
                    return "x'" + HexDigits[code >> 4 & 0xF] + HexDigits[code & 0xF] + "'";
                default:
                    return "";
            }
        }
    }
    class SevviTecotFormatter : SingleValueFormatterBase, IFunction
    {
        public string GetDescription()
        {
            string info = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' desc='Returns the square root of the numeric attribute value.'><ns prefix=Math             name=http://www.melmetro.com/formatters/math /><output desc='The square root of the attribute value.'/></rsb:info>";
            return info;
        }
        /// <summary>
        /// A negative value gives NaN from Math.Sqrt rather than an error.
        /// </summary>
        public override string Evaluate(string value, string[] parameters)
        {
            string result = CoreHelpers.DoubleToString(System.Math.Sqrt(CoreHelpers.ParseDoubleOrDefault(value, 0)));
            return result;
        }
    }
}
