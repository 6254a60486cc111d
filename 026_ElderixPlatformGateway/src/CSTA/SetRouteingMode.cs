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
    [System.Xml.Serialization.XmlRootAttribute("SetRouteingMode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SetRouteingMode : EntityBase<CSTA.SetRouteingMode>
    {
        #region Fields

private DeviceID deviceField;

private bool routeingModeField;

private CSTACommonArguments extensionsField;

#endregion


public SetRouteingMode()
{
this.extensionsField = new CSTACommonArguments();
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
[System.Xml.Serialization.XmlElementAttribute("routeingMode")]
public bool RouteingMode
{
    get
    {
        return this.routeingModeField;
    }
    set
    {
        this.routeingModeField = value;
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
