namespace Elderix.PlatformGateway.CSTA
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("LocationServicesServList")]
    public class LocationServicesServList :EntityBase<LocationServicesServList> {
        
        public LocationServicesServList() {
            GetLocationInformation = new GetLocationInformationCaps();
            SetLocationInformation = new SetLocationInformationCaps();
            LocationTrackingSessionResumed = new LocationTrackingSessionResumedCaps();
            LocationTrackingSessionSuspended = new LocationTrackingSessionSuspendedCaps();
            ResumeLocationTrackingSession = new ResumeLocationTrackingSessionCaps();
            LocationInformationReport = new LocationInformationReportCaps();
            StartLocationTrackingSession = new StartLocationTrackingSessionCaps();
            StopLocationTrackingSession = new StopLocationTrackingSessionCaps();
            SuspendLocationTrackingSession = new SuspendLocationTrackingSessionCaps();
            GetLocationTrackingCapabilities = new GetLocationTrackingCapabilitiesCaps();
            GetLocationTrackingSessions = new GetLocationTrackingSessionsCaps();
            LocationSessionInfo = new LocationSessionInfoCaps();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("getLocationInformation")]
        public GetLocationInformationCaps GetLocationInformation { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("setLocationInformation")]
        public SetLocationInformationCaps SetLocationInformation { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locationTrackingSessionResumed")]
        public LocationTrackingSessionResumedCaps LocationTrackingSessionResumed { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locationTrackingSessionSuspended")]
        public LocationTrackingSessionSuspendedCaps LocationTrackingSessionSuspended { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("resumeLocationTrackingSession")]
        public ResumeLocationTrackingSessionCaps ResumeLocationTrackingSession { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locationInformationReport")]
        public LocationInformationReportCaps LocationInformationReport { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("startLocationTrackingSession")]
        public StartLocationTrackingSessionCaps StartLocationTrackingSession { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stopLocationTrackingSession")]
        public StopLocationTrackingSessionCaps StopLocationTrackingSession { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("suspendLocationTrackingSession")]
        public SuspendLocationTrackingSessionCaps SuspendLocationTrackingSession { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("getLocationTrackingCapabilities")]
        public GetLocationTrackingCapabilitiesCaps GetLocationTrackingCapabilities { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("getLocationTrackingSessions")]
        public GetLocationTrackingSessionsCaps GetLocationTrackingSessions { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locationSessionInfo")]
        public LocationSessionInfoCaps LocationSessionInfo { get; set; }
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetLocationInformationCaps")]
    public class GetLocationInformationCaps :EntityBase<GetLocationInformationCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoInAck")]
        public bool LocationInfoInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locationInfoInAckSpecified")]
        [XmlIgnore]
        public bool LocationInfoInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SetLocationInformationCaps")]
    public class SetLocationInformationCaps :EntityBase<SetLocationInformationCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locationInfo")]
        public bool LocationInfo { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locationInfoSpecified")]
        [XmlIgnore]
        public bool LocationInfoSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("replaceMode")]
        public bool ReplaceMode { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("replaceModeSpecified")]
        [XmlIgnore]
        public bool ReplaceModeSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("LocationTrackingSessionResumedCaps")]
    public class LocationTrackingSessionResumedCaps :EntityBase<LocationTrackingSessionResumedCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locReason")]
        public bool LocReason { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locReasonSpecified")]
        [XmlIgnore]
        public bool LocReasonSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("LocationTrackingSessionSuspendedCaps")]
    public class LocationTrackingSessionSuspendedCaps :EntityBase<LocationTrackingSessionSuspendedCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locReason")]
        public bool LocReason { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locReasonSpecified")]
        [XmlIgnore]
        public bool LocReasonSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoList")]
        public bool LocationInfoList { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locationInfoListSpecified")]
        [XmlIgnore]
        public bool LocationInfoListSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ResumeLocationTrackingSessionCaps")]
    public class ResumeLocationTrackingSessionCaps :EntityBase<ResumeLocationTrackingSessionCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("LocationInformationReportCaps")]
    public class LocationInformationReportCaps :EntityBase<LocationInformationReportCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locationInfoList")]
        public bool LocationInfoList { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("locationInfoListSpecified")]
        [XmlIgnore]
        public bool LocationInfoListSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("StartLocationTrackingSessionCaps")]
    public class StartLocationTrackingSessionCaps :EntityBase<StartLocationTrackingSessionCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("collectionType")]
        public bool CollectionType { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("collectionTypeSpecified")]
        [XmlIgnore]
        public bool CollectionTypeSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("collectionInterval")]
        public bool CollectionInterval { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("collectionIntervalSpecified")]
        [XmlIgnore]
        public bool CollectionIntervalSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("maxCollections")]
        public bool MaxCollections { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("maxCollectionsSpecified")]
        [XmlIgnore]
        public bool MaxCollectionsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("collectionFilter")]
        public bool CollectionFilter { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("collectionFilterSpecified")]
        [XmlIgnore]
        public bool CollectionFilterSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("reportingType")]
        public bool ReportingType { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("reportingTypeSpecified")]
        [XmlIgnore]
        public bool ReportingTypeSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("reportingInterval")]
        public bool ReportingInterval { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("reportingIntervalSpecified")]
        [XmlIgnore]
        public bool ReportingIntervalSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("reportingCount")]
        public bool ReportingCount { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("reportingCountSpecified")]
        [XmlIgnore]
        public bool ReportingCountSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("pIDFProfileOption1inAck")]
        public bool PIDFProfileOption1inAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pIDFProfileOption1inAckSpecified")]
        [XmlIgnore]
        public bool PIDFProfileOption1inAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("pIDFProfileOption2inAck")]
        public bool PIDFProfileOption2inAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pIDFProfileOption2inAckSpecified")]
        [XmlIgnore]
        public bool PIDFProfileOption2inAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("StopLocationTrackingSessionCaps")]
    public class StopLocationTrackingSessionCaps :EntityBase<StopLocationTrackingSessionCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("reason")]
        public bool Reason { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("reasonSpecified")]
        [XmlIgnore]
        public bool ReasonSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SuspendLocationTrackingSessionCaps")]
    public class SuspendLocationTrackingSessionCaps :EntityBase<SuspendLocationTrackingSessionCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetLocationTrackingCapabilitiesCaps")]
    public class GetLocationTrackingCapabilitiesCaps :EntityBase<GetLocationTrackingCapabilitiesCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetLocationTrackingSessionsCaps")]
    public class GetLocationTrackingSessionsCaps :EntityBase<GetLocationTrackingSessionsCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("LocationSessionInfoCaps")]
    public class LocationSessionInfoCaps :EntityBase<LocationSessionInfoCaps> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("segmentID")]
        public bool SegmentID { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("segmentIDSpecified")]
        [XmlIgnore]
        public bool SegmentIDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }
    }
} // namespace (root)
