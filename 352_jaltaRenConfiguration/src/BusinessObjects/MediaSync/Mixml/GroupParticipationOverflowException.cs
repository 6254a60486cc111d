/*
 * Media-server exception reporting that an agent exceeds the allowed number of group
 * participations. It carries the agent identifier and the limit, and both are saved and restored
 * through runtime serialization.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
    [Serializable]
    public class GroupParticipationOverflowException : MediaServerException
    {
        public string AgentIdentifier = string.Empty;
        /// <summary>
        /// Readonly, but assignable in the constructors. It stays -1 unless the two-argument
        /// constructor or deserialization supplies a value.
        /// </summary>
        public readonly int MaxGroupParticipation = -1;

        public GroupParticipationOverflowException()
        {}

        public GroupParticipationOverflowException(string aMessage) : base(aMessage)
        {}

        /// <summary>
        /// Sets only the agent and the limit; no message is passed to the base type.
        /// </summary>
        public GroupParticipationOverflowException(string aAgentIdentifier, int aMaxGroupParticipation)
        {
            MaxGroupParticipation = aMaxGroupParticipation;
            AgentIdentifier = aAgentIdentifier;
        }

        public GroupParticipationOverflowException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
        {
            // Field initialisers have already run, so AgentIdentifier is the empty string and
            // GetType() yields string; the int field works the same way.
            AgentIdentifier = (string) aInfo.GetValue(cAgentIdentifierDescriptor, AgentIdentifier.GetType());
            MaxGroupParticipation = (int) aInfo.GetValue(cMaxGroupDescriptor, MaxGroupParticipation.GetType());
        }

        public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            base.GetObjectData(aInfo, aContext);
            aInfo.AddValue(cAgentIdentifierDescriptor, AgentIdentifier, AgentIdentifier.GetType());
            aInfo.AddValue(cMaxGroupDescriptor, MaxGroupParticipation, MaxGroupParticipation.GetType());
        }

        /// <summary>
        /// The key strings only have to match between GetObjectData and the deserialization
        /// constructor, and both use these constants.
        /// </summary>
        private const string cAgentIdentifierDescriptor = "AgentDescriptor";
        private const string cMaxGroupDescriptor = "MaxGroupDescriptor";
    }
}
