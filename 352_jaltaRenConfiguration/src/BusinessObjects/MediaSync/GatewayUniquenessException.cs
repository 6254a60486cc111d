using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
  /// <summary>
  /// This exception is used to indicate that we are trying to save a duplicate Gateway.
  /// This can be because the Gateway already exists in our system and is not uniquely
  /// identified by the IP Address and IP Interface Node.
  /// </summary>
  [Serializable]
  public class GatewayUniquenessException : UniqueConstraintException
  {
    public GatewayUniquenessException()
    {
    }

    /// <summary>
    /// Passes the constraint values that collided to the base so they can be reported.
    /// </summary>
    public GatewayUniquenessException(Hashtable aConstraints) : base(aConstraints)
    {
    }

    public GatewayUniquenessException(string aMessage) : base(aMessage)
    {
    }

    public GatewayUniquenessException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
    {
    }

    /// <summary>
    /// Keeps the exception serializable; this class adds no state beyond the base.
    /// </summary>
    public GatewayUniquenessException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
    {
    }
  }
}
