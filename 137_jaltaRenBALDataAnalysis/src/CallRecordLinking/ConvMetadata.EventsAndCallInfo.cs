/*
 * Maintains one call's in-memory record as call-control and conversation events arrive, and
 * answers queries against that record. Add is the entry point for each event: it appends it to the
 * event list and the optional sorted index, refreshes call info, participants, device states, call
 * IDs, times and segment data, then notifies the tracker. UpdateCallInfo is the single writer of
 * the key/value call-info map; it normalises values, guards values set by IVR or transfer, and
 * mirrors ANI, caller name, DNIS and DNIS name into the From/To keys. That map is shared with
 * GetData, ClientInfo and the queue and agent lookups. CreditConvEvent and the duration helpers
 * add affected devices and per-state time for statistics.
 */
#region using directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.RTStream;

using Elderix.PlatformGateway.Messaging;
using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;

#endregion

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// Class that keeps metadata about calls in memory
    /// </summary>
    public abstract partial class ConvMetadata
    {
        /// <summary>
        /// Resolves the queue device for this call. A queue key stored in call info wins, and
        /// FutureQueueKey is only the fallback; GetQueuePkey uses the opposite order. The result is
        /// null when neither gives a non-empty GUID or the device found is not a Queue.
        /// </summary>
        private Queue FindQueueForCall()
        {
            Queue result = null;
            string queueKey = GetData(c_QUEUE_KEY);
            var queuePkey = Guid.Empty;
            if (string.IsNullOrEmpty(queueKey))
            {
                queuePkey = FutureQueueKey;
            }
            else
            {
                queuePkey = new Guid(queueKey);
            }
            if (queuePkey != Guid.Empty)
            {
                result = Tracker.DeviceMgr.GetDeviceByPkey(queuePkey) as Queue;
            }

            return result;
        }


        /// <summary>
        /// Adjusts a conversation event before it is credited, mainly by adding devices to its
        /// AffectedDevices list, according to the event type. Event types not listed in the switch
        /// are left unchanged.
        /// </summary>
        public void CreditConvEvent(ConvEvent cEvent)
        {
            switch (cEvent.EventType)
            {
                case global::Elderix.PlatformGateway.Messaging.EventType.CallForwarded :
                    // Only forwarding DNs that resolve to a known device through their SIP
                    // endpoint are added. Unresolved DNs are skipped without logging.
                    if (cEvent.ConversationMetadata != null && cEvent.ConversationMetadata.PotentialCallForwardingDNs.Any())
                    {
                        cEvent.ConversationMetadata.PotentialCallForwardingDNs.ForEach
                            ( f =>
                                {
                                    Device dev = MyDeviceMgr.GetDeviceBySipEndpoint(f);
                                    if (dev != null)
                                    {
                                        Logger.Log(Level.Debug, "Adding potential call forwarding device {0} to clear", f);
                                        cEvent.AffectedDevices.Add(dev);
                                    }
                                }
                            );
                    }
                    break;
                case global::Elderix.PlatformGateway.Messaging.EventType.HoldConferenceFailed :
                    // A failed hold conference affects the queue only while this call is still
                    // counted as waiting in the queue's live state.
                    Queue qf = FindQueueForCall();
                    if (qf != null && qf.QueueNow.IsWaitingCall(this))
                    {
                        cEvent.AffectedDevices.Add(qf);
                    }
                    break;
                case global::Elderix.PlatformGateway.Messaging.EventType.HoldConferenceStart :
                    // Credits the Offered time of a transfer to an unknown device. The span runs
                    // from the recorded transfer time to this event, for example 30 seconds when
                    // the transfer was at 5 s and this event at 35 s. Crediting is skipped once
                    // TransferToUnknownCredited is set, or when no transfer time was recorded.
                    if (cEvent.ConversationMetadata.CreditQueueTransferOutCounts.Count > 0)
                    {
                        Queue queue = FindQueueForCall();
                        if (queue != null && cEvent.ConversationMetadata.CreditQueueTransferOutCounts.ContainsKey(queue))
                        {
                            QueueTransferCounts count = cEvent.ConversationMetadata.CreditQueueTransferOutCounts[queue];
                            if (count.TransferToUnknow > 0 && count.TransferToUnknownEventTime != DateTime.MinValue &&
                                !TransferToUnknownCredited)
                            {
                                TimeSpan duration = cEvent.EventTime - count.TransferToUnknownEventTime;
                                cEvent.ConversationMetadata.AddStateDurationForUnknownCalledDevice(queue,
                                                                                                   AgentStates.Offered,
                                                                                                   count.
                                                                                                       TransferToUnknownEventTime,
                                                                                                   cEvent.EventTime,
                                                                                                   duration.TotalSeconds);
                            }
                        }
                    }


                    // CallPickup is recorded on the event's metadata so that queue crediting can
                    // handle pickups differently.
                    if (cEvent.EventCause == global::Elderix.PlatformGateway.Messaging.EventCause.callPickup)
                    {
                        cEvent.ConversationMetadata.CallPickup = true;
                    }
                    break;

                // Removes the first extension device whose DN is in the special-device list from
                // CallInfoParticipants. Only participants keyed by that exact ID are removed.
                case global::Elderix.PlatformGateway.Messaging.EventType.Connected :
                    //we want to remove the 100.101 DN from the call information
                    DeviceId connectedDevice = cEvent.DeviceIDs.FirstOrDefault
                        (d => d.DeviceType == DeviceType.ExtensionDevice && DraleLioSipSettings.SpecialDeviceDNs.Contains(d.Id)
                        );

                    if (connectedDevice != null && !String.IsNullOrEmpty(connectedDevice.Id) &&
                        CallInfoParticipants.ContainsKey(connectedDevice.Id))
                    {
                        DeviceId oldData = null;
                        CallInfoParticipants.TryRemove(connectedDevice.Id, out oldData);
                    }
                    break;
            }
        }

        /// <summary>
        /// The flag is stored as text, so only the exact string "True" counts. A missing key reads
        /// as empty and therefore false.
        /// </summary>
        internal bool IsCallbackConference()
        {
            return GetData(c_IsCallbackConference) == "True";
        }

        /// <summary>
        /// Matches account-code events with code "-1" whose event time and server time agree on
        /// time of day to the millisecond. The date part is not compared. Every other event type
        /// returns false.
        /// </summary>
        private static bool IsSystemNonCompliantCodeEvent(CallEventData targetEvent)
        {
            if (targetEvent.BaseEvent is jaltaRen.CallControl.Events.AccountCodeSetEvent)
            {
                jaltaRen.CallControl.Events.AccountCodeSetEvent accountEvent =
                    targetEvent.BaseEvent as jaltaRen.CallControl.Events.AccountCodeSetEvent;
                if (accountEvent.AccountCode == "-1")
                {
                    return accountEvent.EventTime.ToString("HHmmssfff") == accountEvent.ServerTime.ToString("HHmmssfff");
                }
                return false;
            }
            return false;
        }


        /// <summary>
        /// Sorted event indexing is active in on-demand summarize mode or when sorting of analytics
        /// events is switched on globally.
        /// </summary>
        private static bool UseSortedEvents()
        {
            return Global.IsOnDemandSummarizeMode || Global.SortDataAnalyticsEvents;
        }

        /// <summary>
        /// Adds the event to sortedEvents under a string key that is unique for this call.
        /// Appending an index and retrying until the key is free keeps events that share a
        /// timestamp from overwriting each other. In sorted mode every event passes through here
        /// from Add.
        /// </summary>
        protected void AddSortedEvent(CallEventData targetEvent)
        {
            if (!UseSortedEvents())
            {
                return;
            }

            int index = 0;
            bool found = false;

            // MiTAI call keys are built from the event date, server time, event time and a
            // counter, for example "<yyyyMMdd> <HHmmssfff> <HHmmssfff> 00", then "… 01" if that
            // key is taken.
            if (mDralelioCallStats is MitaiCallStats)
            {
                //DO NOT ALLOW KEY DUPLICATIONS ON SORTED EVENT BECAUSE 
                //IT IS STORED AND ACCESSED IN MEMORY
                //IT MUST BE UNIQUE THROUGHT THE LENGTH OF THE SERVER
                // BE CAREFUL, THIS WILL CHANGE DATA INSERTIONS
                string key;

                string dateKey = targetEvent.BaseEvent.EventTime.ToString("yyyyMMdd");
                string eventTime = targetEvent.BaseEvent.EventTime.ToString("HHmmssfff");
                string serverTime = targetEvent.BaseEvent.ServerTime.ToString("HHmmssfff");

                // The flag stays set once any non-compliant account-code event has been seen on
                // this call. Later Disconnect events then trigger the re-keying below.
                mHasNonCompliantEventsWithSameTimeStamps = mHasNonCompliantEventsWithSameTimeStamps ||
                                                           IsSystemNonCompliantCodeEvent(targetEvent);

                if (mHasNonCompliantEventsWithSameTimeStamps &&
                    targetEvent.BaseEvent.EventType == jaltaRen.CallControl.Events.EventType.Disconnect)
                {
                    // Takes the latest sorted event on the same DN that matches the non-compliant
                    // pattern. It is removed and re-added under the Disconnect's date and times,
                    // with its ServerTime set to the Disconnect's. That way it is grouped with the
                    // Disconnect instead of its own timestamp.
                    var postEvent = sortedEvents.LastOrDefault
                        (e => e.Value.BaseEvent.DN == targetEvent.BaseEvent.DN && IsSystemNonCompliantCodeEvent(e.Value));
                    if (postEvent.Value != null)
                    {
                        sortedEvents.Remove(postEvent.Key);
                        postEvent.Value.BaseEvent.ServerTime = targetEvent.BaseEvent.ServerTime;

                        bool isFree = false;
                        while (!isFree)
                        {
                            // This loop uses a three-digit counter, and it shares index with the
                            // loop below. The Disconnect itself therefore starts from the next
                            // counter value after the one the moved event took.
                            key = string.Format
                                ("{0} {1} {2} {3:000}", dateKey, serverTime, eventTime, index++);
                            if (!sortedEvents.ContainsKey(key))
                            {
                                sortedEvents.Add(key, postEvent.Value);
                                isFree = true;
                            }
                        }
                    }
                }

                while (!found)
                {
                    key = string.Format
                        ("{0} {1} {2} {3:00}", dateKey, serverTime, eventTime, index++);
                    if (!sortedEvents.ContainsKey(key))
                    {
                        sortedEvents.Add(key, targetEvent);
                        found = true;
                    }
                }

                return;
            }

            // Other call statistics key by the event's unique primary key plus a two-digit
            // counter. A repeated pkey still gets a distinct key.
            while (!found)
            {
                string key =
                    string.Format
                        ("{0} {1:00}", targetEvent.UniqueEventPkey.ToString(), index++);
                if (!sortedEvents.ContainsKey(key))
                {
                    sortedEvents.Add(key, targetEvent);
                    found = true;
                }
            }
        }

        /// <summary>
        /// Records one event and, for live events or events on non-offboard media, runs the full
        /// update chain. When live is false and the current media is offboard, only the event
        /// lists, sorted index, media, call info and detail tracking are updated.
        /// </summary>
        public virtual void Add(CallEventData targetEvent, bool live = true)
        {
            // TimeOfLastStateChange moves on the first traced event, or when the trace type
            // differs from the last stored event. The last stored event may itself be one ignored
            // for tracing.
            if (!targetEvent.IgnoreForTrace) {
                if (!events.Any())
                {
                    TimeOfLastStateChange = targetEvent.EventTime;
                }
                else if (targetEvent.TraceEventType != events.LastOrDefault().TraceEventType)
                {
                    TimeOfLastStateChange = targetEvent.EventTime;
                }
            }

            // The event must be in events before the update steps below run, and AddSortedEvent
            // depends on the prior state of sortedEvents.
            events.Add(targetEvent);
            AddSortedEvent(targetEvent);

            // CurrentMedia keeps the last non-null media. Events without media leave it unchanged
            // for later steps such as the offboard check below.
            if (targetEvent.Media != null)
                CurrentMedia = targetEvent.Media;

            UpdateCallInfo(targetEvent);
          
            if (live || !MediaTypeHelper.IsOffboardMedia(CurrentMedia.NodeType))
            {
                targetEvent.UpdateCallParticipants(CallParticipants, this);

                UpdateDeviceState(targetEvent);
                
                UpdateCallIdList(targetEvent);

                UpdateLastEventTime(targetEvent);

                UpdateSupplementaryInfo(targetEvent);

                UpdateSegmentInfo(targetEvent);

                SetTimeOfferedToSystem(targetEvent.OfferedToSystemTime);

                // Refreshes the visual queue detail without forcing, then stamps the call with the
                // tracker's current time.
                if (Tracker != null)
                {
                    Tracker.UpdateVisualQCallDetail(this, false);
                    this.LastEventTime = Tracker.CurrentTime;
                }

                if (targetEvent.BaseEvent != null)
                {
                    // The IVR exit time is set on every event of an ACD call. For other calls it
                    // is set only on call-received or call-delivered events.
                    if (IsACD || targetEvent.BaseEvent is CallReceivedEvent || 
                        targetEvent.BaseEvent is CallDeliveredEvent)
                        SetIVRExitTime(targetEvent.BaseEvent.EventTime);
                }

                CalculateCallFinished();
            }

            // With call detail tracking on, every event appends the current call-info XML to
            // DetailTrackingList, live or not.
            if (Tracker != null && Tracker.CallDetailTracking)
            {
                DetailTrackingList.Add(this.ClientInfo);
            }
        }

        /// <summary>
        /// Get DNIS name based on given DNIS ID.
        /// Notes: DNIS name is stored in the DNIS device as its alias.
        /// </summary>
        /// <param name="dnisID">The ID of the DNIS</param>
        /// <returns> the name of the DNIS. Empty string if DNIS is not configured with a name. </returns>
        public string GetDNISName(string dnisID)
        {
            string name = string.Empty;

            #region Fill DNIS Name From Alias

            Device dnisDevice;
            // Searches each media known to the device manager in turn and stops at the first one
            // that has this DNIS configured.
            foreach (var kvPair in MyDeviceMgr.Media)
            {
                dnisDevice = MyDeviceMgr.GetDNIS(kvPair.Key, dnisID);
                if (dnisDevice != null)
                {
                    name = dnisDevice.Name;
                    break;
                }
            }

            return name;

            #endregion
        }

        /// <summary>
        /// An unknown detail type gives an empty string, never an exception.
        /// </summary>
        public string GetDetail(string detailType)
        {
            if (!callDetails.ContainsKey(detailType))
                return string.Empty;

            return callDetails[detailType].Value;
        }

        public string GetDetail(CallEventDetailType detailType)
        {
            return this.GetDetail(detailType.ToString());
        }

        /// <summary>
        /// Returns a new dictionary of detail values. Later changes to callDetails do not alter the
        /// returned map's entries.
        /// </summary>
        public Dictionary<string, string> GetAllDetails()
        {
            var map = new Dictionary<string, string>(this.callDetails.Count);
            foreach (string key in this.callDetails.Keys)
            {
                map[key] = this.callDetails[key].Value;
            }

            return map;
        }

        /// <summary>
        /// Does nothing here; subclasses override it to decide whether the call has finished. Add
        /// calls it last in the live update chain.
        /// </summary>
        public virtual void CalculateCallFinished()
        {
        }

        /// <summary>
        /// FutureQueueKey takes precedence over the stored queue key. A missing or unparsable
        /// stored key yields Guid.Empty, because TryParse leaves the default value.
        /// </summary>
        public Guid GetQueuePkey()
        {
            if (FutureQueueKey != Guid.Empty)
                return FutureQueueKey;

            Guid queueKey;

            Guid.TryParse(GetData(c_QUEUE_KEY), out queueKey);
            return queueKey;
        }

        /// <summary>
        /// Gets the agent device that received the queue call, returns null if there was not a queue based receipt.
        /// </summary>
        /// <returns>The receiving agent device, null if not found or not a receiving agent</returns>
        public Device GetReceivingAgent()
        {

            Device agent = null;
            // The receiving agent is found through the pkey stored in call info. Both a missing
            // key and an unknown device return null, after an Entry-level log.
            string agentHandlerPkey = GetData(c_RECEIVING_AGENT_KEY);

            if (string.IsNullOrEmpty(agentHandlerPkey))
            {
                Logger.Log(Level.Entry, "LinkedCall.GetReceivingAgent - could not get the Receiving Agent PKey from the call");
            }
            else
            {
                agent = MyDeviceMgr.GetDeviceByPkey(Guid.Parse(agentHandlerPkey));
                if (agent == null)
                {
                    Logger.Log(Level.Entry,
                               "LinkedCall.GetReceivingAgent - could not get the agent for Pkey '{0}' ",
                               agentHandlerPkey);
                }
            }
            return agent;

        }

        /// <summary>
        /// Builds a map of each requested key to its call-info value, with empty strings for absent
        /// keys. Duplicate keys collapse into one entry.
        /// </summary>
        public Dictionary<string, string> GetData(params string[] keys)
        {
            Dictionary<string, string> requests = new Dictionary<string, string>();
            foreach (string key in keys)
            {
                requests[key] = GetData(key);
            }
            return requests;

        }

        /// <summary>
        /// Each map entry holds the value in Item1 and, in Item2, whether it was set by IVR or
        /// transfer. This accessor returns only the value, or an empty string when the key is
        /// absent.
        /// </summary>
        public string GetData(string key)
        {
            if (!m_callInfoMap.ContainsKey(key))
                return string.Empty;

            return m_callInfoMap[key].Item1;
        }

        public bool ContainsKey(string key)
        {
            return m_callInfoMap.ContainsKey(key);
        }

        /// <summary>
        /// Keeps the current value but clears the IVR/transfer flag, so later ordinary writes may
        /// replace it. A missing key is created with an empty value.
        /// </summary>
        public void ResetCallInfo(string key)
        {
            m_callInfoMap[key] = new Tuple<string, bool>(GetData(key), false);
        }

        /// <summary>
        /// Applies each pair through the single-key overload in dictionary enumeration order, with
        /// the same overwrite and IVR flags for all.
        /// </summary>
        public void UpdateCallInfo(Dictionary<string, string> data, bool overrite, bool setByIVR = false)
        {
            foreach (var kvp in data)
            {
                UpdateCallInfo(kvp.Key, kvp.Value, overrite, setByIVR);
            }
        }

        /// <summary>
        /// True when the stored number is in E.164 form and the new one ends with the same digits.
        /// For example, a stored "+4412345" and a new "004412345" match, so the new value is not
        /// stored. Equal numbers and null inputs return false.
        /// </summary>
        private bool IsNumberSubSetOfE164(string currentFromNumber, string newFromNumber)
        {
            if(
                !(currentFromNumber == null || newFromNumber == null)
                && (currentFromNumber != newFromNumber)
                && (currentFromNumber.StartsWith("+"))
                && (newFromNumber.EndsWith(currentFromNumber.Substring(1)))
            )
            {
                Logger.Log(this, Level.Debug, "The number [{0}] is a subset of [{1}] newFromNumber, we will not add this to the participants", currentFromNumber, newFromNumber);
                
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// Sets one call info value. The value is written when overwrite is set (the default), when the key is
        /// new or empty, or when the stored value was not set by IVR/transfer and this call is not
        /// either. DNIS, ANI, caller name and DNIS name values are mirrored into the To/From keys.
        /// Any write clears the cached XML.
        /// </summary>
        public void UpdateCallInfo(string key, string value, bool overwrite = true, bool setByIVROrTransfer = false)
        {
            // isDNISDevice becomes true only when the DNIS value is actually replaced. Only then
            // is the DNIS mirrored into the To address at the end.
            bool isDNISDevice = false;
            if (value == null)
            {
                value = "";
                Logger.Log(
                    Level.Warning, "Trying to set key {0} with null. Setting to empty string.",
                    key);
            }

            // A caller name equal to the stored ANI holds no name, so it is blanked before
            // storing.
            if (key == c_CALLER_NAME_KEY &&
                m_callInfoMap.ContainsKey(c_ANI_KEY) && !string.IsNullOrEmpty(m_callInfoMap[c_ANI_KEY].Item1) && m_callInfoMap[c_ANI_KEY].Item1.Equals(value))
                    value = "";

            // A From address dialled with the current media's access code is converted to that
            // line's URI through the device manager.
            if(key == c_FROM_ADDRESS && CurrentMedia != null && value.StartsWith(CurrentMedia.AccessCode))
            {
                value = MyDeviceMgr.GetLineUriByDialable( CurrentMedia.ID, value);
            }

            // A new ANI or From address that only restates the stored E.164 number is dropped, so
            // the leading "+" form is kept.
            if(key == c_FROM_ADDRESS || key == c_ANI_KEY)
            {
                if(m_callInfoMap.ContainsKey(key) && IsNumberSubSetOfE164(m_callInfoMap[key].Item1, value))
                {
                    return;
                }
            }
            
            //Replace if there's any escape character in value with empty string
            value = EscapeCharactersFromValue(value);
            
            // the caller name service has a better lookup than the server
            if ((String.IsNullOrEmpty(value)) && (key == c_FROM_NAME))
            {
                value = Tracker.GetCallerNameByNumber(GetData(c_FROM_ADDRESS));
                if (string.IsNullOrEmpty(value))
                    overwrite = true;
            }

            // The write happens when overwrite is set, when the key is new or empty, or when
            // neither the stored value nor this write comes from IVR/transfer. Inside, non-DNIS
            // keys apply a stricter test: a value flagged by IVR/transfer is kept unless this
            // write is also flagged, even with overwrite set.
            if (
                overwrite ||
                !m_callInfoMap.ContainsKey(key) ||
                (String.IsNullOrEmpty(m_callInfoMap[key].Item1))
                ||
                (m_callInfoMap.ContainsKey(key) && !m_callInfoMap[key].Item2 && !setByIVROrTransfer)
                )
            {
                if (key == c_DNIS_KEY || key == "DNIS")
                {
                    string validDNIS;

                    // The value is used directly if it is a configured DNIS. Otherwise GetDNIS
                    // maps it to one, and the raw value is kept when no mapping is found.
                    if (MyDeviceMgr.IsDNIS(value))
                    {
                        validDNIS = value;
                    }
                    else
                    {
                        validDNIS = GetDNIS(value);
                        if (string.IsNullOrEmpty(validDNIS))
                            validDNIS = value;
                    }
                    
                    if (NeedtoReplaceDNIS(key, validDNIS))
                    {
                        isDNISDevice = true;
                        // The stored DNIS is the original value with the callback outbound prefix
                        // stripped, not the mapped DNIS. The matching DNIS device is then credited
                        // and timed from TimeCreated.
                        validDNIS = StripOutboundPrefixForCallbacks(value);
                        m_callInfoMap[key] = new Tuple<string, bool>(validDNIS, setByIVROrTransfer);
                        
                        if (!string.IsNullOrEmpty(validDNIS))
                        {
                            DnisDigits = MyDeviceMgr.GetDNIS(this.CurrentMedia.ID, validDNIS);
                            if (DnisDigits != null)
                            {
                                AddDeviceAffected((DNISDigits)DnisDigits);
                                SetTimeOfferedToDevice(DnisDigits, TimeCreated);
                            }

                            string dnisName = GetDNISName(validDNIS);
                            // A configured DNIS name is written through the recursive call, which
                            // also mirrors it into the To name.
                            if (!String.IsNullOrEmpty(dnisName))
                                UpdateCallInfo(c_DNIS_NAME_KEY, dnisName, true, setByIVROrTransfer);
                        }
                    }
                    else
                    {
                        // When the DNIS is not replaced, value reverts to the stored DNIS, so the
                        // branches after this see the stored value.
                        value = GetData(c_DNIS_KEY);
                    }
                }
                else
                {
                    // The condition holds for IVR/transfer writes, for new keys, and for ordinary
                    // writes over unflagged values. Only ordinary writes over flagged values are
                    // refused.
                    if (setByIVROrTransfer || ((m_callInfoMap.ContainsKey(key) && !m_callInfoMap[key].Item2 && !setByIVROrTransfer) || !m_callInfoMap.ContainsKey(key)))
                    {
                        // A DNIS name is replaced by the name configured for the stored DNIS when
                        // one exists. The supplied value is used only as a fallback.
                        if (key == c_DNIS_NAME_KEY && m_callInfoMap.ContainsKey(c_DNIS_KEY))
                        {
                            string dnisName = GetDNISName(GetData(c_DNIS_KEY));
                            if (!String.IsNullOrEmpty(dnisName))
                                value = dnisName;
                        }

                        m_callInfoMap[key] = new Tuple<string, bool>(value, setByIVROrTransfer);
                        if (key == c_QUEUE_KEY)
                        {
                            Guid queueId;
                            // Storing a queue key also refreshes the Queue reference. A value that
                            // is not a GUID clears it to null.
                            Queue = Guid.TryParse(value, out queueId)
                                ? (Queue)MyDeviceMgr.GetQueueByPkey(new Guid(value))
                                : null;
                        }
                    }

                    // A non-empty ANI that matches a configured ANI device credits that device and
                    // sets its offered time to TimeCreated.
                    if (key == c_ANI_KEY && m_callInfoMap.ContainsKey(c_ANI_KEY) &&
                        !String.IsNullOrEmpty(m_callInfoMap[key].Item1))
                    {
                        var aniDigits = MyDeviceMgr.GetANI(m_callInfoMap[key].Item1) as ANIDigits;
                        if ( aniDigits != null )
                        {
                            AddDeviceAffected(aniDigits);
                            SetTimeOfferedToDevice(aniDigits, TimeCreated);
                        }
                    }

                    // MCCBUG-2792, the verified digits is sometimes empty. Use collected digits in this case.
                    if (key == c_VERIFIED_COLLECTED_DIGITS_KEY || key == c_COLLECTED_DIGITS_KEY)
                    {
                        if (!String.IsNullOrEmpty(m_callInfoMap[key].Item1))
                        {
                            // Always record Verified-Collected-Digits (<VerifiedCollectedDigits>) as it is.
                            m_callInfoMap[c_COLLECTED_INFO_KEY] = m_callInfoMap[key]; 
                        }
                    }
                }

                // Each non-empty global call ID value is also registered in the call's ID list.
                if (key == c_GLOBAL_CALL_ID || key == c_PRIMARY_GLOBAL_CALL_ID || key == c_SECONDARY_GLOBAL_CALL_ID)
                {
                    if (!string.IsNullOrEmpty(value))
                        AddCallId(value);
                }

                if (key == C_TIME_OFFERED_TO_AGENT)
                {
                    DateTime date;
                    // An unparsable time leaves date at DateTime.MinValue, so TimeOfferedToAgent
                    // is left unchanged.
                    DateTime.TryParse(value, out date);
                    if (date != DateTime.MinValue)
                        TimeOfferedToAgent = date;
                }

                // Mirroring recurses with overwrite on and no IVR flag. A From address or From
                // name write ends in the empty "ignore" branches below, so the recursion stops
                // after one level.
                if (key == c_ANI_KEY)
                {
                    UpdateCallInfo(c_FROM_ADDRESS, value, true, false);
                }
                else if (key == c_CALLER_NAME_KEY)
                {
                    UpdateCallInfo(c_FROM_NAME, value, true, false);
                }
                else if (key == c_DNIS_KEY && isDNISDevice)
                {
                    value = StripOutboundPrefixForCallbacks(value);
                    UpdateCallInfo(c_TO_ADDRESS, value, true, false);
                }
                else if (key == c_DNIS_NAME_KEY)
                {
                    UpdateCallInfo(c_TO_NAME, value, true, false);
                }
                else if ((key == c_FROM_ADDRESS) && m_callInfoMap.ContainsKey(c_ANI_KEY) && !setByIVROrTransfer)
                {
                    //ignore from address if ani exists
                }
                else if ((key == c_FROM_NAME) && m_callInfoMap.ContainsKey(c_CALLER_NAME_KEY) && !setByIVROrTransfer)
                {
                    //ignore from name if caller name exists
                }
                else if(key == c_IsCallbackConference)
                {
                    // A "False" callback-conference entry is removed instead of stored.
                    // IsCallbackConference treats a missing key as false anyway.
                    if((m_callInfoMap.ContainsKey(c_IsCallbackConference) && 
                           m_callInfoMap[c_IsCallbackConference].Item1 == "False")) 
                    {
                        //try remove if it's false, to minimize call info length
                        m_callInfoMap.Remove(c_IsCallbackConference); 
                    }
                }

                // Any accepted write clears the cached XML, so ClientInfo rebuilds it on the next
                // read.
                m_XMLCallInfo = String.Empty;
            }
        }

        /// <summary>
        /// Strips every U+0007 control character from the value. Other characters are left as they
        /// are.
        /// </summary>
        private string EscapeCharactersFromValue(string value)
        {
            value = value.Replace("\u0007", "");
            
            return value;
        }

        public void AddAnnotation(CallAnnotation note)
        {
            m_annotations.Add(note);
        }
  
        /// <summary>
        /// Returns the stored list itself when maxCount is -1, not less than the count, or when
        /// there is at most one annotation. Otherwise it returns a new list of the newest maxCount
        /// entries; for example, with five annotations and maxCount 2, Skip(3) keeps the last two.
        /// </summary>
        public List<CallAnnotation> GetAnnotations(int maxCount)
        {
            if (maxCount == -1 || maxCount >= m_annotations.Count || m_annotations.Count <= 1)
            {
                return m_annotations;
            }
            if (maxCount < m_annotations.Count)
            {
                return m_annotations.Skip(m_annotations.Count - maxCount).ToList();
            }

            return new List<CallAnnotation> { m_annotations.Last() };
        }

        /// <summary>
        /// Records an abandon on the agent at eventTime with the agent's Abandoned state duration.
        /// A second event with the same end time updates the existing entry instead of adding one.
        /// The abandon is not added if a queue already holds a dequeued-unanswered entry at that
        /// time.
        /// </summary>
        public void AddAbandonedDevices(ConvAgent convAgent, DateTime eventTime)
        {
            var abandonedCallsData = new AbandonedCallsData();

            if (!AbandonedCallsByAgent.Keys.Contains(convAgent.PKey))
            {
                AbandonedCallsByAgent[convAgent.PKey] = new List<AbandonedCallsData>();
            }
            else
            {
                // Find returns null when no entry has this end time, which leads to the new-entry
                // path below.
                abandonedCallsData =
                    AbandonedCallsByAgent[convAgent.PKey].Find(c => c.EndTime == eventTime);
                if (abandonedCallsData != null)
                {
                    // We've received an event with a duplicate timestamp. This may indicate we've received two events
                    // from the two different event spooling files during initialisation.
                    // In this case, update the existing details, but do not add to the list. (MCCBUG-4587)
                    Logger.Log(this, Level.Debug, 
                        "Updating existing call  abandoned on the agent, due to duplicate events for  [{0}]",
                        convAgent.ID);

                    abandonedCallsData.EndTime = eventTime;
                    abandonedCallsData.Duration = GetStateDuration(convAgent, AgentStates.Abandoned);
                    return; 
                }
            }

            if (abandonedCallsData == null)
            {
                abandonedCallsData = new AbandonedCallsData();
            }

            if (DequeuedUnansweredQueues != null)
            {
                foreach (Guid guid in DequeuedUnansweredQueues.Keys)
                {
                    // If any queue already recorded a dequeued-unanswered entry at this exact
                    // time, the abandon counts against the queue only. The agent list is left
                    // unchanged.
                    if (
                        DequeuedUnansweredQueues[guid].Any(
                            c => c.mTime == eventTime))
                    {
                        // in here we check if Exists on to the Queues, otherwise we will add to the call history
                        Logger.Log(this, Level.Debug,
                                   "Ignoring call abandoned on the agent, since it's already marked on the queue  [{0}]",
                                   convAgent.ID);
                        return;
                    }
                }
            }

            if (abandonedCallsData != null)
            {
                abandonedCallsData.EndTime = eventTime;
                abandonedCallsData.Duration = GetStateDuration(convAgent, AgentStates.Abandoned);
                AbandonedCallsByAgent[convAgent.PKey].Add(abandonedCallsData);
            }
        }

        /// <summary>
        /// Call info as XML, built lazily from the call-info map. The cache lives until
        /// UpdateCallInfo clears it with a write.
        /// </summary>
        public string ClientInfo
        {
            get
            {
                if (string.IsNullOrEmpty(m_XMLCallInfo))
                {
                    m_XMLCallInfo = CreateXMLDataFromKeyValueData(m_callInfoMap);
                }

                return m_XMLCallInfo;
            }
        }

        /// <summary>
        /// Attribute describing the time this call was offered to the Queue
        /// </summary>
        public DateTime TimeOfferedToQueue { get; set; }

        /// <summary>
        /// Attribute describing the time this call was offered to the Queue for custom reporting
        /// which is different because it uses information from the ServiceReady Event, which we do not want to use elsewhere
        /// Calculated from the first ServiceReady event in the Conversation that is multiarc
        /// </summary>
        public DateTime TimeOfferedToQueueForReporting { get; set; }

        /// <summary>
        /// The Time in seconds that needs to elapse before this call can be killed
        /// </summary>
        public int CallKillTimeSeconds
        {
            get { return callKillTimeSeconds; }

            set
            {
                callKillTimeSeconds = value;
            }
        }

        /// <summary>
        /// Is this VirtualWaitingMood callback call.
        /// </summary>
        public bool IsVWMCallback { get; set; }

        /// <summary>
        /// True when any queue mapped for a device on this call is a ring group. Null entries are
        /// skipped.
        /// </summary>
        public bool HasRingGroups
        {
            get
            {
                foreach (Queue queue in QueueForDevice.Values)
                {
                    if (queue != null && queue.IsRingGroup)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool IsQueueCallTransferredToAgent { get; set; }
        public bool IsQueueCallTransferredToNotAgent { get; set; }
        public bool IsTransferredToDectPhone { get; set; }

        public ConvEvent LastEvent { get; set; }

        public ConvEvent PreviousToLastEvent { get; set; }
        public ConvAgent DeviceToBeTransferred { get; set; }

        /// <summary>
        /// Builds a semicolon-separated list with "Type ID; " for each participant whose key
        /// resolves to a device, and the participant's stored value otherwise.
        /// </summary>
        public string GetParticipantDevicesAsString()
        {
            var sb = new StringBuilder();
            foreach (var on in this.CallParticipants)
            {
                Device device = this.MyDeviceMgr.GetDeviceByPkey(on.Key);
                if (device != null)
                {
                    sb.AppendFormat("{0} {1}; ", device.Type, device.ID);
                }
                else
                {
                    sb.Append(on.Value).Append("; ");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Sums the two non-ACD states, to a DN and to a queue. A null device gives 0.
        /// </summary>
        public int GetTotalNonACDOnlyCallDuration(Device device)
        {
            int totalDuration = 0;
            if (device != null)
            {
                totalDuration += GetStateDuration(device, AgentStates.NonAcdDn);
                totalDuration += GetStateDuration(device, AgentStates.NonAcdQ);
            }

            return totalDuration;
        }

        /// <summary>
        /// Sums the two outbound states, to a DN and to a queue. A null device gives 0.
        /// </summary>
        public int GetTotalOutOnllyCallDuration(Device device)
        {
            int totalDuration = 0;
            if (device != null)
            {
                totalDuration += GetStateDuration(device, AgentStates.OutboundToDn);
                totalDuration += GetStateDuration(device, AgentStates.OutboundToQ);
            }

            return totalDuration;
        }

        /// <summary>
        /// Connected time is added only when some non-ACD or outbound time exists. For example,
        /// NonAcdDn 10 and OutboundToDn 5 with Connected 30 gives 45, while no non-ACD or outbound
        /// time gives 0 even with 30 seconds connected.
        /// </summary>
        public int GetTotalNonACDCallDuration(Device device)
        {
            int totalDuration = 0;
            if (device != null)
            {
                totalDuration += GetStateDuration(device, AgentStates.NonAcdDn);
                totalDuration += GetStateDuration(device, AgentStates.NonAcdQ);
                totalDuration += GetStateDuration(device, AgentStates.OutboundToDn);
                totalDuration += GetStateDuration(device, AgentStates.OutboundToQ);
                if (totalDuration > 0)
                    totalDuration += GetStateDuration(device, AgentStates.Connected);
            }

            return totalDuration;
        }

        /// <summary>
        /// ACD calls outrank non-ACD calls. Between two ACD calls the one offered to the system
        /// earlier wins. A non-ACD call never outranks another call, and neither does an ACD call
        /// offered at the same time.
        /// </summary>
        public bool IsMoreImportant(ConvMetadata targetCall)
        {
            var result = false;

            if (IsACD && targetCall.IsACD)
                result = TimeOfferedToSystem < targetCall.TimeOfferedToSystem;
            else if (IsACD && !targetCall.IsACD)
                result = true;

            return result;
        }

        /// <summary>
        /// Covers the full ACD handling: offered, alerting, connected and both outbound states.
        /// </summary>
        internal int GetTotalACDCallDuration(Device device)
        {
            int totalDuration = 0;
            if (device != null)
            {
                totalDuration += GetStateDuration(device, AgentStates.Offered);
                totalDuration += GetStateDuration(device, AgentStates.Alerting);
                totalDuration += GetStateDuration(device, AgentStates.Connected);
                totalDuration += GetStateDuration(device, AgentStates.OutboundToDn);
                totalDuration += GetStateDuration(device, AgentStates.OutboundToQ);
            }

            return totalDuration;
        }

        /// <summary>
        /// Only the offered and alerting time before the call was answered.
        /// </summary>
        internal int GetOnlyACDCallDuration(Device device)
        {
            int totalDuration = 0;
            if (device != null)
            {
                totalDuration += GetStateDuration(device, AgentStates.Offered);
                totalDuration += GetStateDuration(device, AgentStates.Alerting);
            }

            return totalDuration;
        }

        /// <summary>
        /// When a call arrives at the ACD
        /// </summary>
        public DateTime ACDTime { get; set; }

        public bool IsMitaiRequestHelpCall { get; set; }


        /// <summary>
        /// A flag indicating whether the CallPickup occurred - we will handle the credit on queue state behavior change
        /// </summary>
        public bool CallPickup { get; private set; }

        /// <summary>
        /// Holds the dns on both sides of a transfer for the purposes of crediting a queue transfer and clearing out
        /// 
        /// </summary>
        public List<string> PotentialTransferDNs { get; internal set; }

        /// <summary>
        /// Marks this call as a call that we have not seen the retrieve request by the callback device, and we need to apply the queue
        /// transfer logic to remove this call from the aqit we are retrying to create a voice call
        /// </summary>
        public bool ProcessRetrieveEvent { get; internal set; }

        public List<string> PotentialCallForwardingDNs { get; internal set; }

        /// <summary>
        /// Has a map of the dns to the device that we used for media, can be multiple dns back to the 100.101 s  
        /// </summary>
        public Dictionary<string, Device> SpecialDnToDeviceMap { get; internal set; }

        public List<string> SpecialDeviceDN { get; internal set; }

        public string PotentialTransferredCallID { get; internal set; }


        public bool HasCallParticipantsChanged { get; private set; }

        /// <summary>
        /// Keeps only the latest state per device; events without a device change nothing.
        /// </summary>
        private void UpdateDeviceState(CallEventData targetEvent)
        {
            if (targetEvent.Device != null)
                deviceStates[targetEvent.Device] = targetEvent.DeviceState;
        }

        /// <summary>
        /// Collects call IDs from the event. Timer conversation events are ignored entirely, and
        /// nothing happens without a tracker.
        /// </summary>
        private void UpdateCallIdList(CallEventData targetEvent)
        {
            if (Tracker != null)
            {
                if (targetEvent is ConversationEventData)
                {
                    ConvEvent cEvent = (targetEvent as ConversationEventData).ConversationEvent;
                    if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.Timer)
                    {
                        return;
                    }

                    // Transfer Conference Created is a NEW call and the GCID is DIFFERENT
                    // We need to save this GCID in the Processing Call, as the prospect for the ORIGINAL GCID
                    // For Media to join back during Transfer Conference Merge.
                    if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.Originated && 
                        cEvent.EventCause == global::Elderix.PlatformGateway.Messaging.EventCause.ConferenceCreated)
                    {
                        ProspectOriginalCallId = cEvent.GlobalCallId;
                        IsCallCreatedForTransfer = true;
                    }
                }

                //add unique call ids
                //don't add the call id again if it's already part of GlobalCallIDs
                //In case of outbound conditions, for ext1-> ext2 -> ext3 (OUTBOUND) -> TT ->ext400
                //the birthday of trunk device was getting set to the time when the outbound queue will be placed (TimeQueued)
                //while parsing (ext2 -> ext3 <QUEUE>OUTBOUND</QUEUE>) - this will culimate in the millisecond (after it has been set once)
                //as the call id is already set in GlobalCallIDs in the previous event (ext1 -> ext2)
                foreach (string callId in targetEvent.CallIds.Where(callId => !GlobalCallIDs.Contains(callId)))
                {
                    AddCallId(callId, targetEvent.EventTime);
                }


                // The supplemental ID is combined with the current media into a key. It is added
                // once to LocalCallIDs, which then holds one entry per distinct key.
                var supplementalCallId = ConversationTracker.CreateCallIDKey(CurrentMedia, targetEvent.SupplementalCallId);
                if (!LocalCallIDs.Contains(supplementalCallId))
                {
                    LocalCallIDs.Add(supplementalCallId);
                }

                // Update LocalCallIdMap at beginning of calls
                if ((targetEvent is MiTAICallEventData) && (((MiTAICallEventData)targetEvent).BaseEvent is PathRequestEvent))
                {
                    Tracker.UpdateLocalCallIdMap(this);
                }


            }
        }

        private void UpdateLastEventTime(CallEventData targetEvent)
        {
            // Keeps the date from the tracker's current time and the event's hour, minute and
            // second. Milliseconds are dropped. The value moves only when the event time is later
            // than the stored LastEventTime.
            if (targetEvent.EventTime > LastEventTime)
            {
                LastEventTime = new DateTime(
                    Tracker.CurrentTime.Year,
                    Tracker.CurrentTime.Month,
                    Tracker.CurrentTime.Day,
                    targetEvent.EventTime.Hour,
                    targetEvent.EventTime.Minute,
                    targetEvent.EventTime.Second
                    );
            }
        }
    }
}
