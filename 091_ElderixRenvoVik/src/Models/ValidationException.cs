/*
 * Exception type for validation failures, with the three standard constructors forwarding message
 * and inner exception to Exception.
 */
using System;
using System.Web;

namespace Elderix.RenvoVik.Models
{
  public class ValidationException : Exception
  {
    public ValidationException()
    {
    }

    public ValidationException(string message)
      : base(message)
    {
    }

    public ValidationException(string message, Exception innerException)
      : base(message, innerException)
    {
    }
  }
}
