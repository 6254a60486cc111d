/*
 * Exception for an agent the server does not recognise. It carries the agent descriptor and the
 * PBX IP address, both empty by default. Only the descriptor is written to serialization data and
 * read back, so after a round-trip the address is empty again.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;

[Serializable]
public class UnknownAgentException : MediaServerException
{
    private const string cAgentDescriptor = "AgentDescriptor";

    /// <summary>
    /// The empty default is also what lets the deserialization constructor call GetType on this
    /// field.
    /// </summary>
    public string AgentDescriptor = string.Empty;
    /// <summary>
    /// Not included in GetObjectData, so a deserialized instance keeps this empty default.
    /// </summary>
    public string PbxIpAddress = string.Empty;

    public UnknownAgentException()
    {
    }

    public UnknownAgentException(string aMessage) : base(aMessage)
    {
    }

    /// <summary>
    /// Sets both extra fields; the other constructors leave them empty.
    /// </summary>
    public UnknownAgentException(string message, string agentIdentifier, string pbxIpAddress) : base(message)
    {
        this.AgentDescriptor = agentIdentifier;
        this.PbxIpAddress = pbxIpAddress;
    }

    public UnknownAgentException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
    {
        // The field initializer has already run, so AgentDescriptor.GetType() is string here and
        // the value is read back as a string.
        AgentDescriptor = (string)aInfo.GetValue(cAgentDescriptor, AgentDescriptor.GetType());
    }

    public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
    {
        base.GetObjectData(aInfo, aContext);
        // Uses the declared type of the descriptor, so a null descriptor is stored as null.
        aInfo.AddValue(cAgentDescriptor, AgentDescriptor, typeof(string));
    }
}
