/*
 * Data contracts that carry reporting records for calls, ports, conditions and callback agents and
 * queues through DataContract serialization. The abstract base stamps each record with a node id
 * and with a date key, a time key and a UTC timestamp, all taken from one DateTime. The telephony
 * base adds the global call id. The concrete requests only add flat properties, pass ToString to
 * Helper.VWMReportingProperties and return an empty string from ToDataFiling. Shorter constructors
 * chain to the fullest one with DateTime.Now and node id -1, so every path runs the same time-key
 * computation.
 */
using Elderix.Routing.Common.Reporting;
using System;
using System.Runtime.Serialization;

using jaltaRen.Framework.Common.ExtensionMethods;


namespace jaltaRen.Ivr.Common.DataContracts
{
    /// <summary>
    /// DataContractSerializer does not run constructors when it rebuilds an instance, so a
    /// deserialized record gets DateKey, TimeKey and DateTimeUTC from the payload rather than from
    /// DateTime.Now.
    /// </summary>
    [KnownType(typeof(VWMReportingRequestBase))]
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [Serializable]
    public abstract class VWMReportingRequestBase
    {
        /// <summary>
        /// Stamps the record with the current local time and node id -1.
        /// </summary>
        public VWMReportingRequestBase()
            : this(DateTime.Now, -1)
        {
        }

        /// <summary>
        /// The keys are computed from datetime as passed, before any UTC conversion, and only
        /// DateTimeUTC holds the converted value; SetDateTime repeats these same steps and must
        /// stay in step with this constructor.
        /// </summary>
        public VWMReportingRequestBase(DateTime datetime, int nodeId)
        {
            this.DateKey = ExtensionMethods.DimDateKey(datetime);
            this.TimeKey = ExtensionMethods.DimTimeKey(datetime);
            // ToUniversalTime leaves a Utc-kind value unchanged and treats Local or Unspecified
            // values as local time before converting.
            this.DateTimeUTC = datetime.ToUniversalTime();
            this.NodeId = nodeId;
        }

        [DataMember]
        public int NodeId { get; set; }

        [DataMember]
        public int DateKey { get; private set; }

        [DataMember]
        public int TimeKey { get; private set; }

        [DataMember]
        public DateTime DateTimeUTC { get; set; }


        /// <summary>
        /// Restamps an existing record with a new time and leaves NodeId as it was; all three time
        /// fields are recomputed together so they stay consistent.
        /// </summary>
        public void SetDateTime(DateTime datetime)
        {
            this.DateKey = ExtensionMethods.DimDateKey(datetime);
            this.TimeKey = ExtensionMethods.DimTimeKey(datetime);
            this.DateTimeUTC = datetime.ToUniversalTime();
        }

        /// <summary>
        /// Each concrete type in this file returns string.Empty.
        /// </summary>
        public abstract string ToDataFiling();
    }


    /// <summary>
    /// Adds the global call id to the base record; every concrete request below derives from this
    /// class.
    /// </summary>
    [KnownType(typeof(VWMTelephonyReportingRequestBase))]
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [Serializable]
    public abstract class VWMTelephonyReportingRequestBase : VWMReportingRequestBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public VWMTelephonyReportingRequestBase()
            : this(new MiTAICallId())
        {
        }

        /// <summary>
        /// Uses the current time and node id -1 with the given call id.
        /// </summary>
        public VWMTelephonyReportingRequestBase(MiTAICallId globalCallId)
            : this(DateTime.Now, globalCallId, -1)
        {
        }

        /// <summary>
        /// The parameter order is date, call id, node; the base receives the date and node, and the
        /// call id is stored afterwards.
        /// </summary>
        public VWMTelephonyReportingRequestBase(DateTime dateTime, MiTAICallId globalCallId, int nodeId)
            : base(dateTime, nodeId)
        {
            this.GlobalCallID = globalCallId;
        }

        [DataMember]
        public MiTAICallId GlobalCallID { get; set; }
    }

    /// <summary>
    /// Reporting record for a callback agent event: agent and device ids and DNs, the device node,
    /// outcome flags and handling time.
    /// </summary>
    [KnownType(typeof(VWMReportingRequestBase))]
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [KnownType(typeof(CallbackAgentEventReportingDataRequest))]
    [Serializable]
    public class CallbackAgentEventReportingDataRequest : VWMTelephonyReportingRequestBase
    {
        public CallbackAgentEventReportingDataRequest(DateTime dateTime, MiTAICallId globalCallId, int nodeId)
            : base(dateTime, globalCallId, nodeId)
        {
        }

        public CallbackAgentEventReportingDataRequest(MiTAICallId globalCallId)
            : this(DateTime.Now, globalCallId, -1)
        {
        }

        /// <summary>
        /// Goes through the call-id constructor, which then supplies DateTime.Now and node id -1.
        /// </summary>
        public CallbackAgentEventReportingDataRequest()
            : this(new MiTAICallId())
        {
        }

        [DataMember]
        public Guid AgentRefId { get; set; }

        [DataMember]
        public string AgentDN{ get; set; }

        [DataMember]
        public Guid DeviceRefId { get; set; }

        [DataMember]
        public string DeviceDN { get; set; }
        
        /// <summary>
        /// Serialized separately from the inherited NodeId; nothing in this class links the two
        /// values.
        /// </summary>
        [DataMember]
        public int DeviceNodeId { get; set; }

        [DataMember]
        public bool Requeued { get; set; }

        [DataMember]
        public bool Rejected { get; set; }

        [DataMember]
        public bool Offerred { get; set; }

        [DataMember]
        public TimeSpan HandlingTime { get; set; }

        [DataMember]
        public bool Handled { get; set; }

        /// <summary>
        /// Formatting is handed to Helper.VWMReportingProperties, the same call every concrete
        /// request here uses.
        /// </summary>
        public override string ToString()
        {
            return Helper.VWMReportingProperties(this);
        }

        /// <summary>
        /// Returns an empty string, like the other request types in this file.
        /// </summary>
        public override string ToDataFiling()
        {
            return string.Empty;
        }

    }


    /// <summary>
    /// Reporting record for a callback queue event, with the queue id and DN and outcome flags;
    /// these flags are set independently, unlike the termination flags of
    /// ConditionReportingDataRequest.
    /// </summary>
    [KnownType(typeof(VWMReportingRequestBase))]
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [KnownType(typeof(CallbackQueueReportingDataRequest))]
    [Serializable]
    public class CallbackQueueReportingDataRequest : VWMTelephonyReportingRequestBase
    {
        public CallbackQueueReportingDataRequest(DateTime dateTime, MiTAICallId globalCallId, int nodeId)
            : base(dateTime, globalCallId, nodeId)
        {
        }

        public CallbackQueueReportingDataRequest(MiTAICallId globalCallId)
            : this(DateTime.Now, globalCallId, -1)
        {
        }

        public CallbackQueueReportingDataRequest()
            : this(DateTime.Now, new MiTAICallId(), -1)
        {
        }

        /// <summary>
        /// Lets a caller give the event time while taking a default call id and node id -1.
        /// </summary>
        public CallbackQueueReportingDataRequest(DateTime datetime)
            : this(datetime, new MiTAICallId(), -1)
        { }


        [DataMember]
        public Guid QueueRefId { get; set; }

        [DataMember]
        public string QueueDN { get; set; }

        [DataMember]
        public bool Answered { get; set; }

        [DataMember]
        public bool Abandoned { get; set; }

        [DataMember]
        public bool Requeued { get; set; }

        [DataMember]
        public bool Rejected { get; set; }

        [DataMember]
        public bool Offered { get; set; }

        [DataMember]
        public bool MaxRetriesExceeded { get; set; }

        public override string ToString()
        {
            return Helper.VWMReportingProperties(this);
        }

        public override string ToDataFiling()
        {
            return string.Empty;
        }

    }

    /// <summary>
    /// Reporting record for one condition activity in a callflow: the condition and branch names,
    /// timing, repeat count and how the condition ended. IsDirty has no DataMember, so it is not
    /// serialized and reads false on a deserialized copy.
    /// </summary>
    [KnownType(typeof(VWMReportingRequestBase))]
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [KnownType(typeof(ConditionReportingDataRequest))]
    [Serializable]
    public class ConditionReportingDataRequest : VWMTelephonyReportingRequestBase
    {
        /// <summary>
        /// Backing fields for the termination properties; each setter writes its own field first
        /// and then clears the other two through their properties.
        /// </summary>
        private bool m_isTerminatedByUser = false;
        private bool m_isTerminatedByTransfer = false;
        private bool m_isTerminatedByCallflow = false;

        /// <summary>
        /// Here the node id comes before the call id, the reverse of the other requests; it is
        /// reordered for the base call.
        /// </summary>
        public ConditionReportingDataRequest(DateTime dateTime, int nodeID, MiTAICallId globalCAllID)
            : base(dateTime, globalCAllID, nodeID)
        {
        }

        /// <summary>
        /// Unlike the other defaults, this builds the call id from three "0" strings instead of the
        /// parameterless MiTAICallId constructor.
        /// </summary>
        public ConditionReportingDataRequest()
            : this(DateTime.Now, -1, new MiTAICallId("0", "0", "0"))
        {
        }

        [DataMember]
        public string ConditionActivityFriendlyName { get; set; }
        [DataMember]
        public string ConditionActivitySystemName { get; set; }
        [DataMember]
        public string BranchFriendlyName { get; set; }
        [DataMember]
        public string BranchSystemName { get; set; }
        [DataMember]
        public string BranchResult { get; set; }

        /// <summary>
        /// The elapsed time of execution of the condition
        /// </summary>
        [DataMember]
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// The datetime when the condition was entered into
        /// </summary>
        [DataMember]
        public DateTime StartConditionDateTime { get; set; }
        [DataMember]
        public Guid CallflowRefId { get; set; }
        [DataMember]
        public string CallflowName { get; set; }
        [DataMember]
        public string SubroutineName { get; set; }
        [DataMember]
        public int RepeatCount { get; set; }

        /// <summary>
        /// Flag to indicate if the condition has been finalised or it still needs collection statistic added to it.
        /// This relates to condition such as GetDigits that can be called multiple times before it finally reports to customer reporting.
        /// The IsDirty flag indicates wether it has been called or not so we according increment its ceollection statistics.
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// Setting true clears the other two flags, while setting false clears only this one.
        /// Example: with IsTerminatedByTransfer true, setting IsTerminatedByUser to true leaves
        /// User true and Transfer false; setting User back to false then leaves all three false.
        /// </summary>
        [DataMember]
        public bool IsTerminatedByUser
        {
            get { return m_isTerminatedByUser; }
            set
            {
                m_isTerminatedByUser = value;
                if (value == true)
                {
                    // The nested setters receive false, so they clear nothing further and the
                    // setters cannot call each other in a loop.
                    this.IsTerminatedByCallflow = !value;
                    this.IsTerminatedByTransfer = !value;
                }
            }
        }

        /// <summary>
        /// Because only a true value clears the others, deserializing a payload with one flag true
        /// restores that same state whatever order the three members are set in.
        /// </summary>
        [DataMember]
        public bool IsTerminatedByTransfer
        {
            get { return m_isTerminatedByTransfer; }
            set
            {
                m_isTerminatedByTransfer = value;
                if (value == true)
                {
                    this.IsTerminatedByCallflow = !value;
                    this.IsTerminatedByUser = !value;
                }
            }
        }

        /// <summary>
        /// Follows the same rule: after any setter call, at most one of the three flags is true.
        /// </summary>
        [DataMember]
        public bool IsTerminatedByCallflow
        {
            get { return m_isTerminatedByCallflow; }
            set
            {
                m_isTerminatedByCallflow = value;
                if (value == true)
                {
                    this.IsTerminatedByTransfer = !value;
                    this.IsTerminatedByUser = !value;
                }
            }
        }


        /// <summary>
        /// Builds a dotted name that tells branches apart across callflows and subroutines.
        /// Example: CallflowName "Main" and BranchSystemName "B1" give "Main.B1"; with
        /// SubroutineName "Sub" the result is "Main.Sub.B1". A null or empty subroutine gives the
        /// two-part form, and a null callflow or branch name formats as empty text.
        /// </summary>
        public string ToUniqueBranchSystemName()
        {
            if (string.IsNullOrEmpty(this.SubroutineName))
            {
                return string.Format("{0}.{1}", this.CallflowName, this.BranchSystemName);
            }
            else
            {
                return string.Format("{0}.{1}.{2}", CallflowName, this.SubroutineName, this.BranchSystemName);
            }
        }

        public override string ToString()
        {
            return Helper.VWMReportingProperties(this);
        }

        public override string ToDataFiling()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Reporting record for one call on a port: direction, duration, DTMF count, transfer and
    /// abandonment flags, the hunt group and the callflow. PortDN is fixed at construction.
    /// </summary>
    [KnownType(typeof(VWMReportingRequestBase))]
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [KnownType(typeof(PortReportingDataRequest))]
    [Serializable]
    public class PortReportingDataRequest : VWMTelephonyReportingRequestBase
    {
        public PortReportingDataRequest(DateTime dateTime, MiTAICallId globalCallId, string portDN, int nodeId)
            : base(dateTime, globalCallId, nodeId)
        {
            this.PortDN = portDN;
        }

        public PortReportingDataRequest(MiTAICallId globalCallId, string portDN)
            : this(DateTime.Now, globalCallId, portDN, -1)
        {
        }

        /// <summary>
        /// For when only the port DN is known: the current time, a default call id and node id -1.
        /// </summary>
        public PortReportingDataRequest(string portDN)
            : this(DateTime.Now, new MiTAICallId(), portDN, -1)
        {
        }

        public PortReportingDataRequest(DateTime dateTime, string portDN)
            : this(dateTime, new MiTAICallId(), portDN, -1)
        { }

        /// <summary>
        /// The default port DN is the string "0".
        /// </summary>
        public PortReportingDataRequest()
            : this(DateTime.Now, new MiTAICallId(), "0", -1)
        {
        }

        [DataMember]
        public bool IsAbandonedCall { get; set; }

        [DataMember]
        public bool IsInBound { get; set; }

        [DataMember]
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// The total number of DTMF recognized on a per-call basis.
        /// </summary>
        [DataMember]
        public int DTMF { get; set; }

        [DataMember]
        public bool IsCallTransferred { get; set; }

        [DataMember]
        public bool IsFailedTransfer { get; set; }


        /// <summary>
        /// The private setter means it is assigned only by the constructor and by deserialization.
        /// </summary>
        [DataMember]
        public string PortDN { get; private set; }


        [DataMember]
        public bool IsOffered { get; set; }

        [DataMember]
        public string HuntGroupDN { get; set; }

        /// <summary>
        /// Reads and writes the inherited NodeId, so the same value appears twice in the serialized
        /// data. On deserialization, whichever of the two members is set last decides the value.
        /// </summary>
        [DataMember]
        public int HuntGroupNodeId
        {
            get { return this.NodeId; }
            private set { this.NodeId = value; }
        }

        [DataMember]
        public string CallflowName { get; set; }


        public override string ToString()
        {
            return Helper.VWMReportingProperties(this);
        }

        public override string ToDataFiling()
        {
            return string.Empty;
        }
    }





}
