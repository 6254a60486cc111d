/*
 * Bundles a replayed media source's key, ID and node type with an ACD parser, an SMDR parser and a
 * state machine, all chosen from that node type. It also defines the event data that carries the
 * return code a replay finished with. The constructor checks for SX200 and then SX2K stream
 * support. If neither check accepts the node type, the parsers and the state machine stay null.
 */
using System;
using jaltaRen.Framework.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Replay;

namespace jaltaRen.BAL.DataAnalysis.Replay
{
    public class ReplayMedia : IReplayMedia
    {
        protected Guid m_Pkey;
        protected string m_MediaID;
        protected NodeTypes m_MediaType;
        protected IParser m_ACDParser;
        protected IParser m_SMDRParser;
        protected IMediaStateMachine m_StateMachine;
        protected StatisticMgr m_StatisticMgr;


        public Guid PKey
        {
            get { return m_Pkey; }
        }

        public string MediaID
        {
            get { return m_MediaID; }
        }

        public NodeTypes MediaType
        {
            get { return m_MediaType; }
        }


        /// <summary>
        /// Returns the ACD parser, so the ACD stream is the secondary one.
        /// </summary>
        public IParser SecondaryParser
        {
            get { return m_ACDParser; }
        }


        /// <summary>
        /// Returns the SMDR parser as the primary stream parser.
        /// </summary>
        public IParser PrimaryParser
        {
            get { return m_SMDRParser; }
        }

        public IMediaStateMachine StateMachine
        {
            get { return m_StateMachine; }
        }


        public ReplayMedia(Guid pkey, string mediaID, NodeTypes nodeType, StatisticMgr statisticMgr, ICallSequencer sequencer)
        {
            this.m_Pkey = pkey;
            this.m_MediaID = mediaID;
            this.m_MediaType = nodeType;
            this.m_StatisticMgr = statisticMgr;

            // The SX200 check runs first, so a node type that both checks accept gets the SX200
            // set.
            if (MediaTypeHelper.IsMediaAcceptingSX200Stream(nodeType))
            {
                this.m_ACDParser = new SX200ACDParser();
                // The SMDR parser is given the clock's current year at construction time.
                this.m_SMDRParser = new SX200SMDRParser(DateTime.Now.Year);
                this.m_StateMachine = new SX200StateMachine(this.m_MediaID, statisticMgr, sequencer);
            }
            else if(MediaTypeHelper.IsMediaAcceptingSX2KStream(nodeType))
            {
                this.m_ACDParser = new SX2KACDParser();
                this.m_SMDRParser = new SX2KSMDRParser(DateTime.Now.Year);
                this.m_StateMachine = new SX2KStateMachine(this.m_MediaID, statisticMgr, sequencer);
            }
        }
    }

    /// <summary>
    /// The return code is set once in the constructor and is only exposed for reading.
    /// </summary>
    public class ReplayProcessingCompleted : EventArgs
    {
        private ProcessNextRecordRetCodes m_RC;

        public ProcessNextRecordRetCodes RetCode
        {
            get
            {
                return m_RC;
            }
        }

        public ReplayProcessingCompleted(ProcessNextRecordRetCodes rC)
        {
            m_RC = rC;
        }
    }
}
