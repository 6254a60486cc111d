namespace jaltaRen.CallRecording.MIR
{
    /// <summary>
    /// The JSON body of one recordingControl post (ConnectionInfo.FormatRecordingControlBody):
    /// the credentials, the device and the event asked for.
    /// </summary>
    public class RecordControlRequest
    {
        public string user { get; set; }

        public string password { get; set; }

        public string deviceExtension { get; set; }

        public string recordingEvent { get; set; }

        public string pbxID { get; set; }
    }
}
