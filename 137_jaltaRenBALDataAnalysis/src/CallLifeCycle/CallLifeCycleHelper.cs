/*
 * Static helpers that turn ACD and SMDR telephony records, and call-control events, into the
 * strings and classifications that the call life-cycle code matches on. Temporary keys join a
 * media ID and one agent, extension, queue or call ID with an underscore. The party is chosen by
 * call direction, with fallbacks to the third party, the queue and the call IDs. Local call IDs
 * add the time of day in seconds, so records about the same device in the same second produce
 * equal strings. Other helpers map parser flags and event types to CallEventType values, decide
 * which records start, answer or end a call, and look up Device objects through a StatisticMgr by
 * searching every media server. The class holds no state, so its methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jaltaRen.BAL;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Statistics.ANI;
using jaltaRen.BAL.DataAnalysis.Engine;

namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle
{
    public class CallLifeCycleHelper
    {
        /// <summary>
        /// None of these thresholds is read inside this class; they are public values for other
        /// call life-cycle code, and the MiTai event-time match window is set wider than the
        /// general one (5 against 3).
        /// </summary>
        public const int THRESHOLD_STALE_SECONDS = 5;
        public const int THRESHOLD_AUDIT_SECONDS = 300;
        public const int THRESHOLD_EVENT_TIME_MATCH_SECONDS = 3;
        public const int THRESHOLD_MITAI_EVENT_TIME_MATCH_SECONDS = 5;
        public const int THRESHOLD_SMDR_LINK_MATCH_SECONDS = 60;
        public const int THRESHOLD_SMDR_INTERNAL_INTERFLOW_MATCH_SECONDS = 5;

        /// <summary>
        /// Private and empty so the class cannot be instantiated; every member is static.
        /// </summary>
        private CallLifeCycleHelper()
        {
        }

        /// <summary>
        /// Appends the call's first-record time, in its default string form, to the key after an
        /// underscore, so the same base key used by two calls with different first-record times
        /// yields two different processed keys.
        /// </summary>
        public static string CreateProcessedKey(CallInfo call, string key)
        {
            return key + "_" + call.AbsoluteTimeOfFirstRecord.ToString();
        }

        #region MakeTemporaryKey

        /// <summary>
        /// Dispatches on record kind: ACD records go to MakeTemporaryKeyACD and SMDR records to
        /// MakeTemporaryKeySMDR, and any other kind throws ArgumentException. When no key can be
        /// built, the result is null or empty rather than an exception, and the raw record text is
        /// logged at INFO.
        /// </summary>
        public static String MakeTemporaryKey(IRecord record)
        {
            String key;

            if (RecordHelper.IsACD(record))
            {
                IACDRecord acdRecord = (IACDRecord)record;
                key = MakeTemporaryKeyACD(acdRecord);

                // The ACD builder returns null when neither an agent nor an extension is known;
                // this branch only logs, and the null is still returned to the caller.
                if (String.IsNullOrEmpty(key))
                {
                    if (Logger.ShouldLog(Level.INFO))
                    {
                        Logger.Log(Level.INFO, new Token("MakeTemporaryKey"), "Cannot create key for ACD Record: {0}", new Object[] { acdRecord.Parser.Record });
                    }
                }
            }
            else if (RecordHelper.IsSMDR(record))
            {
                ISMDRRecord smdrRecord = RecordHelper.SMDRCast(record);
                key = MakeTemporaryKeySMDR(smdrRecord);
              
                if (String.IsNullOrEmpty(key))
                {
                    if (Logger.ShouldLog(Level.INFO))
                    {
                        Logger.Log(Level.INFO, new Token("MakeTemporaryKey"), "Cannot create key for SMDR Record: {0}", new Object[] { smdrRecord.Parser.Record });
                    }
                }
            }
            else
            {
                throw new ArgumentException("Unsupported record type");
            }
            
            return key;
        }

        /// <summary>
        /// Plain join with no validation: media "M1" and DN "2001" give "M1_2001", and a null part
        /// becomes empty text, so a null DN gives "M1_". The validating builders below all end
        /// here.
        /// </summary>
        public static String MakeTemporaryKey(String mediaID, String DN)
        {
            return String.Format("{0}_{1}", mediaID, DN);
        }

        /// <summary>
        /// Prefers the Agent and Extn devices already resolved on the record. Only when both IDs
        /// are empty does it read the raw agent and extension fields from the parser, each used
        /// only if the parser marks it valid. Returns null when both stay empty, so the
        /// three-argument overload is never asked to build a key without a device; that overload
        /// can still throw if the record's media ID is empty.
        /// </summary>
        public static String MakeTemporaryKeyACD(IACDRecord acdRecord)
        {
            String key = null;
            String agentID = null;
            String extnID = null;

            if (acdRecord.Agent != null)
            {
                agentID = acdRecord.Agent.ID;
            }

            if (acdRecord.Extn != null)
            {
                extnID = acdRecord.Extn.ID;
            }

            // EldeRix Fix - TCP Mode uses ACD so agent & extn will be empty but will exist in the Parser
            if ((String.IsNullOrEmpty(agentID)) && (String.IsNullOrEmpty(extnID)))
            {
                if (acdRecord.Parser.IsAgentValid)
                {
                    agentID = acdRecord.Parser.Agent;
                }

                if (acdRecord.Parser.IsExtnValid)
                {
                    extnID = acdRecord.Parser.Extn;
                }
            }

            if ((!String.IsNullOrEmpty(agentID)) || (!String.IsNullOrEmpty(extnID)))
            {
                key = MakeTemporaryKeyACD(acdRecord.Media.ID, agentID, extnID);
            }

            return key;
        }

        /// <summary>
        /// Requires a media ID and at least one of agent or extension, and throws ArgumentException
        /// otherwise. The agent wins when both are given: media "M1", agent "A7", extension "300"
        /// yields "M1_A7"; with an empty agent the same call yields "M1_300".
        /// </summary>
        public static String MakeTemporaryKeyACD(String mediaID, String agentID, String extnID)
        {
            String key = String.Empty;

            if ((String.IsNullOrEmpty(mediaID)) || ((String.IsNullOrEmpty(agentID)) && (String.IsNullOrEmpty(extnID))))
            {
                throw new ArgumentException("Cannot create temporary key from given arguments");
            }
            else
            {
                if (!String.IsNullOrEmpty(agentID))
                {
                    key = MakeTemporaryKey(mediaID, agentID);
                }
                else if (!String.IsNullOrEmpty(extnID))
                {
                    key = MakeTemporaryKey(mediaID, extnID);
                }
            }

            return key;
        }

        /// <summary>
        /// Stricter than the ACD form: both the media ID and the DN must be non-empty, or
        /// ArgumentException is thrown. The key has the same mediaID_DN shape, so it equals an ACD
        /// key on the same media whose agent or extension ID matches the DN.
        /// </summary>
        public static String MakeTemporaryKeyMiTai(String mediaID, String DN)
        {
            if ((String.IsNullOrEmpty(mediaID)) || (String.IsNullOrEmpty(DN)))
            {
                throw new ArgumentException("Cannot create temporary key from given arguments");
            }
            else
            {
                return MakeTemporaryKey(mediaID, DN);
            }
        }

        /// <summary>
        /// Picks the party that owns the call and returns mediaID_party, or null or empty when
        /// nothing is found. Outbound calls key on the calling party and all others on the called
        /// party; internal calls with no parser call ID fall back to the calling party when no
        /// called party resolves. If that party is missing, it tries the third party, then the
        /// dialed queue for abandoned, interflowed or unavailable calls, then the associated call
        /// ID, and finally the call ID. Example: an inbound record on media "M1" answered by agent
        /// "A7" gives "M1_A7".
        /// </summary>
        public static String MakeTemporaryKeySMDR(ISMDRRecord smdrRecord)
        {
            String key = String.Empty;

            if (smdrRecord.IsInternalCall && String.IsNullOrEmpty(smdrRecord.Parser.CallID))
            {
                if (smdrRecord.IsOutboundCall || String.IsNullOrEmpty(GetCalledAgentOrExtensionID(smdrRecord)))
                {
                    key = GetCallingAgentOrExtensionID(smdrRecord);
                }
                else
                {
                    key = GetCalledAgentOrExtensionID(smdrRecord);
                }
            }
            else if (smdrRecord.IsOutboundCall)
            {
                key = GetCallingAgentOrExtensionID(smdrRecord);
            }
            else
            {
                key = GetCalledAgentOrExtensionID(smdrRecord);
            }

            if (String.IsNullOrEmpty(key))
            {
                key = GetThirdAgentOrExtensionID(smdrRecord);
            }

            // The queue and call-ID fallbacks apply only when none of the three parties resolved.
            // The queue is preferred only for the listed outcomes, so an answered call with no
            // device still keys on the associated call ID or the call ID.
            if (String.IsNullOrEmpty(key))
            {
                if ((smdrRecord.DigitsDialedQueue != null) &&
                   (smdrRecord.IsAbandonedCall ||
                   smdrRecord.IsInterflowedCall ||
                   smdrRecord.IsUnavailableCall ||
                   smdrRecord.IsUnavailableAbandonedCall))
                {
                    key = smdrRecord.DigitsDialedQueue.ID;
                }
                else if (!String.IsNullOrEmpty(smdrRecord.Parser.AssocCallID))
                {
                    key = smdrRecord.Parser.AssocCallID;
                }
                else if (!String.IsNullOrEmpty(smdrRecord.Parser.CallID))
                {
                    key = smdrRecord.Parser.CallID;
                }
            }

            // Device, queue and call IDs all get the media ID prefix here, so the same ID seen on
            // two media servers gives two different keys; an empty or null result skips the prefix
            // and is returned as is.
            if (!String.IsNullOrEmpty(key))
            {
                key = MakeTemporaryKey(smdrRecord.Media.ID, key);
            }

            return key;
        }

        /// <summary>
        /// Gives internal calls a second key built from the calling party, alongside the primary
        /// key that MakeTemporaryKeySMDR takes from the called party for non-outbound calls. Both
        /// party devices must be resolved on the record; otherwise, and for non-internal calls, the
        /// result is empty. Example: an internal call on "M1" from extension "201" to agent "A7"
        /// gives "M1_201".
        /// </summary>
        public static String MakeTemporarySecondaryKeySMDR(ISMDRRecord smdrRecord)
        {
            String secondaryKey = String.Empty;

            if (smdrRecord.IsInternalCall && smdrRecord.CalledParty != null && smdrRecord.CallingParty != null)
            {
                secondaryKey = GetCallingAgentOrExtensionID(smdrRecord);
            }

            if (!String.IsNullOrEmpty(secondaryKey))
            {
                secondaryKey = MakeTemporaryKey(smdrRecord.Media.ID, secondaryKey);
            }

            return secondaryKey;
        }

        #endregion

        #region Device Helpers

        /// <summary>
        /// Resolution order is calling agent, then calling extension, then the parser's raw
        /// calling-party text, the last only when the parser marks it valid and it is neither a
        /// queue nor a trunk. Returns null for a null record or when nothing applies; the two
        /// helpers below follow the same order for the called and third parties.
        /// </summary>
        public static String GetCallingAgentOrExtensionID(ISMDRRecord smdrRecord)
        {
            String id = null;

            if (smdrRecord != null)
            {
                if (smdrRecord.CallingAgent != null)
                {
                    id = smdrRecord.CallingAgent.ID;
                }
                else if (smdrRecord.CallingExtn != null)
                {
                    id = smdrRecord.CallingExtn.ID;
                }
                else if (smdrRecord.Parser.IsCallingPartyValid && !smdrRecord.Parser.IsCallingPartyQueue && !smdrRecord.Parser.IsCallingPartyTrunk)
                {
                    id = smdrRecord.Parser.CallingParty;
                }
            }

            return id;
        }

        public static String GetCalledAgentOrExtensionID(ISMDRRecord smdrRecord)
        {
            String id = null;

            if (smdrRecord != null)
            {
                if (smdrRecord.CalledAgent != null)
                {
                    id = smdrRecord.CalledAgent.ID;
                }
                else if (smdrRecord.CalledExtn != null)
                {
                    id = smdrRecord.CalledExtn.ID;
                }
                else if (smdrRecord.Parser.IsCalledPartyValid
                             && !smdrRecord.Parser.IsCalledPartyQueue
                             && !smdrRecord.Parser.IsCalledPartyTrunk)
                {
                    id = smdrRecord.Parser.CalledParty;
                }
            }

            return id;
        }

        /// <summary>
        /// MakeTemporaryKeySMDR reaches this only after the party chosen by direction yields
        /// nothing.
        /// </summary>
        public static String GetThirdAgentOrExtensionID(ISMDRRecord smdrRecord)
        {
            String id = null;

            if (smdrRecord != null)
            {
                if (smdrRecord.ThirdAgent != null)
                {
                    id = smdrRecord.ThirdAgent.ID;
                }
                else if (smdrRecord.ThirdExtn != null)
                {
                    id = smdrRecord.ThirdExtn.ID;
                }
                else if (smdrRecord.Parser.IsThirdPartyValid
                            && !smdrRecord.Parser.IsThirdPartyQueue
                            && !smdrRecord.Parser.IsThirdPartyTrunk)
                {
                    id = smdrRecord.Parser.ThirdParty;
                }
            }

            return id;
        }

        /// <summary>
        /// Lists the IDs of the devices that handled the call; CreateSMDRLocalID builds local IDs
        /// from each of them. Answered or continuing calls take the calling agent or extension for
        /// answered outbound calls, the called one for inbound calls, or else the third party, and
        /// the list is empty if no branch applies. Unanswered calls instead add one raw parser
        /// value: the call ID when the caller is a trunk, the called party for inbound calls, and
        /// otherwise the calling party.
        /// </summary>
        internal static List<String> GetCallHandlingDeviceIDs(ISMDRRecord smdrRecord, StatisticMgr deviceMgr)
        {
            List<String> deviceIDs = new List<String>();

            ISMDRParser parser = smdrRecord.Parser;

            if ((parser.IsAnsweredCall) || smdrRecord.IsContinuingCall)
            {
                if (smdrRecord.IsAnsweredOutboundCall && (parser.IsCallingPartyValid && (!parser.IsCallingPartyTrunk && !parser.IsCallingPartyQueue) && smdrRecord.CallingParty != null))
                {
                    if (smdrRecord.CallingAgent != null)
                    {
                        deviceIDs.Add(smdrRecord.CallingAgent.ID);
                    }
                    else if (smdrRecord.CallingExtn != null)
                    {
                        deviceIDs.Add(smdrRecord.CallingExtn.ID);
                    }

                    // Each dialed digit string is added only if it resolves as an agent reporting
                    // DN on some media server; digits that match only an extension are not added.
                    if (smdrRecord.IsInternalCallToOrganisation && (parser.DigitsDialedParsed != null))
                    {
                        foreach (String DN in parser.DigitsDialedParsed)
                        {
                            if (GetDevice(DeviceTypes.Agent, DN, deviceMgr) != null)
                            {
                                deviceIDs.Add(DN);
                            }
                        }
                    }
                }
                else if (parser.IsInboundCall && (parser.IsCalledPartyValid & (!parser.IsCalledPartyTrunk && !parser.IsCalledPartyQueue) && smdrRecord.CalledParty != null))
                {
                    if (smdrRecord.CalledAgent != null)
                    {
                        deviceIDs.Add(smdrRecord.CalledAgent.ID);
                    }
                    else if (smdrRecord.CalledExtn != null)
                    {
                        deviceIDs.Add(smdrRecord.CalledExtn.ID);
                    }
                }
                else if (parser.IsThirdPartyValid && smdrRecord.ThirdParty != null && !parser.IsThirdPartyTrunk && !parser.IsThirdPartyQueue)
                {
                    if (smdrRecord.ThirdAgent != null)
                    {
                        deviceIDs.Add(smdrRecord.ThirdAgent.ID);
                    }
                    else if (smdrRecord.ThirdExtn != null)
                    {
                        deviceIDs.Add(smdrRecord.ThirdExtn.ID);
                    }
                    else
                    {
                        deviceIDs.Add(smdrRecord.ThirdParty.ID);
                    }
                }
            }
            else if (parser.IsCallingPartyTrunk)
            {
                deviceIDs.Add(parser.CallID);
            }
            else if (parser.IsInboundCall)
            {
                deviceIDs.Add(parser.CalledParty);
            }
            else
            {
                deviceIDs.Add(parser.CallingParty);
            }

            return deviceIDs;
        }

        /// <summary>
        /// Returns the party opposite to the one GetCallHandlingDeviceIDs picks: the called agent
        /// or extension for answered outbound calls and the calling one for inbound calls,
        /// otherwise the third party, including a generic third-party device. Unlike that method it
        /// does not check whether the call was answered or continuing, and it returns null when no
        /// branch resolves a device.
        /// </summary>
        internal static Device GetCallHandledDevice(ISMDRRecord smdrRecord)
        {
            Device device = null;

            ISMDRParser parser = smdrRecord.Parser;

            if (smdrRecord.IsAnsweredOutboundCall && (parser.IsCalledPartyValid && (!parser.IsCalledPartyTrunk && !parser.IsCalledPartyQueue) && smdrRecord.CalledParty != null))
            {
                if (smdrRecord.CalledAgent != null)
                {
                    device = smdrRecord.CalledAgent;
                }
                else if (smdrRecord.CalledExtn != null)
                {
                    device = smdrRecord.CalledExtn;
                }
            }
            else if (parser.IsInboundCall && (parser.IsCallingPartyValid & (!parser.IsCallingPartyTrunk && !parser.IsCallingPartyQueue) && smdrRecord.CallingParty != null))
            {
                if (smdrRecord.CallingAgent != null)
                {
                    device = smdrRecord.CallingAgent;
                }
                else if (smdrRecord.CallingExtn != null)
                {
                    device = smdrRecord.CallingExtn;
                }
            }
            else if (parser.IsThirdPartyValid && smdrRecord.ThirdParty != null && !parser.IsThirdPartyTrunk && !parser.IsThirdPartyQueue)
            {
                if (smdrRecord.ThirdAgent != null)
                {
                    device = smdrRecord.ThirdAgent;
                }
                else if (smdrRecord.ThirdExtn != null)
                {
                    device = smdrRecord.ThirdExtn;
                }
                else
                {
                    device = smdrRecord.ThirdParty;
                }
            }

            return device;
        }

        #endregion

        #region Local IDs

        /// <summary>
        /// Builds one ID per non-empty device in the form mediaServerID_device_seconds, agent
        /// first, where seconds is the time of day with the date dropped. Example: server "M1",
        /// 09:05:30, extension "200", agent "A7" gives ["M1_A7_32730", "M1_200_32730"]. An agent
        /// equal to the extension is added only once, and an empty array comes back when both are
        /// empty.
        /// </summary>
        public static String[] CreateLocalCallID(String mediaServerID, DateTime timeStamp, String extensionID, String agentID)
        {
            List<string> localCallIDs = new List<string>(1);
            // Milliseconds and the date are discarded, so two records in the same second on
            // different days give the same ID; TotalSeconds is a whole number here and converts to
            // text without a fraction.
            TimeSpan timeSinceMidnight = new TimeSpan(timeStamp.Hour, timeStamp.Minute, timeStamp.Second);
            String timestampSeconds = Convert.ToString(timeSinceMidnight.TotalSeconds);

            if (!String.IsNullOrEmpty(agentID) && agentID != extensionID)
            {
                StringBuilder callLocalAgentID = new StringBuilder();
                callLocalAgentID.Append(mediaServerID);
                callLocalAgentID.Append("_");
                callLocalAgentID.Append(agentID);
                callLocalAgentID.Append("_");
                callLocalAgentID.Append(timestampSeconds);
                localCallIDs.Add(callLocalAgentID.ToString());
            }

            if (!String.IsNullOrEmpty(extensionID))
            {
                StringBuilder callLocalExtnID = new StringBuilder();
                callLocalExtnID.Append(mediaServerID);
                callLocalExtnID.Append("_");
                callLocalExtnID.Append(extensionID);
                callLocalExtnID.Append("_");
                callLocalExtnID.Append(timestampSeconds);
                localCallIDs.Add(callLocalExtnID.ToString());
            }

            return localCallIDs.ToArray();
        }

        /// <summary>
        /// Parses raw record text to find its format: text longer than 26 characters is tried as
        /// SMDR with two parsers in turn, and shorter text as ACD the same way. ArgumentException
        /// is thrown for empty text or when both parsers reject it. The SMDR parsers are given the
        /// current year, and the accepted parser goes to the parser overload below.
        /// </summary>
        public static String[] CreateLocalCallID(String record, String mediaServerID)
        {
            if (String.IsNullOrEmpty(record))
            {
                throw new ArgumentException("Record cannot be null or empty");
            }

            IParser parser = null;

            // hacky! find the parser!
            if (record.Length > 26)
            {
                // SMDR
                parser = new SX2KSMDRParser(DateTime.Now.Year);

                if (!parser.Parse(record))
                {
                    parser = new SX200SMDRParser(DateTime.Now.Year);

                    if (!parser.Parse(record))
                    {
                        throw new ArgumentException("Record format unrecognized");
                    }
                }
            }
            else
            {
                // ACD
                parser = new SX2KACDParser();

                if (!parser.Parse(record))
                {
                    parser = new SX200ACDParser();

                    if (!parser.Parse(record))
                    {
                        throw new ArgumentException("Record format unrecognized");
                    }
                }
            }

            return CreateLocalCallID(parser, mediaServerID);
        }

        /// <summary>
        /// Only the two listed parser types produce IDs, through CreateACDLocalID; any other type
        /// yields a one-element array holding an empty string, not an empty array.
        /// </summary>
        public static String[] CreateLocalCallID(IParser parser, String mediaServerID)
        {
            if ((parser.ParserType == jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.PortOrientedISDN) || (parser.ParserType == jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.MetridataCallDetail))
            {
                return CreateACDLocalID(parser as IACDParser, mediaServerID);
            }
            else
            {
                return new String[] { String.Empty };
            }
        }

        /// <summary>
        /// Places the parser's hour, minute and second on today's date; only the time of day
        /// reaches the ID, so the date used does not change the result.
        /// </summary>
        public static String[] CreateACDLocalID(IACDParser acdParser, String mediaServerID)
        {
            return CreateLocalCallID(mediaServerID, new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, acdParser.Hours, acdParser.Minutes, acdParser.Seconds), acdParser.Extn, acdParser.Agent);
        }

        /// <summary>
        /// Collects every local ID an SMDR record can be matched by, in priority order: the call
        /// ID, the associated call ID, then for each handling device one ID stamped with the record
        /// time and one with the record-generated time. The generated-time ID is left out for
        /// outbound calls with a calling agent. Duplicates are kept, so a device whose two times
        /// fall in the same second adds the same string twice.
        /// </summary>
        public static String[] CreateSMDRLocalID(ISMDRRecord smdrRecord, StatisticMgr deviceMgr)
        {
            List<String> localIDs = new List<String>();

            ISMDRParser parser = smdrRecord.Parser;

            // 1st - call id
            if (!String.IsNullOrEmpty(parser.CallID))
            {
                localIDs.Add(parser.CallID);
            }

            // 2nd - assoc. call id if available
            if (!String.IsNullOrEmpty(parser.AssocCallID))
            {
                localIDs.Add(parser.AssocCallID);
            }

            // 3rd - device + record time
            // 4th - device + record generation time

            List<String> isCallHandlingIDs = GetCallHandlingDeviceIDs(smdrRecord, deviceMgr);
            if (isCallHandlingIDs != null)
            {
                foreach (String DN in isCallHandlingIDs)
                {
                    String id = CreateLocalID(smdrRecord.Media.ID, DN, parser.RecordTime);
                    
                    if (!String.IsNullOrEmpty(id))
                    {
                        localIDs.Add(id);
                    }

                    // When this is skipped, id is cleared, so the check below adds nothing more.
                    id = null;
                    if (!smdrRecord.IsOutboundCall || smdrRecord.CallingAgent == null)
                    {
                        id = CreateLocalID(smdrRecord.Media.ID, DN, parser.RecordGenerated);
                    }

                    if (!String.IsNullOrEmpty(id))
                    {
                        localIDs.Add(id);
                    }
                }
            }

            return localIDs.ToArray();
        }

        /// <summary>
        /// Builds a single mediaID_deviceID_seconds ID by passing the device as the agent with an
        /// empty extension, so the agent branch of CreateLocalCallID always supplies the first
        /// element. Missing media or device IDs are logged at INFO and give null, which
        /// CreateSMDRLocalID skips.
        /// </summary>
        public static string CreateLocalID(string mediaID, string deviceID, DateTime timestamp)
        {
            // Create Start Localid
            string localID = null;

            if (string.IsNullOrEmpty(mediaID) || string.IsNullOrEmpty(deviceID))
            {
                if (Logger.ShouldLog(Level.INFO))
                {
                    Logger.Log(Level.INFO, new Token("CreateLocalID"), "Cannot build local ID from given arguments");
                }
            }
            else
            {
                String[] ids = CreateLocalCallID(mediaID, timestamp, String.Empty, deviceID);
                if (ids.Length > 0)
                {
                    localID = ids[0];
                }
            }
            return localID;
        }

        #endregion

        /// <summary>
        /// Rounds the gap up to whole seconds: 2.1 s gives 3, 0 gives 0, and a current time 1.5 s
        /// before the previous one gives -1, the same value as the default. The default is kept
        /// only when TotalSeconds is not finite.
        /// </summary>
        public static int CalculateEventDuration(DateTime currentEventTime, DateTime previousEventTime)
        {
            int duration = -1;
            TimeSpan delta = currentEventTime.Subtract(previousEventTime);

            if (!Double.IsInfinity(delta.TotalSeconds) && !Double.IsNaN(delta.TotalSeconds))
            {
                duration = Convert.ToInt32(System.Math.Ceiling(delta.TotalSeconds));
            }

            return duration;
        }

        /// <summary>
        /// Combines the ACD record's date with the parser's time-of-day fields. When that time is
        /// in hour 23 but the record was stamped in hour 0, the event belongs to the day before:
        /// ACD time 00:00:04 with parser time 23:59:58 gives 23:59:58 on the previous date.
        /// </summary>
        public static DateTime GetCallRecordingRecordTimeStamp(IACDRecord acdRecord)
        {
            // Account for calls that started / finished over midnight
            DateTime timestamp = new DateTime(acdRecord.ACDTime.Year, acdRecord.ACDTime.Month, acdRecord.ACDTime.Day, acdRecord.Parser.Hours, acdRecord.Parser.Minutes, acdRecord.Parser.Seconds);

            if (acdRecord.Parser.Hours == 23)
            {
                if (acdRecord.ACDTime.Hour == 0)
                {
                    // subtract one day as this was a call that started on the previous day
                    timestamp = timestamp.AddDays(-1);
                }
            }

            return timestamp;
        }

        /// <summary>
        /// Defaults to true, so a record with no function-code parser counts as starting a call.
        /// Otherwise, setting or removing do-not-disturb, setting or removing make-busy, and
        /// extension classification codes are excluded.
        /// </summary>
        public static bool IsCallStartingRecord(IACDRecord acdRecord)
        {
            bool isCallStartingRecord = true;

            IACDFunctionCode parser = acdRecord.Parser;
            if (parser != null)
            {
                isCallStartingRecord = !(((parser.IsAgentSetDNDEvent) || (parser.IsAgentRemoveDNDEvent) || (parser.IsAgentSetMKBEvent) || (parser.IsAgentRemoveMKBEvent) || (parser.IsExtnCallClassificationCode)));
            }

            return isCallStartingRecord;
        }

        /// <summary>
        /// Any of the three answer codes (ACD, network ACD or non-ACD) counts; a null parser gives
        /// false.
        /// </summary>
        public static bool IsCallAnsweredRecord(IACDRecord acdRecord)
        {
            IACDFunctionCode parser = acdRecord.Parser;

            return (parser != null && (parser.IsAgentAnsACDEvent || parser.IsAgentAnsNetACDEvent || parser.IsAgentAnsNonACDEvent));
        }

        /// <summary>
        /// Defaults to false when there is no parser. Setting and removing make-busy both count as
        /// terminating, and IsCallStartingRecord excludes both, so such a record ends a call
        /// without starting one.
        /// </summary>
        public static bool IsCallTerminatingRecord(IACDRecord acdRecord)
        {
            bool isTermineCallRecord = false;

            IACDFunctionCode parser = acdRecord.Parser;

            if (parser != null)
            {
                isTermineCallRecord = ((parser.IsAgentIdleEvent) || (parser.IsAgentLogoutEvent) || (parser.IsAgentRemoveWorktimerEvent) || (parser.IsAgentRemoveMKBEvent) || ((parser.IsAgentSetMKBEvent) || (parser.IsAgentStopRingingEvent)));
            }

            return isTermineCallRecord;
        }

        /// <summary>
        /// Uses a null-conditional cast, so a record that is not ACD gives false instead of
        /// throwing.
        /// </summary>
        public static bool IsRemoveWorktimerEvent(IRecord record)
        {
            bool isWorktimerStoppedEvent = false;

            IACDFunctionCode parser = (record as IACDRecord)?.Parser;
            if (parser != null)
            {
                isWorktimerStoppedEvent = parser.IsAgentRemoveWorktimerEvent;
            }

            return isWorktimerStoppedEvent;
        }

        /// <summary>
        /// Conference start and stop events carry no duration; every other event type, Unknown
        /// included, needs one.
        /// </summary>
        public static bool IsEventDurationRequired(CallEventType eventType)
        {
            switch (eventType)
            {
                case CallEventType.ConferenceStart:
                case CallEventType.ConferenceStop:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns Unknown for any parser; the record overloads below start from this value and
        /// replace it only when a flag matches.
        /// </summary>
        public static CallEventType GetCallEventType(IParser parser)
        {
            return CallEventType.Unknown;
        }

        /// <summary>
        /// Checks function-code flags in a fixed order and takes the first match, so a record
        /// flagged as both an ACD answer and ringing becomes AnswerACD. ACD and network ACD answers
        /// share AnswerACD, and with no matching flag or no parser the result stays Unknown.
        /// </summary>
        public static CallEventType GetCallEventType(IACDRecord acdRecord)
        {
            CallEventType callEventType = GetCallEventType(acdRecord.Parser);

            IACDFunctionCode functionCode = acdRecord.Parser;

            if (functionCode != null)
            {
                if (functionCode.IsAgentAnsACDEvent || functionCode.IsAgentAnsNetACDEvent)
                {
                    callEventType = CallEventType.AnswerACD;
                }
                else if (functionCode.IsAgentAnsNonACDEvent)
                {
                    callEventType = CallEventType.AnswerNonACD;
                }
                else if (functionCode.IsAgentRingingEvent)
                {
                    callEventType = CallEventType.Ringing;
                }
                else if (functionCode.IsAgentStopRingingEvent)
                {
                    callEventType = CallEventType.StopRinging;
                }
                else if (functionCode.IsAgentHoldEvent)
                {
                    callEventType = CallEventType.Hold;
                }
                else if (functionCode.IsAgentRetrieveHoldEvent)
                {
                    callEventType = CallEventType.HoldRetrieve;
                }
                else if (functionCode.IsAgentHoldAbdnEvent)
                {
                    callEventType = CallEventType.HoldAbandon;
                }
                else if (functionCode.IsAgentLogoutEvent)
                {
                    callEventType = CallEventType.Logout;
                }
                else if (functionCode.IsAgentWorktimerEvent)
                {
                    callEventType = CallEventType.StartWorkTimer;
                }
                else if (functionCode.IsAgentIdleEvent)
                {
                    callEventType = CallEventType.Idle;
                }
                else if (functionCode.IsAgentRemoveWorktimerEvent)
                {
                    callEventType = CallEventType.FinishWorktimer;
                }
                else if (functionCode.IsAgentOutboundEvent)
                {
                    callEventType = CallEventType.Outbound;
                }
                else if (functionCode.IsClientCallAnnotationEvent)
                {
                    callEventType = CallEventType.CallNote;
                }
                else if (functionCode.IsCallRecordingEvent)
                {
                    callEventType = CallEventType.Recording;
                }
                else if (functionCode.IsAgentSetMKBEvent)
                {
                    callEventType = CallEventType.SetMakeBusy;
                }
                else if (functionCode.IsAgentRemoveMKBEvent)
                {
                    callEventType = CallEventType.RemoveMakeBusy;
                }
                else if (functionCode.IsExtnCallClassificationCode)
                {
                    callEventType = CallEventType.MiTaiClassificationCode;
                }
            }

            return callEventType;
        }

        /// <summary>
        /// Maps a call-control event to a CallEventType and writes its call ID into callID.
        /// Out-dialled and delivered events are typed only when their DN is a known agent reporting
        /// DN or extension on this media; otherwise they stay Unknown, as do event types not
        /// listed. callID is overwritten only for call or path events that carry a call ID;
        /// otherwise the caller's value is kept.
        /// </summary>
        public static CallEventType GetCallEventType(jaltaRen.CallControl.Events.BaseEvent baseCallControlEvent, string mediaID, StatisticMgr deviceMgrAccessors, ref string callID)
        {
            CallEventType callEventType = CallEventType.Unknown;

            switch (baseCallControlEvent.EventType)
            {
                case jaltaRen.CallControl.Events.EventType.ExtnOutDialed:
                    if (deviceMgrAccessors.GetAgentByReportingDN(mediaID, baseCallControlEvent.DN) != null || deviceMgrAccessors.GetExtn(mediaID, baseCallControlEvent.DN) != null)
                    {
                        callEventType = CallEventType.MiTaiExtCallReceived;
                    }
                    break;

                case jaltaRen.CallControl.Events.EventType.EndCall:
                    callEventType = CallEventType.CallEnd;
                    break;

                case jaltaRen.CallControl.Events.EventType.CallEstablishedEvent:
                    callEventType = CallEventType.CallEstablishedAtExtension;
                    break;

                case jaltaRen.CallControl.Events.EventType.CallDeliveredEvent:
                    if (deviceMgrAccessors.GetAgentByReportingDN(mediaID, baseCallControlEvent.DN) != null || deviceMgrAccessors.GetExtn(mediaID, baseCallControlEvent.DN) != null)
                    {
                        callEventType = CallEventType.MiTaiCallDelivered;
                    }
                    break;

                case jaltaRen.CallControl.Events.EventType.Queued:
                    callEventType = CallEventType.InQueue;
                    break;

                // Central output, central output on ACD, and fail-safe all map to
                // QueueUnavailable.
                case jaltaRen.CallControl.Events.EventType.CentralOutput:
                    callEventType = CallEventType.QueueUnavailable;
                    break;

                case jaltaRen.CallControl.Events.EventType.CentralOutput_ACD:
                case jaltaRen.CallControl.Events.EventType.FailSafe:
                    callEventType = CallEventType.QueueUnavailable;
                    break;

                case jaltaRen.CallControl.Events.EventType.CallDivertedEvent:
                    callEventType = CallEventType.MiTaiCallDiverted;
                    break;

                case jaltaRen.CallControl.Events.EventType.AgentPathActive:
                    callEventType = CallEventType.MiTaiCallDistributed;
                    break;

                case jaltaRen.CallControl.Events.EventType.AgentPathRejected:
                    callEventType = CallEventType.MiTaiCallWaiting;
                    break;
            }

            jaltaRen.CallControl.Events.CallID did = null;

            if (baseCallControlEvent is jaltaRen.CallControl.Events.CallEvent)
            {
                did = (baseCallControlEvent as jaltaRen.CallControl.Events.CallEvent).CallID;
            }
            else if (baseCallControlEvent is jaltaRen.CallControl.Events.PathEvent)
            {
                did = (baseCallControlEvent as jaltaRen.CallControl.Events.PathEvent).CallID;
            }

            if (did != null)
            {
                callID = did.ID.ToString();
            }

            return callEventType;
        }

        /// <summary>
        /// Outcome flags are tested in priority order and the first match wins: requeue, interflow,
        /// interflow-abandon, abandon, transfer, queue unavailable, conference, account code, and
        /// flushed unanswered outbound, with SegmentCompleted for everything else. A record that is
        /// both requeued and abandoned is therefore reported as Requeue, and the flush check runs
        /// only for outbound unanswered records that matched nothing earlier.
        /// </summary>
        public static CallEventType GetCallEventType(ISMDRRecord record)
        {
            CallEventType callEventType = GetCallEventType(record.Parser);

            if (record.IsRequeuedCall)
            {
                callEventType = CallEventType.Requeue;
            }
            else if (record.IsInterflowedCall)
            {
                callEventType = CallEventType.Interflowed;
            }
            else if (record.IsInterflowedAbandonedCall)
            {
                callEventType = CallEventType.InterflowedAbandoned;
            }
            else if (record.IsAbandonedCall)
            {
                callEventType = CallEventType.Abandoned;
            }
            else if (record.IsTransferedCall)
            {
                callEventType = CallEventType.Transfered;
            }
            else if (record.IsUnavailableAbandonedCall || record.IsUnavailableCall)
            {
                callEventType = CallEventType.QueueUnavailable;
            }
            else if (record.IsConferencedCall || (record.Parser.TransConfFlag == 'C' && record.IsOutboundCall)) // consultive transfer record (conference setup)
            {
                // A transfer-conference flag of 'C' on an outbound record also gives
                // ConferenceStart, even when IsConferencedCall is false.
                callEventType = CallEventType.ConferenceStart;
            }
            else if (record.AccountCode != null)
            {
                callEventType = CallEventType.SetAccountCode;
            }
            else if (record.IsOutboundCall && !record.Parser.IsAnsweredCall && StatStreamHelper.FlushUnansweredOutboundCall(record))
            {
                // outbound calls that dont use outkat e108 to produce unansered calls dont need processsing under call stats themselves
                // however in order to complete the cdr we need a ticket created
                // we bypass any further work here and produce an outbound segment now
                callEventType = CallEventType.Outbound;
            }
            else
            {
                callEventType = CallEventType.SegmentCompleted;
            }

            return callEventType;
        }

        /// <summary>
        /// Only outbound records are Outbound; internal calls and all other records are reported as
        /// Inbound.
        /// </summary>
        public static CallVector GetDirection(ISMDRRecord smdrRecord)
        {
            if (smdrRecord.IsOutboundCall)
            {
                return CallVector.Outbound;
            }
            else
            {
                return CallVector.Inbound;
            }
        }

        #region Validity checks

        /// <summary>
        /// True when no called, calling or third party resolves to an agent, extension or usable
        /// raw party, and the record is not an abandoned, interflowed or unavailable call with a
        /// dialed queue. These are the same sources MakeTemporaryKeySMDR tries before its call-ID
        /// fallbacks, except that a speed call's raw calling party does not count here.
        /// </summary>
        public static bool IsInformationalEvent(ISMDRRecord smdrRecord)
        {
            if (!IsCalledAgentOrExtensionValid(smdrRecord) &&
                !IsCallingAgentOrExtensionValid(smdrRecord) &&
                !IsThirdAgentOrExtensionValid(smdrRecord) &&
                !((smdrRecord.DigitsDialedQueue != null) &&
                (smdrRecord.IsAbandonedCall ||
                smdrRecord.IsInterflowedCall ||
                smdrRecord.IsUnavailableCall ||
                smdrRecord.IsUnavailableAbandonedCall)))
            {
                return true;
            }

            return false;
        }

        public static bool IsCalledAgentOrExtensionValid(ISMDRRecord smdrRecord)
        {
            if ((smdrRecord.CalledAgent != null) || (smdrRecord.CalledExtn != null) || (smdrRecord.Parser.IsCalledPartyValid && !smdrRecord.Parser.IsCalledPartyTrunk && !smdrRecord.Parser.IsCalledPartyQueue))
            {
                return true;
            }

            return false;
        }

        public static bool IsCallingAgentOrExtensionValid(ISMDRRecord smdrRecord)
        {
            if ((smdrRecord.CallingAgent != null || smdrRecord.CallingExtn != null) || (smdrRecord.Parser.IsCallingPartyValid && !smdrRecord.Parser.IsCallingPartyTrunk && !smdrRecord.Parser.IsCallingPartyQueue
                && !smdrRecord.IsSpeedCall))
            {
                return true;
            }

            return false;
        }

        public static bool IsThirdAgentOrExtensionValid(ISMDRRecord smdrRecord)
        {
            if ((smdrRecord.ThirdAgent != null) || (smdrRecord.ThirdExtn != null) || (smdrRecord.Parser.IsThirdPartyValid && !smdrRecord.Parser.IsThirdPartyTrunk && !smdrRecord.Parser.IsThirdPartyQueue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Looks up the parser's ANI digits as an agent reporting DN, then as an extension, then as
        /// a trunk, across every media server. Failing those, it reuses the record's own ANI device
        /// when its ID matches, or else creates a VoiceANI with an empty Guid. A valid ANI
        /// therefore always yields a device, and only an invalid ANI gives null.
        /// </summary>
        public static Device GetDeviceFromANI(ISMDRRecord smdrRecord, StatisticMgr deviceMgr)
        {
            Device device = null;

            if (smdrRecord.Parser.IsANIValid)
            {
                string ANIDigits = smdrRecord.Parser.ANIDigits;
                device = GetDevice(DeviceTypes.Agent, ANIDigits, deviceMgr);

                if (device == null)
                {
                    device = GetDevice(DeviceTypes.VoiceExtension, ANIDigits, deviceMgr);
                }

                if (device == null)
                {
                    device = GetDevice(DeviceTypes.Trunk, ANIDigits, deviceMgr);
                }

                if (device == null)
                {
                    if (smdrRecord.ANIDigits != null && smdrRecord.ANIDigits.ID == ANIDigits)
                    {
                        device = smdrRecord.ANIDigits;
                    }
                    else if (smdrRecord.Parser.IsANIValid)
                    {
                        device = new VoiceANI(Guid.Empty, ANIDigits, String.Empty, deviceMgr);
                    }
                }
            }

            return device;
        }

        /// <summary>
        /// Searches media servers in the dictionary's enumeration order and returns the first
        /// match, or null when nothing matches or no media server is configured. Agents are matched
        /// by reporting DN, not by agent ID.
        /// </summary>
        public static Device GetDevice(DeviceTypes deviceType, string deviceID, StatisticMgr deviceMgr)
        {
            Device device = null;

            foreach (MediaServer mediaServer in deviceMgr.Media.Values)
            {
                switch (deviceType)
                {
                    case DeviceTypes.Agent:
                        device = deviceMgr.GetAgentByReportingDN(mediaServer.ID, deviceID);
                        break;

                    case DeviceTypes.VoiceExtension:
                        device = deviceMgr.GetExtn(mediaServer.ID, deviceID);
                        break;

                    case DeviceTypes.Trunk:
                        // A leading T or X is stripped, along with any repeats of that same
                        // letter: "T123" and "TT123" both become "123". deviceID itself is
                        // reassigned, so later media servers are searched with the trimmed value.
                        if ((deviceID.StartsWith("T") || deviceID.StartsWith("X")))
                        {
                            deviceID = deviceID.TrimStart(deviceID[0]);
                        }
                        device = deviceMgr.GetTrunk(mediaServer.ID, deviceID);
                        break;
                }

                if (device != null)
                {
                    break;
                }
            }

            return device;
        }

        /// <summary>
        /// Any null argument gives false. Otherwise the same instance matches, as do devices with
        /// equal IDs on media servers with equal IDs; a device with no media server matches only
        /// itself.
        /// </summary>
        public static bool AreSameDevices(Device device1, Device device2)
        {
            bool isSameDevice = false;
            if (device1 != null && device2 != null)
            {
                if (Object.ReferenceEquals(device1,device2) || 
                    ((device1.MediaServer != null && device2.MediaServer != null) && (device1.MediaServer.ID == device2.MediaServer.ID) && (device1.ID == device2.ID)))
                {
                    isSameDevice = true;
                }
            }

            return isSameDevice;
        }
        #endregion

        /// <summary>
        /// Lists the MiTai event types to keep. It covers every type that GetCallEventType maps
        /// except central output, central output on ACD and fail-safe, which that method maps to
        /// QueueUnavailable but which are not listed here.
        /// </summary>
        public static bool ShouldMitaiEventBeAdded(jaltaRen.CallControl.Events.EventType type)
        {
            switch (type)
            {
                case jaltaRen.CallControl.Events.EventType.EndCall:
                case jaltaRen.CallControl.Events.EventType.CallEstablishedEvent:
                case jaltaRen.CallControl.Events.EventType.CallDeliveredEvent:
                case jaltaRen.CallControl.Events.EventType.ExtnOutDialed:
                case jaltaRen.CallControl.Events.EventType.Queued:
                case jaltaRen.CallControl.Events.EventType.CallDivertedEvent:
                case jaltaRen.CallControl.Events.EventType.AgentPathActive:
                case jaltaRen.CallControl.Events.EventType.AgentPathRejected:
                    return true;
            }

            return false;
        }
    }
}
