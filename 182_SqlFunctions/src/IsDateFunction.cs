/*
 * Implements ISDATE: returns "1" when the first argument parses as a SmartDate, optionally against
 * an exact format, and "0" otherwise. A wrong argument count still throws rather than returning
 * "0".
 */
using System;


namespace SqlFunctions
{
    class IsDateFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='ISDATE(date, [date_format])' desc='Returns 1 if the value is a valid date, time, or datetime value; otherwise, 0.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><input name='date' desc='The datetime string.' req='true'/><input name='date_format' desc='The optional datetime format.' /><output desc='Returns 1 if the value is a valid date. Otherwise, 0.' xs:type='int'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            // [0] is the input value
            // [1] is the date format [optional]
            if (args.Length < 1)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "At least one parameter is required.", new object[0]);
            }

            else if (args.Length > 2)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You must set two parameters.", new object[0]);
            }

            string szDate = args[0];
            string szDateFormat = "";

            if (args.Length > 1)
            {
                szDateFormat = args[1];
            }

            // Null or empty input is reported as not a date without trying to parse.
            if ((szDate == null) || (szDate.Length <= 0))
            {
                return "0";
            }

            string szResult = "0";

            try
            {
                // An empty format counts as no format, so ISDATE(x, "") behaves like ISDATE(x).
                // With a format, the text must match it through ParseExact.
                if ((szDateFormat != null) && (szDateFormat.Length > 0))
                {
                    // The parsed value is discarded; only whether parsing throws matters.
                    SmartDate.ParseExact(szDate, szDateFormat);
                }
                else
                {
                    SmartDate.Parse(szDate);
                }

                // Reached only when the parse call returned normally.
                szResult = "1";
            }
            catch (Exception ex)
            {
                // Any exception, whatever its type, becomes "0".
                szResult = "0";
            }

            return szResult;
        }

    }
}
