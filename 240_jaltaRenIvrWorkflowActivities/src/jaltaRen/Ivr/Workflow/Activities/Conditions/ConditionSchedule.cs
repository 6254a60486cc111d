using System;
using System.Collections.Generic;
using System.Linq;
using System.Workflow.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Workflow.Telephony;
using ConditionScheduleMember = Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionScheduleMember;

namespace jaltaRen.Ivr.Workflow.Activities.Conditions
{
    /// <summary>
    /// A schedule branch's condition: its members (days of the week, a time range, a date, a
    /// holiday, a business schedule; 045's ConditionScheduleMember, which each checks a moment)
    /// combined by their And/Or and groupings. Evaluated at the server's time when the call runs.
    /// </summary>
    public class ConditionSchedule : ConditionBase, ICloneable, IGroupByGuid<ConditionScheduleMember, CombinationOperator>
    {
        private List<ConditionScheduleMember> m_members = new List<ConditionScheduleMember>();
        private GuidGroupingContainer m_groupings = new GuidGroupingContainer();

        public ConditionSchedule()
            : this(string.Empty)
        {
        }

        public ConditionSchedule(string name)
        {
            ConditionName = name ?? string.Empty;
        }

        public string ConditionName { get; set; }

        public bool IsReportable { get; set; }

        public List<ConditionScheduleMember> Members
        {
            get { return m_members; }
            set
            {
                m_members.Clear();
                m_members.AddRange(value);
            }
        }

        public GuidGroupingContainer Groupings
        {
            get { return m_groupings; }
            set { m_groupings = value ?? new GuidGroupingContainer(); }
        }

        IList<ConditionScheduleMember> IGroupByGuid<ConditionScheduleMember, CombinationOperator>.Members
        {
            get { return m_members; }
        }

        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            ActivityExecutionContext context = provider as ActivityExecutionContext;
            try
            {
                return Evaluate(DateTime.Now, context);
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(ex, TelephonyActivityHelper.GetCallRecord(context));
                return false;
            }
        }

        /// <summary>
        /// Whether the moment falls in the schedule; false when it has no members.
        /// </summary>
        public bool Evaluate(DateTime dateTime, ActivityExecutionContext context)
        {
            if (m_members.Count == 0)
            {
                return false;
            }

            Token token = context == null ? null : TelephonyActivityHelper.GetLoggingToken(context);
            IList<Holiday> holidays = m_members.Any(m => m.ScheduleMemberType == ScheduleConditionType.Holiday) ? HolidayCollection.GetAll().ToList<Holiday>() : new List<Holiday>();
            IList<BusinessSchedule> schedules = m_members.Any(m => m.ScheduleMemberType == ScheduleConditionType.Schedule) ? BusinessScheduleCollection.GetAll().ToList<BusinessSchedule>() : new List<BusinessSchedule>();

            m_groupings.RemoveInvalidGroups(m_members.Select(m => m.ID).ToList());
            string expression = GuidGroupingHelper.Get_Grouping_Expression<ConditionScheduleMember, CombinationOperator>(
                member => member.Evaluate(dateTime, holidays, schedules, ConditionName, token) ? "TRUE" : "FALSE",
                member => " " + member.DecisionType + " ",
                this);
            bool match = (bool)new jaltaRen.Math.Expression.Expression(expression).Evaluate();
            Logger.Log(Level.Debug, token, String.Format("{0} - Schedule [{1}] at {2}: {3} = {4}", ConditionName, CreateExpressionString(), dateTime, expression, match));
            return match;
        }

        /// <summary>
        /// The members as text, with their groupings and joins (the branch's name when the
        /// condition has none).
        /// </summary>
        public string CreateExpressionString()
        {
            return GuidGroupingHelper.Get_Grouping_Expression<ConditionScheduleMember, CombinationOperator>(
                member => member.GetConditionAsExpression(),
                member => " " + member.DecisionType + " ",
                this);
        }

        public object Clone()
        {
            ConditionSchedule clone = new ConditionSchedule(ConditionName);
            clone.IsReportable = IsReportable;
            clone.Groupings = Groupings.Clone();
            clone.m_members = m_members.Select(m => (ConditionScheduleMember)m.Clone()).ToList();
            return clone;
        }

        public override bool Equals(object obj)
        {
            ConditionSchedule other = obj as ConditionSchedule;
            return other != null
                && ConditionName == other.ConditionName
                && IsReportable == other.IsReportable
                && Groupings.Equals(other.Groupings)
                && m_members.SequenceEqual(other.m_members);
        }

        public override int GetHashCode()
        {
            return (ConditionName ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            return CreateExpressionString();
        }
    }
}
