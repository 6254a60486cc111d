/*
 * Plain data classes for the messages a softphone server sends back to its clients. Each class
 * carries a message kind in SoftphoneMessageType. Ack variants also carry an AckMessageType, a
 * return code and the tag of the client request they answer. Constructors chain from the simplest
 * overload down to one that sets the type fields, so a subclass constructor runs after its base
 * and its AckMessageType replaces the base value.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.RTStream.Softphone
{
    #region Server message classes
    /// <summary>
    /// Base class of the serverMessage
    /// </summary>
    public abstract class ServerMessage
    {
        /// <summary>
        /// The base sets Unknown; each subclass constructor replaces it with its own kind.
        /// </summary>
        public ServerMessageType SoftphoneMessageType;

        public ServerMessage()
        {
            SoftphoneMessageType = ServerMessageType.Unknown;
        }
    }

    /// <summary>
    /// wrapper around TAPI/RTDevice call control event 
    /// </summary>
    public class ServerCallControlEventMessage : ServerMessage
    {
        public int NodeID;
        /// <summary>
        /// Holds the event text as received; the parameterless constructor sets "" rather than
        /// null.
        /// </summary>
        public string RawCallControlEvent; //raw tapi/rt event

        public ServerCallControlEventMessage()
            : this("")
        {
        }

        /// <summary>
        /// NodeID is left at 0 here; only the two-argument overload sets it.
        /// </summary>
        public ServerCallControlEventMessage(string rawCallControlEvent)
        {
            SoftphoneMessageType = ServerMessageType.CallControlEvent;
            this.RawCallControlEvent = rawCallControlEvent;
        }

        public ServerCallControlEventMessage(string rawCallControlEvent, int nodeID)
            : this(rawCallControlEvent)
        {
            this.NodeID = nodeID;
        }
    }

    /// <summary>
    /// message - that reports service/node connection state change 
    /// </summary>
    public class ServerNodeConnectionStateMessage : ServerMessage
    {
        public int NodeID;
        /// <summary>
        /// Defaults to Unknown through the parameterless constructor.
        /// </summary>
        public NodeConnectionState NodeConnectionState;

        public ServerNodeConnectionStateMessage()
            : this(NodeConnectionState.Unknown)
        {
        }

        public ServerNodeConnectionStateMessage(NodeConnectionState nodeConnectionState)
        {
            SoftphoneMessageType = ServerMessageType.NodeConnectionState;
            this.NodeConnectionState = nodeConnectionState;
        }

        public ServerNodeConnectionStateMessage(NodeConnectionState nodeConnectionState, int nodeID)
            : this(nodeConnectionState)
        {
            this.NodeID = nodeID;
        }
    }

    /// <summary>
    /// generic message that is sent as a response to ack client's message 
    /// </summary>
    public class ServerAckMessage : ServerMessage
    {
        /// <summary>
        /// Stays -1 for every overload except the two-argument one; subclasses chain through
        /// ServerAckMessage(int), so they must assign it afterwards.
        /// </summary>
        public Int16 ClientMessageTag;
        public int ReturnCode; //pbx specific ack code
        public ServerAckMessageType AckMessageType;

        public ServerAckMessage()
            : this(-1)
        {
        }

        public ServerAckMessage(int returnCode)
            : this(-1, returnCode)
        {
        }

        /// <summary>
        /// Every ack subclass ends here first and receives GeneralServerAck before its own
        /// constructor body replaces it.
        /// </summary>
        public ServerAckMessage(Int16 clientMessageTag, int returnCode)
        {
            SoftphoneMessageType = ServerMessageType.Ack;
            AckMessageType = ServerAckMessageType.GeneralServerAck;
            this.ReturnCode = returnCode;
            this.ClientMessageTag = clientMessageTag;
        }
    }

    /// <summary>
    /// ack is Monitor Ack 
    /// </summary>
    public class ServerMonitorAckMessage : ServerAckMessage
    {
        /// <summary>
        /// Defaults to -1 here, whereas the other NodeID fields in this file default to 0.
        /// </summary>
        public int NodeID;
        /// <summary>
        /// Left null by every constructor.
        /// </summary>
        public KeyValuePair<string, int>[] Lines;

        public ServerMonitorAckMessage() : this(-1)
        {
        }

        /// <summary>
        /// Chain order: ServerAckMessage(-1, returnCode) sets GeneralServerAck, then this body sets
        /// MonitorAck and NodeID -1.
        /// </summary>
        public ServerMonitorAckMessage(int returnCode) : base(returnCode)
        {
            SoftphoneMessageType = ServerMessageType.Ack;
            AckMessageType = ServerAckMessageType.MonitorAck;
            NodeID = -1;
        }
        public ServerMonitorAckMessage(int returnCode, int NodeID) : this(returnCode)
        {
            this.NodeID = NodeID;
        }
    }

    /// <summary>
    /// Ack for device control message 
    /// </summary>
    public class ServerDeviceControlAck : ServerAckMessage
    {
        public ServerDeviceControlAck() : this(-1)
        {
        }

        /// <summary>
        /// SoftphoneMessageType stays Ack from the base; only the ack kind changes.
        /// </summary>
        public ServerDeviceControlAck(int returnCode) : base(returnCode)
        {
            this.AckMessageType = ServerAckMessageType.DeviceControlAck;
        }
    }

    /// <summary>
    /// message that reports call forward feature state
    /// </summary>
    public class ServerForwardFeatureStateMessage : ServerAckMessage
    {
        public bool NAExtEnabled;
        public bool NAIntEnabled;
        public bool BusyExtEnabled;
        public bool BusyIntEnabled;
        public bool AlwaysEnabled;

        public string NAExtDestination;
        public string NAIntDestination;
        public string BusyExtDestination;
        public string BusyIntDestination;
        public string AlwaysDestination;

        public ServerForwardFeatureStateMessage() : this(-1)
        {            
        }

        /// <summary>
        /// The five flags and five destinations are not set here; the bools default to false and
        /// the strings to null.
        /// </summary>
        public ServerForwardFeatureStateMessage(int returnCode) : base(returnCode)
        {
            SoftphoneMessageType = ServerMessageType.Ack;
            AckMessageType = ServerAckMessageType.GetForwardFeatureStateAck;
        }
    }

    public class ServerExtensionFeatureStateMessage : ServerAckMessage
    {
        public string AgentLoggedIn;
        public bool IsDND;
        public bool IsMakeBusy;
        public bool IsAutoAnswer;
        public bool IsMessageWaiting;
        public string HotdeskUserDN;
        public string RegistrationDN;

        public ServerExtensionFeatureStateMessage() : this(-1)
        {            
        }

        /// <summary>
        /// The agent, DND, busy, auto-answer and message-waiting values are left at their defaults
        /// for the caller to fill in.
        /// </summary>
        public ServerExtensionFeatureStateMessage(int returnCode) : base(returnCode)
        {
            SoftphoneMessageType = ServerMessageType.Ack;
            AckMessageType = ServerAckMessageType.GetExtensionFeatureStateAck;
        }
    }

    /// <summary>
    /// Message that reports Device snapshot Info
    /// </summary>
    public class ServerSnapShotInfoDeviceMessage : ServerAckMessage
    {
        public int CallRefID;
        public int CallState;
        public int isWorkTimerActive;
        public string DN;
        public string OtherDeviceID;
        public string OtherDeviceName;

        public string GlobalCallId;
        public string PrimaryGlobalCallId;
        public string SecondaryGlobalCallId;

        public ServerSnapShotInfoDeviceMessage() : this(-1)
        {
        }

        /// <summary>
        /// Only the ack kind is set; the snapshot fields keep their defaults until they are
        /// assigned.
        /// </summary>
        public ServerSnapShotInfoDeviceMessage(int returnCode)
            : base(returnCode)
        {
            SoftphoneMessageType = ServerMessageType.Ack;
            AckMessageType = ServerAckMessageType.GetSnapShotInfoDevieAck;
        }
    }

    /// <summary>
    /// message that reports queue feature status
    /// </summary>
    public class ServerQueueFeatureStateMessage : ServerAckMessage
    {
        public bool IsDND;

        public ServerQueueFeatureStateMessage()
            : this(-1)
        {
        }

        /// <summary>
        /// IsDND defaults to false until it is assigned.
        /// </summary>
        public ServerQueueFeatureStateMessage(int returnCode)
            : base(returnCode)
        {
            SoftphoneMessageType = ServerMessageType.Ack;
            AckMessageType = ServerAckMessageType.GetQueueFeatureStateAck;
        }
    }
    #endregion
}
