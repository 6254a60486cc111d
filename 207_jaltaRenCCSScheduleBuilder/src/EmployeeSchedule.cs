/*
 * Packs one employee's schedule state into two 32-bit BitVector32 values. The first holds a 10-bit
 * ScheduleState, four one-bit flags, a 15-bit primary time event index and a 3-bit break id. The
 * second holds four 8-bit type indexes. Each property setter writes its section only when the
 * value differs, then calls FlagAsModified, which sets the HasChanged bit until ResetHasChanges
 * clears it. Clone, Equals and GetHashCode work on the raw packed integers, so the HasChanged bit
 * is copied and compared too. PrimaryTimeEventInfo is a small value type pairing an interval start
 * and length with an employee index.
 */
using System;
using System.Collections.Specialized;

using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.ScheduleBuilder
{
    [Serializable]
	public class EmployeeSchedule : ICloneable
	{
        /// <summary>
        /// Bit layout: 0-9 state, 10 recurring, 11 locked, 12 generated, 13 changed, 14-28 primary
        /// time event index, 29-31 break id. All 32 bits are in use, so widening any section means
        /// moving another out.
        /// </summary>
        protected BitVector32 m_scheduledState;
        /// <summary>
        /// Four bytes from low to high: primary time event type, break type, first job type, second
        /// job type.
        /// </summary>
        protected BitVector32 m_timeEventTypeIndexes;
        #region BitVector32 Sections        
        /// <summary>
        /// Static fields initialize in textual order, and each chained section starts right after
        /// the one passed to it. Reordering these declarations therefore changes the meaning of
        /// every stored Data value and hash.
        /// </summary>
        protected static BitVector32.Section scheduledStateSection = BitVector32.CreateSection(1023);
        // m_scheduledState is broken down into:
        // 10  = 10 bit for the ScheduleState value.
        // 11  = 1 bit for IsRecurring flag.       
        // 12  = 1 bit for IsLocked flag.
        // 13  = 1 bit for IsGenerated flag.
        // 14  = 1 bit for HasChanged flag.
        protected static BitVector32.Section isRecurringSection = BitVector32.CreateSection(1, scheduledStateSection);
        /// <summary>
        /// One bit at position 11, directly after the recurring bit at 10.
        /// </summary>
        protected static BitVector32.Section isLockedSection = BitVector32.CreateSection(1, isRecurringSection);
        protected static BitVector32.Section isGeneratedSection = BitVector32.CreateSection(1, isLockedSection);
        protected static BitVector32.Section hasChangedSection = BitVector32.CreateSection(1, isGeneratedSection);

        // 29  = 15 bit for PrimaryTimeEventIndex
        // 32  = 3 bit for BreakIDInShift
        protected static BitVector32.Section primaryTimeEventIndexSection = BitVector32.CreateSection(32767, hasChangedSection);
        /// <summary>
        /// A mask of 7 gives 3 bits at 29-31, filling the vector exactly.
        /// </summary>
        protected static BitVector32.Section breakIDInShiftSection = BitVector32.CreateSection(7, primaryTimeEventIndexSection);          

        // m_timeEventTypeIndexes is broken down into:
        // 8   = 8 bit for PrimaryTimeEventTypeIndex. Index is to a list of all TimeEventTypeIDs
        // that can be assigned to PrimaryTimeEvents.
        // 16  = 8 bit for BreakTypeIndex
        // 24  = 8 bit for FirstJobTypeIndex
        // 32  = 8 bit for SecondJobTypeIndex
        protected static BitVector32.Section primaryTimeEventTypeIndexSection = BitVector32.CreateSection(255);
        /// <summary>
        /// Second byte (bits 8-15); the next two sections take bits 16-23 and 24-31.
        /// </summary>
        protected static BitVector32.Section breakTimeEventTypeIndexSection = BitVector32.CreateSection(255, primaryTimeEventTypeIndexSection);
        protected static BitVector32.Section firstJobTimeEventTypeIndexSection = BitVector32.CreateSection(255, breakTimeEventTypeIndexSection);
        protected static BitVector32.Section secondJobTimeEventTypeIndexSection = BitVector32.CreateSection(255, firstJobTimeEventTypeIndexSection);
        #endregion

        /// <summary>
        /// Sets each index section to its largest value (all bits set, e.g. 32767 is fifteen ones).
        /// These writes go through setters that call FlagAsModified, so a new instance would
        /// otherwise start with HasChanged set.
        /// </summary>
        public EmployeeSchedule()
        {
            m_scheduledState = new BitVector32(0);
            m_timeEventTypeIndexes = new BitVector32(0);
            this.PrimaryTimeEventIndex = 32767;
            this.PrimaryTimeEventTypeIndex = 255;
            this.BreakTypeIndex = 255;
            this.FirstJobTypeIndex = 255;
            this.SecondJobTypeIndex = 255;
            this.BreakIDInShift = 7;
            this.ScheduledState = ScheduleState.Unscheduled;
            IsRecurring = false;
            IsLocked = false;
            IsGenerated = false;
            // Clears HasChanged
            m_scheduledState[hasChangedSection] = 0;
        }
        #region ICloneable Members

        /// <summary>
        /// Delegates to the static Clone so both entry points produce the same copy.
        /// </summary>
        public object Clone()
        {
            return EmployeeSchedule.Clone(this);
        }

        #endregion
        
        /// <summary>
        /// Use this method to make a true copy of the EmployeeSchedule.
        /// </summary>
        /// <param name="personalSchedule">A valid instance of EmployeeSchedule</param>
        /// <returns>An EmployeeSchedule instance</returns>
        public static EmployeeSchedule Clone(EmployeeSchedule personalSchedule)
        {
            // The constructor's defaults are immediately overwritten. BitVector32 is a struct, so
            // these assignments copy the bits and the two instances never share state. HasChanged
            // is copied along with everything else.
            EmployeeSchedule newPersonSchedule = new EmployeeSchedule();
            newPersonSchedule.m_scheduledState = personalSchedule.m_scheduledState;
            newPersonSchedule.m_timeEventTypeIndexes = personalSchedule.m_timeEventTypeIndexes;
            return newPersonSchedule;
        }

        /// <summary>
        /// Returns false for null or any other type, since the is test fails for both.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj is EmployeeSchedule)
            {
                result = EmployeeSchedule.IsEqual(this, obj as EmployeeSchedule);
            }
            return result;
        }
        public override int GetHashCode()
        {
            // Uses both Data values, so instances that IsEqual treats as equal hash alike. The
            // factor 31 stops equal vectors cancelling: with both at 5, the result is 5 ^ 155 =
            // 158 instead of 0.
            return m_scheduledState.Data ^ (m_timeEventTypeIndexes.Data * 31);
        }

        /// <summary>
        /// Compares raw integers, including the HasChanged bit, so a modified copy and an
        /// unmodified one with the same fields compare unequal. Both arguments are dereferenced and
        /// must be non-null.
        /// </summary>
        public static bool IsEqual(EmployeeSchedule personSchedA, EmployeeSchedule personSchedB)
        {
            return (personSchedA.m_scheduledState.Data == personSchedB.m_scheduledState.Data) &&
                (personSchedA.m_timeEventTypeIndexes.Data == personSchedB.m_timeEventTypeIndexes.Data);
        }
        #region Member Properties
        public ScheduleState ScheduledState
        {
            // Casts the 10-bit section, so only enum values 0 to 1023 round-trip.
            get { return (ScheduleState)m_scheduledState[scheduledStateSection]; }
            set {
                int valueAsInt = (int)value;
                // Comparing before writing means assigning the current value leaves HasChanged
                // untouched.
                if (valueAsInt != m_scheduledState[scheduledStateSection])
                {
                    m_scheduledState[scheduledStateSection] = valueAsInt;
                    FlagAsModified();
                }
            }
        }
		public bool IsRecurring
		{
            get { return Convert.ToBoolean(m_scheduledState[isRecurringSection]); }
            set { 
                // Convert.ToInt32 maps true to 1 and false to 0, matching the one-bit section.
                int valueAsInt = Convert.ToInt32(value);
                if (valueAsInt != m_scheduledState[isRecurringSection])
                {
                    m_scheduledState[isRecurringSection] = valueAsInt;
                    FlagAsModified();
                }
            }            
		}        
        public bool IsLocked
		{
            get { return Convert.ToBoolean(m_scheduledState[isLockedSection]); }
            set {
                int valueAsInt = Convert.ToInt32(value);
                if (valueAsInt != m_scheduledState[isLockedSection])
                {
                    m_scheduledState[isLockedSection] = valueAsInt;
                    FlagAsModified();
                }
            }            
		}
        public bool IsGenerated
        {
            get { return Convert.ToBoolean(m_scheduledState[isGeneratedSection]); }
            set
            {
                int valueAsInt = Convert.ToInt32(value);
                if (valueAsInt != m_scheduledState[isGeneratedSection])
                {
                    m_scheduledState[isGeneratedSection] = valueAsInt;
                    FlagAsModified();
                }
            }
        }
        /// <summary>
        /// There is no setter; the bit is set through FlagAsModified (directly or by any changing
        /// setter) and cleared only by ResetHasChanges or the constructor.
        /// </summary>
        public bool HasChanged
        {
            get { return Convert.ToBoolean(m_scheduledState[hasChangedSection]); }
        }
        /// <summary>
        /// Stored in 15 bits, so the meaningful range is 0 to 32767.
        /// </summary>
        public int PrimaryTimeEventIndex
        {
            get { return m_scheduledState[primaryTimeEventIndexSection]; }
            set
            {
                if (value != m_scheduledState[primaryTimeEventIndexSection])
                {
                    m_scheduledState[primaryTimeEventIndexSection] = value;
                    FlagAsModified();
                }
            }
        }
        /// <summary>
        /// Stored in one byte, so the meaningful range is 0 to 255; the same holds for the other
        /// three type indexes.
        /// </summary>
        public int PrimaryTimeEventTypeIndex
        {
            get { return m_timeEventTypeIndexes[primaryTimeEventTypeIndexSection]; }
            set
            {
                if (value != m_timeEventTypeIndexes[primaryTimeEventTypeIndexSection])
                {
                    m_timeEventTypeIndexes[primaryTimeEventTypeIndexSection] = value;
                    FlagAsModified();
                }
            }
        }
        public int BreakTypeIndex
        {
            get { return m_timeEventTypeIndexes[breakTimeEventTypeIndexSection]; }
            set
            {
                if (value != m_timeEventTypeIndexes[breakTimeEventTypeIndexSection])
                {
                    m_timeEventTypeIndexes[breakTimeEventTypeIndexSection] = value;
                    FlagAsModified();
                }
            }
        }
        public int FirstJobTypeIndex
        {
            get { return m_timeEventTypeIndexes[firstJobTimeEventTypeIndexSection]; }
            set
            {
                if (value != m_timeEventTypeIndexes[firstJobTimeEventTypeIndexSection])
                {
                    m_timeEventTypeIndexes[firstJobTimeEventTypeIndexSection] = value;
                    FlagAsModified();
                }
            }
        }
        public int SecondJobTypeIndex
        {
            get { return m_timeEventTypeIndexes[secondJobTimeEventTypeIndexSection]; }
            set
            {
                if (value != m_timeEventTypeIndexes[secondJobTimeEventTypeIndexSection])
                {
                    m_timeEventTypeIndexes[secondJobTimeEventTypeIndexSection] = value;
                    FlagAsModified();
                }
            }
        }
        /// <summary>
        /// Stored in 3 bits, so the meaningful range is 0 to 7.
        /// </summary>
        public int BreakIDInShift
        {
            get { return m_scheduledState[breakIDInShiftSection]; }
            set
            {
                if (value != m_scheduledState[breakIDInShiftSection])
                {
                    m_scheduledState[breakIDInShiftSection] = value;
                    FlagAsModified();
                }
            }
        }
        #endregion
        /// <summary>
        /// Public, so callers can mark the schedule dirty without changing any packed field.
        /// </summary>
        public void FlagAsModified()
        {
            m_scheduledState[hasChangedSection] = 1;
        }
        /// <summary>
        /// Clears only bit 13; all other packed values stay as they are.
        /// </summary>
        public void ResetHasChanges()
        {
            m_scheduledState[hasChangedSection] = 0;
        }
    }

    /// <summary>
    /// As a struct it is copied on assignment; Clone returns a boxed copy with the same three
    /// values.
    /// </summary>
    public struct PrimaryTimeEventInfo : ICloneable
    {
        private int m_startInterval;
        private int m_numberOfIntervals;
        private int m_employeeIndex;
        
        public PrimaryTimeEventInfo(int startInterval, int numberOfIntervals, int employeeIndex)
        {
            m_startInterval = startInterval;
            m_numberOfIntervals = numberOfIntervals;
            m_employeeIndex = employeeIndex;
        }

        #region Member Properties
        public int StartInterval
        {
            get { return m_startInterval; }
            set { m_startInterval = value; }
        }
        public int NumberOfIntervals
        {
            get { return m_numberOfIntervals; }
            set { m_numberOfIntervals = value; }
        }
        /// <summary>
        /// No setter, so the employee index is fixed at construction while start and length stay
        /// writable.
        /// </summary>
        public int EmployeeIndex
        {
            get { return m_employeeIndex; }
        }
        #endregion
        #region ICloneable Members

        public object Clone()
        {
            return new PrimaryTimeEventInfo(m_startInterval, m_numberOfIntervals, m_employeeIndex);
        }

        #endregion
    }

}
