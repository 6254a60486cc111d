using System;
 
namespace jaltaRen.Realtime
{
    /// <summary>
    /// Class used to store and serialize realtime queue information which 
    /// does not change often.
    /// </summary>
    public class QueueTotalsData : BaseStateData
    {
        #region Constructors
        /// <summary>
        /// Initializes an new instance of the QueueTotalsData class.
        /// </summary>
        public QueueTotalsData(Guid pKey):base(pKey,StateDataType.QueueTotal)
        {

        }
        #endregion

        #region Properties

        /// <summary>
        /// Retrieves the total number of calls abandoned.
        /// </summary>
        public int AbandonedCalls
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the number of calls answered.
        /// </summary>
        public int AnsweredCalls
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves % of calls answered by group 1.
        /// </summary>
        public sbyte AnsweredByGroup1
        {
            get;
            set;
        }

        public TimeSpan LastHourAvgTimeToAnswer
        {
            get;
            set;
        }

        public TimeSpan Last15MinutesAvgTimeToAnswer
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves % of calls answered by group 2.
        /// </summary>
        public sbyte AnsweredByGroup2
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves % of calls answered by group 3.
        /// </summary>
        public sbyte AnsweredByGroup3
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves % of calls answered by group 4.
        /// </summary>
        public sbyte AnsweredByGroup4
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves % of calls answered.
        /// </summary>
        public sbyte AnsweredPercentage
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the average talk time for answered calls.
        /// </summary>
        public TimeSpan AverageTalkTime
        {
            get;
            set;
        }

        public TimeSpan TotalMakeBusy
        {
            get;
            set;
        }

        public TimeSpan TotalWorktimer
        {
            get;
            set;
        }

        public TimeSpan TotalOccupancy
        {
            get;
            set;
        }

        public short AnsweredByGroup1Count
        {
            get;
            set;
        }

        public short AnsweredByGroup2Count
        {
            get;
            set;
        }

        public short AnsweredByGroup3Count
        {
            get;
            set;
        }

        public short AnsweredByGroup4Count
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the total of time to answer for answered calls.
        /// </summary>
        public TimeSpan TotalTTAns
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the total time to abandon for all calls abandonned.
        /// </summary>
        public TimeSpan TotalTTAbd
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves that number of calls answered that were internal ACD calls.
        /// </summary>
        public short InternalACDCount
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the talk time for calls answered that were internal ACD calls.
        /// </summary>
        public TimeSpan InternalACDDuration
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves that number of calls answered that were external ACD calls.
        /// </summary>
        public short ExternalACDCount
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the talk time for calls answered that were external ACD calls.
        /// </summary>
        public TimeSpan ExternalACDDuration
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the count of calls answered that offered service levels.
        /// </summary>
        public short ServiceCount
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the average time to abandon.
        /// </summary>
        public TimeSpan AverageTimeToAbandon
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves average time to answer.
        /// </summary>
        public TimeSpan AverageTimeToAnswer
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the number of current unavailable agents.
        /// </summary>
        public short CurrentUnavailable
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the number of calls interflowed.
        /// </summary>
        public int InterFlowedCalls
        {
            get;
            set;
        }

        public int DialOutOfQueueCalls
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the number of calls requeued.
        /// </summary>
        public int RequeudedCalls
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the service percentage of the queue.
        /// </summary>
        public sbyte ServicePercentage
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the total talk time.
        /// </summary>
        public TimeSpan TotalTalk
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the number of agents unavailable.
        /// </summary>
        public short TotalUnavailable
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the total number of calls offered for the last hour.
        /// </summary>
        public short LastHourOffered
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the average time to answer for the last hour.
        /// </summary>
        public TimeSpan LastHourTimeToAnswer
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the % of calls answered for the last hour.
        /// </summary>
        public sbyte LastHourAnsweredPercentage
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the service factor for the last hour.
        /// </summary>
        public short LastHourTSF
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the number of calls answered in the last hour.
        /// </summary>
        public short LastHourAnsweredCalls
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the number of calls abandoned in the last hour.
        /// </summary>
        public short LastHourAbandoned
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the number of calls interflowed in the last hour.
        /// </summary>
        public short LastHourInterFlowed
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the number of calls unavailable in the last hour.
        /// </summary>
        public short LastHourUnavailable
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the average call talk time in the last hour.
        /// </summary>
        public short LastHourTalkTime
        {
            get;
            set;
        }

        public short LastHourInternalACDCount
        {
            get;
            set;
        }

        public TimeSpan LastHourInternalACDDuration
        {
            get;
            set;
        }

        public short LastHourExternalACDCount
        {
            get;
            set;
        }

        public TimeSpan LastHourExternalACDDuration
        {
            get;
            set;
        }

        public short LastHourServiceCount
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the total number of calls offered for the last fifteen minutes.
        /// </summary>
        public short Last15MinutesOffered
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the average time to answer for the last fifteen minutes.
        /// </summary>
        public TimeSpan Last15MinutesTimeToAnswer
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the % of calls answered for the last fifteen minutes.
        /// </summary>
        public sbyte Last15MinutesAnseredPerentage
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the service factor for the last fifteen minutes.
        /// </summary>
        public short Last15MinutesTSF
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the number of calls answered in the last fifteen minutes.
        /// </summary>
        public short Last15MinutesAnswered
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the number of calls abandoned in the last fifteen minutes.
        /// </summary>
        public short Last15MinutesAbandoned
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the number of calls interflowed in the last fifteen minutes.
        /// </summary>
        public short Last15MinutesInterFlowed
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the number of calls unavailable in the last fifteen minutes.
        /// </summary>
        public short Last15MinutesUnavailable
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the average call talk time in the last fifteen minutes.
        /// </summary>
        public short Last15MinutesTalkTime
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the % of calls abandonned.
        /// </summary>
        public sbyte TotalAbandonedPercentage
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the % of calls abandonned in the last hour.
        /// </summary>
        public sbyte LastHourAbandonedPercentage
        {
            get;
            set;
        }


        /// <summary>
        /// Retrieves the % of calls abandonned in the last fifteen minutes.
        /// </summary>
        public sbyte Last15MinutesAbandonedPercentage
        {
            get;
            set;
        }

        public short Last15MinutesInternalACDCount
        {
            get;
            set;
        }

        public TimeSpan Last15MinutesInternalACDDuration
        {
            get;
            set;
        }

        public short Last15MinutesExternalACDCount
        {
            get;
            set;
        }

        public TimeSpan Last15MinutesExternalACDDuration
        {
            get;
            set;
        }

        public short Last15MinutesServiceCount
        {
            get;
            set;
        }
        #endregion
    }
}
