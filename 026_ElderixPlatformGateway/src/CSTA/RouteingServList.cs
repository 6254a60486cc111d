namespace Elderix.PlatformGateway.CSTA;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("RouteingServList")]
public class RouteingServList : EntityBase<RouteingServList>
{
    public RouteingServList()
    {
        this.RouteUsed = new RouteUsedCaps();
        this.RouteSelect = new RouteSelectCaps();
        this.RouteRequest = new RouteRequestCaps();
        this.RouteReject = new RouteRejectCaps();
        this.RouteEnd = new RouteEndCaps();
        this.ReRoute = new ReRouteCaps();
        this.RouteRegisterAbort = new RouteRegisterAbortCaps();
        this.RouteRegisterCancel = new RouteRegisterCancelCaps();
        this.RouteRegister = new RouteRegisterCaps();
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("routeRegister")]
    public RouteRegisterCaps RouteRegister { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("routeRegisterCancel")]
    public RouteRegisterCancelCaps RouteRegisterCancel { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("routeRegisterAbort")]
    public RouteRegisterAbortCaps RouteRegisterAbort { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("reRoute")]
    public ReRouteCaps ReRoute { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("routeEnd")]
    public RouteEndCaps RouteEnd { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("routeReject")]
    public RouteRejectCaps RouteReject { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("routeRequest")]
    public RouteRequestCaps RouteRequest { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("routeSelect")]
    public RouteSelectCaps RouteSelect { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("routeUsed")]
    public RouteUsedCaps RouteUsed { get; set; }

}


/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("RouteRegisterCaps")]
public class RouteRegisterCaps : EntityBase<RouteRegisterCaps>
{
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("routeingDevice")]
    public bool RouteingDevice { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("routeingDeviceSpecified")]
    public bool RouteingDeviceSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClass")]
    public bool RequestedMonitorMediaClass { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassSpecified")]
    public bool RequestedMonitorMediaClassSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassAudio")]
    public bool RequestedMonitorMediaClassAudio { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassAudioSpecified")]
    public bool RequestedMonitorMediaClassAudioSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassData")]
    public bool RequestedMonitorMediaClassData { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassDataSpecified")]
    public bool RequestedMonitorMediaClassDataSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassImage")]
    public bool RequestedMonitorMediaClassImage { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassImageSpecified")]
    public bool RequestedMonitorMediaClassImageSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassVoice")]
    public bool RequestedMonitorMediaClassVoice { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassVoiceSpecified")]
    public bool RequestedMonitorMediaClassVoiceSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassChat")]
    public bool RequestedMonitorMediaClassChat { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassChatSpecified")]
    public bool RequestedMonitorMediaClassChatSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorrMediaClassEmail")]
    public bool RequestedMonitorrMediaClassEmail { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorrMediaClassEmailSpecified")]
    public bool RequestedMonitorrMediaClassEmailSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorrMediaClassMessage")]
    public bool RequestedMonitorrMediaClassMessage { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorrMediaClassMessageSpecified")]
    public bool RequestedMonitorrMediaClassMessageSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassIM")]
    public bool RequestedMonitorMediaClassIM { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassIMSpecified")]
    public bool RequestedMonitorMediaClassIMSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassSMS")]
    public bool RequestedMonitorMediaClassSMS { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassSMSSpecified")]
    public bool RequestedMonitorMediaClassSMSSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassMMS")]
    public bool RequestedMonitorMediaClassMMS { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("requestedMonitorMediaClassMMSSpecified")]
    public bool RequestedMonitorMediaClassMMSSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateData")]
    public bool PrivateData { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
    public bool PrivateDataSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("actualRouteingMediaClassInAck")]
    public bool ActualRouteingMediaClassInAck { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("actualRouteingMediaClassInAckSpecified")]
    public bool ActualRouteingMediaClassInAckSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
    public bool PrivateDataInAck { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
    public bool PrivateDataInAckSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("allRouteingDevices")]
    public bool AllRouteingDevices { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("allRouteingDevicesSpecified")]
    public bool AllRouteingDevicesSpecified { get; set; }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("RouteRegisterCancelCaps")]
public class RouteRegisterCancelCaps : EntityBase<RouteRegisterCancelCaps>
{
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
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("RouteRegisterAbortCaps")]
public class RouteRegisterAbortCaps : EntityBase<RouteRegisterAbortCaps>
{
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateData")]
    public bool PrivateData { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
    public bool PrivateDataSpecified { get; set; }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("ReRouteCaps")]
public class ReRouteCaps : EntityBase<ReRouteCaps>
{
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("replyTimeout")]
    public bool ReplyTimeout { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("replyTimeoutSpecified")]
    public bool ReplyTimeoutSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
    public bool CorrelatorData { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
    public bool CorrelatorDataSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateData")]
    public bool PrivateData { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
    public bool PrivateDataSpecified { get; set; }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("RouteEndCaps")]
public class RouteEndCaps : EntityBase<RouteEndCaps>
{
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("errorValue")]
    public bool ErrorValue { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("errorValueSpecified")]
    public bool ErrorValueSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
    public bool CorrelatorData { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
    public bool CorrelatorDataSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateData")]
    public bool PrivateData { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
    public bool PrivateDataSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("supportsSending")]
    public bool SupportsSending { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("supportsSendingSpecified")]
    public bool SupportsSendingSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("supportsReceiving")]
    public bool SupportsReceiving { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("supportsReceivingSpecified")]
    public bool SupportsReceivingSpecified { get; set; }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
[System.Xml.Serialization.XmlRootAttribute("RouteRejectCaps")]
public class RouteRejectCaps : EntityBase<RouteRejectCaps>
{
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("rejectCauseBusyOverflow")]
    public bool RejectCauseBusyOverflow { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("rejectCauseBusyOverflowSpecified")]
    public bool RejectCauseBusyOverflowSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("rejectCauseQueueTimeOverflow")]
    public bool RejectCauseQueueTimeOverflow { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("rejectCauseQueueTimeOverflowSpecified")]
    public bool RejectCauseQueueTimeOverflowSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("rejectCauseCapacityOverflow")]
    public bool RejectCauseCapacityOverflow { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("rejectCauseCapacityOverflowSpecified")]
    public bool RejectCauseCapacityOverflowSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("rejectCauseCalendarOverflow")]
    public bool RejectCauseCalendarOverflow { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("rejectCauseCalendarOverflowSpecified")]
    public bool RejectCauseCalendarOverflowSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("rejectCauseUnknownOverflow")]
    public bool RejectCauseUnknownOverflow { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("rejectCauseUnknownOverflowSpecified")]
    public bool RejectCauseUnknownOverflowSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
    public bool CorrelatorData { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
    public bool CorrelatorDataSpecified { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privateData")]
    public bool PrivateData { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
    public bool PrivateDataSpecified { get; set; }
}
