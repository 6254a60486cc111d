using System;
using System.Collections.Generic;
using jaltaRen.WinForm_Applications.ClientShell;

namespace jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime
{
    /// <summary>
    /// Specialized state changed event args for Monitors.
    /// </summary>
    public class MonitorStateChangedEventArgs : Microsoft.ApplicationBlocks.UIProcess.StateChangedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorStateChangedEventArgs"/> class.
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aDisplayedDevicesAdded"></param>
        /// <param name="aDisplayedDevicesRemoved"></param>
        public MonitorStateChangedEventArgs(String aKey, IList<Guid> aDisplayedDevicesAdded,
                                            IList<Guid> aDisplayedDevicesRemoved)
            : base(aKey)
        {
            // The lists are stored as passed, not copied; an empty removed list means nothing was
            // removed.
            DisplayedDevicesAdded = aDisplayedDevicesAdded;
            DisplayedDevicesRemoved = aDisplayedDevicesRemoved;
        }

        /// <summary>
        /// A monitor event was raised and this indicates the list of displayed devices
        /// that were added (and caused the event to be raised).
        /// </summary>
        public IList<Guid> DisplayedDevicesAdded { get; private set; }

        /// <summary>
        /// A monitor event was raised and this indicates the list of displayed devices
        /// that were removed (and caused the event to be raised).
        /// </summary>
        public IList<Guid> DisplayedDevicesRemoved { get; private set; }
    }
}
