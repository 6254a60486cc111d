/*
 * Matches calls received on chosen days of the week, stored as seven flags indexed by the numeric
 * DayOfWeek value. The expression text collapses runs of adjacent chosen days into ranges using
 * the current UI culture's day names. ShowEditor copies the flags into a weekday dialog and copies
 * them back only on OK. Clone copies the flags into a new instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.CallControl.Events;
using System.Globalization;

namespace jaltaRen.WinForms.SoftPhone.Dialogs
{
    [Serializable()]
    public class WeekDayCondition : IPreAnnounceCondition
    {
        /// <summary>
        /// Index 0 is Sunday through 6 Saturday; the array reference is fixed and only its contents
        /// change.
        /// </summary>
        private readonly bool[] m_selectedDays;

        public WeekDayCondition()
        {
            m_selectedDays = new bool[7];
        }

        #region IPreAnnounceCondition Members

        public string Description
        {
            get { return RulesResources.DayOfWeekConditionDescription; }
        }

        public string GetExpressionText(string referenceToken)
        {
            if (IsComplete)
            {
                int start = 0;
                string dayString = string.Empty;
                while (start >= 0 && start < 7)
                {
                    // Finds the next chosen day at or after start; -1 means none remain and ends
                    // the loop.
                    start = Array.IndexOf<bool>(m_selectedDays, true, start);
                    if (start >= 0)
                    {
                        // append a comma if this is not the first token
                        if (dayString.Length > 0)
                            dayString += ", ";

                        // end is the first unchosen day after start, so indices start to end-1
                        // form one run.
                        int end = Array.IndexOf<bool>(m_selectedDays, false, start); 
                        // If it is the end of the array then select the lenth of the array
                        end = (end >= 0 ? end : 7);
                        // If the start and end are next to eachother then print out only that day
                        if (end == start + 1)
                        {
                            dayString += CultureInfo.CurrentUICulture.DateTimeFormat.DayNames[start];
                        }
                        else
                        {
                            // otherwise it is a consecutive block of days
                            dayString += string.Format("{0}-{1}",
                                CultureInfo.CurrentUICulture.DateTimeFormat.AbbreviatedDayNames[start],
                                CultureInfo.CurrentUICulture.DateTimeFormat.AbbreviatedDayNames[end - 1]
                                );
                        }
                        // end is known to be unchosen, so the scan resumes past it; when end is 7,
                        // start becomes 8 and the loop stops. E.g. Mon, Tue, Wed and Fri chosen
                        // (1, 2, 3, 5) give "Mon-Wed, Friday". Runs don't wrap, so Saturday and
                        // Sunday appear as "Sunday, Saturday".
                        start = end + 1;
                    }
                }

                return string.Format(RulesResources.DayOfWeekExpressionComplete, 
                    referenceToken, dayString
                    );
            }
            else
            {
                return string.Format(RulesResources.DayOfWeekExpressionIncomplete,
                    referenceToken
                    );
            }
        }

        public bool IsComplete
        {
            // Complete as soon as any one day is chosen.
            get { return Array.IndexOf<bool>(m_selectedDays, true) >= 0; }
        }

        public bool ShowEditor()
        {
            frmSelectWeekday selector = new frmSelectWeekday();
            bool result = false;
            for (int index = 0; index < 7; index++)
            {
                selector[index] = m_selectedDays[index];
            }
            if (selector.ShowDialog() == DialogResult.OK)
            {
                for (int index = 0; index < 7; index++)
                {
                    // Flags change only after OK, so cancelling leaves the selection as it was.
                    m_selectedDays[index] = selector[index];
                }
                result = true;
            }
            selector.Dispose();
            return result;
        }

        public bool Evaluate(CallReceivedEvent call, DateTime receivedTime)
        {
            // The cast gives 0 to 6, matching the array index; the time of day plays no part.
            return m_selectedDays[(int)receivedTime.DayOfWeek];
        }

        #endregion

        #region ICloneable Members
        
        public object Clone()
        {
            WeekDayCondition result = new WeekDayCondition();
            // Copies into the new instance's own array, since the readonly field can't be
            // reassigned after construction.
            m_selectedDays.CopyTo(result.m_selectedDays, 0);
            return result;
        }
        #endregion
    }
}
