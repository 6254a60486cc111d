namespace Elderix.PlatformGateway.CSTA;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("MediaServList")]
public class MediaServList : EntityBase<MediaServList>
{


    public MediaServList()
    {
        this.DetachMediaService = new DetachMediaServiceCaps();
        this.AttachMediaService = new AttachMediaServiceCaps();
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("attachMediaService")]
    public AttachMediaServiceCaps AttachMediaService { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("detachMediaService")]
    public DetachMediaServiceCaps DetachMediaService { get; set; }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("AttachMediaServiceCaps")]
public class AttachMediaServiceCaps : EntityBase<AttachMediaServiceCaps>
{
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("mediaServiceVersion")]
    public bool MediaServiceVersion { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("mediaServiceVersionSpecified")]
    public bool MediaServiceVersionSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstanceID")]
    public bool MediaServiceInstanceID { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstanceIDSpecified")]
    public bool MediaServiceInstanceIDSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionModeConsultConference")]
    public bool ConnectionModeConsultConference { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("connectionModeConsultConferenceSpecified")]
    public bool ConnectionModeConsultConferenceSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionModeConsultConferenceHold")]
    public bool ConnectionModeConsultConferenceHold { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("connectionModeConsultConferenceHoldSpecified")]
    public bool ConnectionModeConsultConferenceHoldSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionModeDeflect")]
    public bool ConnectionModeDeflect { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("connectionModeDeflectSpecified")]
    public bool ConnectionModeDeflectSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionModeDirectedPickup")]
    public bool ConnectionModeDirectedPickup { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("connectionModeDirectedPickupSpecified")]
    public bool ConnectionModeDirectedPickupSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionModeJoin")]
    public bool ConnectionModeJoin { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("connectionModeJoinSpecified")]
    public bool ConnectionModeJoinSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionModeSingleStepConference")]
    public bool ConnectionModeSingleStepConference { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("connectionModeSingleStepConferenceSpecified")]
    public bool ConnectionModeSingleStepConferenceSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionModeSingleStepConferenceHold")]
    public bool ConnectionModeSingleStepConferenceHold { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("connectionModeSingleStepConferenceHoldSpecified")]
    public bool ConnectionModeSingleStepConferenceHoldSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionModeSingleStepTransfer")]
    public bool ConnectionModeSingleStepTransfer { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("connectionModeSingleStepTransferSpecified")]
    public bool ConnectionModeSingleStepTransferSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionModeTransfer")]
    public bool ConnectionModeTransfer { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("connectionModeTransferSpecified")]
    public bool ConnectionModeTransferSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connectionModeDirect")]
    public bool ConnectionModeDirect { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("connectionModeDirectSpecified")]
    public bool ConnectionModeDirectSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("requestedConnectionState")]
    public bool RequestedConnectionState { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("requestedConnectionStateSpecified")]
    public bool RequestedConnectionStateSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateData")]
    public bool PrivateData { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
    public bool PrivateDataSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstanceIDInAck")]
    public bool MediaServiceInstanceIDInAck { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstanceIDInAckSpecified")]
    public bool MediaServiceInstanceIDInAckSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("mediaConnectionInfoInAck")]
    public bool MediaConnectionInfoInAck { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("mediaConnectionInfoInAckSpecified")]
    public bool MediaConnectionInfoInAckSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
    public bool PrivateDataInAck { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
    public bool PrivateDataInAckSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
    public bool DeviceIDOnly { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
    public bool DeviceIDOnlySpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
    public bool AckModelMultiStep { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
    public bool AckModelMultiStepSpecified { get; set; }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("DetachMediaServiceCaps")]
public class DetachMediaServiceCaps : EntityBase<DetachMediaServiceCaps>
{
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("alerting")]
    public bool Alerting { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("alertingSpecified")]
    public bool AlertingSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("connected")]
    public bool Connected { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("connectedSpecified")]
    public bool ConnectedSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("fail")]
    public bool Fail { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("failSpecified")]
    public bool FailSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("hold")]
    public bool Hold { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("holdSpecified")]
    public bool HoldSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("queued")]
    public bool Queued { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("queuedSpecified")]
    public bool QueuedSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateData")]
    public bool PrivateData { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
    public bool PrivateDataSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
    public bool PrivateDataInAck { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
    public bool PrivateDataInAckSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
    public bool DeviceIDOnly { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
    public bool DeviceIDOnlySpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
    public bool AckModelMultiStep { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
    public bool AckModelMultiStepSpecified { get; set; }
}
