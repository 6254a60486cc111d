/*
 * Implements SYSUTCDATETIME: rejects any argument and returns the current UTC time as text.
 */
using System;

namespace SqlFunctions
{
    class SysUtcDateTimeFunction : SqlFunction, IFunction
    {
        /// <summary>
        /// Virtual so that GetUtcDateFunction can supply its own help text while reusing Evaluate.
        /// </summary>
        public virtual string Documentation()
        {
            string szInfo = "<rsb:info title='SYSUTCDATETIME()' desc='Returns the current system date and time as a UTC datetime value. It is equal to GETUTCDATE.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><output desc='The current system date formatted as specified.' xs:type='datetime'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 0)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "No parameters are accepted.", new object[0]);
            }

            // DateTime.ToString() is given the invariant culture, so the layout of the
            // output does not depend on the host settings.
            string szOutDate = System.DateTime.UtcNow.ToString(System.Globalization.CultureInfo.InvariantCulture);

            // The invariant culture's default pattern gives month/day/year with a 24-hour time and
            // whole seconds only; no time zone marker is added.
            return szOutDate;
        }

    }
}
