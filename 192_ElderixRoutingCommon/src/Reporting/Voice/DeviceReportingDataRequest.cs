/*
 * Reporting record for a call on a device, holding direction, duration, DTMF, routing outcome,
 * hunt group, workflow and caller details. Many members pair a current name with an older one.
 * DtmfOld, DeviceID, WorkflowName and the IsRouted family each check the paired value in their
 * getter and copy it into a private field, so reading a property can change state. HuntGroupNodeId
 * is a second name for the inherited NodeId. The parameterless constructor uses device ID "0" and
 * node -1.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.Routing.Common.Reporting.Voice
{
    [DataContract( Namespace = "http://www.jaltaren.com/ivr" ), Serializable]
    [KnownType( typeof( ReportingRequestBase ) )]
    [KnownType( typeof( DeviceReportingDataRequest ) )]
    public class DeviceReportingDataRequest : RouterReportingRequestBase
    {
        public DeviceReportingDataRequest( DateTime dateTime, string globalContactID, string deviceID, int nodeId )
            : base( dateTime, globalContactID, nodeId )
        {
            DeviceID = deviceID;
        }

        public DeviceReportingDataRequest( string globalContactID, string deviceID )
            : this( DateTime.Now, globalContactID, deviceID, -1 )
        {
        }

        public DeviceReportingDataRequest( string deviceID )
            : this( DateTime.Now, string.Empty, deviceID, -1 )
        {
        }

        public DeviceReportingDataRequest( DateTime dateTime, string deviceID )
            : this( dateTime, string.Empty, deviceID, -1 )
        {
            
        }

        public DeviceReportingDataRequest()
            : this( DateTime.Now, string.Empty, "0", -1 )
        {
        }

        [DataMember(Order = 0)]
        public bool IsInBound { get; set; }

        [DataMember(Order = 0)]
        public TimeSpan Duration { get; set; }
        
        [DataMember(Order = 0)]
        public int Dtmf { get; set; }

        /// <summary>
        /// -1 marks that no value has come through the DTMF alias.
        /// </summary>
        private int mDtmfOld = -1;

        [DataMember(Name="DTMF", Order = 0)]
        public int DtmfOld
        {
            get
            {
                // Example: set DtmfOld to 3, then Dtmf to 7; reading DtmfOld copies 3 back into
                // Dtmf and returns 3.
                if ( mDtmfOld != -1 )
                {
                    Dtmf = mDtmfOld;
                }

                return Dtmf;
            }
            set
            {
                Dtmf = mDtmfOld = value;
            }
        }

        private bool mIsRouted = false;

        [DataMember(Order = 0)]
        public bool IsRouted 
        {
            get
            {
                // Latches: once IsCallTransferred is true at a read, mIsRouted stays true even if
                // the transfer flag is later cleared, until the setter writes false; a false set
                // while IsCallTransferred is true is undone on the next read.
                if ( IsCallTransferred && mIsRouted == false )
                {
                    mIsRouted = IsCallTransferred;
                }

                return mIsRouted;
            }
            set { mIsRouted = value; }
        }

        private bool mIsFailedRoute = false;

        [DataMember(Order = 0)]
        public bool IsFailedRoute 
        {
            get
            {
                // Same latch as IsRouted, driven by IsFailedTransfer.
                if ( IsFailedTransfer && mIsFailedRoute == false )
                {
                    mIsFailedRoute = IsFailedTransfer;
                }

                return mIsFailedRoute;
            }
            set { mIsFailedRoute = value; }
        }

        private bool mIsAbandoned = false;

        [DataMember(Order = 0)]
        public bool IsAbandoned 
        {
            get
            {
                // Same latch, driven by IsAbandonedCall.
                if ( IsAbandonedCall && mIsAbandoned == false )
                {
                    mIsAbandoned = IsAbandonedCall;
                }

                return mIsAbandoned;
            }
            set { mIsAbandoned = value; }
        }

        private string mDeviceID = string.Empty;

        [DataMember(Order = 0)]
        public string DeviceID
        { 
            get
            {
                // A non-empty PortDN replaces the device ID given to the constructor.
                if ( !string.IsNullOrEmpty( PortDN ) )
                {
                    mDeviceID = PortDN;
                }

                return mDeviceID;
            }
            private set { mDeviceID = value; }
        }

        /// <summary>
        /// Nothing in this class assigns it, so outside deserialization it is null and DeviceID
        /// keeps its constructor value.
        /// </summary>
        [DataMember(Order = 0)]
        public string PortDN { get; private set; }

        [DataMember(Order = 0)]
        public bool IsOffered { get; set; }

        [DataMember(Order = 0)]
        public string HuntGroupDN { get; set; }

        /// <summary>
        /// Reads and writes NodeId; since base-class members are deserialized before derived ones,
        /// an incoming HuntGroupNodeId value overwrites NodeId.
        /// </summary>
        [DataMember(Order = 0)]
        public int HuntGroupNodeId { get { return NodeId; } private set { NodeId = value; } }

        [DataMember(Order = 0)]
        public string CallflowName { get; set; }

        private string mWorkflowName = string.Empty;

        [DataMember(Order = 0)]
        public string WorkflowName { get { if ( !string.IsNullOrEmpty( CallflowName ) ) { mWorkflowName = CallflowName; } return mWorkflowName; } set { mWorkflowName = value; } }

        /// <summary>
        /// Order 1 places these two members after all Order 0 members of this class in the
        /// serialized data.
        /// </summary>
        [DataMember(Order = 1)]
        public string Destination { get; set; }

        [DataMember(Order = 1)]
        public Guid EndPointPkey { get; set; }

        [DataMember(Order = 0)]
        public bool IsCallTransferred { get; set; }

        [DataMember(Order = 0)]
        public bool IsFailedTransfer { get; set; }

        [DataMember(Order = 0)]
        public bool IsAbandonedCall { get; set; }

        [DataMember(Order = 0)]
        public string ANI { get; set; }

        [DataMember(Order = 0)]
        public string MiTAIGlobalCallID { get; set; }

        public override string ToDataFiling()
        {
            return string.Empty;
        }
    }// class DeviceReportingDataRequest
}// namespace global::Elderix.Routing.Common.Reporting.Voice
