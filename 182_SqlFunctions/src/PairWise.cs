/*
 * Implements a set of SQL Server style scalar functions, from PATINDEX through SYSDATETIME, as
 * classes that derive from SqlFunction and implement IFunction. Each class pairs Describe, which
 * returns help markup for the signature, inputs and output, with an Evaluate override. Evaluate
 * receives every argument as a string, checks the argument count, parses numbers through
 * MathHelper or int.Parse, and returns its result as a string, or null for several empty or
 * out-of-range inputs. Wrong argument counts and unparsable values are raised as exceptions built
 * by CacheErrors.Create. The only state shared between calls is the static formatter held by the
 * REPLACE and RTRIM classes, and ROUND calls REPLICATE to build its number format.
 */
using System;
using System.Linq;

namespace SqlFunctions
{
    /// <summary>
    /// PATINDEX: turns a SQL LIKE-style pattern into a .NET regular expression and reports the
    /// 1-based position of the first match.
    /// </summary>
    internal class PatIndexFunction : SqlFunction, IFunction
    {
        #region IFunction Members
        /// <summary>
        /// Returns static help markup only; Evaluate never reads it, so editing the text changes
        /// documentation but not behaviour.
        /// </summary>
        public string Describe()
        {
            return "<rsb:info title='PATINDEX(pattern, expression)' " +
                "desc='Returns the starting position of the first occurrence of the pattern in the expression. Returns 0 if the pattern is not found.'>" +
                "<ns prefix=SqlString         name=http://www.melmetro.com/formatters/string />" +
                "<input name='pattern' desc='The character expression that contains the sequence to be found. The wild card character % can be used only at the start or end of the expression.' req='true'/>" +
                "<input name='expression' desc='The expression, typically a column, to search for the pattern.' req='true'/>" +
                "<output desc='The starting position of the first occurrence of the pattern in the expression.' xs:type='int'/>" +
                "</rsb:info>";
        }

        /// <summary>
        /// args[0] is the pattern and args[1] is the text searched; a null or empty pattern yields
        /// null rather than "0".
        /// </summary>
        public override string Evaluate(string[] args)
        {
            if (args[0] != null && args[0].Length > 0)
            {
                string pattern = args[0];
                bool startsWith = false;
                bool endsWith = false;

                // A leading or trailing '%' is recorded and removed, and it decides which regex
                // anchor the remaining text gets.
                if(pattern.StartsWith("%"))
                {
                    startsWith = true;
                }
                if (pattern.EndsWith("%"))
                {
                    endsWith = true;
                }

                if(startsWith && endsWith)
                {
                    // With '%' at both ends no anchor is added, so the regex may match anywhere in
                    // the expression.
                    pattern = StringUtil.Substring(pattern, 1, pattern.Length - 1);
                }
                else if(startsWith && !endsWith)
                {
                    // '%' only at the start means the rest must end the expression, so '$' anchors
                    // it; for example "%lo" becomes "lo$", which matches "hello" at index 3 and
                    // returns "4".
                    pattern = pattern.Substring(1) + "$";
                }
                else if (!startsWith && endsWith)
                {
                    // '%' only at the end means the rest must begin the expression, so '^' anchors
                    // it; for example "he%" becomes "^he" and returns "1" for "hello".
                    pattern = "^" + pattern.Substring(0, pattern.Length - 1);
                }
                else
                {
                    // A pattern with no '%' at either end is never searched, and the result is
                    // always "0".
                    return "0";
                }

                TextBuilder builder = new TextBuilder();
                // Each '_' becomes ".+", which matches one or more characters. Every other
                // character is copied unchanged, so it keeps whatever meaning it has in regex
                // syntax.
                for (int i = 0; i < pattern.Length; i++)
                {
                    char c = pattern[i];
                    if (c == '_')
                        builder.Append(".+");
                    else
                        builder.Append(c);
                }
                pattern = builder.ToString();


                // Singleline lets '.' also match newline characters, so a '_' can span line breaks
                // in the expression.
                System.Text.RegularExpressions.Regex sqlRegex = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.Singleline);
                System.Text.RegularExpressions.Match match = sqlRegex.Match(args[1]);
                // Match.Index is 0-based, and adding 1 gives the SQL-style 1-based position.
                if (match.Success)
                    return (match.Index + 1).ToString();
                else
                    return "0";
            }


            // Reached only when the pattern is null or empty.
            return null;
        }

        #endregion
    }

    /// <summary>
    /// PI: returns the constant pi as text and accepts no arguments.
    /// </summary>
    internal class PiFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='PI ( )' desc='Returns the constant value of pi.'>" +
                "<ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string />" +
                "<output desc='The constant value of pi.' xs:type='double'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            // Passing any argument is an error rather than being ignored.
            if (args.Length > 0)
            {
                throw CacheErrors.Create("PI", "No parameters are accepted.", new object[0]);
            }

            // Calling double.ToString() without arguments formats with the current culture, so the
            // decimal separator depends on the thread culture.
            return System.Math.PI.ToString();
        }

        #endregion
    }

    /// <summary>
    /// POWER: raises the first numeric argument to the power of the second.
    /// </summary>
    internal class PowerFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='POWER ( float_expression , y )' desc='Returns the value of the specified expression raised to the specified power.'>" +
                "<ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string />" +
                "<input name='float_expression' desc='The float expression.' required='true' />" +
                "<input name='y' desc='The power to raise float_expression to.' required='true' />" +
                "<output desc='The value of the specified expression raised to the specified power.' xs:type='double'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 2)
            {
                throw CacheErrors.Create("POWER", "Two parameters are required.", new object[0]);
            }

            // The one-element array serves as an output slot for TryParseDouble. It is reused for
            // both arguments, so the first value must be copied out before the second parse
            // overwrites it.
            double[] dval = new double[1];

            if (!MathHelper.TryParseDouble(args[0], dval))
                MathHelper.ThrowCastToNumber("POWER", args[0]);

            // Copied now because the next TryParseDouble call writes into the same dval[0].
            double d = dval[0];

            if (!MathHelper.TryParseDouble(args[1], dval))
                MathHelper.ThrowCastToNumber("POWER", args[1]);

            double d2 = dval[0];

            // Math.Pow follows IEEE rules, so cases such as a negative base with a fractional
            // exponent produce NaN as text rather than an error.
            string ret = System.Math.Pow(d, d2).ToString();
            return ret;
        }

        #endregion
    }

    /// <summary>
    /// QUOTENAME: wraps a string in delimiters and doubles each embedded closing delimiter, so the
    /// result reads as one quoted identifier.
    /// </summary>
    internal class QuoteNameFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='QUOTENAME(character_string [, quote_character])' desc='Returns a valid SQL Server-delimited identifier by adding the necessary delimiters to the specified Unicode string.'>" +
                "<ns prefix=SqlString         name=http://www.melmetro.com/formatters/string />" +
                "<input name='character_string' " +
                "desc='The string of Unicode character data. The string is limited to 128 characters. " +
                "Inputs greater than 128 characters return null.' req='true' />" +
                "<input name='quote_character' desc='The optional single character to be used as the delimiter. Can be a single quotation mark, a left or right bracket, or a double quotation mark. " +
                "If quote_character is not specified brackets are used.' />" +
                "<output desc='The quoted string.'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            // One or two arguments are accepted; more than two throws even though the message asks
            // for two.
            if (args.Length < 1)
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "At least one parameter is required.", new object[0]);

            if (args.Length > 2)
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "You must set two parameters.", new object[0]);

            // A null, empty or over-128-character string returns null instead of throwing.
            if (args[0] == null || args[0].Length == 0 || args[0].Length > 128)
                return null;

            string s = args[0];

            char c;
            // Without a usable second argument, brackets are the default. Only the first character
            // of the second argument is used, and any character is accepted.
            if (args.Length <= 1 || args[1] == null || args[1].Length == 0)
                c = ']';
            else
                c = args[1][0];

            // Normalising '[' to ']' makes "[" and "]" behave the same: both give bracket quoting,
            // with ']' as the character that must be escaped.
            if (c == '[')
                c = ']';

            TextBuilder builder = new TextBuilder();

            // For brackets the opening delimiter differs from the closing one; for every other
            // character the same character opens and closes.
            if (c == ']')
                builder.Append('[');
            else
                builder.Append(c);

            // Only the closing delimiter is doubled; for example "a]b" with brackets becomes
            // "[a]]b]", and an embedded '[' stays single.
            for (int i = 0; i < s.Length; i++)
            {
                char c1 = s[i];
                if (c1 == c)
                {
                    builder.Append(c1);
                    builder.Append(c1);
                }
                else
                    builder.Append(c1);
            }

            // Closes with c, which is ']' for bracket quoting and otherwise the chosen quote
            // character.
            builder.Append(c);

            return builder.ToString();
        }

        #endregion
    }

    /// <summary>
    /// RADIANS: converts a degree value to radians through MathHelper.DegreesToRadians.
    /// </summary>
    internal class RadiansFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='RADIANS ( float_expression )' desc='Returns the angle in radians of the angle in degrees.'>" +
                "<ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string />" +
                "<input name='float_expression' desc='The degrees of the angle as a float expression.' required='true' />" +
                "<output desc='The angle in radians.' xs:type='double'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            // Only a missing argument is rejected; any arguments after the first are ignored.
            if (args.Length < 1)
            {
                throw CacheErrors.Create("RADIANS", "You must set one parameter.", new object[0]);
            }

            double[] dval = new double[1];
            if (!MathHelper.TryParseDouble(args[0], dval))
                MathHelper.ThrowCastToNumber("RADIANS", args[0]);

            // The result is formatted with the current culture, like the other numeric results
            // here.
            return MathHelper.DegreesToRadians(dval[0]).ToString();

        }

        #endregion
    }

    /// <summary>
    /// RAND: returns a pseudorandom double, either unseeded or seeded with an integer argument.
    /// </summary>
    internal class RandFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='RAND ( [ seed ] )' desc='Returns a pseudorandom float value from 0 through 1, exclusive.'>" +
                "<ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string />" +
                "<input name='seed' " +
                "desc='The optional integer expression that specifies the seed value. If seed is not specified, a seed value at random will be assigned.' />" +
                "<output desc='The random number generated.' xs:type='double'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            // With no arguments MathHelper.RandomNumber is used; otherwise the first argument is
            // the seed and any further arguments are ignored.
            if (args.Length == 0)
            {
                return MathHelper.RandomNumber().ToString();
            }
            else
            {
                // The seed must parse as an integer; fractional text is reported through
                // ThrowCastToInteger instead of being truncated.
                int[] ival = new int[1];
                if (!MathHelper.TryParseInt(args[0], ival))
                    MathHelper.ThrowCastToInteger("RAND", args[0]);

                // The parsed seed goes to MathHelper.SeededRandom, and that helper alone decides
                // how the seed affects the result.
                return MathHelper.SeededRandom(ival[0]).ToString();
            }
        }

        #endregion
    }

    /// <summary>
    /// REPLACE: replaces every occurrence of one substring with another by delegating to a
    /// ReplaceFormatter.
    /// </summary>
    internal class ReplaceFunction : SqlFunction, IFunction
    {
        /// <summary>
        /// A single static formatter is shared by every ReplaceFunction instance and call; Evaluate
        /// passes all its input as arguments and keeps nothing on this class.
        /// </summary>
        private static ReplaceFormatter replaceFormatter = new ReplaceFormatter();

        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='REPLACE(string_expression, string_pattern, string_replacement)' " +
                "desc='Replaces all occurrences of a string with another string.'>" +
                "<ns prefix=SqlString         name=http://www.melmetro.com/formatters/string />" +
                "<input name='string_expression' desc='The string expression to be searched. Can be a character or binary data type.' req='true' />" +
                "<input name='string_pattern' desc='The substring to be found. Cannot be an empty string.' req='true'/>" +
                "<input name='string_replacement' desc='The replacement string.' req='true'/>" +
                "<output desc='The new string.'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args == null || args.Length != 3)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "You must set three parameters.", new object[0]);
            }

            // Any null among the three arguments makes the whole result null. Otherwise the
            // formatter gets the expression as its target and the pattern and replacement, in that
            // order, as its parameter array.
            if (args[0] == null || args[1] == null || args[2] == null)
                return null;
            else
                return replaceFormatter.Evaluate(args[0], new string[] { args[1], args[2] });
        }

        #endregion
    }

    /// <summary>
    /// REPLICATE: concatenates a string with itself a given number of times; ROUND also uses it to
    /// build runs of zeros.
    /// </summary>
    internal class ReplicateFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='REPLICATE ( string_expression ,integer_expression ) ' " +
                "desc='Repeats the string value the specified number of times.'>" +
                "<ns prefix=SqlString         name=http://www.melmetro.com/formatters/string />" +
                "<input name='string_expression' desc='The string to replicate.' req='true' />" +
                "<input name='integer_expression' desc='The repeat count.' req='true' />" +
                "<output desc='The replicated string.'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 2)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "You must set two parameters.", new object[0]);
            }

            // A null string gives an empty string, not null, and the count is then never parsed.
            if (args[0] == null)
                return "";

            int result = 0;
            // A null, non-numeric or out-of-range count makes Int32.Parse throw, and the catch
            // turns that into the function's own error.
            try
            {
                result = Int32.Parse(args[1]);
            }
            catch (Exception e)
            {
                throw CacheErrors.Create("replicate", "You must provide a positive number for the repeat count.", new object[0]);
            }

            // Zero or a negative count returns null rather than an empty string.
            if (result < 1)
                return null;

            TextBuilder builder = new TextBuilder();
            // Appends once per count; for example "ab" with count 3 gives "ababab".
            while (result > 0)
            {
                builder.Append(args[0]);
                result--;
            }

            return builder.ToString();
        }

        #endregion
    }

    /// <summary>
    /// REVERSE: returns the characters of one string in reverse order, or null for null input.
    /// </summary>
    internal class ReverseFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='REVERSE ( string_expression )' desc='Returns the reverse order of the string expression.'>" +
                "<ns prefix=SqlString         name=http://www.melmetro.com/formatters/string />" +
                "<input name='string_expression' desc='The string.' required='true' />" +
                "<output desc='The reversed string.'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 1)
            {
                throw CacheErrors.Create("reverse", "You must set one parameter.", new object[0]);
            }

            if (args[0] == null)
                return null;

            // The reversal is carried out by TextBuilder.Reverse on a builder seeded with the
            // input.
            TextBuilder builder = new TextBuilder(args[0]);
            return builder.Reverse().ToString();
        }

        #endregion
    }

    /// <summary>
    /// RIGHT: returns the last n characters of a string.
    /// </summary>
    internal class RightFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='RIGHT ( character_expression , integer_expression )' desc='Returns the right part of the string with the specified number of characters.'>" +
                "<ns prefix=SqlString         name=http://www.melmetro.com/formatters/string />" +
                "<input name='character_expression' desc='The character expression.' required='true' />" +
                "<input name='integer_expression' desc='The positive integer that specifies how many characters of the character expression will be returned.' required='true' />" +
                "<output desc='The substring.'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 2)
            {
                throw CacheErrors.Create("right", "You must set two parameters.", new object[0]);
            }

            if (args[0] == null)
                return null;

            string s = args[0];
            // The -1 sentinel means a failed parse falls into the same negative-length error below
            // instead of surfacing a parse exception.
            int length = -1;
            try
            {
                length = int.Parse(args[1]);
            }
            catch (Exception e)
            {
            }

            // Zero is allowed and selects no characters.
            if (length < 0)
                throw CacheErrors.Create("right", "You must provide a positive number for the characters to count.", new object[0]);

            // Passes start = max(0, len - n) and end = len; for "hello" with 3 that is start 2 and
            // end 5, and any count of 5 or more starts at 0.
            return StringUtil.Substring(s, Math.Max(0, s.Length - length), s.Length);

        }

        #endregion
    }

    /// <summary>
    /// ROUND: rounds or truncates a number to a given precision, then formats it with as many
    /// decimal places as the input text had.
    /// </summary>
    internal class RoundFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='ROUND ( numeric_expression , length [ ,function ] )' desc='Returns the numeric value rounded to the specified length or precision.'>" +
                "<ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string />" +
                "<input name='numeric_expression' desc='The expression of a numeric data type.' required='true' />" +
                "<input name='length' desc='The precision to round the numeric expression to.' required='true' />" +
                "<input name='function' desc='Optional type of operation to perform. When the function parameter is omitted or has a value of 0 (default), numeric_expression is rounded. When a value other than 0 is specified, numeric_expression is truncated.' />" +
                "<output desc='The absolute (positive) value of the specified numeric expression.' xs:type='double'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length < 2)
                throw CacheErrors.Create("ROUND", "You must set at least two parameters.", new object[0]);

            if (args.Length > 3)
                throw CacheErrors.Create("ROUND", "You can set at most three parameters.", new object[0]);

            // Counts the characters after the first '.' in the original text; "12.345" gives
            // decimalLen 3. This count drives both the first rounding and the output format.
            int decimalIdx = args[0].IndexOf('.');
            int decimalLen = 0;
            if (decimalIdx > -1)
            {
                decimalLen = args[0].Substring(decimalIdx + 1).Length;
            }

            double[] dval = new double[1];
            if (!MathHelper.TryParseDouble(args[0], dval))
                MathHelper.ThrowCastToNumber("ROUND", args[0]);

            int[] ival = new int[1];
            if (!MathHelper.TryParseInt(args[1], ival))
                MathHelper.ThrowCastToInteger("ROUND", args[1]);

            // Any nonzero third argument selects truncation, and zero or an absent third argument
            // selects rounding.
            bool truncate = false;
            int[] ival2 = new int[1];
            if (args.Length > 2)
            {
                if (!MathHelper.TryParseInt(args[2], ival2))
                    MathHelper.ThrowCastToInteger("ROUND", args[2]);

                if (ival2[0] != 0)
                    truncate = true;
            }

            // The value is first normalised to its own written precision, and only then rounded or
            // truncated to the requested length.
            double round = MathHelper.RoundTo(decimalLen, dval[0]);
            if (truncate)
                round = MathHelper.TruncateTo(ival[0], round);
            else
                round = MathHelper.RoundTo(ival[0], round);

            // With '#' as the integer placeholder, a nonzero value below 1 prints without a
            // leading zero; "0" is used only when the result is exactly zero.
            string format = round == 0 ? "0" : "#";
            if(decimalLen > 0)
            {
                // Appends decimalLen zeros through REPLICATE. For input "12.345" the format is
                // "#.000", so the output always shows three decimals, padded with zeros, whatever
                // length was requested.
                format += "." + new ReplicateFunction().Evaluate(new string[] { "0", decimalLen.ToString() });
            }

            string ret = round.ToString(format);
            return ret;
        }
        #endregion
    }

    /// <summary>
    /// RTRIM: removes trailing characters from one string by delegating to a shared
    /// TrimEndFormatter.
    /// </summary>
    internal class RtrimFunction : SqlFunction, IFunction
    {
        /// <summary>
        /// A static instance shared across all calls; Evaluate gives it no extra parameters.
        /// </summary>
        private static TrimEndFormatter trimEndFormatter = new TrimEndFormatter();

        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='RTRIM(character_expression)' desc='Returns the character expression after it removes trailing blanks.'>" +
                "<ns prefix=SqlString         name=http://www.melmetro.com/formatters/string />" +
                "<input name='character_expression' desc='The character expression.' req='true'/>" +
                "<output desc='The character expression with no trailing blanks.'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 1)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "You must set one parameter.", new object[0]);
            }

            // The argument goes to the formatter as is, including null, and the formatter's result
            // is returned unchanged.
            string ret = trimEndFormatter.Evaluate(args[0], new string[0]);

            return ret;
        }

        #endregion
    }

    /// <summary>
    /// SIGN: maps a number to "-1", "0" or "1".
    /// </summary>
    internal class SignFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='SIGN ( numeric_expression )' desc='Returns the positive sign (1), 0, or negative sign (-1) of the specified expression.'>" +
                "<ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string />" +
                "<input name='numeric_expression' desc='The expression of an indeterminate data type except for the bit data type.' required='true' />" +
                "<output desc='The positive sign (1) , 0, or negative sign (-1).' xs:type='int'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 1)
            {
                throw CacheErrors.Create("SIGN", "You must set one parameter.", new object[0]);
            }

            double[] dval = new double[1];
            if (!MathHelper.TryParseDouble(args[0], dval))
                MathHelper.ThrowCastToNumber("SIGN", args[0]);

            // Negative zero compares equal to 0 and yields "0". A value that is neither equal to
            // zero nor below it, NaN included, falls through to "1".
            if (dval[0] == 0)
                return "0";
            else if (dval[0] < 0)
                return "-1";
            else
                return "1";
        }

        #endregion
    }

    /// <summary>
    /// SIN: returns the sine of an angle given in radians, formatted with the current culture.
    /// Exactly one argument is required.
    /// </summary>
    internal class SinFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='SIN ( float_expression )' desc='Returns the trigonometric sine of the angle in radians.'>" +
                "<ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string />" +
                "<input name='float_expression' desc='The float expression specifying the angle in radians.' required='true' />" +
                "<output desc='The trigonometric sine.' xs:type='double'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 1)
            {
                throw CacheErrors.Create("SIN", "You must set one parameter.", new object[0]);
            }

            double[] dval = new double[1];
            if (!MathHelper.TryParseDouble(args[0], dval))
                MathHelper.ThrowCastToNumber("SIN", args[0]);

            return System.Math.Sin(dval[0]).ToString();

        }

        #endregion
    }

    /// <summary>
    /// SMALLDATETIMEFROMPARTS: builds a date-time from five integer parts and formats it as
    /// "yyyy-MM-dd HH:mm:ss".
    /// </summary>
    internal class SmallDateTimeFromPartsFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='SMALLDATETIMEFROMPARTS(year, month, day, hour, minute)' " +
                "desc='Returns the datetime value for the specified date and time.'>" +
                "<ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string />" +
                "<input name='year' desc='The integer expression specifying the year.' req='true'/>" +
                "<input name='month' desc='The integer expression specifying the month.' req='true'/>" +
                "<input name='day' desc='The integer expression specifying the day.' req='true'/>" +
                "<input name='hour' desc='The integer expression specifying the hour.' req='true'/>" +
                "<input name='minute' desc='The integer expression specifying the minute.' req='true'/>" +
                "<output desc='The datetime value for the specified date and time.' xs:type='datetime'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 5)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "You must set five parameters.", new object[0]);
            }

            // Each part is parsed in its own try block so the error names the specific part that
            // failed. The parts are not range-checked here.
            int year, month, day, hour, minutes;
            try
            {
                year = int.Parse(args[0]);
            }
            catch (Exception e)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "Year is not a valid value.", new object[0]);
            }

            try
            {
                month = int.Parse(args[1]);
            }
            catch (Exception e)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "Month is not a valid value.", new object[0]);
            }

            try
            {
                day = int.Parse(args[2]);
            }
            catch (Exception e)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "Day is not a valid value.", new object[0]);
            }

            try
            {
                hour = int.Parse(args[3]);
            }
            catch (Exception e)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "Hour is not a valid value.", new object[0]);
            }

            try
            {
                minutes = int.Parse(args[4]);
            }
            catch (Exception e)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "Minutes is not a valid value.", new object[0]);
            }

            // Seconds are always passed as 0. Checking that the parts form a valid date is left to
            // SmartDate.
            string ret = new SmartDate(year, month, day, hour, minutes, 0).Format("yyyy-MM-dd HH:mm:ss");

            return ret;
        }

        #endregion
    }

    /// <summary>
    /// SOUNDEX: builds a four-character code from a first character followed by digits for certain
    /// consonants.
    /// </summary>
    internal class SoundexFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='SOUNDEX(character_expression)' desc='Returns the four-character Soundex code, based on how the string sounds when spoken.'>" +
                "<ns prefix=SqlString         name=http://www.melmetro.com/formatters/string />" +
                "<input name='character_expression' desc='The alphanumeric expression of character data.' req=true />" +
                "<output desc='The four-character Soundex code.'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 1)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "You must set one parameter.", new object[0]);
            }

            // A null or empty input returns "0000" instead of null.
            if (args[0] == null || args[0].Length == 0)
                return "0000";

            // Upper-casing writes back into the caller's array, so args[0] is changed for the
            // caller as well. ToUpper uses the current culture.
            args[0] = args[0].ToUpper();

            // The first character is kept as is, whether or not it is a letter, and is never
            // converted to a digit.
            string ret = args[0][0].ToString();

            // Stops once four characters exist, so later characters are never examined.
            for (int i = 1; i < args[0].Length; i++)
            {
                if (ret.Length >= 4)
                    break;

                char c = args[0][i];
                // Letters without a case here, which are vowels, H, W and Y, add nothing, and
                // neither do digits or punctuation. Repeated codes are not merged: "BOBBY" gives
                // B, then 1 and 1, which pads to "B110". "ROBERT" gives "R163".
                switch (c)
                {
                    case 'B':
                    case 'F':
                    case 'P':
                    case 'V':
                        ret += '1';
                        break;

                    case 'C':
                    case 'G':
                    case 'J':
                    case 'K':
                    case 'Q':
                    case 'S':
                    case 'X':
                    case 'Z':
                        ret += '2';
                        break;

                    case 'D':
                    case 'T':
                        ret += '3';
                        break;

                    case 'L':
                        ret += '4';
                        break;

                    case 'M':
                    case 'N':
                        ret += '5';
                        break;

                    case 'R':
                        ret += '6';
                        break;
                }
            }

            // Short codes are padded on the right with '0' to exactly four characters.
            while (ret.Length < 4)
            {
                ret += '0';
            }

            return ret;
        }

        #endregion
    }

    /// <summary>
    /// SPACE: returns a string of n spaces.
    /// </summary>
    internal class SpaceFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='SPACE(repeatcount)' desc='Returns the string that consists of repeated spaces.'>" +
                "<ns prefix=SqlString         name=http://www.melmetro.com/formatters/string />" +
                "<input name='repeatcount' desc='The number of spaces.' required='true' />" +
                "<output desc='The string of spaces.'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 1)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "You must set one parameter.", new object[0]);
            }

            // A null count gives an empty string, not null.
            if (args[0] == null)
                return "";

            int result = 0;
            // A count that does not parse is swallowed silently and leaves result at 0, so the
            // output is an empty string instead of an error.
            try
            {
                result = Int32.Parse(args[0]);
            }
            catch (Exception e) { }

            string s = "";

            // Zero or negative counts skip the loop and return ""; a count of 3 gives three
            // spaces.
            while (result > 0)
            {
                s += ' ';
                result--;
            }

            return s;

        }

        #endregion
    }

    /// <summary>
    /// SQRT: returns the square root of the first argument; extra arguments are ignored.
    /// </summary>
    internal class SqrtFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='SQRT ( float_expression )' desc='Returns the square root of the specified float value.'>" +
                "<ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string />" +
                "<input name='float_expression' desc='The expression of type float.' required='true' />" +
                "<output desc='The square root of the specified float expression.' xs:type='double'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length < 1)
            {
                throw CacheErrors.Create("SQRT", "You must set one parameter.", new object[0]);
            }

            double[] dval = new double[1];
            if (!MathHelper.TryParseDouble(args[0], dval))
                MathHelper.ThrowCastToNumber("SQRT", args[0]);

            // Math.Sqrt returns NaN for negative input, so the result is the culture's NaN text
            // rather than an error.
            return System.Math.Sqrt(dval[0]).ToString();

        }

        #endregion
    }

    /// <summary>
    /// SQUARE: multiplies the parsed value by itself, so very large inputs give infinity as text.
    /// </summary>
    internal class SquareFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='SQUARE ( float_expression )' desc='Returns the square of the specified float value.'>" +
                "<ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string />" +
                "<input name='float_expression' desc='The expression of type float.' required='true' />" +
                "<output desc='The square of the specified float value.' xs:type='double'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length < 1)
            {
                throw CacheErrors.Create("SQUARE", "You must set one parameter.", new object[0]);
            }

            double[] dval = new double[1];
            if (!MathHelper.TryParseDouble(args[0], dval))
                MathHelper.ThrowCastToNumber("SQUARE", args[0]);

            // The value is multiplied by itself directly rather than through Math.Pow.
            return (dval[0] * dval[0]).ToString();

        }

        #endregion
    }

    /// <summary>
    /// STR: converts a number to text within a total length budget that includes the sign, the
    /// decimal point and the digits.
    /// </summary>
    internal class StrFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='STR ( float_expression [ , length [ , decimal ] ] )' " +
                "desc='Returns the character data converted from the numeric data. For example, STR(123.45, 6, 1) returns 123.5.'>" +
                "<ns prefix=SqlString         name=http://www.melmetro.com/formatters/string />" +
                "<input name='float_expression' desc='The float expression.' req='true' />" +
                "<input name='length' desc='The optional total length to return. This includes decimal point, sign, digits, and spaces. The default is 10.'/>" +
                "<input name='decimal' desc='The optional number of places to the right of the decimal point. The decimal must be less than or equal to 16.'/>" +
                "<output desc='The string.'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length < 1)
            {
                throw CacheErrors.Create("STR", "You must set one parameter.", new object[0]);
            }

            if (args.Length > 3)
            {
                throw CacheErrors.Create("STR", "You can set at most three parameters.", new object[0]);
            }

            // Uses double.Parse with the current culture, unlike the MathHelper parsing used by
            // the math functions.
            double d = 0;
            try
            {
                d = double.Parse(args[0]);
            }
            catch (Exception e)
            {
                throw CacheErrors.Create("STR", "You must provide a number to convert.", new object[0]);
            }

            // The length defaults to 10. When it is given but does not parse, the -1 sentinel
            // routes it to the same error as a negative value.
            int length = 10;
            if (args.Length > 1)
            {
                length = -1;
                try
                {
                    length = int.Parse(args[1]);
                }
                catch (Exception e)
                { }

                if (length < 0)
                {
                    throw CacheErrors.Create("STR", "You must specify a positive number for the length.", new object[0]);
                }
            }

            // A length of zero returns null.
            if (length == 0)
                return null;

            // -1 means no decimals were requested, which later gives an integer-only result.
            int dec = -1;
            if (args.Length > 2)
            {
                try
                {
                    dec = int.Parse(args[2]);
                }
                catch (Exception e)
                {
                }

                if (dec < 0)
                {
                    throw CacheErrors.Create("STR", "You must provide a positive number for the decimal parameter.", new object[0]);

                }

                // Requests above 16 decimals are quietly clamped to 16.
                if (dec > 16)
                    dec = 16;
            }

            // The sign takes one position from the length budget and the value is made positive,
            // so the rest of the method works only on non-negative numbers.
            string sign = "";
            if (d < 0)
            {
                sign = "-";
                d = Math.Abs(d);
                length = length - 1;
            }

            // Math.Floor of a non-negative value gives the integer part. STR(123.9) with no
            // decimal argument therefore returns "123".
            long whole = ToLong(Math.Floor(d));
            string wholeS = "";
            // When the integer digits do not fit, the result is as many '*' as the remaining
            // length, with no sign. For example STR(12345, 3) gives "***", and STR(-123, 3) gives
            // "**" because the sign used one position.
            if (ToStr(whole).Length > length)
            {
                while (length-- > 0)
                    wholeS += "*";
                return wholeS;
            }

            wholeS = ToStr(whole);
            length -= wholeS.Length;

            // Without a positive decimal count, only the sign and integer digits are returned. The
            // result is never padded out to length.
            if (dec <= 0)
                return sign + wholeS;

            // At least two positions must remain, one for the point and one digit; otherwise the
            // integer part is returned alone.
            if (length <= 1)
                return sign + wholeS;

            // Reserves one position for the decimal point.
            length--;
            wholeS += ".";

            // d % 1 gives the fractional part, which is rounded to dec places before it is scaled.
            double decimalVal = d % 1;
            decimalVal = ToInt(dec, decimalVal);

            // Fewer digits than requested are shown when the budget is tight; the extra rounded
            // digits are then cut off by the long cast, not rounded again.
            int decCount = Math.Min(length, dec);
            // Adding 1 before scaling keeps leading zeros, and Substring(1) then drops that '1'.
            // STR(123.45, 6, 1): length 3 remains, 2 after the point, the fraction rounds to 0.5,
            // then 1.5 * 10 = 15, which gives "5" and "123.5".
            string decS = sign + wholeS + ToStr(ToLong((decimalVal + 1) * Math.Pow(10, decCount))).Substring(1);

            return decS;
        }

        /// <summary>
        /// The cast truncates toward zero; callers here pass only non-negative values.
        /// </summary>
        private static long ToLong(double d)
        {
            return (long)d;
        }

        /// <summary>
        /// Formats a long with the default format, so the digit count can be compared with the
        /// length budget.
        /// </summary>
        private static string ToStr(long l)
        {
            return l.ToString();
        }

        /// <summary>
        /// Rounds d to pos decimal places with Math.Round, whose default midpoint rule is
        /// round-half-to-even.
        /// </summary>
        private static double ToInt(int pos, double d)
        {
            double r = Math.Round(d, pos);
            return r;
        }
        #endregion
    }

    /// <summary>
    /// STUFF: deletes a run of characters at a 1-based start position and inserts another string at
    /// the same place.
    /// </summary>
    internal class StuffFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='STUFF(character_expression , start , length , replaceWith_expression)' " +
                "desc='The STUFF function inserts a string into another string. " +
                "It deletes the specified length of characters in the first string at the start position and then inserts the second string into the first string at the start position.'>" +
                "<ns prefix=SqlString         name=http://www.melmetro.com/formatters/string />" +
                "<input name='character_expression' desc='The string expression.' req='true' />" +
                "<input name='start' desc='The integer value that specifies the location to start deletion and insertion. If start or length is negative, null is returned. " +
                "If start is longer than the string to be modified, character_expression, null is returned.' req='true' />" +
                "<input name='length' desc='The integer that specifies the number of characters to delete. " +
                "If length is longer than character_expression, deletion occurs up to the last character in replaceWith_expression.' req='true' />" +
                "<input name='replaceWith_expression' desc='The expression of character data that will replace length characters of character_expression beginning at the start value.' req='true' />" +
                "<output desc='The new string.'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args == null || args.Length != 4)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "You must set four parameters.", new object[0]);
            }

            if (args[0] == null)
                return null;

            string expr = args[0];
            string replaceWith = args[3];
            int start = -1;
            int length = -1;
            try
            {
                // Converts the 1-based SQL start to a 0-based index, so a start of 1 means the
                // first character.
                start = int.Parse(args[1]) - 1;
            }
            catch (Exception e)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "You must specify an integer for the start position.", new object[0]);
            }

            try
            {
                length = int.Parse(args[2]);
            }
            catch (Exception e)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "You must specify an integer for the length.", new object[0]);
            }

            // A start before the first character or past the last one, or a negative length,
            // yields null. A length past the end is allowed.
            if (start < 0 || start >= expr.Length || length < 0)
                return null;

            // Keeps the text before start, adds the replacement (null concatenates as empty) and
            // resumes after the deleted run, capped at the string end. STUFF("abcdef", 2, 3, "XY")
            // gives "a" + "XY" + "ef" = "aXYef".
            string rep = expr.Substring(0, start) + replaceWith + expr.Substring(Math.Min(expr.Length, start + length));

            return rep;
        }

        #endregion
    }

    /// <summary>
    /// SUBSTRING: returns up to length characters starting at a 1-based position.
    /// </summary>
    internal class SubstringFunction : SqlFunction, IFunction
    {
        #region IFunction Members

        public string Describe()
        {
            return "<rsb:info title='SUBSTRING(expression,start,length)' " +
                "desc='Returns the part of the string with the specified length; starts at the specified index.'>" +
                "<ns prefix=SqlString         name=http://www.melmetro.com/formatters/string />" +
                "<input name='expression' desc='The character string.' req='true' />" +
                "<input name='start' desc='The positive integer that specifies the start index of characters to return.' req='true'/>" +
                "<input name='length' desc='The positive integer that specifies how many characters will be returned.' req='true'/>" +
                "<output desc='The part of the string.'/>" +
                "</rsb:info>";
        }

        public override string Evaluate(string[] args)
        {
            if (args == null || args.Length != 3)
            {
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "You must set three parameters.", new object[0]);
            }

            if (args[0] == null)
                return null;

            string s = args[0];
            int start = -1;
            try
            {
                // An unparsable start stays -1 and, like any start below 1, is clamped to the
                // first character below rather than raising an error.
                start = int.Parse(args[1]) - 1;
            }
            catch (Exception e)
            { }

            // Clamping means the requested length is still counted from the first character, not
            // from the virtual position before it.
            if (start < 0)
                start = 0;

            // A start past the end gives an empty string rather than null or an error.
            if (start >= s.Length)
                return "";

            int length = -1;
            try
            {
                length = int.Parse(args[2]);
            }
            catch (Exception e)
            {
            }

            // The length is checked only after start. An unparsable length keeps the -1 sentinel
            // and raises this error.
            if (length < 0)
                throw CacheErrors.Create(CoreHelpers.GetTypeName(this), "You must specify a positive number for the length.", new object[0]);

            // Passes start and an end position capped at the string length; ("hello", 2, 3) passes
            // start 1 and end 4.
            return StringUtil.Substring(s, start, Math.Min(s.Length, start + length));
        }

        #endregion
    }

    /// <summary>
    /// SYSDATETIME: inherits all evaluation from CurrentTimestampFunction and changes only the help
    /// text it reports.
    /// </summary>
    internal class SysDateTimeFunction : CurrentTimestampFunction, IFunction
    {
        /// <summary>
        /// Overrides only the help markup, so this function returns the same timestamp as its base
        /// class.
        /// </summary>
        public override string GetHelpXml()
        {
            return "<rsb:info title='SYSDATETIME()' desc='Returns the current time stamp as a datetime value of " +
                   "the database system. It is equal to GETDATE and CURRENT_TIMESTAMP.'>" +
                   "<ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string />" +
                   "<output desc='Returns the current time stamp of the database system.' xs:type='datetime'/>" +
                   "</rsb:info>";
        }
    }
    
}
