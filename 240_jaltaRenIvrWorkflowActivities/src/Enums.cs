/*
 * Defines the option sets used by the workflow activities: command, query form, web service,
 * callback and transfer destinations, email format and priority, device mode and transfer type.
 * Email format, email priority and transfer type convert to and from text through
 * LocalizedEnumConverter.
 */
using System;
using syscomp = System.ComponentModel;
using jaltaRen.Framework.Common;

namespace jaltaRen.Ivr.Workflow.Activities
{
  public enum CommandType
  {
    Query = 0,
    Write = 1
  }

  public enum QueryFormType
  {
    Simple = 0,
    Advanced = 1,
    SimpleWrite = 2
  }

  public enum WebServiceType
  {
    SOAP = 0,
    REST = 1
  }

  public enum eCallbackDestinationType
  {
    String = 0,
    Queue = 1,
    Variable = 2,
    Extension = 3,
    Agent = 4,
    VirtualQueue = 5
  }

  [syscomp.TypeConverter(typeof(LocalizedEnumConverter))]
  public enum eEmailFormatType
  {
    Text = 0,
    Html = 1
  }

  [syscomp.TypeConverter(typeof(LocalizedEnumConverter))]
  public enum eEmailPriorityType
  {
    Normal = 0,
    Low = 1,
    High = 2
  }

  public enum eSetDeviceModeOfOperationType
  {
    Any = 0,
    HuntGroup = 1,
    /// <summary>
    /// Values are explicit and 2 has no member, so casting the integer 2 gives an unnamed value
    /// rather than Extension.
    /// </summary>
    Extension = 3,
    Unknown = 4
  }

  public enum eTransferDestinationType
  {
    String = 0,
    Queue = 1,
    Variable = 2,
    VirtualQueue = 3,
    Extension = 4
  }

  [syscomp.TypeConverter(typeof(LocalizedEnumConverter))]
  public enum eTransferType
  {
    Blind = 0,
    Supervised = 1
  }
}
