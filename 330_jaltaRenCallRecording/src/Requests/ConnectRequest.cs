/*
 * Carries the connection DataTable passed to ICallRecorder.Connect; the parameterless constructor
 * leaves it null until set.
 */
using System;
using System.Data;

namespace jaltaRen.CallRecording.Requests
{
    [Serializable]
    public class ConnectRequest : CallRecordingRequest
    {
        public ConnectRequest()
        { }

        public ConnectRequest(DataTable aConnectionInfo)
        {
            ConnectionInfo = aConnectionInfo;
        }

        public DataTable ConnectionInfo { get; set; }
    }
}
