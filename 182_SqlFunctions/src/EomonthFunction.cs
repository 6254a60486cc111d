/*
 * Implements EOMONTH: returns, as "yyyy-MM-dd", the last day of the month reached by shifting a
 * start date by an optional number of months. It validates the argument count, parses the start
 * date with SmartDate.Parse and the offset with Int32.Parse. It then moves one month past the
 * target month, takes the first day of that month and steps back one day.
 */
using System;


namespace SqlFunctions
{
    class EomonthFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='EOMONTH(start_date [, month_to_add ])' desc='Returns the last day of the month that contains the specified date with an optional offset.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><input name='start_date' desc='The datetime expression specifying the date for which to return the last day of the month.' req=true /><input name='month_to_add' desc='The optional integer expression specifying the number of months to add to start_date.' /><output desc='The date of the last day of the month.' xs:type='date'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            // This operater requires one or two input parameters <startdate> [months to add]
            // <startdate> - The date to use. For example - 2012-01-01
            // [months to add] - Number of months to add to the date. For example, if <2012-01-01> is 
            //                   passed with <33> as the Months to Add. The result will be 
            //                   <2014-10-31>.

            if (args.Length < 1)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "At least one parameter is required.", new object[0]);
            }

            // One or two arguments are accepted; anything more fails here.
            if (args.Length > 2)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You must set two parameters.", new object[0]);
            }


            String szStartDate = args[0];
            // An absent offset stays empty and is treated as zero below.
            String szMonthToAdd = "";

            if (args.Length > 1)
            {
                szMonthToAdd = args[1];
            }


            int nMonths = 0;

            // A null or empty start date fails with the same message as unparsable text.
            if ((szStartDate == null) || (szStartDate.Length <= 0))
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "The value for start_date is not a valid date.", new object[0]);
            }
            SmartDate moDate;
            try
            {
                moDate = SmartDate.Parse(szStartDate);
            }
            catch (Exception ex)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "The value for start_date is not a valid date.", new object[0]);
            }

            try
            {
                if ((szMonthToAdd != null) && (szMonthToAdd.Length > 0))
                {
                    // An empty or missing offset skips parsing, leaving nMonths at 0. Negative
                    // offsets parse and move the date backwards.
                    nMonths = Int32.Parse(szMonthToAdd);
                }
            }
            catch (Exception ex)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "The value for month_to_add must be an integer.", new object[0]);
            }
          
            // Called for its effect on moDate; its return value is not used. The extra month lands
            // in the month after the target, so day 1 of that month minus one day is the target
            // month's last day. For a start date in February of a leap year with no offset, this
            // moves to March, takes March 1 and steps back to February 29.
            moDate.AddMonths(nMonths + 1);

            // Only the year and month of moDate are read; its day and time are discarded, and the
            // result has no time part.
            SmartDate endDate = new SmartDate(moDate.GetYear(), moDate.GetMonth(), 1);
            endDate.AddDays(-1);

            string strEndDate = endDate.Format("yyyy-MM-dd");

            return strEndDate;

        }

    }
}
