using System;
using jaltaRen.Framework.Common;
using System.ComponentModel;

 
namespace jaltaRen.Realtime
{
    /// <summary>
    /// Container class for all real-time queue data.
    /// Should only be used for serialization.
    /// </summary>
    public class QueueStateData : BaseStateData
    {
        #region Member Vars
        private QueueNowData m_qNowData;
        private QueueTotalsData m_qTotalsData;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the QueueStateData class.
        /// </summary>
        public QueueStateData(Guid pKey):base(pKey,StateDataType.QueueState)
        {
            m_qNowData = new QueueNowData(pKey);
            m_qTotalsData = new QueueTotalsData(pKey);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Retrieves the queue's present statistics.
        /// </summary>
        public QueueNowData NowData
        {
            get { return m_qNowData; }
            set { m_qNowData = value; }
        }

        /// <summary>
        /// Retrieves the queue's static statistics.
        /// </summary>
        public QueueTotalsData TotalsData
        {
            get { return m_qTotalsData; }
            set { m_qTotalsData = value; }
        }

        /// <summary>
        /// Retrieves the number of agents available for the queue.
        /// </summary>
        public short AvailableAgents
        {
            get { return m_qNowData.AvailableAgents; }
            set { m_qNowData.AvailableAgents = value; }
        }

        /// <summary>
        /// Retrieves the number of agents processing an ACD call.
        /// </summary>
        public short ACD
        {
            get { return m_qNowData.ACD; }
            set { m_qNowData.ACD = value; }
        }

        /// <summary>
        /// Retrieves the number of calls waiting in the queue.
        /// </summary>
        public short CW
        {
            get { return m_qNowData.CW; }
            set { m_qNowData.CW = value; }
        }

        /// <summary>
        /// Retrieves the number of agents idle.
        /// </summary>
        public short Idle
        {
            get { return m_qNowData.Idle; }
            set { m_qNowData.Idle = value; }
        }

        /// <summary>
        /// Retrieves the amount of time the longest call has waited.
        /// </summary>
        public TimeSpan LW
        {
            get { return TimeSpan.FromSeconds(m_qNowData.LW); }
            set { m_qNowData.LW = checked((int)value.TotalSeconds); }
        }

        /// <summary>
        /// Retrieves the number of agents processing a non ACD call.
        /// </summary>
        public short NonACD
        {
            get { return m_qNowData.NonACD; }
            set { m_qNowData.NonACD = value; }
        }

        public short Out
        {
            get { return m_qNowData.Out; }
            set { m_qNowData.Out = value; }
        }

        /// <summary>
        /// Retrieves whether the queue is in or out and what state it is in.
        /// </summary>
        public sbyte State
        {
            get { return m_qNowData.State; }
            set { m_qNowData.State = value; }
        }

        /// <summary>
        /// Retrieves the number of agents who are unavailable.
        /// </summary>
        public short Unavailable
        {
            get { return m_qNowData.Unavailable; }
            set { m_qNowData.Unavailable = value; }
        }

        /// <summary>
        /// retrieves the total number of calls abandoned.
        /// </summary>
        public int AbandonedCalls
        {
            get { return m_qTotalsData.AbandonedCalls; }
            set { m_qTotalsData.AbandonedCalls = value; }
        }

        /// <summary>
        /// Retrieves the number of calls answered.
        /// </summary>
        public int AnsweredCalls
        {
            get { return m_qTotalsData.AnsweredCalls; }
            set { m_qTotalsData.AnsweredCalls = value; }
        }

        /// <summary>
        /// Retrieves % of calls answered by group 1.
        /// </summary>
        public sbyte AnsweredByGroup1
        {
            get { return m_qTotalsData.AnsweredByGroup1; }
            set { m_qTotalsData.AnsweredByGroup1 = value; }
        }

        /// <summary>
        /// Retrieves % of calls answered by group 2.
        /// </summary>
        public sbyte AnsweredByGroup2
        {
            get { return m_qTotalsData.AnsweredByGroup2; }
            set { m_qTotalsData.AnsweredByGroup2 = value; }
        }

        /// <summary>
        /// Retrieves % of calls answered by group 3.
        /// </summary>
        public sbyte AnsweredByGroup3
        {
            get { return m_qTotalsData.AnsweredByGroup3; }
            set { m_qTotalsData.AnsweredByGroup3 = value; }
        }

        /// <summary>
        /// Retrieves % of calls answered by group 4.
        /// </summary>
        public sbyte AnsweredByGroup4
        {
            get { return m_qTotalsData.AnsweredByGroup4; }
            set { m_qTotalsData.AnsweredByGroup4 = value; }
        }

        /// <summary>
        /// Retrieves % of calls answered.
        /// </summary>
        public sbyte AnsweredPercentage
        {
            get { return m_qTotalsData.AnsweredPercentage; }
            set { m_qTotalsData.AnsweredPercentage = value; }
        }

        /// <summary>
        /// Retrieves the average talk time for answered calls.
        /// </summary>
        public TimeSpan AverageTalkTime
        {
            get { return m_qTotalsData.AverageTalkTime; }
            set { m_qTotalsData.AverageTalkTime = value; }
        }

        /// <summary>
        /// Retrieves the average time to abandon.
        /// </summary>
        public TimeSpan AverageTimeToAbandon
        {
            get { return m_qTotalsData.AverageTimeToAbandon; }
            set { m_qTotalsData.AverageTimeToAbandon = value; }
        }

        /// <summary>
        /// Retrieves average time to answer.
        /// </summary>
        public TimeSpan AverageTimeToAnswer
        {
            get { return m_qTotalsData.AverageTimeToAnswer; }
            set { m_qTotalsData.AverageTimeToAnswer = value; }
        }

        /// <summary>
        /// Retrieves the number of current unavailable agents.
        /// </summary>
        public short CurrentUnavailable
        {
            get { return m_qTotalsData.CurrentUnavailable; }
            set { m_qTotalsData.CurrentUnavailable = value; }
        }

        /// <summary>
        /// Retrieves the number of calls interflowed.
        /// </summary>
        public int InterFlowedCalls
        {
            get { return m_qTotalsData.InterFlowedCalls; }
            set { m_qTotalsData.InterFlowedCalls = value; }
        }

        /// <summary>
        /// Retrieves the number of calls requeued.
        /// </summary>
        public int RequeudedCalls
        {
            get { return m_qTotalsData.RequeudedCalls; }
            set { m_qTotalsData.RequeudedCalls = value; }
        }

        /// <summary>
        /// Retrieves the service percentage of the queue.
        /// </summary>
        public sbyte ServicePercentage
        {
            get { return m_qTotalsData.ServicePercentage; }
            set { m_qTotalsData.ServicePercentage = value; }
        }

        /// <summary>
        /// Retrieves the total talk time.
        /// </summary>
        public TimeSpan TotalTalk
        {
            get { return m_qTotalsData.TotalTalk; }
            set { m_qTotalsData.TotalTalk = value; }
        }

        /// <summary>
        /// Retrieves the number of agents unavailable.
        /// </summary>
        public short TotalUnavailable
        {
            get { return m_qTotalsData.TotalUnavailable; }
            set { m_qTotalsData.TotalUnavailable = value; }
        }

        /// <summary>
        /// Retrieves the total number of calls offered for the last hour.
        /// </summary>
        public short LastHourOffered
        {
            get { return m_qTotalsData.LastHourOffered; }
            set { m_qTotalsData.LastHourOffered = value; }
        }

        /// <summary>
        /// Retrieves the average time to answer for the last hour.
        /// </summary>
        public TimeSpan LastHourTimeToAnswer
        {
            get { return m_qTotalsData.LastHourTimeToAnswer; }
            set { m_qTotalsData.LastHourTimeToAnswer = value; }
        }

        /// <summary>
        /// Retrieves the % of calls answered for the last hour.
        /// </summary>
        public sbyte LastHourAnsweredPercentage
        {
            get { return m_qTotalsData.LastHourAnsweredPercentage; }
            set { m_qTotalsData.LastHourAnsweredPercentage = value; }
        }

        /// <summary>
        /// Retrieves the service factor for the last hour.
        /// </summary>
        public short LastHourTSF
        {
            get { return m_qTotalsData.LastHourTSF; }
            set { m_qTotalsData.LastHourTSF = value; }
        }

        /// <summary>
        /// Retrieves the number of calls answered in the last hour.
        /// </summary>
        public short LastHourAnsweredCalls
        {
            get { return m_qTotalsData.LastHourAnsweredCalls; }
            set { m_qTotalsData.LastHourAnsweredCalls = value; }
        }

        /// <summary>
        /// Retrieves the number of calls abandoned in the last hour.
        /// </summary>
        public short LastHourAbandoned
        {
            get { return m_qTotalsData.LastHourAbandoned; }
            set { m_qTotalsData.LastHourAbandoned = value; }
        }

        /// <summary>
        /// Retrieves the number of calls interflowed in the last hour.
        /// </summary>
        public short LastHourInterFlowed
        {
            get { return m_qTotalsData.LastHourInterFlowed; }
            set { m_qTotalsData.LastHourInterFlowed = value; }
        }

        /// <summary>
        /// Retrieves the number of calls unavailable in the last hour.
        /// </summary>
        public short LastHourUnavailable
        {
            get { return m_qTotalsData.LastHourUnavailable; }
            set { m_qTotalsData.LastHourUnavailable = value; }
        }

        /// <summary>
        /// Retrieves the average call talk time in the last hour.
        /// </summary>
        public TimeSpan LastHourTalkTime
        {
            get { return TimeSpan.FromSeconds(m_qTotalsData.LastHourTalkTime); }
            set { m_qTotalsData.LastHourTalkTime = checked((short)value.TotalSeconds); }
        }


        /// <summary>
        /// Retrieves the total number of calls offered for the last fifteen minutes.
        /// </summary>
        public short Last15MinutesOffered
        {
            get { return m_qTotalsData.Last15MinutesOffered; }
            set { m_qTotalsData.Last15MinutesOffered = value; }
        }

        /// <summary>
        /// Retrieves the average time to answer for the last fifteen minutes.
        /// </summary>
        public TimeSpan Last15MinutesTimeToAnswer
        {
            get { return m_qTotalsData.Last15MinutesTimeToAnswer; }
            set { m_qTotalsData.Last15MinutesTimeToAnswer = value; }
        }

        /// <summary>
        /// Retrieves the % of calls answered for the last fifteen minutes.
        /// </summary>
        public sbyte Last15MinutesAnseredPerentage
        {
            get { return m_qTotalsData.Last15MinutesAnseredPerentage; }
            set { m_qTotalsData.Last15MinutesAnseredPerentage = value; }
        }

        /// <summary>
        /// Retrieves the service factor for the last fifteen minutes.
        /// </summary>
        public short Last15MinutesTSF
        {
            get { return m_qTotalsData.Last15MinutesTSF; }
            set { m_qTotalsData.Last15MinutesTSF = value; }
        }

        /// <summary>
        /// Retrieves the number of calls answered in the last fifteen minutes.
        /// </summary>
        public short Last15MinutesAnswered
        {
            get { return m_qTotalsData.Last15MinutesAnswered; }
            set { m_qTotalsData.Last15MinutesAnswered = value; }
        }

        /// <summary>
        /// Retrieves the number of calls abandoned in the last fifteen minutes.
        /// </summary>
        public short Last15MinutesAbandoned
        {
            get { return m_qTotalsData.Last15MinutesAbandoned; }
            set { m_qTotalsData.Last15MinutesAbandoned = value; }
        }

        /// <summary>
        /// Retrieves the number of calls interflowed in the last fifteen minutes.
        /// </summary>
        public short Last15MinutesInterFlowed
        {
            get { return m_qTotalsData.Last15MinutesInterFlowed; }
            set { m_qTotalsData.Last15MinutesInterFlowed = value; }
        }

        /// <summary>
        /// Retrieves the number of calls unavailable in the last fifteen minutes.
        /// </summary>
        public short Last15MinutesUnavailable
        {
            get { return m_qTotalsData.Last15MinutesUnavailable; }
            set { m_qTotalsData.Last15MinutesUnavailable = value; }
        }

        /// <summary>
        /// Retrieves the average call talk time in the last fifteen minutes.
        /// </summary>
        public TimeSpan Last15MinutesTalkTime
        {
            get { return TimeSpan.FromSeconds(Convert.ToDouble(m_qTotalsData.Last15MinutesTalkTime)); }
            set { m_qTotalsData.Last15MinutesTalkTime = checked((short)value.TotalSeconds); }
        }

        /// <summary>
        /// Retrieves the % of calls abandonned.
        /// </summary>
        public sbyte TotalAbandonedPercentage
        {
            get { return m_qTotalsData.TotalAbandonedPercentage; }
            set { m_qTotalsData.TotalAbandonedPercentage = value; }
        }

        /// <summary>
        /// Retrieves the % of calls abandonned in the last hour.
        /// </summary>
        public sbyte LastHourAbandonedPercentage
        {
            get { return m_qTotalsData.LastHourAbandonedPercentage; }
            set { m_qTotalsData.LastHourAbandonedPercentage = value; }
        }


        /// <summary>
        /// Retrieves the % of calls abandonned in the last fifteen minutes.
        /// </summary>
        public sbyte Last15MinutesAbandonedPercentage
        {
            get { return m_qTotalsData.Last15MinutesAbandonedPercentage; }
            set { m_qTotalsData.Last15MinutesAbandonedPercentage = value; }
        }
        #endregion
    }
}
