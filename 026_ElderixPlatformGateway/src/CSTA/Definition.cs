using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlRootAttribute("CDRTimePeriod")]
    [XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class CDRTimePeriod : EntityBase<CDRTimePeriod>
    {

        [XmlElementAttribute(ElementName="beginningOfCDR")]
        public string BeginningOfCDR { get; set; }

        [XmlElementAttribute(ElementName="endOfCDR")]
        public string EndOfCDR { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SendStoredCDRResponse : EntityBase<SendStoredCDRResponse>
    {
        public SendStoredCDRResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class StartCDRTransmission : EntityBase<StartCDRTransmission>
    {
        public StartCDRTransmission()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="transferMode")]
        public CDRTransferMode TransferMode { get; set; }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class StartCDRTransmissionResponse : EntityBase<StartCDRTransmissionResponse>
    {
        public StartCDRTransmissionResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="cdrCrossRefID")]
        public string CdrCrossRefID { get; set; }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class StopCDRTransmission : EntityBase<StopCDRTransmission>
    {
        private CDRTermReason? _cdrTermReason;

        public StopCDRTransmission()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="cdrTermReason")]
        public CDRTermReason CdrTermReason
        {
            get
            {
                if ((this._cdrTermReason.HasValue == true))
                {
                    return this._cdrTermReason.Value;
                }
                else
                {
                    return CDRTermReason.endOfDataDetected;
                }
            }
            set
            {
                this._cdrTermReason = value;
            }
        }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="cdrTermReasonSpecified")]
        public bool CdrTermReasonSpecified
        {
            get
            {
                return this._cdrTermReason.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._cdrTermReason = null;
                }
            }
        }

        [XmlElementAttribute(ElementName="cdrCrossRefID")]
        public string CdrCrossRefID { get; set; }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class StopCDRTransmissionResponse : EntityBase<StopCDRTransmissionResponse>
    {
        public StopCDRTransmissionResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class GetLocationInformation : EntityBase<GetLocationInformation>
    {
        public GetLocationInformation()
        {
            this.Extensions = new CSTACommonArguments();
            this.Device = new DeviceID();
        }

        [XmlElementAttribute(ElementName="device")]
        public DeviceID Device { get; set; }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class GetLocationInformationResponse : EntityBase<GetLocationInformationResponse>
    {
        public GetLocationInformationResponse()
        {
            this.Extensions = new CSTACommonArguments();
            this.LocationInfo = new LocationInfo();
        }

        [XmlElementAttribute(ElementName="locationInfo")]
        public LocationInfo LocationInfo { get; set; }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SetLocationInformation : EntityBase<SetLocationInformation>
    {
        private ReplaceMode? _replaceMode;

        public SetLocationInformation()
        {
            this.Extensions = new CSTACommonArguments();
            this.LocationInfo = new LocationInfo();
            this.Device = new DeviceID();
        }

        [XmlElementAttribute(ElementName="device")]
        public DeviceID Device { get; set; }

        [XmlElementAttribute(ElementName="locationInfo")]
        public LocationInfo LocationInfo { get; set; }

        [XmlElementAttribute(ElementName="replaceMode")]
        public ReplaceMode ReplaceMode
        {
            get
            {
                if ((this._replaceMode.HasValue == true))
                {
                    return this._replaceMode.Value;
                }
                else
                {
                    return ReplaceMode.replaceAll;
                }
            }
            set
            {
                this._replaceMode = value;
            }
        }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="replaceModeSpecified")]
        public bool ReplaceModeSpecified
        {
            get
            {
                return this._replaceMode.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._replaceMode = null;
                }
            }
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SetLocationInformationResponse : EntityBase<SetLocationInformationResponse>
    {
        public SetLocationInformationResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class LocationTrackingSessionResumed : EntityBase<LocationTrackingSessionResumed>
    {
        private LocReason? _locReason;

        public LocationTrackingSessionResumed()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="locCrossRefId")]
        public string LocCrossRefId { get; set; }

        [XmlElementAttribute(ElementName="locReason")]
        public LocReason LocReason
        {
            get
            {
                if ((this._locReason.HasValue == true))
                {
                    return this._locReason.Value;
                }
                else
                {
                    return LocReason.connectionToDeviceOrNetworkRestored;
                }
            }
            set
            {
                this._locReason = value;
            }
        }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="locReasonSpecified")]
        public bool LocReasonSpecified
        {
            get
            {
                return this._locReason.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._locReason = null;
                }
            }
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class LocationTrackingSessionResumedResponse : EntityBase<LocationTrackingSessionResumedResponse>
    {
        public LocationTrackingSessionResumedResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class LocationTrackingSessionSuspended : EntityBase<LocationTrackingSessionSuspended>
    {
        private LocReason? _locReason;

        public LocationTrackingSessionSuspended()
        {
            this.LocationInfoList = new List<LocationInfo>();
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="locCrossRefId")]
        public string LocCrossRefId { get; set; }

        [XmlArrayItemAttribute("locationInfoEntry", IsNullable=false)]
        [XmlArrayAttribute(ElementName="locationInfoList")]
        public List<LocationInfo> LocationInfoList { get; set; }

        [XmlElementAttribute(ElementName="locReason")]
        public LocReason LocReason
        {
            get
            {
                if ((this._locReason.HasValue == true))
                {
                    return this._locReason.Value;
                }
                else
                {
                    return LocReason.connectionToDeviceOrNetworkRestored;
                }
            }
            set
            {
                this._locReason = value;
            }
        }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="locReasonSpecified")]
        public bool LocReasonSpecified
        {
            get
            {
                return this._locReason.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._locReason = null;
                }
            }
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class LocationTrackingSessionSuspendedResponse : EntityBase<LocationTrackingSessionSuspendedResponse>
    {
        public LocationTrackingSessionSuspendedResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class ResumeLocationTrackingSession : EntityBase<ResumeLocationTrackingSession>
    {
        public ResumeLocationTrackingSession()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="locCrossRefId")]
        public string LocCrossRefId { get; set; }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class ResumeLocationTrackingSessionResponse : EntityBase<ResumeLocationTrackingSessionResponse>
    {
        public ResumeLocationTrackingSessionResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class LocationInformationReport : EntityBase<LocationInformationReport>
    {
        public LocationInformationReport()
        {
            this.Extensions = new CSTACommonArguments();
            this.LocationInfoList = new List<LocationInfo>();
            this.Device = new DeviceID();
        }

        [XmlElementAttribute(ElementName="locCrossRefId")]
        public string LocCrossRefId { get; set; }

        [XmlElementAttribute(ElementName="device")]
        public DeviceID Device { get; set; }

        [XmlArrayItemAttribute("locationInfoEntry", IsNullable=false)]
        [XmlArrayAttribute(ElementName="locationInfoList")]
        public List<LocationInfo> LocationInfoList { get; set; }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class LocationInformationReportResponse : EntityBase<LocationInformationReportResponse>
    {
        public LocationInformationReportResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class StartLocationTrackingSession : EntityBase<StartLocationTrackingSession>
    {
        private CollectionType? _collectionType;

        private ReportingType? _reportingType;

        public StartLocationTrackingSession()
        {
            this.Extensions = new CSTACommonArguments();
            this.CollectionFilter = new CollectionFilter();
            this.LocDevice = new DeviceID();
        }

        [XmlElementAttribute(ElementName="locDevice")]
        public DeviceID LocDevice { get; set; }

        [XmlElementAttribute(DataType="integer", ElementName="collectionInterval")]
        public string CollectionInterval { get; set; }

        [XmlElementAttribute(DataType="integer", ElementName="maxCollections")]
        public string MaxCollections { get; set; }

        [XmlElementAttribute(ElementName="collectionType")]
        public CollectionType CollectionType
        {
            get
            {
                if ((this._collectionType.HasValue == true))
                {
                    return this._collectionType.Value;
                }
                else
                {
                    return CollectionType.periodic;
                }
            }
            set
            {
                this._collectionType = value;
            }
        }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="collectionTypeSpecified")]
        public bool CollectionTypeSpecified
        {
            get
            {
                return this._collectionType.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._collectionType = null;
                }
            }
        }

        [XmlElementAttribute(ElementName="collectionFilter")]
        public CollectionFilter CollectionFilter { get; set; }

        [XmlElementAttribute(DataType="integer", ElementName="reportingInterval")]
        public string ReportingInterval { get; set; }

        [XmlElementAttribute(DataType="integer", ElementName="reportingCount")]
        public string ReportingCount { get; set; }

        [XmlElementAttribute(ElementName="reportingType")]
        public ReportingType ReportingType
        {
            get
            {
                if ((this._reportingType.HasValue == true))
                {
                    return this._reportingType.Value;
                }
                else
                {
                    return ReportingType.immediate;
                }
            }
            set
            {
                this._reportingType = value;
            }
        }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="reportingTypeSpecified")]
        public bool ReportingTypeSpecified
        {
            get
            {
                return this._reportingType.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._reportingType = null;
                }
            }
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute("CollectionFilter")]
    public class CollectionFilter : EntityBase<CollectionFilter>
    {

        [XmlElementAttribute(DataType="integer", ElementName="horizontalMovement")]
        public string HorizontalMovement { get; set; }

        [XmlElementAttribute(DataType="integer", ElementName="verticalMovement")]
        public string VerticalMovement { get; set; }

        [XmlElementAttribute("civicAddressChange", ElementName="civicAddressChange")]
        public List<string> CivicAddressChange { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class StartLocationTrackingSessionResponse : EntityBase<StartLocationTrackingSessionResponse>
    {
        public StartLocationTrackingSessionResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="locCrossRefId")]
        public string LocCrossRefId { get; set; }

        [XmlElementAttribute(ElementName="pidfProfile")]
        public PidfProfile PidfProfile { get; set; }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class StopLocationTrackingSession : EntityBase<StopLocationTrackingSession>
    {
        private EventCause? _reason;

        public StopLocationTrackingSession()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="locCrossRefId")]
        public string LocCrossRefId { get; set; }

        [XmlElementAttribute(ElementName="reason")]
        public EventCause Reason
        {
            get
            {
                if ((this._reason.HasValue == true))
                {
                    return this._reason.Value;
                }
                else
                {
                    return EventCause.aCDBusy;
                }
            }
            set
            {
                this._reason = value;
            }
        }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="reasonSpecified")]
        public bool ReasonSpecified
        {
            get
            {
                return this._reason.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._reason = null;
                }
            }
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class StopLocationTrackingSessionResponse : EntityBase<StopLocationTrackingSessionResponse>
    {
        public StopLocationTrackingSessionResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SuspendLocationTrackingSession : EntityBase<SuspendLocationTrackingSession>
    {
        public SuspendLocationTrackingSession()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="locCrossRefId")]
        public string LocCrossRefId { get; set; }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SuspendLocationTrackingSessionResponse : EntityBase<SuspendLocationTrackingSessionResponse>
    {
        public SuspendLocationTrackingSessionResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class GetLocationTrackingCapabilities : EntityBase<GetLocationTrackingCapabilities>
    {
        public GetLocationTrackingCapabilities()
        {
            this.Extensions = new CSTACommonArguments();
            this.Device = new DeviceID();
        }

        [XmlElementAttribute(ElementName="device")]
        public DeviceID Device { get; set; }

        [XmlElementAttribute(ElementName="extensions")]
        public CSTACommonArguments Extensions { get; set; }
    }
}
