/*
 * Signals a media server failure tied to one agent and carries that agent's id. The id survives
 * serialization: GetObjectData stores it under a fixed key, and the serialization constructor
 * reads it back from the same key.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
  [Serializable]
  public class ClusteredHotdeskAgentDeleteException : MediaServerException, ISerializable
  {
    private const string cAgentIdTag = "AgentIdTag";
    public readonly string AgentId;

    public ClusteredHotdeskAgentDeleteException(string aAgentId)
    {
      AgentId = aAgentId;
    }
    
    #region Construction

    public ClusteredHotdeskAgentDeleteException(string aAgentId, string aMessage) : base(aMessage)
    {
      AgentId = aAgentId;
    }

    /// <summary>
    /// This overload leaves AgentId null.
    /// </summary>
    public ClusteredHotdeskAgentDeleteException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
    {
    }

    /// <summary>
    /// Constructor provided to support exception serialization.
    /// </summary>
    /// <param name="aInfo"></param>
    /// <param name="aContext"></param>
    public ClusteredHotdeskAgentDeleteException(SerializationInfo aInfo, StreamingContext aContext)
      : base(aInfo, aContext)
    {
      // This key must match the one written in GetObjectData, because GetString throws
      // SerializationException when the key is absent.
      AgentId = aInfo.GetString(cAgentIdTag);
    }

    #endregion

    #region Overrides of Exception

    public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
    {
      base.GetObjectData(aInfo, aContext);
      aInfo.AddValue(cAgentIdTag, AgentId);
    }

    #endregion

  }
}
