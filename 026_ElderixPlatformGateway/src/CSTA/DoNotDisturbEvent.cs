using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Elderix.PlatformGateway.CSTA
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DoNotDisturbEvent", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class DoNotDisturbEvent : EntityBase<DoNotDisturbEvent>
    {
        #region Fields

private string monitorCrossRefIDField;

private SubjectDeviceID deviceField;

private bool doNotDisturbOnField;

private CallOrigination callOriginationField;

private List<DeviceID> callingDeviceListField;

private CSTACommonArguments extensionsField;

#endregion


public DoNotDisturbEvent()
{
this.extensionsField = new CSTACommonArguments();
this.callingDeviceListField = new List<DeviceID>();
this.callOriginationField = new CallOrigination();
this.deviceField = new SubjectDeviceID();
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
[System.Xml.Serialization.XmlElementAttribute("device")]
public SubjectDeviceID Device
{
    get
    {
        return this.deviceField;
    }
    set
    {
        this.deviceField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("doNotDisturbOn")]
public bool DoNotDisturbOn
{
    get
    {
        return this.doNotDisturbOnField;
    }
    set
    {
        this.doNotDisturbOnField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("callOrigination")]
public CallOrigination CallOrigination
{
    get
    {
        return this.callOriginationField;
    }
    set
    {
        this.callOriginationField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlArrayAttribute("callingDeviceList")]
[System.Xml.Serialization.XmlArrayItemAttribute("callingDevice", IsNullable=false)]
public List<DeviceID> CallingDeviceList
{
    get
    {
        return this.callingDeviceListField;
    }
    set
    {
        this.callingDeviceListField = value;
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
