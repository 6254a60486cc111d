/*
 * Exception that carries the IDs of the queues referring to something, as a list of GUIDs. It
 * writes that list into serialization data under a fixed key and reads it back in the
 * deserialization constructor, so the list survives a round-trip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using jaltaRen.Configuration.BusinessObjects.MediaSync;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;

[Serializable]
public class ReferencedByQueuesException : MediaServerException, ISerializable
{
    /// <summary>
    /// Key that must match in GetObjectData and in the deserialization constructor, or the list is
    /// lost.
    /// </summary>
    private const string cReferencingQueuesDescriptor = "ReferencingQueuesDescriptor";
    /// <summary>
    /// Only the list constructor and the deserialization constructor set this; every other
    /// constructor leaves it null.
    /// </summary>
    public readonly List<Guid> ReferencingQueues;

    public ReferencedByQueuesException(List<Guid> aReferencingQueues)
    {
        ReferencingQueues = aReferencingQueues;
    }

    public ReferencedByQueuesException(){}

    public ReferencedByQueuesException(string aMessage) : base(aMessage) {}

    public ReferencedByQueuesException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException) {}

    public ReferencedByQueuesException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
    {
        // Reads back whatever GetObjectData stored under the key, including null.
        ReferencingQueues = (List<Guid>)aInfo.GetValue(cReferencingQueuesDescriptor, typeof(List<Guid>));
    }

    public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
    {
        base.GetObjectData(aInfo, aContext);
        // The base data is written first, then the list is added under the same key the
        // constructor reads.
        aInfo.AddValue(cReferencingQueuesDescriptor, ReferencingQueues);
    }
}
