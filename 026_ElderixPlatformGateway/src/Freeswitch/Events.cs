/*
 * Wraps a list of Event values with add, clear, count and read-only indexed access, and builds a
 * preset set of channel events.
 */
using System.Collections.Generic;

namespace Elderix.PlatformGateway.Freeswitch
{
    public class Events // Type-safe container for Freeswitch events           
    {
        private IList<Event> m_events = new List<Event>();

        public Events() {}

        /// <summary>
        /// Adds each argument in the order given; duplicates are kept.
        /// </summary>
        public Events(params Event[] parameters)
        {
            foreach (Event e in parameters)
            {
                Add(e);
            }
        }

        public void Add(Event e)
        {
            m_events.Add(e);
        }

        /// <summary>
        /// Passes the index straight to the list, so an index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Event this[int index] // Indexer       
        {
            get { return m_events[index]; }
        }

        public void Clear()
        {
            m_events.Clear();
        }

        public int Count
        {
            get { return m_events.Count; }
        }

        /// <summary>
        /// Returns a new instance on every call, holding the twelve channel events in a fixed
        /// order, so callers may change it without affecting one another.
        /// </summary>
        public static Events GetChannelEvents() // Create & Populate       
        {
            Events events = new Events();
            events.Add(Event.ChannelAnswer);
            events.Add(Event.ChannelBridge);
            events.Add(Event.ChannelCreate);
            events.Add(Event.ChannelDestroy);
            events.Add(Event.ChannelExecute);
            events.Add(Event.ChannelHangup);
            events.Add(Event.ChannelOutgoing);
            events.Add(Event.ChannelPark);
            events.Add(Event.ChannelProgress);
            events.Add(Event.ChannelState);
            events.Add(Event.ChannelUnbridge);
            events.Add(Event.ChannelUnpark);

            return events;
        }
    }

    
}
