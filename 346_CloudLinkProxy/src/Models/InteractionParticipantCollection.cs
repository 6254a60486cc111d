/*
 * Tracks one interaction's participants in a concurrent dictionary keyed by user id, seeded with
 * the constructor's participant.
 */
using System;
using System.Collections.Concurrent;

namespace CloudLinkProxy.Models
{
    public class InteractionParticipantCollection
    {
        public InteractionParticipantCollection(Guid interactionId, CloudlinkParticipant participant)
        {
            InteractionId = interactionId;

            Participants = new ConcurrentDictionary<string, CloudlinkParticipant>();
            Update(participant);
        }

        public Guid InteractionId { get; private set; }

        public ConcurrentDictionary<string, CloudlinkParticipant> Participants { get; private set; }

        public void Update(CloudlinkParticipant participant)
        {
            // A later update for the same Participant.UserId replaces the earlier entry; a null
            // UserId throws ArgumentNullException.
            Participants
                .AddOrUpdate(
                    participant.Participant.UserId,
                    participant,
                    (k, v) => participant);
        }
    }
}
