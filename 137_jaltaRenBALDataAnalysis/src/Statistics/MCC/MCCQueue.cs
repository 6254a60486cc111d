/*
 * Provides a queue for MCC media that sets up MCC-specific now, interval, spectrum,
 * device-by-device and call-data managers. CreditDevice feeds a record to those managers only when
 * it passes the crediting conditions, then always refreshes calls waiting and the estimated wait
 * time. Queue events go to QueueCallData through a separate overload. Load reads queue settings
 * and per-media requeue attributes. UpdateCallsWaitingStats counts queued calls that are not
 * abandoned, finds the longest waiting one, and pushes both values to QueueNow and to any queue
 * groups.
 */
using System;
using System.Collections.Generic;

using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp;


namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc
{
    public class MCCQueue : Queue
    {
        #region Properties

        /// <summary>
        /// Defaults of 10 minutes and true are set in the constructor and stay in place when no
        /// attribute row is found.
        /// </summary>
        public int HoldRequeueMinutes { get; private set; }
        public bool RequeueOnLogout { get; private set; }
        public QueueCallData MyQueueCallData { get; set; }
        #endregion

        #region Data Members
        /// <summary>
        /// Holds OnAgentStateChanged as an AgentStateChanged delegate, created once in the
        /// constructor.
        /// </summary>
        private readonly AgentStateChanged m_AgentStateChangedDelegate;
        #endregion
        #region Constructor

        public MCCQueue(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            m_AgentStateChangedDelegate = OnAgentStateChanged;

            QueueNow = new MCCQueueNowData(this);
            IntervalData = new MCCQueueIntervalDataMgr(this);

            SpectrumDataMgr = new MCCQueueSpectrumDataMgr(this);
            DeviceByDeviceManager = new DeviceByDeviceDataMgr(this);

            MyQueueCallData = new QueueCallData(this);
            // CallData and MyQueueCallData point to one object, so base-class code and
            // MCC-specific code share the same call state.
            CallData = MyQueueCallData;
            
            HoldRequeueMinutes = 10;
            RequeueOnLogout = true;            
        }
        #endregion   

        #region Methods
        public override bool PassesCredittingConditions(IRecord record)
        {
            // do not credit customers that abandoned before and we kept the record, but then the interaction got junked.
            // these customers have no called line, and so they ended up being credited
            ALVOTORecord mccRecord = record as ALVOTORecord;
            if (mccRecord != null)
            {
                ConvMetadata call = DeviceManager.CallTracking.GetCall(mccRecord.Parser.MessageID);

                // A completed record whose call was junked or got no reply is refused when its
                // status is Unknown or Answered_No_Reply_Spam; other statuses go on to the
                // business-hours checks.
                if (mccRecord.IsCompleted && call != null && call.IsMCCJunkOrNoReply)
                {
                    if (mccRecord.Parser.MsgHandledStatus == MCCHandledStatus.Unknown ||
                        mccRecord.Parser.MsgHandledStatus == MCCHandledStatus.Answered_No_Reply_Spam)
                    {
                        return false;
                    }
                }
            }

            // The current ACD time for this queue's media decides business hours; reporting
            // outside business hours accepts any record that reaches this point.
            if (ReportOutsideOfBusinessHours || IsWithinBusinessHours(StatisticManager.GetACDTimeByMedia(GetMediaID())))
                return true;

            // to handle early morning customers that outside of the starting hours of a queue
            if (!ReportOutsideOfBusinessHours && mccRecord != null)
            {
                ConvMetadata call = DeviceManager.CallTracking.GetCall(mccRecord.Parser.MessageID);
                if (call != null)
                {
                    // Example: hours 08:00 to 17:00 and a record handled at 17:05; a call created
                    // at 16:50 is credited, one created at 07:55 is not; both bounds are strict.
                    if (call.TimeCreated.TimeOfDay < GetEndTimeForDay(StatisticManager.GetACDTimeByMedia(GetMediaID())))
                    {
                        if (call.TimeCreated.TimeOfDay > GetStartTimeForDay(StatisticManager.GetACDTimeByMedia(GetMediaID())))
                        {
                            return true;
                        }
                    }
                }
            }
            return false; 
        }

        public override bool Load()
        {
            // Base loading must succeed before the queue configuration row is read.
            if (!base.Load()) return false;
            tblConfig_QueueRow queueSettings = Global.YoursiteDS.tblConfig_Queue.FindByPkey(PKey);
            IncludeWorkTimer = queueSettings.IncludeWorkTimer;
            UpdateRequeueAttributes();
            return true;
        }

        public override bool CreditDevice(IRecord record)
        {
            // A base refusal stops everything, including the calls-waiting refresh.
            if (!base.CreditDevice(record))
                return false;

            if (PassesCredittingConditions(record))
            {
                QueueNow.Credit(record);
                IntervalData.CreditInterval(record);
                SpectrumDataMgr.CreditInterval(record);

                // For MCC records the agent and account code are each credited in device-by-device
                // data when present.
                if (RecordHelper.IsMCC(record))
                {
                    ALVOTORecord mccRecord = record as ALVOTORecord;
                    if (mccRecord.Agent != null)
                        DeviceByDeviceManager.Credit(mccRecord.Agent, mccRecord);
                    if (mccRecord.AccountCode != null)
                        DeviceByDeviceManager.Credit(mccRecord.AccountCode, mccRecord);
                }
            }

            // Runs even when the record was not credited, so calls-waiting figures stay current.
            UpdateCallsWaitingStats(true);

            // The estimated wait time is rebuilt from the interval's average talk time and average
            // speed of answer.
            QueueNow.CalculateEstimateWaitTime(IntervalData.QueueTotals.AvgTalkTime, IntervalData.QueueTotals.AverageSpeedOfAnswer);

            return true;
        }

        public bool CreditDevice(BaseQueueEvent baseQueueEvent)
        {
            // The estimate is rebuilt before the event is credited, so it reflects the queue as it
            // was before this event.
            QueueNow.CalculateEstimateWaitTime(IntervalData.QueueTotals.AvgTalkTime, IntervalData.QueueTotals.AverageSpeedOfAnswer);
            return MyQueueCallData.Credit(baseQueueEvent);
        }

        public override bool Flush()
        {
            if (!base.Flush())
                return false;

            // Interval and spectrum data flush at the media's ACD time, while device-by-device
            // data flushes at its SMDR time.
            DateTime queueIntervalTime = StatisticManager.GetACDTimeByMedia(MediaServer.ID);
            IntervalData.Flush(queueIntervalTime);
            SpectrumDataMgr.Flush(queueIntervalTime);
            DeviceByDeviceManager.Flush(StatisticManager.GetSMDRTimeByMedia(MediaServer.ID));

            return true;
        }

        public override void ACDDateChanged()
        {
            IntervalData.ACDDateChanged();
            MyQueueCallData.ACDDateChanged();
        }

        /// <summary>
        /// With enforceRefresh false, the queued-call count from the path events handler is used
        /// unless the check below forces a rescan of the queue snapshot.
        /// </summary>
        public void UpdateCallsWaitingStats(bool enforceRefresh)
        {
            if (MyQueueCallData == null || MyQueueCallData.PathEventsHandler == null)
            {
                return ;
            }

            BaseRecord longestWaitingCall = null;
            int queuedCalls = MyQueueCallData.PathEventsHandler.QueuedCallCount;

            if (!enforceRefresh)
            {
                // longestWaitingCall is still null here, so a refresh is forced whenever the
                // handler reports any queued call.
                if ((queuedCalls > 0 && longestWaitingCall == null) || (queuedCalls == 0 && longestWaitingCall != null))
                {
                    enforceRefresh = true;
                    Logger.Log(Level.Info, "MCCQueue::UpdateCallsWaitingStats() - forcing a CW/LW refresh from IVQ");
                }
            }
            if (enforceRefresh)
            {
                // Recounts from the snapshot, skipping abandoned records; the earliest
                // TimeOfferedToQueue becomes the longest waiting call, and on a tie the first one
                // found is kept.
                queuedCalls = 0;
                longestWaitingCall = null;
                IList<BaseRecord> ivq = MyQueueCallData.SnapShotWithoutAbandoned;

                if (ivq != null)
                {
                    foreach (BaseRecord record in ivq)
                    {
                        if (record.State != CallState.Abandoned)
                        {
                            queuedCalls++;
                            if (longestWaitingCall == null) longestWaitingCall = record;
                            else
                            {
                                if (record.TimeOfferedToQueue < longestWaitingCall.TimeOfferedToQueue)
                                    longestWaitingCall = record;
                            }
                        }
                    }
                }
            }
            // With nothing waiting, both figures go to zero and LWStartedTime goes to MinValue,
            // and queue groups are still told to refresh.
            if (queuedCalls == 0 || longestWaitingCall == null)
            {
                QueueNow.UpdateCallsWaitingStats(0, 0);
                QueueNow.LWStartedTime = DateTime.MinValue;

                //if qgroup; update here as well
                if (QueueGroups.Length != 0)
                    updateQueueGrpCallsWaitingStats();
                return;
            }


            TimeSpan lwAge;
            // Age is measured against the media server's ACD time when it is set, else the local
            // clock; for example, offered 10:02:00 with ACD time 10:05:30 gives 210 seconds.
            if (MediaServer.ACDTime != DateTime.MinValue)
                lwAge = MediaServer.ACDTime.Subtract(longestWaitingCall.TimeOfferedToQueue);
            else
                lwAge = DateTime.Now.Subtract(longestWaitingCall.TimeOfferedToQueue);

            QueueNow.LWStartedTime = longestWaitingCall.TimeOfferedToQueue;

            QueueNow.UpdateCallsWaitingStats(queuedCalls, (int)lwAge.TotalSeconds);


            if (QueueGroups.Length != 0)
                updateQueueGrpCallsWaitingStats();
        }

        /// <summary>
        /// Each media type needs exactly one attribute row for this queue; zero or several rows are
        /// logged and the current values stay. Email takes both values from its row, the other
        /// three types force RequeueOnLogout to true, and node types not listed keep their
        /// defaults.
        /// </summary>
        private void UpdateRequeueAttributes()
        {
            NodeTypes nodeType = MediaServer.NodeType;

            switch (nodeType)
            {
                case NodeTypes.Email:
                    {
                        // The row filter matches the FKQueue column against this queue's PKey.
                        var rows = Global.YoursiteDS.tblConfig_Attributes_Exchange_Queue.Select(string.Format("FKQueue = '{0}'", PKey));
                        if (rows.Length == 1)
                        {
                            tblConfig_Attributes_Exchange_QueueRow emailQueueAttributes = (tblConfig_Attributes_Exchange_QueueRow)rows[0];
                            HoldRequeueMinutes = emailQueueAttributes.HoldRequeueTimeOut;
                            RequeueOnLogout = emailQueueAttributes.RequeueOnLogout;
                        }
                        else
                        {
                            Logger.Log(Level.Error, "MCCHoldTimer::UpdateRequeueAttributes - Did not find an exchange attributes row for Email Queue with PKey[{0}].", PKey);
                        }
                    }
                    break;
                case NodeTypes.OpenMedia:             
                    RequeueOnLogout = true;

                    var openMediarows = Global.YoursiteDS.tblConfig_Attributes_OpenMedia_Queue.Select(string.Format("FKQueue = '{0}'", PKey));
                    if (openMediarows.Length == 1)
                    {
                        tblConfig_Attributes_OpenMedia_QueueRow openMediaQueueAttributes = (tblConfig_Attributes_OpenMedia_QueueRow)openMediarows[0];
                        HoldRequeueMinutes = openMediaQueueAttributes.HoldRequeueTimeOut;
                    }
                    else
                    {
                        Logger.Log(Level.Error, "MCCHoldTimer::UpdateRequeueAttributes - Did not find HoldRequeueTimeOut value for OpenMedia Queue with PKey[{0}].", PKey);
                    }
                   
                    break;
                case NodeTypes.MessageCenterChatSMS:
                    RequeueOnLogout = true;

                    // SMS queues read the same chat attribute table that chat queues use.
                    var SMSrows = Global.YoursiteDS.tblConfig_Attributes_Chat_Queue.Select(string.Format("FKQueue = '{0}'", PKey));
                    if (SMSrows.Length == 1)
                    {
                        tblConfig_Attributes_Chat_QueueRow chatSMSQueueAttributes = (tblConfig_Attributes_Chat_QueueRow)SMSrows[0];
                        HoldRequeueMinutes = chatSMSQueueAttributes.HoldRequeueTimeOut;
                    }
                    else
                    {
                        Logger.Log(Level.Error, "MCCHoldTimer::UpdateRequeueAttributes - Did not find HoldRequeueTimeOut value for SMS Queue with PKey[{0}].", PKey);
                    }
                    break;
                case NodeTypes.MessageCenterChat:
                    RequeueOnLogout = true;

                    var chatrows = Global.YoursiteDS.tblConfig_Attributes_Chat_Queue.Select(string.Format("FKQueue = '{0}'", PKey));
                    if (chatrows.Length == 1)
                    {
                        tblConfig_Attributes_Chat_QueueRow chatQueueAttributes = (tblConfig_Attributes_Chat_QueueRow)chatrows[0];
                        HoldRequeueMinutes = chatQueueAttributes.HoldRequeueTimeOut;
                    }
                    else
                    {
                        Logger.Log(Level.Error, "MCCHoldTimer::UpdateRequeueAttributes - Did not find HoldRequeueTimeOut value for Chat Queue with PKey[{0}].", PKey);
                    }
                    break;
            }
        }

        /// <summary>
        /// Each group ID is looked up, and only groups that resolve to a StatisticsQueueGrp are
        /// refreshed.
        /// </summary>
        private void updateQueueGrpCallsWaitingStats()
        {
            if (QueueGroups.Length != 0)
            {
                for (int j = 0; j < QueueGroups.Length; j++)
                {
                    Device qgrp = DeviceManager.GetQueueGrp(QueueGroups[j]);
                    if (qgrp != null)
                    {
                        if ((qgrp as StatisticsQueueGrp) != null)
                        {
                            (qgrp as StatisticsQueueGrp).UpdateCallsWaitingStats();
                        }
                    }
                }
            }
        }

        #endregion
    }
}
