using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// This is used to hold the annotation from the client application.
    /// This is converted to a Note on the conversation
    /// </summary>
    public class CallAnnotationEventData : CallEventData
    {
        #region Constructors

        /// <summary>
        /// Only client annotation records are read; any other record leaves RawDevice and
        /// Annotation null. Agent is preferred over Extn here, the reverse of CallDetailEventData.
        /// </summary>
        public CallAnnotationEventData(IACDRecord record)
        {
            if (record.Parser.IsClientCallAnnotationEvent)
            {
                RawDevice = (Devices.Device)record.Agent ?? record.Extn;
                this.Annotation = record.Parser.CallInfo;
            }
        }

        #endregion

        #region Properties

        public override bool IgnoreForTrace
        {
            get
            {
                return true;
            }
        }

        public string Annotation { get; set; }

        #endregion
    }
}
