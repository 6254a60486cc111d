/*
 * Implements a group of attribute formatters and a static table that binds formatter keywords to
 * their classes. Each formatter's Evaluate takes the attribute value and a parameter array and
 * returns a string. GetHelp returns markup that describes those parameters. Most of the predicates
 * choose between two strings the caller can supply, which default to "true" and "false", so a
 * template can print its own text instead of a boolean. The remaining formatters pad, split,
 * regex-match and take a modulus. Empty subclasses reuse a parent's behaviour under another
 * keyword, and the table is filled once, in a static constructor, before FormatterTypes is first
 * read.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Linq;
using System.CodeDom;
using System.CodeDom.Compiler;


namespace SqlFunctions
{
/*
 * Returns true (or ifchild) if the full path of the attribute value starts with
 * the full path given as parameter, false (or ifnotchild) otherwise.
 */
    internal class IsChildFormatter : SingleValueFormatterBase, IFunction
    {
        /// <summary>
        /// Builds the help markup again on every call. The title uses the name that
        /// CoreHelpers.GetTypeName returns for this instance.
        /// </summary>
        public string GetHelp()
        {
            string help = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "(path[, ifchild][, ifnotchild])]' desc='Returns true (or ifchild) if the parameter value is a child of the attribute path, false (or ifnotchild) otherwise.'>"
                + "<ns prefix='Path'           name=http://www.melmetro.com/formatters/path />"
                + "<input name='path' desc='The numeric value to compare with the attribute value.' required='true' />"
                + "<input name='ifchild'    desc='The value returned if the parameter value is a child of the attribute path.' default='true'  />"
                + "<input name='ifnotchild' desc='The value returned if the parameter value is not a child of the attribute path.' default='false' />"
                + "<output desc='The string true/false or ifchild/ifnotchild as described.'/></rsb:info>";
              return help;
        }

        /// <summary>
        /// Treats value as the candidate child path and parameters[0] as the parent path. The
        /// optional parameters[1] and parameters[2] replace the outputs. At least one parameter is
        /// required. An exception raised while resolving either full path gives the not-child
        /// output, not an error.
        /// </summary>
        public override String Evaluate(string value, string[] parameters)
        {
            // Throws before any FileHandle is built, so an empty array never reaches path
            // resolution.
            if (!(parameters.Length >= 1))
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");
            }
            // Both handles are built outside the try block below, so a failure inside a FileHandle
            // constructor reaches the caller instead of producing ifnotchild.
            FileHandle child = new FileHandle(value);
            FileHandle parent = new FileHandle(parameters[0]);

            // Stays false unless the prefix test below runs to completion and succeeds.
            bool isChild = false;
            try
            {
                // This is a string prefix test on the two resolved full paths that must end at a
                // separator, so a path also counts as a child of itself.
                string childPath = child.GetFullPath();
                string parentPath = parent.GetFullPath();
                // Example: parent "/data" and child "/data/x" gives a prefix match, and the next
                // character '/' is a separator, so the result is true. The child "/database" also
                // starts with "/data", but the next character 'b' is not a separator and the
                // parent has no trailing separator, so the result is false. A parent "/data/"
                // accepts any longer path that begins with it. StartsWith without a comparison
                // argument is case-sensitive, so "/Data" is not treated as a prefix of "/data/x"
                // unless GetFullPath has already normalised the case.
                isChild = childPath.StartsWith(parentPath)
                    && (childPath.Length == parentPath.Length
                        || childPath[parentPath.Length] == Path.DirectorySeparatorChar
                        || childPath[parentPath.Length] == Path.AltDirectorySeparatorChar
                        || parentPath.EndsWith(Path.DirectorySeparatorChar.ToString())
                        || parentPath.EndsWith(Path.AltDirectorySeparatorChar.ToString()));
            }
            catch (Exception)
            {
                // Errors from GetFullPath or from the comparison are reported as not-a-child.
                isChild = false;
            }

            // The defaults apply only when the argument is absent. An empty string passed
            // explicitly is returned as the output, not replaced by "true" or "false".
            String ifChild = parameters != null && parameters.Length > 1 ? parameters[1] : "true";
            String ifNotChild = parameters != null && parameters.Length > 2 ? parameters[2] : "false";
            
            String result = isChild ? ifChild : ifNotChild;
            
            return result;
        }

    }
/*
 * Returns true (or ifnum) if the attribute value consists only of decimal digits [0-9],
 * false (or ifnotnum) otherwise.
 */
    internal class IsNumericFormatter : SingleValueFormatterBase, IFunction
    {
        /// <summary>
        /// Describes the two optional output strings. This formatter takes no required parameters.
        /// </summary>
        public string GetHelp()
        {
            string help = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "([ifnum][, ifnotnum])]' desc='Returns true (or ifnum) if all characters in the attribute value are digits and there is at least one character, false(or ifnotnum) otherwise.'>"
                + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                + "<input name='ifnum' desc='The value returned if the attribute value is numeric.' default= 'true' />"
                + "<input name='ifnotnum' desc='The value returned if the attribute value is not numeric.' default= 'false' />"
                + "<output desc='The string true/false or ifnum/ifnotnum as described.'/></rsb:info>";
            return help;
        }

        /// <summary>
        /// Accepts a null parameters array, in which case both outputs take their defaults. No
        /// earlier line dereferences parameters, so the null checks in the two assignments below
        /// are what keep a missing array from throwing.
        /// </summary>
        public override String Evaluate(string value, string[] parameters)
        {
            String ifTrue = parameters != null && parameters.Length > 0 ? parameters[0] : "true";
            String ifFalse = parameters != null && parameters.Length > 1 ? parameters[1] : "false";
            // Rejects empty input before the loop. Without this check the loop would run zero
            // times and "" would return ifnum.
            if (CoreHelpers.IsNullOrEmpty(value))
                return ifFalse;
            // Returns ifnotnum at the first character that fails char.IsDigit. That test accepts
            // any Unicode decimal digit, so full-width or Arabic-Indic digits pass, while '-',
            // '+', '.' and ',' fail. Example: "0042" gives ifnum, and "4.2" gives ifnotnum at
            // index 1.
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (!char.IsDigit(c))
                    return ifFalse;
            }
            return ifTrue;
        }
    }
    /// <summary>
    /// Adds no members, so it evaluates and documents itself exactly like IsNumericFormatter. The
    /// registry binds ISDIGIT here and ISNUMERIC to the parent, which gives one check under two
    /// names.
    /// </summary>
    internal class IsDigitFormatter : IsNumericFormatter
    {
    }
/*
 * Returns true (or ifequal) if the attribute value is equal to the parameter's value,
 * false (or ifnotequal) otherwise.
 */
    internal class IsEqualFormatter : SingleValueFormatterBase, IFunction
    {
        /// <summary>
        /// The title hard-codes the name isequal instead of calling GetTypeName.
        /// </summary>
        public string GetHelp()
        {
            string help = "<rsb:info title='[rss:attr | isequal(value[, ifequal][, ifnotequal])]' desc='Returns true (or ifequal) if the attribute value is equal the parameter value, false (or ifnotequal) otherwise.'>"
                + "<ns prefix=Math             name=http://www.melmetro.com/formatters/math />"
                + "<input name='value' desc='The numeric value to compare with the attribute value.' required='true' />"
                + "<input name='ifequal'    desc='The value returned if the attribute value is equal the parameter value.' default='true'  />"
                + "<input name='ifnotequal' desc='The value returned if the attribute value is not equal the parameter value.' default='false' />"
                + "<output desc='The string true/false or ifequal/ifnotequal as described.'/></rsb:info>";
            return help;
        }

        /// <summary>
        /// Compares numbers, not text. Both sides go through CoreHelpers.ParseDoubleOrDefault with
        /// zero passed as the default. When both sides parse, "1.0" and "1" both become 1 and
        /// return ifequal even though the strings differ.
        /// </summary>
        public override String Evaluate(string value, string[] parameters)
        {
            // The operand to compare against is mandatory. An empty array throws a ScriptException
            // that names this formatter.
            if (!(parameters.Length >= 1))
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");
            }

            double left = CoreHelpers.ParseDoubleOrDefault(value, 0.0);
            double right = CoreHelpers.ParseDoubleOrDefault(parameters[0], 0);
            string ifTrue = parameters != null && parameters.Length > 1 ? parameters[1] : "true";
            string ifFalse = parameters != null && parameters.Length > 2 ? parameters[2] : "false";
            // Uses exact double equality. Literals that parse to the same double, such as "0.5"
            // and "0.50", match, and there is no tolerance for values that differ in the last bit.
            return left == right ? ifTrue : ifFalse;
        }

    }

/*
 * Returns true if the attribute value represented by a valid year(4 digits)
 * is a leap year (or ifleap value).
 * Returns false if the attribute value represented by a valid year(4 digits) 
 * is not leap year (or ifnotleap value).
 */
    internal class IsLeapFormatter : SingleValueFormatterBase, IFunction
    {
        /// <summary>
        /// Describes the two optional output strings. The year comes from the attribute value, not
        /// from a parameter.
        /// </summary>
        public string GetHelp()
        {
            string help = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "([ifleap][, ifnotleap])]' desc='Returns true (or ifleap) if the year represented by the attribute value(4 digits) is a leap year. Otherwise returnes false (or ifnotleap).'>"
               + "<ns prefix='Date'           name=http://www.melmetro.com/formatters/date />"
               + "<input name='ifleap'    desc='The value returned if the attribute value is a leap year.' default='true'  />"
               + "<input name='ifnotleap' desc='The value returned if the attribute value is not a leap year.' default='false' />"
               + "<output desc='True (or ifleap) if the year is leap. False (or ifnotleap) otherwise.' /></rsb:info>";
            return help;
        }


        /// <summary>
        /// Takes its outputs from parameters[0] and parameters[1], and a null array falls back to
        /// the defaults. Null or empty input returns ifnotleap without parsing. No digit count is
        /// checked here, so any text that ParseIntOrDefault turns into an int reaches the leap
        /// test.
        /// </summary>
        public override String Evaluate(string value, string[] parameters)
        {
            String ifTrue = parameters != null && parameters.Length > 0 ? parameters[0] : "true";
            String ifFalse = parameters != null && parameters.Length > 1 ? parameters[1] : "false";

            if (CoreHelpers.IsNullOrEmpty(value))
                return ifFalse;
            // The 1 passed as the default is the year that is tested whenever ParseIntOrDefault
            // falls back to its default. The result then depends on SmartDate.IsLeapYear(1).
            int year = CoreHelpers.ParseIntOrDefault(value, 1);
            return SmartDate.IsLeapYear(year) ? ifTrue : ifFalse;
        }
    }
/*
 * Returns true (or ifless) if the attribute value is less than the parameter's value,
 * false (or ifnotless) otherwise.
 */
    internal class IsLessFormatter : SingleValueFormatterBase, IFunction
    {
        /// <summary>
        /// Describes the required operand and the two optional outputs.
        /// </summary>
        public string GetHelp()
        {
            string help = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "(value[, ifless][, ifnotless])]' desc='Returns true (or ifless) if the attribute value is less than the parameter value, false (or ifnotless) otherwise.'>"
                + "<ns prefix=Math             name=http://www.melmetro.com/formatters/math />"
                + "<input name='value' desc='The numeric value to compare with the attribute value.' required='true' />"
                + "<input name='ifless'    desc='The value returned if the attribute value is less than the parameter value.' default='true'  />"
                + "<input name='ifnotless' desc='The value returned if the attribute value is not less than the parameter value.' default='false' />"
                + "<output desc='The string true/false or ifless/ifnotless as described.'/></rsb:info>";
            return help;
        }

        /// <summary>
        /// Has the same structure as IsEqualFormatter.Evaluate but uses a strict less-than. Equal
        /// numbers give ifnotless. Example: value "2" and parameter "10" give 2 &lt; 10, so the
        /// result is ifless, whereas a text comparison would put "10" first.
        /// </summary>
        public override String Evaluate(string value, string[] parameters)
        {
            // The operand is mandatory, and an empty array throws a ScriptException.
            if (!(parameters.Length >= 1))
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");
            }

            double left = CoreHelpers.ParseDoubleOrDefault(value, 0.0);
            double right = CoreHelpers.ParseDoubleOrDefault(parameters[0], 0);
            string ifTrue = parameters != null && parameters.Length > 1 ? parameters[1] : "true";
            string ifFalse = parameters != null && parameters.Length > 2 ? parameters[2] : "false";
            // If either parsed value is NaN, the comparison is false and ifnotless is returned.
            return left < right ? ifTrue : ifFalse;
        }

    }
/*
 * Returns true (or iflower) if the attribute value represents only lowercase characters,
 * false (or ifnotlower) otherwise.
 */
    internal class IsLowerFormatter : SingleValueFormatterBase, IFunction
    {
        /// <summary>
        /// Describes the optional outputs. The title hard-codes islower instead of calling
        /// GetTypeName.
        /// </summary>
        public string GetHelp()
        {
            string help = "<rsb:info title='[rss:attr | islower([iflower][, ifnotlower])]'"
                + "desc='Returns true (or iflower) if all letters in the attribute value are lowercase and there is at least one character that is a letter, false(or ifnotlower) otherwise.'>"
                + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                + "<input name='iflower' desc='The value returned if the attribute value is lowercase.' default= 'true' />"
                + "<input name='ifnotlower' desc='The value returned if the attribute value is not lowercase.' default= 'false' />"
                + "<output desc='The string true/false or iflower/ifnotlower as described.'/></rsb:info>";
            return help;

        }

        /// <summary>
        /// Takes its outputs from parameters[0] and parameters[1], with defaults for a null array.
        /// Null or empty input gives ifnotlower.
        /// </summary>
        public override String Evaluate(string value, string[] parameters)
        {
            String ifTrue = parameters != null && parameters.Length > 0 ? parameters[0] : "true";
            String ifFalse = parameters != null && parameters.Length > 1 ? parameters[1] : "false";
            if (CoreHelpers.IsNullOrEmpty(value))
                return ifFalse;
            // Every character must pass char.IsLower, not only the letters. A digit, space or
            // punctuation mark makes the result ifnotlower. Example: "abc" gives iflower, "abc1"
            // gives ifnotlower at index 3, and "a b" gives ifnotlower at the space.
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (!char.IsLower(c))
                    return ifFalse;
            }
            return ifTrue;
        }
    }
/*
 * Returns true (or ifspace) if the attribute value represents only whitespace chars, 
 * false (or ifnotspace) otherwise.
 */
    internal class IsSpaceFormatter : SingleValueFormatterBase, IFunction
    {
        /// <summary>
        /// Describes the optional outputs for the whitespace test.
        /// </summary>
        public string GetHelp()
        {
            string help = "<rsb:info title='[rss:attr | isspace([ifspace][, ifnotspace])]' "
                + "desc='Return true (or ifspace) if there are only whitespace characters in the attribute value and there is at least one character, false (or ifnotspace) otherwise.'>"
                + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                + "<input name='ifspace' desc='The value returned if attribute value is space.' default= 'true' />"
                + "<input name='ifnotspace' desc='The value returned if attribute value is not space.' default= 'false' />"
                + "<output desc='The string true/false or ifspace/ifnotspace as described.'/></rsb:info>";
            return help;
        }

        /// <summary>
        /// Takes its outputs from parameters[0] and parameters[1], with defaults for a null array.
        /// </summary>
        public override String Evaluate(string value, string[] parameters)
        {
            String ifTrue = parameters != null && parameters.Length > 0 ? parameters[0] : "true";
            String ifFalse = parameters != null && parameters.Length > 1 ? parameters[1] : "false";
            // Without this check the loop would accept "" as all-whitespace. With it, an empty
            // value gives ifnotspace.
            if (CoreHelpers.IsNullOrEmpty(value))
                return ifFalse;
            // char.IsWhiteSpace covers spaces, tabs, line breaks and the other Unicode space
            // separators. Example: "\t \n" gives ifspace, and " x " gives ifnotspace at index 1.
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (!char.IsWhiteSpace(c))
                    return ifFalse;
            }
            return ifTrue;
        }
    }
/*
 * Returns true (or ifupper) if the attribute value represents only uppercase characters,
 * false (or ifnotupper) otherwise.
 */
    internal class IsUpperFormatter : SingleValueFormatterBase, IFunction
    {
        /// <summary>
        /// Describes the optional outputs for the upper-case test.
        /// </summary>
        public string GetHelp()
        {
            string help = "<rsb:info title='[rss:attr | isupper([ifupper][, ifnotupper])]'"
                + "desc='Returns true (or ifupper) if all letters in the attribute value are uppercase and there is at least one character that is a letter, false (or ifnotupper) otherwise.'>"
                + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                + "<input name='ifupper' desc='The value returned if the attribute value is uppercase.' default= 'true' />"
                + "<input name='ifnotupper' desc='The value returned if the attribute value is not uppercase.' default= 'false' />"
                + "<output desc='The string true/false or ifupper/ifnotupper as described.'/></rsb:info>";
            return help;
        }

        /// <summary>
        /// Takes its outputs from parameters[0] and parameters[1], with defaults for a null array.
        /// Null or empty input gives ifnotupper.
        /// </summary>
        public override String Evaluate(string value, string[] parameters)
        {
            String ifTrue = parameters != null && parameters.Length > 0 ? parameters[0] : "true";
            String ifFalse = parameters != null && parameters.Length > 1 ? parameters[1] : "false";
            if (CoreHelpers.IsNullOrEmpty(value))
                return ifFalse;
            // Every character must pass char.IsUpper, so digits and spaces fail as well as
            // lower-case letters. Example: "ABC" gives ifupper, and "AB C" or "A1" gives
            // ifnotupper.
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (!char.IsUpper(c))
                    return ifFalse;
            }
            return ifTrue;
        }
    }
    /// <summary>
    /// Inherits everything from ImplodeFormatter. The registry binds JOIN here and IMPLODE to the
    /// base class.
    /// </summary>
    internal class JoinFormatter : ImplodeFormatter
    {

    }
/*
 * Returns the string left justified to the specified width, padded on the right
 * with a special character.
 * Example: [rss:attr|ljust(10,'X')]
 */
    internal class LeftJustifyFormatter : SingleValueFormatterBase, IFunction
    {
        /// <summary>
        /// Describes the required width and the optional fill character, which defaults to a space.
        /// </summary>
        public string GetHelp()
        {
            string help = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "(width[, character])]' desc='Returns the attribute value left justified in a string of length specified by the second parameter. Padding is done using the fillchar specified by the first parameter.'>"
                + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                + "<input name='width'     desc='The total width of the output string.' required='true'/>"
                + "<input name='character' desc='The character used for padding. If not specified this defaults to a space.' default=' ' />"
                + "<output desc='The string left justified with the required padding.  The original string is returned if the requested width is less than length of the attribute.'/></rsb:info>";
            return help;
        }

        /// <summary>
        /// The width comes from parameters[0] through ParseIntOrDefault with a default of 0. A
        /// value that is already at least that long is returned unchanged and is never truncated.
        /// Example: value "abc", width "6" and fill "*" give padCount 3, and the result is
        /// "abc***".
        /// </summary>
        public override String Evaluate(string value, string[] parameters)
        {
            // The width is mandatory. The fill character is optional.
            if (!(parameters.Length >= 1))
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set at least one parameter.");
            }

            char padChar = ' ';
            // Only the first character of parameters[1] is used, so "ab" pads with 'a'. The empty
            // check comes before the [0] index, which would throw on "".
            if (parameters.Length > 1 && !CoreHelpers.IsNullOrEmpty(parameters[1]))
            {
                padChar = parameters[1][0];
            }
            int width = CoreHelpers.ParseIntOrDefault(parameters[0], 0);
            // A width of zero or less, including the default 0, falls into the else branch and
            // returns value as is.
            if (value.Length < width)
            {
                int padCount = width - value.Length;
                String padding = "";
                for (int i = 0; i < padCount; i++)
                {
                    padding += padChar;
                }
                return value + padding;
            }
            else
            {
                return value;
            }
        }
    }
    /// <summary>
    /// Adds no members. The registry binds JUST here and LJUST to LeftJustifyFormatter, so both
    /// keywords pad on the right in the same way.
    /// </summary>
    internal class JustFormatter : LeftJustifyFormatter
    {
    }

    /******************************************************************************/
    /*                  Formatter library (alphabetical order)                    */
    /*    Add to existing or new function library mapping                         */
    /*		formatter name -> formatter class                                      */
    /******************************************************************************/
    internal class FormatterRegistry2
    {
        /// <summary>
        /// Maps each keyword, written as an upper-case MELMETRO.FORMATTERS. name, to the class that
        /// implements it. Several keywords point at alias subclasses that share one implementation.
        /// </summary>
        public static EntryMap<String, System.Type> FormatterTypes = new EntryMap<String, System.Type>();
        /// <summary>
        /// Runs once, before FormatterTypes or any other static member of this class is first used.
        /// It calls FormatterTypes.Ji once for each keyword, pairing the keyword string with a
        /// System.Type. Nothing is instantiated here, so a listed class is not touched until a
        /// caller uses the type it gets from the table.
        /// </summary>
        static FormatterRegistry2()
        {
            FormatterTypes.Ji("MELMETRO.FORMATTERS.ABS", typeof(AbsFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ADD", typeof(AddFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ADDSTYLE", typeof(StyleFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.AND", typeof(AndFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ARRAYFIND", typeof(ArrayFindFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.AZURELINK", typeof(AzureLinkFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.BASE64DECODE", typeof(Base64DecodeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.BASE64ENCODE", typeof(Base64EncodeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.CAPITALIZE", typeof(CapitalizeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.CAPITALIZEALL", typeof(CapitalizeAllFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.CAPTCHA", typeof(CaptchaFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.CEILING", typeof(CeilingFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.CENTER", typeof(CenterFormatter));

            // COMPARE is bound to DateCompareFormatter, so this keyword refers to a date
            // comparison class.
            FormatterTypes.Ji("MELMETRO.FORMATTERS.COMPARE", typeof(DateCompareFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.CONTAINS", typeof(ContainsFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.COUNT", typeof(CountFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.CURRENCY", typeof(CurrencyFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.DATE", typeof(CurrentDateFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.DATEADD", typeof(DateAddFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.DATEDIFF", typeof(DateDiffFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.DAY", typeof(DayOfMonthFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.DAYOFWEEK", typeof(DayOfWeekFormatter2));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.DAYOFYEAR", typeof(DayOfYearFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.DECIMAL", typeof(decimal));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.DEF", typeof(DefaultFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.DIRECTORY", typeof(DirectoryNameAliasFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.DIREXISTS", typeof(DirectoryExistsFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.DIV", typeof(DivideAliasFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.DIVIDE", typeof(DivideFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.EMPTY", typeof(EmptyFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ENDSWITH", typeof(EndsWithFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.EQUALS", typeof(EqualsFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ESCAPECHARACTER", typeof(EscapeCharacterFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.EXPANDTABS", typeof(ExtendTabsFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.EXPR", typeof(ExpressionEvaluator));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.FILECTIME", typeof(CreationTimeFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.FILEEXISTS", typeof(FileExistsFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.FILEEXT", typeof(ExtensionFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.FILEMTIME", typeof(ModifiedTimeFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.FILENAME", typeof(FileNameFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.FILESIZE", typeof(FileSizeFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.FILETIMENOW", typeof(CurrentFileTimeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.FIND", typeof(IndexOfFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.FLATTENXML", typeof(FlattenXmlFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.FLOOR", typeof(FloorFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.FROMFILETIME", typeof(FromFileTimeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.FULLPATH", typeof(AbsolutePathFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GETCWD", typeof(CurrentDirectoryFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GETDIRNAME", typeof(DirectoryNameFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GETFILECTIME", typeof(CreationTimeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GETFILEEXT", typeof(ExtensionFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GETFILEMTIME", typeof(ModifiedTimeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GETFILENAME", typeof(FileNameFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GETFILESIZE", typeof(FileSizeFormatter2));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GETFULLPATH", typeof(AbsolutePathFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GETLENGTH", typeof(LengthFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GETROOTPATH", typeof(RootDirectoryFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GOOGLEMETER", typeof(GoogleOMeterFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GOOGLEQRCODE", typeof(GoogleQrCodeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GREATERTHAN", typeof(GreaterThanFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.GUID", typeof(GuidFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.HIGHLIGHT", typeof(SyntaxHighlightFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.HIGHLIGHTWORD", typeof(KeywordHighlightFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.HTMLDECODE", typeof(HtmlDecodeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.HTMLENCODE", typeof(HtmlEncodeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.IFEQUAL", typeof(PlaceholderFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.IFMATCHES", typeof(IfMatchesFormatter));

            // IMPLODE binds the base class. JOIN, further down, binds its empty subclass
            // JoinFormatter.
            FormatterTypes.Ji("MELMETRO.FORMATTERS.IMPLODE", typeof(ImplodeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.INSERT", typeof(InsertFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISALPHA", typeof(IsAlphaFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISALPHABETIC", typeof(IsAlphaFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISALPHANUM", typeof(IsAlphaNumFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISALPHANUMERIC", typeof(IsAlphaNumFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISBETWEEN", typeof(IsBetweenFormatter));

            // ISCHILD uses the path-prefix test defined in this file. A value equal to the parent
            // path counts as a child.
            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISCHILD", typeof(IsChildFormatter));

            // ISDIGIT and ISNUMERIC resolve to IsDigitFormatter and IsNumericFormatter. The first
            // is an empty subclass of the second, so both run the same digit check.
            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISDIGIT", typeof(IsDigitFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISEQUAL", typeof(IsEqualFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISGREATER", typeof(GreaterThanFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISLEAP", typeof(IsLeapFormatter));

            // ISLESS binds IsLessFormatter directly. LESSTHAN binds its empty subclass
            // LessThanFormatter, so both give a strict numeric less-than.
            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISLESS", typeof(IsLessFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISLOWER", typeof(IsLowerFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISNUMERIC", typeof(IsNumericFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISSPACE", typeof(IsSpaceFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ISUPPER", typeof(IsUpperFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.JOIN", typeof(JoinFormatter));

            // JUST and LJUST both left-justify. JUST goes through the empty subclass
            // JustFormatter.
            FormatterTypes.Ji("MELMETRO.FORMATTERS.JUST", typeof(JustFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.LESSTHAN", typeof(LessThanFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.LFIND", typeof(IndexOfFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.LJUST", typeof(LeftJustifyFormatter));

            // LSPLIT counts tokens from the left, but negative indexes are also accepted and count
            // from the right.
            FormatterTypes.Ji("MELMETRO.FORMATTERS.LSPLIT", typeof(LeftSplitFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.MATCH", typeof(MatchFormatter));

            // MATHADD binds MathAddFormatter, an empty subclass of the AddFormatter class bound to
            // ADD.
            FormatterTypes.Ji("MELMETRO.FORMATTERS.MATHADD", typeof(MathAddFormatter));

            // MATHMOD binds the empty subclass MathModFormatter, and MODULUS binds its parent
            // ModulusFormatter.
            FormatterTypes.Ji("MELMETRO.FORMATTERS.MATHMOD", typeof(MathModFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.MATHPOW", typeof(PowerFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.MATHROUND", typeof(RoundFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.MATHSUB", typeof(SubtractFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.MD5HASH", typeof(Md5HashFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.MODULUS", typeof(ModulusFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.MONTH", typeof(MonthFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.MULTIPLY", typeof(MultiplyFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.NOTEQUALS", typeof(NotEqualsFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.NOW", typeof(NowFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.NOWHITESPACE", typeof(NoWhitespaceFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.OR", typeof(OrFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.PATHCOMBINE", typeof(PathCombineFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.PERCENTAGE", typeof(PercentageFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.PLATFORM", typeof(PlatformFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.POW", typeof(PowerFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.PRINT", typeof(PrintFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.RAND", typeof(RandomIntegerFormatterAlias));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.RANDOM", typeof(RandomIntegerFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.RANDOMTEXT", typeof(RandomTextFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.READABLESIZE", typeof(FileSizeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.REGEX", typeof(NvDerivedFormatterOne));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.REGEXMATCH", typeof(NvDerivedFormatterTwo));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.REGEXREPLACE", typeof(RegexReplaceFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.REMOVE", typeof(RemoveFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.REPLACE", typeof(ReplaceFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.RFIND", typeof(LastIndexOfFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.RJUST", typeof(RightJustifyFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ROOTPATH", typeof(VaDerivedFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.ROUND", typeof(RoundFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.RSPLIT", typeof(SplitTokenFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.RSUBSTRING", typeof(SubstringFormatter2));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.S3LINK", typeof(S3LinkFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.SHA1HASH", typeof(Sha1HashFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.SPLIT", typeof(NxDerivedFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.SQLESCAPE", typeof(SqlEscapeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.SQRT", typeof(SevviTecotFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.STARTSWITH", typeof(StartsWithFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.STRIPHTML", typeof(StripTagsFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.SUBSTRING", typeof(SubstringFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.SUBTRACT", typeof(SubtractFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TOALPHA", typeof(LettersOnlyFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TOALPHANUM", typeof(AlphanumericFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TOANCHOR", typeof(NamedAnchorFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TOBOLD", typeof(BoldFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TODATE", typeof(ToDateFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TOFILENAME", typeof(ToFileNameFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TOFILETIME", typeof(ToFileTimeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TOITALIC", typeof(ItalicFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TOLINK", typeof(LinkFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TOLOWER", typeof(ToLowerFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TOMAILTO", typeof(MailToFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TOMONTH", typeof(MonthNameFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TOUPPER", typeof(ToUpperFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TOUTC", typeof(ToUtcFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TRIM", typeof(TrimFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TRIMEND", typeof(TrimEndFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TRIMSTART", typeof(TrimStartFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.TRUNCATE", typeof(TruncateFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.URLDECODE", typeof(UrlDecodeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.URLENCODE", typeof(UrlEncodeFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.UTCNOW", typeof(UtcNowFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.WEEKDAY", typeof(DayOfWeekFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.YEAR", typeof(YearFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.YUIBUTTON", typeof(YuiButtonFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.YUIDATEPICKER", typeof(YuiDatePickerFormatter));

            FormatterTypes.Ji("MELMETRO.FORMATTERS.YUIRTE", typeof(YuiEditorBuilder));
        }
    }
/*
 * Returns true (or ifless) if the attribute value is less than the parameter's value,
 * false (or ifnotless) otherwise.
 */
    internal class LessThanFormatter : IsLessFormatter
    {
    }
/*
  * Returns the token at the position specified by the 
  * second parameter after a splitting the attribute string by the separator 
  * specified by the first parameter counting from the left.
  * Example: [rss:attr|lsplit(',',1)]
*/
    internal class LeftSplitFormatter : SingleValueFormatterBase, IFunction
    {
        /// <summary>
        /// Describes the delimiter and the 1-based index, which are both required.
        /// </summary>
        public string GetHelp()
        {
            string help = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "(delimiter, index)]' desc='Splits the string represented by the attribute value into tokens delimited by the first parameter and returns the token at the index specified by the second parameter; counts from the left.'>"
                + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                + "<input name='delimiter' desc='The string used as a separator for splitting the string into tokens.' required='true' />"
                + "<input name='index' desc='The index of the token requested where the first token is at index 1.' required='true' />"
                + "<output desc='The requested token.'/></rsb:info>";
            return help;
        }

        /// <summary>
        /// Requires two parameters. The index is 1-based from the left, and negative values count
        /// from the right, so -1 is the last token. An index of 0, an empty value or an index
        /// beyond the token count returns "". An empty delimiter is replaced by a single space.
        /// </summary>
        public override String Evaluate(string value, string[] parameters)
        {
            if (!(parameters.Length >= 2))
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set two parameters.");
            }

            // The 1 passed as the default selects the first token whenever ParseIntOrDefault falls
            // back to it.
            int index = CoreHelpers.ParseIntOrDefault(parameters[1], 1);

            // Index 0 is rejected before any split because it names no position in either counting
            // direction.
            if (index == 0 || CoreHelpers.IsNullOrEmpty(value)) return "";

            String delimiter = CoreHelpers.IsNullOrEmpty(parameters[0]) ? " " : parameters[0];

            // The index arithmetic below depends only on the length and order of the array that
            // CoreHelpers.SplitAndTrim returns.
            String[] tokens = CoreHelpers.SplitAndTrim(value, false, delimiter);

            int count = tokens.Length;

            // Example: if the split yields "a", "b" and "c", then index 2 becomes 1 and returns
            // "b", index -1 becomes 3 + -1 = 2 and returns "c", index -3 becomes 0 and returns
            // "a", and index 4 or -4 returns "".
            if (index >= 1 && index <= count)
            {
                // Converts the 1-based position to a 0-based array index.
                index--;
            }
            else if (index < 0 && count + index >= 0)
            {
                // count + index maps -1 to count - 1. The guard above rejects negative offsets
                // that reach past the first token.
                index = count + index;
            }
            else
            {
                return "";
            }

            return tokens[index];
        }
    }
/*
 * Finds a substring described by a regular expression that matches 
 * the given pattern and returns it.
 * Example: [rss:attr|match('[0-9]\w')]	 
 */
    internal class MatchFormatter : SingleValueFormatterBase, IFunction
    {
        /// <summary>
        /// Describes the pattern, the optional 0-based match index and the option list.
        /// </summary>
        public string GetHelp()
        {
            string help = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "(pattern[, index][, option])]' desc='Searches the string represented by the attribute value for an occurence of the regular expression supplied in the pattern parameter.'>"
                + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                + "<input name='pattern' desc='The regular expression pattern to match.' required='true' />"
                + "<input name='index'   desc='The numbered index of the match to return.' default='0'/>"
                + "<input name='option'   desc='Comma-separated list of regular expression options. Some of the commonly used options are IgnoreCase, Multiline, Singleline, and IgnorePatternWhitespace.' default='' />"
                + "<output                     desc='The result of the regular expression match.'/></rsb:info>";
            return help;
        }

        /// <summary>
        /// Returns value unchanged when it is null or empty, and returns "" for an empty pattern.
        /// Without an index argument, the first match, or "" if there is none, comes from
        /// Regex.Match. With an index argument, all matches are collected and that one is returned.
        /// </summary>
        public override String Evaluate(string value, string[] parameters)
        {
            // The pattern is mandatory, and an empty array throws a ScriptException.
            if (!(parameters.Length >= 1))
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set at least one parameter.");
            }

            if (CoreHelpers.IsNullOrEmpty(value)) return value;

            if (CoreHelpers.IsNullOrEmpty(parameters[0])) return "";

            // -1 means "no index given" and sends control to the single-match path below.
            int index = -1;

            if (parameters.Length > 1)
            {
                // The 0 passed as the default selects the first match, through the Matches path.
                // An explicitly negative index still takes the single-match path.
                index = CoreHelpers.ParseIntOrDefault(parameters[1], 0);
            }

            System.Text.RegularExpressions.RegexOptions options = System.Text.RegularExpressions.RegexOptions.None;

            if (parameters.Length > 2)
            {
                // Options are found by substring search in the lower-cased text, so separators,
                // order and case don't matter. Example: "IgnoreCase,Multiline" and "multiline
                // ignorecase" both set the same two flags. Names that match none of the four
                // checks are ignored.
                String optionText = parameters[2].ToLower();

                if (optionText.IndexOf("singleline") >= 0)
                {
                    options |= System.Text.RegularExpressions.RegexOptions.Singleline;
                }

                if (optionText.IndexOf("multiline") >= 0)
                {
                    options |= System.Text.RegularExpressions.RegexOptions.Multiline;
                }

                if (optionText.IndexOf("ignorecase") >= 0)
                {
                    options |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
                }

                if (optionText.IndexOf("ignorepatternwhitespace") >= 0)
                {
                    options |= System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;
                }
            }

            // Match.Value is "" when nothing matches, so no null can come back from this path.
            if (index < 0)
            {
                return System.Text.RegularExpressions.Regex.Match(value, parameters[0], options).Value;
            }

            // Example: value "a1b2c3", pattern "[0-9]" and index "1" collect the matches "1", "2"
            // and "3", and return "2". Index "3" returns "" because there are only three matches.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(parameters[0], options);

            System.Text.RegularExpressions.MatchCollection matches = regex.Matches(value);

            // An index at or past the match count, including any index when there are no matches,
            // returns "" instead of throwing.
            if (index >= matches.Count)
            {
                return "";
            }

            return matches[index].Value;
        }
    }

    /*
    * Adds the parameter's value to the attribute value.
    */
    internal class MathAddFormatter : AddFormatter
    {

    }
    /*
    * Returns the attribute value modulo the parameter's value.
    */
    internal class ModulusFormatter : SingleValueFormatterBase, IFunction
    {
        /// <summary>
        /// Describes the required divisor.
        /// </summary>
        public string GetHelp()
        {
            string help = "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "(value)]' desc='Divides the modulus of the numeric attribute value by the specified parameter value.'>"
                + "<ns prefix=Math             name=http://www.melmetro.com/formatters/math />"
                + "<input name='value' desc='The number to divide the attribute value by.' required='true' />"
                + "<output desc='The modulus of the attribute value divided by the specified parameter.'/></rsb:info>";
            return help;
        }

        /// <summary>
        /// Uses the % operator on doubles, so the sign follows the dividend and fractions are kept.
        /// Examples: 7.5 % 2 gives 1.5, and -7 % 3 gives -1. A divisor of 0 gives NaN rather than
        /// an exception, and CoreHelpers.DoubleToString formats the result.
        /// </summary>
        public override String Evaluate(string value, string[] parameters)
        {
            // The divisor is mandatory, and an empty array throws a ScriptException.
            if (!(parameters.Length >= 1))
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");
            }

            double dividend = CoreHelpers.ParseDoubleOrDefault(value, 0.0);
            // The divisor default is 1 and the dividend default is 0. Whenever the divisor default
            // is used, the result is the fractional part of the dividend, so 5.25 % 1 gives 0.25.
            double divisor = CoreHelpers.ParseDoubleOrDefault(parameters[0], 1);
            return CoreHelpers.DoubleToString(dividend % divisor);
        }
    }
    /// <summary>
    /// Adds no members. MATHMOD resolves here and MODULUS resolves to ModulusFormatter, which gives
    /// the same remainder under both keywords.
    /// </summary>
    internal class MathModFormatter : ModulusFormatter
    {

    }
}
