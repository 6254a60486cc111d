/*
 * Implements DAY(date) by checking for exactly one argument and handing the date text to a shared
 * DayOfMonthFormatter, whose result is returned unchanged.
 */
namespace SqlFunctions
{
    class DayFunction : SqlFunction, IFunction
    {
        /// <summary>
        /// Static, so one formatter instance serves every DayFunction.
        /// </summary>
        private static DayOfMonthFormatter dayFormatter = new DayOfMonthFormatter();

        public string Documentation()
        {
            string szInfo = "<rsb:info title='DAY(date)' desc='Returns the integer that specifies the day component of the specified date.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><input name='date' desc='The datetime string that specifies the date.' req=true/><output desc='The integer that specifies the day of the specified date.' xs:type='int'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 1)
            {
                throw CacheErrors.l("DAY", "You must set one parameter.", new object[0]);
            }

            // The formatter gets no extra arguments; parsing the date and raising any error for
            // bad input are left to it.
            return dayFormatter.Evaluate(args[0], new string[0]);
        }

    }
}
