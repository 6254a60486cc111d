/*
 * Formats contact-center events as comma-separated text records, each ended by CRLF. Each record
 * opens with a header of header version, three-digit sequence number, event timestamp and event
 * name, then the event's fields, most of them followed by a comma. A static map holds one
 * generator per supported media node type, found by node id through the enterprise server, so all
 * callers for a type share one sequence counter and one last-record field. Each public builder
 * maps enums to fixed labels and strips or replaces commas in free-text values so they cannot
 * split a field. It then stores the line in mEvent and returns it. Subclasses change the header
 * version and may override the virtual builders.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Messaging;

using jaltaRen.CallControl.Events;
using jaltaRen.BAL;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public abstract class MCCEventGenerator
    {
        #region jaltaRen Definitions
        /// <summary>
        /// Header version strings that each subclass passes to the base constructor.
        /// MakeEventHeader writes the chosen one as the first field of every record.
        /// </summary>
        public const string m_PFEM1_HEADER_VERSION = "PFEM1";
        public const string m_PFOM1_HEADER_VERSION = "PFOM1";
        public const string m_PFCH1_HEADER_VERSION = "PFCH1";
        public const string m_PFSMS1_HEADER_VERSION = "PFSM1";
        public const string m_PFVO1_HEADER_VERSION = "PFVO1";

        // for non-voice media
        protected const char mSemiColon = ';';

        #endregion //jaltaRen Definitions

        #region Declaration

        /// <summary>
        /// Starting the counter at zero makes the first header this instance writes carry sequence
        /// "001".
        /// </summary>
        protected MCCEventGenerator(string headerVersion)
        {
            m_sequenceNumber = 0;
            m_strHeaderVersion = headerVersion;
        }

        /// <summary>
        /// Runs once before the type is first used and creates one instance for each of four node
        /// types. The lookups below hand out only these instances, so their counters and mEvent are
        /// shared by every caller.
        /// </summary>
        static MCCEventGenerator()
        {
            m_EventGenerators = new Dictionary<NodeTypes, MCCEventGenerator>();
            m_EventGenerators[NodeTypes.MCCEmail] = new MCCEmailEventGenerator();
            m_EventGenerators[NodeTypes.MCCOpenMedia] = new MCCOpenMediaEventGenerator();
            m_EventGenerators[NodeTypes.MCCWebChat] = new MCCChatEventGenerator();
            m_EventGenerators[NodeTypes.MCCSms] = new MCCSMSEventGenerator();
        }

        /// <summary>
        /// Last sequence number used. Every header built by this instance advances it by one.
        /// </summary>
        private int m_sequenceNumber;

        /// <summary>
        /// Keyed by node type. A node type without an entry makes the lookups return null.
        /// </summary>
        private static readonly Dictionary<NodeTypes, MCCEventGenerator> m_EventGenerators;

        #endregion Declaration

        #region Variables

        /// <summary>
        /// Holds the most recent record. Every builder overwrites it and returns the same string,
        /// so its value changes with each call on the shared instance.
        /// </summary>
        protected string mEvent;
        /// <summary>
        /// Written as the first field of every header. The constructor sets it and no code shown
        /// changes it afterwards.
        /// </summary>
        protected string m_strHeaderVersion;

        #endregion Variables

        public static MCCEventGenerator GetMCCEventGenerator(string nodeID)
        {
            int id;
            // A non-numeric or out-of-range id gives null rather than an exception. For example,
            // "12" resolves node 12, while "abc" returns null.
            if (int.TryParse(nodeID, out id))
                return GetMCCEventGenerator(id);
            return null;
        }

        public static MCCEventGenerator GetMCCEventGenerator(int nodeID)
        {
            // Returns null both when the enterprise server has no node with this id and when the
            // node's type has no registered generator, so callers must check the result.
            Node node = EnterpriseServer.GetInstance().GetNode(nodeID);
            if (node != null && m_EventGenerators.ContainsKey(node.Type))
                return m_EventGenerators[node.Type];
            return null;
        }

        // make event description and return the id/value
        #region Functions
        protected string GetAlarmTypeString(PFNode_AlarmType e)
        {
            // Unknown writes an empty field, LinkDown is written as "Network", and any value not
            // listed writes "??AlarmType??".
            switch (e)
            {
                case PFNode_AlarmType.Unknown:
                    return "";

                case PFNode_AlarmType.Exchange:
                    return "Exchange";
                case PFNode_AlarmType.SQL:
                    return "SQL";
                case PFNode_AlarmType.LinkDown:
                    return "Network";
                case PFNode_AlarmType.FileSys:
                    return "FileSys";
                default:
                    return "??AlarmType??";
            }
        }

        protected string GetHandledStatusString(PFNode_HandledStatus eStatus)
        {
            // Maps raw status values to the label text written in the record. Zero writes an empty
            // field, and any value not listed writes "??Handled??". A switch cannot repeat a case
            // value, so each named member below has a value different from the numeric cases here.
            switch (eStatus)
            {
                case (PFNode_HandledStatus)0:
                    return "";

                case (PFNode_HandledStatus)27:
                    return "Queued";

                case (PFNode_HandledStatus)1:
                    return "NoReplyAns";
                case (PFNode_HandledStatus)2:
                    return "AnsWithReply";
                case (PFNode_HandledStatus)3:
                    return "IntfTo";
                case (PFNode_HandledStatus)4:
                    return "IntfFrom";
                case (PFNode_HandledStatus)5:
                    return "UnAvailTo";
                case (PFNode_HandledStatus)6:
                    return "UnAvailFrom";
                case (PFNode_HandledStatus)7:
                    return "TransfTo";
                case (PFNode_HandledStatus)8:
                    return "TransfFrom";
                case (PFNode_HandledStatus)9:
                    return "NewCase";
                case (PFNode_HandledStatus)10:
                    return "ContinueCase";
                case (PFNode_HandledStatus)11:
                    return "NewMsg";
                case (PFNode_HandledStatus)12:
                    return "ContinueMsg";
                case (PFNode_HandledStatus)13:
                    return "NoReplySpam";
                case (PFNode_HandledStatus)14:
                    return "AgentReQueue";
                case (PFNode_HandledStatus)15:
                    return "AgentForceFwd";
                case (PFNode_HandledStatus)16:
                    return "SysForceFwd";

                // Both Ringing_Abandon and Abandoned write "Abandoned", so the record does not
                // tell them apart.
                case (PFNode_HandledStatus)PFNode_HandledStatus.Ringing_Abandon:
                    return "Abandoned";

                case (PFNode_HandledStatus)17:
                    return "SysTransferFrom";
                case (PFNode_HandledStatus)18:
                    return "RoutingFailure";
                case (PFNode_HandledStatus)19:
                    return "DeletedFromQueue";

                // These named members map to their own labels; like the cases above, each is
                // matched by exact value.
                case (PFNode_HandledStatus)PFNode_HandledStatus.ACD_Delivered:
                    return "ACDDelivered";
                case (PFNode_HandledStatus)PFNode_HandledStatus.DeliveredToPreferredAgent:
                    return "DeliveredToPreferredAgent";
                case (PFNode_HandledStatus)PFNode_HandledStatus.NonAcdDelivered:
                    return "NonACDDelivered";
                case (PFNode_HandledStatus)PFNode_HandledStatus.Picked:
                    return "Picked";
                case (PFNode_HandledStatus)PFNode_HandledStatus.Redirected:
                    return "Redirected";
                case (PFNode_HandledStatus)PFNode_HandledStatus.Abandoned:
                    return "Abandoned";
                case (PFNode_HandledStatus)PFNode_HandledStatus.Synchronization:
                    return "Synchronization";

                default:
                    return "??Handled??";
            }
        }

        protected string GetHandledDeviceTypeString(PFNode_DeviceType e)
        {
            // Unknown writes an empty field and any unlisted value writes "??Device??". The three
            // named labels are the ones GetHandeldDeviceType reads back.
            switch (e)
            {
                case PFNode_DeviceType.Unknown:
                    return "";

                case PFNode_DeviceType.Queue:
                    return "Queue";

                case PFNode_DeviceType.Agent:
                    return "Agent";

                case PFNode_DeviceType.Mailbox:
                    return "Mailbox";

                default:
                    return "??Device??";
            }
        }

        protected PFNode_DeviceType GetHandeldDeviceType(string device)
        {
            // Reverses GetHandledDeviceTypeString for its three labels. Matching is exact and
            // case-sensitive. Null, empty or any other text, including "??Device??", gives
            // Unknown.
            switch (device)
            {
                case "Queue":
                    return PFNode_DeviceType.Queue;

                case "Agent":
                    return PFNode_DeviceType.Agent;

                case "Mailbox":
                    return PFNode_DeviceType.Mailbox;

                default:
                    return PFNode_DeviceType.Unknown;
            }
        }

         protected string GetAlarmStatusString(bool ok)
        {
            // true yields "Alarm" and false yields "NoAlarm", so the argument states whether an
            // alarm is active.
            if (ok == false)
                return "NoAlarm";
            return "Alarm";
        }
        protected string MakeSequenceNumberString()
        {
            // Counts 1 through 999 and then wraps, so the call after 999 yields "000" and the next
            // one yields "001". The "000" format pads to three digits, so 7 is written as "007".
            m_sequenceNumber = ++m_sequenceNumber;
            if (m_sequenceNumber > 999)
            {
                m_sequenceNumber = 0;
            }

            return m_sequenceNumber.ToString("000");
        }

        protected string MakeEventHeader(DateTime eventTime, string msg)
        {
            // Every builder calls this exactly once, so each record uses up one sequence number.
            // Quoting the slash and colon in the format keeps them literal, whatever separators
            // the current culture uses. The trailing comma lets callers append their fields
            // directly.
            return string.Format("{0},{1},{2},{3},",
                    m_strHeaderVersion,
                    MakeSequenceNumberString(),
                    eventTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                    msg);
        }

        protected string MakeEventWithParams(DateTime eventTime, string msg)
        {
            // Header-only record: the comma after the event name is the last character before
            // CRLF.
            mEvent = string.Format("{0}\r\n",
                MakeEventHeader(eventTime, msg));
            return mEvent;
        }

        protected string MakeEventWithParams(DateTime eventTime, string msg, string param)
        {
            // param is written unchanged, so callers must pass it without commas or it would split
            // into extra fields.
            mEvent = string.Format("{0}{1},\r\n",
                MakeEventHeader(eventTime, msg),
                param);
            return mEvent;
        }

        protected string MakeEventAgentLogInOut(DateTime eventTime, string agentId, string userNameCausingLogIn, string userIPCausingLogIn, string message)
        {
            // Commas are deleted from the user name. The agent id and IP address are written as
            // given.
            mEvent = string.Format("{0}{1},{2},{3},\r\n",
                MakeEventHeader(eventTime, message),
                agentId,
                RemoveCommas(userNameCausingLogIn),
                userIPCausingLogIn);

            return mEvent;
        }

        protected string MakeEventAgentLogInOutStatus(DateTime eventTime, string agentId, string loginTime, string mkbTime, string mkbCode)
        {
            // The login and busy times come in already formatted. Empty strings leave those fields
            // empty, which is how the shorter MakeEventAgentLogInStatus overload writes a record
            // without busy data.
            mEvent = string.Format("{0}{1},{2},{3},{4},\r\n",
                MakeEventHeader(eventTime, "AGENT_LOGINSTATUS"),
                agentId,
                loginTime,
                mkbTime,
                mkbCode);
            return mEvent;
        }


        protected string MakeEventAgentItemStatus(
            DateTime eventTime,
            string agentId,
            DateTime itemStartedTime,
            string queueId,
            string callerId,
            string caseId,
            string messageId,
            string holdStartedTime,
            string messageState)
        {
            // Writes nine fields after the header. Commas in callerId become semicolons here,
            // although callers in this class strip them first. holdStartedTime is a preformatted
            // string, so non-hold states pass an empty string and keep the state label in the last
            // position.
            mEvent = string.Format("{0}{1},{2},{3},{4},{5},{6},{7},{8},\r\n",
                MakeEventHeader(eventTime, "AGENT_MSGSTATUS"),
                agentId,
                itemStartedTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                queueId,
                RemoveCommas(callerId, mSemiColon),
                caseId,
                messageId,
                holdStartedTime,
                messageState);

            return mEvent;
        }

        /*
       * Remove commas
       */
        protected string RemoveCommas(string value)
        {
            // Deletes commas rather than replacing them, so "Smith, J" becomes "Smith J". Null and
            // empty values are returned unchanged, and string.Format later writes a null as an
            // empty field.
            string replacedValue = value;
            if (!string.IsNullOrEmpty(replacedValue))
            {
                replacedValue = replacedValue.Replace(",", "");
            }

            return replacedValue;
        }
        /* Replace commas
         */
        protected string RemoveCommas(string value, char replacementValue)
        {
            // Same null and empty handling, but each comma becomes replacementValue. With ';',
            // "a,b" becomes "a;b", so list-like values keep visible separators.
            string replacedValue = value;
            if (!string.IsNullOrEmpty(replacedValue))
            {
                replacedValue = replacedValue.Replace(',', replacementValue);
            }

            return replacedValue;
        }
        protected string TrimToSize(string stringToTrim, int length = 128)
        {
            // Null or empty gives "". A string of the limit or longer is cut to the first length
            // characters, so a 200-character subject becomes 128 characters. Shorter strings are
            // returned unchanged.
            if (!string.IsNullOrEmpty(stringToTrim))
                if (stringToTrim.Length >= length)
                    return stringToTrim.Substring(0, length);
                else
                    return stringToTrim;
            return "";
        }

        #endregion Functions

        // ------------ Server  -----------------
        public string MakeEventServerStart(DateTime eventTime)
        {
            // Each server lifecycle record carries only the header, with the event name as its
            // last field.
            return MakeEventWithParams(eventTime, "SERVERSTART");
        }


        public string MakeEventServerStop(DateTime eventTime)
        {
            return MakeEventWithParams(eventTime, "SERVERSTOP");
        }


        public string MakeEventServerRefreshStart(DateTime eventTime)
        {
            return MakeEventWithParams(eventTime, "REFRESHSTART");
        }


        public string MakeEventServerRefreshStop(DateTime eventTime)
        {
            return MakeEventWithParams(eventTime, "REFRESHEND");
        }

        public string MakeEventServerInfo(DateTime eventTime, string szINFO)
        {
            // szINFO is passed unchanged as the single field after the header.
            return MakeEventWithParams(eventTime, "INFORMATION", szINFO);
        }


        public string MakeEventServerSysDateChange(DateTime eventTime, DateTime LastDateTime)
        {
            // The record's event time is eventTime, and the one extra field holds LastDateTime in
            // the same timestamp format.
            return MakeEventWithParams(
                eventTime,
                "SYSDATECHANGE",
                LastDateTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"));// date format
        }

        public string MakeEventServerSysDateTime(DateTime eventTime)
        {
            return MakeEventWithParams(eventTime, "DATETIME");
        }


        public string MakeEventServerAlarmStatus(DateTime eventTime, PFNode_AlarmType eAlarmType, bool bIsAlarm, int dwErrorsToday)
        {
            // Writes the alarm type label, the alarm state label, and the error count as a plain
            // integer.
            mEvent = string.Format("{0}{1},{2},{3},\r\n",
                MakeEventHeader(eventTime, "ALARMSTATUS"),
                GetAlarmTypeString(eAlarmType),
                GetAlarmStatusString(bIsAlarm),
                dwErrorsToday);
            return mEvent;
        }



        // -----------Node Status ------------------


        public string MakeEventQueueDelivered(DateTime eventTime, string queueId, DateTime QueuedAtTime, string queueDialable, string callerId, string caseId, string messageId, PFNode_HandledStatus eCaseIDStatus, string strLastAgtForContinuingCase, PFNode_HandledStatus eMsgIDStatus, PFNode_DeviceType eLastDeviceType, string strLastIDForContinuingMsg, string fromName, string fromAddress, string toName, string toAddress, string subject, DateTime originalOfferedTime, string screenPopOnRingingUrl)
        {
            // Writes eighteen fields after the header, and unlike most records the last one has no
            // comma after it. Name and address fields have their commas turned into semicolons,
            // the subject has its commas deleted, and those five fields are then cut to 128
            // characters. The screen-pop URL is written as given.
            mEvent = string.Format("{0}{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18}\r\n",
                MakeEventHeader(eventTime, "QACDDELIVERED"),
                queueId,
                QueuedAtTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                RemoveCommas(queueDialable),
                RemoveCommas(callerId),
                caseId,
                messageId,
                GetHandledStatusString(eCaseIDStatus),
                strLastAgtForContinuingCase,
                GetHandledStatusString(eMsgIDStatus),
                GetHandledDeviceTypeString(eLastDeviceType),
                strLastIDForContinuingMsg,
                TrimToSize(RemoveCommas(fromName, mSemiColon)),
                TrimToSize(RemoveCommas(fromAddress, mSemiColon)),
                TrimToSize(RemoveCommas(toName, mSemiColon)),
                TrimToSize(RemoveCommas(toAddress, mSemiColon)),
                TrimToSize(RemoveCommas(subject)),
                originalOfferedTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                screenPopOnRingingUrl);
                                         

            return mEvent;
        }

        public string MakeEventQueueMsgStatus(DateTime eventTime, DateTime OriginallyQueuedAtTime, string queueId, string queueDialable, string callerId, string caseId, string messageId, PFNode_HandledStatus eCaseIDStatus, string strLastAgtForContinuingCase, PFNode_HandledStatus eMsgIDStatus, PFNode_DeviceType eLastDeviceType, string strLastIDForContinuingMsg)
        {
            // Its eleven fields follow the same order as the first eleven fields of the delivered
            // record, but the time field holds the original queued time.
            mEvent = string.Format("{0}{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},\r\n",
                MakeEventHeader(eventTime, "QUEUE_MSGSTATUS"),
                queueId,
                OriginallyQueuedAtTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                RemoveCommas(queueDialable),
                RemoveCommas(callerId),
                caseId,
                messageId,
                GetHandledStatusString(eCaseIDStatus),
                strLastAgtForContinuingCase,
                GetHandledStatusString(eMsgIDStatus),
                GetHandledDeviceTypeString(eLastDeviceType),
                strLastIDForContinuingMsg);

            return mEvent;
        }


        public string MakeEventQueueCleared(DateTime eventTime, string queueId, DateTime QueuedAteventTime, string queueDialable, string callerId, string caseId, string messageId, PFNode_HandledStatus eCause, PFNode_DeviceType eToDeviceType, string strTo)
        {
            // strTo is rewritten before formatting so its commas become semicolons. TrimToSize
            // then caps it at 128 characters and turns null into an empty field.
            strTo = RemoveCommas(strTo, mSemiColon);
            mEvent = string.Format("{0}{1},{2},{3},{4},{5},{6},{7},{8},{9},\r\n",
                MakeEventHeader(eventTime, "QACDCLEARED"),
                queueId,
                QueuedAteventTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                RemoveCommas(queueDialable),
                RemoveCommas(callerId),
                caseId,
                messageId,
                GetHandledStatusString(eCause),
                GetHandledDeviceTypeString(eToDeviceType),
                TrimToSize(strTo));

            return mEvent;
        }
        public string MakeEventQueueCompleted(DateTime eventTime, string queueId, DateTime OriginallyQueuedAteventTime, DateTime AnsweredAteventTime, string queueDialable, string callerId, string caseId, string messageId, string answeringAgentGroupId, string strAnsID, PFNode_HandledStatus eCause, PFNode_DeviceType eToDeviceType, string strTo)
        {
            // Same destination handling as the cleared record. The answered time follows the
            // original queued time, and the answering group and answering id come before the
            // cause.
            strTo = RemoveCommas(strTo, mSemiColon);
            mEvent = string.Format("{0}{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},\r\n",
                MakeEventHeader(eventTime, "QCOMPLETE"),
                queueId,
                OriginallyQueuedAteventTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                AnsweredAteventTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                RemoveCommas(queueDialable),
                RemoveCommas(callerId),
                caseId,
                messageId,
                answeringAgentGroupId,
                strAnsID,
                GetHandledStatusString(eCause),
                GetHandledDeviceTypeString(eToDeviceType),
                TrimToSize(strTo));

            return mEvent;
        }

        public string MakeEventQueueItemsWtg(DateTime eventTime, string queueId, int dwItemsQueued, int dwAvailAgents, DateTime LongestWtgItemArrivedAt, bool bQueueDNDStatus)
        {
            // The do-not-disturb flag is written as "Q_IN_DND" when set and as an empty field
            // otherwise. The counts are written as plain integers.
            mEvent = string.Format("{0}{1},{2},{3},{4},{5},\r\n",
                MakeEventHeader(eventTime, "QSTATUS"),
                queueId,
                dwItemsQueued,
                dwAvailAgents,
                LongestWtgItemArrivedAt.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                bQueueDNDStatus ? "Q_IN_DND" : "");

            return mEvent;
        }

        // -----------Agent ------------------

        public string MakeEventAgentLogIn(DateTime eventTime, string agentId, string userNameCausingLogIn, string userIPCausingLogIn)
        {
            // Login and logout records share one layout and differ only in the event name. Logout
            // passes its arguments through the same login-named parameters.
            return MakeEventAgentLogInOut(eventTime, agentId, userNameCausingLogIn, userIPCausingLogIn, "LOGIN");
        }

        public string MakeEventAgentLogOut(DateTime eventTime, string agentId, string userNameCausingLogIn, string userIPCausingLogIn)
        {
            return MakeEventAgentLogInOut(eventTime, agentId, userNameCausingLogIn, userIPCausingLogIn, "LOGOUT");
        }

        public string MakeEventAgentIdle(DateTime eventTime, string agentId, string messageId, string strMkBusyReasonCode)
        {
            mEvent = string.Format("{0}{1},{2},{3},\r\n",
                MakeEventHeader(eventTime, "IDLE"),
                agentId,
                messageId,
                strMkBusyReasonCode);

            return mEvent;
        }


        public string MakeEventAgentJoinGroups(DateTime eventTime, string agentId, string userNameCausing, string userIPCausing, string[] groups)
        {
            // Each group is written with "=" after it, so {"A","B"} builds "A=B=" before the
            // trailing "=" is trimmed below.
            StringBuilder JoinedGrps = new StringBuilder();
            if (groups != null)
                foreach (string group in groups)
                    JoinedGrps.Append(string.Format("{0}=", group));

            // TrimEnd removes the final separator, giving "A=B". A null or empty group list writes
            // an empty field.
            mEvent = string.Format("{0}{1},{2},{3},{4},\r\n",
                MakeEventHeader(eventTime, "JOINGRP"),
                agentId,
                RemoveCommas(userNameCausing),
                userIPCausing,
                JoinedGrps.ToString().TrimEnd('='));
            return mEvent;
        }



        public string MakeEventAgentLeaveGroups(DateTime eventTime, string agentId, string usernameCausing, string userIPCausing, string[] groups)
        {
            // Same group joining as JOINGRP, under the LEAVEGRP event name.
            StringBuilder JoinedGrps = new StringBuilder();
            if (groups != null)
                foreach (string group in groups)
                    JoinedGrps.Append(string.Format("{0}=", group));

            mEvent = string.Format("{0}{1},{2},{3},{4},\r\n",
                MakeEventHeader(eventTime, "LEAVEGRP"),
                agentId,
                RemoveCommas(usernameCausing),
                userIPCausing,
                JoinedGrps.ToString().TrimEnd('='));
            return mEvent;
        }



        public string MakeEventAgentSetMkBusy(DateTime eventTime, string agentId, string usernameCausing, string userIPCausing, string strMkBusyReasonCode)
        {
            // The set and remove make-busy records and the DND records below share this layout:
            // agent id, comma-free user name, IP address, then a reason code written as given.
            mEvent = string.Format("{0}{1},{2},{3},{4},\r\n",
                MakeEventHeader(eventTime, "SETMKBSY"),
                agentId,
                RemoveCommas(usernameCausing),
                userIPCausing,
                strMkBusyReasonCode);

            return mEvent;
        }

        public string MakeEventAgentRmMkBusy(DateTime eventTime, string agentId, string usernameCausing, string userIPCausing, string strMKBReasonCode)
        {
            mEvent = string.Format("{0}{1},{2},{3},{4},\r\n",
                            MakeEventHeader(eventTime, "REMMKBSY"),
                            agentId,
                            RemoveCommas(usernameCausing),
                            userIPCausing,
                strMKBReasonCode);

            return mEvent;
        }

        public string MakeEventAgentSetDND(DateTime eventTime, string agentId, string usernameCausing, string userIPCausing, string strDNDReasonCode)
        {
            mEvent = string.Format("{0}{1},{2},{3},{4},\r\n",
                MakeEventHeader(eventTime, "SETDND"),
                agentId,
                RemoveCommas(usernameCausing),
                userIPCausing,
                strDNDReasonCode);

            return mEvent;
        }

        public string MakeEventAgentRmDND(DateTime eventTime, string agentId, string usernameCausing, string userIPCausing, string strDNDReasonCode)
        {
            mEvent = string.Format("{0}{1},{2},{3},{4},\r\n",
                MakeEventHeader(eventTime, "REMDND"),
                agentId,
                RemoveCommas(usernameCausing),
                userIPCausing,
                strDNDReasonCode);

            return mEvent;
        }

        public string MakeEventAgentSetWorkTimer(DateTime eventTime, string agentId, string strMessageId = "")
        {
            // Message id defaults to empty, so a work-timer record with no item still keeps its
            // field count.
            mEvent = string.Format("{0}{1},{2},\r\n",
                MakeEventHeader(eventTime, "SETWT"),
                agentId,
                strMessageId);

            return mEvent;
        }

        public string MakeEventAgentCancelWorkTimer(DateTime eventTime, string agentId, string usernameCausing, string userIPCausing, string strMessageId = "")
        {
            mEvent = string.Format("{0}{1},{2},{3},{4},\r\n",
                MakeEventHeader(eventTime, "REMWT"),
                agentId,
                RemoveCommas(usernameCausing),
                userIPCausing,
                strMessageId);

            return mEvent;
        }

        public string MakeEventAgentItemEvent(DateTime eventTime, string agentId, string queueId, string callerId, string caseId, string messageId, string message)
        {
            // message is written as the event name, so answer, hold, retrieve and
            // conversation-response records all share this field order. Commas are stripped from
            // callerId here.
            mEvent = string.Format("{0}{1},{2},{3},{4},{5},\r\n",
                MakeEventHeader(eventTime, message),
                agentId,
                queueId,
                RemoveCommas(callerId),
                caseId,
                messageId);

            return mEvent;
        }

        public string MakeEventAgentRingingACD(DateTime eventTime, string agentId, string queueId, string callerId, string caseId, string messageId, string ansBy)
        {
            // Same fields as MakeEventAgentItemEvent, with ansBy added after the message id under
            // the fixed RINGACD name.
            mEvent = string.Format("{0}{1},{2},{3},{4},{5},{6},\r\n",
                MakeEventHeader(eventTime, "RINGACD"),
                agentId,
                queueId,
                RemoveCommas(callerId),
                caseId,
                messageId,
                ansBy);

            return mEvent;
        }

        public string MakeEventAgentAnswerACD(DateTime eventTime, string agentId, string queueId, string callerId, string caseId, string messageId)
        {
            // Commas are removed from callerId here and again inside MakeEventAgentItemEvent. The
            // second pass finds none, so the result is unchanged.
            return MakeEventAgentItemEvent(eventTime, agentId, queueId, RemoveCommas(callerId), caseId, messageId, "ANSACD");
        }

        public virtual string MakeEventAgentHoldACD(DateTime eventTime, string agentId, string queueId, string callerId, string caseId, string messageId)
        {
            return MakeEventAgentItemEvent(eventTime, agentId, queueId, RemoveCommas(callerId), caseId, messageId, "HOLDACD");
        }

        public virtual string MakeEventAgentHoldRetrieve(DateTime eventTime, string agentId, string queueId, string callerId, string caseId, string messageId)
        {
            return MakeEventAgentItemEvent(eventTime, agentId, queueId, RemoveCommas(callerId), caseId, messageId, "HOLDRETRIEVE");
        }

        public virtual string MakeEventAgentEmailPark(DateTime eventTime, string agentId, string queueId, string caseId, string messageId)
        {
            // The empty callerId slot keeps caseId and messageId in the same positions as in
            // MakeEventAgentItemEvent records.
            mEvent = string.Format("{0}{1},{2},{3},{4},{5},\r\n",
                MakeEventHeader(eventTime, "EMAILPARK"),
                agentId,
                queueId,
                "",//ignored callerId
                caseId,
                messageId);

            return mEvent;
        }

        public virtual string MakeEventAgentParkRefresh(DateTime eventTime, string agentId, string queueId, string caseId, string messageId, DateTime lastLogout, int logoutDuration)
        {
            // Follows the park layout and adds the last logout time and the logout duration as a
            // plain integer.
            mEvent = string.Format("{0}{1},{2},{3},{4},{5},{6},{7},\r\n",
                MakeEventHeader(eventTime, "PARKREFRESH"),
                agentId,
                queueId,
                "",//ignored callerId
                caseId,
                messageId,
                lastLogout.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                logoutDuration);

            return mEvent;
        }

        public virtual string MakeEventConversationAgentResponse(DateTime eventTime, string agentId, string queueId, string callerId, string caseId, string messageId)
        {
            // Agent and customer responses differ only in the event name passed to
            // MakeEventAgentItemEvent.
            return MakeEventAgentItemEvent(eventTime, agentId, queueId, RemoveCommas(callerId), caseId, messageId, "AGENTRESPONSE");
        }
        public virtual string MakeEventConversationCustomerResponse(DateTime eventTime, string agentId, string queueId, string callerId, string caseId, string messageId)
        {
            return MakeEventAgentItemEvent(eventTime, agentId, queueId, RemoveCommas(callerId), caseId, messageId, "CUSTOMERRESPONSE");
        }


        public string MakeEventAgentSetAccCode(DateTime eventTime, DateTime AccCodeStartTime, string agentId, string queueId, string messageId, string strAccCode)
        {
            // The account-code start time sits right after the agent id. The code itself is
            // written as given.
            mEvent = string.Format("{0}{1},{2},{3},{4},{5},\r\n",
                MakeEventHeader(eventTime, "SETACCODE"),
                agentId,
                AccCodeStartTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                queueId,
                messageId,
                strAccCode);

            return mEvent;
        }

        public string MakeEventSysForceForward(DateTime eventTime, string agentId, string queueId, string messageId)
        {
            // System force-forward, agent force-forward and requeue records share this three-field
            // layout and differ only in the event name.
            mEvent = string.Format("{0}{1},{2},{3},\r\n",
                MakeEventHeader(eventTime, "SYSFORCEFWDACD"),
                agentId,
                queueId,
                messageId);

            return mEvent;
        }

        public virtual string MakeEventAgentForceForward(DateTime eventTime, string agentId, string queueId, string messageId)
        {
            mEvent = string.Format("{0}{1},{2},{3},\r\n",
                MakeEventHeader(eventTime, "AGTFORCEFWDACD"),
                agentId,
                queueId,
                messageId);

            return mEvent;
        }

        public string MakeEventAgentReQueue(DateTime eventTime, string agentId, string queueId, string messageId)
        {
            mEvent = string.Format("{0}{1},{2},{3},\r\n",
                MakeEventHeader(eventTime, "REQUEUEACD"),
                agentId,
                queueId,
                messageId);

            return mEvent;
        }


        public string MakeEventAgentLogInStatus(DateTime eventTime, string agentId, DateTime LogInTime, DateTime MkBusyTime, string strMkBusyCode)
        {
            // Both times are formatted here before MakeEventAgentLogInOutStatus writes them under
            // the AGENT_LOGINSTATUS name.
            return MakeEventAgentLogInOutStatus(
                eventTime,
                agentId,
                LogInTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                MkBusyTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                strMkBusyCode);
        }
        public string MakeEventAgentLogInStatus(DateTime eventTime, string agentId, DateTime LogInTime)
        {
            // With no busy data, the busy time and busy code fields are written empty, so the
            // field count matches the five-argument overload.
            return MakeEventAgentLogInOutStatus(
                eventTime,
                agentId,
                LogInTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                "",
                "");
        }

        public string MakeEventAgentLoggedOutStatus(DateTime eventTime, string agentId, DateTime LoggedOutAt)
        {
            // Writes the agent id and the logout time under AGENT_LOGGEDOUT_STATUS.
            mEvent = string.Format("{0}{1},{2},\r\n",
                MakeEventHeader(eventTime, "AGENT_LOGGEDOUT_STATUS"),
                agentId,
                LoggedOutAt.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"));

            return mEvent;
        }

        public string MakeEventMCCMessageDetails(
           DateTime eventTime,
           string strMsgID,
           string strXmlDetails)
        {
            // Commas are deleted from the XML details so the whole document stays one field. Its
            // other characters are written as given.
            mEvent = string.Format("{0}{1},{2},\r\n",
                MakeEventHeader(eventTime, "CLIENTMSGDETAIL"),
                strMsgID,
                RemoveCommas(strXmlDetails));

            return mEvent;
        }

        public virtual string MakeEventAgentItemHoldingStatus(
            DateTime eventTime,
            string agentId,
            DateTime ItemStartedTime,
            string queueId,
            string callerId,
            string caseId,
            string messageId,
            DateTime HoldStartedTime)
        {
            // callerId has its commas stripped first, the hold start is formatted into the hold
            // slot, and the state label is "OnHOLD".
            return MakeEventAgentItemStatus(
                eventTime,
                agentId,
                ItemStartedTime,
                queueId,
                RemoveCommas(callerId),
                caseId,
                messageId,
                HoldStartedTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                "OnHOLD");
        }

        public virtual string MakeEventAgentItemConnectedStatus(
            DateTime eventTime,
            string agentId,
            DateTime ItemStartedTime,
            string queueId,
            string callerId,
            string caseId,
            string messageId)
        {
            // Passes an empty hold slot so "Connected" stays in the last field of the base layout.
            // The ringing builder below does the same with "Ringing".
            return MakeEventAgentItemStatus(
                 eventTime,
                 agentId,
                 ItemStartedTime,
                 queueId,
                RemoveCommas(callerId),
                 caseId,
                 messageId,
                 "",
                 "Connected");
        }

        public virtual string MakeEventAgentItemRingingStatus(
            DateTime eventTime,
            string agentId,
            DateTime ItemRingingStartedTime,
            string queueId,
            string callerId,
            string caseId,
            string messageId)
        {
            return MakeEventAgentItemStatus(
                eventTime,
                agentId,
                ItemRingingStartedTime,
                queueId,
                RemoveCommas(callerId),
                caseId,
                messageId,
                "",
                "Ringing");
        }

        public virtual string MakeEventAgentDeclined(
            DateTime eventTime,
            string strAGTID,
            string strQID,
            string strMSGID,
            string strReason)
        {
            // Writes the agent, queue and message ids and the reason as given. Unlike most
            // records, no comma follows the last field.
            mEvent = string.Format("{0}{1},{2},{3},{4}\r\n",
                MakeEventHeader(eventTime, "AGTDECLINED"),
                strAGTID,
                strQID,
                strMSGID,
                strReason);

            return mEvent;
        }
    }
}
