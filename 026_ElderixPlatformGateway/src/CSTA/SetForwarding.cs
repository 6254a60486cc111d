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
    [System.Xml.Serialization.XmlRootAttribute("SetForwarding", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SetForwarding : EntityBase<SetForwarding>
    {
        #region Fields

private DeviceID deviceField;

private bool activateForwardField;

private ForwardingType? forwardingTypeField;

private DeviceID forwardDNField;

private long ringCountField;

private bool ringCountFieldSpecified;

private string ringDurationField;

private CSTACommonArguments extensionsField;

#endregion


public SetForwarding()
{
this.extensionsField = new CSTACommonArguments();
this.forwardDNField = new DeviceID();
this.deviceField = new DeviceID();
}

		#region Properties


/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("device")]
public DeviceID Device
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
[System.Xml.Serialization.XmlElementAttribute("activateForward")]
public bool ActivateForward
{
    get
    {
        return this.activateForwardField;
    }
    set
    {
        this.activateForwardField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("forwardingType")]
public ForwardingType ForwardingType
{
    get
    {
        if ((this.forwardingTypeField.HasValue == true))
        {
            return this.forwardingTypeField.Value;
        }
        else
        {
            return ForwardingType.forwardImmediate;
        }
    }
    set
    {
        this.forwardingTypeField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlIgnoreAttribute()]
[System.Xml.Serialization.XmlElementAttribute("forwardingTypeSpecified")]
public bool ForwardingTypeSpecified
{
    get
    {
        return this.forwardingTypeField.HasValue;
    }
    set
    {
        if ((value == false))
        {
            this.forwardingTypeField = null;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("forwardDN")]
public DeviceID ForwardDN
{
    get
    {
        return this.forwardDNField;
    }
    set
    {
        this.forwardDNField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("ringCount")]
public long RingCount
{
    get
    {
        return this.ringCountField;
    }
    set
    {
        this.ringCountField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlIgnoreAttribute()]
[System.Xml.Serialization.XmlElementAttribute("ringCountSpecified")]
public bool RingCountSpecified
{
    get
    {
        return this.ringCountFieldSpecified;
    }
    set
    {
        this.ringCountFieldSpecified = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute(DataType="integer", ElementName="ringDuration")]
public string RingDuration
{
    get
    {
        return this.ringDurationField;
    }
    set
    {
        this.ringDurationField = value;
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
