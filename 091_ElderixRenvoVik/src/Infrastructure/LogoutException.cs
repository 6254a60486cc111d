/*
 * Exception type signalling a logout, with the three standard constructors forwarding message and
 * inner exception to Exception.
 */
using System;
using System.Web;

namespace Elderix.RenvoVik.Infrastructure
{
  [Serializable]
  public class LogoutException : Exception
  {
    public LogoutException()
    {
    }

    public LogoutException(string message)
      : base(message)
    {
    }

    public LogoutException(string message, Exception innerException)
      : base(message, innerException)
    {
    }
  }
}
