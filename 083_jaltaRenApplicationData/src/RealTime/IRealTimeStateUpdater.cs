/*
 * Publishes two notifications through standard EventHandler events: media time changes and agent
 * presence changes.
 */
using System;
using jaltaRen.RTClient;

namespace jaltaRen.Application.Data.RealTime
{
    public interface IRealTimeStateUpdater
    {
        event EventHandler<MediaTimeChangedEventArgs> MediaTimeChanged;
        event EventHandler<PresenceEventArgs> AgentPresenceChanged;
    }
}
