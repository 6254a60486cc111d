/*
 * Turns one parsed ACD line into resolved devices: the agent, extension, queue and account code,
 * plus an optional MiTAI call-control event. Callers hand in a parser and a device manager, then
 * call ProcessRecord. That clears the previous device results, accepts or rejects the parser's
 * error state, advances ACDTime, and runs AnalyzeRecord. AnalyzeRecord picks an agent-, extension-
 * or queue-first path and stores what it finds in the protected-set properties. ACDTime is kept
 * across ProcessRecord calls, so one instance can carry the current date forward from record to
 * record.
 */
#region Using Directives

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Framework.Common.Logging;

using System;

#endregion

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    public class SX2KACDRecord : IACDRecord, IRecord
    {
        #region Private Fields

        /// <summary>
        /// Each record instance gets its own random identifier at construction; InstanceID exposes
        /// it unchanged for the object's lifetime.
        /// </summary>
        private readonly Guid guid = Guid.NewGuid();

        #endregion //Private Fields

        #region Public Properties

        public Guid InstanceID
        {
            get { return this.guid; }
        }

        #endregion //Public Properties

        #region IACDRecord Properties

        public MediaServer Media { get; protected set; }

        public RecordTypes RecordType { get { return RecordTypes.ACDRecord; } }

        public IACDParser Parser { get; protected set; }

        public virtual DateTime ACDTime { get; set; }

        public AccCode AccountCode { get; protected set; }

        public Agent Agent { get; protected set; }

        public Extn Extn { get; protected set; }

        public Queue Queue { get; protected set; }

        /// <summary>
        /// Resolved on every read rather than stored. Two event kinds can produce a code: an ACD
        /// agent-set-MKB event or a MiTAI agent-set-MKB request. Both look up the parser's Line
        /// text within the media server's site. Any other event yields null.
        /// </summary>
        public MKBCode MKBCode
        {
            get
            {
                if (Parser is IACDFunctionCode && ((IACDFunctionCode)Parser).IsAgentSetMKBEvent)
                    return this.m_DeviceMgr.GetMKBCode(this.Parser.Line.ToString(), this.Media.FKSite);
                if (Parser is IMiTAIFunctionCode && ((IMiTAIFunctionCode)Parser).IsMiTAIAgentSetMKBReqEvent)
                    return this.m_DeviceMgr.GetMKBCode(this.Parser.Line.ToString(), this.Media.FKSite);
                return null;
            }
        }

        /// <summary>
        /// Only a MiTAI agent-set-DND request resolves a code, using the parser's Line within the
        /// media server's site; all other records give null.
        /// </summary>
        public DNDCode DNDCode
        {
            get
            {
                if (Parser is IMiTAIFunctionCode && ((IMiTAIFunctionCode)Parser).IsMiTAIAgentSetDNDReqEvent)
                    return this.m_DeviceMgr.GetDNDCode(this.Parser.Line.ToString(), this.Media.FKSite);
                return null;
            }
        }

        /// <summary>
        /// Notes are exposed only for the same DND request event as DNDCode; every other record
        /// reports an empty string rather than null.
        /// </summary>
        public String UserNotes
        {
            get
            {
                if (Parser is IMiTAIFunctionCode && ((IMiTAIFunctionCode)Parser).IsMiTAIAgentSetDNDReqEvent)
                    return this.Parser.UserNotes;
                return String.Empty;
            }
        }

        public ACDRecordReturnCodes LastError { get; protected set; }

        #endregion //IACDRecord Properties

        #region Protected Fields

        /// <summary>
        /// The device manager may be null; every lookup below checks it before use. Media, by
        /// contrast, is dereferenced without a check.
        /// </summary>
        protected StatisticMgr m_DeviceMgr;
        protected ICallSequencer CallSequencer;

        #endregion //Protected Fields

        #region Public Properties

        public jaltaRen.CallControl.Events.BaseCallControlEvent MiTaiCallControlEvent { get; private set; }

        #endregion //Public Properties

        #region ctor

        public SX2KACDRecord(MediaServer mediaServer, StatisticMgr deviceMgr, ICallSequencer callSequencer,
                             IACDParser parser)
        {
            this.Media = mediaServer;
            this.m_DeviceMgr = deviceMgr;
            this.CallSequencer = callSequencer;
            this.Parser = parser;
            // A new record starts as NotProccessed until ProcessRecord runs.
            this.LastError = ACDRecordReturnCodes.NotProccessed;
        }

        #endregion //ctor

        #region Public Methods

        public override string ToString()
        {
            // Shows "NULL" when either the parser or its raw record text is missing, so the method
            // never throws on a half-built record.
            String s = this.Parser == null ? "NULL" : (this.Parser.Record ?? "NULL");
            return string.Format("{0} {1}", base.ToString(), s);
        }

        /// <summary>
        /// Returns false only when there is no parser; otherwise true. The real outcome is in
        /// LastError: Success when validation passes, Failure when it does not. AnalyzeRecord's own
        /// boolean does not change LastError.
        /// </summary>
        public bool ProcessRecord()
        {
            if (this.Parser == null)
                return false;

            Init();

            // Failure is set before validation so a rejected parser leaves Failure rather than the
            // NotProccessed value that Init just wrote.
            this.LastError = ACDRecordReturnCodes.Failure;

            if (ValidateACDParser())
            {
                UpdateACDTime();
                AnalyzeRecord();
                this.LastError = ACDRecordReturnCodes.Success;
            }

            return true;
        }

        public void ResetRecord()
        {
            Init();
        }

        /// <summary>
        /// The parser receives the ACDTime from before the shift, and only afterwards is ts added
        /// here, so both move by the same span from the same base.
        /// </summary>
        public void AdjustTime(TimeSpan ts)
        {
            ((SX2KACDParser)Parser).AdjustTime(ts, this.ACDTime);
            this.ACDTime += ts;
        }

        #endregion //Public Methods

        #region Protected Methods

        /// <summary>
        /// Init clears Agent, Extn, Queue and AccountCode but leaves ACDTime. ACDTime must carry
        /// over so UpdateACDTime can keep the date across records.
        /// </summary>
        protected void Init()
        {
            // Clears the per-record device results so values from a previous record are never
            // reused.
            this.AccountCode = null;
            this.Agent = null;
            this.Extn = null;
            this.Queue = null;
            this.LastError = ACDRecordReturnCodes.NotProccessed;
        }

        /// <summary>
        /// Lookup only: an unknown agent DN leaves Agent unchanged, and null stays null after Init.
        /// </summary>
        protected Agent GetAgent()
        {
            if (this.Parser.IsAgentValid)
                this.Agent = GetAgentFromDn(this.Parser.Agent);

            return Agent;
        }

        private Agent GetAgentFromDn(string agentDn)
        {
            Agent agent = null;
            if (this.m_DeviceMgr != null)
            {
                agent = this.m_DeviceMgr.GetAgentByReportingDN(this.Media.ID, agentDn);
            }

            return agent;
        }

        /// <summary>
        /// Unlike GetAgent, this asks the manager to create the agent when the DN is not yet known.
        /// </summary>
        protected Agent GetCreateAgent()
        {
            if (this.Parser.IsAgentValid && m_DeviceMgr != null)
                this.Agent = this.m_DeviceMgr.GetCreateAgent(this.Media.ID, this.Parser.Agent);

            return this.Agent;
        }

        protected Extn GetExtn()
        {
            if (this.Parser.IsExtnValid && m_DeviceMgr != null)
                this.Extn = this.m_DeviceMgr.GetExtn(this.Media.ID, this.Parser.Extn);

            return Extn;
        }

        /// <summary>
        /// The extension is looked up or created on the given server, which may differ from the
        /// record's own Media when the extension lives on the agent's server.
        /// </summary>
        protected Extn GetCreateExtn(Device preferredMediaServer)
        {
            if (this.Parser.IsExtnValid && m_DeviceMgr != null)
                this.Extn = this.m_DeviceMgr.GetCreateExtn(preferredMediaServer.ID, this.Parser.Extn);

            return this.Extn;
        }

        protected AccCode ExtractAccountCode()
        {
            if (this.Parser.IsAccountCodeValid && m_DeviceMgr != null)
                this.AccountCode = this.m_DeviceMgr.GetAccCode(this.Parser.AccountCode, this.Media.FKSite);

            return AccountCode;
        }

        /// <summary>
        /// For a well-formed queue ID it tries three steps in order: a lookup, a retry without the
        /// first two characters, then creation. For example, "AB1234" fails, then "1234" is tried.
        /// IDs of four characters or fewer skip the retry. lookInAllMediaServers decides whether a
        /// lookup may search beyond this media server.
        /// </summary>
        protected Queue GetCreateQueue(bool lookInAllMediaServers = true)
        {
            String queue = this.Parser.Queue;

            if (DeviceID.QuickValidateQueueID(queue))
            {
                if (lookInAllMediaServers)
                {
                    if (m_DeviceMgr != null)
                        Queue = m_DeviceMgr.GetQueueAnyMediaServer(Media.ID, queue);
                }
                else
                {
                    if (m_DeviceMgr != null)
                        this.Queue = m_DeviceMgr.GetQueue(this.Media.ID, queue);
                }

                if (this.Queue == null && queue.Length > 4)
                {
                    String optionalQueue = queue.Substring(2);

                    if (m_DeviceMgr != null)
                    {
                        if (lookInAllMediaServers)
                            this.Queue = m_DeviceMgr.GetQueueAnyMediaServer(Media.ID, optionalQueue);
                        else
                            this.Queue = m_DeviceMgr.GetQueue(this.Media.ID, optionalQueue);
                    }
                }

                if (this.Queue == null && m_DeviceMgr != null)
                    this.Queue = m_DeviceMgr.GetCreateQueue(this.Media.ID, queue);
            }
            else
            {
                // For a queue ID that fails validation, stop-ringing and answer-ACD events take
                // the queue from the already resolved Agent. Other events try a lookup by the raw
                // text. If nothing is found, the fixed QUEUE_FOR_AGENT_P0000 queue is fetched or
                // created, so a device manager always yields some queue here.
                if (m_DeviceMgr != null)
                {
                    // These events rely on Agent having been set earlier in AnalyzeRecord; with no
                    // agent, the fallback queue is used.
                    if (this.Parser.IsAgentStopRingingEvent || this.Parser.IsAgentAnsACDEvent)
                    {
                        var agent = this.Agent;
                        if(agent != null) this.Queue = agent.AssocQueue;
                    }
                    else if (lookInAllMediaServers)
                    {
                        if (m_DeviceMgr != null)
                            this.Queue = m_DeviceMgr.GetQueueAnyMediaServer(this.Media.ID, queue);
                    }
                    else
                    {
                        if (m_DeviceMgr != null)
                            this.Queue = m_DeviceMgr.GetQueue(this.Media.ID, queue);
                    }

                    if (this.Queue == null)
                        this.Queue = m_DeviceMgr.GetCreateQueue(this.Media.ID, DeviceID.QUEUE_FOR_AGENT_P0000);
                }
            }

            return Queue;
        }


        /// <summary>
        /// A clean parse passes, and so does a sequence error. Any other parser error rejects the
        /// record.
        /// </summary>
        protected bool ValidateACDParser()
        {
            bool retVal = true;

            // there can be a repeat sequence error on multi-switch components
            // this just effects totals so proceed anyway
            if (this.Parser.LastError != ACDParserReturnCodes.NoError)
                retVal = this.Parser.LastError == ACDParserReturnCodes.SeqError;

            return retVal;
        }

        /// <summary>
        /// Date events carry a full timestamp. Other timed events carry only a time of day, so the
        /// date comes from the previous ACDTime or, on first use, from the voice media server's
        /// SMDR time.
        /// </summary>
        protected void UpdateACDTime()
        {
            IACDFunctionCode parser = Parser;
            if (parser == null)
            {
                return;
            }
            if (!parser.IsEventWithValidDateTime)
            {
                return;
            }
            if (parser.IsDateEvent)
            {
                this.ACDTime = new DateTime(Parser.Year, Parser.Month, Parser.Day, Parser.Hours, Parser.Minutes, Parser.Seconds);
                return;
            }
            // DateTime's default value has year 1, month 1, day 1, so this branch means no date
            // has been seen yet. If Media is not a voice media server, ACDTime stays at the
            // default.
            if ((this.ACDTime.Year == 1 && this.ACDTime.Month == 1) && this.ACDTime.Day == 1)
            {
                VoiceMediaServer server = this.Media as VoiceMediaServer;
                if (server != null)
                    this.ACDTime = new DateTime(server.SMDRTime.Year, server.SMDRTime.Month, server.SMDRTime.Day, Parser.Hours, Parser.Minutes, Parser.Seconds);
                return;
            }
            // Midnight rollover: if the previous record was in hour 23 and this one is in hour 0,
            // the date moves forward a day. For example, 23:59:40 followed by a record stamped
            // 00:00:05 gives the next day at 00:00:05.
            if ((Parser.Hours < this.ACDTime.Hour) && (this.ACDTime.Hour == 0x17 && Parser.Hours == 0))
            {
                this.ACDTime = this.ACDTime.AddDays(1.0);
            }

            this.ACDTime = new DateTime(this.ACDTime.Year, this.ACDTime.Month, this.ACDTime.Day, Parser.Hours, Parser.Minutes, Parser.Seconds);
        }

        /// <summary>
        /// Only IsAgentAnExtension builds these flags. AnalyzeRecord tests just ValidAgent, which
        /// is cleared whenever NotAgent is set.
        /// </summary>
        [Flags]
        private enum ParserAgentStateFlag
        {
            ValidAgent = 0x1,
            NotAgent = 0x2,
            ValidExtension = 0x4,
            NotExtension = 0x8,
        }

        /// <summary>
        /// There are three paths. An agent that exists or can be created goes first. If there is no
        /// usable agent, a valid extension is used next, and then a valid queue. Account code and
        /// MiTAI event extraction run in every case, and the returned flag reflects the last lookup
        /// made.
        /// </summary>
        protected bool AnalyzeRecord()
        {
            bool retVal = false;
            var agentStateFlag = IsAgentAnExtension();
            var result = agentStateFlag.HasFlag(ParserAgentStateFlag.ValidAgent);

            if (this.Parser.IsAgentValid && result && GetCreateAgent() != null)
            {
                // When the extension field is empty on a login, the agent gets a placeholder
                // extension with ID "????" and name "GHOST", so later steps always see a non-null
                // Extn.
                if (this.Parser.IsExtnValid)
                    retVal = ExtractExtensionFromRecord();
                else if (this.Parser.IsAgentLoginEvent && String.IsNullOrWhiteSpace(this.Parser.Extn))
                {
                    // extn-agent hardcoded association is external to ACD Parser object - so generate 
                    // sudo extn for external agent
                    if (Logger.ShouldLog(Level.DEBUG))
                        Logger.Log(Level.DEBUG, "SX2KACDRecord - AnalyzeRecord - Creating Ghost Extn for external agent {0} based on record[{1}]", this.Agent.MakeKey(), this.Parser.Record);
                    this
                        .Extn = new VoiceExtn(CreateGhostGuid(), this.Agent.MediaServer, "????", "GHOST", this.m_DeviceMgr);
                }



                // When a queue is present, its result overwrites retVal from the extension step.
                // Without a valid extension, ExtractQueueFromRecord also fills Extn from the
                // agent's history first.
                if (this.Parser.IsQueueValid)
                {
                    if (this.Parser.IsExtnValid)
                    {
                        Queue queue = this.GetCreateQueue(true);
                        retVal = queue != null;
                    }
                    else
                        retVal = ExtractQueueFromRecord();
                }
            }
            else if (this.Parser.IsExtnValid)
            {
                retVal = LoadExtension();
                // An extension created from the stream is replaced by the agent found under that
                // DN and that agent's associated extension. If no voice agent matches, Agent may
                // become null while Extn is kept.
                if(retVal && this.Extn.IsCreatedFromStream)
                {
                    this.Agent = GetAgentFromDn(this.Parser.Extn);
                    this.Extn = this.Agent is VoiceAgent ? ((VoiceAgent)this.Agent).AssocExtn : this.Extn;
                }
            }
            else if (this.Parser.IsQueueValid)
            {
                Queue queue = this.GetCreateQueue(true);
                retVal = queue != null;
            }

            this.ExtractAccountCode();

            this.SetMiTaiCallEvent();

            return retVal;
        }

        /// <summary>
        /// Extension fallback order: the extension the agent was associated with at ACDTime, then
        /// the current association if logged in, and finally a ghost extension with a warning.
        /// </summary>
        private bool ExtractQueueFromRecord()
        {
            var vAgent = this.Agent as VoiceAgent;
            if (vAgent != null)
            {
                this.Extn = vAgent.GetAssocExtn(this.ACDTime);
                if (this.Extn == null)
                {
                    if (vAgent.LoggedIn && vAgent.AssocExtn != null)
                    {
                        Extn = vAgent.AssocExtn;
                    }
                    else
                    {
                        Logger.Log(Level.WARNING, "SX2KACDRecord - AnalyzeRecord - Creating Ghost Extn for agent {0} based on record[{1}]",
                            this.Agent.MakeKey(),
                            this.Parser.Record);
                        this.Extn = new VoiceExtn(CreateGhostGuid(), this.Agent.MediaServer, "????", "GHOST", this.m_DeviceMgr);
                    }
                }
            }

            return this.GetCreateQueue(true) != null;
        }

        /// <summary>
        /// A fresh random GUID whose first eight hex digits are replaced with the fixed "9a9a9a9a"
        /// prefix, so every ghost extension ID starts the same way.
        /// </summary>
        private static Guid CreateGhostGuid()
        {
            String ghostKey = Guid.NewGuid().ToString();
            return new Guid(ghostKey.Replace(ghostKey.Substring(0, 8), "9a9a9a9a"));
        }

        /// <summary>
        /// A non-voice agent returns false even if an extension was loaded. If neither a loaded nor
        /// a time-based extension exists, the agent's current association is used.
        /// </summary>
        private bool ExtractExtensionFromRecord()
        {
            bool retVal = LoadExtensionUsingExtensionField();
            var vAgent = this.Agent as VoiceAgent;
            if (vAgent == null)
            {
                return false;
            }
            var assocExtn = vAgent.GetAssocExtn(ACDTime);
            if (Extn == null && assocExtn == null)
            {
                if (vAgent.AssocExtn != null)
                    Extn = vAgent.AssocExtn;
            }
            // For a hotdesking agent outside login, when the record's extension is the agent's own
            // ID, the real extension the agent held at ACDTime replaces it. It must not be a ghost
            // ("????") and must differ from the current one.
            if (Agent.IsHotdesking && !Parser.IsAgentLoginEvent && Extn != null && Extn.ID == Agent.ID && assocExtn != null
                    && vAgent.LoggedIn && assocExtn.ID != "????" && assocExtn != Extn)
                Extn = assocExtn;

            return retVal;
        }

        /// <summary>
        /// The cluster search runs only for a hotdesking login whose extension is missing from the
        /// agent's voice server, and only when that server belongs to a cluster. Otherwise the
        /// extension is created on the record's server, unless it is absent there but present on
        /// the agent's server.
        /// </summary>
        private bool LoadExtensionUsingExtensionField()
        {
            var media = this.Agent.MediaServer as VoiceMediaServer;
            if (media == null || (
                            media.Extns.ContainsKey(this.Parser.Extn)
                            || !Agent.IsHotdesking
                            || !Parser.IsAgentLoginEvent
                            || media.Cluster == null))
            {
                var voiceMedia = this.Media as VoiceMediaServer;
                var preferredMediaServer = Media;
                if (!DoesExtensionLiveOnMedia(voiceMedia, Parser.Extn)
                    && DoesExtensionLiveOnMedia(media, Parser.Extn))
                    preferredMediaServer = media;

                return GetCreateExtn(preferredMediaServer) != null;
            }
            else
            {
                // Takes the first voice media server in the same cluster that already holds the
                // extension. If none matches, creation falls back to the record's own media
                // server.
                foreach (MediaServer medsrv in this.Agent.DeviceManager.Media.Values)
                {
                    if (!(medsrv is VoiceMediaServer))
                        continue;

                    var voiceMedia = medsrv as VoiceMediaServer;
                    if (media.Cluster != null && voiceMedia.Cluster == media.Cluster && voiceMedia.Extns.ContainsKey(Parser.Extn))
                    {
                        Extn = voiceMedia.Extns[Parser.Extn];
                        return true;
                    }
                }
            }

            return GetCreateExtn(Media) != null;
        }

        private static bool DoesExtensionLiveOnMedia(VoiceMediaServer media, string extension)
        {
            return (media != null && media.Extns.ContainsKey(extension));
        }

        /// <summary>
        /// For function code 'J', a hotdesking agent whose DN equals the extension field supplies
        /// its associated extension. The method then returns false, so AnalyzeRecord skips the
        /// created-from-stream swap. Extn stays set.
        /// </summary>
        private bool LoadExtension()
        {
            if (this.Parser.FunctionCode == 'J')
            {
                var vAgent = GetAgentFromDn(this.Parser.Extn) as VoiceAgent;
                if (vAgent != null && vAgent.IsHotdesking)
                {
                    TryLoadAgentFromExtensionField();
                    if (this.Extn != null)
                    {
                        return false;
                    }
                }
            }

            return GetExtn() != null;
        }

        private void TryLoadAgentFromExtensionField()
        {
            var vAgent = GetAgentFromDn(this.Parser.Extn) as VoiceAgent;
            if (vAgent == null)
            {
                return;
            }
            if (vAgent.IsHotdesking)
            {
                this.Extn = vAgent.AssocExtn;
            }
        }

        /// <summary>
        /// Cleared unless the parser is a MiTAI stream event. Otherwise the event text is
        /// deserialised with the pipe-delimited formatter.
        /// </summary>
        private void SetMiTaiCallEvent()
        {
            var parserAEvent = Parser as IMiTAIFunctionCode;
            if (parserAEvent == null || !parserAEvent.IsPFMiTAIStreamEvent)
                MiTaiCallControlEvent = null;
            else 
            { 
                try
                {
                    // A failed deserialisation is logged and swallowed. The
                    // MiTaiCallControlEvent value is cleared.
                    MiTaiCallControlEvent = jaltaRen.CallControl.Events.Formatters.PipeDelimitedFormatter.Deserialize(parserAEvent.CallControlEvent);
                }
                catch(Exception ex) 
                { 
                    MiTaiCallControlEvent = null;
                    Logger.Log(Level.ERROR, "SX2KSMDRRecord::SetMiTaiCallEvent - Parsing Error {0} {1}", ex, parserAEvent.CallControlEvent);
                }
            }
        }

        /// <summary>
        /// For function codes 'N', 'n' and 'p', an agent DN that matches no known agent is flagged
        /// NotAgent. ValidExtension or NotExtension records whether it matches an extension, and
        /// both cases are logged. All other records count as ValidAgent.
        /// </summary>
        private ParserAgentStateFlag IsAgentAnExtension()
        {
            ParserAgentStateFlag state = ParserAgentStateFlag.ValidAgent;
            if (this.Parser.FunctionCode == 'N' || this.Parser.FunctionCode == 'n' || this.Parser.FunctionCode == 'p')
            {
                if (this.Parser.IsAgentValid && GetAgentFromDn(this.Parser.Agent) == null)
                {
                    state = ParserAgentStateFlag.NotAgent;
                    if (GetExtnFromDn(this.Parser.Agent) != null)
                    {
                        state |= ParserAgentStateFlag.ValidExtension;
                        Logger.Log(Level.WARNING, "SX2KACDRecord - IsAgentAnExtension - ACD record [{0}] does not have a real 'agent {1}' and '{1}' is really an extension!", this.Parser.Record, this.Parser.Agent);
                    }
                    else
                    {
                        state |= ParserAgentStateFlag.NotExtension;
                        Logger.Log(Level.WARNING, "SX2KACDRecord - IsAgentAnExtension - ACD record [{0}] does not have a real 'agent {1}' and '{1}' is not even an extension!", this.Parser.Record, this.Parser.Agent);
                    }
                }
            }
            return state;
        }

        /// <summary>
        /// Looks up only on this media server, with no creation; a null device manager gives null.
        /// </summary>
        private Extn GetExtnFromDn(string extnDn)
        {
            Extn extension = null;
            if (this.m_DeviceMgr != null)
            {
                extension = this.m_DeviceMgr.GetExtn(this.Media.ID, extnDn);
            }

            return extension;
        }

        #endregion //Protected Methods
    }
}
