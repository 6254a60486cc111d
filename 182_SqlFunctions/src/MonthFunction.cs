/*
 * Implements MONTH by checking for exactly one argument and returning the shared MonthFormatter's
 * result for that date text.
 */
using System;

namespace SqlFunctions
{
    class MonthFunction : SqlFunction, IFunction
    {
        /// <summary>
        /// Static, so every MonthFunction uses one formatter instance.
        /// </summary>
        private static MonthFormatter monthFormatter = new MonthFormatter();

        public string Documentation()
        {
            string szInfo = "<rsb:info title='MONTH(date)' desc='Returns the integer that represents the month of the specified date.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><input name='date' desc='The datetime string.' req=true/><output desc='The integer that represents the month of the specified date.' xs:type='int'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 1)
            {
                throw CacheErrors.l("MONTH", "You must set one parameter.", new object[0]);
            }

            // Date parsing and errors for bad input are left to the formatter.
            return monthFormatter.Evaluate(args[0], new string[0]);
        }

    }
}
