/*
 * Reports a media server failure while deleting a device and carries the device's name and
 * reporting value. Both survive serialization: GetObjectData writes them, and the serialization
 * constructor reads them back under the same two keys.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
  [Serializable]
  public class ResilientDeviceDeleteException : MediaServerException, ISerializable
  {
    private const string cNameTag = "NameTag";
    private const string cReportingTag = "ReportingTag";
    public readonly string DeviceName;

    public readonly string DeviceReporting;

    public ResilientDeviceDeleteException(string name, string reporting)
    {
      DeviceName = name; 
      DeviceReporting = reporting;
    }
    
    #region Construction

    public ResilientDeviceDeleteException(string name, string reporting, string aMessage) : base(aMessage)
    {
      DeviceName = name; 
      DeviceReporting = reporting;
    }

    /// <summary>
    /// This overload leaves DeviceName and DeviceReporting null.
    /// </summary>
    public ResilientDeviceDeleteException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
    {
    }

    /// <summary>
    /// Constructor provided to support exception serialization.
    /// </summary>
    /// <param name="aInfo"></param>
    /// <param name="aContext"></param>
    public ResilientDeviceDeleteException(SerializationInfo aInfo, StreamingContext aContext)
      : base(aInfo, aContext)
    {
      // Keys must match those written in GetObjectData; a missing key makes GetString throw
      // SerializationException.
      DeviceName = aInfo.GetString(cNameTag);
      DeviceReporting = aInfo.GetString(cReportingTag);
    }

    #endregion

    #region Overrides of Exception

    public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
    {
      // Base values are written first so the message and inner exception survive together with the
      // device fields.
      base.GetObjectData(aInfo, aContext);
      aInfo.AddValue(cNameTag, DeviceName);
      aInfo.AddValue(cReportingTag, DeviceReporting);
    }

    #endregion

  }
}
