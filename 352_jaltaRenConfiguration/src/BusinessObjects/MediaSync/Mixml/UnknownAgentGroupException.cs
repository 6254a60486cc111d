/*
 * Exception for an agent group the server does not recognise; it adds no state beyond
 * MediaServerException and only provides the usual constructors.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;

[Serializable]
public class UnknownAgentGroupException : MediaServerException
{
    public UnknownAgentGroupException()
    {
    }

    public UnknownAgentGroupException(string aMessage) : base(aMessage)
    {
    }

    public UnknownAgentGroupException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
    {
    }

    /// <summary>
    /// Deserialization constructor; nothing extra to restore.
    /// </summary>
    public UnknownAgentGroupException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
    {
    }
}
