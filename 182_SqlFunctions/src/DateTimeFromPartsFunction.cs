/*
 * Builds a DATETIMEFROMPARTS result from seven textual arguments. Evaluate parses each one as an
 * Int32 and raises an error naming the field on failure. It then passes all seven values,
 * milliseconds included, to SmartDate and formats the result with three millisecond digits.
 * Documentation returns fixed help XML only.
 */
using System;

namespace SqlFunctions
{
    class DateTimeFromPartsFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='DATETIMEFROMPARTS(year, month, day, hour, minute, seconds, milliseconds)' desc='Returns the datetime value for the specified year, month, and day.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><input name='year' desc='The integer expression specifying the year.' req=true/><input name='month' desc='The integer expression specifying the month.' req=true/><input name='day' desc='The integer expression specifying the day.' req=true/><input name='hour' desc='The integer expression specifying the hour.' req=true/><input name='minute' desc='The integer expression specifying the minute.' req=true/><input name='seconds' desc='The integer expression specifying the seconds.' req=true/><input name='milliseconds' desc='The integer expression specifying the milliseconds.' req=true/><output desc='The datetime value for the specified date and time.' xs:type='datetime'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            #region Evaluating the input parameters

            // Exactly seven arguments are required; any other count fails before parsing.
            if (args.Length != 7)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You must set seven parameters.", new object[0]);
            }

            int nYear;
            // Every field is parsed the same way: null, non-numeric or out-of-range text is
            // rethrown with a message naming that field. No range check is made here, so values
            // such as month 13 go to SmartDate as they are.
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

            int nMilliseconds;
            try { nMilliseconds = Int32.Parse(args[6]); }
            catch (Exception ex) { throw CacheErrors.l(CoreHelpers.GetTypeName(this), "Milliseconds are not a valid value.", new object[0]); }

            #endregion


            // Unlike DATETIME2FROMPARTS, the sub-second part goes into the SmartDate itself rather
            // than being appended as text.
            SmartDate oDate = new SmartDate(nYear, nMonth, nDay, nHour, nMinute, nSeconds, nMilliseconds);

            // The "fff" pattern always writes three digits, so 7 milliseconds appear as ".007".
            return oDate.Format("yyyy-MM-dd HH:mm:ss.fff");

        }

    }
}
