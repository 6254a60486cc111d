using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    /// <summary>
    /// Live "now" state for a queue or ring group: calls waiting, longest wait, devices available
    /// and open or closed status.
    /// </summary>
    public class QueueNowData : StatsQueueNowData
    {
        [Obsolete("use DevicesAvailable")]
        public Dictionary<string, Device> AA => DevicesAvailable;

        public override bool IsClosed
        {
            get
            {
                // If this is a ring group we need to check closed based on the number of devices present
                // Since all are assigned and none use the MKB / DND states to determine (at the moment?)
                if (MyDevice is RingGroup)
                {
                    // A ring group counts as closed exactly when no devices are present; this
                    // getter overwrites the base value on every read.
                    base.IsClosed = (DevicesPresent.Count == 0);
                }

                return base.IsClosed;
            }
        }

        public QueueNowData(Device queue) : base(queue)
        {
        }

        public override void AuditPresentNotOnThisQueue()
        {
            var rg = MyDevice as RingGroup;

            if (rg != null)
            {
                foreach (VoiceExtn x in rg.Extensions.Values)
                {
                    RefreshPresentNotOnThisQueue(x);
                }

                // Copied to an array first because entries are removed from the dictionary inside
                // the loop.
                var arr = PresentNotOnThisQueue.Values.ToArray();
                foreach (var x in arr)
                {
                    if (!rg.Extensions.ContainsKey(x.MakeKey()))
                    {
                        PresentNotOnThisQueue.Remove(x.MakeKey());
                    }
                }
            }
        }

        public override void Credit(BaseCallControlEvent callControlEvent)
        {
            switch (callControlEvent.EventType)
            {
                    case EventType.CallIsWaiting:
                        if (Logger.ShouldLog(Framework.Common.Logging.Level.Debug))
                        {
                            Logger.Log(Framework.Common.Logging.Level.Debug, "Call is waiting event detected, incrementing calls waiting.");
                        }

                        // The call-is-waiting event adds a waiting call; the other cases below remove it using the
                        // same first call ID.
                        AddWaitingCall(callControlEvent.GlobalCallId.GetFirstCallID(), callControlEvent.EventTime);

                        break;
                
                    case EventType.Abandoned:
                    case EventType.CallWaitingPartyDisconnected:
                        if (Logger.ShouldLog(Framework.Common.Logging.Level.Debug))
                        {
                            Logger.Log(Framework.Common.Logging.Level.Debug, "Event detected indicating call waiting has left. Decrementing calls waiting.");
                        }

                        RemoveWaitingCall(callControlEvent.GlobalCallId.GetFirstCallID(), callControlEvent.EventTime);
                        break;

                    case EventType.CallDistributed:
                        RemoveWaitingCall(callControlEvent.GlobalCallId.GetFirstCallID(), callControlEvent.EventTime);
                        break;

                    case EventType.REMOVED:
                    case EventType.CallOverflowed:
                    case EventType.Redirected:
                    case EventType.CallTransferredEvent:
                        if (Logger.ShouldLog(Framework.Common.Logging.Level.Debug))
                        {
                            Logger.Log(Framework.Common.Logging.Level.Debug, "Event detected indicating call waiting has left. Decrementing calls waiting.");
                        }

                        RemoveWaitingCall(callControlEvent.GlobalCallId.GetFirstCallID(), callControlEvent.EventTime);
                        break;
            }
        }

        public override bool Credit(IRecord record)
        {
            if (!RecordHelper.IsACD(record))
            {
                return false;
            }

            var LastRecord = record as IACDRecord;
            
            if(LastRecord == null)
            {
                return false;
            }

            if(LastRecord.Parser.IsQueueEvent)
            {
                CheckInServiceBasedOnQueueStatusRecord(LastRecord);

                // Only consistent pairs are accepted: both zero, or both above zero. A record such
                // as LW 5 with CW 0 is logged and ignored.
                if ((LastRecord.Parser.LongestWaiting == 0 && LastRecord.Parser.CallsWaiting == 0) || 
                        (LastRecord.Parser.LongestWaiting > 0 && LastRecord.Parser.CallsWaiting > 0))
                {
                    // Captured before CW is overwritten, so it is true only when this record takes
                    // the queue from some waiting calls to none.
                    bool removeOldCalls = (CW != 0 && LastRecord.Parser.CallsWaiting == 0);

                    if (CW != LastRecord.Parser.CallsWaiting)
                    {
                        Dirty = true;
                    }

                    // Must run before LW is updated, because it compares the new longest wait with
                    // the previous one.
                    RefreshLWStartedTime(LastRecord.Parser, PreviousLW);

                    LW = LastRecord.Parser.LongestWaiting;

                    CW = LastRecord.Parser.CallsWaiting;

                    // This is a clause previously hit when physical calls appeared and the logical calls didn't
                    var statsQueue = MyDevice as StatisticsQueue;
                    // When the switch reports an empty queue, any calls still tracked as queued
                    // here are stale and get removed.
                    if (removeOldCalls && statsQueue != null)
                    {
                        var callData = statsQueue.CallData;

                        if (callData != null)
                        {
                            // Collected first and removed afterwards so the snapshot is not
                            // modified while it is being enumerated.
                            var allCalls = new List<string>();

                            // Snapshot without abandoned is active and queued so remove calls to the queue
                            foreach (var snapShotRecord in callData.SnapShotWithoutAbandoned)
                            {
                                if (snapShotRecord.State == CallState.Queued)
                                {
                                    if (snapShotRecord.Queue.Equals(MyDevice.PKey))
                                    {
                                        allCalls.Add(snapShotRecord.ID.ID);
                                    }

                                }
                            }

                            if (allCalls.Count > 0)
                            {
                                if (Logger.ShouldLog(Framework.Common.Logging.Level.Debug))
                                {
                                    Logger.Log(Framework.Common.Logging.Level.Debug,
                                        "Removing stale calls - Removing {0} stale calls for queue {1}",
                                        allCalls.Count, MyDevice.ID);
                                }

                                foreach (string globalID in allCalls)
                                {
                                    callData.RemoveCall(globalID);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (Logger.ShouldLog(Framework.Common.Logging.Level.Debug))
                    {
                        Logger.Log(Framework.Common.Logging.Level.Debug,"Ignoring invalid ACD Queue Statistics record - LW:{0} CW:{1} Record:{2}", 
                            LastRecord.Parser.LongestWaiting, LastRecord.Parser.CallsWaiting, LastRecord.Parser.Record);
                    }
                }
            }

            var iCode = LastRecord.Parser as IMiTAIFunctionCode;

            if (iCode != null)
            {
                if (iCode.IsMiTAIQueueSetDNDEvent)
                {
                    // Setting DND closes the queue; MCC queues are always marked as closed for
                    // business hours.
                    IsClosed = true;

                    if (MyDevice is MCCQueue)
                    {
                        IsClosedDueToBusinessHours = true;
                    }
                    else
                    {
                        // If we are already out of office hours, and someone manually manuverses a queue to DND
                        // causing a manual override, we need to tag it as such.
                        if (IsQueueControlEnabled && !IsQueueStatusManuallySet)
                        {
                            IsClosedDueToBusinessHours = true;
                        }
                        else
                        {
                            IsClosedDueToBusinessHours = false;
                        }
                    }
                }
                else if (iCode.IsMiTAIQueueRemoveDNDEvent)
                {
                    IsClosed = false;
                    IsClosedDueToBusinessHours = false;
                }

                // Ring groups also honour the DND request events, which can override the open or
                // closed state set above.
                if (MyDevice is RingGroup)
                {
                    // Ring group statistics give no calls present count for MKB, so check the DND request events
                    if (iCode.IsMiTAIQueueSetDNDReqEvent)
                    {
                        IsClosed = true;
                    }
                    else if (iCode.IsMiTAIQueueRemoveDNDReqEvent)
                    {
                        IsClosed = false;
                    }
                }
            }

            // Any ACD record returns true, even one ignored as inconsistent.
            return true;
        }

        /// <summary>
        /// This is ugly but in short LW is buggy on the Siemens
        /// used to increment at 1 second intervals even though the call kept overflowing up the path. its improved but only
        /// counts dialable queuestatistics records.
        /// 
        /// IE after the last call has moved up to the next overflow path UCD or exited the path altogether the LW goes down 
        /// temporarily to whatever the LW of the closest call (to this queue?) or the next longest call is. This is guaranteed 
        /// to be less than the original 
        /// </summary>
        /// <param name="parser"></param>
        /// <param name="previousLW"></param>
        private void RefreshLWStartedTime(IACDParser parser, int previousLW)
        {
            // Recomputed only when the longest wait dropped or there was no previous value. While
            // the wait keeps rising, the earlier start time is kept.
            if ((parser.LongestWaiting < previousLW ) || ( previousLW == 0))
            {
                // CW is telling us the longest call was dequeued but theres still another call present, whats the lw??
                var switchServerData = MyDevice.MediaServer as VoiceMediaServer;

                if (parser.CallsWaiting == 0)
                {
                    // With no calls waiting there is no longest-waiting call, so the start time is
                    // cleared.
                    LWStartedTime = DateTime.MinValue;
                    Dirty = true;
                }
                else
                { 
                    // Double sanity checking here we don't know which of these two stats provided is more accurate
                    // will only use the duration that the longest call has been on the queue if its valid to do so.
                    if (switchServerData != null && switchServerData.ACDTime != DateTime.MinValue)
                    {
                        try
                        {
                            var prevStartedTime = LWStartedTime;
                            // Start time is the switch ACD time minus the reported wait, e.g.
                            // 10:00:30 minus 30 s gives 10:00:00.
                            LWStartedTime = switchServerData.ACDTime.Subtract(new TimeSpan(0, 0, parser.LongestWaiting));

                            if (LWStartedTime != prevStartedTime)
                            {
                                Dirty = true;
                            }
                        }
                        catch (Exception excp)
                        {
                            Logger.Log(this, excp);
                        }
                    }
                }
            }
        }

		public override void ExtensionStateChanged(Extn extn, AgentStates oldState, AgentStates newState)
		{

            if (Logger.ShouldLog(Framework.Common.Logging.Level.Debug))
            {
                Logger.Log(Framework.Common.Logging.Level.Debug, "Extension {0} state change from {1} to {2} on queue {3}.", extn, oldState, newState, MyDevice);
            }

            // Some special handling for ring groups
            // Consider standard extensions available once they appear in the queue list

			RingGroup rg = MyDevice as RingGroup;

			if (rg != null)
			{
				// A ring-group extension counts as available only when it is a member, not DND or
				// MKB, present and in service.
				if ( rg.Extensions.ContainsKey( extn.MakeKey() ) && 
					!extn.IsDND && 
					!extn.IsMKB && 
					DevicesPresent.ContainsKey(extn.MakeKey()) && 
					extn.InService
					)
				{
					SetAvailability( extn, true );
				}
				else
				{
					SetAvailability( extn, false );
				}
			}
			else if (AgentStates.META_LOGGEDOUT.Equals(newState) || AgentStates.META_LOGGEDIN_READY.Equals(newState) || AgentStates.META_LOGGEDIN_NOT_READY.Equals(newState))
			{
				SetAvailability(extn, false);
			}
			else
			{ 
				SetAvailability(extn, true);
			}

			// Runs after the availability update for every kind of device.
			UpdateStateLists(extn, newState, oldState);
		}

        protected override IEnumerable<Device> GetDeviceList()
        {
            var rg = MyDevice as RingGroup;

            if (rg != null && rg.Extensions != null)
            {
                return rg.Extensions.Values;
            }

            return base.GetDeviceList();
        }

        protected override Devices.Queue GetAssocQueueForDevice(Device device)
        {
            Devices.Queue assocQueue;

            var voiceExtn = device as VoiceExtn;
            if (voiceExtn != null)
            {
                assocQueue = voiceExtn.AssocQueue;
            }
            else
            {
                assocQueue = base.GetAssocQueueForDevice(device);
            }

            return assocQueue;
        }

        protected override bool IsAvailableToQueue(Device device)
        {
            var voiceExtn = device as VoiceExtn;

            if (voiceExtn != null)
            {
                return voiceExtn.IsAvailableToQueue;
            }

            return base.IsAvailableToQueue(device);
        }

        protected override bool IsInvalidUpdate(Device device)
        {
            var agent = device as Agent;

            if (agent != null)
            {
                if (agent.IsMKB || agent.IsDND)
                {
                    // An MKB or DND agent's update is rejected unless its overriding state is ACD
                    // or special work time.
                    return !agent.GetOverridingState().Equals(AgentStates.ACD) &&
                           !agent.GetOverridingState().Equals(AgentStates.SPECIAL_WORKTIME);
                }

                return false;
            }

            var voiceExtn = device as VoiceExtn;

            if (voiceExtn != null)
            {
                if (voiceExtn.PreviousState.Equals(AgentStates.Ringing))
                {
                    // A voice extension that was ringing and now shows outbound or non-ACD is
                    // treated as an invalid update.
                    return voiceExtn.GetOverridingState().Equals(AgentStates.Outbound) ||
                           voiceExtn.GetOverridingState().Equals(AgentStates.NonACD);
                }

                return false;
            }

            return base.IsInvalidUpdate(device);
        }

		/// <summary>
		/// The unavailable timer changes only when the count moves from one to zero or from zero to
		/// one; duplicate calls change nothing.
		/// </summary>
		protected void SetAvailability(Extn ext, bool available)
		{
			string gid = ext.MakeKey();
			if ((!available) && (DevicesAvailable.ContainsKey(gid)))
			{
				RemoveDeviceFromActiveLists(gid);
				DevicesAvailable.Remove(gid);

                // The last available device just left, so the queue starts its unavailable period
                // now.
                if (DevicesAvailable.Count == 0)
                {
                    ChangeUnavailableTimer(ext.ExtensionNow.CurrentTime, false);
                }
                
                Dirty = true;
			}
			else if ((available) && (!DevicesAvailable.ContainsKey(gid)))
			{
                // Checked before the add, so the timer closes only when the first device becomes
                // available.
                if (DevicesAvailable.Count == 0)
                {
                    ChangeUnavailableTimer(ext.ExtensionNow.CurrentTime, true);
                }

                DevicesAvailable.Add(gid, ext);
			    
                Dirty = true;
			}

            // Runs on every call, even when availability did not change.
            UpdateEstimatedWaitTime();
		}

        /// <summary>
        /// When first unavailable
        /// mark a start time and count
        /// when first avail mark an end time and count
        /// </summary>
        /// <param name="time"></param>
        /// <param name="isNowAvailable"></param>
	    private void ChangeUnavailableTimer(DateTime time, bool isNowAvailable)
	    {
	        if (isNowAvailable)
	        {
	            // A MinValue start means no unavailable period is open, so nothing is added and
	            // the count is unchanged.
	            if (!UnavailableStartTime.Equals(DateTime.MinValue))
	            {
	                // For example, unavailable from 09:00:00 to 09:02:30 adds 150 s to the total
	                // and 1 to NumberUnavailable.
	                TimeSpan currentUnavailableTime = time - UnavailableStartTime;
	                TotalUnavailableTime += currentUnavailableTime;

	                UnavailableStartTime = DateTime.MinValue;
                    NumberUnavailable++;
	            }
	        }
	        else
	        {
	            if (!isNowAvailable)
	            {
	                UnavailableStartTime = time;
	            }
	        }
	    }

        private void CheckInServiceBasedOnQueueStatusRecord(IACDRecord LastRecord)
        {   
            // if we have queued calls and a longest wait time of > 0 the queue must be in service where 
            // we don't (for the moment) know that from MiTAI stat events or port state information
            if ((LastRecord.Parser.CallsWaiting > 0 && LastRecord.Parser.LongestWaiting > 0) || LastRecord.Parser.AgentsAvail > 0)
	        {
	            if (InService == false)
	            {
					// Only a queue not yet in service is switched, and the change is logged as a
					// warning.
					var switchServerData = MyDevice.MediaServer as VoiceMediaServer;
					if (switchServerData != null)
					{
						switchServerData.SetCommsControllerState(true, MyDevice.ID, LastRecord.Parser.Record);
					}

		            if (MyDevice != null && MyDevice.MediaServer != null)
		            {				
			            string devid = MyDevice.ID;
			            string msId = MyDevice.MediaServer.ID;
			            string theString = string.Format(
				            "Setting Queue [{0}-{1}] to InService based on QStatus record {2}"
				            , msId
				            , devid
				            , LastRecord.Parser.Record);

			            Logger.Log(Framework.Common.Logging.Level.Warn, theString);
		            }
	            }
	        }
        }
    }
}
