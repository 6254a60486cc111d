using System;
using System.Collections.Generic;
using jaltaRen.Interfaces;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// Class that handles the data for presence statedata object items
    /// </summary>
    public class PresenceDataItem
    {
        /// <summary>
        /// Both fields are set only in the constructor and have no setters, so an item is fixed
        /// once built.
        /// </summary>
        private Guid m_pkey;
        private PresenceItemActionTypes m_action;

        /// <summary>
        /// Constructor - stores the pkey and action for publishing
        /// </summary>
        /// <param name="pkey"></param>
        /// <param name="action"></param>
        public PresenceDataItem(Guid pkey, PresenceItemActionTypes action)
        {
            m_pkey = pkey;
            m_action = action;
        }

        /// <summary>
        /// Represents a Pkey (employee or realtime data entity)
        /// </summary>
        public Guid Pkey
        {
            get { return m_pkey; }
        }

        /// <summary>
        /// Represents the 'snapshot' action 
        /// </summary>
        public PresenceItemActionTypes Action
        {
            get { return m_action; }
        }
    }

    /// <summary>
    /// Class that handles the data for presence statedata object
    /// </summary>
    public class PresenceData : BaseStateData
    {
        private PresenceActionTypes m_action;
        /// <summary>
        /// The list is stored as given and may be null. The Action value decides how the items are
        /// applied.
        /// </summary>
        private IList<PresenceDataItem> m_items;

        /// <summary>
        /// Constructor to initialize all member variables
        /// </summary>
        public PresenceData(Guid pkey, PresenceActionTypes action, IList<PresenceDataItem> items)
            : base(pkey, StateDataType.AgentPresence)
        {
            m_action = action;
            m_items = items;
        }

        /// <summary>
        /// Action property for Add/Clear
        /// </summary>
        public PresenceActionTypes Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        /// <summary>
        /// List of items representing a snapshot or delta for Realtime server's pkeys
        /// </summary>
        public IList<PresenceDataItem> Items
        {
            get { return m_items; }
            set { m_items = value; }
        }
    }//End of Presence
}//End of namespace
