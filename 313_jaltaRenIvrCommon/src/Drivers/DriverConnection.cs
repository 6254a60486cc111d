/*
 * Event arguments for a driver whose connection moves from one eConnectionStatus to another. They
 * sit on a shared base that carries only the driver's ID. Both statuses are plain settable
 * properties, so the two recovery checks judge whatever pair the raiser filled in. The affected
 * device IDs travel in a list that starts empty.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace jaltaRen.Ivr.Common.Drivers
{
    public abstract class GlobalDriverEventArgs : EventArgs
    {
        #region Properties

        [System.Runtime.Serialization.DataMember]
        public string DriverID
        {
            get;
            set;
        }

        #endregion
    }

    public class DriverConnectionChangedArgs : GlobalDriverEventArgs
    {
        public DriverConnectionChangedArgs()
        {
            // Starts as an empty list so a handler can enumerate or add devices without a null
            // check, though the public setter can still replace it.
            Devices = new List<jaltaRen.IQInterfaces.IDeviceID>();
        }

        [System.Runtime.Serialization.DataMember]
        public string IPAddress
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public eConnectionStatus PreviousStatus
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public eConnectionStatus NewStatus
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public List<jaltaRen.IQInterfaces.IDeviceID> Devices
        {
            get;
            set;
        }

        /// <summary>
        /// True only when the status moves into RECOVERING from CONNECTED or from DISCONNECTED.
        /// RECOVERING to RECOVERING, or any other previous status, gives false.
        /// </summary>
        public bool HasEnteredRecovery()
        {
            return
                ((this.PreviousStatus == eConnectionStatus.CONNECTED) && (this.NewStatus == eConnectionStatus.RECOVERING)) ||
                ((this.PreviousStatus == eConnectionStatus.DISCONNECTED) && (this.NewStatus == eConnectionStatus.RECOVERING))
                ;
        }

        /// <summary>
        /// True only for RECOVERING to CONNECTED, so a direct DISCONNECTED to CONNECTED change is
        /// not reported as a recovery.
        /// </summary>
        public bool HasRecovered()
        {
            return (
                ((this.PreviousStatus == eConnectionStatus.RECOVERING) && (this.NewStatus == eConnectionStatus.CONNECTED))
                );
        }

        /// <summary>
        /// Returns string representation of this object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Builds "DriverId: <id> (<ip>) [NewState: <new>, PreviousStatus: <old>]". A null ID
            // or address appends nothing and leaves the surrounding text in place.
            StringBuilder ret = new StringBuilder();

            ret.Append("DriverId: ").Append(this.DriverID).Append(" (");

            ret.Append(this.IPAddress).Append(") [NewState: ").Append(this.NewStatus);

            ret.Append(", PreviousStatus: ").Append(this.PreviousStatus).Append("]");

            return ret.ToString();
        }
    }
}
