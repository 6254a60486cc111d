/*
 * Wraps an optional Device and exposes its ID and primary key for a call event.
 */
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// Holds all the state information a device can be in.
    /// </summary>
    public class CallEventDevice
    {
        #region Properties

        /// <summary>
        /// Returns an empty string rather than null when no BaseDevice is set.
        /// </summary>
        public virtual string Id
        {
            get
            {
                return BaseDevice == null ? string.Empty : BaseDevice.ID;
            }
        }

        public virtual Guid UniqueId
        {
            get
            {
                // Without a BaseDevice the key is Guid.Empty, which callers can test for instead
                // of null.
                if (BaseDevice == null)
                {
                    return Guid.Empty;
                }
                return BaseDevice.PKey;
            }
        }

        public Device BaseDevice { get; set; }
        #endregion

        #region Variables

        protected LinkedList<ConvMetadata> activeCalls = new LinkedList<ConvMetadata>();

        #endregion
    }
}
