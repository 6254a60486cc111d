using System;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// Arguments passed for calls that are reported as state changed events
    /// </summary>
    public class CallStateChangedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Key of the media server that reported the call.
        /// </summary>
        public Guid Media { get; set; }

        public Guid UniqueCallId { get; set; }

        public string GlobalCallID { get; set; }

        #endregion
    }
}
