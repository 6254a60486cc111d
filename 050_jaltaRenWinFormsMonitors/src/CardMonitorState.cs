/*
 * Base state for card-style monitors. It holds three serialized layout blobs (grid position, grid
 * layout and card layout), the list of card design IDs, a single legacy design ID, the design
 * mode, and four display switches. GetObjectData writes every one of these after the base data.
 * The serialization constructor requires only the position and grid-layout streams and falls back
 * to defaults for each other key. This lets data that lacks newer keys still load. Derived monitor
 * states add their own keys on top and forward all constructors here.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.WinForms.Monitors
{
    [Serializable()]
    public abstract class CardMonitorState : XceedGridMonitorState
    {
        /// <summary>
        /// Selects whether card designs come from the Profile or Global set. Profile is value 0, so
        /// it is the default whenever the mode is never set or fails to load.
        /// </summary>
        public enum CardDesignMode
        {
            Profile,
            Global
        };

        /// <summary>
        /// Serialization keys. Renaming any of them makes previously saved state fail to load that
        /// value, or silently fall back to a default.
        /// </summary>
        private const string POSITION_PROVIDER = "PositionProvider";
        private const string GRID_LAYOUT_PROVIDER = "GridLayoutProvider";
        private const string CARD_LAYOUT_PROVIDER = "CardLayoutProvider";
        private const string CARD_DESIGN_ID = "CardDesignID";
        private const string CARD_DESIGN_IDS = "CardDesignIDS";
        private const string CARD_DESIGN_MODE = "CardDesignMode";
        private const string CARD_SHOW_TOOLTIPS = "ShowTooltips";
        private const string CARD_SHOW_PATTERN = "ShowPattern";
        private const string CARD_SORT_LONGEST_LOGGEDOUT_TOP = "SortLongestLoggedOutOnTop";
        private const string CARD_SHOW_IM_STATE = "ShowIMState";

        /// <summary>
        /// Opaque layout data captured as memory streams and stored by reference. The getters
        /// return the same stream instance, not a copy.
        /// </summary>
        private MemoryStream m_posProviderData;
        private MemoryStream m_gridLayourData;
        private MemoryStream m_cardLayoutData;
        
        private Guid m_cardStyleGUID; // << v1 definition, replaced with m_cardStateStyles >> //
        /// <summary>
        /// Initialized here so every constructor, including the deserialization one, starts with an
        /// empty list rather than null.
        /// </summary>
        private ArrayList m_cardStateStyles = new ArrayList();

        /// <summary>
        /// Not given an initializer, so it starts as Profile (0) until a value is assigned or
        /// loaded.
        /// </summary>
        private CardDesignMode m_cardDesignMode;

        //Grid Layout properties
        private bool m_showTooltips;
        private bool m_showPattern = true;
        private bool m_sortLongestLoggedOutFirstInByTime;
        private bool m_showIMState = true;

        /// <summary>
        /// Repeats the field initializers explicitly. Sort-longest-logged-out starts false;
        /// patterns and IM state start true.
        /// </summary>
        public CardMonitorState(IStatePersistence statePersistenceProvider)
            :base(statePersistenceProvider)
        {
            m_cardStateStyles = new ArrayList();
            // Default show patterns to true
            m_showPattern = true;
            m_sortLongestLoggedOutFirstInByTime = false;
            m_showIMState = true;
        }

        /// <summary>
        /// The deserialization constructor runs the field initializers first. So for each optional
        /// key wrapped in try/catch, a missing entry leaves or restores a default: an empty design
        /// list, Profile mode, an empty design Guid, tooltips off, patterns on, logged-out sorting
        /// off, IM state on.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected CardMonitorState(SerializationInfo si, StreamingContext context)
            : base(si,context)
        {            
            // The position and grid-layout streams are read without a fallback. If either key is
            // missing, SerializationInfo throws and the whole object fails to deserialize.
            m_posProviderData = (MemoryStream)si.GetValue(POSITION_PROVIDER,typeof(MemoryStream));
            m_gridLayourData = (MemoryStream)si.GetValue(GRID_LAYOUT_PROVIDER, typeof(MemoryStream));

            // The card layout stream is optional. A missing key leaves the field null.
            try { 
                m_cardLayoutData = (MemoryStream)si.GetValue(CARD_LAYOUT_PROVIDER, typeof(MemoryStream));
            }
            catch (Exception) { }

            try
            {
                m_cardStateStyles = (ArrayList)si.GetValue(CARD_DESIGN_IDS, typeof(ArrayList));
            }
            catch(Exception)
            {
                m_cardStateStyles = new ArrayList();
            }

            // If the key is missing, the caught exception is discarded and the mode keeps its
            // initial value, Profile.
            try 
            {
                m_cardDesignMode = (CardDesignMode)si.GetValue(CARD_DESIGN_MODE, typeof(CardDesignMode));
            }
            catch (Exception ex) 
            {
                ex.ToString();
            }

            try
            {
                m_cardStyleGUID = (Guid)si.GetValue(CARD_DESIGN_ID, typeof(Guid));
            }
            catch (Exception)
            {
                m_cardStyleGUID = Guid.Empty;
            }

            try
            {
                m_showTooltips = si.GetBoolean(CARD_SHOW_TOOLTIPS);
            }
            catch
            {
                m_showTooltips = false;
            }

            try
            {
                m_showPattern = si.GetBoolean(CARD_SHOW_PATTERN);
            }
            catch
            {
                m_showPattern = true;
            }

            try
            {
                m_sortLongestLoggedOutFirstInByTime = si.GetBoolean(CARD_SORT_LONGEST_LOGGEDOUT_TOP);
            }
            catch
            {
                m_sortLongestLoggedOutFirstInByTime = false;
            }

            try
            {
                m_showIMState = si.GetBoolean(CARD_SHOW_IM_STATE);
            }
            catch
            {
                m_showIMState = true;
            }
        }

        /// <summary>
        /// Starts with an empty design list and the same display defaults as the persistence
        /// constructor.
        /// </summary>
        public CardMonitorState()
        {            
        }

        public CardMonitorState(Guid taskId)
            :base(taskId)
        {
            
        }

        public CardMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
            
        }

        public CardMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        public CardMonitorState(Guid taskId,
									string navigationGraph, 
									string currentView, 
									string navigateValue, 
									IStatePersistence statePersistence)
            :base(taskId,navigationGraph,currentView,navigateValue,statePersistence)
        {
            
        }

        public CardDesignMode SelectedCardDesignMode
        {
            get
            {
                return m_cardDesignMode;
            }
            set
            {            
                m_cardDesignMode = value;
            }
        }

        /// <summary>
        /// The getter builds a new Guid array on every call, so changing the returned array does
        /// not affect the state. ToArray(typeof(Guid)) throws if the list holds anything other than
        /// Guids.
        /// </summary>
        public Guid[] CardStateDesignIDs
        {
            get
            {
                return (Guid[])m_cardStateStyles.ToArray(typeof(Guid));
            }
            set
            {
                // Copies the incoming array into a new list, so later changes to the caller's
                // array are not seen. A null value throws, because the ArrayList collection
                // constructor rejects null.
                m_cardStateStyles = new ArrayList(value);
            }
        }

        /// <summary>
        /// A single design ID kept next to CardStateDesignIDs. The two are stored and serialized
        /// independently; neither property updates the other.
        /// </summary>
        public Guid CardDesignID
        {
            get
            {
                return m_cardStyleGUID; 
            }
            set
            {                
                m_cardStyleGUID = value;
            }
        }
		
        public MemoryStream GridPositionProvider
        {
            get
            {
                return m_posProviderData;
            }
            set
            {
                m_posProviderData = value;
            }
        }

        public MemoryStream GridLayoutProvider
        {
            get
            {
                return m_gridLayourData;
            }
            set
            {
                m_gridLayourData = value;
            }
        }

        public MemoryStream CardLayoutProvider
        {
            get
            {
                return m_cardLayoutData;
            }
            set
            {
                m_cardLayoutData = value;
            }
        }

        public bool ShowTooltips
        {
            get
            {
                return m_showTooltips;
            }
            set
            {
                m_showTooltips = value;
            }
        }

        public bool ShowPattern
        {
            get
            {
                return m_showPattern;
            }
            set
            {
                m_showPattern = value;
            }
        }

        public bool SortLoggedOutLongestFirst
        {
            get
            {
                return m_sortLongestLoggedOutFirstInByTime;
            }
            set
            {
                m_sortLongestLoggedOutFirstInByTime = value;
            }
        }

        public bool ShowIMState
        {
            get
            {
                return m_showIMState;
            }
            set
            {
                m_showIMState = value;
            }
        }

        
        /// <summary>
        /// Writes all card settings after the base data. It includes both the single design ID and
        /// the ID list, so the constructor can read either key back.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            
            info.AddValue(POSITION_PROVIDER,m_posProviderData);
            info.AddValue(GRID_LAYOUT_PROVIDER,m_gridLayourData);
            info.AddValue(CARD_LAYOUT_PROVIDER, m_cardLayoutData);
            info.AddValue(CARD_DESIGN_ID, m_cardStyleGUID);
            info.AddValue(CARD_DESIGN_IDS, m_cardStateStyles);
            info.AddValue(CARD_DESIGN_MODE,m_cardDesignMode);
            info.AddValue(CARD_SHOW_TOOLTIPS, m_showTooltips);
            info.AddValue(CARD_SHOW_PATTERN, m_showPattern);
            info.AddValue(CARD_SORT_LONGEST_LOGGEDOUT_TOP, m_sortLongestLoggedOutFirstInByTime);
            info.AddValue(CARD_SHOW_IM_STATE, m_showIMState);
        }
    }
}
