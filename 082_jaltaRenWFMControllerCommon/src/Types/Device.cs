using System;

namespace jaltaRen.WFM.Controller.Common.Types
{
    /// <summary>
    /// Describes a Device.
    /// </summary>
    public abstract class Device
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Device"/> class.
        /// </summary>
        protected Device()
        {
            // New devices start unmonitored until a caller sets the flag.
            IsMonitored = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is monitored.
        /// </summary>
        /// <value><c>true</c> if this instance is monitored; otherwise, <c>false</c>.</value>
        public bool IsMonitored { get; set; }
    }

    /// <summary>
    /// Describes an Agent
    /// </summary>
    public abstract class AgentDevice : Device
    {
        /// <summary>
        /// Fields are protected so derived devices can reach them directly, bypassing the property
        /// setters.
        /// </summary>
        protected Guid m_Agent;
        protected Guid m_NodePKey;
        protected string m_DisplayName;
        protected string m_Reporting;

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentDevice"/> class.
        /// </summary>
        /// <param name="agent">The agent.</param>
        /// <param name="nodePKey">The node P key.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="reporting">The AgentReporting</param>
        protected AgentDevice(Guid agent, Guid nodePKey, string displayName, string reporting)
        {
            m_Agent = agent;
            m_NodePKey = nodePKey;
            m_DisplayName = displayName;
            m_Reporting = reporting;
        }

        /// <summary>
        /// Gets or sets the pkey of the agent.
        /// </summary>
        /// <value>The pkey of the agent.</value>
        public Guid  Agent
        {
            get { return m_Agent; }
            set { m_Agent = value; }
        }

        /// <summary>
        /// Gets or sets the pkey of the node.
        /// </summary>
        /// <value>The pkey of the node.</value>
        public Guid  NodePKey
        {
            get { return m_NodePKey; }
            set { m_NodePKey = value; }
        }

        /// <summary>
        /// Gets or sets the name displayed on the delegate console.
        /// </summary>
        /// <value>The name displayed on the delegate console.</value>
        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }

        /// <summary>
        /// Gets or sets the reporting number of the agent.
        /// </summary>
        /// <value>The reporting number of the agent.</value>
        public string Reporting
        {
            get { return m_Reporting; }
            set { m_Reporting = value; }
        }
    }

    /// <summary>
    /// Describes a Node
    /// </summary>
    public class Node
    {
        /// <summary>
        /// The time difference has no constructor argument and stays TimeSpan.Zero until set.
        /// </summary>
        Guid m_Node;
        int m_ID;
        TimeSpan m_TimeDifference;

        /// <summary>
        /// Initializes a new instance of the <see cref="Node"/> class.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="id">The id.</param>
        public Node(Guid node, int id)
        {
            m_Node = node;
            m_ID = id;
        }

        /// <summary>
        /// Gets or sets the pkey of the node.
        /// </summary>
        /// <value>The pkey of the node.</value>
        public Guid  Pkey
        {
            get { return m_Node; }
            set { m_Node = value; }
        }

        /// <summary>
        /// Gets or sets the ID of the node.
        /// </summary>
        /// <value>The ID of the node.</value>
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        /// <summary>
        /// Gets or sets the time difference.
        /// </summary>
        /// <value>The time difference.</value>
        public TimeSpan TimeDifference
        {
            get { return m_TimeDifference; }
            set { m_TimeDifference = value; }
        }
    }

    /// <summary>
    /// Describes a queue's device for the now window
    /// </summary>
    public class QueueNowDevice : QueueDevice
    {
        /// <summary>
        /// All counters start at zero and are plain setters with no range checks, so negative
        /// values are accepted as given.
        /// </summary>
        private int m_AgentsAvailable;
        private int m_AgentsInOutBound;
        private int m_AgentsInNonACD;
        private int m_AgentsIdle;
        private int m_NumberOfCallsWaiting;
        /// <summary>
        /// Holds a count of seconds, per the property documentation.
        /// </summary>
        private int m_LongestCallWaiting;
        private int m_AgentsInACD;
        private int m_AgentsUnAvailable;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueNowDevice"/> class.
        /// </summary>
        /// <param name="mediaNode">The media node.</param>
        /// <param name="queue">The queue.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="reporting">The reporting number of the queue.</param>
        public QueueNowDevice(Guid mediaNode, Guid queue, string displayName, string reporting) 
            : base(mediaNode, queue, displayName, reporting) {}


        /// <summary>
        /// Gets or sets the number of agents available.
        /// </summary>
        /// <value>The number of agents available.</value>
        public int AgentsAvailable
        {
            get { return m_AgentsAvailable; }
            set { m_AgentsAvailable = value; }
        }


        /// <summary>
        /// Gets or sets the number of agents unavailable.
        /// </summary>
        /// <value>The agents unavailable.</value>
        public int AgentsUnAvailable
        {
            get { return m_AgentsUnAvailable; }
            set { m_AgentsUnAvailable = value; }
        }

        /// <summary>
        /// Gets or sets the number of agents in ACD.
        /// </summary>
        /// <value>The agents in ACD.</value>
        public int AgentsInACD
        {
            get { return m_AgentsInACD; }
            set { m_AgentsInACD = value; }
        }

        /// <summary>
        /// Gets or sets the number of agents in OutBound
        /// </summary>
        /// <value>The number of agents in OutBound.</value>
        public int AgentsInOutBound
        {
            get { return m_AgentsInOutBound; }
            set { m_AgentsInOutBound = value; }
        }

        /// <summary>
        /// Gets or sets the number of agents in NonACD.
        /// </summary>
        /// <value>The number of agents in NonACD.</value>
        public int AgentsInNonACD
        {
            get { return m_AgentsInNonACD; }
            set { m_AgentsInNonACD = value; }
        }

        /// <summary>
        /// Gets or sets the number of agents idle.
        /// </summary>
        /// <value>The number of agents idle.</value>
        public int AgentsIdle
        {
            get { return m_AgentsIdle; }
            set { m_AgentsIdle = value; }
        }

        /// <summary>
        /// Gets or sets the number of calls waiting.
        /// </summary>
        /// <value>The number of calls waiting.</value>
        public int NumberOfCallsWaiting
        {
            get { return m_NumberOfCallsWaiting; }
            set { m_NumberOfCallsWaiting = value; }
        }

        /// <summary>
        /// Gets or sets the longest call duration (in seconds)
        /// </summary>
        /// <value>The longest call duration (in seconds)</value>
        public int LongestCallWaiting
        {
            get { return m_LongestCallWaiting; }
            set { m_LongestCallWaiting = value; }
        }
    }

    /// <summary>
    /// Describes a queue's device for the total window
    /// </summary>
    public class QueueTotalDevice : QueueDevice
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueTotalDevice"/> class.
        /// </summary>
        /// <param name="mediaNode">The media node.</param>
        /// <param name="queue">The queue.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="reporting">The reporting number of the queue.</param>
        public QueueTotalDevice(Guid mediaNode, Guid queue, string displayName, string reporting) 
            : base(mediaNode, queue, displayName, reporting ) {}

    }

    /// <summary>
    /// Manage the queue devices for each type of columns
    /// </summary>
    public class QueueDeviceMgr
    {
        /// <summary>
        /// Both dictionaries are keyed by Guid; which Guid a caller uses as the key is not fixed by
        /// this class.
        /// </summary>
        private System.Collections.Generic.Dictionary<Guid, QueueNowDevice> m_QueueNow;
        private System.Collections.Generic.Dictionary<Guid, QueueTotalDevice> m_QueueTotal;

        /// <summary>
        /// Gets or sets the queue devices for the now window
        /// </summary>
        /// <value>The queue now.</value>
        public System.Collections.Generic.Dictionary<Guid, QueueNowDevice> QueueNow
        {
            get 
            {
                // Lazily created so readers never get null; assigning null through the setter just
                // causes a fresh empty dictionary on the next read.
                if (m_QueueNow == null)
                {
                    m_QueueNow = new System.Collections.Generic.Dictionary<Guid, QueueNowDevice>();
                }
                return m_QueueNow; 
            }
            // The setter replaces the whole collection, so references taken earlier from the
            // getter keep pointing at the old dictionary.
            set { m_QueueNow = value; }
        }

        /// <summary>
        /// Gets or sets the queue devices for the total window
        /// </summary>
        /// <value>The queue total.</value>
        public System.Collections.Generic.Dictionary<Guid, QueueTotalDevice> QueueTotal
        {
            get 
            {
                // Same lazy creation as the now window: a null or never-set collection reads back
                // as an empty dictionary.
                if (m_QueueTotal == null)
                {
                    m_QueueTotal = new System.Collections.Generic.Dictionary<Guid, QueueTotalDevice>();
                }

                return m_QueueTotal; 
            }
            set { m_QueueTotal = value; }
        }
    }

    /// <summary>
    /// Manage the agents devices
    /// </summary>
    public class AgentDeviceMgr
    {
        /// <summary>
        /// Keyed by Guid; Dictionary throws on Add with a duplicate key, so updates to an existing
        /// agent go through the indexer or the stored device.
        /// </summary>
        private  System.Collections.Generic.Dictionary<Guid, AgentStateDevice> m_AgentStates;

        /// <summary>
        /// Gets or sets the agents devices
        /// </summary>
        /// <value>The agents.</value>
        public System.Collections.Generic.Dictionary<Guid, AgentStateDevice> AgentStates
        {
            get 
            {
                // Created on first read, so callers may add to AgentStates without initialising
                // it; this check is not thread-safe, and concurrent first reads can each create a
                // dictionary.
                if (m_AgentStates == null)
                {
                    m_AgentStates = new System.Collections.Generic.Dictionary<Guid, AgentStateDevice>();
                }
                return m_AgentStates;
            }
            // Replacing the dictionary discards every stored agent state; a null here is replaced
            // by an empty dictionary on the next read.
            set { m_AgentStates = value; }
        }
    }

    /// <summary>
    /// Manage the Employee devices
    /// </summary>
    public class EmployeeDeviceMgr
    {
        private  System.Collections.Generic.Dictionary<Guid, EmployeeStateDevice> m_EmployeeStates;

        /// <summary>
        /// Gets or sets the Employees devices
        /// </summary>
        /// <value>The Employee States.</value>
        public System.Collections.Generic.Dictionary<Guid, EmployeeStateDevice> EmployeeStates
        {
            get
            {
                // Created on first read, so callers may add to EmployeeStates without initialising
                // it; concurrent first reads can each create a dictionary, as the check is not
                // locked.
                if (m_EmployeeStates == null)
                {
                    m_EmployeeStates = new System.Collections.Generic.Dictionary<Guid, EmployeeStateDevice>();
                }
                return m_EmployeeStates;
            }
            // Replacing the dictionary discards every stored employee state; a null here is
            // replaced by an empty dictionary on the next read.
            set { m_EmployeeStates = value; }
        }
    }

    /// <summary>
    /// Describes an Employee
    /// </summary>
    public abstract class EmployeeDevice : Device
    {
        /// <summary>
        /// Unlike an agent device, an employee device carries no node key.
        /// </summary>
        protected Guid m_Employee;
        protected string m_DisplayName;
        protected string m_Reporting;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeDevice"/> class.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="reporting">The EmployeeReporting</param>
        protected EmployeeDevice(Guid employee, string displayName, string reporting)
        {
            // The values are stored without checks, so an empty Guid or null strings are kept as
            // given.
            m_Employee = employee;
            m_DisplayName = displayName;
            m_Reporting = reporting;
        }

        /// <summary>
        /// Gets or sets the pkey of the employee.
        /// </summary>
        /// <value>The pkey of the employee.</value>
        public Guid Employee
        {
            get { return m_Employee; }
            set { m_Employee = value; }
        }

        /// <summary>
        /// Gets or sets the name displayed on the delegate console.
        /// </summary>
        /// <value>The name displayed on the delegate console.</value>
        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }
        
        /// <summary>
        /// Gets or sets the reporting number of Employee
        /// </summary>
        /// <value>Employee Reporting Number</value>
        public string Reporting
        {
            get { return m_Reporting; }
            set { m_Reporting = value; }
        }
    }
}
