/*
 * Implements FORMAT by trying the value first as a date and then as a decimal, formatting it with
 * the given pattern. The value is returned unchanged when neither applies.
 */
using System;
using System.Linq;

using System.Globalization;

namespace SqlFunctions
{
    class FormatFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='FORMAT(value, format)' desc='Returns the value formatted with the specified format.'><ns prefix=SqlString         name=http://www.melmetro.com/formatters/string /><input name='value' desc='The string to format.' req='true' /><input name='format' desc='The string specifying the syntax of the date format.' req='true'/><output desc='The formatted string.'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            if (args == null || args.Length != 2)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Two parameters are required.", new object[0]);
            }

            string szValue = args[0];
            string szFormat = args[1];

            try
            {
                // Any exception, from parsing or from an invalid pattern, is swallowed and the
                // number path is tried next. Text that parses as a date and formats without error
                // is therefore always formatted as a date.
                SmartDate moDate = SmartDate.Parse(szValue);

                return moDate.Format(szFormat);
            } catch (Exception e) {

            }

            decimal dDecimalValue;
            // Parsing uses the invariant culture with NumberStyles.Any, so "1,234.5" is read as
            // 1234.5. The output pattern is then applied with the current culture.
            if (Decimal.TryParse(szValue, NumberStyles.Any, CultureInfo.InvariantCulture, out dDecimalValue))
            {
                return dDecimalValue.ToString(szFormat);
            }

            // When the value is neither a date nor a number, the input comes back unformatted
            // rather than as an error.
            return szValue;
        }

    }
}
