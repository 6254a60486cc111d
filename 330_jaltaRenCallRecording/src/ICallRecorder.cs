/*
 * Contract that recorder plugins implement. A recorder supplies and validates connection data as a
 * DataTable, connects and disconnects, and tags recordings, fetches call records and returns
 * pre-recording URLs through request and response objects.
 */
using System;
using System.Data;
using jaltaRen.CallRecording.Requests;
using jaltaRen.CallRecording.Responses;

namespace jaltaRen.CallRecording
{
    public interface ICallRecorder : IDisposable
    {
        bool IsConnected { get; }
        DataTable DefaultConnectionData();
        void ValidateConfig(DataTable aConnectionInfo);
        void Connect(ConnectRequest connectRequest);
        void Disconnect();
        TagRecordingResponse TagRecording(TagRecordingRequest aRequest);
        GetRecordsResponse GetRecords(GetRecordsRequest aRequest);
        GetPreRecordingUrlResponse GetPreRecordingUrl(GetPreRecordingUrlRequest aRequest);
    }
}
