/*
 * Converts date strings for a phone record search into DateTime values, dropping any that fail to
 * parse, and leaves the calling thread's culture set to en-US with a M/d/yyyy short date pattern.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace InspectorsShared
{
    public static class Utilities
    {
        public static DateTime[] FormatDatesForPhoneRecordSearch(List<string> selectedDatesToSearch)
        {
            List<DateTime> formattedDates = new List<DateTime>();
            
            CultureInfo cultureInfo = new CultureInfo("en-US") { DateTimeFormat = { ShortDatePattern = "M/d/yyyy" } };
            // This setting stays on the thread after return; parsing below uses the invariant
            // culture instead.
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            foreach (string date in selectedDatesToSearch)
            {
                DateTime parsedDate;
                // Strings that fail to parse are skipped, so the array can be shorter than the
                // input list.
                if (DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                {
                    formattedDates.Add(parsedDate);
                }
            }

            return formattedDates.ToArray();
        }
    }
}
