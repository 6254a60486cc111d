namespace Elderix.Routing.Elderix
{
    using global::Elderix.Routing.Workflow.Common.Media;
    using System;

    /// <summary>
    /// Event data for ElderixUpiqDevice.CallCleared carrying the call data of the cleared call; the
    /// parameterless constructor leaves MediaRecord null.
    /// </summary>
    public class ElderixCallClearedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the MediaRecord. 
        /// </summary>
        public IMediaRecord MediaRecord
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the ElderixCallClearedEventArgs class.
        /// </summary>
        public ElderixCallClearedEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ElderixCallClearedEventArgs class.
        /// </summary>
        /// <param name="mediaRecord">
        /// The IMediaRecord to use. 
        /// </param>
        public ElderixCallClearedEventArgs(IMediaRecord mediaRecord)
        {
            // Holds the reference given, so listeners see the same media record the port uses.
            this.MediaRecord = mediaRecord;
        }
    }
}
