/*
 * SX2K SMDR record for Oranda that adds the DTMF digits parsed from the transfer/conference field,
 * and uses them to spot an inbound call dialed out of a queue.
 */
using System.Diagnostics.CodeAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Interfaces.Oranda;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis.Engine.Oranda
{
    public class OrandaSmdrRecord : SX2KSMDRRecord, IOrandaSmdrRecord
    {
        #region Properties

        /// <summary>
        /// The record's Parser must implement IOrandaSmdrParser, or this cast throws
        /// InvalidCastException.
        /// </summary>
        public string DtmfDialed { get { return ((IOrandaSmdrParser)Parser).DtmfDialed; } }

        public bool IsDialedOutOfQueueCall
        {
            // True only for an inbound, unanswered call whose transfer/conference flag is 'I' and
            // which has non-empty DTMF digits.
            get { return Parser.TransConfFlag == 'I' && Parser.IsInboundCall && !Parser.IsAnsweredCall && !string.IsNullOrEmpty(DtmfDialed); }
        }

        #endregion

        #region Constructors

        [ExcludeFromCodeCoverage]
        public OrandaSmdrRecord(MediaServer mediaServer, StatisticMgr deviceMgr, ICallSequencer callSequencer, ISMDRParser parser, string lastProcessedRecord)
            : base(mediaServer, deviceMgr, callSequencer, parser, lastProcessedRecord)
        { }

        #endregion
    }
}
