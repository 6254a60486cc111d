using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Oranda.Communications;

namespace jaltaRen.Framework.Oranda.Communications.RealTime
{
    /// <summary>
    /// All available subscription states
    /// </summary>
    public enum SubscriptionState
    {
        /// <summary>
        /// Represent the first state in which client is connected to the event server
        /// </summary>
        Connected,
        
        /// <summary>
        /// Represents a state in which client needs to reload supervisor data
        /// </summary>
        Reload,
        
        /// <summary>
        /// Represents a state in which the client is disconnected from the event server
        /// </summary>
        Disconnected,
        
        /// <summary>
        /// Represents a state in which the client is reconnecting to the event server
        /// </summary>
        Reconnecting,

        /// <summary>
        /// Represent a state in which supervisor signs out from application
        /// </summary>
        Signout,

        /// <summary>
        /// Represents a state in which supervisor shuts down the app
        /// </summary>
        AppShutdown,

        /// <summary>
        /// Represents a state in which the wcf proxy becomes available
        /// </summary>
        WCFReady,

        /// <summary>
        /// QueueReady sits between WCFReady and Unknown. Its position fixes the underlying value of
        /// Unknown.
        /// </summary>
        QueueReady,

        /// <summary>
        /// Represents a state unknown
        /// </summary>
        Unknown
    }

    /// <summary>
    /// The list of all the available event types.  
    /// NOTICE that server-generated structure is necessary for client-presentation to deserialize the message as the correct type.  
    /// If any value is changed on the server, it will be changed on the client as well.  The bottom line is:
    /// DO NOT MODIFY !!!
    /// </summary>
    public enum EventType
    {
        /// <summary>Event Ignited</summary>
        Ignite,

        /// <summary>Agent state changed</summary>
        AgentState,

        /// <summary>Agent shift changed</summary>
        AgentShift,

        /// <summary>Queue now changed</summary>
        QueueNow,

        /// <summary>Queue total changed</summary>
        QueueTotal,

        /// <summary>Y.S. Employee Updated</summary>
        YSEmployee,

        /// <summary>Asp.net Pulse.</summary>
        Pulse,

        /// <summary>Client Side Specific: Service Connection Notification</summary>
        Subscription,

        /// <summary>Client Side Specific: Cancel an event in the UI Thread's Queue</summary>
        None
    }

    /// <summary>
    /// Implementations must make Deserialize accept exactly the string that Serialize produces, so
    /// that events survive the round trip between server and client.
    /// </summary>
    internal interface IRealTimeEventArgs
    {
        string Serialize();
        /// <summary>
        /// Deserialize fills the existing instance rather than returning a new one, so the object
        /// must be constructed before it is called.
        /// </summary>
        void Deserialize(string SerializedInput); 
    }
}
