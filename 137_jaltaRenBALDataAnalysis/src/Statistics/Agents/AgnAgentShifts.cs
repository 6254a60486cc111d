/*
 * Builds an agent's shift bookkeeping: the regular and presence shift lists, two interval managers
 * with the second tagged Presence, and the day totals. The day totals start at the agent's current
 * ACD time when the agent is logged in, else at DateTime.MinValue, and the same object is exposed
 * as AgnShiftDayTotals and as the base ShiftDayTotals. CreditConversation feeds only the day
 * totals. New presence shifts are appended to PresenceShifts, while a new current shift is not
 * added to Shifts here.
 */
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    public class AgnAgentShifts : AgentShifts
    {
		/// <summary>
		/// Gets or sets the day totals for all the shifts.
		/// </summary>
		public AgnAgentShiftDayTotals AgnShiftDayTotals { get; private set; }

        #region Constructor

        public AgnAgentShifts(ConvAgent agent)
            : base(agent)
		{
            Shifts = new List<AgentShift>();
            PresenceShifts = new List<AgentShift>();
            ShiftIntervalData = new ConvAgentShiftIntervalDataMgr(agent);
            PresenceShiftIntervalData = new ConvAgentShiftIntervalDataMgr(agent)
            {
                ReportingType = AgentShift.ShiftReportingType.Presence
            };
            // Agent is the ConvAgent cast of the base agent, so the base constructor must already
            // have stored it.
            if (Agent.IsLoggedIn(Agent.ACDTimeByMediaUsingAssocExtn))
            {
                AgnShiftDayTotals = new AgnAgentShiftDayTotals(Agent.ACDTimeByMediaUsingAssocExtn, this);
            }
            else
            {
                AgnShiftDayTotals = new AgnAgentShiftDayTotals(System.DateTime.MinValue, this);
            }
            ShiftDayTotals = AgnShiftDayTotals;
		}

        #endregion Constructor

        #region Public Methods

        public void CreditConversation(ConvMetadata convMetadata)
        {
            AgnShiftDayTotals.CreditConversation( convMetadata );
        }

        protected override void CreateNewPresenceShift(System.DateTime time)
        {
            CurrentPresenceShift = new AgnAgentPresenceShift(time, this);
            PresenceShifts.Add(CurrentPresenceShift);
        }

        protected override void CreateNewCurrentShift(System.DateTime time)
        {
            CurrentShift = new AgnAgentShift(time, this);
        }


        #region Property Accessors

        /// <summary>
        /// The as cast returns null when the base agent is not a ConvAgent.
        /// </summary>
        public ConvAgent Agent { get { return base.Agent as ConvAgent; } }

        #endregion

        #endregion Custom methods

    }
}
