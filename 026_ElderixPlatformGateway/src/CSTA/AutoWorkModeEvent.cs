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
    [System.Xml.Serialization.XmlRootAttribute("AutoWorkModeEvent", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class AutoWorkModeEvent : EntityBase<AutoWorkModeEvent>
    {
        #region Fields

private string monitorCrossRefIDField;

private SubjectDeviceID invokingDeviceField;

private bool autoWorkOnField;

private long autoWorkIntervalField;

private CSTACommonArguments extensionsField;

#endregion


public AutoWorkModeEvent()
{
this.extensionsField = new CSTACommonArguments();
this.invokingDeviceField = new SubjectDeviceID();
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
[System.Xml.Serialization.XmlElementAttribute("invokingDevice")]
public SubjectDeviceID InvokingDevice
{
    get
    {
        return this.invokingDeviceField;
    }
    set
    {
        this.invokingDeviceField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("autoWorkOn")]
public bool AutoWorkOn
{
    get
    {
        return this.autoWorkOnField;
    }
    set
    {
        this.autoWorkOnField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("autoWorkInterval")]
public long AutoWorkInterval
{
    get
    {
        return this.autoWorkIntervalField;
    }
    set
    {
        this.autoWorkIntervalField = value;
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
