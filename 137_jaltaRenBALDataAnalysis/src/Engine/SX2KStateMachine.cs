using System;
using System.Collections;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    /// <summary>
    /// state machine for sx2k
    /// </summary>
    public class SX2KStateMachine : IMediaStateMachine
    {
        protected string m_MediaServer;
        protected StatisticMgr m_DeviceMgr;
        protected ICallSequencer m_callSequencer = null;
        protected DateTime m_ACDTime;
        protected DateTime m_SMDRTime;
        protected string m_LastProcessedSMDRRecord;

        #region Properties
        /// <summary>
        /// Returns the RecordGenerated time of the last processed ACD record
        /// </summary>
        public DateTime ACDTime
        {
            get { return m_ACDTime; }
        }

        /// <summary>
        /// Property to get or set the media server Id
        /// </summary>
        public string MediaServerID
        {
            get { return m_MediaServer; }
            set { m_MediaServer = value; }
        }
        #endregion


        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="mediaServer">media server id</param>
        /// <param name="deviceMgr">statistic mgr</param>
        /// <param name="callSeq">call sequencer</param>
        public SX2KStateMachine(String mediaServer, StatisticMgr deviceMgr, ICallSequencer callSeq)
        {
            m_MediaServer = mediaServer;
            m_DeviceMgr = deviceMgr;
            m_callSequencer = callSeq;
            // Both clocks start at construction time until SetTime or a processed record replaces
            // them.
            m_ACDTime = DateTime.Now;
            m_SMDRTime = DateTime.Now;
            m_LastProcessedSMDRRecord = String.Empty;
        }

        /// <summary>
        /// set the stream so that the state machine can start listening for records
        /// </summary>
        /// <param name="dataStream">data stream</param>
        public void SetStream(IStream dataStream)
        {
            // Only subscribes; nothing here unsubscribes, so calling this twice on one stream
            // handles each record twice.
            dataStream.OnRecordReceived += new RecordReceived(OnRecordReceive);
        }

        /// <summary>
        /// Update the Counter Manager
        /// </summary>
        public void SetDeviceMgr(StatisticMgr deviceMgr)
        {
            m_DeviceMgr = deviceMgr;
        }

        /// <summary>
        /// process an ACD record
        /// </summary>
        /// <param name="parser">IACDParser</param>
        /// <param name="args">parser event args</param>
        public bool ProcessACDRecord(IACDParser parser, ParserEventArgs args)
        {
            // The look-ahead runs before the null check; it ignores a null parser itself, and it
            // may assign an extension to the parser before the record below is built from it.
            AssociateExtensionToAgentLoggedInBeforeCurrentDay(parser, args.ParserBuffer);

            if (parser == null)
                return false;

            // now create appropriate record
            SX2KACDRecord acdRecord = new SX2KACDRecord(m_DeviceMgr.GetMedia(m_MediaServer), m_DeviceMgr, m_callSequencer, parser);

            // The constructor never yields null, so this branch always runs.
            if (acdRecord != null)
            {
                // Seeds the record with the last ACD time and reads it back after sequencing, so
                // each record's time carries forward to the next ACD record.
                acdRecord.ACDTime = m_ACDTime ;
                m_callSequencer.ProcessNewRecord(acdRecord);
                m_ACDTime = acdRecord.ACDTime;
            }

            return true;
        }



        /// <summary>
        /// process an SMDR record
        /// </summary>
        /// <param name="parser">ISMDRParser</param>
        public bool ProcessSMDRRecord(ISMDRParser parser)
        {
            if (parser == null)
            {
                Logger.Log(Level.Warning, "Parser is null");
                return false;
            }

            MediaServer server = m_DeviceMgr.GetMedia(m_MediaServer);

            ISMDRRecord newRecord = CreateNewSmdrRecord(parser, server);

            // The SMDR time and raw record are saved before sequencing, so the next record built
            // by CreateNewSmdrRecord receives this record's text as its predecessor.
            m_SMDRTime = parser.RecordGenerated;
            m_LastProcessedSMDRRecord = parser.Record;

            m_callSequencer.ProcessNewRecord(newRecord);
            return true;
        }

        /// <summary>
        /// Allows derived classes to replace the default smdr record with a custom smdr record
        /// </summary>
        /// <param name="parser"></param>
        /// <param name="media"></param>
        /// <returns></returns>
        protected virtual ISMDRRecord CreateNewSmdrRecord(ISMDRParser parser, MediaServer media)
        {
            // Passes the previous raw SMDR record to the new record; it is empty until the first
            // SMDR record has been processed.
            return new SX2KSMDRRecord(media,
                                      m_DeviceMgr,
                                      m_callSequencer,
                                      parser,
                                      m_LastProcessedSMDRRecord);
        }

        /// <summary>
        /// Set the current time, change m_ACDTime and m_SMDRTime simultaneously
        /// to keep them in sync
        /// </summary>
        /// <param name="time"></param>
        public void SetTime(DateTime time)
        {
            // Both clocks are set together so ACD and SMDR processing resume from the same point.
            m_ACDTime = time;
            m_SMDRTime = time;
        }

        /// <summary>
        /// event handler
        /// </summary>
        /// <param name="sender">origin</param>
		/// <param name="e">parser event args</param>
        protected void OnRecordReceive(Object sender, ParserEventArgs e)
        {
            // A null argument is dropped silently; a null Parser inside it is not checked and
            // would throw on the switch.
            if (e == null)
                return;

            // Streams can carry several media servers; only records tagged with this machine's
            // server are handled.
            if (e.MediaServer != MediaServerID)
                return;

            switch (e.Parser.ParserType)
            {
                case ParserTypes.SX2K_SMDR:
                    {
                        // A failed cast gives null, which ProcessSMDRRecord logs and rejects.
                        ISMDRParser parser = e.Parser as ISMDRParser;
                        ProcessSMDRRecord(parser);
                        break;
                    }
                case ParserTypes.SX2K_ACD:
                    {
                        // A failed cast gives null; the look-ahead and ProcessACDRecord both
                        // ignore it.
                        IACDParser parser = e.Parser as IACDParser;
                        ProcessACDRecord(parser, e);
                        break;
                    }
                default:
                    Logger.Log(Level.Warning, "Unknown Parser Type");
                    break;
            }

        }

        /// <summary>
        /// When an ACD record names a valid agent but no valid extension
        /// (the agent logged in before the records at hand), look ahead in
        /// the buffered records for the extension that agent is using and
        /// assign it to the current parser.
        /// </summary>
        /// <param name="acdParser">current acd parser record</param>
        /// <param name="parserBuffer">all the parsed records</param>               
        protected void AssociateExtensionToAgentLoggedInBeforeCurrentDay(IACDParser acdParser,
                                                                         IEnumerator parserBuffer)
        {            
            // if extension is not valid and agent is valid call AssociateAgentWithExtension in order
            // to find out the extn that the agent has logged into. This ensures all subsequent handsets
            // states that are associated with this extension are considered for calculating worktimer
            // and other agent statistics.
            if ((parserBuffer != null) && (acdParser != null) && (!acdParser.IsExtnValid && acdParser.IsAgentValid))
            {
                string logAgent = acdParser.Agent;
                DateTime acdTime = DateTime.MinValue;

                MediaServer media = m_DeviceMgr.GetMedia(m_MediaServer);
                // A throwaway record is processed only to learn whether the agent already has an
                // extension; it is not passed to the sequencer.
                SX2KACDRecord record = new SX2KACDRecord(media,
                                                                          m_DeviceMgr,
                                                                          m_callSequencer,
                                                                          acdParser);
                record.ACDTime = this.m_ACDTime;
                record.ProcessRecord();

                // if extn is valid then just return
                if ((record.Extn != null) && (record.Extn.ID != "????"))
                    return;

                // The time produced by the probe record seeds the look-ahead, so buffered records
                // are timed in sequence after the current one.
                acdTime = record.ACDTime;

                // Consumes the shared enumerator; records read here are not rewound for the
                // caller.
                while (parserBuffer.MoveNext())
                {

                    // Get the IACDParser interface out of buffered records
                    IACDParser bufferedAcdParser = (IACDParser)parserBuffer.Current;

                    // construct acdRec if current record is an agentLogin Event
                    if (bufferedAcdParser.IsAgentLoginEvent)
                    {
                        // This is true becuase if the current parser is agent login event 
                        // then the appropriate call to AssociateAgentWithExtension
                        // for this login event would have been made when the record 
                        // was being processed
                        return;
                    }

                    //Construct acd balRecord from bufferedAcdParser and associate an extn
                    SX2KACDRecord bufferedRecord = new SX2KACDRecord(media,
                                                                                      m_DeviceMgr,
                                                                                      m_callSequencer,
                                                                                      bufferedAcdParser);

                    // Chains the time through each buffered record the same way the main path
                    // chains m_ACDTime.
                    bufferedRecord.ACDTime = acdTime;
                    bufferedRecord.ProcessRecord();
                    acdTime = bufferedRecord.ACDTime;

                    // if the login record associates an extn with this agent
                    // then set this extn to the value
                    if ((bufferedAcdParser.Agent == logAgent) &&
                        (bufferedRecord.Extn != null) && (bufferedRecord.Extn.ID != "????"))
                    {
                        ((SX2KACDParser)acdParser).Extn = bufferedRecord.Extn.ID;
                        // Stops at the first buffered record for the same agent with a known
                        // extension; if the buffer ends first, the parser keeps its invalid
                        // extension.
                        return;
                    }
                }
            }
        }

    }
}
