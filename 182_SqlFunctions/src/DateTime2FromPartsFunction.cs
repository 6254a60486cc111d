/*
 * Builds a DATETIME2FROMPARTS result string from eight textual arguments. Evaluate parses each
 * argument as an Int32 and turns any parse failure into an error that names the field. It builds a
 * SmartDate from the first six values and formats it as "yyyy-MM-dd HH:mm:ss". The fraction never
 * reaches SmartDate; it is appended afterwards as text, padded or cut to the requested precision.
 * Documentation only returns fixed help XML and shares no state with Evaluate.
 */
using System;

namespace SqlFunctions
{
    class DateTime2FromPartsFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            // Fixed help text describing the eight inputs and the datetime output; Evaluate reads
            // nothing from it.
            string szInfo = "<rsb:info title='DATETIME2FROMPARTS(year, month, day, hour, minute, seconds, fractions, precision)' desc='Returns the datetime value for the specified year, month, and day.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><input name='year' desc='The integer expression specifying the year.' req=true/><input name='month' desc='The integer expression specifying the month.' req=true/><input name='day' desc='The integer expression specifying the day.' req=true/><input name='hour' desc='The integer expression specifying the hour.' req=true/><input name='minute' desc='The integer expression specifying the minute.' req=true/><input name='seconds' desc='The integer expression specifying the seconds.' req=true/><input name='fractions' desc='The integer expression specifying the fractions of the second.' req=true/><input name='precision' desc='The integer expression specifying the precision of the fraction.' req=true/><output desc='The datetime value for the specified date and time and with the specified precision.' xs:type='datetime'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            #region Evaluating the input parameters

            // Exactly eight arguments are required; any other count fails before any parsing.
            if (args.Length != 8)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Eight parameters are required.", new object[0]);
            }

            int nYear;
            // Int32.Parse throws on null, non-numeric text or values outside the int range. Each
            // such failure is rethrown with a message naming the field, so the caller never sees
            // the parse exception itself.
            try { nYear = Int32.Parse(args[0]); }
            catch (Exception ex) { throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Year is not a valid value.", new object[0]); }

            int nMonth;
            try { nMonth = Int32.Parse(args[1]); }
            catch (Exception ex) { throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Month is not a valid value.", new object[0]); }

            int nDay;
            try { nDay = Int32.Parse(args[2]); }
            catch (Exception ex) { throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Day is not a valid value.", new object[0]); }

            int nHour;
            try { nHour = Int32.Parse(args[3]); }
            catch (Exception ex) { throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Hour is not a valid value.", new object[0]); }

            int nMinute;
            try { nMinute = Int32.Parse(args[4]); }
            catch (Exception ex) { throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Minutes is not a valid value.", new object[0]); }

            int nSeconds;
            try { nSeconds = Int32.Parse(args[5]); }
            catch (Exception ex) { throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Seconds is not a valid value.", new object[0]); }

            int nFraction;
            try { nFraction = Int32.Parse(args[6]); }
            catch (Exception ex) { throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Fraction is not valid.", new object[0]); }
            // A negative fraction parses but is rejected with the same message as unparsable text,
            // so the digit string built below never carries a minus sign.
            if (nFraction < 0) { throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Fraction is not valid.", new object[0]); }

            int nPrecision;
            try { nPrecision = Int32.Parse(args[7]); }
            catch (Exception ex) { throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Precision parameter is not valid.", new object[0]); }
            #endregion

            // Only whole seconds go into SmartDate; the fraction is added to the formatted text
            // afterwards.
            SmartDate oDate = new SmartDate(nYear, nMonth, nDay, nHour, nMinute, nSeconds);

            string strReturnDate = oDate.Format("yyyy-MM-dd HH:mm:ss");

            #region Build the fraction part
            // Format the Fraction.
            string szFraction = nFraction + "";

            // The fraction's digits are left-padded with zeros up to the precision. For example,
            // fraction 5 with precision 3 gives "005", so the result ends in ".005".
            if (nPrecision > szFraction.Length)
            {
                // Number of zeros still needed. For example, precision 7 with fraction 42 needs 5
                // zeros, giving "0000042".
                int nPrecisionLeft = nPrecision - szFraction.Length;

                while (nPrecisionLeft-- > 0)
                {
                    szFraction = "0" + szFraction;
                }
            }
            else
            {
                // A precision of zero or less drops the fraction entirely, so the result has no
                // dot and ends at the seconds.
                if (nPrecision <= 0)
                {
                    szFraction = "";
                }
                else
                {
                    // When the fraction has at least as many digits as the precision, its leading
                    // digits are kept. Fraction 12345 with precision 3 gives "123"; with precision
                    // 5 the string is unchanged.
                    szFraction = szFraction.Substring(0, nPrecision);
                }

            }

            // The string is empty only when precision is zero or less, because a non-negative
            // fraction always has at least one digit.
            if (szFraction.Length > 0)
            {
                strReturnDate += "." + szFraction;
            }
            #endregion

            return strReturnDate;
        }

    }
}
