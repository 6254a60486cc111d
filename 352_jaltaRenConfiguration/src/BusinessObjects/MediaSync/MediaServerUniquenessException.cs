using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
  /// <summary>
  /// This exception is used to indicate that we are trying to save a duplicate media server.
  /// This can be because the media server name already exists in our system and is not uniquely
  /// identified by the ICP PBX IP Address.
  /// </summary>
  [Serializable]
  public class MediaServerUniquenessException : UniqueConstraintException
  {
    public MediaServerUniquenessException()
    {
    }

    public MediaServerUniquenessException(Hashtable aConstraints) : base(aConstraints)
    {
    }

    public MediaServerUniquenessException(string aMessage) : base(aMessage)
    {
    }

    public MediaServerUniquenessException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
    {
    }

    public MediaServerUniquenessException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
    {
    }
  }
}
