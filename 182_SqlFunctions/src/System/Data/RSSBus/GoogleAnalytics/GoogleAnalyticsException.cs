using System;
using System.Data;
using System.Data.Common;
using System.Runtime.Serialization;

namespace System.Data.RSSBus.GoogleAnalytics {
  /// <summary>
  /// An <see cref="System.Exception" /> generated in the RSSBus ADO.NET Provider for Google Analytics.
  /// </summary>
  [Serializable]
  public class GoogleAnalyticsException : DbException {
    /// <summary>
    /// Error code kept apart from the message so callers can read it without parsing; it is also
    /// written into serialized data under the key "code".
    /// </summary>
    internal int code = 0;

    /// <summary>
    /// Initializes a new instance of the GoogleAnalyticsException class with a specified error code and error message.
    /// </summary>
    /// <param name="code">The error code (SQLSTATE) associated with the exception.</param>
    /// <param name="message">Description of the error.</param>
    public GoogleAnalyticsException(int code, string message)
      : base("[" + code + "] " + message) {
      // The message already carries the code as a "[code] " prefix, e.g. code 500 gives "[500]
      // Could not execute...".
      this.code = code;
    }

    /// <summary>
    ///Initializes a new instance of the GoogleAnalyticsException class with a specified error code, error message, and inner exception that is the cause of the current exception. 
    /// </summary>
    /// <param name="code">The error (SQLSTATE) associated with the exception.</param>
    /// <param name="message">Description of the error.</param>
    /// <param name="innerException">An exception that is the cause of the current exception. If the innerException is not a nullreference (Nothing in Visual Basic), the current exception is raised in acatch block that handles the inner exception.</param>
    public GoogleAnalyticsException(int code, string message,
      Exception innerException)
      : base("[" + code + "] " + message, innerException) {
      // Same "[code] " prefix as the two-argument form; the inner exception is passed through
      // unchanged.
      this.code = code;
    }

    /// <summary>
    /// Initializes a new instance of the GoogleAnalyticsException class with serialized data.
    /// </summary>
    /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
    /// <param name="ctxt">The StreamingContext that contains contextual information about the source or destination.</param>
    protected GoogleAnalyticsException(SerializationInfo info,
      StreamingContext ctxt)
      : base(info, ctxt) {
      //Restore the Error code property
      code = (int)info.GetValue("code", typeof(int));
    }

    /// <summary>
    /// Sets the SerializationInfo with code information about the error represented by this <see cref="GoogleAnalyticsException" />.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void GetObjectData(SerializationInfo info,
      StreamingContext context) {
      //Save the code property
      info.AddValue("code", code);
      //Base implementation
      base.GetObjectData(info, context);
    }
  }
}
