/*
 * Holds a server status snapshot: server and application uptimes, server clock, readiness, and two
 * connection flags, with no logic of its own.
 */
using System;

namespace Elderix.RenvoVik.Models
{
    public class ServerStatusModel
    {
        public TimeSpan ServerUpTime { get; set; }

        public DateTimeOffset ServerTime { get; set; }

        public TimeSpan ApplicationUpTime { get; set; }

        public bool IsReady { get; set; }

        public bool IsRealtimeConnected { get; set; }

        public bool IsDataAccessConnected { get; set; }
    }
}
