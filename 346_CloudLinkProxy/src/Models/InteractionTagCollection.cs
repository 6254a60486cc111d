/*
 * Tracks one interaction's tags in a concurrent dictionary keyed by tag id, seeded with the
 * constructor's tag.
 */
using System;
using System.Collections.Concurrent;
using JalreNo.Chat.Generated.Model;

namespace CloudLinkProxy.Models
{
    public class InteractionTagCollection
    {
        public InteractionTagCollection(Guid interactionId, Tag tag)
        {
            InteractionId = interactionId;
            
            Tags = new ConcurrentDictionary<string, Tag>();
            Update(tag);
        }

        public Guid InteractionId { get; private set; }

        public ConcurrentDictionary<string, Tag> Tags { get; private set; }

        public void Update(Tag tag)
        {
            // A tag with an existing Id replaces the old one, so each id holds its latest value.
            Tags
                .AddOrUpdate(
                    tag.Id,
                    tag,
                    (k, v) => tag);
        }
    }
}
