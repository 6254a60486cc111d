using System;
using jaltaRen.Ivr.Common.DataContracts;
using System.Runtime.Serialization;
namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Defines event arguments that are reported for port data events.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.contactcenter.example/ivr")]
    public class PortDataEventArgs : EventArgs
    {
        /// <summary>
        /// Gets/sets the DN.
        /// </summary>
        [DataMember]
        public string DN { get; set; }

        /// <summary>
        /// Gets/sets the call info.
        /// </summary>
        [DataMember]
        public CallInfo CallInfo { get; set; }

        /// <summary>
        /// Gets/sets the phone state.
        /// </summary>
        [DataMember]
        public ePrimeLineState PhoneState { get; set; }

        /// <summary>
        /// Gets/sets the phone display.
        /// </summary>
        [DataMember]
        public String PhoneDisplay { get; set; }

        /// <summary>
        /// Gets/sets the node ID.
        /// </summary>
        [DataMember]
        public int NodeID { get; set; }

        /// <summary>
        /// Gets/sets the DTMF digits received by the port.
        /// </summary>
        [DataMember]
        public string DTMF { get; set; }

        ///<summary>
        ///New Member to track Epoch time in Driver
        ///</summary>
        [DataMember]
        public DateTime DateTimeUTC { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PortDataEventArgs()
          : this(String.Empty, String.Empty, ePrimeLineState.UNKNOWN, null, -1, DateTime.UtcNow)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dn">DN associated with event.</param>
        /// <param name="phoneDisplay">Phone display.</param>
        /// <param name="phoneState">Phone state</param>
        /// <param name="callInfo">Call info.</param>
        /// <param name="nodeID">Node ID.</param>
        /// <param name="datetimeUTC">Event Time Stamp (GMT 0).</param>
        public PortDataEventArgs(String dn, String phoneDisplay, ePrimeLineState phoneState, CallInfo callInfo, int nodeID, DateTime datetimeUTC)
        {
            this.DN = dn;
            this.PhoneDisplay = phoneDisplay;
            this.PhoneState = phoneState;
            this.CallInfo = callInfo;
            this.NodeID = nodeID;
            this.DateTimeUTC = datetimeUTC;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Phone state, display and DTMF are left out; a null CallInfo prints as empty
            // brackets.
            return string.Format("Device:[{0}] NodeID:[{1}] CallInfo Details:[{2}]",
                DN, NodeID, CallInfo);
        }
    }
}
