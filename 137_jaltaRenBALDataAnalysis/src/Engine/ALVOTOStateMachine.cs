/*
 * Listens to a data stream and ignores events from other media servers. For each remaining event
 * it looks up the MediaServer object and passes the event's parser, wrapped in an ALVOTORecord, to
 * the call sequencer. It keeps no clock of its own.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Stream;

using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    /// <summary>
    /// Builds one ALVOTORecord per parser event from its media server and hands it to the call
    /// sequencer.
    /// </summary>
    public class ALVOTOStateMachine : IMediaStateMachine
    {
        /// <summary>
        /// Compared with each event's MediaServer name, so only events from this server are
        /// processed.
        /// </summary>
        private string m_MediaServer;
        protected ICallSequencer m_callSequencer;
        private StatisticMgr m_DeviceMgr;

        public ALVOTOStateMachine(string mediaServer, StatisticMgr deviceMgr, ICallSequencer callSeq)
        {
            m_DeviceMgr = deviceMgr;
            m_MediaServer = mediaServer;
            m_callSequencer = callSeq;
        }

        /// <summary>
        /// Each call adds another handler, so subscribing the same stream twice would produce two
        /// records per event.
        /// </summary>
        public void SetStream(IStream dataStream)
        {
            dataStream.OnRecordReceived += OnRecordReceived;
        }

        /// <summary>
        /// This machine tracks no ACD time; the getter returns DateTime.MinValue and SetTime
        /// ignores its argument.
        /// </summary>
        public DateTime ACDTime
        {
            get { return DateTime.MinValue; }
        }

        public void SetTime(DateTime time)
        {
            //do nothing
        }

        protected void OnRecordReceived(object sender, ParserEventArgs e)
        {
            if (e == null)
                return;

            if (e.MediaServer != m_MediaServer)
                return;

            // The media server is looked up again for every event. The parser is cast with as, so
            // a parser of another type reaches the record as null.
            MediaServer mediaServer = m_DeviceMgr.GetMedia(m_MediaServer);


            m_callSequencer.ProcessNewRecord(new ALVOTORecord(mediaServer, m_DeviceMgr, e.Parser as ALVOTOParser));
        }
    }
}
