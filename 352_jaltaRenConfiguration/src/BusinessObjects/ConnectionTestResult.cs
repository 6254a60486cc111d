/*
 * Success is 0, so a default or unset value reads as Success.
 */
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects
{
  [TypeConverter(typeof (LocalizedEnumConverter<ConnectionTestResult>))]
  public enum ConnectionTestResult
  {
    Success,
    Failure
  }
}
