/*
 * Decides whether a point in time satisfies a list of schedule conditions joined by And/Or
 * operators, with optional parenthesised groupings. The workflow-facing Evaluate reads the
 * business time zone from the media record and gathers the clock, configuration and tracking
 * extensions from the activity context. It then calls the main Evaluate overload, which converts
 * the time to local time and builds a boolean expression over the member GUIDs in
 * PopulateExpressionVariables. It hands that expression and a GUID-to-member map to
 * ScheduleConditionExpression, and logs a matched result. GetSmartHeaderTitle and ToString render
 * the same member-and-grouping structure as readable text.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;


using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Timezone;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Common.WorkflowExtensions;
using System.Diagnostics;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Common.Logging;
using Activity = System.Activities.Activity;



namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions
{
    [Serializable()]
	public class ConditionSchedule : ConditionBase, IPropertyField, ICloneable, jaltaRen.Configuration.BusinessObjects.IGroupByGuid<ConditionScheduleMember, CombinationOperator>
    {
        /// <summary>
        /// Ordered list of conditions; each member's DecisionType joins it to the member after it,
        /// so this order is also the order of the expression.
        /// </summary>
        private List<ConditionScheduleMember> m_lstMembers = new List<ConditionScheduleMember>();
        /// <summary>
        /// Bracket structure keyed by member GUID; created lazily by the Groupings getter, so
        /// reading Groupings never returns null.
        /// </summary>
        private jaltaRen.Configuration.BusinessObjects.GuidGroupingContainer m_groupings; 
        
        public List<ConditionScheduleMember> Members 
        { 
            get { return m_lstMembers; }
            // Copies the incoming items into the existing list instead of storing the caller's
            // list, so the caller can change its own list without affecting this condition.
            set
            {
                m_lstMembers.Clear();
                m_lstMembers.AddRange(value);            
            }
        }
        public jaltaRen.Configuration.BusinessObjects.GuidGroupingContainer Groupings
        {
            
            get
            {
                if (m_groupings == null)
                {
                    m_groupings = new jaltaRen.Configuration.BusinessObjects.GuidGroupingContainer();
                
                }

                return m_groupings;
            }
            set
            {
                m_groupings = value;
            }
        }
        public bool IsReportable
        {
            get;
            set;
        }
        /// <summary>
        /// Clears the groupings as well as the members, because groupings that refer to removed
        /// GUIDs would leave unbalanced brackets.
        /// </summary>
        public void ClearMembers()
        {
            m_lstMembers.Clear();
            Groupings.Clear();
        }

        #region Constructors
        public ConditionSchedule(string name)
        {
            ConditionName = name;
            Groupings = new jaltaRen.Configuration.BusinessObjects.GuidGroupingContainer();
        }
        public ConditionSchedule(string name, List<ConditionScheduleMember> members)
            : this(name)
        {
            Members = members;
        }
        /// <summary>
        /// The parameterless constructor is what Clone uses; it starts with an empty name and a
        /// fresh grouping container.
        /// </summary>
        public ConditionSchedule() : this(string.Empty) { }
        #endregion 

        #region Methods
		public override bool Evaluate(Activity activity, NativeActivityContext context, IMediaRecord mediaRecord)
		{
            // Collects the inputs for the main overload: the redirect log token, and the
            // "<<BusinessTimeZone>>" workflow variable, which defaults to Unknown when it is
            // absent.
            Token token = LoggingTokens.GetRedirectToken(mediaRecord);
            TimeZoneRegionWF workflowTimeZoneOverride = mediaRecord.GetVariableData<TimeZoneRegionWF>("<<BusinessTimeZone>>", TimeZoneRegionWF.Unknown);
            TraceHelper.ConversationLog(this, Level.Info, mediaRecord, string.Format("{0} - Evaluating Condition ({1})", activity.DisplayName, ConditionName));

            // Every service comes from the activity context's extensions, so the workflow host
            // must register ITimeExtension, IConfigProvider, IWorkflowInstanceInfo and
            // ITrackingParticipant for this call to work.
            bool bmatch = 
                this.Evaluate(
                context.GetExtension<ITimeExtension>().CurrentTime,
                context.GetExtension<IConfigProvider>(),
                activity.DisplayName,
                token,
                context.GetExtension<IWorkflowInstanceInfo>(),
                context.GetExtension<ITrackingParticipant>(),
                mediaRecord,
                workflowTimeZoneOverride
                );

			return bmatch;
		}

        public bool Evaluate(DateTime dateTime, IConfigProvider configProvider, string activityName, Token token, IWorkflowInstanceInfo workflowInstanceInfo, ITrackingParticipant trackingParticipant, IMediaRecord mediaRecord, TimeZoneRegionWF timezoneRegion)
        {
            // If no valid region is supplied, the time is evaluated exactly as given and the match
            // log reports UTC.
            TimeZoneRegion timezone = TimeZoneRegion.UTC;
            DateTime serverDateTime = dateTime;
            // Converts only when the workflow region is known and its enum name also parses as a
            // TimeZoneRegion, because the two enums are matched by name.
            if (timezoneRegion != TimeZoneRegionWF.Unknown && Enum.TryParse(timezoneRegion.ToString(), out timezone))
            {
                var prevDateTime = dateTime;
                dateTime = LocalDateTime.ConvertTime(dateTime, timezone);
                TraceHelper.ConversationLog(this, Level.Info, mediaRecord,
                    "Local timezone was not selected:TimeZone Region  is [{0}] localdatetime [{1}] based on timezone ServerDateTime [{2}]", timezone, dateTime, prevDateTime);
            }

            // Rebuilt on every evaluation from the current members and groupings, so edits made
            // between calls take effect without any cache being reset.
            Dictionary<Guid, ConditionScheduleMember> dicVariables = new Dictionary<Guid, ConditionScheduleMember>();
            string sExpr;
            PopulateExpressionVariables(dicVariables, out sExpr);
            // A null configProvider passes a null entity cache through to the expression rather
            // than failing here.
            ScheduleConditionExpression expr = new ScheduleConditionExpression(sExpr, dicVariables, configProvider == null ? null : configProvider.EntityCache, activityName, token);
            var bMatch = expr.Evaluate(dateTime, mediaRecord);
            // A match is written to the database trace and the conversation log only when instance
            // info, the tracking participant and the media record are all present; a non-match is
            // never tracked.
            if (bMatch && workflowInstanceInfo != null && trackingParticipant != null && mediaRecord != null)
            {
                var trackData = string.Format("Matched expression [{0}] with Time [{1} {2}] TimeZone [{3}] localDateTime [{4}]", this, dateTime.ToLongDateString(), dateTime.ToLongTimeString(), timezone, serverDateTime);
                TraceHelper.DbTraceLog(this, trackingParticipant, mediaRecord, trackData, "Activity");
                TraceHelper.ConversationLog(this, Level.Info, mediaRecord, trackData);

            }
            return bMatch;
        }

        /// <summary>
        /// The property name is ignored; the text depends only on the members.
        /// </summary>
        public string ConvertToPropertyText(string aPropertyName)
        {
            return jaltaRen.Framework.Common.Utils.Helper.ConcatArray<ConditionScheduleMember>(Members.ToArray());
        }
        /// <summary>
        /// Deep copy: each member is cloned through its own Clone and the groupings are cloned, so
        /// the copy can be edited without affecting this instance.
        /// </summary>
        public override object Clone()
        {
            ConditionSchedule conditionSchedule = new ConditionSchedule();
            conditionSchedule.ConditionName = ConditionName;
            conditionSchedule.m_lstMembers = new List<ConditionScheduleMember>();
            conditionSchedule.Groupings = Groupings.Clone();
            conditionSchedule.IsReportable = IsReportable;
            foreach (ConditionScheduleMember cm in m_lstMembers)
            {
                conditionSchedule.m_lstMembers.Add((ConditionScheduleMember)cm.Clone());
            }
            return conditionSchedule;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Two schedules are equal when their names, their groupings and their member lists are
        /// equal, with the members compared pairwise in the same order.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ConditionSchedule)
            {
                ConditionSchedule other = obj as ConditionSchedule;
                if (!ConditionName.Equals(other.ConditionName))
                {
                    return false;
                }
                if (!ConditionName.Equals(other.ConditionName))
                {
                    return false;
                }
                if (!Groupings.Equals(other.Groupings))
                {
                    return false;
                }

                // The lengths are checked first so that the indexed access to
                // other.m_lstMembers[i] below stays in range.
                if (m_lstMembers.Count != other.m_lstMembers.Count)
                {
                    return false;
                }
                else
                {
                    int i = 0;
                    foreach (ConditionScheduleMember member in m_lstMembers)
                    {
                        if (!member.Equals(other.m_lstMembers[i]))
                        {
                            return false;
                        }
                        i++;
                    }
                }

            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the live list, so changes made through it change this condition directly.
        /// </summary>
        public List<ConditionScheduleMember> GetDataSource()
        {
            return m_lstMembers;
        }
        /// <summary>
        /// Unlike the Members setter, this stores the caller's list object itself, so later changes
        /// made by either side are seen by both.
        /// </summary>
        public void SetDataSource(List<ConditionScheduleMember> value)
        {
            m_lstMembers = value;
        }

        /// <summary>
        /// Builds the same shape as PopulateExpressionVariables, but uses each member's readable
        /// condition text instead of its GUID. For example, members A(Or) and B(And) and C, with
        /// one group from B to C, give "A Or (B And C)".
        /// </summary>
        public string GetSmartHeaderTitle()
        {
            string sTitle = string.Empty;

            List<Guid> lstGuid = new List<Guid>();
            foreach (ConditionScheduleMember member in m_lstMembers)
            {
                lstGuid.Add(member.ID);
            }

            // This call prunes the grouping container itself, so reading the title can change
            // Groupings.
            Groupings.RemoveInvalidGroups(lstGuid);

            // Every member except the last is followed by its DecisionType; the last member is
            // appended on its own below, so no operator trails the text.
            for (int i = 0; i < m_lstMembers.Count - 1; i++)
            {
                var cStart = Groupings.GetNumberOfStartingGroupingsByGuid(m_lstMembers[i].ID);
                var cEnd = Groupings.GetNumberOfEndingGroupingsByGuid(m_lstMembers[i].ID);

                sTitle = sTitle + new string('(', cStart) + m_lstMembers[i].GetConditionAsExpression() + new string(')', cEnd) + " " + m_lstMembers[i].DecisionType.ToString() + " ";
            }
            if (m_lstMembers.Count > 0)
            {
                var cStart = Groupings.GetNumberOfStartingGroupingsByGuid(m_lstMembers[m_lstMembers.Count - 1].ID);
                var cEnd = Groupings.GetNumberOfEndingGroupingsByGuid(m_lstMembers[m_lstMembers.Count - 1].ID);

                sTitle = sTitle + new string('(', cStart) + m_lstMembers[m_lstMembers.Count - 1].GetConditionAsExpression() + new string(')', cEnd);
            }
            return sTitle;
        }

        /// <summary>
        /// Produces an expression whose operands are member GUID strings, wrapped in as many "("
        /// and ")" as there are groupings starting and ending at each member, and joined by each
        /// member's DecisionType. Each GUID is also added to mapping so that the expression can
        /// resolve it back to the member. An empty member list yields an empty expression and an
        /// empty map. A repeated member ID makes Dictionary.Add throw.
        /// </summary>
        private void PopulateExpressionVariables(Dictionary<Guid, ConditionScheduleMember> mapping, out string expr)
        {
            mapping.Clear();
            expr = string.Empty;
            List<Guid> lstGuid = new List<Guid>();
            foreach (ConditionScheduleMember member in m_lstMembers)
            {
                lstGuid.Add(member.ID);
            }

            Groupings.RemoveInvalidGroups(lstGuid);
            int i = 0;
            // i is declared outside the loop so that, once the loop ends, it equals Count - 1 and
            // the block below handles the last member.
            for (i = 0; i < m_lstMembers.Count - 1; i++)
            {
                mapping.Add(m_lstMembers[i].ID, m_lstMembers[i]);
                var cStart = Groupings.GetNumberOfStartingGroupingsByGuid(m_lstMembers[i].ID);
                var cEnd = Groupings.GetNumberOfEndingGroupingsByGuid(m_lstMembers[i].ID);

                expr = expr + new string('(', cStart) + m_lstMembers[i].ID.ToString() + new string(')', cEnd) + " " + m_lstMembers[i].DecisionType.ToString() + " ";
            }
            if (m_lstMembers.Count > 0)
            {
                // Here i is the index of the last member; with a single member the loop never
                // runs, and i stays 0.
                mapping.Add(m_lstMembers[i].ID, m_lstMembers[i]);
                var cStart = Groupings.GetNumberOfStartingGroupingsByGuid(m_lstMembers[i].ID);
                var cEnd = Groupings.GetNumberOfEndingGroupingsByGuid(m_lstMembers[i].ID);

                expr = expr + new string('(', cStart) + m_lstMembers[i].ID.ToString() + new string(')', cEnd);
            }
        }

        #endregion

        #region IGroupByGuid<ConditionScheduleMember,DecisionType<CombinationOperator>> Members

        /// <summary>
        /// Explicit interface implementation that exposes the same live member list to the grouping
        /// helpers.
        /// </summary>
        IList<ConditionScheduleMember> jaltaRen.Configuration.BusinessObjects.IGroupByGuid<ConditionScheduleMember, CombinationOperator>.Members
        {
            get { return this.Members; }
        }

		#endregion

        /// <summary>
        /// Display the expression tree for this conditionschedule.
        /// </summary>
        /// <returns>String representation of expression tree</returns>
		public override string ToString()
		{
            return jaltaRen.Configuration.BusinessObjects.GuidGroupingHelper.Get_Grouping_Expression<ConditionScheduleMember, CombinationOperator>(
                  (member) => { return member.GetConditionAsExpression(); },
                  (memberJoin) => { return " " + memberJoin.DecisionType.ToString() + " "; }
                  , this
            );
		}

		/// <summary>
		/// This overload is not supported; callers must use the overload that takes the media
		/// record.
		/// </summary>
		public override bool Evaluate(NativeActivityContext context, params object[] parameters)
        {
            throw new NotSupportedException();
        }

		/// <summary>
		/// Compares meaning rather than identity: AreEquivalent is given a comparer that matches
		/// members by type and by the data of that type, ignoring IDs and names.
		/// </summary>
		public override bool Equals(ICondition other)
		{
            if (other is ConditionSchedule)
            {
                return AreEquivalent<ConditionScheduleMember, CombinationOperator>(this, other as ConditionSchedule,
                    (a,b)=>
                    {
                        
	                   if (a.ScheduleMemberType == b.ScheduleMemberType )
                       {
                            switch (a.ScheduleMemberType)
                            {
                                case ScheduleConditionType.Date:
                                    if (a.StartDate == b.StartDate && a.EndDate == b.EndDate)
                                    {
                                        return true;
                                    }
                                    break;

                                case ScheduleConditionType.DOW:
                                    // The day lists match regardless of order. For example, {Mon,
                                    // Tue} against {Tue, Mon}: the union has 2 items, which equals
                                    // both counts, so they are equal.
                                    if (a.DaysOfWeek.Union(b.DaysOfWeek).Count() == a.DaysOfWeek.Count && a.DaysOfWeek.Count == b.DaysOfWeek.Count)
                                    {
                                        return true;
                                    }
                                    break;
                                case ScheduleConditionType.Holiday:
                                    if (a.HolidayID == b.HolidayID)
                                    {
                                        return true;
                                    }
                                    break;

                                case ScheduleConditionType.Schedule:
                                    if (a.BusinessScheduleID == b.BusinessScheduleID)
                                    {
                                        return true;
                                    }
                                    break;

                                case ScheduleConditionType.Time:
                                    if (a.StartTime == b.StartTime && a.EndTime == b.EndTime)
                                    {
                                        return true;
                                    }
                                    break;
                            }
                       }
                       // A type mismatch, a type that is not listed, or differing data all make
                       // the pair unequal.
                       return false;
                    }
                    
                    );
            }
            else
            {
                return false;
            }
		}
    }
}
