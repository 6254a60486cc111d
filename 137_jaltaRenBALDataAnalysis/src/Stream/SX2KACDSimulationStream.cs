using System;
using System.Text;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.CallControl.Events;

namespace jaltaRen.BAL.DataAnalysis.Stream
{
    /// <summary>
    /// This simulation stream provides all the methods required to send SX2000
    /// simulation packets to the ServerDriver while in simulation mode. All simulation
    /// may be done through this object directly to the Processor Object.
    /// </summary>
    public class SX2KACDSimulationStream : BaseACDSimulationStream, IStream
    {
        #region Constants

        /// <summary>
        /// Extension state, cause, type and feature codes below are written as text into the
        /// pipe-separated "--y" records, so they stay strings rather than numbers.
        /// </summary>
        protected const string EXTN_STATE_ORIGINATED = "3008";
        protected const string EXTN_STATE_RECEIVED = "3010";
        protected const string EXTN_STATE_DELIVERED = "3003";
        protected const string EXTN_STATE_ESTABLISHED = "3005";
        protected const string EXTN_STATE_IDLE = "6";
        protected const string EXTN_STATE_UNAVAILABLE = "11";

        protected const string EXTN_CAUSE_NEW_CALL = "197";
        protected const string EXTN_CAUSE_DELIVERED = "32";
        protected const string EXTN_CAUSE_ANSWER_INVOKED = "78";
        protected const string EXTN_CAUSE_CLEAR_INVOKED = "10";
        protected const string EXTN_CAUSE_DEVICE_OUT_OF_SERVICE = "278";
        protected const string EXTN_CAUSE_DEVICE_IN_SERVICE = "270";

        protected const string EXTN_TYPE_ACTIVATE_FEATURE = "3027";
        protected const string EXTN_TYPE_CALL_CLEARED_EVENT = "3001";
        protected const string EXTN_TYPE_OUT_OF_SERVICE_EVENT = "3017";
        protected const string EXTN_TYPE_IN_SERVICE_EVENT = "3015";

        protected const string EXTN_FEATURE_TYPE_DND = "1001";

        protected const string EXTN_FEATURE_STATE_ENABLED = "13";
        protected const string EXTN_FEATURE_STATE_DISABLED = "12";

        #endregion


        #region Constructor

        /// <summary>
        /// No base constructor arguments; the media server and parser are stored directly, and the
        /// parser must be set before any Send call.
        /// </summary>
        public SX2KACDSimulationStream(string mediaServer, IACDParser parser)
        {
            m_MediaServer = mediaServer;
            m_Parser = parser;
        }


        #endregion

        #region Refresh for SX2000 - SPECIAL

        /// <summary>
        /// Send a SX2000 refresh record.
        /// </summary>
        /// <param name="time">Time to place on record</param>
        /// <returns>True for Success, Otherwise False.</returns>
        public bool SendRefreshRecord(DateTime time)
        {
            // Each Send method builds the record, hands it to the parser synchronously, then
            // raises the receive event, so listeners see the event only after parsing finished.
            string sRecord = CreateRefreshRecord(time);

            //Send the data to the Processor.
            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;

        }

        public string CreateRefreshRecord(DateTime time)
        {
            // Time is formatted twice, once as HHmmss and once as yyyyMMdd, e.g. 14:05:09 on 3 Feb
            // 2024 gives "--R14050920240203".
            return string.Format("--R{0:HHmmss}{1:yyyyMMdd}", time, time);
        }

        #endregion

        #region QueueInfoSend for SX2000 - EXTENDED

        /// <summary>
        /// Extended variant of the queue record whose queue number is 4 digits instead of 3.
        /// </summary>
        public bool SendQueueInfoEx(DateTime time, string sPath, int iCW, int iAA, int iLW)
        {
            string sRecord = CreateQueueInfoEx(time, sPath, iCW, iAA, iLW);

            //Send the data to the Processor.
            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;

        }

        public string CreateQueueInfoEx(DateTime time, string sPath, int iCW, int iAA, int iLW)
        {
            string sPathNumberString = string.Empty;

            // Start index is 0 unless the path begins with 'P', then 1 to skip that prefix.
            int iPathLineNumStart = 0;
            int iPathLineNumLength = 0;


            //Check the Path if Path is Line Or Terminal : SX2000 mediaserver has line and terminals
            if (sPath[0] == 'P')
            {
                iPathLineNumStart = 1;
            }

            //Strip out the Path Number and check for a line route
            if (sPath.Length >= 5)
            {
                // At most 4 characters are taken as the number; "P1234" gives "1234".
                iPathLineNumLength = 4;
            }
            else
            {
                // Short paths take all characters after any leading 'P', e.g. "P12" gives "12";
                // an empty path throws on the index check above.
                iPathLineNumLength = sPath.Length - iPathLineNumStart;
            }

            // int.Parse throws below if the extracted part is not numeric.
            sPathNumberString = sPath.Substring(iPathLineNumStart, iPathLineNumLength);



            //Build record using number.
            return string.Format("--Q{0:HHmmss}{1:0000}{2:000}{3:000}{4:0000}",
                   time,
                   int.Parse(sPathNumberString),
                   iCW,
                   iAA,
                   iLW);
        }


        #endregion

        #region QueueInfoSend - UNIQUE

        // Create the queue info record - changed from regular to add Agents Available.
        //QueueInfo is arguably the queue's most important signal. It is sent by the ACD whenever there are calls in a queue and nothing has changed within the last 30 seconds.
        //"--Q" + Timestamp (HHmmss) + Queue Number (3 digits) + CallsWaiting (3 digits) + AgentsAvailable (3 Digits) + LongestWaitTime (4 Digits)

        public override string CreateQueueInfo(DateTime time, string sPath, int iCW, int iAA, int iLW)
        {
            // Same path handling as the extended version, but the number is limited to 3 digits to
            // match the regular queue record layout.
            string sPathNumberString = string.Empty;
            int iPathLineNumStart = 0;
            int iPathLineNumLength = 0;

            //Check the Path if Path is Line Or Terminal : SX2000 mediaserver has line and terminals
            if (sPath[0] == 'P')
            {
                iPathLineNumStart = 1;
            }

            //Strip out the Path Number and check for a line route
            if (sPath.Length >= 4)
            {
                // "P123" yields "123"; longer paths keep only the first 3 characters after the
                // start index.
                iPathLineNumLength = 3;
            }
            else
            {
                iPathLineNumLength = sPath.Length - iPathLineNumStart;
            }

            sPathNumberString = sPath.Substring(iPathLineNumStart, iPathLineNumLength);



            //Build record using number.
            return string.Format("--Q{0:HHmmss}{1:000}{2:000}{3:000}{4:0000}",
                   time,
                   int.Parse(sPathNumberString),
                   iCW,
                   iAA,
                   iLW);
        }

        #endregion

        #region ACD Set Message-Key-Button for SX2000-UNIQUE

        //SetAgentMsgKeys is sent by the ACD every time a call comes in and every time one is taken out of queue. Clients can use this to reliably determine the number of agents telephones that are ringing. An example SetAgentMsgKeys would be:
        //"--E1005006060026001"        - Set Agent Message Key record
        //"--E" + Timestamp (HHmmss) + Agent extension (7 Digits) + Queue number (7 digits trim) + 2 digit actual message waiting lamp (0x01) color
        //This record would be sent when the agent at extension 6060026 gets a call in queue number 6001. The last 2 digits signify that the MWL for him should be glowing allthe time

        public override string CreateACDSetMKB(DateTime time, string extn, string agentID, int code = 0)
        {
            //Default to off
            string sColor = code.ToString("00");
            // Negative codes would format with a minus sign and break the 2-character colour
            // field, so they are forced to "00".
            if (code < 0)
            {
                sColor = "00";
            }

            // Extension and agent fields are left-aligned and space-padded to 7; longer values are
            // not cut and push the colour field right.
            return string.Format("--E{0:HHmmss}{1,-7}{2,-7}{3}",
                   time,
                   extn,
                   agentID,
                   sColor);
        }


        #endregion

        //Creates a Record to Set the MKB with the Sequence Number (Specific to SX: With Out Caused by IP and Cause by)
        public string CreateACDSetMKBWithSeqNumber(DateTime time, string extn, string agentID, int code, sbyte seqNumber)
        {
            //Default to off
            string sColor = code.ToString("00");
            if (code < 0)
            {
                sColor = "00";
            }

            // The "--" prefix is replaced by the sequence number, left-aligned in 2 characters, so
            // values outside -9..99 widen the record.
            return string.Format("{0,-2}E{1:HHmmss}{2,-7}{3,-7}{4}",
                    seqNumber,
                   time,
                   extn,
                   agentID,
                   sColor);
        }

        #region SX2000 Remote ACD Messages SPECIAL

        public bool SendACDAnswerRemoteACD(DateTime time, string queueID, string agentID, int line)
        {
            string sRecord = CreateACDAnswerRemoteACD(time, queueID, agentID, line);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;

        }

        /// <summary>
        /// Queue field is 14 wide here, unlike the 7-wide queue field in the ringing records.
        /// </summary>
        public string CreateACDAnswerRemoteACD(DateTime time, string queueID, string agentID, int line = 0)
        {
            //S Record
            return string.Format("--S{0:HHmmss}{1,-14}{2,-7}{3}", time, queueID, agentID, line.ToString("00"));
        }

        #region ACD Ringing and Stop Ringing SPECIAL

        public bool SendACDRinging(DateTime time, string queueID, string agentID, int line)
        {
            string sRecord = CreateACDRinging(time, queueID, agentID, line);

            //Send the data to the Processor.
            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;

        }

        public string CreateACDRinging(DateTime time, string queueID, string agentID, int line = 0)
        {
            //T Record
            return string.Format("--T{0:HHmmss}{1,-7}{2,-7}{3}", time, queueID, agentID, line.ToString("00"));
        }

        public bool SendACDStopRinging(DateTime time, string queueID, string agentID, int line)
        {
            string sRecord = CreateACDStopRinging(time, queueID, agentID, line);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateACDStopRinging(DateTime time, string queueID, string agentID, int line = 0)
        {
            //U Record
            return string.Format("--U{0:HHmmss}{1,-7}{2,-7}{3}", time, queueID, agentID, line.ToString("00"));
        }

        #endregion

        #endregion

        #region MitAI Events

        public bool SendMiTAIAgentRinging(DateTime time, string extn, string agentID, int line)
        {
            string sRecord = CreateMiTAIAgentRinging(time, extn, agentID, line);

            //Send the data to the Processor.
            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;

        }



        public string CreateMiTAIAgentRinging(DateTime time, string extn, string agentID, int line)
        {
            //a Record
            return string.Format("--a{0:HHmmss}{1,-7}{2,-7}{3}", time, extn, agentID, line.ToString("00"));


        }

        #endregion

        #region MiTAI PATH Commands

        public bool SendMiTAIPathSetDNDRequest(DateTime time, string queueID, string dialable, string causedByIP, string causedByName)
        {
            string sRecord = CreateMiTAIPathSetDNDRequest(time, queueID, dialable, causedByIP, causedByName);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();

            return true;
        }



        public string CreateMiTAIPathSetDNDRequest(DateTime time, string queueID, string dialable, string causedByIP, string causedByName)
        {
            // Path DND records carry the caller's IP and name, each space-padded to 16 characters.
            return string.Format("--b{0:HHmmss}{1,-7}{2,-7}{3,-16}{4,-16}",
                                 time, queueID, dialable, causedByIP,
                                 causedByName);
        }


        public bool SendMiTAIPathSetDND(DateTime time, string queueID, string dialable, string causedByIP, string causedByName)
        {
            string sRecord = CreateMiTAIPathSetDND(time, queueID, dialable, causedByIP, causedByName);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();

            return true;
        }

        public string CreateMiTAIPathSetDND(DateTime time, string queueID, string dialable, string causedByIP, string causedByName)
        {
            return string.Format("--c{0:HHmmss}{1,-7}{2,-7}{3,-16}{4,-16}",
                                 time, queueID, dialable, causedByIP,
                                 causedByName);
        }


        public bool SendMiTAIPathRemoveDNDRequest(DateTime time, string queueID, string dialable, string causedByIP, string causedByName)
        {
            string sRecord = CreateMiTAIPathRemoveDNDRequest(time, queueID, dialable, causedByIP, causedByName);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();

            return true;
        }

        public string CreateMiTAIPathRemoveDNDRequest(DateTime time, string queueID, string dialable, string causedByIP, string causedByName)
        {
            return string.Format("--d{0:HHmmss}{1,-7}{2,-7}{3,-16}{4,-16}",
                                 time, queueID, dialable, causedByIP,
                                 causedByName);
        }

        public bool SendMiTAIPathRemoveDND(DateTime time, string queueID, string dialable, string causedByIP, string causedByName)
        {
            string sRecord = CreateMiTAIPathRemoveDND(time, queueID, dialable, causedByIP, causedByName);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateMiTAIPathRemoveDND(DateTime time, string queueID, string dialable, string causedByIP, string causedByName)
        {
            return string.Format("--e{0:HHmmss}{1,-7}{2,-7}{3,-16}{4,-16}",
                                 time, queueID, dialable, causedByIP,
                                 causedByName);
        }

        #endregion

        #region MiTAI Agent Commands

        public bool SendMiTAIAgentLoginRequest(DateTime time, string extn, string agentID, int line, string causedByIP, string causedByName)
        {
            string sRecord = CreateMiTAIAgentLoginRequest(time, extn, agentID, line, causedByIP, causedByName);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }


        public string CreateMiTAIAgentLoginRequest(DateTime time, string extn, string agentID, int line, string causedByIP, string causedByName)
        {
            // Login request adds the 16-wide IP and name fields after the 2-digit line; the plain
            // login record omits them.
            return string.Format("--f{0:HHmmss}{1,-7}{2,-7}{3}{4,-16}{5,-16}",
                                 time, extn, agentID, line.ToString("00"),
                                 causedByIP, causedByName);
        }


        public bool SendMiTAIAgentLogin(DateTime time, string extn, string agentID, int line)
        {
            string sRecord = CreateMiTAIAgentLogin(time, extn, agentID, line);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateMiTAIAgentLogin(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--g{0:HHmmss}{1,-7}{2,-7}{3}",
                                 time, extn, agentID, line.ToString("00"));
        }

        public bool SendMiTAIAgentLogoutRequest(DateTime time, string extn, string agentID, int line, string causedByIP, string causedByName)
        {
            string sRecord = CreateMiTAIAgentLogoutRequest(time, extn, agentID, line, causedByIP, causedByName);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }


        public string CreateMiTAIAgentLogoutRequest(DateTime time, string extn, string agentID, int line, string causedByIP, string causedByName)
        {
            return string.Format("--h{0:HHmmss}{1,-7}{2,-7}{3}{4,-16}{5,-16}",
                                 time, extn, agentID, line.ToString("00"),
                                 causedByIP, causedByName);
        }

        public bool SendMiTAIAgentLogout(DateTime time, string extn, string agentID, int line)
        {
            string sRecord = CreateMiTAIAgentLogout(time, extn, agentID, line);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateMiTAIAgentLogout(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--i{0:HHmmss}{1,-7}{2,-7}{3}",
                                 time, extn, agentID, line.ToString("00"));
        }


        public bool SendMiTAIAgentSetMKBWithReasonRequest(DateTime time, string extn, string agentID, int code)
        {
            string sRecord = CreateMiTAIAgentSetMKBWithReasonRequest(time, extn, agentID, code);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }


        public string CreateMiTAIAgentSetMKBWithReasonRequest(DateTime time, string extn, string agentID, int code)
        {
            // Format "00;-0" keeps negative codes as "-" plus digits; the result is padded to 57
            // characters so the parser sees a full-length record.
            return string.Format("--j{0:HHmmss}{1,-7}{2,-7}{3}",
                                 time, extn, agentID, code.ToString("00;-0")).PadRight(57, ' ');
        }


        public bool SendMiTAIAgentSetMKBWithReason(DateTime time, string extn, string agentID, int code)
        {
            string sRecord = CreateMiTAIAgentSetMKBWithReason(time, extn, agentID, code);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateMiTAIAgentSetMKBWithReason(DateTime time, string extn, string agentID, int code)
        {
            // Record layout comes from the parser's own builder so the simulated record matches
            // what it expects.
            return SX2KACDParser.CreateClassificationCodeRecord(time, extn, agentID, code.ToString("00"));
        }

        public bool SendMiTAIAgentRemoveMKBRequest(DateTime time, string extn, string agentID, int line)
        {
            string sRecord = CreateMiTAIAgentRemoveMKBRequest(time, extn, agentID, line);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateMiTAIAgentRemoveMKBRequest(DateTime time, string extn, string agentID, int line)
        {
            // Blank IP and name still produce two 16-space fields.
            return CreateMiTAIAgentRemoveMKBRequest(time, extn, agentID, line, "", "");
        }

        public string CreateMiTAIAgentRemoveMKBRequest(DateTime time, string extn, string agentID, int line, string causedByIP, string causedByName)
        {
            // Negative line numbers are written with a minus sign instead of two digits.
            string record = string.Format("--l{0:HHmmss}{1,-7}{2,-7}{3}{4,-16}{5,-16}",
                                 time, extn, agentID, line.ToString("00;-0"), causedByIP, causedByName);

            //Pad to 57
            record.PadRight(57);

            return record;
        }

        public bool SendMiTAIAgentRemoveMKB(DateTime time, string extn, string agentID, int line)
        {
            string sRecord = CreateMiTAIAgentRemoveMKB(time, extn, agentID, line);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateMiTAIAgentRemoveMKB(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--m{0:HHmmss}{1,-7}{2,-7}{3}",
                                 time, extn, agentID, line.ToString("00"));
        }

        public bool SendMiTAIAgentSetDNDRequest(DateTime time, string extn, string agentID, int line)
        {
            string sRecord = CreateMiTAIAgentSetDNDRequest(time, extn, agentID, line);
            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();

            return true;
        }

        public string CreateMiTAIAgentSetDNDRequest(DateTime time, string extn, string agentID, int line)
        {
            // Empty IP and name fill their 16-wide fields with spaces.
            return CreateMiTAIAgentSetDNDRequest(time, extn, agentID, line, "", "");
        }

        public string CreateMiTAIAgentSetDNDRequest(DateTime time, string extn, string agentID, int line, string causedByIp, string causedByName)
        {
            return string.Format("--n{0:HHmmss}{1,-7}{2,-7}{3}{4,-16}{5,-16}",
                                 time, extn, agentID, line.ToString("00"),
                                 causedByIp, causedByName);
        }


        public bool SendMiTAIAgentSetDND(DateTime time, string extn, string agentID, int line)
        {
            string sRecord = CreateMiTAIAgentSetDND(time, extn, agentID, line);
            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();

            return true;
        }

        public string CreateMiTAIAgentSetDND(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--o{0:HHmmss}{1,-7}{2,-7}{3}",
                                 time, extn, agentID, line.ToString("00"));
        }

        public bool SendMiTAIAgentRemoveDNDRequest(DateTime time, string extn, string agentID, int line)
        {
            string sRecord = CreateMiTAIAgentRemoveDNDRequest(time, extn, agentID, line);
            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();

            return true;
        }

        public string CreateMiTAIAgentRemoveDNDRequest(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--p{0:HHmmss}{1,-7}{2,-7}{3}",
                                 time, extn, agentID, line.ToString("00"));
        }

        public bool SendMiTAIAgentRemoveDND(DateTime time, string extn, string agentID, int line)
        {
            string sRecord = CreateMiTAIAgentRemoveDND(time, extn, agentID, line);
            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateMiTAIAgentRemoveDND(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--q{0:HHmmss}{1,-7}{2,-7}{3}",
                                     time, extn, agentID, line.ToString("00"));
        }

        #endregion

        #region MiTAI Spr00 Commands

        public bool SendMiTAISyncQueue(DateTime time, int node, string dialable, string reporting, string name, int agentGroups)
        {
            string sRecord = CreateMiTAISyncQueue(time, node, dialable, reporting, name, agentGroups);


            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateMiTAISyncQueue(DateTime time, int node, string dialable, string reporting, string name, int agentGroups)
        {
            // Node is 2 digits, name padded to 40, and the agent group count is written unpadded
            // at the end.
            return string.Format("--r{0:HHmmss}{1}{2,-7}{3,-7}{4,-40}{5}",
                                 time, node.ToString("00"), dialable, reporting, name, agentGroups.ToString("0"));
        }


        public bool SendMiTAISyncAgentGroup(DateTime time, int node, string dialable, string reporting, string name, string queueDialable, int answerBy, int agentCount)
        {
            string sRecord = CreateMiTAISyncAgentGroup(time, node, dialable, reporting, name, queueDialable, answerBy, agentCount);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateMiTAISyncAgentGroup(DateTime time, int node, string dialable, string reporting, string name, string queueDialable, int answerBy, int agentCount)
        {
            // Answer-by is written unpadded and the agent count as 4 digits.
            return string.Format("--s{0:HHmmss}{1}{2,-7}{3,-7}{4,-40}{5,-7}{6}{7}",
                                 time, node.ToString("00"), dialable, reporting, name, queueDialable,
                                 answerBy.ToString("0"), agentCount.ToString("0000"));
        }


        public bool SendMiTAISyncAgent(DateTime time, int node, string reporting, string name, string agentGroupDialable)
        {
            // Built inline with the same layout as CreateMiTAISyncAgent; keep both in step.
            string sRecord = string.Format("--t{0:HHmmss}{1}{2,-7}{3,-40}{4,-7}",
                                 time, node.ToString("00"), reporting, name, agentGroupDialable);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateMiTAISyncAgent(DateTime time, int node, string reporting, string name, string agentGroupDialable)
        {
            return string.Format("--t{0:HHmmss}{1}{2,-7}{3,-40}{4,-7}",
                                 time, node.ToString("00"), reporting, name, agentGroupDialable);
        }

        public bool SendMiTAISyncFinished(DateTime time)
        {
            string sRecord = CreateMiTAISyncFinished(time);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateMiTAISyncFinished(DateTime time)
        {
            // Sync finished and sync started records carry only the timestamp.
            return string.Format("--u{0:HHmmss}", time);
        }

        public bool SendMiTAISyncStarted(DateTime time)
        {
            string sRecord = CreateMiTAISyncStarted(time);

            m_Parser.Parse(sRecord);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateMiTAISyncStarted(DateTime time)
        {
            return string.Format("--v{0:HHmmss}", time);
        }

        public string CreateMiTAIExtnAddClassificationCode(DateTime recordTime, string extnID, string agentID, string classCodeID)
        {
            // An empty or null agent ID is sent as "0" so the field is never blank.
            return SX2KACDParser.CreateClassificationCodeRecord(recordTime,
                                                                    extnID,
                                                                    string.IsNullOrEmpty(agentID) ? "0" : agentID,
                                                                    classCodeID);
        }  

        public string CreateMiTAIExtnNewCall(DateTime recordTime, string ringGroupId, string extnId, int sequenceNumber, int callNumber)
        {
            // Pipe-separated fields follow the prefix; the sequence number is unpadded here,
            // unlike the service and feature records which pad it to 2 digits.
            return string.Format("--y{0}|{1}|1|49|{2}-|227314980|3010|197|10|634|7|9204|9999|Tester Dude|{3}||633|7|9204|||{3}||0|7|9204|||||0|{3}|GlobalId{4}|||7|9204|{3}||{3}||0|",
                                 recordTime.ToString("HHmmss"), sequenceNumber, extnId, ringGroupId, callNumber);
        }

        public string CreateMiTAINewCall(DateTime recordTime, string ringGroupId, string extnId, int sequenceNumber, int callNumber)
        {
            // Ring group and extension appear in the opposite argument order compared with the
            // extension new-call record.
            return string.Format("--y{0}|{1}|1|49|{2}-|227314980|3032|541|10|632|7|9204|9999|Tester Dude|||631|7|9204|{3}|test|||0|GlobalId{4}|||",
                                 recordTime.ToString("HHmmss"), sequenceNumber, ringGroupId, extnId, callNumber);
        }

        public string CreateMiTAIExtnCallEstablished(DateTime recordTime, string ringGroupId, string extnId, int sequenceNumber, int callNumber)
        {
            return string.Format("--y{0}|{1}|1|49|{2}-|227314980|3005|78|2|634|7|9204|9999|Tester Dude|{3}||633|7|9204|{2}|test|{3}||0|GlobalId{4}|||",
                                 recordTime.ToString("HHmmss"), sequenceNumber, extnId, ringGroupId, callNumber);
        }

        public string CreateMiTAICallEstablished(DateTime recordTime, string ringGroupId, string extnId, int sequenceNumber, int callNumber)
        {
            return string.Format("--y{0}|{1}|1|49|{2}-|227314980|3032|545|6|636|7|9204|9999|Tester Dude|||633|7|9204|{3}|test|||634|GlobalId{4}|||",
                                 recordTime.ToString("HHmmss"), sequenceNumber, ringGroupId, extnId, callNumber);
        }

        #region Freedom GUI DND Simulation
        /// <summary>
        /// Adds a feature event activating the "DO NOT DISTURB" feature
        /// </summary>
        /// <param name="recordTime">Time to assign to the record</param>
        /// <param name="extnID">Extension ID for this event</param>
        /// <param name="sequenceNumber">Message sequence number - used for Elderix system status integrity</param>
        /// <returns>Completed record</returns>
        public string CreateMiTAIExtnDoNotDisturb(DateTime recordTime, string extnID, int sequenceNumber)
        {
            return CreateMiTAIExtnFeatureEvent(recordTime, extnID, sequenceNumber, EXTN_TYPE_ACTIVATE_FEATURE, EXTN_FEATURE_TYPE_DND, EXTN_FEATURE_STATE_ENABLED);
        }

        /// <summary>
        /// Adds a feature event de-activating the "DO NOT DISTURB" feature
        /// </summary>
        /// <param name="recordTime">Time to assign to the record</param>
        /// <param name="extnID">Extension ID for this event</param>
        /// <param name="sequenceNumber">Message sequence number - used for Elderix system status integrity</param>
        /// <returns>Completed record</returns>
        public string CreateMiTAIExtnDoNotDisturbRemove(DateTime recordTime, string extnID, int sequenceNumber)
        {
            return CreateMiTAIExtnFeatureEvent(recordTime, extnID, sequenceNumber, EXTN_TYPE_ACTIVATE_FEATURE, EXTN_FEATURE_TYPE_DND, EXTN_FEATURE_STATE_DISABLED);
        }

        /// <summary>
        /// Adds a service event which puts an extension "out of service".
        /// </summary>
        /// <param name="recordTime">Time to assign to the record</param>
        /// <param name="extnId">Extension ID for this event</param>
        /// <param name="sequenceNumber">Message sequence number - used for Elderix system status integrity</param>
        /// <returns>Completed record</returns>
        public string CreateMiTAIExtnOutOfService(DateTime recordTime, string extnId, int sequenceNumber)
        {
            return CreateMiTAIExtnService(recordTime, extnId, sequenceNumber, EXTN_TYPE_OUT_OF_SERVICE_EVENT, EXTN_CAUSE_DEVICE_OUT_OF_SERVICE, EXTN_STATE_UNAVAILABLE);
        }

        /// <summary>
        /// Adds a service event which puts an extension "in service".
        /// </summary>
        /// <param name="recordTime">Time to assign to the record</param>
        /// <param name="extnId">Extension ID for this event</param>
        /// <param name="sequenceNumber">Message sequence number - used for Elderix system status integrity</param>
        /// <returns>Completed record</returns>
        public string CreateMiTAIExtnInService(DateTime recordTime, string extnId, int sequenceNumber)
        {
            return CreateMiTAIExtnService(recordTime, extnId, sequenceNumber, EXTN_TYPE_IN_SERVICE_EVENT, EXTN_CAUSE_DEVICE_IN_SERVICE, EXTN_STATE_IDLE);
        }

        /// <summary>
        /// Creates a service event based on the state, event type and cause.
        /// </summary>
        /// <param name="recordTime">Time to assign to the record</param>
        /// <param name="extnId">Extension ID for this event</param>
        /// <param name="sequenceNumber">Message sequence number - used for Elderix system status integrity</param>
        /// <param name="type">Event type - based on Open CTI Event Monitoring (OCEM)</param>
        /// <param name="cause">Cause of event - based on OCEM guidelines</param>
        /// <param name="state">Current state of the extension equipment (EXTN_STATE_xxx)</param>
        public string CreateMiTAIExtnService(DateTime recordTime, string extnId, int sequenceNumber, string type, string cause, string state)
        {
            // Type, cause and state are taken from the caller as-is; the sequence number is padded
            // to 2 digits.
            return string.Format("--y{0:HHmmss}|{1}|1|50|{2}|212594588|{3}|{4}|{5}|0|",
                recordTime, sequenceNumber.ToString("00"), extnId, type, cause, state);
        }



        /// <summary>
        /// Creates the Feature String that denotes a DND message
        /// </summary>
        /// <param name="recordTime">Time to assign to the record</param>
        /// <param name="extnId">Extension ID for this event</param>
        /// <param name="sequenceNumber">Message sequence number - used for Elderix system status integrity</param>
        /// <param name="type">Event type - based on Open CTI Event Monitoring (OCEM)</param>
        /// <param name="featureType">The feature type</param>
        /// <param name="state">Feature state : enabled or disabled</param>
        public string CreateMiTAIExtnFeatureEvent(DateTime recordTime, string extnId, int sequenceNumber, string type, string featureType, string state)
        {
            // The trailing "-" after the extension is part of the field.
            StringBuilder recordBuffer = new StringBuilder(string.Format("--y{0:HHmmss}|{1}|2|51|{2}-|205815788|{3}|{4}|{5}|0|",
                 recordTime, sequenceNumber.ToString("00"), extnId, type, featureType, state));
            return recordBuffer.ToString();
        }

        /// <summary>
        /// Creates the Leave All ACD Groups Message
        /// </summary>
        public string CreateMiTAIEventAgentLeaveAllAcdGroups(DateTime recordTime, string dn)
        {
            // No groups are listed, so the count field is 0.
            return CreateMiTAIEventAgentPresence(recordTime, dn, GroupPresenceFeatureType.LeaveAll, null);
        }

        /// <summary>
        /// Creates the Join All ACD Groups Message
        /// </summary>
        public string CreateMiTAIEventAgentJoinAllAcdGroups(DateTime recordTime, string dn)
        {
            return CreateMiTAIEventAgentPresence(recordTime, dn, GroupPresenceFeatureType.JoinAllExceptCurrent, null);
        }

        /// <summary>
        /// Creates the Agent Presence ACD Group Set Message
        /// </summary>
        public string CreateMiTAIEventAgentPresence(DateTime recordTime, string dn, GroupPresenceFeatureType eventType, string[] groups)
        {

            // Null becomes an empty array so groups.Length below yields 0 instead of throwing.
            if (groups == null) groups = new string[] { };

            // Unknown event types give an empty feature field.
            string eventString = GetFeatureString(eventType);
            string stateString = GetFeatureStateString(FeatureState.Enabled);
            string groupList = GetGroupList(groups);


            // Sequence number is fixed at 54; the group count precedes the list, and each group is
            // prefixed by its own pipe, e.g. two groups "A","B" give "2|A|B".
            return string.Format("--y{0:HHmmss}|54|2|52|{1}-|205815788|3033|{2}|{3}|{4}{5}||0|", 
                recordTime, dn, eventString, stateString, groups.Length, groupList);
        }

        #endregion

        #endregion


        #region Call Cleared Event

        /// <summary>
        /// Adds a call "cleared" event
        /// </summary>
        /// <param name="recordTime">Time to assign to the record</param>
        /// <param name="extnID">Extension ID for this event</param>
        /// <param name="sequenceNumber">Message sequence number - used for Elderix system status integrity</param>
        /// <returns>Completed record</returns>
        public string CreateMiTAICallCleared(DateTime recordTime, string extnID, int sequenceNumber, int callNumber)
        {
            // Type, cause and state come from the class constants for a clear ending in the idle
            // state.
            return string.Format("--y{0}|{1}|1|49|{2}-|240772796|{3}|{4}|{5}|626|0|GlobalId{6}|||",
                                 recordTime.ToString("HHmmss"), sequenceNumber, extnID, EXTN_TYPE_CALL_CLEARED_EVENT, EXTN_CAUSE_CLEAR_INVOKED, EXTN_STATE_IDLE, callNumber);
        }

        #endregion

        #region Call Recording

        public string CreateCallRecording(DateTime recordTime, string extnID, string callID, string callInfo)
        {
            // Call ID is written before the extension despite the parameter order; both are padded
            // to 7.
            return string.Format("--g{0:HHmmss}{1,-7}{2,-7}{3}", recordTime, callID, extnID, callInfo);
        }

        #endregion

        #region Private Helpers

        private static string GetFeatureStateString(FeatureState state)
        {
            // Any state other than Enabled or Disabled yields an empty string.
            string value = "";
            switch (state)
            {
                case FeatureState.Disabled:
                    value = EXTN_FEATURE_STATE_DISABLED;
                    break;
                case FeatureState.Enabled:
                    value = EXTN_FEATURE_STATE_ENABLED;
                    break; 
                default:
                    break;
            }
            return value;
        }

        private static string GetGroupList(System.Collections.Generic.ICollection<string> groups)
        {
            // Empty input gives an empty list so the record holds just the count.
            if (groups == null || groups.Count == 0) return "";

            StringBuilder sb = new StringBuilder();
            foreach (string s in groups)
            {
                sb.AppendFormat("|{0}", s);
            }
            return sb.ToString();
        }

        private static string GetFeatureString(GroupPresenceFeatureType type)
        {
            // Unmapped feature types fall through to an empty string.
            string value = "";
            switch (type)
            {
                case GroupPresenceFeatureType.GroupBusy:
                    value = "1007";
                    break;
                case GroupPresenceFeatureType.GroupNotBusy:
                    value = "1008";
                    break;
                case GroupPresenceFeatureType.JoinAllExceptCurrent:
                    value = "1009";
                    break;
                case GroupPresenceFeatureType.LeaveAll:
                    value = "1011";
                    break;
                case GroupPresenceFeatureType.TreatmentChange:
                    value = "5";
                    break;
                default:
                    break;
            }
            return value;
        }

        #endregion
    }
}
