// Stand-in for the Elderix.Dralelio CSTA library: the call events a switch's CSTA (ECMA-323) stream delivers, as
// 041's CTI mappers (CSTACall*Event) read them. Only the members those mappers call: each event carries the switch
// it came from (Pbx), its ECMA-323 cause name and its connections and devices.
using System;
using System.Collections.Generic;

namespace Elderix.Dralelio
{
    /// <summary>A connection: the call and the device on it (and the device's configuration key, when known).</summary>
    public class CSTAConnectionID
    {
        public string CallID { get; set; }
        public string DeviceID { get; set; }
        public Guid DevicePkey { get; set; }
    }

    /// <summary>A device named by an event.</summary>
    public class CSTADeviceID
    {
        public string DeviceID { get; set; }
    }

    /// <summary>One party of a conference or transfer.</summary>
    public class Connection
    {
        public CSTAConnectionID Party { get; set; }
    }

    /// <summary>What every CSTA event carries: the switch that sent it and its cause (ECMA-323 name, e.g. "newCall").</summary>
    public abstract class CSTAEvent
    {
        public string Pbx { get; set; }
        public string Cause { get; set; }
    }

    public class CSTAConferenceEvent : CSTAEvent
    {
        public CSTAConnectionID PrimaryOldCall { get; set; }
        public CSTADeviceID ConferenceController { get; set; }
        public CSTADeviceID AddedParty { get; set; }
        public List<Connection> ConferenceConnections { get; set; } = new List<Connection>();
    }

    public class CSTAConnectionClearedEvent : CSTAEvent
    {
        public CSTAConnectionID DroppedConnection { get; set; }
        public CSTADeviceID ReleasingDevice { get; set; }
    }

    public class CSTADeliveredEvent : CSTAEvent
    {
        public CSTAConnectionID Connection { get; set; }
        public CSTADeviceID AlertingDevice { get; set; }
        public CSTADeviceID CallingDevice { get; set; }
        public CSTADeviceID CalledDevice { get; set; }
        public CSTADeviceID LastRedirectionDevice { get; set; }
    }

    public class CSTADivertedEvent : CSTAEvent
    {
        public CSTAConnectionID Connection { get; set; }
        public CSTADeviceID DivertingDevice { get; set; }
        public CSTADeviceID NewDestination { get; set; }
    }

    public class CSTAEstablishedEvent : CSTAEvent
    {
        public CSTAConnectionID EstablishedConnection { get; set; }
        public CSTADeviceID AnsweringDevice { get; set; }
        public CSTADeviceID CallingDevice { get; set; }
        public CSTADeviceID CalledDevice { get; set; }
    }

    public class CSTAHeldEvent : CSTAEvent
    {
        public CSTAConnectionID HeldConnection { get; set; }
        public CSTADeviceID HoldingDevice { get; set; }
    }

    public class CSTAInServiceEvent : CSTAEvent
    {
        public CSTAConnectionID Connection { get; set; }
    }

    public class CSTAOutOfServiceEvent : CSTAEvent
    {
        public CSTAConnectionID Connection { get; set; }
    }

    /// <summary>A monitor set on (Set) or removed from a device.</summary>
    public class CSTAMonitorConfEvent : CSTAEvent
    {
        public string DeviceID { get; set; }
        public bool Set { get; set; }
    }

    public class CSTAOriginatedEvent : CSTAEvent
    {
        public CSTAConnectionID OriginatedConnection { get; set; }
        public CSTADeviceID CalledDevice { get; set; }
    }

    public class CSTARetrievedEvent : CSTAEvent
    {
        public CSTAConnectionID RetrievedConnection { get; set; }
        public CSTADeviceID RetrievingDevice { get; set; }
    }

    public class CSTAServiceInitiatedEvent : CSTAEvent
    {
        public CSTAConnectionID InitiatedConnection { get; set; }
    }

    public class CSTATransferredEvent : CSTAEvent
    {
        public CSTAConnectionID PrimaryOldCall { get; set; }
        public CSTAConnectionID SecondaryOldCall { get; set; }
        public CSTADeviceID TransferringDevice { get; set; }
        public CSTADeviceID TransferredDevice { get; set; }
        public List<Connection> TransferredConnections { get; set; } = new List<Connection>();
    }
}
