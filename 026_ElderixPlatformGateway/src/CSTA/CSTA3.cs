using System.Diagnostics;
namespace Elderix.PlatformGateway.CSTA {
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("VoiceServices")]
public partial class VoiceServices : EntityBase<VoiceServices>
{
    [XmlElement("activate")]
    public bool Activate { get; set; }
    [XmlIgnore]
    [XmlElement("activateSpecified")]
    public bool ActivateSpecified { get; set; }
    [XmlElement("clear")]
    public bool Clear { get; set; }
    [XmlIgnore]
    [XmlElement("clearSpecified")]
    public bool ClearSpecified { get; set; }
    [XmlElement("deactivate")]
    public bool Deactivate { get; set; }
    [XmlIgnore]
    [XmlElement("deactivateSpecified")]
    public bool DeactivateSpecified { get; set; }
    [XmlElement("concatenateMessage")]
    public bool ConcatenateMessage { get; set; }
    [XmlIgnore]
    [XmlElement("concatenateMessageSpecified")]
    public bool ConcatenateMessageSpecified { get; set; }
    [XmlElement("deleteMessage")]
    public bool DeleteMessage { get; set; }
    [XmlIgnore]
    [XmlElement("deleteMessageSpecified")]
    public bool DeleteMessageSpecified { get; set; }
    [XmlElement("playMessage")]
    public bool PlayMessage { get; set; }
    [XmlIgnore]
    [XmlElement("playMessageSpecified")]
    public bool PlayMessageSpecified { get; set; }
    [XmlElement("queryVoiceAttribute")]
    public bool QueryVoiceAttribute { get; set; }
    [XmlIgnore]
    [XmlElement("queryVoiceAttributeSpecified")]
    public bool QueryVoiceAttributeSpecified { get; set; }
    [XmlElement("recordMessage")]
    public bool RecordMessage { get; set; }
    [XmlIgnore]
    [XmlElement("recordMessageSpecified")]
    public bool RecordMessageSpecified { get; set; }
    [XmlElement("reposition")]
    public bool Reposition { get; set; }
    [XmlIgnore]
    [XmlElement("repositionSpecified")]
    public bool RepositionSpecified { get; set; }
    [XmlElement("resume")]
    public bool Resume { get; set; }
    [XmlIgnore]
    [XmlElement("resumeSpecified")]
    public bool ResumeSpecified { get; set; }
    [XmlElement("review")]
    public bool Review { get; set; }
    [XmlIgnore]
    [XmlElement("reviewSpecified")]
    public bool ReviewSpecified { get; set; }
    [XmlElement("setVoiceAttribute")]
    public bool SetVoiceAttribute { get; set; }
    [XmlIgnore]
    [XmlElement("setVoiceAttributeSpecified")]
    public bool SetVoiceAttributeSpecified { get; set; }
    [XmlElement("stop")]
    public bool Stop { get; set; }
    [XmlIgnore]
    [XmlElement("stopSpecified")]
    public bool StopSpecified { get; set; }
    [XmlElement("suspend")]
    public bool Suspend { get; set; }
    [XmlIgnore]
    [XmlElement("suspendSpecified")]
    public bool SuspendSpecified { get; set; }
    [XmlElement("synthesizeMessage")]
    public bool SynthesizeMessage { get; set; }
    [XmlIgnore]
    [XmlElement("synthesizeMessageSpecified")]
    public bool SynthesizeMessageSpecified { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("callLinkageData", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
public partial class CallLinkageData : EntityBase<CallLinkageData>{
    public CallLinkageData()
        {
            this.ThreadData = new ThreadData();
            this.GlobalCallData = new GlobalCallData();
        }
    
    [System.Xml.Serialization.XmlElementAttribute("globalCallData")]
    public GlobalCallData GlobalCallData {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("threadData")]
    public ThreadData ThreadData {get;set;}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("GlobalCallData")]
public partial class GlobalCallData : EntityBase<GlobalCallData>{
    public GlobalCallData()
        {
            this.GlobalCallLinkageID = new GlobalCallLinkageID();
        }
    
    [System.Xml.Serialization.XmlElementAttribute("globalCallSwitchingSubDomainName")]
    public string GlobalCallSwitchingSubDomainName {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("globalCallLinkageID")]
    public GlobalCallLinkageID GlobalCallLinkageID {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("callLinkageIDTimestamp")]
    public string CallLinkageIDTimestamp {get;set;}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("GlobalCallLinkageID")]
public partial class GlobalCallLinkageID : EntityBase<GlobalCallLinkageID>{

    [System.Xml.Serialization.XmlElementAttribute("globallyUniqueCallLinkageID")]
    [System.Xml.Serialization.XmlElementAttribute("subDomainCallLinkageID")]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
    public string Item {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("ItemElementName")]
    public ItemChoiceType ItemElementName {get;set;}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("ThreadData")]
public partial class ThreadData : EntityBase<ThreadData>{
    public ThreadData()
        {
            this.ThreadLinkageID = new ThreadLinkageID();
        }
    
    [System.Xml.Serialization.XmlElementAttribute("threadSwitchingSubDomainName")]
    public string ThreadSwitchingSubDomainName {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("threadLinkageID")]
    public ThreadLinkageID ThreadLinkageID {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("threadIDTimeStamp")]
    public string ThreadIDTimeStamp {get;set;}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("ThreadLinkageID")]
public partial class ThreadLinkageID : EntityBase<ThreadLinkageID>{

    [System.Xml.Serialization.XmlElementAttribute("globallyUniqueThreadID")]
    [System.Xml.Serialization.XmlElementAttribute("subDomainThreadID")]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
    public string Item {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("ItemElementName")]
    public ItemChoiceType1 ItemElementName {get;set;}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("mediaCallCharacteristics", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
public partial class MediaCallCharacteristics : EntityBase<MediaCallCharacteristics>{
    private MediaCallCharacteristicsSwitchingSubDomainCCIEType? _switchingSubDomainCCIEType;

    public MediaCallCharacteristics()
        {
            this.MediaClass = new MediaClass();
            this.BitRate = MediaCallCharacteristicsBitRate.constant;
        }
    
        [System.Xml.Serialization.XmlElementAttribute("mediaClass")]
        public MediaClass MediaClass {get;set;}
        
        [System.Xml.Serialization.XmlElementAttribute("connectionRate")]
        public long ConnectionRate {get;set;}
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectionRateSpecified")]
        public bool ConnectionRateSpecified {get;set;}
        
        [System.Xml.Serialization.XmlElementAttribute("bitRate")]
        [System.ComponentModel.DefaultValueAttribute(MediaCallCharacteristicsBitRate.constant)]
        public MediaCallCharacteristicsBitRate BitRate {get;set;}
        
        [System.Xml.Serialization.XmlElementAttribute("delayTolerance")]
        public long DelayTolerance {get;set;}
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("delayToleranceSpecified")]
        public bool DelayToleranceSpecified {get;set;}
        
        [System.Xml.Serialization.XmlElementAttribute("switchingSubDomainCCIEType")]
        public MediaCallCharacteristicsSwitchingSubDomainCCIEType SwitchingSubDomainCCIEType {
            get {
                if ((this._switchingSubDomainCCIEType.HasValue == true)) {
                    return this._switchingSubDomainCCIEType.Value;
                }
                else {
                    return MediaCallCharacteristicsSwitchingSubDomainCCIEType.isdn;
                }
            }
            set {
                this._switchingSubDomainCCIEType = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("switchingSubDomainCCIETypeSpecified")]
        public bool SwitchingSubDomainCCIETypeSpecified {
            get {
                return this._switchingSubDomainCCIEType.HasValue;
            }
            set {
                if ((value == false)) {
                    this._switchingSubDomainCCIEType = new MediaCallCharacteristicsSwitchingSubDomainCCIEType?();
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("switchingSubDomainInformationElements", DataType="hexBinary")]
        public byte[] SwitchingSubDomainInformationElements {get;set;}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("MediaClass")]
public partial class MediaClass : EntityBase<MediaClass>{

    [System.Xml.Serialization.XmlElementAttribute("voice")]
    public bool Voice {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("voiceSpecified")]
    public bool VoiceSpecified {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("data")]
    public bool Data {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("dataSpecified")]
    public bool DataSpecified {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("image")]
    public bool Image {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("imageSpecified")]
    public bool ImageSpecified {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("audio")]
    public bool Audio {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("audioSpecified")]
    public bool AudioSpecified {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("other")]
    public bool Other {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("otherSpecified")]
    public bool OtherSpecified {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("notKnown")]
    public bool NotKnown {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("notKnownSpecified")]
    public bool NotKnownSpecified {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("chat")]
    public bool Chat {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("chatSpecified")]
    public bool ChatSpecified {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("email")]
    public bool Email {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("emailSpecified")]
    public bool EmailSpecified {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("message")]
    public bool Message {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("messageSpecified")]
    public bool MessageSpecified {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("im")]
    public bool Im {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("imSpecified")]
    public bool ImSpecified {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("sms")]
    public bool Sms {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("smsSpecified")]
    public bool SmsSpecified {get;set;}
    
    [System.Xml.Serialization.XmlElementAttribute("mms")]
    public bool Mms {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("mmsSpecified")]
    public bool MmsSpecified {get;set;}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("callingDevice", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
public partial class CallingDeviceID : ExtendedDeviceID{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("ExtendedDeviceID")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(NetworkCalledDeviceID))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(NetworkCallingDeviceID))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(AssociatedCalledDeviceID))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(AssociatedCallingDeviceID))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SubjectDeviceID))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(CalledDeviceID))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(CallingDeviceID))]
public partial class ExtendedDeviceID : EntityBase<ExtendedDeviceID> {
    [System.Xml.Serialization.XmlElementAttribute("deviceIdentifier", typeof(DeviceID))]
    [System.Xml.Serialization.XmlElementAttribute("notKnown", typeof(Empty))]
    [System.Xml.Serialization.XmlElementAttribute("restricted", typeof(Empty))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
    public object Item {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("ItemElementName")]
    public ItemChoiceType2 ItemElementName {get;set;}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("DeviceID")]
public partial class DeviceID : EntityBase<DeviceID> {
        private DeviceIDSwitchingSubDomainCCIEType? _switchingSubDomainCCIEType;

        public DeviceID()
        {
            this.TypeOfNumber = DeviceIDTypeOfNumber.dialingNumber;
            this.MediaClass = new MediaClassComponents[] { MediaClassComponents.notKnown };
            this.BitRate = DeviceIDBitRate.constant;
            this.PrivateNumber = false;
            this.PrivateName = false;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("typeOfNumber", AttributeName="typeOfNumber")]
        [System.ComponentModel.DefaultValueAttribute(DeviceIDTypeOfNumber.dialingNumber)]
        public DeviceIDTypeOfNumber TypeOfNumber {get;set;}
        
        [System.Xml.Serialization.XmlAttributeAttribute("mediaClass", AttributeName="mediaClass")]
        public MediaClassComponents[] MediaClass {get;set;}
        
        [System.Xml.Serialization.XmlAttributeAttribute("connectionRate", AttributeName="connectionRate")]
        public long ConnectionRate {get;set;}
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectionRateSpecified")]
        public bool ConnectionRateSpecified {get;set;}
        
        [System.Xml.Serialization.XmlAttributeAttribute("bitRate", AttributeName="bitRate")]
        [System.ComponentModel.DefaultValueAttribute(DeviceIDBitRate.constant)]
        public DeviceIDBitRate BitRate {get;set;}
        
        [System.Xml.Serialization.XmlAttributeAttribute("delayTolerance", AttributeName="delayTolerance")]
        public long DelayTolerance {get;set;}
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("delayToleranceSpecified")]
        public bool DelayToleranceSpecified {get;set;}
        
        [System.Xml.Serialization.XmlAttributeAttribute("switchingSubDomainCCIEType", AttributeName="switchingSubDomainCCIEType")]
        public DeviceIDSwitchingSubDomainCCIEType SwitchingSubDomainCCIEType {
            get {
                if ((this._switchingSubDomainCCIEType.HasValue == true)) {
                    return this._switchingSubDomainCCIEType.Value;
                }
                else {
                    return DeviceIDSwitchingSubDomainCCIEType.isdn;
                }
            }
            set {
                this._switchingSubDomainCCIEType = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("switchingSubDomainCCIETypeSpecified")]
        public bool SwitchingSubDomainCCIETypeSpecified {
            get {
                return this._switchingSubDomainCCIEType.HasValue;
            }
            set {
                if ((value == false)) {
                    this._switchingSubDomainCCIEType = new DeviceIDSwitchingSubDomainCCIEType?();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("switchingSubDomainInformationElements", DataType="hexBinary", AttributeName="switchingSubDomainInformationElements")]
        public byte[] SwitchingSubDomainInformationElements {get;set;}
        
        [System.Xml.Serialization.XmlAttributeAttribute("privateNumber", AttributeName="privateNumber")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool PrivateNumber {get;set;}
        
        [System.Xml.Serialization.XmlAttributeAttribute("privateName", AttributeName="privateName")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool PrivateName {get;set;}
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {get;set;}
}
    
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("Empty")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(PrivateEventCaps))]
public partial class Empty : EntityBase<Empty>{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("PrivateEventCaps")]
public partial class PrivateEventCaps : Empty {
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("networkCalledDevice", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
public partial class NetworkCalledDeviceID : ExtendedDeviceID {
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("networkCallingDevice", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
public partial class NetworkCallingDeviceID : ExtendedDeviceID {
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("associatedCalledDevice", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
public partial class AssociatedCalledDeviceID : ExtendedDeviceID {
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("associatedCallingDevice", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
public partial class AssociatedCallingDeviceID : ExtendedDeviceID {
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("SubjectDeviceID")]
public partial class SubjectDeviceID : ExtendedDeviceID {
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("calledDevice", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
public partial class CalledDeviceID : ExtendedDeviceID {
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("lastRedirectionDevice", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
public partial class RedirectionDeviceID : EntityBase<RedirectionDeviceID> {
    [System.Xml.Serialization.XmlElementAttribute("notKnown", typeof(Empty))]
    [System.Xml.Serialization.XmlElementAttribute("notRequired", typeof(Empty))]
    [System.Xml.Serialization.XmlElementAttribute("notSpecified", typeof(Empty))]
    [System.Xml.Serialization.XmlElementAttribute("numberDialed", typeof(DeviceID))]
    [System.Xml.Serialization.XmlElementAttribute("restricted", typeof(Empty))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
    public object Item {get;set;}
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("ItemElementName")]
    public ItemChoiceType3 ItemElementName {get;set;}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("correlatorData", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
public partial class CorrelatorData : EntityBase<CorrelatorData> {
    [System.Xml.Serialization.XmlElementAttribute("private", typeof(CorrelatorDataPrivate))]
    [System.Xml.Serialization.XmlElementAttribute("string", typeof(byte[]), DataType="hexBinary")]
    public object Item {get;set;}
}
}
