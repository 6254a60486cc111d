/*
 * Declares the settable properties an instrumentation monitor exposes, with no behaviour of its
 * own. IBaseStatusMonitor is disposable and records when it was last updated.
 * IRTServerStatusMonitor extends it with socket settings, client counts, sent and received
 * counters per message type, byte totals, message pool counts and per-second rates.
 */
using System;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;

namespace jaltaRen.Interfaces.Instrumentation
{
    /// <summary>
    /// Defines a generic instrumentation monitor's base-level functionality.
    /// </summary>
    public interface IBaseStatusMonitor : IDisposable
    {

        #region Interface Properties

        /// <summary>
        /// Settable, so whatever feeds the monitor stamps this value; the interface keeps no clock
        /// of its own.
        /// </summary>
        DateTime LastUpdateTime { get; set; }

        #endregion
    }


    /// <summary>
    /// Defines an advanced tier server status monitor.
    /// </summary>
    public interface IRTServerStatusMonitor : IBaseStatusMonitor
    {
        #region Socket Interface

        /// <summary>
        /// Pairs with ServerPort to describe the listening endpoint, while ServerListening reports
        /// separately whether it is up.
        /// </summary>
        string BoundInterface { get; set; }

        int ServerPort { get; set; }

        int ClientMessageProcessPerCycle { get; set; }

        bool ServerListening { get; set; }

        int ClientCount { get; set; }

        int MonitorCount { get; set; }

        /// <summary>
        /// Message and byte totals are Int64, so they can count past Int32's limit of 2,147,483,647
        /// on a long-running server.
        /// </summary>
        Int64 MessagesSent { get; set; }

        Int64 MessagesReceived { get; set; }

        Int64 ReceivedLogin { get; set; }

        Int64 ReceivedWatchDog { get; set; }

        Int64 ReceivedDeviceCtrl { get; set; }

        Int64 ReceivedMonitor { get; set; }

        Int64 ReceivedResetDataLink { get; set; }

        Int64 ReceivedClearAlarm { get; set; }

        Int64 SentSrvrConnect { get; set; }

        Int64 SentAck { get; set; }

        Int64 SentWatchDog { get; set; }

        Int64 SentSrvrTime { get; set; }

        Int64 SentAlarm { get; set; }


        Int64 SentQNowStats { get; set; }

        Int64 SentQByPeriodStats { get; set; }

        Int64 SentQTotalStats { get; set; }

        Int64 SentAgentStats { get; set; }

        Int64 SentAgentShiftStats { get; set; }

        Int64 SentReplayStatus { get; set; }

        Int64 SentQGroupNowStats { get; set; }

        Int64 SentQGroupTotalStats { get; set; }

        Int64 SentExtnStats { get; set; }

        Int64 SentEmployeeStats { get; set; }

        Int64 SentPBXTime { get; set; }

        Int64 SentStreamStats { get; set; }

        Int64 BytesSent { get; set; }

        Int64 BytesReceived { get; set; }

        /// <summary>
        /// Unlike the Int64 totals, these client counts are Int32.
        /// </summary>
        Int32 TimedOutClients { get; set; }

        Int32 BadClients { get; set; }

        Int64 MessagePoolFoundInFreshCount { get; set; }

        Int64 MessagePoolFoundInStaleCount { get; set; }

        Int64 MessagePoolCreatedCount { get; set; }

        Int64 MessagePoolFlushedCount { get; set; }

        /// <summary>
        /// Rates are float and separate from the Int64 totals above; the interface does not tie one
        /// to the other, so each must be set on its own.
        /// </summary>
        float BytesSentPerSecond { get; set; }

        float BytesReceivedPerSecond { get; set; }

        float MessagesSentPerSecond { get; set; }

        float MessagesReceivedPerSecond { get; set; }



        #endregion
    }

}
