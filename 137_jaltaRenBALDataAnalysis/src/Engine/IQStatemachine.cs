using System;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    /// <summary>
    /// Sends the parsed records for one media server to the call sequencer, building an ACD or SMDR
    /// record object from each one.
    /// </summary>
    public class IQStatemachine : IMediaStateMachine
    {
        #region Member variables
        protected StatisticMgr m_DeviceMgr = null;
        protected string m_MediaServer = null;
        protected ICallSequencer m_callSequencer;
        #endregion
        #region Constructor

        public IQStatemachine(string mediaServer, StatisticMgr deviceMgr, ICallSequencer callSeq)
        {
            m_MediaServer = mediaServer;
            m_DeviceMgr = deviceMgr;
            m_callSequencer = callSeq;
        }
        protected DateTime m_ACDTime = DateTime.MinValue;
        protected DateTime m_SMDRTime = DateTime.MinValue;
        #endregion

        #region IQStateMachine interface
        public void SetStream(IStream dataStream)
        {
            // Hook up events
            dataStream.OnRecordReceived += new RecordReceived(OnRecordReceived);
        }
        /// <summary>
        /// An empty body, and ACDTime always returns MinValue, so neither reflects the times
        /// tracked here.
        /// </summary>
        public void SetTime(DateTime time)
        {
            // not used
        }
        public DateTime ACDTime
        {
            get { return DateTime.MinValue; }
        }
        protected void OnRecordReceived(object sender, ParserEventArgs e)
        {
            if (null == e)
            {
                return;
            }

            // Many state machines can subscribe to the same stream, so records meant for other
            // media servers are ignored.
            if (e.MediaServer != m_MediaServer)
            {
                return;
            }
            switch (e.Parser.ParserType)
            {
                case ParserTypes.IQ_ACD:
                    {
                        IQACDParser parser = e.Parser as IQACDParser;
                        ProcessACDRecord(parser);
                    }
                    break;
               
                case ParserTypes.IQ_SMDR:
                    {
                        IQSMDRParser parser = e.Parser as IQSMDRParser;
                        ProcessSMDRRecord(parser);
                    }
                    break;

                default:
                    Logger.Log(Level.Error, "Unknown Parser Type: " + e.Parser.ParserType);
                    break;
            }
        }
        #endregion 
        #region ACD Processing
        public bool ProcessACDRecord(IQACDParser parser)
        {
            if (null == parser)
            {
                return false;
            }

            // Need to get the media server object to pass to the ACD record
            // The queue and agents will come from the ACD record from the stats mgr
            MediaServer medServer = m_DeviceMgr.GetMedia(m_MediaServer);
            IQACDRecord record = new IQACDRecord(medServer, m_DeviceMgr, parser);
            if (null != record)
            {
                // Assign the time at this point so we can properly crewdit the devices.
                record.ACDTime = m_ACDTime;
                m_callSequencer.ProcessNewRecord(record);
                m_ACDTime = record.ACDTime;
            }


            return true;
        }
        #endregion
        #region SMDR Processing
        public bool ProcessSMDRRecord(IQSMDRParser parser)
        {
            if (null == parser)
            {
                return false;
            }


            // Get the Media server object to pass to the SMDR record
            // Get the Port, Layer and Exit code from the SMDR record from the 
            // Statistic manager
            MediaServer medServer = m_DeviceMgr.GetMedia(m_MediaServer);
            IQSMDRRecord record = new IQSMDRRecord(medServer, m_DeviceMgr, parser);
            if (null != record)
            {
                // Assign the time at this point so we can properly crewdit the devices.
                m_SMDRTime = parser.RecordGenerated;
                m_callSequencer.ProcessNewRecord(record);
            }

            return true;
        }
        #endregion
    }
}
