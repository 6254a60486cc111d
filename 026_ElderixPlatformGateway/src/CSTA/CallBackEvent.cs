using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CallBackEvent", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class CallBackEvent : EntityBase<CallBackEvent>
    {
        #region Fields

private string monitorCrossRefIDField;

private SubjectDeviceID originatingDeviceField;

private SubjectDeviceID targetDeviceField;

private bool callBackSetCanceledField;

private CSTACommonArguments extensionsField;

#endregion


public CallBackEvent()
{
this.extensionsField = new CSTACommonArguments();
this.targetDeviceField = new SubjectDeviceID();
this.originatingDeviceField = new SubjectDeviceID();
}

		#region Properties


/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
public string MonitorCrossRefID
{
    get
    {
        return this.monitorCrossRefIDField;
    }
    set
    {
        this.monitorCrossRefIDField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("originatingDevice")]
public SubjectDeviceID OriginatingDevice
{
    get
    {
        return this.originatingDeviceField;
    }
    set
    {
        this.originatingDeviceField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("targetDevice")]
public SubjectDeviceID TargetDevice
{
    get
    {
        return this.targetDeviceField;
    }
    set
    {
        this.targetDeviceField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("callBackSetCanceled")]
public bool CallBackSetCanceled
{
    get
    {
        return this.callBackSetCanceledField;
    }
    set
    {
        this.callBackSetCanceledField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("extensions")]
public CSTACommonArguments Extensions
{
    get
    {
        return this.extensionsField;
    }
    set
    {
        this.extensionsField = value;
    }
}

		#endregion
	}
}
