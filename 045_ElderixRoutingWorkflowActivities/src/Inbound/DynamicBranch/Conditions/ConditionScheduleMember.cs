/*
 * Defines one schedule condition and the range types it uses. A condition is a day-of-week set, a
 * time window, a date, a holiday reference or a business-schedule reference, and it carries the
 * operator that joins it to the next condition. Evaluate tests a single point in time against
 * whichever kind the member holds, looking up holidays and business schedules by ID in lists
 * supplied by the caller. The member also describes itself as readable text and exposes its ID and
 * operator through the GUID-grouping interface, so a parent condition can place it inside
 * brackets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;


using jaltaRen.Common;
using jaltaRen.Framework.Common.Utils;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions
{
    /// <summary>
    /// A member uses only the fields that belong to its ScheduleMemberType; the fields for the
    /// other kinds keep their defaults.
    /// </summary>
    [Serializable()]
    public class ConditionScheduleMember : ICloneable, jaltaRen.Configuration.BusinessObjects.IGroupedByGuid<CombinationOperator>
    {
        #region Data members
        private Guid m_holiday;
        private Guid m_businessSchedule;
        private Guid m_id;
        private CombinationOperator m_decisionType;
        private ScheduleConditionType m_type;
        private string m_name;
        /// <summary>
        /// Day-of-week set, used only when ScheduleMemberType is DOW.
        /// </summary>
        private List<DayOfWeek> m_dow = new List<DayOfWeek>();
        /// <summary>
        /// Date data. When EndDate's year equals DateTime.MaxValue's year (9999), the member is
        /// treated as a date that recurs every year.
        /// </summary>
        private DateRange m_date = new DateRange();
        /// <summary>
        /// Time window; only the time-of-day parts of StartTime and EndTime are used during
        /// evaluation.
        /// </summary>
        private TimeRange m_time = new TimeRange();
        #endregion

        public ScheduleConditionType ScheduleMemberType
        { 
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }

        public Guid ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        public CombinationOperator DecisionType
        {
            get
            {
                return m_decisionType;
            }
            set
            {
                m_decisionType = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return m_date.StartDate;
            }
            set
            {
                m_date.StartDate = value;
            }
        }
        public DateTime EndDate
        {
            get
            {
                return m_date.EndDate;
            }
            set
            {
                m_date.EndDate = value;
            }
        }

        public DateTime StartTime
        {
            get
            {
                return m_time.StartTime;
            }
            set
            {
                m_time.StartTime = value;
            }
        }
        public DateTime EndTime
        {
            get
            {
                return m_time.EndTime;
            }
            set
            {
                m_time.EndTime = value;
            }
        }



        /// <summary>
        /// The setter copies the items into the existing list rather than keeping the caller's
        /// list.
        /// </summary>
        public List<DayOfWeek> DaysOfWeek
        {
            get
            {
                return m_dow;
            }
            set
            {
                m_dow.Clear();
                m_dow.AddRange(value);
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public Guid HolidayID
        {
            get
            {
                return m_holiday;
            }
            set
            {
                 m_holiday  = value;
            }
        }

        public Guid BusinessScheduleID
        {
            get
            {
                return m_businessSchedule;
            }
            set
            {
                m_businessSchedule = value;
            }
        }

        #region Constructor/Destructor
        /// <summary>
        /// value must match the type, because it is cast directly: a DateRange for Date, a
        /// List&lt;DayOfWeek&gt; for DOW, a TimeRange for Time, and a Guid for Holiday or Schedule.
        /// Any other value throws InvalidCastException. Each member gets a new Guid ID and defaults
        /// to Or.
        /// </summary>
        public ConditionScheduleMember(ScheduleConditionType type, string name, object value)
        {
            ScheduleMemberType = type;
            Name = name;
            m_id = Guid.NewGuid();
            DecisionType = CombinationOperator.Or;
            switch (this.ScheduleMemberType)
            {
                case ScheduleConditionType.Date:
                    this.m_date = (DateRange)value;
                    break;
                case ScheduleConditionType.DOW:
                    // Stores the caller's list directly here, unlike the DaysOfWeek setter, so the
                    // two share the same list.
                    this.m_dow = (List<DayOfWeek>)value;
                    break;
                case ScheduleConditionType.Time:
                    this.m_time = (TimeRange)value;
                    break;
                case ScheduleConditionType.Holiday:
                    HolidayID = (Guid)value;
                    break;
                case ScheduleConditionType.Schedule:
                    this.BusinessScheduleID = (Guid)value;
                    break;
            }
        }

        /// <summary>
        /// Leaves ID as Guid.Empty; the properties are expected to be set afterwards, as Clone
        /// does.
        /// </summary>
        public ConditionScheduleMember() { }

        /// <summary>
        /// Checks one moment in time against this member's kind. The holiday and schedule lists are
        /// searched by ID, and a missing entry counts as no match. The call logs the elapsed time
        /// when it finishes.
        /// </summary>
        public bool Evaluate(DateTime datetime, IList<Holiday> holidays, IList<BusinessSchedule> schedules, string activityName, Token token, IMediaRecord mediaRecord = null)
        {
            bool bMatch = false;
            Stopwatch sw = new Stopwatch();
            sw.Start();

            TraceHelper.ConversationLog(this, Level.Debug, mediaRecord, "{0} - Current Condition - {1}.", activityName, this.GetConditionAsExpression());

            
            if (this.ScheduleMemberType == ScheduleConditionType.DOW)
            {
                TraceHelper.ConversationLog(this, Level.Debug, mediaRecord, "{0} - Comparing Day of Week ({1}).", activityName, datetime.DayOfWeek.ToString());
                bMatch = m_dow.Contains(datetime.DayOfWeek);
            }
            else if (this.ScheduleMemberType == ScheduleConditionType.Time)
            {
                TraceHelper.ConversationLog(this, Level.Debug, mediaRecord, "{0} - Comparing Time ({1}).", activityName, datetime.ToString("T"));

                // When start is not after end, the window is inclusive at both ends. Otherwise it
                // crosses midnight. For example, with a 22:00 to 06:00 window, 23:30 matches
                // because it is at or after 22:00, 05:00 matches because it is at or before 06:00,
                // and 12:00 matches neither.
                if (this.StartTime.TimeOfDay <= this.EndTime.TimeOfDay)
                {
                    bMatch = this.StartTime.TimeOfDay <= datetime.TimeOfDay && this.EndTime.TimeOfDay >= datetime.TimeOfDay;
                }
                else
                {
                    bMatch = this.StartTime.TimeOfDay <= datetime.TimeOfDay || this.EndTime.TimeOfDay >= datetime.TimeOfDay;
                }
            }
            else if (this.ScheduleMemberType == ScheduleConditionType.Date)
            {
                // For a non-recurring date, only the exact calendar day of StartDate is compared.
                if(this.EndDate.Year != DateTime.MaxValue.Year)
                {
                    TraceHelper.ConversationLog(this, Level.Debug, mediaRecord, "Schedule Condition Member Evalute: {0} IS [{1}]", datetime.Date.ToString(), this.StartDate.Date.ToString());
                    bMatch = (datetime.Day == this.StartDate.Day && datetime.Month == this.StartDate.Month && datetime.Year == this.StartDate.Year);
                }
                else
                {
                    TraceHelper.ConversationLog(this, Level.Debug, mediaRecord, "Schedule Condition Member Evalute: {0} IS [{1}]", datetime.Day.ToString(), this.StartDate.Day.ToString());
                    // For a recurring date, the month and day of EndDate must match in any year.
                    // For example, an EndDate of 9999-12-25 matches any 25 December.
                    bMatch = (this.EndDate.Month == datetime.Month && this.EndDate.Day == datetime.Day);   
                }

            }
            else if (this.ScheduleMemberType == ScheduleConditionType.Holiday)
            {
                    TraceHelper.ConversationLog(this, Level.Debug, mediaRecord, "{0} - Evaluating Holidays for Date ({1:dd/MM/yyyy}).", activityName, datetime);

                    Holiday h = holidays.FirstOrDefault(t => t.ID == this.HolidayID);
                    if (h != null)
                    {
                        bMatch = h.IsMatch(datetime);
                    }
            }
            else if (this.ScheduleMemberType == ScheduleConditionType.Schedule)
            {
                TraceHelper.ConversationLog(this, Level.Debug, mediaRecord, "{0} - Evaluating Schedule for Date ({1:dd/MM/yyyy}).", activityName, datetime);

                BusinessSchedule bs = schedules.FirstOrDefault(t => t.ID == this.BusinessScheduleID);
                if (bs != null)
                {
                    bMatch = bs.IsOpenForBusiness(datetime);
                }
                
            }
            sw.Stop();
            Logger.Log(Level.Debug, mediaRecord.GetRedirectToken(), "[{0}] - Evaluating Schedule time took: [{1} miliseconds]", activityName, sw.ElapsedMilliseconds);
            return bMatch;
        }
        #endregion


        public override string ToString()
        {
            return this.Name;
        }

        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj is ConditionScheduleMember)
            {
                ConditionScheduleMember other = obj as ConditionScheduleMember;
                if (other.ScheduleMemberType != this.ScheduleMemberType)
                {
                    return false;
                }
                if (!other.ID.Equals(this.ID))
                {
                    return false;
                }
                if (other.DecisionType != this.DecisionType)
                {
                    return false;
                }
                switch (other.ScheduleMemberType)
                {
                    case ScheduleConditionType.Date:
                        if (!this.m_date.Equals(other.m_date))
                        {
                            return false;
                        }
                        break;
                    case ScheduleConditionType.DOW:
                        if (other.DaysOfWeek.Count != this.DaysOfWeek.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < other.DaysOfWeek.Count; i++)
                        {
                            if (other.m_dow[i] != this.m_dow[i])
                            {
                                return false;
                            }
                        }
                        break;
                    case ScheduleConditionType.Time:
                        if (!this.m_time.Equals(other.m_time))
                        {
                            return false;
                        }
                        break;
                    case ScheduleConditionType.Holiday:
                        if (!other.HolidayID.Equals(this.HolidayID))
                        {
                            return false;
                        }
                        break;
                    case ScheduleConditionType.Schedule:
                        if (!other.BusinessScheduleID.Equals(this.BusinessScheduleID))
                        {
                            return false;
                        }
                        break;
                    default:
                        return false;
                }

            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the localized kind name followed by " = " and the details. This text is what the
        /// parent condition uses in its header title and in ToString.
        /// </summary>
        public string GetConditionAsExpression()
        {
            StringBuilder sbTitle = new StringBuilder();
            sbTitle.Append(LocalizableEnumConverter<ScheduleConditionType>.Localize(this.ScheduleMemberType, System.Globalization.CultureInfo.CurrentCulture));
            if (this.ScheduleMemberType == ScheduleConditionType.DOW)
            {
                sbTitle.Append(" = ");
                foreach (DayOfWeek dow in m_dow)
                {
                    sbTitle.Append(LocalizableEnumConverter<DayOfWeek>.Localize(dow, System.Globalization.CultureInfo.CurrentCulture)).Append(", ");
                }
                // Drops the ", " that follows the last day, so three days render as "Mon, Tue,
                // Wed".
                sbTitle.Remove(sbTitle.Length - 2, 2);
                return sbTitle.ToString();
            }
            else if (this.ScheduleMemberType == ScheduleConditionType.Time)
            {
                sbTitle.Append(" = ");
                sbTitle.Append(this.StartTime.TimeOfDay.ToString()).Append(" - ").Append(this.EndTime.TimeOfDay.ToString());
                return sbTitle.ToString();
            }
            else if (this.ScheduleMemberType == ScheduleConditionType.Date)
            {
                sbTitle.Append(" = ");
                if(this.EndDate.Year != DateTime.MaxValue.Year )
                {
                    if (this.StartDate == this.EndDate)
                    {
                        sbTitle.Append(this.StartDate.ToShortDateString());
                    }
                    else
                    {
                        sbTitle.Append(this.StartDate.ToShortDateString()).Append(" - ").Append(this.EndDate.ToShortDateString());
                    }
                }
                else
                {
                    // A recurring date is shown as month and then day, in numbers, taken from
                    // StartDate. For example, 5 March is shown as "3 5".
                    sbTitle.Append(this.StartDate.Month.ToString()).Append(" ").Append(this.StartDate.Day.ToString());
                }
                return sbTitle.ToString();
            }
            else if (this.ScheduleMemberType == ScheduleConditionType.Holiday)
            {
                sbTitle.Append(" = ");
                // Holidays and schedules are resolved through their static GetByID lookups; if no
                // entry is found, only the kind name and " = " are returned.
                Holiday hol = (Holiday)Holiday.GetByID(this.m_holiday);
                if (hol != null)
                {
                    sbTitle.Append(hol.ToString());
                }
                return sbTitle.ToString();
            }
            else if (this.ScheduleMemberType == ScheduleConditionType.Schedule)
            {
                sbTitle.Append(" = ");
                BusinessSchedule sch = (BusinessSchedule)BusinessSchedule.GetByID(this.m_businessSchedule);
                if (sch != null)
                {
                    sbTitle.Append(sch.ToString());
                }

                return sbTitle.ToString();
            }
            else
            {
                sbTitle.Append(" = ").Append(this.Name);
                return sbTitle.ToString();
            }
        }

       

        #region ICloneable Members

        /// <summary>
        /// Copies the ID, so the clone stays equal to the original under Equals, and copies only
        /// the data that belongs to the member's kind.
        /// </summary>
        public object Clone()
        {
            ConditionScheduleMember target = new ConditionScheduleMember();
            target.ScheduleMemberType = this.ScheduleMemberType;
            target.Name = this.Name;
            target.ID = ID;
            target.DecisionType = this.DecisionType;
            switch (this.ScheduleMemberType)
            {
                case ScheduleConditionType.Date:
                    // Rebuilding from year, month and day drops any time of day on the dates.
                    target.StartDate = new DateTime(this.StartDate.Year, this.StartDate.Month, this.StartDate.Day);
                    target.EndDate = new DateTime(this.EndDate.Year, this.EndDate.Month, this.EndDate.Day);
                    break;
                case ScheduleConditionType.DOW:
                    // Goes through the DaysOfWeek setter, which copies the days into the clone's
                    // own list.
                    target.DaysOfWeek = this.DaysOfWeek;
                    break;
                case ScheduleConditionType.Time:
                    // The rebuilt times keep precision down to the millisecond; any smaller ticks
                    // are dropped.
                    target.StartTime = new DateTime(this.StartTime.Year, this.StartTime.Month, this.StartTime.Day, this.StartTime.Hour, this.StartTime.Minute, this.StartTime.Second, this.StartTime.Millisecond);
                    target.EndTime = new DateTime(this.EndTime.Year, this.EndTime.Month, this.EndTime.Day, this.EndTime.Hour, this.EndTime.Minute, this.EndTime.Second, this.EndTime.Millisecond);
                    break;
                case ScheduleConditionType.Holiday:
                    target.HolidayID = HolidayID;
                    break;
                case ScheduleConditionType.Schedule:
                    target.BusinessScheduleID = this.BusinessScheduleID;
                    break;
            }
            return target;
        }

        #endregion

        #region IGroupedByGuid<CombinationOperator> Members

        /// <summary>
        /// Exposes DecisionType to the grouping helpers as the operator that joins this member to
        /// the next.
        /// </summary>
        public CombinationOperator GroupingData
        {
            get
            {
                return DecisionType;
            }

            set
            {
                 DecisionType = value;
            }
        }

        public Guid GroupingID
        {
            get { return this.ID; }
            
        }

        /// <summary>
        /// Reads a position from Name. "3" gives 3, while a name that is not a number, such as
        /// "Lunch", gives -1. Setting the value overwrites Name with the number as text.
        /// </summary>
        public int OrderedIndex
        {
            get
            {
                int iIndex;
                if (int.TryParse(this.Name, out iIndex))
                {
                    return iIndex;
                }
                return -1;
            }
            set
            {
                this.Name = string.Empty + value.ToString();
            }
        }
        #endregion
    }
}
