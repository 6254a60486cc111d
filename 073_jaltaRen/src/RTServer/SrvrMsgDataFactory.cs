/*
 * Turns analysis-layer statistics objects (IData) into the realtime state-data objects that the
 * server sends to clients. CreateDeviceStateData builds a new state object by switching on
 * data.Type, and on the requested SrvrMsgType for extension and employee data. It then hands the
 * object to a private Update* method. UpdateDeviceStateData refreshes an existing object through
 * the same Update* methods, so both paths produce the same field mapping. Each Update* method
 * casts the input to a concrete statistics type, narrows counts to short or sbyte, and turns
 * second totals into TimeSpan. The employee update also writes recall bookkeeping back into the
 * shared agent objects, so updates for the same agent must arrive in event order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.IVR;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using jaltaRen.RTStream;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;
using BaseStateData = jaltaRen.Realtime.BaseStateData;
using Device = jaltaRen.BAL.DataAnalysis.Devices.Device;
using Employee = jaltaRen.BAL.DataAnalysis.Devices.Employee;
using Extn = jaltaRen.BAL.DataAnalysis.Devices.Extn;
using ExtensionStateData = jaltaRen.Realtime.ExtensionStateData;
using PresenceData = jaltaRen.Realtime.PresenceData;
using PresenceDataItem = jaltaRen.Realtime.PresenceDataItem;
using QueueNowData = jaltaRen.Realtime.QueueNowData;
using QueueTotalsData = jaltaRen.Realtime.QueueTotalsData;
using jaltaRen.BAL.DataAnalysis.ConcurrentAgents;
using jaltaRen.Realtime;
using StatisticsActualEventAdherenceData = jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee.StatisticsActualEventAdherenceData;
using StatisticsEmployeeAdherenceData = jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee.StatisticsEmployeeAdherenceData;

namespace jaltaRen.RTServer
{
    public partial class SrvrMsgDataFactory
    {
        /// <summary>
        /// The private constructor blocks instantiation, so callers only reach this class through
        /// its static methods.
        /// </summary>
        private SrvrMsgDataFactory()
        {
        }

        /// <summary>
        /// Chooses the concrete state type from data.Type and fills it through the matching Update*
        /// method. For ExtensionNow and EmployeeNow the message type chooses between two shapes,
        /// and any other message type leaves the result null. A data type that is not listed gets a
        /// bare Base-typed object instead of an exception, unlike UpdateDeviceStateData. version is
        /// used only for the visual queue delta.
        /// </summary>
        public static BaseStateData CreateDeviceStateData(Guid devicePkey, IData data, SrvrMsgType type, int version = 0)
        {
            // This stays null only in the ExtensionNow and EmployeeNow cases when type matches
            // neither expected message type, so callers must allow a null return.
            BaseStateData stateData = null;
            switch (data.Type)
            {
                case DataTypes.QueueNow:
                    stateData = new QueueNowData(devicePkey);
                    UpdateQueueNowData(data, (QueueNowData)stateData);
                    break;
                case DataTypes.QueueInterval:
                    // The period start and end are both DateTime.MinValue here, and
                    // UpdateQueueByPeriodData does not set them.
                    stateData = new QueueByPeriodStateData(devicePkey, DateTime.MinValue, DateTime.MinValue);
                    UpdateQueueByPeriodData(data, (QueueByPeriodStateData)stateData);
                    break;
                case DataTypes.QueueGroupInterval:
                    // As with the queue interval, the group period bounds start at
                    // DateTime.MinValue and the update method does not change them.
                    stateData = new QueueGroupByPeriodStateData(devicePkey, DateTime.MinValue, DateTime.MinValue);
                    UpdateQueueGroupByPeriodData(data, (QueueGroupByPeriodStateData)stateData);
                    break;
                case DataTypes.QueueTotal:
                    stateData = new QueueTotalsData(devicePkey);
                    UpdateQueueTotalData(data, (QueueTotalsData)stateData);
                    break;
                case DataTypes.AgentNow:
                    stateData = new AgentStateData(devicePkey);
                    UpdateAgentStateData(data, (AgentStateData)stateData);
                    break;
                case DataTypes.AgentShift:
                    stateData = new AgentShiftData(devicePkey);
                    UpdateAgentShiftData(data, (AgentShiftData)stateData);
                    break;
                case DataTypes.ExtensionNow:
                    // ExtensionNow data feeds two message kinds: a costed-statistics view
                    // (ExtensionNowData) and a live-state view (ExtensionStateData).
                    if (type == SrvrMsgType.ExtensionNowData)
                    {
                        stateData = new ExtensionNowData(devicePkey);
                        UpdateExtensionNowData(data, (ExtensionNowData)stateData);
                    }
                    else if (type == SrvrMsgType.ExtensionStateData)
                    {
                        stateData = new ExtensionStateData(devicePkey);
                        UpdateExtnStateData(data, (ExtensionStateData)stateData);
                    }
                    break;
                case DataTypes.EmployeeNow:
                    {
                        // EmployeeNow data either becomes one employee state, or a multimedia
                        // wrapper that holds one AgentStateData for each agent in the delta.
                        if (type == SrvrMsgType.EmployeeStateData)
                        {
                            stateData = new EmployeeStateData(devicePkey);
                            UpdateEmployeeStateData(data, (EmployeeStateData)stateData);
                        }
                        else if (type == SrvrMsgType.EmployeeMultiMediaStateData)
                        {
                            stateData = new EmployeeMultiMediaStateData(devicePkey);
                            UpdateEmployeeMultimediaStateData(data, (EmployeeMultiMediaStateData)stateData);
                        }
                    }
                    break;
                case DataTypes.AgentGroupTotals:
                    stateData = new AgentGroupData(devicePkey);
                    UpdateAgentGroupData(data, (AgentGroupData)stateData);
                    break;
                case DataTypes.VisualQueue:
                    // Version is stamped only at creation. UpdateDeviceStateData never changes it
                    // on an existing visual queue object.
                    stateData = new VisualQueueDeltaData(devicePkey, null) { Version = version };
                    UpdateVisualQueueData(data, (VisualQueueDeltaData)stateData);
                    break;
                case DataTypes.AgentByGroupPresence:
                    // The object starts as an InitialBatch with no items. UpdateAgentPresenceData
                    // replaces Action and Items only when it finds a delta, so a non-costed
                    // extension leaves these starting values in place.
                    stateData = new PresenceData(devicePkey, PresenceActionTypes.InitialBatch, null);
                    UpdateAgentPresenceData(data, (PresenceData)stateData);
                    break;
                case DataTypes.EmployeeAdherence:
                    stateData = new EmployeeAdherenceData(devicePkey);
                    UpdateEmployeeAdherenceData(data, (EmployeeAdherenceData)stateData);
                    break;
                case DataTypes.ActualEvent:
                    stateData = new ActualEventAdherenceDeltaData(devicePkey, 0, null);
                    UpdateActualEventAdherenceData(data, (ActualEventAdherenceDeltaData)stateData);
                    break;
                case DataTypes.OutOfAdherence:
                    stateData = new OutOfAdherenceDeltaData(devicePkey, null);
                    UpdateOutOfAdherenceData(data, (OutOfAdherenceDeltaData)stateData);
                    break;
                case DataTypes.AgentInbox:
                    stateData = new AgentInboxData(devicePkey, null);
                    UpdateAgentInboxData(data, (AgentInboxData)stateData);
                    break;
                case DataTypes.EmployeeShiftDayTotals:
                    stateData = new EmployeeShiftDay(devicePkey);
                    UpdateEmployeeShiftDayData(data, (EmployeeShiftDay)stateData);
                    break;
                case DataTypes.IVRSate:
                    stateData = new IVRStateData(devicePkey);
                    UpdateIVRStateData(data, (IVRStateData)stateData);
                    break;
                case DataTypes.ConcurrentAgentsDataType:
                    // This object is keyed by Guid.Empty whatever devicePkey is passed, so every
                    // concurrent-agent message has the same key.
                    stateData = new ConcurrentAgentStateData(Guid.Empty);
                    UpdateConcurrentAgentData(data, (ConcurrentAgentStateData)stateData);
                    break;
                default:
                    // Unrecognised data types get an empty placeholder keyed by the device, so the
                    // caller still receives an object.
                    stateData = new BaseStateData(devicePkey, StateDataType.Base);
                    break;
            }
            return stateData;
        }

        /// <summary>
        /// Refreshes cData in place from data. cData must be the concrete type that
        /// CreateDeviceStateData would build for the same data.Type and message type, otherwise the
        /// direct cast throws InvalidCastException. For ExtensionNow or EmployeeNow with any other
        /// message type nothing is changed, and an unrecognised data type throws
        /// ApplicationException.
        /// </summary>
        public static void UpdateDeviceStateData(IData data, BaseStateData cData, SrvrMsgType type)
        {
            switch (data.Type)
            {
                case DataTypes.QueueNow:
                    UpdateQueueNowData(data, (QueueNowData)cData);
                    break;
                case DataTypes.QueueInterval:
                    UpdateQueueByPeriodData(data, (QueueByPeriodStateData)cData);
                    break;
                case DataTypes.QueueGroupInterval:
                    UpdateQueueGroupByPeriodData(data, (QueueGroupByPeriodStateData)cData);
                    break;
                case DataTypes.QueueTotal:
                    UpdateQueueTotalData(data, (QueueTotalsData)cData);
                    break;
                case DataTypes.AgentNow:
                    UpdateAgentStateData(data, (AgentStateData)cData);
                    break;
                case DataTypes.AgentShift:
                    UpdateAgentShiftData(data, (AgentShiftData)cData);
                    break;
                case DataTypes.ExtensionNow:
                    // The order of the two checks here is the reverse of CreateDeviceStateData,
                    // but each message type still reaches its own update method, so the result is
                    // the same.
                    if (type == SrvrMsgType.ExtensionStateData)
                    {
                        UpdateExtnStateData(data, (ExtensionStateData)cData);
                    }
                    else if (type == SrvrMsgType.ExtensionNowData)
                    {
                        UpdateExtensionNowData(data, (ExtensionNowData)cData);
                    }
                    break;
                case DataTypes.EmployeeNow:
                    if (type == SrvrMsgType.EmployeeStateData)
                    {
                        UpdateEmployeeStateData(data, (EmployeeStateData)cData);
                    }
                    else if (type == SrvrMsgType.EmployeeMultiMediaStateData)
                    {
                        UpdateEmployeeMultimediaStateData(data, (EmployeeMultiMediaStateData)cData);
                    }
                    break;
                case DataTypes.AgentGroupTotals:
                    UpdateAgentGroupData(data, (AgentGroupData)cData);
                    break;
                case DataTypes.VisualQueue:
                    UpdateVisualQueueData(data, (VisualQueueDeltaData)cData);
                    break;
                case DataTypes.AgentByGroupPresence:
                    UpdateAgentPresenceData(data, (PresenceData)cData);
                    break;
                case DataTypes.EmployeeAdherence:
                    UpdateEmployeeAdherenceData(data, (EmployeeAdherenceData)cData);
                    break;
                case DataTypes.ActualEvent:
                    UpdateActualEventAdherenceData(data, (ActualEventAdherenceDeltaData)cData);
                    break;
                case DataTypes.OutOfAdherence:
                    UpdateOutOfAdherenceData(data, (OutOfAdherenceDeltaData)cData);
                    break;
                case DataTypes.AgentInbox:
                    UpdateAgentInboxData(data, (AgentInboxData)cData);
                    break;
                case DataTypes.EmployeeShiftDayTotals:
                    UpdateEmployeeShiftDayData(data, (EmployeeShiftDay)cData);
                    break;
                case DataTypes.IVRSate:
                    UpdateIVRStateData(data, (IVRStateData)cData);
                    break;
                case DataTypes.ConcurrentAgentsDataType:
                    UpdateConcurrentAgentData(data, (ConcurrentAgentStateData)cData);
                    break;
                default:
                    throw new ApplicationException("Unknown IData type");
            }
        }

        /// <summary>
        /// Copies the live queue snapshot. Collection sizes are narrowed to short. If the input is
        /// not StatsQueueNowData, cData keeps whatever it held before.
        /// </summary>
        private static void UpdateQueueNowData(IData data, QueueNowData cData)
        {
            var qData = data as StatsQueueNowData;
            if (qData == null)
            {
                return;
            }
            cData.AvailableAgents = (short)qData.DevicesAvailable.Count;
            cData.ACD = (short)qData.ACD.Count;
            cData.CW = (short)qData.CW;
            cData.Idle = (short)qData.Idle.Count;
            cData.LW = qData.LW;
            cData.NonACD = (short)qData.NonACD.Count;
            cData.Out = (short)qData.Outbound.Count;
            cData.Unavailable = qData.UnavailableCount;
            // State code: 0 = out of service, 3 = closed for business hours, 2 = treated as DND by
            // ShouldDNDQueue, 1 = open. Example: InService true, not closed for business hours,
            // IsClosed false, calls not allowed with no agents, and no devices available or
            // present gives 2.
            sbyte tempState = 0;
            if (qData.InService)
            {
                // The business-hours check comes before ShouldDNDQueue, so a queue that is closed
                // for business hours reports 3 even when it is also explicitly closed.
                tempState = (sbyte)(qData.IsClosedDueToBusinessHours ? 3 : ShouldDNDQueue(qData) ? 2 : 1);
            }
            cData.State = tempState;
            cData.LoggedOut = (short)qData.LoggedOut.Count;
            cData.PresentNotOnThisQueue = (short)qData.PresentNotOnThisQueue.Count;
            cData.Associated = (short)qData.Associated;
            cData.InService = qData.InService;
            // DND follows only the explicit IsClosed flag. State can therefore be 2 because of the
            // no-agent rule while DND is false.
            cData.DND = qData.IsClosed;
            cData.EstimatedWaitTime = qData.EstimatedWaitTime;
            cData.LWStartedTime = qData.LWStartedTime;
            cData.LWStartedTimeMediaServerId = qData.LWStartedTimeMediaServerId;
        }

        /// <summary>
        /// A queue counts as DND when it is explicitly closed. Otherwise it counts only when calls
        /// are not allowed without logged-in agents, and either nobody is available and nobody is
        /// present, or LoggedOut equals Associated. Example: Associated 5 and LoggedOut 5 gives
        /// true. Associated 0 and LoggedOut 0 also satisfies the equality.
        /// </summary>
        private static bool ShouldDNDQueue(StatsQueueNowData qData)
        {
            if (qData.IsClosed)
            {
                return true;
            }
            return !qData.AllowCallsToQueueWhenNoAgentsAreLoggedIn &&
                   ((qData.DevicesAvailable.Count == 0 && qData.DevicesPresent.Count == 0) ||
                    qData.LoggedOut.Count == qData.Associated);
        }

        /// <summary>
        /// Copies concurrent login counts, blocked counts, licence flags and alarm state one to
        /// one, with no conversion.
        /// </summary>
        private static void UpdateConcurrentAgentData(IData data, ConcurrentAgentStateData cData)
        {
            var caData = data as ConcurrentAgentsData;
            if (caData == null)
            {
                return;
            }
            cData.ActiveVoiceAgentLogins = caData.ActiveVoiceAgentLogins;
            cData.MaximumVoiceAgentLogins = caData.MaximumVoiceAgentLogins;
            cData.ActiveMultimediaAgentLogins = caData.ActiveMultimediaAgentLogins;
            cData.MaximumMultimediaAgentLogins = caData.MaximumMultimediaAgentLogins;

            cData.BlockedVoiceAgents = caData.BlockedVoiceAgents;
            cData.BlockedMultimediaAgents = caData.BlockedMultimediaAgents;
            cData.BlockedEmployeeCount = caData.BlockedEmployeeCount;

            cData.IsVoiceLicenseAvailable = caData.IsVoiceLicenseAvailable;
            cData.IsMultimediaLicenseAvailable = caData.IsMultimediaLicenseAvailable;
            cData.InVoiceAlarmState = caData.InVoiceAlarmState;
            cData.InMultimediaAlarmState = caData.InMultimediaAlarmState;

            cData.LastAlarmUpdate = caData.LastAlarmUpdate;
        }

        /// <summary>
        /// Builds one interval row for a queue. The multimedia check runs first, so an object that
        /// matches both types takes the MCC path. Inputs of any other type leave cData unchanged.
        /// Averages are written only when their divisor is positive. When cData is reused and a
        /// count drops to 0, the previous average stays in place.
        /// </summary>
        private static void UpdateQueueByPeriodData(IData data, QueueByPeriodStateData cData)
        {
            if (data is MCCQueueByPeriodData)
            {
                var qData = data as MCCQueueByPeriodData;
                if (qData == null)
                {
                    return;
                }
                // Interval is narrowed to sbyte and the counts to short, so the source values must
                // fit those ranges.
                cData.Interval = (sbyte)qData.Interval;
                cData.AnswerCount = (short)qData.Completed;
                cData.InterflowCount = (short)qData.InterflowCount;
                cData.RequeueCount = (short)qData.ReQueued;

                // The four values returned by GetAnswerPercentages go into the AnswerBy*Count
                // fields on this path. The call is skipped when nothing completed.
                if (qData.Completed > 0)
                {
                    int percentageAns1;
                    int percentageAns2;
                    int percentageAns3;
                    int percentageAns4;
                    qData.GetAnswerPercentages(out percentageAns1, out percentageAns2, out percentageAns3,
                                               out percentageAns4);
                    cData.AnswerBy1Count = (short)percentageAns1;
                    cData.AnswerBy2Count = (short)percentageAns2;
                    cData.AnswerBy3Count = (short)percentageAns3;
                    cData.AnswerBy4Count = (short)percentageAns4;
                }

                if (qData.Completed > 0)
                {
                    // The Completed guard avoids dividing by zero. The average time to answer is
                    // the total time to answer spread over completed contacts.
                    cData.AvgTTAnswer = TimeSpan.FromSeconds(qData.TotalTTAns / qData.Completed);
                }
                if (qData.InterflowCount > 0)
                {
                    cData.AvgTTInterflow = TimeSpan.FromSeconds(qData.InterflowedTotalDurationSecs / qData.InterflowCount);
                }
                // TotalTalk is always written, even when it is zero, unlike the averages that
                // follow.
                cData.TotalTalk = TimeSpan.FromSeconds(qData.CompletedDurationSecs);

                if (qData.Completed > 0)
                {
                    cData.AverageTalkTime = TimeSpan.FromSeconds(qData.CompletedDurationSecs / qData.Completed);
                }

                if (qData.Offered > 0)
                {
                    // Both figures are percentages of offered contacts. Example: ServiceCount 45
                    // and Offered 60 give (45*100)/60 = 75. Completed 54 of 60 gives 90 for
                    // AnswerPercentage.
                    cData.ServiceCount = (short)((qData.ServiceCount * 100) / qData.Offered);
                    cData.AnswerPercentage = (sbyte)((qData.Completed * 100) / qData.Offered);
                }

               
                // Only chat interval data has abandon totals. For other MCC data AbandonCount and
                // AvgTTAbandon are not touched on this path.
                var chatShiftData = qData as MCCChatQueueByPeriodData;
                if (chatShiftData != null)
                {
                    cData.AbandonCount = (short)chatShiftData.LongAbandons;
                    if (chatShiftData.LongAbandons > 0)
                    {
                        // Average time to abandon over long abandons only. Example:
                        // TotalTimeToAbandon 120 with 4 long abandons gives 30 seconds.
                        cData.AvgTTAbandon =
                            TimeSpan.FromSeconds(chatShiftData.TotalTimeToAbandon / chatShiftData.LongAbandons);
                    }
                }
                cData.IntervalTime = qData.IntervalTime;
                  
            }
            else if (data is QueueByPeriodData)
            {
                // Voice path. It stores the answer-by figures twice: the percentages go into
                // AnswerBy*Percent and the raw AnsBy*Count values go into AnswerBy*Count.
                var qData = data as QueueByPeriodData;
                cData.Interval = (sbyte)qData.Interval;
                cData.AnswerCount = (short)qData.ACDCount;
                cData.ShortAbandonCount = (short)qData.ShortAbandonCount;
                cData.AbandonCount = (short)qData.AbandonCount;
                cData.InterflowCount = (short)qData.InterflowCount;
                cData.RequeueCount = (short)qData.RequeueCount;

                // Both the percentages and the raw counts are refreshed only when at least one ACD
                // call exists.
                if (qData.ACDCount > 0)
                {
                    int percentageAns1;
                    int percentageAns2;
                    int percentageAns3;
                    int percentageAns4;
                    qData.GetAnswerPercentages(out percentageAns1, out percentageAns2, out percentageAns3,
                                               out percentageAns4);
                    cData.AnswerBy1Percent = (short)percentageAns1;
                    cData.AnswerBy2Percent = (short)percentageAns2;
                    cData.AnswerBy3Percent = (short)percentageAns3;
                    cData.AnswerBy4Percent = (short)percentageAns4;

                    cData.AnswerBy1Count = (short)qData.AnsBy1Count;
                    cData.AnswerBy2Count = (short)qData.AnsBy2Count;
                    cData.AnswerBy3Count = (short)qData.AnsBy3Count;
                    cData.AnswerBy4Count = (short)qData.AnsBy4Count;
                }


                if (qData.ACDCount > 0)
                {
                    cData.AvgTTAnswer = TimeSpan.FromSeconds(qData.TotalTTAns / qData.ACDCount);
                }
                // Each average is guarded by its own count, so abandon and interflow averages
                // update on their own, apart from answered calls.
                if (qData.AbandonCount > 0)
                {
                    cData.AvgTTAbandon = TimeSpan.FromSeconds(qData.TotalTTAbd / qData.AbandonCount);
                }
                if (qData.InterflowCount > 0)
                {
                    cData.AvgTTInterflow = TimeSpan.FromSeconds(qData.TotalTTInt / qData.InterflowCount);
                }
                cData.TotalTalk = TimeSpan.FromSeconds(qData.TotalTalk);

                if (qData.ACDCount > 0)
                {
                    cData.AverageTalkTime = TimeSpan.FromSeconds(qData.TotalTalk / qData.ACDCount);
                }

                if (qData.Offered > 0)
                {
                    cData.ServiceCount = (short)((qData.ServiceCount * 100) / qData.Offered);
                    // ACD calls as a share of offered calls. Example: 30 ACD out of 40 offered
                    // gives 75.
                    cData.AnswerPercentage = (sbyte)((qData.ACDCount * 100) / qData.Offered);
                }
                // Occupancy, make-busy and worktimer totals come only from the voice path. The MCC
                // branch does not set them.
                cData.TotalOccupancy = TimeSpan.FromSeconds(qData.Occupancy);
                cData.TotalMakeBusy = TimeSpan.FromSeconds(qData.MKBDuration);
                cData.TotalWorktimer = TimeSpan.FromSeconds(qData.WkTimerByAgentDuration);

                cData.InternalACDCount = (short)qData.InternalACDCount;
                cData.ExternalACDCount = (short)qData.ExternalACDCount;
                // The internal and external durations are assigned as they come, without the
                // FromSeconds conversion used for the other durations.
                cData.InternalACDDuration = qData.InternalACDDuration;
                cData.ExternalACDDuration = qData.ExternalACDDuration;
                // The raw totals are sent next to the averages so a receiver can recombine
                // intervals itself.
                cData.TotalTTAbd = TimeSpan.FromSeconds(qData.TotalTTAbd);
                cData.TotalTTAns = TimeSpan.FromSeconds(qData.TotalTTAns);
                cData.TotalTTInt = TimeSpan.FromSeconds(qData.TotalTTInt);
                cData.IntervalTime = qData.IntervalTime;
            }
        }

        /// <summary>
        /// Same mapping as UpdateQueueByPeriodData, but for a queue group. The voice type is tested
        /// first here, there is no IntervalTime and no internal/external split, and the percentages
        /// from GetAnswerPercentages go into the AnswerBy*Count fields on both paths.
        /// </summary>
        private static void UpdateQueueGroupByPeriodData(IData data, QueueGroupByPeriodStateData cData)
        {
            if (data is QueueByPeriodData)
            {
                var qData = data as QueueByPeriodData;
                cData.Interval = (sbyte)qData.Interval;
                cData.AnswerCount = (short)qData.ACDCount;
                cData.ShortAbandonCount = (short)qData.ShortAbandonCount;
                cData.AbandonCount = (short)qData.AbandonCount;
                cData.InterflowCount = (short)qData.InterflowCount;
                cData.RequeueCount = (short)qData.RequeueCount;

                if (qData.ACDCount > 0)
                {
                    int percentageAns1;
                    int percentageAns2;
                    int percentageAns3;
                    int percentageAns4;
                    qData.GetAnswerPercentages(out percentageAns1, out percentageAns2, out percentageAns3,
                                               out percentageAns4);
                    // On this path the count fields receive percentages. The raw AnsBy*Count
                    // values are not copied for groups.
                    cData.AnswerBy1Count = (short)percentageAns1;
                    cData.AnswerBy2Count = (short)percentageAns2;
                    cData.AnswerBy3Count = (short)percentageAns3;
                    cData.AnswerBy4Count = (short)percentageAns4;
                }

                if (qData.ACDCount > 0)
                {
                    cData.AvgTTAnswer = TimeSpan.FromSeconds(qData.TotalTTAns / qData.ACDCount);
                }
                if (qData.AbandonCount > 0)
                {
                    cData.AvgTTAbandon = TimeSpan.FromSeconds(qData.TotalTTAbd / qData.AbandonCount);
                }
                if (qData.InterflowCount > 0)
                {
                    cData.AvgTTInterflow = TimeSpan.FromSeconds(qData.TotalTTInt / qData.InterflowCount);
                }

                cData.TotalTalk = TimeSpan.FromSeconds(qData.TotalTalk);
                if (qData.ACDCount > 0)
                {
                    cData.AverageTalkTime = TimeSpan.FromSeconds(qData.TotalTalk / qData.ACDCount);
                }

                // Percentages of offered calls, the same formula as the single-queue mapping.
                // Skipped when Offered is zero, so no division by zero.
                if (qData.Offered > 0)
                {
                    cData.ServiceCount = (short)((qData.ServiceCount * 100) / qData.Offered);
                    cData.AnswerPercentage = (sbyte)((qData.ACDCount * 100) / qData.Offered);
                }

                // Worktimer, make-busy and occupancy totals are set only for voice groups.
                cData.TotalWorktimer = TimeSpan.FromSeconds(qData.WkTimerByAgentDuration);
                cData.TotalMakeBusy = TimeSpan.FromSeconds(qData.MKBDuration);
                cData.TotalOccupancy = TimeSpan.FromSeconds(qData.Occupancy);
            }
            else if (data is MCCQueueByPeriodData)
            {
                // Multimedia group path. It mirrors the MCC queue path, including the chat-only
                // abandon figures.
                var qData = data as MCCQueueByPeriodData;
                cData.Interval = (sbyte)qData.Interval;
                cData.AnswerCount = (short)qData.Completed;
                cData.InterflowCount = (short)qData.InterflowCount;
                cData.RequeueCount = (short)qData.ReQueued;

                if (qData.Completed > 0)
                {
                    int percentageAns1;
                    int percentageAns2;
                    int percentageAns3;
                    int percentageAns4;
                    qData.GetAnswerPercentages(out percentageAns1, out percentageAns2, out percentageAns3,
                                               out percentageAns4);
                    cData.AnswerBy1Count = (short)percentageAns1;
                    cData.AnswerBy2Count = (short)percentageAns2;
                    cData.AnswerBy3Count = (short)percentageAns3;
                    cData.AnswerBy4Count = (short)percentageAns4;
                }

                if (qData.Completed > 0)
                {
                    cData.AvgTTAnswer = TimeSpan.FromSeconds(qData.TotalTTAns / qData.Completed);
                }
                if (qData.InterflowCount > 0)
                {
                    cData.AvgTTInterflow = TimeSpan.FromSeconds(qData.InterflowedTotalDurationSecs / qData.InterflowCount);
                }
                cData.TotalTalk = TimeSpan.FromSeconds(qData.CompletedDurationSecs);

                if (qData.Completed > 0)
                {
                    cData.AverageTalkTime = TimeSpan.FromSeconds(qData.CompletedDurationSecs / qData.Completed);
                }

                if (qData.Offered > 0)
                {
                    cData.ServiceCount = (short)((qData.ServiceCount * 100) / qData.Offered);
                    cData.AnswerPercentage = (sbyte)((qData.Completed * 100) / qData.Offered);
                }

                // Abandon figures exist only for chat data. Other MCC group data leaves
                // AbandonCount and AvgTTAbandon unchanged.
                var chatShiftData = qData as MCCChatQueueByPeriodData;
                if (chatShiftData != null)
                {
                    cData.AbandonCount = (short)chatShiftData.LongAbandons;
                    if (chatShiftData.LongAbandons > 0)
                    {
                        cData.AvgTTAbandon =
                            TimeSpan.FromSeconds(chatShiftData.TotalTimeToAbandon / chatShiftData.LongAbandons);
                    }
                }
            }
        }

        /// <summary>
        /// Copies day totals plus rolling last-hour and last-15-minute windows. The statistics type
        /// is written out in full because the QueueTotalsData alias refers to the realtime class.
        /// Percentages are narrowed to sbyte (up to 127, so 100 fits) and counts to short.
        /// </summary>
        private static void UpdateQueueTotalData(IData data, QueueTotalsData cData)
        {
            var qData = data as jaltaRen.BAL.DataAnalysis.Statistics.Queues.QueueTotalsData;
            if (qData == null)
            {
                return;
            }

            cData.AnsweredCalls = qData.Answered;
            cData.AbandonedCalls = qData.AbandonedCount;
            cData.InterFlowedCalls = qData.InterflowCount;
            cData.DialOutOfQueueCalls = qData.DialOutOfQueue;
            cData.RequeudedCalls = qData.RequeueCount;
            cData.AnsweredByGroup1 = (sbyte)qData.Ans1Percent;
            cData.AnsweredByGroup1Count = (short)qData.Ans1Count;
            cData.AnsweredByGroup2 = (sbyte)qData.Ans2Percent;
            cData.AnsweredByGroup2Count = (short)qData.Ans2Count;
            cData.AnsweredByGroup3 = (sbyte)qData.Ans3Percent;
            cData.AnsweredByGroup3Count = (short)qData.Ans3Count;
            cData.AnsweredByGroup4 = (sbyte)qData.Ans4Percent;
            cData.AnsweredByGroup4Count = (short)qData.Ans4Count;
            // Averages here come already computed from the statistics object and are only wrapped
            // as TimeSpan seconds.
            cData.AverageTimeToAnswer = TimeSpan.FromSeconds(qData.AverageSpeedOfAnswer);
            cData.AverageTimeToAbandon = TimeSpan.FromSeconds(qData.AverageAbandon);
            cData.TotalTalk = TimeSpan.FromSeconds(qData.TotalTalk);
            cData.AverageTalkTime = TimeSpan.FromSeconds(qData.AvgTalkTime);
            cData.ServicePercentage = (sbyte)qData.ServicePercent;
            cData.AnsweredPercentage = (sbyte)qData.AnswerPercent;
            cData.TotalUnavailable = (short)qData.TotalUnavailable;
            cData.CurrentUnavailable = (short)qData.CurrentUnavailable;
            cData.LastHourOffered = (short)qData.Offered_60Min;
            cData.LastHourTimeToAnswer = TimeSpan.FromSeconds(qData.TTAns_60Min);
            cData.LastHourAvgTimeToAnswer = TimeSpan.FromSeconds(qData.ASA_60Min);
            cData.LastHourAnsweredPercentage = (sbyte)qData.AnswerPercent_60Min;
            cData.LastHourTSF = (short)qData.ServicePercent_60Min;
            cData.LastHourAnsweredCalls = (short)qData.Answered_60Min;
            cData.LastHourAbandoned = (short)qData.Abandoned_60Min;
            cData.LastHourInterFlowed = (short)qData.Interflowed_60Min;
            cData.LastHourUnavailable = (short)qData.Unavailable_60Min;
            // The average talk times for the windows are narrowed to short seconds, not wrapped in
            // TimeSpan like the other durations.
            cData.LastHourTalkTime = (short)qData.AvgTalk_60Min;
            cData.Last15MinutesOffered = (short)qData.Offered_15Min;
            cData.Last15MinutesTimeToAnswer = TimeSpan.FromSeconds(qData.TTAns_15Min);
            cData.Last15MinutesAvgTimeToAnswer = TimeSpan.FromSeconds(qData.ASA_15Min);
            cData.Last15MinutesAnseredPerentage = (sbyte)qData.AnswerPercent_15Min;
            cData.Last15MinutesTSF = (short)qData.ServicePercent_15Min;
            cData.Last15MinutesAnswered = (short)qData.Answered_15Min;
            cData.Last15MinutesAbandoned = (short)qData.Abandoned_15Min;
            cData.Last15MinutesInterFlowed = (short)qData.Interflowed_15Min;
            cData.Last15MinutesUnavailable = (short)qData.Unavailable_15Min;
            cData.Last15MinutesTalkTime = (short)qData.AvgTalk_15Min;
            cData.TotalAbandonedPercentage = (sbyte)qData.AbandonPercent;
            cData.LastHourAbandonedPercentage = (sbyte)qData.AbandonedPerc_60Min;
            cData.Last15MinutesAbandonedPercentage = (sbyte)qData.AbandonedPerc_15Min;
           
            cData.TotalMakeBusy = TimeSpan.FromSeconds(qData.TotalMkb);
            cData.TotalWorktimer = TimeSpan.FromSeconds(qData.TotalWorktimer);
            cData.TotalOccupancy = TimeSpan.FromSeconds(qData.TotalOccupancy);
            cData.TotalTTAns = TimeSpan.FromSeconds(qData.TotalTTAns);
            cData.TotalTTAbd = TimeSpan.FromSeconds(qData.TotalTTAbd);
            // Internal and external ACD splits are sent for the whole day and for both rolling
            // windows, with their own service counts.
            cData.InternalACDCount = (short)qData.InternalACDCount;
            cData.InternalACDDuration = TimeSpan.FromSeconds(qData.InternalACDDuration);
            cData.ExternalACDCount = (short)qData.ExternalACDCount;
            cData.ExternalACDDuration = TimeSpan.FromSeconds(qData.ExternalACDDuration);
            cData.ServiceCount = (short)qData.ServiceCount;
            cData.LastHourInternalACDCount = (short)qData.LastHourInternalACDCount;
            cData.LastHourInternalACDDuration = TimeSpan.FromSeconds(qData.LastHourInternalACDDuration);
            cData.LastHourExternalACDCount = (short)qData.LastHourExternalACDCount;
            cData.LastHourExternalACDDuration = TimeSpan.FromSeconds(qData.LastHourExternalACDDuration);
            cData.LastHourServiceCount = (short)qData.LastHourServiceCount;
            cData.Last15MinutesInternalACDCount = (short)qData.Last15MinutesInternalACDCount;
            cData.Last15MinutesInternalACDDuration = TimeSpan.FromSeconds(qData.Last15MinutesInternalACDDuration);
            cData.Last15MinutesExternalACDCount = (short)qData.Last15MinutesExternalACDCount;
            cData.Last15MinutesExternalACDDuration = TimeSpan.FromSeconds(qData.Last15MinutesExternalACDDuration);
            cData.Last15MinutesServiceCount = (short)qData.Last15MinutesServiceCount;
        }

        /// <summary>
        /// Builds the live state of an extension. An Extn that is neither costed nor VWM returns
        /// early and leaves cData unchanged. The state shown comes from the extension, then from
        /// its logged-in agent when the extension is available, and then falls back from Closed to
        /// a derived state.
        /// </summary>
        private static void UpdateExtnStateData(IData data, ExtensionStateData cData)
        {
            var qData = data as ExtnNow;
            if (qData == null)
            {
                return;
            }

            // The costed or VWM test applies only when the device is an Extn. Other device types
            // continue to the mapping.
            if (qData.Device is Extn && !((Extn)qData.Device).IsCosted &&
                !jaltaRen.BAL.DataAnalysis.Devices.BALExtensions.IsVWM(((Extn)qData.Device).ExtensionType))
            {
                return;
            }

            cData.AvailableState = (sbyte)qData.AvailableState;
            // A Closed event shows the previous state and the previous start time, so the display
            // keeps the last real activity instead of a closing marker.
            cData.EventStartedAt = qData.EventState == AgentStates.Closed ? qData.PreviousEventStartedAt : qData.EventStartedAt;
            cData.EventState = (sbyte)qData.EventState;
            // This line replaces the value set on the line before it, so EventState ends as the
            // previous state when the event is Closed.
            cData.EventState = qData.EventState == AgentStates.Closed ? (sbyte)qData.PreviousState : (sbyte)qData.EventState;

            var extn = qData.MyExtn as VoiceExtn;
            // When a voice extension is logged in with an agent and reports Available, the agent's
            // own state and start time replace the extension's, with the same Closed-to-previous
            // fallback.
            if (extn != null && IsExtnLoggedIn(extn))
            {
                if (qData.AvailableState == AgentAvailableState.Available)
                {
                    //the Agent is logged in when the extension is logged in because the dates come from the query
                    //also we had so many checks related to set the agent check here.
                    cData.AvailableState = (sbyte)extn.AssocAgent.AgentNow.AvailableState;
                    cData.EventStartedAt = extn.AssocAgent.AgentNow.EventStartedAt;
                    cData.EventState = extn.AssocAgent.AgentNow.EventState == AgentStates.Closed ? (sbyte)extn.AssocAgent.AgentNow.PreviousState : (sbyte)extn.AssocAgent.AgentNow.EventState;
                }
            }

            // The state can still be Closed after the fallback when the previous state was also
            // Closed. It is then derived from the device flags: DND first, then make-busy,
            // otherwise Idle.
            if (cData.EventState == unchecked((sbyte)AgentStates.Closed))
            {
                var closedE = qData.Device as Extn;
                // its close and something is not right
                if (closedE != null)
                {
                    if (closedE.IsDND)
                    {
                        cData.EventState = (sbyte)AgentStates.DND;
                    }
                    else if (closedE.IsMKB)
                    {
                        cData.EventState = (sbyte)AgentStates.MKB;
                    }
                    else
                    {
                        // could be just CW, or offline
                        cData.EventState = (sbyte)AgentStates.Idle;
                    }
                }
                else
                {
                    cData.EventState = (sbyte)AgentStates.Idle;
                }
            }

            // The reason is reset on every update so that a stale reason does not outlive
            // make-busy or DND. When both flags are set, the DND reason is written last and wins.
            cData.ReasonCodeIfMakeBusyOrDnd = Guid.Empty;
            cData.CallerName = qData.CallerName;
            cData.CallerNumber = qData.CallerNumber;
            cData.CollectedDigits = qData.CollectedDigits;
            cData.DialedDigits = qData.DialedDigits;
            cData.CallEstablishedOn = qData.CallEstablishedOn;
            cData.Rate = qData.Rate;
            cData.IsTollFraud = qData.IsTollFraud;
            cData.IsExternal = qData.IsExternal;
            cData.ExecutingCallflowName = qData.ExecutingCallflowName;
            cData.ExecutingActivityName = qData.ExecutingActivityName;
            cData.PhoneDisplay = qData.PhoneDisplay;
            cData.PhoneState = qData.PhoneState;
            cData.HuntGroupDialable = qData.HuntGroupDialable;
            cData.ANI = qData.ANI;
            cData.DTMF = qData.DTMF;
            cData.Redirection = qData.Redirection;
            cData.DNIS = qData.DNIS;
            // MyExtn is read without a null check, so every input that reaches this point must
            // carry an extension.
            var q = qData.MyExtn;
            if (q.IsMKB)
            {
                if (qData.IfMakeBusyThisIsTheReason != null)
                {
                    cData.ReasonCodeIfMakeBusyOrDnd = qData.IfMakeBusyThisIsTheReason.PKey;
                }
            }
            if (q.IsDND)
            {
                if (qData.IfDNDThisIsTheReason != null)
                {
                    cData.ReasonCodeIfMakeBusyOrDnd = qData.IfDNDThisIsTheReason.PKey;
                }
                // Misc carries the DND notes. For a voice extension in the Open state it is later
                // overwritten with a group count.
                cData.Misc = qData.IfDNDThisIsTheNotes;
            }
            cData.InService = qData.InService;

            // figure out if both extension and agent are present, etc.
            if (q is VoiceExtn)
            {
                // For a voice extension, Reporting is set to the agent key only when
                // IsExtnLoggedIn agrees. The secondary-media flag comes from the agent in that
                // case and from the extension otherwise.
                var vq = (VoiceExtn)q;
                if (IsExtnLoggedIn(vq))
                {
                    cData.Reporting = vq.AssocAgent.PKey;
                    cData.IsOnSecondaryMedia = vq.AssocAgent.IsOnSecondaryMedia;
                }
                else
                {
                    cData.IsOnSecondaryMedia = vq.IsOnSecondaryMedia;
                }
                if (cData.EventState == unchecked((sbyte)AgentStates.Open))
                {
                    var dn = vq.AssocAgent;
                    if (dn != null)
                    {
                        // Misc becomes the number of groups the agent is present in as text, for
                        // example "3". This happens only in the Open state.
                        cData.Misc = dn.PresenceData.GroupListPresentIn.Count.ToString();
                    }
                }
                // An extension counts as a queue member when it belongs to at least one ring
                // group.
                cData.IsQueueMember = vq.RingGroups.Count != 0;
            }
            else if (q is ConvExtn)
            {
                // Conversation extensions use the agent's LoggedIn flag directly instead of
                // IsExtnLoggedIn, and are never reported as queue members.
                var cq = (ConvExtn)q;
                if (cq.AssocAgent != null)
                {
                    if (cq.AssocAgent.LoggedIn)
                    {
                        cData.Reporting = cq.AssocAgent.PKey;
                        cData.IsOnSecondaryMedia = cq.AssocAgent.IsOnSecondaryMedia;
                    }
                    if (cData.EventState == unchecked((sbyte)AgentStates.Open))
                    {
                        var dn = cq.AssocAgent;
                        if (dn != null)
                        {
                            cData.Misc = dn.PresenceData.GroupListPresentIn.Count.ToString();
                        }
                    }
                }
                cData.IsQueueMember = false;
            }
            // GlobalCallID is the last call id, then ";primary" when a primary exists, then
            // ";secondary" only when a primary was added. Example: ids "a", "b", "c" give "a;b;c".
            // With no call id the result is an empty string.
            var sb = new StringBuilder();
            if (q.LastGlobalCallId != null && !string.IsNullOrEmpty(q.LastGlobalCallId.GlobalCallId))
            {
                sb.Append(q.LastGlobalCallId.GlobalCallId);
                if (!string.IsNullOrEmpty(q.LastGlobalCallId.PrimaryGlobalCallId))
                {
                    sb.Append(";");
                    sb.Append(q.LastGlobalCallId.PrimaryGlobalCallId);
                    if (!string.IsNullOrEmpty(q.LastGlobalCallId.SecondaryGlobalCallId))
                    {
                        sb.Append(";");
                        sb.Append(q.LastGlobalCallId.SecondaryGlobalCallId);
                    }
                }
            }
            cData.GlobalCallID = sb.ToString();
        }

        /// <summary>
        /// Fills costed-extension counters only. For non-costed extensions or other input types
        /// cData is left unchanged. Counts are narrowed to short and durations converted from
        /// seconds.
        /// </summary>
        private static void UpdateExtensionNowData(IData data, ExtensionNowData cData)
        {
            var qData = data as ExtnNow;
            if (qData != null && qData.MyExtn.IsCosted) // costed extension only
            {
                cData.ACDCount = (short)qData.ACDCount;
                cData.ExternalACDCount = (short)qData.ExternalACDCount;
                cData.ExternalACDDuration = TimeSpan.FromSeconds(qData.ExternalACDDuration);
                cData.ShortACDCount = (short)qData.ShortACDCount;
                cData.NonACDCount = (short)qData.NonACDCount;
                cData.ExternalNonACDCount = (short)qData.ExternalNonACDCount;
                cData.ExternalNonACDDuration = TimeSpan.FromSeconds(qData.ExternalNonACDDuration);
                cData.OutboundCount = (short)qData.OutboundCount;
                cData.ExternalOutboundCount = (short)qData.ExternalOutboundCount;
                cData.ExternalOutboundDuration = TimeSpan.FromSeconds(qData.ExternalOutboundDuration);
                cData.ACDHoldCount = (short)qData.ACDHoldCount;
                cData.NonACDHoldCount = (short)qData.NonACDHoldCount;
                cData.OutHoldCount = (short)qData.OutHoldCount;
                cData.ACDDuration = TimeSpan.FromSeconds(qData.ACDDuration);
                cData.NonACDDuration = TimeSpan.FromSeconds(qData.NonACDDuration);
                cData.OutboundDuration = TimeSpan.FromSeconds(qData.OutboundDuration);
                cData.ACDHoldDuration = TimeSpan.FromSeconds(qData.ACDHoldDuration);
                cData.NonACDHoldDuration = TimeSpan.FromSeconds(qData.NonACDHoldDuration);
                cData.OutHoldDuration = TimeSpan.FromSeconds(qData.OutHoldDuration);
                cData.DNDCount = (short)qData.DNDCount;
                cData.DNDDuration = TimeSpan.FromSeconds(qData.DNDDuration);
                cData.NotPresentTime = TimeSpan.FromSeconds(qData.NotPresentTime);
                cData.Occupancy = TimeSpan.FromSeconds(qData.Occupancy);
                cData.ContactsPerHour = qData.ContactsPerHour;
                cData.AvgHandleTime = TimeSpan.FromSeconds(qData.AvgHandleTime);
                cData.LastEventReceived = qData.LastEventReceived;
                cData.UnavailablePercent = qData.UnavailablePercent;
                cData.BaseExtension = qData.BaseExtension;

                cData.FirstContactReceived = qData.FirstContactReceived;

                var vextn = qData.Device as VoiceExtn;
                // OnFailover is true only for a voice extension that is on secondary media while
                // its ExtensionNow reports it in service.
                cData.OnFailover = vextn != null && (vextn.IsOnSecondaryMedia && vextn.ExtensionNow.InService);
            }
        }

        /// <summary>
        /// Decides whether a voice extension has a logged-in agent. With an associated agent, that
        /// agent must point back to this same extension and be logged in. Without one, the result
        /// comes from the extension's own login check over its ACD times for its media, and still
        /// requires AssocAgent to be non-null when read again. A null extension gives false.
        /// </summary>
        private static bool IsExtnLoggedIn(VoiceExtn extn)
        {
            var rez = false;
            if (extn != null)
            {
                if (extn.AssocAgent != null)
                {
                    var mDevAgent = extn.AssocAgent;
                    rez = mDevAgent.AssocExtn == extn && mDevAgent.LoggedIn;
                }
                else
                {
                    var timesACD = extn.StatisticManager.GetACDTimeByMedia(extn.GetMediaID());
                    rez = extn.IsLoggedIn(timesACD) && extn.AssocAgent != null;
                }
            }
            return rez;
        }

        /// <summary>
        /// Builds one AgentStateData for each agent in the employee delta by calling
        /// CreateDeviceStateData with the AgentStateData message type, then appends it to
        /// AgentStates. The list is not cleared here. Any exception stops the loop and is
        /// swallowed, so the list may hold only some of the agents.
        /// </summary>
        private static void UpdateEmployeeMultimediaStateData(IData data, EmployeeMultiMediaStateData cData)
        {
            var empData = data as EmployeeNow;
            if (empData == null)
            {
                return;
            }
            try
            {
                foreach (var d in empData.Delta)
                {
                    var rData = CreateDeviceStateData(d.PKey, d.AgentNow, SrvrMsgType.AgentStateData, 0);
                    // The cast needs each d.AgentNow to report DataTypes.AgentNow. Any other data
                    // type produces a different object, and the cast throws into the empty catch.
                    cData.AgentStates.Add((AgentStateData)rData);
                }
            }
            catch (Exception)
            {
            }
        }

        private static void UpdateEmployeeStateData(IData data, EmployeeStateData cData)
        {
            // when NOT live, do not override the historical states, because the historical state might have been ERROR or LI
            // which will screw up our live data realtime displays
            if (!Global.IsRunningInLiveRealtimeMode)
            {
                return;
            }
            var qData = data as EmployeeNow;
            if (qData == null)
            {
                return;
            }

            // The overriding agent may be null. In that case only the state, the times and the
            // caller fields are set, and the method returns before the agent-dependent fields.
            var agent = qData.OverridingAgent;

            cData.AvailableState = (sbyte)qData.AvailableState;

            // Closed and Unlogged events are not shown directly. Both fall back to the previous
            // state and its start time.
            var localizedData = qData.EventState != AgentStates.Closed && !(qData.EventState == AgentStates.Unlogged);

            cData.EventState = localizedData ? (sbyte) qData.EventState : (sbyte)qData.PreviousState;
            cData.EventStartedAt = localizedData ? qData.EventStartedAt : qData.PreviousEventStartedAt;

            //VoiceExtensions must Subtract IsInAcd Times in order to drop States that we only want events to exist on acd
            if (agent != null)
            {
                if (agent.AssocExtn != null)
                {
                    var muma = agent.AssocExtn as VoiceExtn;

                    // Each InAcd event records its start on the shared agent object, so the recall
                    // logic below can later pick up when ACD began.
                    if (qData.EventState == AgentStates.InAcd)
                    {
                        agent.LastACDTime = qData.EventStartedAt;
                    }

                    // A recall received on the voice extension marks the agent as in recall.
                    // LastACDRecallTime is pinned once, using DateTime.MinValue to mean not yet
                    // set, to the latest ACD start.
                    if (muma != null && muma.IsRecallReceived)
                    {
                        agent.IsRecallOccurred = true;
                        if (agent.LastACDRecallTime == DateTime.MinValue)
                            agent.LastACDRecallTime = agent.LastACDTime;
                    }

                    if (agent.IsRecallOccurred)
                    {
                        // During a recall, going back to InAcd from ringing or hold shows the
                        // pinned recall time. Example: ACD began 10:00, hold, then InAcd again at
                        // 10:05, and the timer still reads from 10:00.
                        if ((qData.EventState == AgentStates.InAcd && qData.PreviousState == AgentStates.InRing) ||
                            (qData.EventState == AgentStates.InAcd && qData.PreviousState == AgentStates.Hold))
                        {
                            cData.EventStartedAt = agent.LastACDRecallTime;
                        }
                        else
                        {
                            cData.EventStartedAt = localizedData ? qData.EventStartedAt : qData.PreviousEventStartedAt;
                        }
                    }

                    if (agent.IsRecallOccurred)
                    {
                        // Idle, InCall, or leaving InAcd for anything but Hold ends the recall.
                        // The next ACD then starts its own timer.
                        if (qData.EventState == AgentStates.Idle || qData.EventState == AgentStates.InCall ||
                            (qData.EventState != AgentStates.Hold &&
                            qData.PreviousState == AgentStates.InAcd))
                        {
                            // recall is over, reset the timer
                            agent.LastACDRecallTime = DateTime.MinValue;
                            agent.IsRecallOccurred = false;
                        }
                    }
                }

                // set which agent is overridding such that our timers pop under his/her name
                cData.OverridingAgentNodeFamily = (int) qData.OverridingAgentNodeFamily;
            }

            if (cData.EventState == unchecked((sbyte)AgentStates.Closed))
            {
                // WARNING: .... should not happen, note: can happen when an extension gets deal-located when you are online
                cData.EventState = (sbyte)AgentStates.Idle;
            }

            // The reason and its MKB flag are reset before the agent checks, so they carry nothing
            // over from an earlier update of the same object.
            cData.ReasonCodeIfMakeBusyOrDnd = Guid.Empty;
            cData.ReasonCodeIsMkb = false;
            cData.CallerName = qData.CallerName;
            cData.CallerNumber = qData.CallerNumber;
            cData.CollectedDigits = qData.CollectedDigits;
            cData.DialedDigits = qData.DialedDigits;
            cData.CallEstablishedOn = qData.CallEstablishedOn;
            cData.Rate = qData.Rate;
            cData.IsTollFraud = qData.IsTollFraud;

            // let us update all the data (should not be needed, but just to be on the safe side)
            if (agent == null)
            {
                return;
            }
            if (agent.IsMKB)
            {
                if (qData.IfMakeBusyThisIsTheReason != null)
                {
                    // When the incoming make-busy reason is the overloaded code and the agent has
                    // a stored code, the stored code is reported instead.
                    if ((agent.StoredCode != null) && (qData.IfMakeBusyThisIsTheReason.ID == MKBCode.OverloadedCode))
                    {
                        cData.ReasonCodeIfMakeBusyOrDnd = agent.StoredCode.PKey;
                    }
                    else
                    {
                        cData.ReasonCodeIfMakeBusyOrDnd = qData.IfMakeBusyThisIsTheReason.PKey;
                    }
                    cData.ReasonCodeIsMkb = true;
                }
            }
            // DND is checked after make-busy, so when both flags are set the DND reason wins and
            // ReasonCodeIsMkb goes back to false.
            if (agent.IsDND)
            {
                if (qData.IfDNDThisIsTheReason != null)
                {
                    cData.ReasonCodeIfMakeBusyOrDnd = qData.IfDNDThisIsTheReason.PKey;
                    cData.ReasonCodeIsMkb = false;
                }
                cData.Misc = qData.IfDNDThisIsTheNotes;
            }

            if (cData.EventState == unchecked((sbyte)AgentStates.Open))
            {
                // agent, and agent is open, give us an agent, to display agent groups
                var rAgent = agent as VoiceAgent;
                if (rAgent != null)
                {
                    // As with extensions, Misc becomes the count of groups the voice agent is
                    // present in, written as text.
                    cData.Misc = rAgent.PresenceData.GroupListPresentIn.Count.ToString();
                }
            }

            // AgentNow times need to ignore the worktimer in order to display 
            // recalls and other events they need to count w/o the worktimer start from there
            if ((agent as MCCAgent) != null)
            {
                // For multimedia agents in one of these four states, the start time becomes the
                // oldest item of that state. Other states keep the time chosen above.
                switch (qData.EventState)
                {
                    case AgentStates.Worktimer:
                        cData.EventStartedAt = agent.AgentNow.OldestWorktimer;
                        break;
                    case AgentStates.InAcd:
                        cData.EventStartedAt = agent.AgentNow.OldestAcdItem;
                        break;
                    case AgentStates.Hold:
                        cData.EventStartedAt = agent.AgentNow.OldestHoldItem;
                        break;
                    case AgentStates.InRing:
                        cData.EventStartedAt = agent.AgentNow.OldestRigningItem;
                        break;
                }
            }

            // A direct cast. It throws if the EmployeeNow device is not an Employee.
            var emp = (Employee)qData.Device;
            var agents = new List<Agent>();

            // GroupsPresentIn is rebuilt on every update as the union of the groups of all the
            // employee's logged-in agents across every media. The Contains check stops a group
            // shared by two agents from being listed twice.
            cData.GroupsPresentIn = new List<Guid>();

            agents.AddRange(emp.VoiceAgents.Values);
            agents.AddRange(emp.EmailAgents.Values);
            agents.AddRange(emp.ChatAgents.Values);
            agents.AddRange(emp.OpenMediaAgents.Values);
            agents.AddRange(emp.SMSAgents.Values);
            agents.AddRange(emp.SIPAgents.Values);

            foreach (var deva in agents)
            {
                if (deva.LoggedIn)
                {
                    // add all the groups together
                    foreach (var item in deva.PresenceData.GroupListPresentIn)
                    {
                        if (!cData.GroupsPresentIn.Contains(item.Pkey))
                        {
                            cData.GroupsPresentIn.Add(item.Pkey);
                        }
                    }
                }
            }

            // Path and Extension are set only when there is an associated queue, or a voice agent
            // with an extension. Otherwise they keep their earlier values.
            cData.AgentID = agent.PKey;
            if (agent.AssocQueue != null)
            {
                cData.Path = agent.AssocQueue.PKey;
            }
            var voiceAgent = agent as VoiceAgent;
            if (voiceAgent != null)
            {
                if (voiceAgent.AssocExtn != null)
                {
                    cData.Extension = voiceAgent.AssocExtn.ID;
                }
            }
            cData.IsOnSecondaryMedia = agent.IsOnSecondaryMedia;
        }

        /// <summary>
        /// Maps one agent's live state. It returns early when the input is not AgentNowData or has
        /// no agent. It uses the same Closed-to-previous fallback as extensions, and if the result
        /// is still Closed it derives DND, then make-busy, then Idle from the agent flags.
        /// </summary>
        private static void UpdateAgentStateData(IData data, AgentStateData cData)
        {
            var qData = data as AgentNowData;
            if (qData == null || qData.MyAgent == null)
            {
                return;
            }
            var agent = qData.MyAgent;

            cData.AvailableState = (sbyte)qData.AvailableState;
            cData.EventStartedAt = qData.EventState == AgentStates.Closed ? qData.PreviousEventStartedAt : qData.EventStartedAt;
            cData.EventState = qData.EventState == AgentStates.Closed ? (sbyte)qData.PreviousState : (sbyte)qData.EventState;
            if (cData.EventState == unchecked((sbyte)AgentStates.Closed))
            {
                cData.EventState = agent.IsDND ? (sbyte)AgentStates.DND : agent.IsMKB ? (sbyte)AgentStates.MKB : (sbyte)AgentStates.Idle;
            }

            // With no associated extension, the extension id is empty and its key is Guid.Empty.
            cData.Extension = agent.AssocExtn != null ? agent.AssocExtn.ID : string.Empty;
            cData.AssocExtension = agent.AssocExtn != null ? agent.AssocExtn.PKey : Guid.Empty;
            cData.IsOnSecondaryMedia = agent.IsOnSecondaryMedia;
            cData.InService = qData.InService;
            cData.IsExternal = qData.IsExternal;
            cData.CallerName = qData.CallerName;
            cData.CallerNumber = qData.CallerNumber;
            cData.CollectedDigits = qData.CollectedDigits;
            cData.DialedDigits = qData.DialedDigits;
            cData.CallEstablishedOn = qData.CallEstablishedOn;
            cData.Rate = qData.Rate;
            cData.IsTollFraud = qData.IsTollFraud;
            cData.WorkTimerCount = qData.WorkTimerCount;
            cData.AvailableToRouteTo = qData.RoutingAllowed;
            // Reports whether a classification code has arrived since the agent was last idle.
            cData.ClassificationCodeEntered = agent.ClassificationCodeReceivedSinceLastIdle;

            cData.ReasonCodeIfMakeBusyOrDnd = Guid.Empty;
            // ReasonCodeIsMkb follows the agent's make-busy flag even when no reason object
            // exists. MakeBusyCode comes from the agent, not from the event.
            cData.ReasonCodeIsMkb = agent.IsMKB;
            cData.MakeBusyCode = agent.MKBCode != null ? agent.MKBCode.PKey : Guid.Empty;
            if (agent.IsMKB && qData.IfMakeBusyThisIsTheReason != null)
            {
                cData.ReasonCodeIfMakeBusyOrDnd = qData.IfMakeBusyThisIsTheReason.PKey;
            }
            // DND is applied after make-busy, so its reason replaces the make-busy reason when
            // both flags are set, while ReasonCodeIsMkb stays as set above.
            if (agent.IsDND)
            {
                if (qData.IfDNDThisIsTheReason != null)
                {
                    cData.ReasonCodeIfMakeBusyOrDnd = qData.IfDNDThisIsTheReason.PKey;
                }
                cData.Misc = qData.IfDNDThisIsTheNotes;
            }

            // Counts the groups the agent is present in, or 0 when the agent has no presence data.
            cData.AgentGroupPresenceCounter = agent.PresenceData != null ? agent.PresenceData.GroupListPresentIn.Count : 0;
            cData.SilentMonitorsSupervisors = qData.SilentMonitorSupervisors;
            cData.IsSilentMonitored = agent.SilentMonitorSupervisors != null && agent.SilentMonitorSupervisors.Count > 0;

            // The list is cleared and refilled with at most one id, the base global call id,
            // without the primary and secondary parts used for extensions.
            cData.CurrentCallGlobalCallID.Clear();
            var extn = agent.AssocExtn;
            if (extn != null && extn.LastGlobalCallId != null && !string.IsNullOrEmpty(extn.LastGlobalCallId.GlobalCallId))
            {
                cData.CurrentCallGlobalCallID.Add(extn.LastGlobalCallId.GlobalCallId);
            }
        }

        private static void UpdateAgentInboxData(IData data, AgentInboxData cData)
        {
            var inbox = data as jaltaRen.BAL.DataAnalysis.Statistics.Agents.AgentInbox;
            if (inbox == null)
            {
                return;
            }
            // A snapshot carries the whole inbox, otherwise only the items changed since the last flush.
            cData.IsSnapshot = inbox.IsSnapshot;
            // Items are copied into a new list, from the full item set for snapshots or when no
            // delta exists, and from the delta otherwise. IsSnapshot still reports the input flag
            // in the case where no delta exists.
            cData.Items = new List<jaltaRen.Interfaces.IAgentInboxItem>(inbox.IsSnapshot || inbox.Delta == null ? inbox.Items : inbox.Delta);
        }

        /// <summary>
        /// Copies shift totals through the IAgentShift interface. Durations become TimeSpan seconds
        /// and counts are narrowed to short. IsOnSecondaryMedia is false when the shift has no
        /// agent.
        /// </summary>
        private static void UpdateAgentShiftData(IData data, AgentShiftData cData)
        {
            var qData = data as IAgentShift;
            if (qData == null)
            {
                return;
            }
            cData.LoginTime = qData.Login;
            cData.LogoutTime = qData.Logout;
            cData.ShiftDuration = TimeSpan.FromSeconds(qData.ShiftDuration);
            cData.DNDDuration = TimeSpan.FromSeconds(qData.DNDDuration);
            cData.MKBDuration = TimeSpan.FromSeconds(qData.MKBDuration);
            cData.WTDuration = TimeSpan.FromSeconds(qData.WTDuration);
            cData.ACDDuration = TimeSpan.FromSeconds(qData.ACDDuration);
            cData.HoldACDDuration = TimeSpan.FromSeconds(qData.HoldACDDuration);
            cData.NonACDDuration = TimeSpan.FromSeconds(qData.NonACDDuration);
            cData.HoldNonACDDuration = TimeSpan.FromSeconds(qData.HoldNonACDDuration);
            cData.OutDuration = TimeSpan.FromSeconds(qData.OutDuration);
            cData.HoldOutDuration = TimeSpan.FromSeconds(qData.HoldOutDuration);
            cData.DNDCount = (short)qData.DNDCount;
            cData.MKBCount = (short)qData.MKBCount;
            cData.ACDCount = (short)qData.ACDCount;
            cData.ShortACDCount = (short)qData.ShortACDCount;
            cData.HoldACDCount = (short)qData.HoldACDCount;
            cData.NonACDCount = (short)qData.NonACDCount;
            cData.HoldNonACDCount = (short)qData.HoldNonACDCount;
            cData.OutCount = (short)qData.OutCount;
            cData.HoldOutCount = (short)qData.HoldOutCount;
            cData.AvgACDDuration = TimeSpan.FromSeconds(qData.AvgACDDuration);
            var agent = qData.Agent;
            cData.IsOnSecondaryMedia = agent != null && agent.IsOnSecondaryMedia;
            cData.Occupancy = TimeSpan.FromSeconds(qData.Occupancy);

            cData.ExternalACDCount = (short)qData.ExternalACDCount;
            cData.ExternalACDDuration = TimeSpan.FromSeconds(qData.ExternalACDDuration);
            cData.ExternalNonACDCount = (short)qData.ExternalNonACDCount;
            cData.ExternalNonACDDuration = TimeSpan.FromSeconds(qData.ExternalNonACDDuration);
            cData.ExternalOutboundCount = (short)qData.ExternalOutboundCount;
            cData.ExternalOutboundDuration = TimeSpan.FromSeconds(qData.ExternalOutboundDuration);
            cData.LoggedInNotPresentDuration = TimeSpan.FromSeconds(qData.LoggedInNotPresentDuration);
        }

        /// <summary>
        /// Copies agent-group totals one to one. Counts are narrowed to short and durations become
        /// TimeSpan seconds.
        /// </summary>
        private static void UpdateAgentGroupData(IData data, AgentGroupData cData)
        {
            var qData = data as AgentGrpTotals;
            if (qData == null)
            {
                return;
            }
            cData.ACDCount = (short)qData.ACDCount;
            cData.ACDDuration = TimeSpan.FromSeconds(qData.ACDDuration);
            cData.DNDCount = (short)qData.DNDCount;
            cData.DNDDuration = TimeSpan.FromSeconds(qData.DNDDuration);
            cData.HoldACDCount = (short)qData.HoldACDCount;
            cData.HoldACDDuration = TimeSpan.FromSeconds(qData.HoldACDDuration);
            cData.HoldNonACDCount = (short)qData.HoldNonACDCount;
            cData.HoldNonACDDuration = TimeSpan.FromSeconds(qData.HoldNonACDDuration);
            cData.HoldOutCount = (short)qData.HoldOutCount;
            cData.HoldOutDuration = TimeSpan.FromSeconds(qData.HoldOutDuration);
            cData.MkBCount = (short)qData.MkBCount;
            cData.MkBDuration = TimeSpan.FromSeconds(qData.MkBDuration);
            cData.NonACDCount = (short)qData.NonACDCount;
            cData.NonACDDuration = TimeSpan.FromSeconds(qData.NonACDDuration);
            cData.OutCount = (short)qData.OutCount;
            cData.OutDuration = TimeSpan.FromSeconds(qData.OutDuration);
            cData.ShiftDuration = TimeSpan.FromSeconds(qData.ShiftDuration);
            cData.ShortACDCount = (short)qData.ShortACDCount;
            cData.WkTDuration = TimeSpan.FromSeconds(qData.WkTDuration);
            cData.Occupancy = TimeSpan.FromSeconds(qData.Occupancy);
        }

        /// <summary>
        /// Passes the queue's record delta on as the visual queue update. Logging is wrapped in
        /// ShouldLog checks so that the per-call trace loop only runs when trace output is enabled.
        /// </summary>
        private static void UpdateVisualQueueData(IData data, VisualQueueDeltaData cData)
        {
            var queueData = data as QueueConvData;
            if (queueData == null)
            {
                return;
            }

            cData.RecordsDelta = queueData.Delta;

            if (queueData.MyQueue != null && Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "SrvrMsgDataFactory: Updating VisualQueuedelta, Queue ID: {0}", queueData.MyQueue.ID);

            if (Logger.ShouldLog(Level.Trace))
            {
                foreach (var call in cData.RecordsDelta)
                {
                    Logger.Log(Level.Trace, "Updated IVQ delta with {0}", call.Call.ToString());
                }
            }
        }

        /// <summary>
        /// Takes the presence delta from an agent, or from a costed extension. A non-costed
        /// extension returns early. Other input types, or a missing delta, leave Action and Items
        /// unchanged.
        /// </summary>
        private static void UpdateAgentPresenceData(IData data, PresenceData cData)
        {
            PresenceData delta = null;
            if (data is AgentPresenceData)
            {
                delta = (data as AgentPresenceData).Delta;
            }
            else if (data is ExtensionPresenceData)
            {
                // The cast of the Extn property throws if it is not a devices Extn.
                if (!((jaltaRen.BAL.DataAnalysis.Devices.Extn)((ExtensionPresenceData)data).Extn).IsCosted)
                {
                    return;
                }
                delta = (data as ExtensionPresenceData).Delta;
            }
            if (delta != null)
            {
                cData.Action = delta.Action;
                cData.Items = delta.Items;
            }
        }

        /// <summary>
        /// Copies the current adherence snapshot only when the input is employee adherence data.
        /// Otherwise the realtime object is left unchanged.
        /// </summary>
        private static void UpdateEmployeeAdherenceData(IData data, jaltaRen.Realtime.EmployeeAdherenceData realtimeData)
        {
            var adherenceData = data as StatisticsEmployeeAdherenceData;
            if (adherenceData != null)
            {
                realtimeData.IsInAdherence = adherenceData.IsInAdherence;
                realtimeData.ACDState = adherenceData.ACDState;
                realtimeData.ReasonCode = adherenceData.ReasonCode;
                realtimeData.TimeEventID = adherenceData.TimeEventID;
                realtimeData.TimeEventType = adherenceData.TimeEventType;
                realtimeData.ActualStart = adherenceData.ActualStart;
            }
        }

        /// <summary>
        /// Each call builds a fresh actual-event record with the event id, type, start and end,
        /// together with the operation the receiver should apply.
        /// </summary>
        private static void UpdateActualEventAdherenceData(IData data, jaltaRen.Realtime.ActualEventAdherenceDeltaData realtimeData)
        {
            var adherenceData = data as jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee.StatisticsActualEventAdherenceData;
            if (adherenceData != null)
            {
                realtimeData.Operation = adherenceData.Operation;
                realtimeData.ActualEventRecord = new jaltaRen.Realtime.ActualEventAdherenceData
                                                 {
                                                     TimeEventID = adherenceData.TimeEventID,
                                                     TimeEventType = adherenceData.TimeEventType,
                                                     ActualStart = adherenceData.ActualStart,
                                                     ActualEnd = adherenceData.ActualEnd
                                                 };
            }
        }

        /// <summary>
        /// Passes the out-of-adherence delta straight to the realtime object.
        /// </summary>
        private static void UpdateOutOfAdherenceData(IData data, jaltaRen.Realtime.OutOfAdherenceDeltaData realtimeData)
        {
            var adherenceData = data as jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee.StatisticsOutOfAdherenceData;
            realtimeData.Delta = adherenceData.Delta;
        }

        /// <summary>
        /// Copies shift-day login and logout times and the ACD counts for each media when the input
        /// matches. Otherwise the realtime data is left unchanged.
        /// </summary>
        private static void UpdateEmployeeShiftDayData(IData data, EmployeeShiftDay realTimeData)
        {
            var shiftDayRecord = data as jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee.StatisticsEmployeeShiftDayTotals;
            if(shiftDayRecord != null)
            {
                realTimeData.Login = shiftDayRecord.Login;
                realTimeData.Logout = shiftDayRecord.Logout;
                realTimeData.ACDCountChat = shiftDayRecord.ACDCountChat;
                realTimeData.ACDCountEmail = shiftDayRecord.ACDCountEmail;
                realTimeData.ACDCountOpenMedia = shiftDayRecord.ACDCountOpenMedia;
                realTimeData.ACDCountSMS = shiftDayRecord.ACDCountSMS;
                realTimeData.ACDCountVoice = shiftDayRecord.ACDCountVoice;
            }
        }

        /// <summary>
        /// Passes the IVR call records to the realtime state.
        /// </summary>
        private static void UpdateIVRStateData(IData data, IIVRStateData realtimeData)
        {
            realtimeData.Records = (data as IVRCallData).Records;
        }

        /// <summary>
        /// Writes every public property of target, as name and ToString value, into one Info-level
        /// log entry prefixed with the runtime type name.
        /// </summary>
        private static void DEBUG_SpillGuts(Object target)
        {
            var sb = new StringBuilder(500);
            var properties = target.GetType().GetProperties();
            sb.AppendFormat("Type:[{0}]\r\n", target.GetType().ToString());
            for (var i = 0; i != properties.Length; i++)
            {
                sb.AppendFormat("Name:[{0}] Value:[{1}]\r\n", properties[i].Name, properties[i].GetValue(target, null).ToString());
            }
            Logger.Log(Level.Info, "DEBUG-SPILL GUTS {0}", sb.ToString());
        }
    }
}
