/*
 * Implements SQL-style scalar functions (trigonometry, ceiling, character codes, string search and
 * concatenation, current date and time, and date arithmetic and extraction), each as a SqlFunction
 * subclass that also implements IFunction. Every class pairs GetHelpXml, which returns a fixed XML
 * description of the function's title, inputs and output, with an Evaluate override that takes the
 * call's arguments as strings and returns the result as a string. Evaluate follows the same path
 * each time: check the argument count, parse the arguments with MathHelper.TryParseDouble,
 * int.Parse or SmartDate.Parse, compute, and turn the value back into text. The date-part classes
 * each build a static NameTable once in a static constructor, mapping a date-part name and its
 * aliases to an integer that Evaluate's switch branches on. CHARINDEX and CURRENT_TIMESTAMP hold
 * no logic of their own and pass their arguments to a shared static formatter instance.
 */
using System;
using System.Globalization;

namespace SqlFunctions
{
    /// <summary> 
    /// Calculates the arc sine of the angle specified in float_expression. 
    /// </summary>
    /// <seealso href='http://msdn.microsoft.com/library/en-us/tsqlref/ts_asin_7mbt.asp'/>
    internal class AsinFunction : SqlFunction, IFunction
    {
        /// <summary>Return the info for ASIN.</summary>
        public string GetHelpXml()
        {
            // The same literal is returned on every call, so the help text changes only by editing
            // this string; it declares one required input and a double output.
            string @info = "<rsb:info title='ASIN ( float_expression )' desc='Returns the arc sine, the angle in radians whose sine is the specified float expression.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='float_expression' desc='The float expression that specifies the sine of the angle to be returned. Values outside the range from -1 to 1 return null.' required='true' /><output desc='The angle in radians.' xs:type='double'/></rsb:info>";
            return @info;
        }

        /// <summary>
        /// Apply the ASIN function to the text enclosed in parenthesis.
        /// </summary>
        /// <param name='args'>An array of parameters that are the arguments.</param>
        /// <returns>The arc sine of the inside float expression.</returns>
        public override string Evaluate(string[] args)
        {
            // dv is a one-element array handed to MathHelper.TryParseDouble, and the code reads
            // the parsed number back from dv[0] rather than from a return value.
            double[] dv;
            string result;
            // Exactly one argument is accepted; both zero and two or more arguments end in the
            // thrown exception before any parsing happens.
            if (args.Length != 1)
            {
                throw CacheErrors.l("ASIN", "You must set one parameter.");
            }
            dv = new double[1];
            // A failed parse is handed to MathHelper.ThrowCastToNumber together with the raw
            // argument text, so the function name and the offending value reach that helper.
            if (!MathHelper.TryParseDouble(args[0], dv))
            {
                MathHelper.ThrowCastToNumber("ASIN", args[0]);
            }
            // Math.Asin works in radians, and Convert.ToString(double) formats with the current
            // culture: an input of 0.5 gives about 0.5236, written with a comma as the decimal
            // separator under a culture that uses one.
            result = System.Convert.ToString(System.Math.Asin(dv[0]));
            return result;
        }
    }
    /// <summary> 
    /// Returns the arc tangent, the angle in radians whose tangent is the specified float expression. 
    /// </summary>
    /// <seealso href='http://msdn.microsoft.com/library/en-us/tsqlref/ts_atan_6efr.asp'/>
    internal class AtanFunction : SqlFunction, IFunction
    {
        /// <summary>Return the info for ATAN.</summary>
        public string GetHelpXml()
        {
            // Fixed help literal for ATAN, returned unchanged on every call; it declares one
            // required input and a double output in radians.
            string @info = "<rsb:info title='ATAN ( float_expression )' desc='Returns the arc tangent, the angle in radians whose tangent is the specified float expression.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='float_expression' desc='The float expression that specifies the tangent of the angle to be returned.' required='true' /><output desc='The angle in radians.' xs:type='double'/></rsb:info>";
            return @info;
        }

        /// <summary>
        /// Apply the ATAN function to the text enclosed in parenthesis.
        /// </summary>
        /// <param name='args'>An array of parameters that are the arguments.</param>
        /// <returns>The arc tangent of the inside float expression.</returns>
        public override string Evaluate(string[] args)
        {
            // As in ASIN, the one-element dv array is passed to the parser, and the parsed value
            // is read back from dv[0].
            double[] dv;
            string result;
            // Exactly one argument is accepted, so ATAN(x, y) is rejected instead of being treated
            // as a two-argument arc tangent.
            if (args.Length != 1)
            {
                throw CacheErrors.l("ATAN", "You must set one parameter.");
            }
            dv = new double[1];
            if (!MathHelper.TryParseDouble(args[0], dv))
            {
                MathHelper.ThrowCastToNumber("ATAN", args[0]);
            }
            // Math.Atan returns radians between about -1.5708 and 1.5708; an input of 1 gives
            // about 0.7854, formatted with the current culture's decimal separator.
            result = System.Convert.ToString(System.Math.Atan(dv[0]));
            return result;
        }
    }
    /// <summary> 
    /// Returns the angle in radians between the positive x-axis and the ray from the origin to the point (y, x) where x and y are the values of the two specified float expressions. 
    /// </summary>
    /// <seealso href='http://msdn.microsoft.com/library/en-us/tsqlref/ts_atn2_75bq.asp'/>
    internal class Atan2Function : SqlFunction, IFunction
    {
        /// <summary>Return the info for ATN2.</summary>
        public string GetHelpXml()
        {
            // Help literal listing two required inputs, the y-coordinate first and the
            // x-coordinate second, matching the order Evaluate passes them to Math.Atan2.
            string @info = "<rsb:info title='ATN2 ( float_expression1 , float_expression2 )' desc='Returns the angle in radians between the positive x-axis and the ray from the origin to the point (y, x) where x and y are the values of the two specified float expressions.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='float_expression1' desc='The float expression that is the y-coordinate.' required='true' /><input name='float_expression2' desc='The float expression that is the x-coordinate.' required='true' /><output desc='The angle in radians between the two coordinates.' xs:type='double'/></rsb:info>";
            return @info;
        }

        /// <summary>
        /// Apply the ATN2 function to the text enclosed in parenthesis.
        /// </summary>
        /// <param name='args'>An array of parameters that are the arguments.</param>
        /// <returns>The angle in radians between two coordinates.</returns>
        public override string Evaluate(string[] args)
        {
            double[] dv;
            double d;
            double d2;
            string result;
            // Exactly two arguments are required, the first read as y and the second as x.
            if (args.Length != 2)
            {
                throw CacheErrors.l("ATN2", "Two parameters are required.");
            }
            // A single dv slot serves both parses, so the first value must be copied into d before
            // args[1] is parsed; moving the copy below the second parse would pass the x value
            // twice.
            dv = new double[1];
            if (!MathHelper.TryParseDouble(args[0], dv))
            {
                MathHelper.ThrowCastToNumber("ATN2", args[0]);
            }
            if (dv[0] < 0)
            {
                MathHelper.ThrowNegativeArgument("ATN2", args[0]);
            }
            d = dv[0];
            if (!MathHelper.TryParseDouble(args[1], dv))
            {
                MathHelper.ThrowCastToNumber("ATN2", args[1]);
            }
            if (dv[0] < 0)
            {
                MathHelper.ThrowNegativeArgument("ATN2", args[1]);
            }
            // d2 takes the second parsed value, which is now in the shared dv slot.
            d2 = dv[0];
            // Math.Atan2 takes y first and x second, so ATN2("1", "1") gives about 0.7854, and
            // swapping d and d2 would change results whenever the two values differ.
            result = System.Convert.ToString(System.Math.Atan2(d, d2));
            return result;
        }
    }
    /// <summary> 
    /// Returns the smallest integer greater than or equal to the specified numeric expression. 
    /// </summary>
    /// <seealso href='http://msdn.microsoft.com/library/en-us/tsqlref/ts_ceilin_82aw.asp'/>
    internal class CeilingFunction : SqlFunction, IFunction
    {
        /// <summary>Return the info for CEILING.</summary>
        public string GetHelpXml()
        {
            // Help literal for CEILING with one required input; its declared output type is int.
            string @info = "<rsb:info title='CEILING ( numeric_expression )' desc='Returns the smallest integer greater than or equal to the specified numeric expression.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='numeric_expression' desc='The expression of an indeterminate numeric data type except for the bit data type.' required='true' /><output desc='The smallest integer greater than or equal to the specified numeric expression.' xs:type='int'/></rsb:info>";
            return @info;
        }

        /// <summary>
        /// Apply the CEILING function to the text enclosed in parenthesis.
        /// </summary>
        /// <param name='args'>An array of parameters that are the arguments.</param>
        /// <returns>The ceiling number of the inside float expression.</returns>
        public override string Evaluate(string[] args)
        {
            double[] dv;
            string result;
            // Only a missing argument is rejected here; any arguments after the first are accepted
            // and ignored.
            if (args.Length < 1)
            {
                throw CacheErrors.l("CEILING", "At least one parameter is required.");
            }
            dv = new double[1];
            // Parsing goes through the same one-element dv array as the trigonometric functions,
            // with the value read back from dv[0].
            if (!MathHelper.TryParseDouble(args[0], dv))
            {
                MathHelper.ThrowCastToNumber("CEILING", args[0]);
            }
            // The rounding itself is done by MathHelper.Ceiling, not System.Math, and its result
            // is turned into text with Convert.ToString.
            result = System.Convert.ToString(MathHelper.Ceiling(dv[0]));
            return result;
        }
    }
    /// <summary> 
    /// Converts an int ASCII code to a character. 
    /// </summary>
    /// <seealso href='http://msdn.microsoft.com/library/en-us/tsqlref/ts_ca-co_3kx8.asp'/>
    internal class CharFunction : SqlFunction, IFunction
    {
        /// <summary>Return the info for CHAR.</summary>
        public string GetHelpXml()
        {
            // Help literal for CHAR, grouped under a string prefix rather than the math prefix
            // used by the numeric functions.
            string @info = "<rsb:info title='CHAR(integer_expression)' desc='Converts the integer ASCII code to the corresponding character.'><ns prefix=SqlString         name=http://www.melmetro.com/formatters/string /><input name='integer_expression' desc='The integer from 0 through 255.' req=true /><output desc='The character corresponding to the specified ASCII code. A value of null is returned if the integer is not in the range from 0 to 255.'/></rsb:info>";
            return @info;
        }

        /// <summary>
        /// Apply the CHAR function to the text enclosed in parenthesis.
        /// </summary>
        /// <param name='args'>An array of parameters of the CHAR function.  
        /// (In this case, an integer).</param>
        /// <returns>A character string that was was converted from the 
        /// ASCII code integer.</returns>
        public override string Evaluate(string[] args)
        {
            int i;
            string result;
            // Exactly one argument is accepted; the wrong count raises a ScriptException built
            // directly here, not the CacheErrors.l path the other functions use.
            if (args.Length != 1)
            {
                throw new ScriptException("CHAR", CacheErrors.i("You must set one parameter."));
            }
            // A null argument does not reach parsing; it produces a one-character string holding
            // U+0000 rather than null or an empty string.
            if (args[0] == null)
            {
                result = '\0'.ToString();
            }
            else
            {
                // -1 is a sentinel: if int.Parse throws on non-numeric, empty or out-of-range
                // text, the empty catch leaves i at -1, so the range check below fails and the
                // result is null. For example, "abc" gives null, and " 7 " parses because
                // int.Parse allows surrounding whitespace.
                i = -1;
                try
                {
                    i = int.Parse(args[0]);
                }
                catch (System.Exception)
                {
                }
                // Only codes 0 through 255 inclusive produce a character; a well-formed number
                // such as 300 or -5 also gives null, through the same branch as unparsable text.
                if (i >= 0 && i <= 255)
                {
                    result = ((char)i).ToString();
                }
                else
                {
                    result = null;
                }
            }
            return result;
        }
    }
    /// <summary> 
    /// CHARINDEX(expression1, expression2) returns the position where expression1 begins 
    /// in expression2 counting from the beginning of expression2. 
    /// </summary>
    /// <seealso href='http://msdn.microsoft.com/library/en-us/tsqlref/ts_ca-co_3kx8.asp'/>
    internal class CharIndexFunction : SqlFunction, IFunction
    {
        /// <summary>Returns the info for CHARINDEX</summary>
        public string GetHelpXml()
        {
            // Help literal for CHARINDEX, which takes two required inputs and an optional start
            // position.
            string @info = "<rsb:info title='CHARINDEX(expressionToFind ,expressionToSearch [,start_location ])' desc='Returns the starting position of the specified expression in the character string.'><ns prefix=SqlString         name=http://www.melmetro.com/formatters/string /><input name='expressionToFind' desc='The character expression to find.' req=true/><input name='expressionToSearch' desc='The character expression, typically a column, to search.' req=true/><input name='start_location' desc='The optional character position to start searching for expressionToFind in expressionToSearch.'/><output desc='The starting position if found. Otherwise, returns -1.' xs:type='int'/></rsb:info>";
            return @info;
        }

        /// <summary>Apply the CHARINDEX function to the text enclosed in 
        /// parenthesis.</summary>
        /// <param name="args">An array of parameters comming from the query.
        /// The first parameter should be the expression to find. 
        /// The second parameter should be the expresseion to search for.
        /// </param>
        /// <returns>
        /// The position where expressionToFind begins in expressionToSearch 
        /// counting from the beginning of expressionToSearch. 
        /// </returns>
        public override string Evaluate(string[] args)
        {
            string result;
            // The argument count must be two or three, and both bounds are checked before any work
            // is delegated.
            if (args.Length < 2)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You must set at least two parameters.");
            }
            if (args.Length > 3)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You can set at most three parameters.");
            }
            if (args.Length == 2)
            {
                result = CharIndexFunction.indexOfFormatter.Evaluate(args[1], new string[]{args[0]});
            }
            else
            {
                result = CharIndexFunction.indexOfFormatter.Evaluate(args[1], new string[]{args[0], args[2]});
            }
            return result;
        }
        /// <summary>
        /// One IndexOfFormatter instance is shared by every CharIndexFunction object and every
        /// call; it is created when the type is initialised, so the formatter should not hold
        /// per-call state.
        /// </summary>
        private static IndexOfFormatter indexOfFormatter = new IndexOfFormatter();
    }
    /// <summary> 
    /// Concatenates string_value with string_valueN. 
    /// </summary>
    /// <seealso href='http://msdn.microsoft.com/library/en-us/tsqlref/ts_ca-co_3kx8.asp'/>
    internal class ConcatFunction : SqlFunction, IFunction
    {
        /// <summary>Return the info for CONCAT.</summary>
        public string GetHelpXml()
        {
            // Help literal for CONCAT; the input named '*' stands for any number of further
            // strings after the two listed ones.
            string @info = "<rsb:info title='CONCAT(string_value1, string_value2 [, string_valueN])' desc='Returns the string that is the concatenation of two or more string values.'><ns prefix=SqlString         name=http://www.melmetro.com/formatters/string /><input name='string_value1' desc='The first string to be concatenated.' req=true/><input name='string_value2' desc='The second string to be concatenated.' req=true/><input name='*' desc='The arbitrary number of strings to be concatenated.' /><output desc='The concatenated string.' /></rsb:info>";
            return @info;
        }

        /// <summary>
        /// Apply the CONCAT function to the text enclosed in parenthesis.
        /// </summary>
        /// <param name='args'>An array of parameters found inside the 
        /// CONCAT function.</param>
        /// <returns>The concatenated string.</returns>
        public override string Evaluate(string[] args)
        {
            // There is no argument-count check: all arguments, however many, go to
            // CoreHelpers.JoinStrings with an empty separator, so ("a", "b", "c") becomes "abc".
            string result = CoreHelpers.JoinStrings("", args);
            return result;
        }
    }
    /// <summary> 
    /// Returns the trigonometric cosine of the specified angle, in radians, in float_expression and 
    /// using the approximate numeric (float) data type. 
    /// </summary>
    /// <seealso href='http://msdn.microsoft.com/library/en-us/tsqlref/ts_cos_9ffe.asp'/>
    internal class CosFunction : SqlFunction, IFunction
    {
        /// <summary>Return the info for COS.</summary>
        public string GetHelpXml()
        {
            // Help literal for COS, which takes one required input: an angle in radians.
            string @info = "<rsb:info title='COS ( float_expression )' desc='Returns the trigonometric cosine of the specified angle in radians in the specified expression.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='float_expression' desc='The float expression of the specified angle in radians.' required='true' /><output desc='The trigonometric cosine of the angle.' xs:type='double'/></rsb:info>";
            return @info;
        }

        /// <summary>
        /// Apply the COS function to the text enclosed in parenthesis.
        /// </summary>
        /// <param name='args'>An array of parameters that are the arguments.</param>
        /// <returns>The trigonometric cosine of the specified angle.</returns>
        public override string Evaluate(string[] args)
        {
            double[] dv;
            string result;
            // Only a missing argument is rejected, and any arguments after the first are ignored.
            if (args.Length < 1)
            {
                throw CacheErrors.l("COS", "You must set one parameter.");
            }
            dv = new double[1];
            // The parse uses the shared one-element dv slot, and the parsed angle is read back
            // from dv[0].
            if (!MathHelper.TryParseDouble(args[0], dv))
            {
                MathHelper.ThrowCastToNumber("COS", args[0]);
            }
            // Math.Cos takes radians, so an input of 0 gives "1" and an input of about 3.14159
            // gives about -1.
            result = System.Convert.ToString(System.Math.Cos(dv[0]));
            return result;
        }
    }
    /// <summary> 
    /// Returns the trigonometric cotangent of the specified float expression. 
    /// </summary>
    /// <seealso href='http://msdn.microsoft.com/library/en-us/tsqlref/ts_cot_4pms.asp'/>
    internal class CotFunction : SqlFunction, IFunction
    {
        /// <summary>Return the info for COT.</summary>
        public string GetHelpXml()
        {
            // Help literal for COT, which takes one required input in radians and returns a
            // double.
            string @info = "<rsb:info title='COT ( float_expression )' desc='Returns the trigonometric cotangent of the angle in radians specified by float_expression.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='float_expression' desc='The float expression of the angle in radians.' required='true' /><output desc='Returns the trigonometric cotangent of the angle in radians.' xs:type='double'/></rsb:info>";
            return @info;
        }

        /// <summary>
        /// Apply the COT function to the text enclosed in parenthesis.
        /// </summary>
        /// <param name='args'>An array of parameters that are the arguments.</param>
        /// <returns>The trigonometric cotangent of the angle in radians.</returns>
        public override string Evaluate(string[] args)
        {
            double[] dv;
            string result;
            // Only a missing argument is rejected, and any further arguments are ignored.
            if (args.Length < 1)
            {
                throw CacheErrors.l("COT", "You must set one parameter.");
            }
            dv = new double[1];
            if (!MathHelper.TryParseDouble(args[0], dv))
            {
                MathHelper.ThrowCastToNumber("COT", args[0]);
            }
            // Cotangent is computed as cosine divided by sine, because System.Math has no
            // cotangent method; an input of about 0.7854 (π/4) gives about 1.
            result = System.Convert.ToString(System.Math.Cos(dv[0]) / System.Math.Sin(dv[0]));
            return result;
        }
    }
    /// <summary> 
    /// Returns the current system datetime as a datetime value. 
    /// </summary>
    /// <seealso href='http://msdn.microsoft.com/library/en-us/tsqlref/ts_cur-cz_2o9u.asp'/>
    internal class CurrentDateFunction : SqlFunction, IFunction
    {
        /// <summary>Return the info for current_timestamp.</summary>
        public string GetHelpXml()
        {
            // Help literal for CURRENT_DATE; it documents one optional output format, although the
            // title shows empty parentheses.
            string @info = "<rsb:info title='CURRENT_DATE()' desc='Returns the current datetime value.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><input name='outputformat' desc='The format specifier. Valid specifiers: d(short date pattern), D(long date pattern), f(long date/short time pattern), F(long date/time pattern), g(general short date/time pattern), G(general short date/long time pattern), r or R(RFC1123 pattern), s(sortable date/time pattern), t(short time pattern), T(long time pattern), file(windows file time), MM/dd/yy, etc.' /><output desc='Returns the current system time stamp.' xs:type='datetime'/></rsb:info>";
            return @info;
        }

        /// <summary>
        /// Apply the current_timestamp function to the text enclosed 
        /// in parenthesis.
        /// </summary>
        /// <param name='args'>An array of parameters that are the 
        /// arguments.</param>
        /// <returns>The current system time stamp.</returns>
        public override string Evaluate(string[] args)
        {
            string result;
            // Zero or one argument is accepted; more than one is rejected before the clock is
            // read.
            if (args.Length > 1)
            {
                throw CacheErrors.l("current_date", "You must set one parameter.");
            }
            // The clock is read through SmartDate.Now(). The optional argument goes unchanged to
            // SmartDate.Format as the pattern; with no argument, "G" is used.
            result = SmartDate.Now().Format(((args != null && args.Length > 0) ? args[0] : "G"));
            return result;
        }
    }
    /// <summary>
    /// Returns the current system time stamp as a datetime value.
    /// </summary>
    internal class CurrentTimestampFunction : SqlFunction, IFunction
    {
        /// <summary>Return the info for current_timestamp.</summary>
        public virtual string GetHelpXml()
        {
            // GetHelpXml is virtual here, unlike in the other classes in this file, so a subclass
            // can replace the help text.
            string @info = "<rsb:info title='CURRENT_TIMESTAMP()' desc='Returns the current time stamp of the database system as a datetime value. This value is equal to GETDATE and SYSDATETIME.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><output desc='Returns the current system time stamp as a datetime value.' xs:type='datetime'/></rsb:info>";
            return @info;
        }

        /// <summary>
        /// Apply the current_timestamp function to the text enclosed 
        /// in parenthesis.
        /// </summary>
        /// <param name='args'>An array of parameters that are the 
        /// arguments.</param>
        /// <returns>The current system time stamp.</returns>
        public override string Evaluate(string[] args)
        {
            string result;
            // Any argument at all is rejected; the time cannot be formatted differently through
            // this function.
            if (args.Length > 0)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "No parameters are accepted.");
            }
            // The work is delegated to the shared CurrentDateFormatter with an empty input value
            // and an empty parameter array, so that formatter alone decides the format of the
            // timestamp.
            result = CurrentTimestampFunction.currentDateFormatter.Evaluate("", new string[]{});
            return result;
        }
        /// <summary>
        /// Shared CurrentDateFormatter instance, created when the type is initialised and used by
        /// every call.
        /// </summary>
        private static CurrentDateFormatter currentDateFormatter = new CurrentDateFormatter();
    }
    /// <summary>
    /// Adds a part of time to the specified date.
    /// </summary>
    internal class DateAddFunction : SqlFunction, IFunction
    {
        /// <summary>
        /// Lookup table from lower-case date-part names to the integer codes that Evaluate's switch
        /// branches on; one table serves all instances.
        /// </summary>
        private static NameTable dateParts;
        /// <summary>
        /// Runs once, before the type is first used. The integers passed here match Evaluate's case
        /// labels, 0 for the year aliases through 12 for the nanosecond aliases, so adding a new
        /// alias means reusing an existing code, and a new code needs a matching case.
        /// </summary>
        static DateAddFunction()
        {
            DateAddFunction.dateParts = new NameTable();
            DateAddFunction.dateParts.Ji("year", 0);
            DateAddFunction.dateParts.Ji("yy", 0);
            DateAddFunction.dateParts.Ji("yyyy", 0);
            DateAddFunction.dateParts.Ji("quarter", 1);
            DateAddFunction.dateParts.Ji("qq", 1);
            DateAddFunction.dateParts.Ji("q", 1);
            DateAddFunction.dateParts.Ji("month", 2);
            DateAddFunction.dateParts.Ji("mm", 2);
            DateAddFunction.dateParts.Ji("m", 2);
            DateAddFunction.dateParts.Ji("dayofyear", 3);
            DateAddFunction.dateParts.Ji("dy", 3);
            DateAddFunction.dateParts.Ji("y", 3);
            DateAddFunction.dateParts.Ji("day", 4);
            DateAddFunction.dateParts.Ji("dd", 4);
            DateAddFunction.dateParts.Ji("d", 4);
            DateAddFunction.dateParts.Ji("week", 5);
            DateAddFunction.dateParts.Ji("wk", 5);
            DateAddFunction.dateParts.Ji("ww", 5);
            DateAddFunction.dateParts.Ji("weekday", 6);
            DateAddFunction.dateParts.Ji("dw", 6);
            DateAddFunction.dateParts.Ji("hour", 7);
            DateAddFunction.dateParts.Ji("hh", 7);
            DateAddFunction.dateParts.Ji("minute", 8);
            DateAddFunction.dateParts.Ji("mi", 8);
            DateAddFunction.dateParts.Ji("n", 8);
            DateAddFunction.dateParts.Ji("second", 9);
            DateAddFunction.dateParts.Ji("ss", 9);
            DateAddFunction.dateParts.Ji("s", 9);
            DateAddFunction.dateParts.Ji("millisecond", 10);
            DateAddFunction.dateParts.Ji("ms", 10);
            DateAddFunction.dateParts.Ji("microsecond", 11);
            DateAddFunction.dateParts.Ji("mcs", 11);
            DateAddFunction.dateParts.Ji("nanosecond", 12);
            DateAddFunction.dateParts.Ji("ns", 12);
        }

        /// <summary>Return the info for DATEADD.</summary>
        public string GetHelpXml()
        {
            // Help literal for DATEADD listing datepart, number, date and an optional output
            // format.
            string @info = "<rsb:info title='DATEADD (datepart , number , date [, dateformat])' desc='Returns the datetime value that results from adding the specified number (a signed integer) to the specified date part of the date.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><input name='datepart' desc='The part of the date to add the specified number to. The valid values and abbreviations are year (yy, yyyy), quarter (qq, q), month (mm, m), dayofyear (dy, y), day (dd, d), week (wk, ww), weekday (dw), hour (hh), minute (mi, n), second (ss, s), and millisecond (ms).' req=true/><input name='number' desc='The number to be added.' req=true/><input name='date' desc='The expression of the datetime data type.' /><input name='dateformat' desc='The optional output date format.' /><output desc='The new date.' xs:type='date'/></rsb:info>";
            return @info;
        }

        /// <summary>Apply the DATEADD function to the text enclosed in parenthesis.</summary>
        /// <param name='args'>An array of parameters that are the arguments.</param>
        /// <returns>A number that was converted by the DATEADD function.</returns>
        public override string Evaluate(string[] args)
        {
            int i;
            SmartDate date;
            string format;
            string result;
            // Between three and four arguments are accepted: date part, number, date, and an
            // optional output format.
            if (args.Length < 3)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You must set one parameter.");
            }
            if (args.Length > 4)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You must set one parameter.");
            }
            // The number is parsed before the date and before the date part is looked up, so when
            // several arguments are bad, the error for the number is reported first.
            i = 0;
            try
            {
                // int.Parse uses the current culture and accepts only whole numbers: "1.5", empty
                // text or a value beyond the int range throws, and the catch turns that into an
                // error that quotes the argument.
                i = int.Parse(args[1]);
            }
            catch (System.Exception)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You must provide an integer. Provided [{0}].", args[1]);
            }
            try
            {
                // Any exception from SmartDate.Parse is turned into one error message that quotes
                // the date text; the original exception is not passed on.
                date = SmartDate.Parse(args[2]);
            }
            catch (System.Exception)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "The value is not a valid datetime. Provided [{0}].", args[2]);
            }
            // format stays null unless a fourth argument is given, and null selects
            // date.ToString() at the end instead of date.Format.
            format = null;
            if (args.Length > 3)
            {
                format = args[3];
            }
            // The date part is lower-cased so that "YEAR" and "year" match the same entry; a null
            // date part becomes "", which has no entry and so ends in the default case.
            string date_part = (args[0] == null ? "" : args[0].ToLower());
            // -1 matches no case label, so a date part missing from the table falls through to the
            // "Invalid date part string" error.
            int switchObj = -1;
            if (DateAddFunction.dateParts.ContainsKey(date_part))
            {
                switchObj = (int)DateAddFunction.dateParts.JY(date_part);
            }
            switch (switchObj)
            {
                case 0:
                    date.AddYears(i);
                    break;
                // A quarter is added as three months, so a number of 2 moves the date 6 months and
                // -1 moves it back 3.
                case 1:
                    date.AddMonths(i * 3);
                    break;
                case 2:
                    date.AddMonths(i);
                    break;
                // The dayofyear, day and weekday parts (codes 3, 4 and 6) all add whole days, so
                // DATEADD(weekday, 1, d) and DATEADD(day, 1, d) give the same result.
                case 3:
                    date.AddDays(i);
                    break;
                case 4:
                    date.AddDays(i);
                    break;
                // A week is added as seven days, so a number of 3 adds 21 days.
                case 5:
                    date.AddDays((7 * i));
                    break;
                case 6:
                    date.AddDays(i);
                    break;
                case 7:
                    date.AddHours(i);
                    break;
                case 8:
                    date.AddMinutes(i);
                    break;
                case 9:
                    date.AddSeconds(i);
                    break;
                case 10:
                    date.AddMilliseconds(i);
                    break;
                // The microsecond and nanosecond aliases are in the table but throw here, so they
                // produce a different error from an unknown name.
                case 11:
                    throw CacheErrors.l("dateadd", "Microsecond is not yet supported.");
                case 12:
                    throw CacheErrors.l("dateadd", "Nanosecond is not yet supported.");
                default:
                    throw CacheErrors.l("dateadd", "Invalid date part string [{0}].", date_part);
            }
            // Without a format argument, the date's ToString output is returned; otherwise the
            // fourth argument is passed to SmartDate.Format as the pattern.
            if (format == null)
            {
                result = date.ToString();
            }
            else
            {
                result = date.Format(format);
            }
            return result;
        }
    }
    /// <summary>
    /// Returns the signed difference between two dates in the specified
    /// date part.
    /// </summary>
    internal class DateDiffFunction : SqlFunction, IFunction
    {
        /// <summary>
        /// Same name-to-code table as DATEADD, built separately for DATEDIFF; one table serves all
        /// instances.
        /// </summary>
        private static NameTable dateParts;
        /// <summary>
        /// Runs once before first use. Codes 0 to 12 match Evaluate's case labels, although only
        /// codes 4, 7, 8, 9 and 10 lead to a computed result there.
        /// </summary>
        static DateDiffFunction()
        {
            DateDiffFunction.dateParts = new NameTable();
            DateDiffFunction.dateParts.Ji("year", 0);
            DateDiffFunction.dateParts.Ji("yy", 0);
            DateDiffFunction.dateParts.Ji("yyyy", 0);
            DateDiffFunction.dateParts.Ji("quarter", 1);
            DateDiffFunction.dateParts.Ji("qq", 1);
            DateDiffFunction.dateParts.Ji("q", 1);
            DateDiffFunction.dateParts.Ji("month", 2);
            DateDiffFunction.dateParts.Ji("mm", 2);
            DateDiffFunction.dateParts.Ji("m", 2);
            DateDiffFunction.dateParts.Ji("dayofyear", 3);
            DateDiffFunction.dateParts.Ji("dy", 3);
            DateDiffFunction.dateParts.Ji("y", 3);
            DateDiffFunction.dateParts.Ji("day", 4);
            DateDiffFunction.dateParts.Ji("dd", 4);
            DateDiffFunction.dateParts.Ji("d", 4);
            DateDiffFunction.dateParts.Ji("week", 5);
            DateDiffFunction.dateParts.Ji("wk", 5);
            DateDiffFunction.dateParts.Ji("ww", 5);
            DateDiffFunction.dateParts.Ji("weekday", 6);
            DateDiffFunction.dateParts.Ji("dw", 6);
            DateDiffFunction.dateParts.Ji("hour", 7);
            DateDiffFunction.dateParts.Ji("hh", 7);
            DateDiffFunction.dateParts.Ji("minute", 8);
            DateDiffFunction.dateParts.Ji("mi", 8);
            DateDiffFunction.dateParts.Ji("n", 8);
            DateDiffFunction.dateParts.Ji("second", 9);
            DateDiffFunction.dateParts.Ji("ss", 9);
            DateDiffFunction.dateParts.Ji("s", 9);
            DateDiffFunction.dateParts.Ji("millisecond", 10);
            DateDiffFunction.dateParts.Ji("ms", 10);
            DateDiffFunction.dateParts.Ji("microsecond", 11);
            DateDiffFunction.dateParts.Ji("mcs", 11);
            DateDiffFunction.dateParts.Ji("nanosecond", 12);
            DateDiffFunction.dateParts.Ji("ns", 12);
        }

        /// <summary>Return the info for DATEDIFF.</summary>
        public string GetHelpXml()
        {
            // Help literal for DATEDIFF listing three required inputs: datepart, startdate and
            // enddate.
            string @info = "<rsb:info title='DATEDIFF ( datepart , startdate , enddate )' desc='Returns the difference (a signed integer) of the specified time interval between the specified start date and end date.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><input name='datepart' desc='The part of the date that is the time interval of the difference between the start date and end date. The valid values and abbreviations are day (dd, d), hour (hh), minute (mi, n), second (ss, s), and millisecond (ms).' req=true/><input name='startdate' desc='The datetime expression of the start date.' req=true/><input name='enddate' desc='The datetime expression of the end date.' req=true/><output desc='The difference (integer).' xs:type='int'/></rsb:info>";
            return @info;
        }

        /// <summary>Apply the DATEDIFF function to the text enclosed in parenthesis.</summary>
        /// <param name='args'>An array of parameters that are the arguments.</param>
        /// <returns>A number that was converted from the DATEDIFF function.</returns>
        public override string Evaluate(string[] args)
        {
            // Exactly three arguments are required: the date part first, then the start and end
            // dates.
            if (args.Length != 3)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You must set three parameters.");
            }
            SmartDate start;
            try
            {
                // The start date comes from args[1] and is parsed first, so a bad start date is
                // reported even when the end date is also bad.
                start = SmartDate.Parse(args[1]);
            }
            catch (System.Exception)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "The value is not a valid datetime. Provided [{0}].", args[1]);
            }
            SmartDate end;
            try
            {
                // The end date comes from args[2]; a parse failure gives the same message as for
                // the start date, quoting the end-date text.
                end = SmartDate.Parse(args[2]);
            }
            catch (System.Exception)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "The value is not a valid datetime. Provided [{0}].", args[2]);
            }
            // The date part is lower-cased, and a null date part becomes "", which is not in the
            // table and so reaches the default case.
            string date_part = (args[0] == null ? "" : args[0].ToLower());
            int switchObj = -1;
            if (DateDiffFunction.dateParts.ContainsKey(date_part))
            {
                switchObj = (int)DateDiffFunction.dateParts.JY(date_part);
            }
            string result;
            // Only day, hour, minute, second and millisecond produce a value; every other name in
            // the table throws a "not yet supported" error.
            switch (switchObj)
            {
                case 0:
                    throw CacheErrors.l("datediff", "Year is not yet supported.");
                case 1:
                    throw CacheErrors.l("datediff", "Quarter is not yet supported.");
                case 2:
                    throw CacheErrors.l("datediff", "Month is not yet supported.");
                case 3:
                    throw CacheErrors.l("datediff", "Dayofyear is not yet supported.");
                case 4:
                    // The difference is taken on end with start as its argument. The second
                    // argument is the unit code given to SmartDate.DifferenceIn: 0 for days here,
                    // then 1 for hours, 2 for minutes, 3 for seconds and 4 for milliseconds in the
                    // cases below.
                    result = end.DifferenceIn(start, 0).ToString();
                    break;
                case 5:
                    throw CacheErrors.l("datediff", "Week is not yet supported.");
                case 6:
                    throw CacheErrors.l("datediff", "Weekday is not yet supported.");
                case 7:
                    result = end.DifferenceIn(start, 1).ToString();
                    break;
                case 8:
                    result = end.DifferenceIn(start, 2).ToString();
                    break;
                case 9:
                    result = end.DifferenceIn(start, 3).ToString();
                    break;
                case 10:
                    result = end.DifferenceIn(start, 4).ToString();
                    break;
                case 11:
                    throw CacheErrors.l("datediff", "Microsecond is not yet supported.");
                case 12:
                    throw CacheErrors.l("datediff", "Nanosecond is not yet supported.");
                default:
                    // An unknown date part is reported under the name "DataException" rather than
                    // "datediff", unlike the other errors in this switch.
                    throw CacheErrors.l("DataException", "Invalid date part string [{0}].", date_part);
            }
            return result;
        }
    }

    /// <summary> 
    /// Returns a date value for the specified year, month, and 
    /// day values. 
    /// </summary>
    internal class DateFromPartsFunction : SqlFunction, IFunction
    {
        /// <summary>Return the info for datefromparts.</summary>
        public string GetHelpXml()
        {
            // Help literal for DATEFROMPARTS listing year, month and day as required integer
            // inputs.
            string @info = "<rsb:info title='DATEFROMPARTS(year, month, day)' desc='Returns the datetime value for the specified year, month, and day.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><input name='year' desc='The integer expression specifying the year.' req='true'/><input name='month' desc='The integer expression specifying the month.' req='true'/><input name='day' desc='The integer expression specifying the day.' req='true'/><output desc='The datetime expression for the specified year, month, and day.' xs:type='datetime'/></rsb:info>";
            return @info;
        }

        /// <summary>
        /// Apply the datefromparts function to the text enclosed 
        /// in parenthesis.
        /// </summary>
        /// <param name='args'>An array of parameters that are the 
        /// arguments.</param>
        /// <returns>The date for the specified year, month, and day.</returns>
        public override string Evaluate(string[] args)
        {
            int year;
            int month;
            int day;
            if (args.Length < 1 || args.Length > 3)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You must set three parameters.");
            }
            // Each part is parsed in its own try block so that the error names the part that
            // failed: year, month or day.
            try
            {
                year = int.Parse(args[0]);
            }
            catch (System.Exception)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Year is not a valid value.");
            }
            try
            {
                // The month is read from args[1]; its error is checked only after the year has
                // parsed.
                month = int.Parse(args[1]);
            }
            catch (System.Exception)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Month is not a valid value.");
            }
            try
            {
                // The day is read from args[2], and int.Parse accepts any whole number here, so
                // checking its range is left to the SmartDate constructor.
                day = int.Parse(args[2]);
            }
            catch (System.Exception)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Day is not a valid value.");
            }
            // The date is built through the SmartDate constructor and returned as short-date text,
            // so no time of day appears in the result.
            string result = new SmartDate(year, month, day).FormatShortDate();
            return result;
        }
    }
    /// <summary>
    /// Returns the name of the specified part of a datetime. 
    /// </summary>
    internal class DateNameFunction : SqlFunction, IFunction
    {
        /// <summary>
        /// Date-part table for DATENAME; unlike the DATEADD and DATEDIFF tables, it adds code 13
        /// for tzoffset and tz.
        /// </summary>
        private static NameTable dateParts;
        /// <summary>
        /// Runs once before first use. Codes 0 to 13 match the case labels in Evaluate, and aliases
        /// that share a code reach the same case.
        /// </summary>
        static DateNameFunction()
        {
            DateNameFunction.dateParts = new NameTable();
            DateNameFunction.dateParts.Ji("year", 0);
            DateNameFunction.dateParts.Ji("yy", 0);
            DateNameFunction.dateParts.Ji("yyyy", 0);
            DateNameFunction.dateParts.Ji("quarter", 1);
            DateNameFunction.dateParts.Ji("qq", 1);
            DateNameFunction.dateParts.Ji("q", 1);
            DateNameFunction.dateParts.Ji("month", 2);
            DateNameFunction.dateParts.Ji("mm", 2);
            DateNameFunction.dateParts.Ji("m", 2);
            DateNameFunction.dateParts.Ji("dayofyear", 3);
            DateNameFunction.dateParts.Ji("dy", 3);
            DateNameFunction.dateParts.Ji("y", 3);
            DateNameFunction.dateParts.Ji("day", 4);
            DateNameFunction.dateParts.Ji("dd", 4);
            DateNameFunction.dateParts.Ji("d", 4);
            DateNameFunction.dateParts.Ji("week", 5);
            DateNameFunction.dateParts.Ji("wk", 5);
            DateNameFunction.dateParts.Ji("ww", 5);
            DateNameFunction.dateParts.Ji("weekday", 6);
            DateNameFunction.dateParts.Ji("dw", 6);
            DateNameFunction.dateParts.Ji("hour", 7);
            DateNameFunction.dateParts.Ji("hh", 7);
            DateNameFunction.dateParts.Ji("minute", 8);
            DateNameFunction.dateParts.Ji("mi", 8);
            DateNameFunction.dateParts.Ji("n", 8);
            DateNameFunction.dateParts.Ji("second", 9);
            DateNameFunction.dateParts.Ji("ss", 9);
            DateNameFunction.dateParts.Ji("s", 9);
            DateNameFunction.dateParts.Ji("millisecond", 10);
            DateNameFunction.dateParts.Ji("ms", 10);
            DateNameFunction.dateParts.Ji("microsecond", 11);
            DateNameFunction.dateParts.Ji("mcs", 11);
            DateNameFunction.dateParts.Ji("nanosecond", 12);
            DateNameFunction.dateParts.Ji("ns", 12);
            DateNameFunction.dateParts.Ji("tzoffset", 13);
            DateNameFunction.dateParts.Ji("tz", 13);
        }

        /// <summary>Return the info for DATENAME.</summary>
        public string GetHelpXml()
        {
            // Help literal for DATENAME listing the accepted date-part names and abbreviations,
            // and two required inputs.
            string @info = "<rsb:info title='DATENAME(datepart , date)' desc='Returns the character string that represents the specified date part of the specified date.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><input name='datepart' desc='The part of the date to return. The valid values and abbreviations are year (yy, yyyy), quarter (qq, q), month (mm, m), dayofyear (dy, y), day (dd, d), week (wk, ww), weekday (dw), hour (hh), minute (mi, n), second (ss, s), millisecond (ms), microsecond (mcs), nanosecond (ns), and TZoffset (tz).' req='true'/><input name='date' desc='The datetime expression.' req='true'/><output desc='The string that represents the specified date part of the specified date.' /></rsb:info>";
            return @info;
        }

        /// <summary>
        /// Applies the DATENAME function.
        /// </summary>
        /// <param name='args'>An array of parameters that are the 
        /// arguments.</param>
        /// <returns>The named part of the date as a string.</returns>
        public override string Evaluate(string[] args)
        {
            // Exactly two arguments are required: the date part, then the date.
            if (args.Length != 2)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Two parameters are required.");
            }
            // A null or empty date part is rejected before the date is parsed, so the later
            // ToLower calls never see null.
            if (args[0] == null || args[0].Length <= 0)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "The date part cannot be null.");
            }
            string date = args[1];
            SmartDate dateValue;
            try
            {
                // Any exception from SmartDate.Parse becomes one generic error; unlike DATEADD and
                // DATEDIFF, the message does not quote the text that failed.
                dateValue = SmartDate.Parse(date);
            }
            catch (System.Exception)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Invalid date-time string.");
            }
            int switchObj = -1;
            // The date part is lower-cased for the lookup, so "Month" and "MONTH" match the
            // "month" entry; a name that is not found leaves -1 and reaches the default case.
            if (DateNameFunction.dateParts.ContainsKey(args[0].ToLower()))
            {
                switchObj = (int)DateNameFunction.dateParts.JY(args[0].ToLower());
            }
            string returnValue;
            switch (switchObj)
            {
                case 0:
                    returnValue = dateValue.GetYear().ToString();
                    break;
                case 1:
                    // Quarter comes from the month by integer division: month 5 gives ((5 - 1) /
                    // 3) + 1 = 2, month 12 gives 4, and month 1 gives 1.
                    returnValue = (((dateValue.GetMonth() - 1) / 3) + 1).ToString();
                    break;
                case 2:
                    // The month is returned as text through SmartDate.Format with the "MMMM"
                    // pattern, while DATEPART returns the month number for the same alias.
                    returnValue = dateValue.Format("MMMM");
                    break;
                case 3:
                    returnValue = dateValue.GetDayOfYear().ToString();
                    break;
                case 4:
                    returnValue = dateValue.GetDay().ToString();
                    break;
                case 5:
                    // The week number uses a fixed GregorianCalendar with the FirstDay rule and
                    // Sunday as first day: week 1 holds January 1, and each Sunday starts a new
                    // week. So if January 1 is a Saturday, January 2 is in week 2. The current
                    // culture's calendar is not used.
                    returnValue = new System.Globalization.GregorianCalendar().GetWeekOfYear(dateValue.ToDateTime(), System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Sunday).ToString();
                    break;
                case 6:
                    // The weekday is returned as text through SmartDate.Format with the "dddd"
                    // pattern, not as the number that DATEPART gives.
                    returnValue = dateValue.Format("dddd");
                    break;
                case 7:
                    // The time parts from here to millisecond are returned as plain numbers from
                    // SmartDate's getters, turned into text with ToString.
                    returnValue = dateValue.GetHour().ToString();
                    break;
                case 8:
                    returnValue = dateValue.GetMinute().ToString();
                    break;
                case 9:
                    returnValue = dateValue.GetSecond().ToString();
                    break;
                case 10:
                    returnValue = dateValue.GetMillisecond().ToString();
                    break;
                case 11:
                    returnValue = dateValue.Format("");
                    break;
                case 12:
                    returnValue = dateValue.Format("");
                    break;
                case 13:
                    // tzoffset and tz are recognised names, but they throw here; only names
                    // missing from the table reach the default case below.
                    throw CacheErrors.l(CoreHelpers.GetTypeName(this), "TZoffset is not yet supported.");
                default:
                    // Cannot find datepartstr. exception
                    throw new ToolkitException(CacheErrors.i("Invalid date-part string."));
            }
            return returnValue;
        }
    }
    /// <summary>
    /// Returns the specified part of a date as a number. 
    /// </summary>
    internal class DatePartFunction : SqlFunction, IFunction
    {
        private static NameTable dateParts;
        static DatePartFunction()
        {
            DatePartFunction.dateParts = new NameTable();
            DatePartFunction.dateParts.Ji("year", 0);
            DatePartFunction.dateParts.Ji("yy", 0);
            DatePartFunction.dateParts.Ji("yyyy", 0);
            DatePartFunction.dateParts.Ji("quarter", 1);
            DatePartFunction.dateParts.Ji("qq", 1);
            DatePartFunction.dateParts.Ji("q", 1);
            DatePartFunction.dateParts.Ji("month", 2);
            DatePartFunction.dateParts.Ji("mm", 2);
            DatePartFunction.dateParts.Ji("m", 2);
            DatePartFunction.dateParts.Ji("dayofyear", 3);
            DatePartFunction.dateParts.Ji("dy", 3);
            DatePartFunction.dateParts.Ji("y", 3);
            DatePartFunction.dateParts.Ji("day", 4);
            DatePartFunction.dateParts.Ji("dd", 4);
            DatePartFunction.dateParts.Ji("d", 4);
            DatePartFunction.dateParts.Ji("week", 5);
            DatePartFunction.dateParts.Ji("wk", 5);
            DatePartFunction.dateParts.Ji("ww", 5);
            DatePartFunction.dateParts.Ji("weekday", 6);
            DatePartFunction.dateParts.Ji("dw", 6);
            DatePartFunction.dateParts.Ji("hour", 7);
            DatePartFunction.dateParts.Ji("hh", 7);
            DatePartFunction.dateParts.Ji("minute", 8);
            DatePartFunction.dateParts.Ji("mi", 8);
            DatePartFunction.dateParts.Ji("n", 8);
            DatePartFunction.dateParts.Ji("second", 9);
            DatePartFunction.dateParts.Ji("ss", 9);
            DatePartFunction.dateParts.Ji("s", 9);
            DatePartFunction.dateParts.Ji("millisecond", 10);
            DatePartFunction.dateParts.Ji("ms", 10);
            DatePartFunction.dateParts.Ji("microsecond", 11);
            DatePartFunction.dateParts.Ji("mcs", 11);
            DatePartFunction.dateParts.Ji("nanosecond", 12);
            DatePartFunction.dateParts.Ji("ns", 12);
            DatePartFunction.dateParts.Ji("tzoffset", 13);
            DatePartFunction.dateParts.Ji("tz", 13);
            DatePartFunction.dateParts.Ji("iso_week", 14);
            DatePartFunction.dateParts.Ji("isowk", 14);
            DatePartFunction.dateParts.Ji("isoww", 14);
        }

        /// <summary>Return the info for DATEPART.</summary>
        public string GetHelpXml()
        {
            // Help literal for DATEPART; it adds the ISO_WEEK aliases and an optional datefirst
            // input.
            string @info = "<rsb:info title='DATEPART(datepart, date [,datefirst])' desc='Returns a character string that represents the specified date part of the specified date.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><input name='datepart' desc='The part of the date to return. The valid values and abbreviations are year (yy, yyyy), quarter (qq, q), month (mm, m), dayofyear (dy, y), day (dd, d), week (wk, ww), weekday (dw), hour (hh), minute (mi, n), second (ss, s), millisecond (ms), microsecond (mcs), nanosecond (ns), TZoffset (tz), and ISO_WEEK (isowk,isoww).' req=true/><input name='date' desc='The datetime string.' req=true/><input name='datefirst' desc='The optional datetime string.' /><output desc='The string that represents the specified date part of the specified date.'/></rsb:info>";
            return @info;
        }

        /// <summary>
        /// Apply the DATEPART function to the text enclosed in 
        /// parenthesis.
        /// </summary>
        /// <param name='args'>An array of parameters coming from the 
        /// query.</param>
        /// <returns>The text of the date part of the date. </returns>
        public override string Evaluate(string[] args)
        {
            string result;
            // Two or three arguments are accepted: the date part, the date, and an optional
            // datefirst.
            if (args.Length < 2)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You must set at least two parameters.");
            }
            if (args.Length > 3)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You can set at most three parameters.");
            }
            // A null or empty date part is rejected before anything else is parsed, so the ToLower
            // below never sees null.
            if (args[0] == null || args[0].Length <= 0)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "The date part cannot be null.");
            }
            string date = args[1];
            string datefirst = "";
            // The date part is lower-cased once here and reused for the table lookup.
            string datepart = args[0].ToLower();
            if (args.Length > 2)
            {
                // datefirst stays "" when there is no third argument, and the parse step below
                // treats an empty or null value as the default.
                datefirst = args[2];
            }
            SmartDate dateValue;
            try
            {
                // Any exception from SmartDate.Parse is replaced with a generic message that does
                // not quote the date text.
                dateValue = SmartDate.Parse(date);
            }
            catch (System.Exception)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Invalid date-time string.");
            }
            // 7 is the default first day of the week when datefirst is absent, empty or null;
            // after the mapping below, it becomes Sunday.
            int fdow = 7;
            bool isAnInteger = false;
            // isAnInteger becomes true only for values 1 through 7: "0" or "8" parse but fail the
            // range check, and "x" makes int.Parse throw, which the catch turns into false. Either
            // way the error below is thrown.
            try
            {
                if (datefirst != null && datefirst.Length > 0)
                {
                    fdow = int.Parse(datefirst);
                }
                if (fdow >= 1 && fdow <= 7)
                {
                    isAnInteger = true;
                }
            }
            catch (System.Exception)
            {
                isAnInteger = false;
            }
            // The datefirst check comes before the date-part lookup, so a bad datefirst is
            // reported even for parts that never use it, such as year or hour.
            if (!isAnInteger)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "The datefirst parameter must be an integer from 1 to 7.");
            }
            // Map datefirst (1 = Monday ... 7 = Sunday) to a 1-based index
            // where 1 is Sunday.
            fdow = (fdow % 7) + 1;
            // -1 is the sentinel for an unknown name; it matches no case label and reaches the
            // default error.
            int switchObj = -1;
            if (DatePartFunction.dateParts.ContainsKey(datepart))
            {
                switchObj = (int)DatePartFunction.dateParts.JY(datepart);
            }
            switch (switchObj)
            {
                case 0:
                    result = dateValue.GetYear().ToString();
                    break;
                case 1:
                    // Quarter is computed from the month number by integer division, the same way
                    // as in DATENAME: month 7 gives ((7 - 1) / 3) + 1 = 3.
                    result = (((dateValue.GetMonth() - 1) / 3) + 1).ToString();
                    break;
                case 2:
                    // Unlike DATENAME, the month is returned as its number (1 to 12), not its
                    // name.
                    result = dateValue.GetMonth().ToString();
                    break;
                case 3:
                    result = dateValue.GetDayOfYear().ToString();
                    break;
                case 4:
                    result = dateValue.GetDay().ToString();
                    break;
                case 5:
                    // The week number uses the current culture's calendar with the FirstDay rule,
                    // and its first day comes from fdow - 1 cast to DayOfWeek: datefirst 7 gives
                    // fdow 1, which is Sunday, and datefirst 1 gives fdow 2, which is Monday. So
                    // the result can vary with the datefirst argument.
                    result = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(dateValue.ToDateTime(), CalendarWeekRule.FirstDay, (DayOfWeek)(fdow - 1)).ToString();
                    break;
                case 6:
                    // dow is put on the same 1-based scale as fdow, so the two can be compared
                    // directly to count days from the configured first day of the week.
                    int dow = (int)dateValue.GetDayOfWeek() + 1;
                    // The result is the weekday's position from 1 to 7, counted from the first
                    // day. With datefirst 1 (fdow 2), a Wednesday (dow 4) gives 4 - 2 + 1 = 3. A
                    // Sunday (dow 1) is below fdow, so it takes the wrap-around branch: 1 - 2 + 8
                    // = 7.
                    if (dow >= fdow)
                    {
                        result = ((int)(dow - fdow + 1)).ToString();
                    }
                    else
                    {
                        result = ((int)(dow - fdow + 8)).ToString();
                    }
                    break;
                case 7:
                    // The time parts from here to millisecond come straight from SmartDate's
                    // getters and ignore datefirst.
                    result = dateValue.GetHour().ToString();
                    break;
                case 8:
                    result = dateValue.GetMinute().ToString();
                    break;
                case 9:
                    result = dateValue.GetSecond().ToString();
                    break;
                case 10:
                    result = dateValue.GetMillisecond().ToString();
                    break;
                case 11:
                    result = dateValue.Format("");
                    break;
                case 12:
                    result = dateValue.Format("");
                    break;
                case 13:
                    // tzoffset and tz are in the table but throw here, so they give a different
                    // error from an unknown name.
                    throw CacheErrors.l(CoreHelpers.GetTypeName(this), "TZoffset is not yet supported.");
                case 14:
                    result = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(dateValue.ToDateTime(), CalendarWeekRule.FirstDay, (DayOfWeek)(fdow - 1)).ToString();
                    break;
                default:
                    // Cannot find datepartstr. exception
                    throw new ToolkitException(CacheErrors.i("Invalid date-part string."));
            }
            return result;
        }
    }
}
