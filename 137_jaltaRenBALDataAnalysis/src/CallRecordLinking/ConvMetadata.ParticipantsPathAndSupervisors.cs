using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using Elderix.PlatformGateway.Utils;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using System.Text;
using System.Xml;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.BAL.DataAnalysis.Event;
using System.IO;
using jaltaRen.Configuration.BusinessObjects;
using System.Collections.Specialized;
using Employee = jaltaRen.BAL.DataAnalysis.Devices.Employee;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public abstract partial class ConvMetadata
    {
        /// <summary>
        /// UpdateCallInfoParticipants() tracks participants of a call while the call is active.
        /// There are three cases where this method is called to add or remove participants.
        /// 1) The first party Hold event where an outbound consultation call is tracked and added to the IncomingCallInfo object.
        /// 2) ACD agent release, call is redirected back to the queue and we should remove the agent from participant list
        /// 3) Call completion so we can trigger stats
        /// </summary>
        private void UpdateCallInfoParticipants(ConvEvent cEvent, DeviceId party, bool addParty)
        {
            if (party == null)
            {
                if (Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.DEBUG))
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "ConvMetadata::UpdateCallInfoParticipants - Device is null. No party modified.");
                }
                return;
            }
            bool participantModified = false;
            string key = party.Id;
            if (String.IsNullOrEmpty(key) || String.IsNullOrWhiteSpace(key))
            {
                if (Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.DEBUG))
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "ConvMetadata::UpdateCallInfoParticipants - DeviceId does not have a valid Id field. No party modified.");
                }
                return;
            }

            if (addParty)
            {
                if (!CallInfoParticipants.ContainsKey(key))
                {
                    bool addCallParticipant = true;
                    
                    // Duplicate check ignoring leading zeros: "0123" and "123" both trim to "123",
                    // so the second one is not added in either order of arrival.
                    var matches_with_leading = CallInfoParticipants.Any(d => d.Key.TrimStart('0') == key.TrimStart('0'));
                    if (matches_with_leading)
                    {
                        Logger.Log(Framework.Common.Logging.Level.INFO, "ConvMetaData: UpdateCallInfoParticipants not adding participant [{0}] because a number without the leading 0's already exists", key);
                        addCallParticipant = false;
                    };

                    // Same duplicate check for a leading plus: "+4420" and "4420" count as one
                    // participant.
                    var matches_with_plus = CallInfoParticipants.Any(d => d.Key.TrimStart('+') == key.TrimStart('+'));
                    if (matches_with_plus)
                    {
                        Logger.Log(Framework.Common.Logging.Level.INFO, "ConvMetaData: not adding Call participant [{0}] because a number without the leading +'s already exists", key);
                        addCallParticipant = false;
                    };

                    // On native media, a key made of the access code plus a number already tracked
                    // is not added. With access code "9" and key "9555", key2 is "555".
                    if (cEvent.IsNative && key.StartsWith(cEvent.Media.AccessCode))
                    {
                        string key2 = key.Substring(cEvent.Media.AccessCode.Length);
                        if (CallInfoParticipants.ContainsKey(key2))
                        {
                            addCallParticipant = false;
                        }
                    }
                    else if (!cEvent.IsNative && CallInfoParticipants.ContainsKey(cEvent.Media.AccessCode + key))
                    {
                        // remove the prefixed one if it somehow got added
                        DeviceId removedDeviceId;
                        CallInfoParticipants.TryRemove(cEvent.Media.AccessCode + key, out removedDeviceId);
                    }

                    // A key that is part of the caller's E.164 from-address is the caller again
                    // and is not listed a second time.
                    if (IsNumberSubSetOfE164(GetData(c_FROM_ADDRESS), key))
                    {
                        addCallParticipant = false;
                    }

                    // DNIS and special devices are never listed as participants.
                    if (MyDeviceMgr.CallParticipantIsDnisOrSpecialDevice(party.DevicePkey, party.CLID, party.Id))
                    {
                        addCallParticipant = false;
                    }

                    if (addCallParticipant)
                    {
                        CallInfoParticipants.TryAdd(key, party);
                        participantModified = true;
                    }
                }
            }
            else
            {
                // For native conferences on these PBX types, a station leaving one conference leg
                // stays listed while it still belongs to another conference id of this call.
                if (cEvent.IsNative && cEvent.ConversationMetadata.IsConference && cEvent.ConversationMetadata.IsNativeConference)
                {
                    // ASIP, QSIG, and PSTN54 will track conferences differently and should only list the lastsing party, not all parties in a conference - MTL-42630
                    if (cEvent.Media.PBXType == PbxType.ASIP || cEvent.Media.PBXType == PbxType.QSIG || cEvent.Media.PBXType == PbxType.PSTN54 || cEvent.Media.PBXType == PbxType.PSTN54ISDN)
                    {
                        if (cEvent.ConversationMetadata.ConferenceIdsByDeviceIds.ContainsKey(party.Id) && party.DeviceType == DeviceType.Station)
                        {
                            var confids = cEvent.ConversationMetadata.ConferenceIdsByDeviceIds[party.Id];
                            // This changes the shared list in ConferenceIdsByDeviceIds, so the
                            // device's conference ids shrink with each release.
                            confids.Remove(cEvent.OriginalCallId); // remove the conference call id
                            if (confids.Count >= 1)
                            {
                                if (Logger.ShouldLog(Level.DEBUG))
                                {
                                    Logger.Log(Level.DEBUG, "ConvMetadata::UpdateCallInfoParticipants - Not updating Participant List - Releasing device [{0}] still in the conference", party.Id);
                                }
                                return;
                            }
                        }
                    }
                }
                DeviceId device;
                if(CallInfoParticipants.TryRemove(key, out device))
                {
                    participantModified = true;
                }
                else
                {
                    // Fallback when the raw key is not stored: the entry may have been added under
                    // the plain device number.
                    string deviceNumber = FSHelper.GetDeviceNumber(key);
                    if (CallInfoParticipants.TryRemove(deviceNumber, out device))
                    {
                        participantModified = true;
                    }
                        
                }
                // Also drops any access-code-prefixed copy, so a party added in either form is
                // fully removed.
                if(CallInfoParticipants.TryRemove(cEvent.Media.AccessCode + key, out device))
                {
                    participantModified = true;
                }
            }

            if (participantModified)
            {
                // Two or fewer parties left means a plain call. Native conferences keep their flag
                // but are still consolidated, so from/to get recomputed.
                if (IsConference && CallInfoParticipants.Count <= 2)
                {
                    if (!IsNativeConference)
                    {
                        Logger.Log(Level.INFO, "Call [{0}] is no longer a conference. Particpants[{1}]", UniqueID, CallInfoParticipants.Count);
                        IsConference = false;
                    }
                    ConsolidateCallInfoParticipants();
                }
                UpdateCallInfoParticipantString();
                // Inboxes are refreshed only after a real change, for employee devices among
                // CallParticipants.
                foreach (var participantId in CallParticipants.Keys)
                {
                    var agent = MyDeviceMgr.GetDeviceByPkey(participantId) as StatisticsEmployee;
                    // Agents on call forward are skipped and their inbox is not refreshed.
                    if (agent != null && agent.ActiveVoiceAgent is ConvAgent && ((ConvAgent)agent.ActiveVoiceAgent).IsCallfoward)
                    {
                        continue;
                    }
                    // Agents in work time for this media keep their inbox as it is.
                    if (agent != null && !agent.IsWorktimerForMedia(cEvent))
                    {
                        agent.UpdateInboxItem(cEvent);
                    }
                }
            }
        }

        // for conversations with two parties AND the CLID fields match from+to,
        // pull the correct participant device ID to associate with the call for better CLID/DeviceID resolution
        // ONLY for FROM/TO dialogs SW-38744
        // There are tests: SW-50433, which also attempt to match the local device ID with the device that is in callinfo.
        private void ConsolidateCallInfoParticipants()
        {
            // Needs one or two participants. With one, toDevice stays null below and only the from
            // side is set.
            if (CallInfoParticipants.Count == 0 || CallInfoParticipants.Count > 2)
            {
                return;
            }

            string callinfo_fromaddress = GetData(c_FROM_ADDRESS);
            string callinfo_toaddress = GetData(c_TO_ADDRESS);

            bool matchedAddresses = false;
            DeviceId fromDevice = null;
            DeviceId toDevice = null;

            foreach (KeyValuePair<string, DeviceId> element in CallInfoParticipants)
            {
                // if one of the DeviceIds in the call info participants matches the callinfo.fromaddress/toaddress
                var deviceId = element.Value.Id;
                // If one participant matches the current from- or to-address, the other
                // participant takes the opposite role.
                if (deviceId == callinfo_fromaddress)
                {
                    matchedAddresses = true;

                    fromDevice = element.Value;
                    // pull the other device out of the dictionary
                    var otherDeviceId = CallInfoParticipants.FirstOrDefault(p => p.Value.Id != deviceId).Value;
                    if (otherDeviceId == null) // should not be null, because of earlier check
                    {
                        break;
                    }
                    toDevice = otherDeviceId;
                    break;
                }

                if (deviceId == callinfo_toaddress)
                {
                    matchedAddresses = true;

                    toDevice = element.Value;
                    // pull the other device out of the dictionary
                    var otherDeviceId = CallInfoParticipants.FirstOrDefault(p => p.Value.Id != deviceId).Value;
                    if (otherDeviceId == null) // should not be null, because of earlier check
                    {
                        break;
                    }
                    fromDevice = otherDeviceId;
                    break;
                }
            }

            // NOTE - this whole behaviour is reserved for 2 party called with matching CLIDs
            if (!matchedAddresses)
            {
                // With no address match, the first entry in enumeration order becomes "from". That
                // order is whatever the dictionary yields, not the order of arrival.
                fromDevice = CallInfoParticipants.FirstOrDefault().Value;
                toDevice = CallInfoParticipants.FirstOrDefault(p => p.Value.Id != fromDevice.Id).Value;
            }

            // USE FROM IN CALL TO SET CALLER ID!
            if (fromDevice != null)
            {
                var fromDeviceId = MyDeviceMgr.GetDeviceBySipEndpoint(fromDevice.Id);

                string fromName = string.Empty;
                // Employees are shown by their configured name. Other devices use CLID, or the id
                // when CLID is blank.
                if (fromDeviceId is Employee)
                {
                    fromName = fromDeviceId.Name;
                }
                else
                {
                    fromName = string.IsNullOrWhiteSpace(fromDevice.CLID) ? fromDevice.Id : fromDevice.CLID;
                }
                
                // The trailing arguments are passed as true, false here, unlike the two-argument
                // calls elsewhere. From/to get overwritten with the consolidated values.
                UpdateCallInfo(c_FROM_ADDRESS, fromDevice.Id, true, false);
                UpdateCallInfo(c_FROM_NAME, fromName, true, false);
            }


            // USE TO IN CALL TO SET CALLED ID
            if (toDevice != null)
            {
                var toDeviceId = MyDeviceMgr.GetDeviceBySipEndpoint(toDevice.Id);
                string toName = string.IsNullOrWhiteSpace(toDevice.CLID) ? toDevice.Id : toDevice.CLID;
                if (toDeviceId is Employee)
                {
                    toName = toDeviceId.Name;
                }

                UpdateCallInfo(c_TO_ADDRESS, toDevice.Id, true, false);
                UpdateCallInfo(c_TO_NAME, toName, true, false);
            }
        }

        private void UpdateCallInfoParticipantString()
        {
            var sb = new System.Text.StringBuilder();
            foreach (var device in CallInfoParticipants.Values)
            {
                // The CLID "Outbound Call" is a placeholder, so the bare id is shown instead.
                // Example output: "Ann [201]|300|". Every entry, including the last, ends in "|".
                if (!string.IsNullOrEmpty(device.CLID) && !device.CLID.Equals("Outbound Call"))
                {
                    sb.Append($"{device.CLID} [{device.Id}]");
                }
                else
                {
                    sb.Append(device.Id);
                }
                sb.Append("|");
            }
            // Rebuilt from the whole dictionary each time, so the string always mirrors the
            // current participants.
            UpdateCallInfo(c_CALLPARTICIPANTS, sb.ToString());

        }


        /// <summary>
        /// <c>UpdateCallInfo</c> is a overridable method meant to facilitate the
        /// translation of PFM CCS events into <c>CallInfo</c> state.
        /// </summary>
        protected virtual void UpdateCallInfo(ALVOTORecord record)
        {
            //SW-10264: reservation/continue event cluster should be treated in the same way as ACD queue
            if (record.Parser.IsQueueEvent && record.Queue != null)
            {
                // Queue events and reservation/continue clusters both set the queue path and the
                // offered time.
                SetPath(record.Queue.ID, record.Parser.RecordTime);
            }

                /*
                 * There is a possibility that the FutureQueueKey or the QUEUE_KEY may be never set 
                 * for ACD Calls.
                 * The queue event may not he logged in the CCS logs. 
                 * For example, in case of a reservation call for an RACD AutoAgent, currently the CCS doesn't send a
                 * queue en event to the CDR monitoring. 
                 * So for ACD calls, if the call related events (RINGACD/HOLDACD/ANSACD) indicate that the call is 
                 * on queue, it should be set as so.
                 */
            if (IsACD == false
                && record.Queue != null
                && (record.Parser.FunctionCode == "RINGACD" || record.Parser.FunctionCode == "ANSACD" || record.Parser.FunctionCode == "HOLDACD"))
            {
                SetPath(record.Queue.ID, record.Parser.RecordTime);
            }

            // QACDDELIVERED fills in caller and dialled identity with overwrite false, so values
            // already parsed at call start are kept.
            if (record.Parser.FunctionCode == "QACDDELIVERED")
            {
                UpdateCallInfo(c_ANI_KEY, record.Parser.FromAddress, false);
                UpdateCallInfo(c_CALLER_NAME_KEY, record.Parser.FromName, false);

                UpdateCallInfo(c_DNIS_NAME_KEY, record.Parser.ToName, false);
                UpdateCallInfo(c_DNIS_KEY, record.Parser.ToAddress, false);

                UpdateCallInfo(c_FROM_ADDRESS, record.Parser.FromAddress, false);
                UpdateCallInfo(c_FROM_NAME, record.Parser.FromName, false);



                if (!string.IsNullOrEmpty(record.Parser.ScreenPopOnRingingUrl))
                {
                    UpdateCallInfo(c_ScreenPopOnRingingUrl, record.Parser.ScreenPopOnRingingUrl, false);
                }

                // On SIP media and SIP peer servers the called side is shown as the queue's
                // dialable number and name, not the dialled digits.
                if (OriginatingMedia != null && record.Queue != null && (OriginatingMedia.NodeType == NodeTypes.OLTP_SIPMEDIA || OriginatingMedia.NodeType == NodeTypes.OLTP_SIP_PEER_SERVERS))
                {
                    UpdateCallInfo(c_TO_ADDRESS, record.Queue.Dialable, false);
                    UpdateCallInfo(c_TO_NAME, record.Queue.Name, false);
                }
                else
                {

                    // If the value already exists, then it means the parser already parsed the toparty at the very beginning of the 
                    // inbound call. No need to overwrite it with the queue name.
                    UpdateCallInfo(c_TO_ADDRESS, record.Parser.ToAddress, false);
                    UpdateCallInfo(c_TO_NAME, record.Parser.ToName, false);
                }
            }
        }

        /// <summary>
        /// Returns the value with a media's cluster-id digits stripped, when the remainder is a
        /// known DNIS. If several media match, the last one wins. Returns empty when none match.
        /// Example: cluster digits "71" and value "715000" give "5000" if 5000 is DNIS.
        /// </summary>
        private string GetDNIS(string value)
        {
            String toReturn = string.Empty;
            foreach (var media in MyDeviceMgr.Media)
            {
                var mymedia = media.Value;
                var valueToSearch = string.Empty;
                if (!String.IsNullOrEmpty(mymedia.ClusterIDDigits) && value.StartsWith(mymedia.ClusterIDDigits))
                {
                    valueToSearch = value.Substring(mymedia.ClusterIDDigits.Length);
                    if (MyDeviceMgr.IsDNIS(valueToSearch))
                        toReturn = valueToSearch;
                }
            };

            return toReturn;
        }

        /// <summary>
        /// Decides whether new dialled digits replace the stored DNIS. Replace when nothing is
        /// stored, keep when the new digits are empty, and replace during a supervised transfer.
        /// Otherwise replace only if the new digits are themselves a DNIS.
        /// </summary>
        protected bool NeedtoReplaceDNIS(string key, string newDialedDigits)
        {
            string oldValue = string.Empty;
            Tuple<String, bool> callInfo;
            m_callInfoMap.TryGetValue(c_DNIS_KEY, out callInfo); //should always be there for normalized version SW-50505
            if (callInfo != null)
            {
                oldValue = callInfo.Item1;
            }

            //always new if undefined/does not exist
            if (string.IsNullOrEmpty(oldValue))
            {
                return true;
            }

            //if new value is empty, but exists, keep existing
            //also for encoded service dnis which is a special prefix with DTMF codes like 7 34 1 23
            if (string.IsNullOrEmpty(newDialedDigits))
            {
                return false;
            }

            //supervised tranfer/call take over should replace function that was encoded
            //SW-37354
            if (TransferInitiators.Count != 0)
            {
                Logger.Log(this, Level.WARN, "Need to replace DNIS true because it's a supervised transfer - new digits dialed: [{0}]", newDialedDigits);
                return true;
            }

            // only if the new value is actually DNIS
            return MyDeviceMgr.IsDNIS(newDialedDigits);
        }


        /// <summary>
        /// Stores the queue's PKey when the DN resolves to a queue on the originating media.
        /// Otherwise the raw DN is stored. Empty DN does nothing.
        /// </summary>
        protected void SetPath(string DN, DateTime eventTime, bool overwrite = true)
        {
            if (string.IsNullOrEmpty(DN)) { return; }

            string path = DN;
            if (OriginatingMedia != null)
            {
                var queue = MyDeviceMgr.GetQueueAnyMediaServer(OriginatingMedia.ID, DN);
                if (queue != null)
                {
                    path = queue.PKey.ToString();
                }
                else
                {
                    if (Logger.ShouldLog(Level.WARN))
                    {
                        Logger.Log(Level.WARN, new Token("CallInfo::SetPath()"), "cannot find path DN {0} in yoursite", DN);
                    }
                }
            }

            // Must run before the queue key is updated, because it compares against the previously
            // stored queue.
            ResetQueueTime(path, eventTime);
            UpdateCallInfo(c_QUEUE_KEY, path, overwrite);

            // Once a queue is known, the call counts as ACD and non-native, and no pending future
            // queue remains.
            FutureQueueKey = Guid.Empty;
            IsACD = true;
            Native = false;
        }

        /// <summary>
        /// Unlike the DN overload, nothing at all changes when the pkey does not resolve to a
        /// Queue.
        /// </summary>
        protected void SetPath(Guid queueID, DateTime eventTime)
        {
            var queue = MyDeviceMgr.GetDeviceByPkey(queueID) as Queue;
            if (queue != null)
            {
                ResetQueueTime(queueID.ToString(), eventTime);
                UpdateCallInfo(c_QUEUE_KEY, queueID.ToString());

                FutureQueueKey = Guid.Empty;
                IsACD = true;
                Native = false;
            }
        }

        /// <summary>
        /// Offered time is reset only when a queue was already stored and the new one differs. The
        /// first queue assignment leaves TimeOfferedToQueue untouched.
        /// </summary>
        private void ResetQueueTime(string queuePKey, DateTime eventTime)
        {
            if (m_callInfoMap.ContainsKey(c_QUEUE_KEY) && m_callInfoMap[c_QUEUE_KEY].Item1 != queuePKey)
            {
                // The event's own date is used unless it is the date of
                // DateTime.MinValue (1 Jan 0001). Otherwise the tracker's current date is combined
                // with the event's time of day.
                if (eventTime.Date != DateTime.MinValue.Date)
                {
                    // Sub-second precision is dropped. 10:15:30.750 becomes 10:15:30.
                    TimeOfferedToQueue = new DateTime(eventTime.Year, eventTime.Month, eventTime.Day, eventTime.Hour, eventTime.Minute, eventTime.Second);    
                }
                else
                {
                    TimeOfferedToQueue = new DateTime(Tracker.CurrentTime.Year, Tracker.CurrentTime.Month, Tracker.CurrentTime.Day, eventTime.Hour, eventTime.Minute, eventTime.Second);    
                }  
            }
        }


        //flush all media based calls (OnOff and OnOffExch) after each download
        private void FlushTraceEvents()
        {
            // Event traces are flushed for exchange media always, and for offboard media only with
            // SMDR tracing enabled. Other media are not flushed.
            if(OriginatingMedia.NodeType.IsExchangeMedia())
            {
                MyDeviceMgr.VoiceDeviceStatStream.UpdateEventTrace(Events, this);
            }
            else if (OriginatingMedia.NodeType.IsOffboardMedia() && OriginatingMedia.IsSMDRTraceEnabled) //SW-44599
            {
                MyDeviceMgr.VoiceDeviceStatStream.UpdateEventTrace(Events, this);
            }
        }

        //flush all CDR/SMDR segments
        private void FlushSegments()
        {
            MyDeviceMgr.VoiceDeviceStatStream.UpdateCdrTrace(Segments.Values.ToList());
        }

        /// <summary>
        /// Adds "AllCallIDs" as the global call ids joined with "|" (trailing "|" included), unless
        /// the map already has that key.
        /// </summary>
        public static string GetIVQReadyXMLWad(ConvMetadata call)
        {
            var keyValueData = call.CallInfoMap;
            var sb = new StringBuilder();
            foreach (var globalcallid in call.GlobalCallIDs)
            {
                sb.Append(globalcallid);
                sb.Append("|");
            }
            string allCallIds = sb.ToString();
            // This adds to the map returned by call.CallInfoMap.
            if (!keyValueData.ContainsKey("AllCallIDs"))
            {
                keyValueData.Add("AllCallIDs", new Tuple<String, bool>(allCallIds, false));
            }
            return ConvMetadata.CreateXMLDataFromKeyValueData(keyValueData);
        }

        /// <summary>
        /// Writes &lt;Root&gt; with one child element per entry. Keys must be valid XML element
        /// names. Entries whose value is empty are left out.
        /// </summary>
        public static String CreateXMLDataFromKeyValueData(Dictionary<String, Tuple<String, bool>> data)
        {
            StringBuilder strXMLWad = new StringBuilder();
            XmlWriter xwWriter = null;

            try
            {
                xwWriter = XmlWriter.Create(new StringWriter(strXMLWad));
                xwWriter.WriteStartDocument();
                xwWriter.WriteStartElement("Root");

                foreach (var item in data)
                {
                    if (item.Value.Item1 != String.Empty)
                        xwWriter.WriteElementString(item.Key, item.Value.Item1);
                }
                xwWriter.WriteEndElement();
                xwWriter.WriteEndDocument();
            }
            catch (Exception oExcept)
            {
                // On failure the error is logged and whatever was written so far is returned,
                // possibly incomplete XML.
                Logger.Log(Level.ERROR, new Token("CreateXMLDataFromKeyValueData"), oExcept.ToString());
            }
            finally
            {
                if (xwWriter != null)
                    xwWriter.Close();
            }

            return strXMLWad.ToString();
        }

        public static Dictionary<String, String> CreateKeyValueDataFromXMLData(String xmlData)
        {
            Dictionary<String, String> dataToReturn = new Dictionary<String, String>();

            try
            {
                StringReader strReader = new StringReader(xmlData);
                XmlTextReader readKeyValueData = new XmlTextReader(strReader);
                // External entities and DTDs are not fetched while parsing.
                readKeyValueData.XmlResolver = null;

                while (readKeyValueData.Read())
                {
                    // Only element name and text are read, and attributes are ignored. A repeated
                    // element name keeps the last value.
                    if (readKeyValueData.NodeType == XmlNodeType.Element && readKeyValueData.Name != "Root")
                    {
                        String strText = readKeyValueData.ReadString();
                        dataToReturn[readKeyValueData.Name] = strText;
                    }
                }
            }
            catch (Exception oExcept)
            {
                // On malformed input, pairs read before the error are still returned.
                Logger.Log(Level.ERROR, new Token("CreateKeyValueDataFromXMLData"), oExcept.ToString());
            }

            return dataToReturn;
        }

        public List<String> GetMonitoredAgent(string supervisorDN)
        {
            // Returns null, not an empty list, when the supervisor has no entries.
            return (RequestHelpBySupervisor.ContainsKey(supervisorDN)) ? RequestHelpBySupervisor[supervisorDN] : null;
        }

        public string GetSupervisorForAgent(string AgentID)
        {
            return (RequestHelpByAgent.ContainsKey(AgentID)) ? RequestHelpByAgent[AgentID] : null;
        }

        //This function is called when bridging on to someone's call (AgentObserving), or when Supervisor requests a monitor call (for GPDs and GPS). The main difference is for GPDs, AgentObserving is not enabled so we have to ignore this request if we're not already in a call.
        public void AddRequestHelpInfo(string AgentID, string SupervisorDN, string callingDN = "")
        {
            if (!RequestHelpBySupervisor.ContainsKey(SupervisorDN))
            {
                RequestHelpBySupervisor[SupervisorDN] = new List<string>();
            }

            // Keeps each agent once per supervisor.
            if (!RequestHelpBySupervisor[SupervisorDN].Contains(AgentID))
            {
                RequestHelpBySupervisor[SupervisorDN].Add(AgentID);
            }
            
            RequestHelpByAgent[AgentID] = SupervisorDN;
            //convert to guid.
            var myDev = MyDeviceMgr.GetAgentByPkey(new Guid(AgentID));

            if (myDev != null)
            {
                //not if supervisor is calling own DN - SW-39336
                if (SupervisorDN != callingDN)
                {
                    if (myDev.Employee.LineUri.IsNullOrEmpty() || myDev.Employee.LineUri != SupervisorDN)
                    {       
                        UpdateCallInfo(c_REQUEST_HELP_FROM_NAME, myDev.Name);
                    }
                }

                if (myDev.GetCurrentLinkedCall() != null)
                {
                    myDev.Inbox.RefreshCallInfo(myDev.GetCurrentLinkedCall().OriginalGlobalCallId);
                }
            }
        }

        /// <summary>
        /// Returns true only when the supervisor had at least one agent listed.
        /// </summary>
        public bool RemoveRequestHelpInfo(string SupervisorDN, AgnLineInfo lineInfo = null)
        {
            bool result = false;

            if (!String.IsNullOrEmpty(SupervisorDN))
            {
                if (RequestHelpBySupervisor.ContainsKey(SupervisorDN))
                {
                    foreach (var agnPkey in RequestHelpBySupervisor[SupervisorDN])
                    {
                        var myDev = MyDeviceMgr.GetAgentByPkey(new Guid(agnPkey));
                        RequestHelpBySupervisor.Remove(SupervisorDN); // forloop will get the list enumeration exception 
                        RequestHelpByAgent.Remove(agnPkey);
                        if (myDev != null)
                        {
                            // for sip, it is sending all the line numbers and we can't know which call is ended, so we need to obtain the current call from AgnLineInfo
                            string globalCallId = null;
                            // The line's current call takes priority, and the agent's linked call
                            // is the fallback.
                            if (lineInfo != null)
                            {
                                globalCallId = lineInfo.CurrentCall;
                            }
                            if (globalCallId == null && myDev.GetCurrentLinkedCall() != null)
                            {
                                // Get the current call but failed this time, use this as the last try to get the call
                                globalCallId = myDev.GetCurrentLinkedCall().OriginalGlobalCallId;
                            }

                            if (!string.IsNullOrEmpty(globalCallId))
                            {
                                myDev.Inbox.RefreshCallInfo(globalCallId);
                            }
                        }

                        result = true;
                    }
                }
            }
            return result;
        }

        private void RequestHelpByAgent_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var sb = new StringBuilder();
            // Reset and Remove rebuild an empty string, which also clears the help-from name and
            // state. Add/Replace list every pair.
            if (e.Action != NotifyCollectionChangedAction.Reset && e.Action != NotifyCollectionChangedAction.Remove)
            {
                foreach (string key in RequestHelpByAgent.Keys)
                {
                    // Every element after the first gets Force="1". Example: <A Supervisor="S1"
                    // /><B Supervisor="S2" Force="1" />.
                    sb.Append($"<{key} Supervisor=\"{RequestHelpByAgent[key]}\" {(String.IsNullOrEmpty(sb.ToString()) ? "" : "Force=\"1\"")} />");
                }
            }

            UpdateCallInfo(c_REQUEST_HELP_INFO, sb.ToString());
            if (String.IsNullOrEmpty(sb.ToString()))
            {
                UpdateCallInfo(c_REQUEST_HELP_FROM_NAME, string.Empty);
                UpdateCallInfo(c_REQUEST_HELP_STATE, string.Empty);
            }
        }

        /// <summary>
        /// Only flags the change. Consumers read and clear HasCallParticipantsChanged.
        /// </summary>
        private void CallParticipants_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            HasCallParticipantsChanged = true;
        }

        /// <summary>
        /// Sets the CallBackRequest Caller's number in CallInfo
        /// </summary>
        private void SetCallBackRequestCallerNumber(ConvEvent convEvent)
        {
            try
            {
                if (convEvent.MyConversationEvent != null && convEvent.MyConversationEvent.PropertyBag != null)
                {
                    // The property-bag key is the upper-cased event key passed through
                    // AppendVariable, so lookups must use the same form.
                    var key = global::Elderix.PlatformGateway.Freeswitch.FreeSwitchEventKeys.ElderixCallBackRequestCallerNumber.ToUpperInvariant().AppendVariable();
                    if (convEvent.MyConversationEvent.PropertyBag.ContainsKey(key))
                    {
                        CallBackRequestCallerNumber = convEvent.MyConversationEvent.PropertyBag[key];
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, "{0} - CallBackRequest - Setting CallBackRequestCallerNumber: [{1}] - Call Linked: [{2}]", this, convEvent.ConversationMetadata.CallBackRequestCallerNumber, UniqueID.ToString());
                    }
                    else if (!String.IsNullOrEmpty(convEvent.ConversationMetadata.CallBackRequestCallerNumber)) // If there is no key/value and we have a valid CallbackRequestCallerNumber in CallInfo
                    {
                        CallBackRequestCallerNumber = String.Empty;
                        Logger.Log(Level.INFO, "{0} - CallBackRequest - Clearing CallBackRequestCallerNumber - Call Linked: [{1}]", this, UniqueID.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
        }

        /// <summary>
        /// Get monitor level (SIP Silent Monitoring) uses level defined by Supervisor 
        /// 1. Supervisor.ConfigurationData.SilentMonitorLevel (configured in CANI.Attend)
        /// 2. Configured value in the 
        /// </summary>
        private string GetMonitorSilentLevel(ConvAgent sipAgent)
        {
            // FULL is used unless SipSilentMonitorSupervisors has an entry keyed by this agent's
            // PKey.
            var silentMonitorLevel = jaltaRen.Common.SilentMonitorLevel.FULL.ToString(); //sip_breakout is the default level for monitoring

            try
            {
                foreach (var supervisor in SipSilentMonitorSupervisors)
                {
                    var key = supervisor.Key;
                    if (key.Equals(sipAgent.PKey.ToString()))
                    {
                        silentMonitorLevel = supervisor.Value;
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.ERROR, exception.ToString());
            }

            return silentMonitorLevel;
        }

        /// <summary>
        /// This method is used to add the (agent, callid) key-value pairs.
        /// </summary>
        public void AddSupervisorCallID(Agent supervisor, string callID)
        {
            // One call id per supervisor PKey, and a later call replaces the earlier one. Stored
            // text looks like "pk1=c1;pk2=c2".
            SupervisorCallIDs[supervisor.PKey.ToString()] = callID;

            //concat all the entries with ';'
            var sb = new StringBuilder();
            foreach (KeyValuePair<string, string> agent_callid in SupervisorCallIDs)
            {
                if (sb.Length != 0)
                {
                    sb.Append(";");
                }
                sb.Append(agent_callid.Key + "=" + agent_callid.Value);
            }

            UpdateCallInfo(c_SUPERVISOR_CALL_ID, sb.ToString());

            // refresh the inbox (fix status bar span's "Agents Helping" update)
            if (supervisor.GetCurrentLinkedCall() != null)
            {
                supervisor.Inbox.RefreshCallInfo(supervisor.GetCurrentLinkedCall().OriginalGlobalCallId);
            }
        }

        /// <summary>
        /// This method is used to remove the (agent, callid) key-value pairs.
        /// </summary>
        public void RemoveSupervisorCallID(Agent supervisor)
        {
            // The CallInfo text is rebuilt even when the supervisor was not present.
            if (SupervisorCallIDs.ContainsKey(supervisor.PKey.ToString()))
            {
                SupervisorCallIDs.Remove(supervisor.PKey.ToString());
            }

            //concat all the entries with ';'
            var sb = new StringBuilder();
            foreach (KeyValuePair<string, string> agent_callid in SupervisorCallIDs)
            {
                if (sb.Length != 0)
                {
                    sb.Append(";");
                }
                sb.Append(agent_callid.Key + "=" + agent_callid.Value);
            }

            UpdateCallInfo(c_SUPERVISOR_CALL_ID, sb.ToString());

            // refresh the inbox (fix status bar span's "Agents Helping" update)
            if (supervisor.GetCurrentLinkedCall() != null)
            {
                supervisor.Inbox.RefreshCallInfo(supervisor.GetCurrentLinkedCall().OriginalGlobalCallId);
            }
        }

        /// <summary>
        /// Adds callId to a dictionary grouped by device
        /// </summary>
        public void AddCallIdByDevice(string devicePkey, string callid, bool forceUpdateCallID = true)
        {
            // Empty device or call id is ignored. With forceUpdateCallID false, the first call id
            // recorded for a device is kept.
            if (!String.IsNullOrEmpty(devicePkey) && !String.IsNullOrEmpty(callid))
            {
                if (!CallIdsByDeviceIds.ContainsKey(devicePkey))
                {
                    CallIdsByDeviceIds.Add(devicePkey, callid);
                }
                else
                {
                    if (forceUpdateCallID)
                    {
                        CallIdsByDeviceIds[devicePkey] = callid;
                    }
                }
            }
        }

        /// <summary>
        /// Adds answered device to a dictionary grouped by queue.
        /// </summary>
        public void AddAnsweredDevice(Device device, Queue queue)
        {
            // Null device or queue is ignored. The same device can be added to a queue's list more
            // than once.
            if (queue != null && device != null)
            {
                if (m_AnsweredDevices.ContainsKey(queue))
                {
                    m_AnsweredDevices[queue].Add(device);
                }
                else
                {
                    m_AnsweredDevices.Add(queue, new List<Device>() { device });
                }
            }
        }

        public void AddAgentAndAnsweringQueue(Guid agent, Guid queue)
        {
            // Entry format is "agentGuid;queueGuid". Duplicates are kept.
            String entry = agent.ToString() + ";" + queue.ToString();
            AgentAndAnsweringQueue.Add(entry);
        }

        public static string GetAgentAndAnsweringQueue(ConvMetadata call)
        {
            var aaqList = call.AgentAndAnsweringQueue;
            // Entries joined with "|", each one followed by it. Example: "a;q|b;q|". An empty list
            // gives "".
            string aaq = aaqList.Aggregate(string.Empty, (current, id) => current + id + "|");
            return aaq;
        }
       
    }
}
