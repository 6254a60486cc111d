using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    /// <summary>
    /// This class deals with the parsed records from the IQACDParser.
    /// </summary>
    public class IQACDRecord : IRecord
    {
        #region - Private Members -

        private Guid guid = System.Guid.NewGuid();
        private MediaServer m_MediaServer;

        private IQACDParser m_Parser;

        private StatisticMgr m_DeviceMgr;

        private Agent m_Agent;

        private Extn m_Extn;

        private Queue m_Queue;

        private ACDRecordReturnCodes m_LastError;

        private DateTime m_ACDTime;
        #endregion

        #region Constructors

        /// <summary>
        /// For our IQACDRecord constructor, pass in an instance of the IQACDParser.
        /// </summary>
        /// <param name="mediaServer"></param>
        /// <param name="deviceMgr"></param>
        /// <param name="parser"></param>
        public IQACDRecord(MediaServer mediaServer, StatisticMgr deviceMgr, IQACDParser parser)
        {
            this.m_MediaServer = mediaServer;
            this.m_Parser = parser;
            this.m_DeviceMgr = deviceMgr;
        }

        #endregion

        #region NewStuff

        /// <summary>
        /// Returns the InstanceID.
        /// </summary>
        /// <value>The ID of the instance.</value>
        public System.Guid InstanceID
        {
            get { return this.guid; }
        }


        /// <summary>
        /// Returns the MediaServer.
        /// </summary>
        /// <value>The media.</value>
        public MediaServer Media
        {
            get
            {
                return this.m_MediaServer;
            }
        }

        /// <summary>
        /// Resets all local variables.
        /// </summary>
        public void ResetRecord()
        {
            Init();
        }


        /// <summary>
        /// Returns the type of record this is.
        /// </summary>
        /// <value></value>
        public RecordTypes RecordType
        {
            get { return RecordTypes.IQACDRecord; }
        }


        /// <summary>
        /// Processes the parsed record(parser) and populates internal values.
        /// </summary>
        /// <returns></returns>
        public Boolean ProcessRecord()
        {
            if (this.m_Parser == null)
                return false;

            Init();

            // Assume failure to start with.
            this.m_LastError = ACDRecordReturnCodes.Failure;

            // Sanity check parser.
            if (ValidateACDParser())
            {
                // Update ACD Time.
                UpdateACDTime();

                // Required to create devices. A date record names none, and CreditACD takes
                // the ACD time only from a successful record, so the result does not gate it.
                AnalyzeRecord();

                // Processing went thru okay!
                this.m_LastError = ACDRecordReturnCodes.Success;

            }

            return true;
        }


        /// <summary>
        /// Clears all variables.
        /// </summary>
        protected void Init()
        {
            this.m_Agent=  null;
            this.m_Extn= null;
            this.m_Queue = null;
            this.m_LastError = ACDRecordReturnCodes.NotProccessed;
        }


        /// <summary>
        /// Updates the ACD Date & Time.
        /// </summary>
        protected void UpdateACDTime()
        {
            // Extract the Date & Time we are currently in sync with.
            if (this.m_Parser != null)
            {
                // If we have a Date event, update our ACD time as that now contains a new Date
                if (this.m_Parser.IsDateEvent)
                {
                    // If the year, month and day form an impossible date, such as 31 February, the
                    // DateTime constructor throws here.
                    this.m_ACDTime = new DateTime(this.m_Parser.Year, this.m_Parser.Month, this.m_Parser.Day,
                        this.m_Parser.Hours, this.m_Parser.Minutes, this.m_Parser.Seconds);
                }
                else
                {
                    // Ignore date portion.
                    this.m_ACDTime = new DateTime(this.m_ACDTime.Year, this.m_ACDTime.Month, this.m_ACDTime.Day,
                        this.m_Parser.Hours, this.m_Parser.Minutes, this.m_Parser.Seconds);
                }
            }
        }


        /// <summary>
        /// Validates the ACD Parser.
        /// </summary>
        /// <returns></returns>
        protected Boolean ValidateACDParser()
        {

            return this.m_Parser.IsParsedSuccessfully;
        }


        /// <summary>
        /// Analyzes the Parsed record. Creates new devices as needed.
        /// </summary>
        /// <returns></returns>
        protected Boolean AnalyzeRecord()
        {
            bool bRet = false;

            // If an agent id is specified.
            if (this.m_Parser.IsAgentValid && (GetCreateAgent() != null))
            {
                // If an extension id is specified.
                if (this.m_Parser.IsExtnValid)
                {
                    bRet = (null != GetCreateExtn());
                }
                    // It appears it does not have an extension,
                    // If we have a queue, create it
                else if (this.m_Parser.IsQueueValid)
                {
                    // if this is a voice queue, get the aossoc extn and create it.
                    VoiceAgent oVAgent = this.m_Agent as VoiceAgent;
                    m_Extn = oVAgent.AssocExtn;
                    bRet = (null != GetCreateQueue());
                }
            }
                // If an extension id is specified.
            else if (this.m_Parser.IsExtnValid)
            {
                // With no agent, an extension is only looked up, never created, unlike the agent
                // branch above.
                bRet = (null != GetExtn());
            }
                // If we have a queue, create it
            else if (this.m_Parser.IsQueueValid)
            {
                bRet = (null != GetCreateQueue());
            }

            return bRet;

        }


        /// <summary>
        /// Returns the Agent instance if the agent is valid within the record. Otherwise null.
        /// </summary>
        /// <returns></returns>
        protected Agent GetAgent()
        {
            if (this.m_Parser.IsAgentValid && (this.m_DeviceMgr != null))
            {
                // If the agent field is blank or there is no manager, this returns whatever
                // m_Agent already held, which is null after Init.
                this.m_Agent = this.m_DeviceMgr.GetAgentByReportingDN(this.m_MediaServer.ID, this.m_Parser.Agent);
            }

            return this.m_Agent;
        }

        /// <summary>
        /// Returns the Agent instance if the agent is valid within the record. Otherwise creates a new one.
        /// </summary>
        /// <returns></returns>
        protected Agent GetCreateAgent()
        {
            if (this.m_Parser.IsAgentValid && (this.m_DeviceMgr != null))
            {
                this.m_Agent = this.m_DeviceMgr.GetCreateAgent(this.m_MediaServer.ID, this.m_Parser.Agent);
            }

            return this.m_Agent;
        }


        /// <summary>
        /// Returns the Extn instance if the extn is valid byt he record. Otherwise null.
        /// </summary>
        /// <returns></returns>
        protected Extn GetExtn()
        {
            if (this.m_Parser.IsExtnValid && (this.m_DeviceMgr != null))
            {
                this.m_Extn = this.m_DeviceMgr.GetExtn(this.m_MediaServer.ID, this.m_Parser.Extn);
            }

            return this.m_Extn;
        }

        /// <summary>
        /// Returns the Extn instance if the extn is valid byt he record. Otherwise creates a new one.
        /// </summary>
        /// <returns></returns>
        protected Extn GetCreateExtn()
        {
            if (this.m_Parser.IsExtnValid && (this.m_DeviceMgr != null))
            {
                this.m_Extn = this.m_DeviceMgr.GetCreateExtn(this.m_MediaServer.ID, this.m_Parser.Extn);
            }

            return this.m_Extn;
        }


        /// <summary>
        /// Returns the Queue instance if Queue is valid and there exists a queue for the queue id in the parsed record.
        /// Otherwise null.
        /// </summary>
        /// <returns></returns>
        protected Queue GetCreateQueue()
        {
            return GetCreateQueue(false);
        }


        /// <summary>
        /// Returns the Queue instance if Queue is valid and there exists a queue for the queue id in the parsed record.
        /// Otherwise null.
        /// </summary>
        /// <returns></returns>
        protected Queue GetCreateQueue(bool lookInAllMediaServers)
        {
            string qid = this.m_Parser.Queue;
            // Lookup order: first this media server, or any media server if asked. Then the ID
            // without its first two characters, for IDs longer than 4. Only then is the queue
            // created under the full ID.
            if (true == DeviceID.QuickValidateQueueID(qid))
            {
                if (lookInAllMediaServers)
                {
                    if (this.m_DeviceMgr != null)
                    {
                        this.m_Queue = this.m_DeviceMgr.GetQueueAnyMediaServer(this.m_MediaServer.ID, qid);
                    }
                }
                else
                {
                    if (this.m_DeviceMgr != null)
                    {
                        this.m_Queue = this.m_DeviceMgr.GetQueue(this.m_MediaServer.ID, qid);
                    }
                }


                // Check with all queue formats
                if ((this.m_Queue == null) && (qid.Length > 4))
                {
                    string strIQFormattedQueue = qid.Substring(2);
                    if (this.m_DeviceMgr != null)
                    {
                        this.m_Queue = this.m_DeviceMgr.GetQueue(this.m_MediaServer.ID, strIQFormattedQueue);
                    }
                }

                if ((this.m_Queue == null) && (this.m_DeviceMgr != null))
                {
                    this.m_Queue = this.m_DeviceMgr.GetCreateQueue(this.m_MediaServer.ID, qid);
                }
            }
            else
            {
                if (this.m_DeviceMgr != null)
                {
                    // An ID that fails quick validation is mapped to the fixed queue "P0000", so
                    // bad IDs all go to one queue.
                    this.m_Queue = this.m_DeviceMgr.GetCreateQueue(this.m_MediaServer.ID, "P0000");
                }
            }

            return this.m_Queue;
        }


        #endregion



        #region Property Methods


        /// <summary>
        /// Returns the ACD Time.
        /// </summary>
        /// <value>The ACD time.</value>
        public DateTime ACDTime
        {
            get
            {
                return this.m_ACDTime;
            }

            set
            {
                this.m_ACDTime = value;
            }
        }


        /// <summary>
        /// Returns ReturnCode.
        /// </summary>
        /// <value>The ReturnCode</value>
        public ACDRecordReturnCodes LastError
        {
            get
            {
                return this.m_LastError;
            }
        }
        #endregion

    }
}
