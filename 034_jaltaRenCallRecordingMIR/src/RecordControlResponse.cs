/*
 * Holds the outcome of one recording-control post: HTTP success, error text, parsed device state.
 */
using System.Xml.Serialization;

namespace jaltaRen.CallRecording.MIR
{
    public class RecordControlResponse
    {
        public bool WasSuccessful { get; set; }

        public string ErrorMessage { get; set; }

        public LiveCall CurrentDeviceState { get; set; }
     
    }
}
