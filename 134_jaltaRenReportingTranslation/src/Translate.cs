/*
 * Turns report codes and resource names into display text from the assembly's resource table. Each
 * lookup method maps an integer code to a resource key with a switch, reads that key through
 * Properties.Resources.ResourceManager, which uses the current UI culture when no culture is
 * passed, and returns a "**MISSING Resource" marker string when the code is not handled. The
 * methods share no mutable state and need no call order. SupportedLanguages is a separate static
 * table from language names to culture codes.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Reporting.Translation
{
    public static partial class Translate
    {
        /// <summary>
        /// Keys are matched ignoring case under the invariant culture, so "french_france" finds
        /// "fr-FR". Values are culture names in language-region form.
        /// </summary>
        public static readonly IDictionary<string, string> SupportedLanguages = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            {"Dutch_TheNetherlands", "nl-NL"},
            {"French_France", "fr-FR"},
            {"Spanish_Spain", "es-ES"},
            {"English_UnitedStates", "en-US"},
            {"English_UnitedKingdom", "en-GB"},
            {"French_Canada", "fr-CA"},
            {"Spanish_Chile", "es-CL"},
            {"Chinese_Simplified", "zh-CN"},
            {"Portuguese_Brazil", "pt-BR"},
            {"Italian_Italy", "it-IT"},
            {"German_Germany", "de-DE"},
        };

        /// <summary>
        /// Returns the localized text for a resource key. A null name gets a marker string here,
        /// because ResourceManager.GetString throws ArgumentNullException on null.
        /// </summary>
        public static string GetString(string name)
        {
            if (name == null)
            {
                return "**INVALID Resource: name is null";
            }

            // An unknown key makes GetString return null, so the ?? produces e.g. "**MISSING
            // Resource : Resource Name = Foo" for name "Foo".
            string locovRes = Properties.Resources.ResourceManager.GetString(name) ?? "**MISSING Resource : Resource Name = " + name;

            return locovRes;
        }

        /// <summary>
        /// Only 0 reads as "No". Every other value, negatives included (e.g. -1), reads as "Yes". A
        /// key missing from the resources returns null, with no marker.
        /// </summary>
        public static string GetYesOrNo(int val)
        {
            return val == 0 ? Properties.Resources.ResourceManager.GetString("No") : Properties.Resources.ResourceManager.GetString("Yes");
        }

        /// <summary>
        /// Codes 0 through 4 map to single, daily, weekly, monthly and yearly recurrence.
        /// </summary>
        public static string GetReoccuranceType(int value)
        {
            string resourceString = null;

            switch (value)
            {
                case 0:
                    resourceString = Properties.Resources.ResourceManager.GetString("SingleReoccurance");
                    break;
                case 1:
                    resourceString = Properties.Resources.ResourceManager.GetString("DailyReoccurance");
                    break;
                case 2:
                    resourceString = Properties.Resources.ResourceManager.GetString("WeeklyReoccurance");
                    break;
                case 3:
                    resourceString = Properties.Resources.ResourceManager.GetString("MonthlyReoccurance");
                    break;
                case 4:
                    resourceString = Properties.Resources.ResourceManager.GetString("YearlyReoccurance");
                    break;
            }

            // Null here covers two cases: a code outside 0–4, and a handled code whose key is
            // absent from the resources. For example, 7 yields "**MISSING Resource : Reoccurance
            // type = 7".
            if (resourceString == null)
            {
                resourceString = "**MISSING Resource : Reoccurance type = " + value;
            }

            return resourceString;
        }

        /// <summary>
        /// Codes 1 through 5 map to supervised transfer, unsupervised transfer, conference call,
        /// path interflowing and path unavailable.
        /// </summary>
        public static string GetTransferConfTypeString(int value)
        {
            string resourceString = null;

            switch (value)
            {
                case 0:
                    // Code 0 gives an empty string rather than null, so it passes the null check
                    // below and is returned as "" instead of a marker.
                    resourceString = "";

                    break;
                case 1:
                    resourceString = Properties.Resources.ResourceManager.GetString("SupervisedTransfer");
                    break;

                case 2:
                    resourceString = Properties.Resources.ResourceManager.GetString("UnsupervisedTransfer");
                    break;
                case 3:
                    resourceString = Properties.Resources.ResourceManager.GetString("ConferenceCall");
                    break;
                case 4:
                    resourceString = Properties.Resources.ResourceManager.GetString("PathInterflowing");
                    break;
                case 5:
                    resourceString = Properties.Resources.ResourceManager.GetString("PathUnavailable");
                    break;
            }

            // Catches both an unhandled code such as 6 and a resource key that returns null.
            if (resourceString == null)
            {
                resourceString = "**MISSING Resource : Resource Name for transferConfType = " + value;
            }

            return resourceString;
        }


        /// <summary>
        /// Returns the column label for a sort code, ignoring direction. Codes come in pairs that
        /// share one label: 0/1 call start time, 2/3 cost, 4/5 duration, and so on up to 12/13
        /// reason type. For example, 5 gives the SortLabelDuration text.
        /// </summary>
        public static string SortByDisplayValue(int value)
        {
            string sortValue = string.Empty;

            switch (value)
            {
                case 0:
                case 1:
                    sortValue = Properties.Resources.ResourceManager.GetString("SortLabelCallStartTime");
                    break;
                case 2:
                case 3:
                    sortValue = Properties.Resources.ResourceManager.GetString("SortLabelCost");
                    break;
                case 4:
                case 5:
                    sortValue = Properties.Resources.ResourceManager.GetString("SortLabelDuration");
                    break;
                case 6:
                case 7:
                    sortValue = Properties.Resources.ResourceManager.GetString("SortLabelReporting");
                    break;
                case 8:
                case 9:
                    sortValue = Properties.Resources.ResourceManager.GetString("SortLabelFullName");
                    break;
                case 10:
                case 11:
                    sortValue = Properties.Resources.ResourceManager.GetString("SortLabelCallCount");
                    break;
                case 12:
                case 13:
                    sortValue = Properties.Resources.ResourceManager.GetString("SortLabelReasonType");
                    break;
            }

            // IsNullOrEmpty covers an unmatched code, which leaves the string empty, and a missing
            // key, which makes the lookup return null. Both produce the marker.
            if (string.IsNullOrEmpty(sortValue))
            {
                sortValue = "**MISSING Resource : Resource Name for sorting value = " + value;
            }

            return sortValue;
        }

        /// <summary>
        /// Uses the same 0–13 codes as SortByDisplayValue, but each code gets its own key that
        /// includes direction. Even codes are ascending and odd codes are descending, so 3 gives
        /// CostDesc and 12 gives ReasonTypeAsc.
        /// </summary>
        public static string GetSortByValue(int value)
        {
            string sortValue = string.Empty;

            switch (value)
            {
                case 0:
                    sortValue = Properties.Resources.ResourceManager.GetString("CallStartTimeAsc");
                    break;
                case 1:
                    sortValue = Properties.Resources.ResourceManager.GetString("CallStartTimeDesc");
                    break;
                case 2:
                    sortValue = Properties.Resources.ResourceManager.GetString("CostAsc");
                    break;
                case 3:
                    sortValue = Properties.Resources.ResourceManager.GetString("CostDesc");
                    break;
                case 4:
                    sortValue = Properties.Resources.ResourceManager.GetString("DurationAsc");
                    break;
                case 5:
                    sortValue = Properties.Resources.ResourceManager.GetString("DurationDesc");
                    break;
                case 6:
                    sortValue = Properties.Resources.ResourceManager.GetString("ReportingAsc");
                    break;
                case 7:
                    sortValue = Properties.Resources.ResourceManager.GetString("ReportingDesc");
                    break;
                case 8:
                    sortValue = Properties.Resources.ResourceManager.GetString("FullNameAsc");
                    break;
                case 9:
                    sortValue = Properties.Resources.ResourceManager.GetString("FullNameDesc");
                    break;
                case 10:
                    sortValue = Properties.Resources.ResourceManager.GetString("CallCountAsc");
                    break;
                case 11:
                    sortValue = Properties.Resources.ResourceManager.GetString("CallCountDesc");
                    break;
                case 12:
                    sortValue = Properties.Resources.ResourceManager.GetString("ReasonTypeAsc");
                    break;
                case 13:
                    sortValue = Properties.Resources.ResourceManager.GetString("ReasonTypeDesc");
                    break;
            }

            // Only the untouched empty string triggers the marker. A handled code whose key is
            // missing from the resources makes this method return null.
            if (sortValue == string.Empty)
            {
                sortValue = "**MISSING Resource : Resource Name for devicetype = " + value;
            }

            return sortValue;
        }

        /// <summary>
        /// Months are one-based here (1 = January, 12 = December), unlike the zero-based codes
        /// above. 0 or 13 gets the marker.
        /// </summary>
        public static string GetMonthString(int value)
        {
            string resourceId = string.Empty;
            // The switch only chooses a key name. The resource read happens after validation, in
            // the else branch below.
            switch (value)
            {
                case 1:
                    resourceId = "January";
                    break;
                case 2:
                    resourceId = "February";
                    break;
                case 3:
                    resourceId = "March";
                    break;
                case 4:
                    resourceId = "April";
                    break;
                case 5:
                    resourceId = "May";
                    break;
                case 6:
                    resourceId = "June";
                    break;
                case 7:
                    resourceId = "July";
                    break;
                case 8:
                    resourceId = "August";
                    break;
                case 9:
                    resourceId = "September";
                    break;
                case 10:
                    resourceId = "October";
                    break;
                case 11:
                    resourceId = "November";
                    break;
                case 12:
                    resourceId = "December";
                    break;
            }

            if (resourceId == string.Empty)
            {
                resourceId = "**MISSING Resource : Resource Name for day of week = " + value;
            }
            else
            {
                // Replaces the key with its localized text. An absent key makes the result null.
                resourceId = Properties.Resources.ResourceManager.GetString(resourceId);
            }

            return resourceId;
        }

        /// <summary>
        /// Days run 1–7 with 1 = Sunday. System.DayOfWeek numbers Sunday as 0, so a raw
        /// (int)DayOfWeek value lands one day early: Saturday (6) gives Friday, and Sunday (0)
        /// gives the marker.
        /// </summary>
        public static string GetDayOfWeekString(int value)
        {
            string resourceString = null;

            switch (value)
            {
                case 1:
                    resourceString = "Sunday";
                    break;
                case 2:
                    resourceString = "Monday";
                    break;
                case 3:
                    resourceString = "Tuesday";
                    break;
                case 4:
                    resourceString = "Wednesday";
                    break;
                case 5:
                    resourceString = "Thursday";
                    break;
                case 6:
                    resourceString = "Friday";
                    break;
                case 7:
                    resourceString = "Saturday";
                    break;
            }

            // Null means no case matched. Otherwise the variable holds a key name, which the else
            // branch swaps for its localized text.
            if (resourceString == null)
            {
                resourceString = "**MISSING Resource : Resource Name for day of week = " + value;
            }
            else
            {
                resourceString = Properties.Resources.ResourceManager.GetString(resourceString);
            }

            return resourceString;
        }

        /// <summary>
        /// Codes 0 through 3 map to weekly, biweekly, twice-a-month and monthly pay periods.
        /// </summary>
        public static string GetPayPeriodString(int value)
        {
            string resourceString = null;

            switch (value)
            {
                case 0:
                    resourceString = "PayPeriodWeekly";
                    break;
                case 1:
                    resourceString = "PayPeriodBiWeekly";
                    break;
                case 2:
                    resourceString = "PayPeriodTwiceAMonth";
                    break;
                case 3:
                    resourceString = "PayPeriodMonthly";
                    break;
            }

            // Reached for any code outside 0–3. For example, 4 yields the marker text ending in "=
            // 4".
            if (resourceString == null)
            {
                resourceString = "**MISSING Resource : Resource Name for day of week = " + value;
            }
            else
            {
                // Same two-step pattern as the day and month methods: the key is validated by the
                // switch first, then localized. A missing key yields null.
                resourceString = Properties.Resources.ResourceManager.GetString(resourceString);
            }

            return resourceString;
        }

    }
}
