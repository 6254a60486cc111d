/*
 * Connects to a recorder, tags calls with JaltaRen IDs, and searches records.
 */
using System;
using System.ComponentModel;
using BrariTo.RAI;
using BrariTo.RAI.Sync;
using System.Data;

namespace jaltaRen.CallRecording.BrariTo
{
    /// <summary>
    /// Interface for a Recorder Connection.
    /// </summary>
    public interface IRecorderConnection : IDisposable
    {
        ISyncRaiConnection SyncRaiConnection { get; }
        bool Connected { get; }
        string RecorderIP { get; }

        event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// In RecorderConnection, the link holds the call ID and an MD5 digest of the call ID, the
        /// recorder ID and a fixed salt.
        /// </summary>
        string BuildReplayURL(uint callID);
        void Connect(DataTable connectionInfo);
        void Disconnect();
        /// <summary>
        /// Failed tags are stored and retried later.
        /// </summary>
        void TagJaltaRenDetails(uint callID, Guid pNorrinixID, Guid segmentID);
        CallRecordCollection GetRecords(Guid guid);
    }
}
