using System;
using System.Runtime.Serialization;
namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Defines event arguments that are reported for ScreenPop events.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.contactcenter.example/ivr")]
    public class ScreenPopEventArgs : EventArgs
    {
        /// <summary>
        /// Gets/sets the port associated with this event.
        /// </summary>
        [DataMember]
        public String PortDN { get; set; }

        /// <summary>
        /// Gets/sets the call initiated at.
        /// </summary>
        [DataMember]
        public DateTime CallInitiatedAt { get; set; }

        /// <summary>
        /// Gets/sets the node ID.
        /// </summary>
        [DataMember]
        public int NodeID { get; set; }

        /// <summary>
        /// Gets/sets the call id.
        /// </summary>
        [DataMember]
        public long CallId { get; set; }

        /// <summary>
        /// Gets/sets the global call id.
        /// </summary>
        [DataMember]
        public String GlobalCallID { get; set; }

        /// <summary>
        /// Gets the Property Name.
        /// </summary>
        [DataMember]
        public string PropertyName { get; set; }
        
        /// <summary>
        /// Gets the Value Data.
        /// </summary>
        [DataMember]
        public string ValueData { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ScreenPopEventArgs()
            : this(string.Empty, 0, 0, string.Empty, DateTime.UtcNow, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="portDN">Port DN.</param>
        /// <param name="nodeID">Node ID.</param>
        /// <param name="callID">Call ID.</param>
        /// <param name="globalCallID">GlobalCall Id.</param>
        /// <param name="callInitiatedAt">Call Initiated Time.</param>
        /// <param name="propertyName">Property Name.</param>
        /// <param name="valueData">Value Data.</param>
        public ScreenPopEventArgs(String portDN, int nodeID, long callID, 
            string globalCallID, DateTime callInitiatedAt, string propertyName, string valueData)
        {
            // NodeID is assigned twice with the same value; dropping either assignment changes
            // nothing.
            this.PortDN = portDN;
            this.NodeID = nodeID;
            this.CallId = callID;
            this.CallInitiatedAt = callInitiatedAt;
            this.NodeID = nodeID;
            this.PropertyName = propertyName;
            this.ValueData = valueData;
            this.GlobalCallID = globalCallID;
        }
    }
}
