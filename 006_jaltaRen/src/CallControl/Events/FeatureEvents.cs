using System;

namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// An Event class to model the The Feature Events and contain an unspecified event payload.
    /// This is the base class for all callcontrol feature events.
    /// </summary>
    public abstract class FeatureEvent : BaseCallControlEvent
    {
        /// <summary>
        /// Instantiates a new FeatureEvent.
        /// </summary>
        public FeatureEvent()
        {
            // Sets the class to FeatureEvent, so these events route apart from call events.
            this.EventClass = jaltaRen.CallControl.Events.EventClass.FeatureEvent;
        }

        /// <summary>
        /// Property to get or set the "Feature State" for the selected feature.
        /// Usually this is used as a ON/OFF value, but this can also be used as a general
        /// purpose value depending on the feature being managed.
        /// </summary>
        public FeatureState State
        {
            // What the state means depends on the FeatureType of the subclass.
            get { return m_state; }
            set { m_state = value; }
        }

        protected FeatureState m_state;
    }

    /// <summary>
    /// A CallControlAPI Event that is about a ACD Agent Feature.
    /// </summary>
    public class ACDAgentFeatureEvent : FeatureEvent
    {
        /// <summary>
        /// Instantiates a new ACDAgentFeatureEvent.
        /// This indicates the event is about a ACD Agent related feature.
        /// And must be treaded appropritaly by framework support classes
        /// based on the setting of the State and FeatureType properties.
        /// </summary>
        public ACDAgentFeatureEvent()
        {
            // Stamps the agent feature event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.ACDAgentFeatureEvent;
        }

        /// <summary>
        /// Property to get or set the "Featrure Type" value. This is used by the
        /// framework to map the nature of the event to the "Feature State" now contained
        /// within the event.
        /// </summary>
        public AgentFeatureType FeatureType
        {
            // The framework reads this together with State to decide what to change.
            get { return m_featureType; }
            set { m_featureType = value; }
        }

        /// <summary>
        /// Property to get or set the AgentID of the Agent for whom to apply this event.
        /// </summary>
        public string AgentID
        {
            // This is null when no agent was given.
            get { return m_agentID; }
            set { m_agentID = value; }
        }

        protected AgentFeatureType m_featureType;
        protected string m_agentID;
    }

    /// <summary>
    /// An Event class to model the Bridge
    /// </summary>
    public class BridgeFeatureEvent : FeatureEvent
    {
        /// <summary>
        /// The bridge values are public fields and are not set by any constructor.
        /// </summary>
        public string Actionee;
        public string BridgedParty;
        public BridgeStatus BridgeStatus;
    }

    /// <summary>
    /// An CallControlAPI Event that is about an Activate Feature.
    /// </summary>
    public class ActivateFeatureEvent : FeatureEvent
    {
        /// <summary>
        /// Instantiates a new ActivateFeatureEvent.
        /// This indicates the event is about a Activate related feature.
        /// And must be treaded appropritaly by framework support classes
        /// based on the setting of the State and FeatureType properties.
        /// </summary>
        public ActivateFeatureEvent()
        {
            // Stamps the activate feature event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.ActivateFeatureEvent;
        }

        /// <summary>
        /// Property to get or set the "Featrure Type" value. This is used by the
        /// framework to map the nature of the event to the "Feature State" now contained
        /// within the event.
        /// </summary>
        public ActivateFeatureType FeatureType
        {
            // Decides how State and MakeBusyCode are to be read.
            get { return m_featureType; }
            set { m_featureType = value; }
        }

        /// <summary>
        /// Property used in conjugction with the Activate Make Busy Feature State
        /// to set the make busy code.
        /// </summary>
        public int MakeBusyCode
        {
            // This only has meaning together with the make-busy state, and it defaults to 0.
            get { return m_makeBusyCode; }
            set { m_makeBusyCode = value; }
        }

        protected ActivateFeatureType m_featureType;
        protected int m_makeBusyCode;
    }

    /// <summary>
    /// Event contained the necessary feature enabling and feature destination parameters to
    /// facility call forwarding.
    /// </summary>
    public class ForwardFeatureEvent : FeatureEvent
    {
        /// <summary>
        /// Instantiates the forward feature event.
        /// </summary>
        public ForwardFeatureEvent()
        {
			// Stamps the forward feature event type.
			this.EventType = jaltaRen.CallControl.Events.EventType.ForwardFeatureEvent;
        }

        /// <summary>
        /// Enum indicating which type of call forwarding to enable or disalbe for
        /// the device.
        /// </summary>
        public CallForwardFeatureType FeatureType
        {
            // Chooses which forwarding type to change.
            get { return m_featureType; }
            set { m_featureType = value; }
        }

        /// <summary>
        /// Property contiaining call forwarding destinations which may be needed
        /// to forward calls at this device.
        /// </summary>
        public string ForwardDestination
        {
            // This can be null or empty when forwarding is being turned off.
            get { return m_ForwardDestination; }
            set { m_ForwardDestination = value; }
        }

        protected CallForwardFeatureType m_featureType;
        protected string m_ForwardDestination;
    }

    /// <summary>
    /// Support for IP-Phones which feature hot desking. Containes the vital
    /// information need to manage a Hot Desking change-over event.
    /// </summary>
    public class UserIDFeatureEvent : FeatureEvent
    {
        /// <summary>
        /// Instantiates the hot desking event classs.
        /// </summary>
        public UserIDFeatureEvent()
        {
            // Stamps the user-id feature event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.UserIDFeatureEvent;
        }

        /// <summary>
        /// Enum which tells the framework how this device see itself.
        /// </summary>
        public UserIDFeatureType FeatureType
        {
            // Tells the framework what role this device takes in the change.
            get { return m_featureType; }
            set { m_featureType = value; }
        }

        /// <summary>
        /// Contains the hot desking user name in canonical phone userd format such as
        /// device.xxxx.
        /// </summary>
        public string HotDeskingUser
        {
            // This is the user who signed in, not the number the phone is registered under.
            get { return m_HotDeskingUser; }
            set { m_HotDeskingUser = value; }
        }

        /// <summary>
        /// Contains the device registration phone name in canonical
        /// device format such as device.1001 this details the
        /// IP-Stations primary registration number and not the hot desking
        /// invoker device.
        /// </summary>
        public string RegistrationDN
        {
            // This is always the phone's own registration number, never the hot desking user.
            get { return m_RegistrationDN; }
            set { m_RegistrationDN = value; }
        }

        /// <summary>
        /// Contains the user type of the device, either packed, free user or normal IP
        /// phone.
        /// </summary>
        public HotDeskUserType UserType
        {
            // The user type separates the kinds of hot desk user from a normal IP phone.
            get { return m_UserType; }
            set { m_UserType = value; }
        }

        protected UserIDFeatureType m_featureType;
        protected string m_HotDeskingUser;
        protected string m_RegistrationDN;
        protected HotDeskUserType m_UserType;
    }

    /// <summary>
    /// The group presence feature event class
    /// </summary>
    public class GroupPresenceFeatureEvent : FeatureEvent
    {
        /// <summary>
        /// Instantiates the GroupPresenceFeatureEvent class
        /// </summary>
        public GroupPresenceFeatureEvent()
        {
            // Stamps the group presence event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.GroupPresenceFeatureEvent;
        }

        /// <summary>
        /// Groups which change state as a result of this Group Presence Feature Event processing
        /// or the clear request were issued.
        /// </summary>
        public string[] Groups
        {
            // The array is stored as given, so later changes by the caller show through here.
            get { return m_groups; }
            set { m_groups = value; }
        }

        /// <summary>
        /// The DN which supplied the agentloginstate and groupidstate properties to the ICM.
        /// Needed to determine which agent login state to process agent state facts against.
        /// </summary>
        public string InvokerDN
        {
            // Identifies which device's agent state the group facts apply to.
            get { return m_invokerDN; }
            set { m_invokerDN = value; }
        }

        /// <summary>
        /// NumberGroupsPresent as understood by the underlying CTI call control system.
        /// </summary>
        public int NumberGroupsPresent
        {
            // This is set on its own and is not worked out from the length of Groups.
            get { return m_numberGroupsPresent; }
            set { m_numberGroupsPresent = value; }
        }

        /// <summary>
        /// Chooses how the presence change is applied.
        /// </summary>
        public GroupPresenceFeatureType FeatureType
        {
            get { return m_featureType; }
            set { m_featureType = value; }
        }

        protected GroupPresenceFeatureType m_featureType;
        protected string[] m_groups;
        protected int m_numberGroupsPresent;
        protected string m_invokerDN;
    }
}
