using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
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
    [System.Xml.Serialization.XmlRootAttribute("AgentBusyEvent", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class AgentBusyEvent : EntityBase<CSTA.AgentBusyEvent>
    {
        #region Fields

private string monitorCrossRefIDField;

private SubjectDeviceID agentDeviceField;

private string agentIDField;

private DeviceID acdGroupField;

private PendingAgentState? pendingAgentStateField;

private EventCause? causeField;

private CSTACommonArguments extensionsField;

#endregion


public AgentBusyEvent()
{
this.extensionsField = new CSTACommonArguments();
this.acdGroupField = new DeviceID();
this.agentDeviceField = new SubjectDeviceID();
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
[System.Xml.Serialization.XmlElementAttribute("agentDevice")]
public SubjectDeviceID AgentDevice
{
    get
    {
        return this.agentDeviceField;
    }
    set
    {
        this.agentDeviceField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("agentID")]
public string AgentID
{
    get
    {
        return this.agentIDField;
    }
    set
    {
        this.agentIDField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("acdGroup")]
public DeviceID AcdGroup
{
    get
    {
        return this.acdGroupField;
    }
    set
    {
        this.acdGroupField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("pendingAgentState")]
public PendingAgentState PendingAgentState
{
    get
    {
        if ((this.pendingAgentStateField.HasValue == true))
        {
            return this.pendingAgentStateField.Value;
        }
        else
        {
            return PendingAgentState.agentNotReady;
        }
    }
    set
    {
        this.pendingAgentStateField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlIgnoreAttribute()]
[System.Xml.Serialization.XmlElementAttribute("pendingAgentStateSpecified")]
public bool PendingAgentStateSpecified
{
    get
    {
        return this.pendingAgentStateField.HasValue;
    }
    set
    {
        if ((value == false))
        {
            this.pendingAgentStateField = null;
        }
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlElementAttribute("cause")]
public EventCause Cause
{
    get
    {
        if ((this.causeField.HasValue == true))
        {
            return this.causeField.Value;
        }
        else
        {
            return EventCause.aCDBusy;
        }
    }
    set
    {
        this.causeField = value;
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlIgnoreAttribute()]
[System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
public bool CauseSpecified
{
    get
    {
        return this.causeField.HasValue;
    }
    set
    {
        if ((value == false))
        {
            this.causeField = null;
        }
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
