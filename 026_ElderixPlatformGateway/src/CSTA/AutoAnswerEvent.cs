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
    [System.Xml.Serialization.XmlRootAttribute("AutoAnswerEvent", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class AutoAnswerEvent : EntityBase<AutoAnswerEvent>
    {
        #region Fields

private string monitorCrossRefIDField;

private SubjectDeviceID invokingDeviceField;

private bool autoAnswerOnField;

private long numberOfRingsField;

private bool numberOfRingsFieldSpecified;

private CSTACommonArguments extensionsField;

#endregion


public AutoAnswerEvent()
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
[System.Xml.Serialization.XmlElementAttribute("autoAnswerOn")]
public bool AutoAnswerOn
{
    get
    {
        return this.autoAnswerOnField;
    }
    set
    {
        this.autoAnswerOnField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("numberOfRings")]
public long NumberOfRings
{
    get
    {
        return this.numberOfRingsField;
    }
    set
    {
        this.numberOfRingsField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlIgnoreAttribute()]
[System.Xml.Serialization.XmlElementAttribute("numberOfRingsSpecified")]
public bool NumberOfRingsSpecified
{
    get
    {
        return this.numberOfRingsFieldSpecified;
    }
    set
    {
        this.numberOfRingsFieldSpecified = value;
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
