/*
 * Immutable, serializable value pairing a display name with an actual name, a Type and a date-time
 * portion, either the date or the time of day.
 */
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable
{
    [Serializable]
    public struct FilterPerformanceVariable
    {
        public enum eDateTimePortion
        {
            Date,
            TimeOfDay
        }

        /// <summary>
        /// default(FilterPerformanceVariable) has null names and type, and Date, the enum's zero
        /// value.
        /// </summary>
        private readonly string mDisplayName;
        private readonly string mActualName;
        private readonly Type mVariableType;
        private readonly eDateTimePortion mDateTimePortion;

        /// <summary>
        /// Without a portion the variable uses Date.
        /// </summary>
        public FilterPerformanceVariable(string displayName, string actualName, 
            Type variableType) : this(displayName, actualName, variableType, eDateTimePortion.Date)
        {}

        public FilterPerformanceVariable(string displayName, string actualName, 
            Type variableType, eDateTimePortion dateTimePortion)
        {
            mDisplayName = displayName;
            mActualName = actualName;
            mVariableType = variableType;
            mDateTimePortion = dateTimePortion;
        }

        public string DisplayName
        {
            get { return mDisplayName; }
        }

        public string ActualName
        {
            get { return mActualName; }
        }

        public Type VariableType
        {
            get { return mVariableType; }
        }

        public eDateTimePortion DateTimePortion
        {
            get { return mDateTimePortion; }
        }

        /// <summary>
        /// Returning DisplayName lets lists that show items through ToString display the
        /// user-facing name.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
