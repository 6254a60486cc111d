namespace Elderix.PlatformGateway.CSTA
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SwitchingFunctionDevicesCaps")]
    public class SwitchingFunctionDevicesCaps : EntityBase<SwitchingFunctionDevicesCaps> {
        
        [System.Xml.Serialization.XmlElementAttribute("segmentID")]
        public bool SegmentID { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("segmentIDSpecified")]
        public bool SegmentIDSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceListDeviceCategory")]
        public bool DeviceListDeviceCategory { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceListDeviceCategorySpecified")]
        public bool DeviceListDeviceCategorySpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceListNamedDeviceTypes")]
        public bool DeviceListNamedDeviceTypes { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceListNamedDeviceTypesSpecified")]
        public bool DeviceListNamedDeviceTypesSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceListDeviceAttributes")]
        public bool DeviceListDeviceAttributes { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceListDeviceAttributesSpecified")]
        public bool DeviceListDeviceAttributesSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceListDeviceModelName")]
        public bool DeviceListDeviceModelName { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceListDeviceModelNameSpecified")]
        public bool DeviceListDeviceModelNameSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceListNidGroup")]
        public bool DeviceListNidGroup { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceListNidGroupSpecified")]
        public bool DeviceListNidGroupSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
    }
}
