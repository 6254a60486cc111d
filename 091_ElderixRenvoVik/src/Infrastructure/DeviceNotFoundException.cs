/*
 * Exception type for a device lookup that finds nothing, with the three standard constructors
 * passing message and inner exception to Exception.
 */
using System;
using System.Web;

namespace Elderix.RenvoVik.Infrastructure
{
  [Serializable]
  public class DeviceNotFoundException : Exception
  {
    public DeviceNotFoundException()
    {
    }

    public DeviceNotFoundException(string message)
      : base(message)
    {
    }

    public DeviceNotFoundException(string message, Exception innerException)
      : base(message, innerException)
    {
    }
  }
}
