namespace Elderix.PlatformGateway.CSTA
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetSwitchingFunctionDevicesCaps")]
    public class GetSwitchingFunctionDevicesCaps : EntityBase<GetSwitchingFunctionDevicesCaps> {
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceID")]
        public bool RequestedDeviceID { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceIDSpecified")]
        public bool RequestedDeviceIDSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryACD")]
        public bool RequestedDeviceCategoryACD { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryACDSpecified")]
        public bool RequestedDeviceCategoryACDSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryACDGroup")]
        public bool RequestedDeviceCategoryACDGroup { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryACDGroupSpecified")]
        public bool RequestedDeviceCategoryACDGroupSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryHuntGroup")]
        public bool RequestedDeviceCategoryHuntGroup { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryHuntGroupSpecified")]
        public bool RequestedDeviceCategoryHuntGroupSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryPickGroup")]
        public bool RequestedDeviceCategoryPickGroup { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryPickGroupSpecified")]
        public bool RequestedDeviceCategoryPickGroupSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryUserGroup")]
        public bool RequestedDeviceCategoryUserGroup { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryUserGroupSpecified")]
        public bool RequestedDeviceCategoryUserGroupSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryOtherGroup")]
        public bool RequestedDeviceCategoryOtherGroup { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryOtherGroupSpecified")]
        public bool RequestedDeviceCategoryOtherGroupSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryNetwInterface")]
        public bool RequestedDeviceCategoryNetwInterface { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryNetwInterfaceSpecified")]
        public bool RequestedDeviceCategoryNetwInterfaceSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryPark")]
        public bool RequestedDeviceCategoryPark { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryParkSpecified")]
        public bool RequestedDeviceCategoryParkSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryRouteingDevice")]
        public bool RequestedDeviceCategoryRouteingDevice { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryRouteingDeviceSpecified")]
        public bool RequestedDeviceCategoryRouteingDeviceSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryStation")]
        public bool RequestedDeviceCategoryStation { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryStationSpecified")]
        public bool RequestedDeviceCategoryStationSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryVoiceUnit")]
        public bool RequestedDeviceCategoryVoiceUnit { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryVoiceUnitSpecified")]
        public bool RequestedDeviceCategoryVoiceUnitSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryGenericIV")]
        public bool RequestedDeviceCategoryGenericIV { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryGenericIVSpecified")]
        public bool RequestedDeviceCategoryGenericIVSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryListenerIV")]
        public bool RequestedDeviceCategoryListenerIV { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryListenerIVSpecified")]
        public bool RequestedDeviceCategoryListenerIVSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryVDTMFIV")]
        public bool RequestedDeviceCategoryVDTMFIV { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryVDTMFIVSpecified")]
        public bool RequestedDeviceCategoryVDTMFIVSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryPromptIV")]
        public bool RequestedDeviceCategoryPromptIV { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryPromptIVSpecified")]
        public bool RequestedDeviceCategoryPromptIVSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryPromptQueueIV")]
        public bool RequestedDeviceCategoryPromptQueueIV { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryPromptQueueIVSpecified")]
        public bool RequestedDeviceCategoryPromptQueueIVSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryMessageIV")]
        public bool RequestedDeviceCategoryMessageIV { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryMessageIVSpecified")]
        public bool RequestedDeviceCategoryMessageIVSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryConference")]
        public bool RequestedDeviceCategoryConference { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryConferenceSpecified")]
        public bool RequestedDeviceCategoryConferenceSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryOther")]
        public bool RequestedDeviceCategoryOther { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("requestedDeviceCategoryOtherSpecified")]
        public bool RequestedDeviceCategoryOtherSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }
}
