/*
 * Exception that QueueAdapter throws when a queue write fails and a transfer dialable does not
 * resolve to a queue or extension on the same server or cluster. The original server error is kept
 * as the inner exception.
 */
using System;
using System.Runtime.Serialization;
using MediaServerException = jaltaRen.Configuration.BusinessObjects.MediaSync.MediaServerException;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;

[Serializable]
public class QueueTransferDialableException : MediaServerException
{
    public QueueTransferDialableException()
    {
    }

    public QueueTransferDialableException(string aMessage) : base(aMessage)
    {
    }

    public QueueTransferDialableException(string aMessage, Exception aInnerException)
        : base(aMessage, aInnerException)
    {
    }

    /// <summary>
    /// Used by QueueAdapter: the message is empty and the cause is carried only by the inner
    /// exception.
    /// </summary>
    public QueueTransferDialableException(Exception aInnerException)
        : base(string.Empty, aInnerException)
    {
    }

    /// <summary>
    /// Deserialization constructor; adds no state of its own.
    /// </summary>
    public QueueTransferDialableException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
    {
    }
}
