namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("NetwCapsChangedCaps")]
    public class NetwCapsChangedCaps : EntityBase<NetwCapsChangedCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("progressLocationUser", typeof(bool))]
        public bool ProgressLocationUser { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressLocationUserSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("progressLocationPrivateServLocal", typeof(bool))]
        public bool ProgressLocationPrivateServLocal { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressLocationPrivateServLocalSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("progressLocationPublicServLocal", typeof(bool))]
        public bool ProgressLocationPublicServLocal { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressLocationPublicServLocalSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("progressLocationTransit", typeof(bool))]
        public bool ProgressLocationTransit { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressLocationTransitSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("progressLocationPublicServRemote", typeof(bool))]
        public bool ProgressLocationPublicServRemote { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressLocationPublicServRemoteSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("progressLocationPrivateServRemote", typeof(bool))]
        public bool ProgressLocationPrivateServRemote { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressLocationPrivateServRemoteSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("progressLocationLocal", typeof(bool))]
        public bool ProgressLocationLocal { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressLocationLocalSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("progressLocationInternational", typeof(bool))]
        public bool ProgressLocationInternational { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressLocationInternationalSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("progressLocationNetwBeyondInterworking", typeof(bool))]
        public bool ProgressLocationNetwBeyondInterworking { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressLocationNetwBeyondInterworkingSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("progressLocationOther", typeof(bool))]
        public bool ProgressLocationOther { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressLocationOtherSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("progressDescriptionISDN", typeof(bool))]
        public bool ProgressDescriptionISDN { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressDescriptionISDNSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("progressDescriptionQSIG", typeof(bool))]
        public bool ProgressDescriptionQSIG { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressDescriptionQSIGSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("progressDescriptionOther", typeof(bool))]
        public bool ProgressDescriptionOther { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressDescriptionOtherSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("userData", typeof(bool))]
        public bool UserData { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UserDataSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfNetworkISDNPublic", typeof(bool))]
        public bool TypeOfNetworkISDNPublic { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeOfNetworkISDNPublicSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfNetworkNonISDNPublic", typeof(bool))]
        public bool TypeOfNetworkNonISDNPublic { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeOfNetworkNonISDNPublicSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfNetworkISDNPrivate", typeof(bool))]
        public bool TypeOfNetworkISDNPrivate { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeOfNetworkISDNPrivateSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfNetworkNonISDNPrivate", typeof(bool))]
        public bool TypeOfNetworkNonISDNPrivate { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeOfNetworkNonISDNPrivateSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfNetworkOther", typeof(bool))]
        public bool TypeOfNetworkOther { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeOfNetworkOtherSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedParameter", typeof(bool))]
        public bool EventsProvidedParameter { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedParameterSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedBridged", typeof(bool))]
        public bool EventsProvidedBridged { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedBridgedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedCallCleared", typeof(bool))]
        public bool EventsProvidedCallCleared { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedCallClearedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedConferenced", typeof(bool))]
        public bool EventsProvidedConferenced { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedConferencedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedConnectionCleared", typeof(bool))]
        public bool EventsProvidedConnectionCleared { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedConnectionClearedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedDelivered", typeof(bool))]
        public bool EventsProvidedDelivered { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedDeliveredSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedDigitsDialed", typeof(bool))]
        public bool EventsProvidedDigitsDialed { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedDigitsDialedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedDiverted", typeof(bool))]
        public bool EventsProvidedDiverted { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedDivertedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedEstablished", typeof(bool))]
        public bool EventsProvidedEstablished { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedEstablishedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedFailed", typeof(bool))]
        public bool EventsProvidedFailed { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedFailedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedHeld", typeof(bool))]
        public bool EventsProvidedHeld { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedHeldSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedNetwCapsChanged", typeof(bool))]
        public bool EventsProvidedNetwCapsChanged { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedNetwCapsChangedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedNetwReached", typeof(bool))]
        public bool EventsProvidedNetwReached { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedNetwReachedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedOffered", typeof(bool))]
        public bool EventsProvidedOffered { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedOfferedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedOriginated", typeof(bool))]
        public bool EventsProvidedOriginated { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedOriginatedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedQueued", typeof(bool))]
        public bool EventsProvidedQueued { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedQueuedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedRetrieved", typeof(bool))]
        public bool EventsProvidedRetrieved { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedRetrievedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedServiceInitiated", typeof(bool))]
        public bool EventsProvidedServiceInitiated { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedServiceInitiatedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedTransferred", typeof(bool))]
        public bool EventsProvidedTransferred { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedTransferredSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted", typeof(bool))]
        public bool ServicesPermitted { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServicesPermittedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics", typeof(bool))]
        public bool MediaCallCharacteristics { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MediaCallCharacteristicsSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics", typeof(bool))]
        public bool CallCharacteristics { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CallCharacteristicsSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("outboundConnectionInfo", typeof(bool))]
        public bool OutboundConnectionInfo { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OutboundConnectionInfoSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences", typeof(bool))]
        public bool LanguagePreferences { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguagePreferencesSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("privateData", typeof(bool))]
        public bool PrivateData { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrivateDataSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("locationInfoList", typeof(bool))]
        public bool LocationInfoList { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocationInfoListSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("NetwReachedCaps")]
    public class NetwReachedCaps : EntityBase<NetwReachedCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("originatingNIDConnection", typeof(bool))]
        public bool OriginatingNIDConnection { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginatingNIDConnectionSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("userData", typeof(bool))]
        public bool UserData { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UserDataSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfNetworkISDNPublic", typeof(bool))]
        public bool TypeOfNetworkISDNPublic { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeOfNetworkISDNPublicSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfNetworkNonISDNPublic", typeof(bool))]
        public bool TypeOfNetworkNonISDNPublic { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeOfNetworkNonISDNPublicSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfNetworkISDNPrivate", typeof(bool))]
        public bool TypeOfNetworkISDNPrivate { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeOfNetworkISDNPrivateSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfNetworkNonISDNPrivate", typeof(bool))]
        public bool TypeOfNetworkNonISDNPrivate { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeOfNetworkNonISDNPrivateSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfNetworkOther", typeof(bool))]
        public bool TypeOfNetworkOther { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeOfNetworkOtherSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedParameter", typeof(bool))]
        public bool EventsProvidedParameter { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedParameterSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedBridged", typeof(bool))]
        public bool EventsProvidedBridged { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedBridgedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedCallCleared", typeof(bool))]
        public bool EventsProvidedCallCleared { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedCallClearedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedConferenced", typeof(bool))]
        public bool EventsProvidedConferenced { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedConferencedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedConnectionCleared", typeof(bool))]
        public bool EventsProvidedConnectionCleared { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedConnectionClearedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedDelivered", typeof(bool))]
        public bool EventsProvidedDelivered { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedDeliveredSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedDigitsDialed", typeof(bool))]
        public bool EventsProvidedDigitsDialed { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedDigitsDialedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedDiverted", typeof(bool))]
        public bool EventsProvidedDiverted { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedDivertedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedEstablished", typeof(bool))]
        public bool EventsProvidedEstablished { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedEstablishedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedFailed", typeof(bool))]
        public bool EventsProvidedFailed { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedFailedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedHeld", typeof(bool))]
        public bool EventsProvidedHeld { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedHeldSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedNetwCapsChanged", typeof(bool))]
        public bool EventsProvidedNetwCapsChanged { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedNetwCapsChangedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedNetwReached", typeof(bool))]
        public bool EventsProvidedNetwReached { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedNetwReachedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedOffered", typeof(bool))]
        public bool EventsProvidedOffered { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedOfferedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedOriginated", typeof(bool))]
        public bool EventsProvidedOriginated { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedOriginatedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedQueued", typeof(bool))]
        public bool EventsProvidedQueued { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedQueuedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedRetrieved", typeof(bool))]
        public bool EventsProvidedRetrieved { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedRetrievedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedServiceInitiated", typeof(bool))]
        public bool EventsProvidedServiceInitiated { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedServiceInitiatedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("eventsProvidedTransferred", typeof(bool))]
        public bool EventsProvidedTransferred { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventsProvidedTransferredSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted", typeof(bool))]
        public bool ServicesPermitted { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServicesPermittedSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics", typeof(bool))]
        public bool MediaCallCharacteristics { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MediaCallCharacteristicsSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics", typeof(bool))]
        public bool CallCharacteristics { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CallCharacteristicsSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("outboundConnectionInfo", typeof(bool))]
        public bool OutboundConnectionInfo { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OutboundConnectionInfoSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("netwCallingDevice", typeof(bool))]
        public bool NetwCallingDevice { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetwCallingDeviceSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("netwCalledDevice", typeof(bool))]
        public bool NetwCalledDevice { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetwCalledDeviceSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences", typeof(bool))]
        public bool LanguagePreferences { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguagePreferencesSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceHistory", typeof(bool))]
        public bool DeviceHistory { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeviceHistorySpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("privateData", typeof(bool))]
        public bool PrivateData { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrivateDataSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("locationInfoList", typeof(bool))]
        public bool LocationInfoList { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocationInfoListSpecified { get; set; }
    }
}
