using System;
using System.IO;
using System.Linq;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForms.CustomControls;
using System.Runtime.Serialization;
using jaltaRen.Framework.Common.SerializationServices;
using Xceed.Grid;
using DataRow = System.Data.DataRow;
using Microsoft.ApplicationBlocks.UIProcess;
using System.Data;
using System.Security.Permissions;
using Csla;
using jaltaRen.WinForms.Monitors.Reusable;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// This will represent the base monitor state for the card based monitors
    /// the state will contain all the layout information and the grid states are going to be saved but won't be used for card based stuff.
    /// </summary>
    [Serializable]
    public abstract class CardMonitorState : XceedGridMonitorState
    {
        #region methods

        /// <summary>
        /// Keys under which each setting is stored in the serialized workspace. Renaming one makes
        /// previously saved workspaces lose that setting on load.
        /// </summary>
        private const string CARD_DESIGN_ID = "CardDesignID";
        private const string CARD_DESIGN_MODE = "CardDesignMode";
        private const string CARD_LAYOUT_PROVIDER = "CardLayoutProvider";
        private const string CARD_SHOW_IM_STATE = "ShowIMState";
        private const string CARD_SHOW_PATTERN = "ShowPattern";
        private const string CARD_SHOW_TOOLTIPS = "ShowTooltips";
        private const string CARD_SORT_LONGEST_LOGGEDOUT_TOP = "SortLongestLoggedOutOnTop";
        private const string GRID_LAYOUT_PROVIDER = "GridLayoutProvider";

        /// <summary>
        /// This is the position provider only for the grid based monitors.
        /// </summary>
        private const string POSITION_PROVIDER = "PositionProvider";

        #endregion methods

        #region Constructor(s)

        private  MemoryStream m_cardLayoutData;

        private ICardLayoutProvider mCardLayout;

        private bool m_showIMState = true;

        /// <summary>
        /// This value has default true.
        /// </summary>
        private bool m_showPattern = true;

        /// <summary>
        /// This value has default value as true.
        /// </summary>
        private bool m_showTooltips = true;

        #endregion Constructor(s)

        #region variabels

        /// <summary>
        /// Memory stream to store the binary data of the grid layout provider
        /// </summary>
        private MemoryStream m_gridLayourData;

        /// <summary>
        /// This is a memory stream of the position provider only for grid based monitors.
        /// </summary>
        private MemoryStream m_posProviderData;

        /// <summary>
        /// Name of the configuration table holding the monitored devices of the derived monitor.
        /// </summary>
        protected abstract string PrimaryTableName { get; }
        #endregion variabels

        #region C'Tor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="CardMonitorState"/> class.
        /// </summary>
        /// <param name="statePersistenceProvider">The state persistence provider.</param>
        protected CardMonitorState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider)
        {
            // Pattern and IM state are shown by default for a freshly created monitor, as their
            // field initializers also give the other constructors.
            m_showPattern = true;
            SortLoggedOutLongestFirst = false;
            m_showIMState = true;
        }

        /// <summary>
        /// deserialization consteructor
        /// </summary>
        /// <param name="si"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected CardMonitorState(SerializationInfo si, StreamingContext context) : base(si, context)
        {
            // Reading goes through the helper so that keys missing from older saved workspaces
            // fall back to defaults instead of throwing.
            var lReader = new SerializationInfoHelper(si);

            m_posProviderData = lReader.GetObject<MemoryStream>(POSITION_PROVIDER);
            m_gridLayourData = lReader.GetObject<MemoryStream>(GRID_LAYOUT_PROVIDER);
            // A card layout that fails to deserialize is only logged. The monitor still loads,
            // with no card layout and the remaining settings intact.
            try
            {
                m_cardLayoutData = lReader.GetObject<MemoryStream>(CARD_LAYOUT_PROVIDER);
                if (m_cardLayoutData != null)
                {
                    // Rewind before deserializing, since the stream may be positioned at its end
                    // after being written or restored.
                    m_cardLayoutData.Position = 0;
                    mCardLayout =
                        WinForms.Monitors.Reusable.Serializer.Deserialize<ICardLayoutProvider>(m_cardLayoutData);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.ToString());
            }

            // The stored mode is only a fallback. When a layout was restored, its shared flag
            // decides the mode, so a stale stored mode cannot contradict the layout.
            SelectedCardDesignMode = lReader.GetObject<CardDesignMode>(CARD_DESIGN_MODE);
            if (mCardLayout != null)
            {
                SelectedCardDesignMode = mCardLayout.IsShared ? CardDesignMode.Global : CardDesignMode.Profile;
            }

            // The stored design ID is pushed onto the restored layout so the layout and the state
            // agree on the card identity.
            CardDesignID = lReader.GetObject<Guid>(CARD_DESIGN_ID);
            if (mCardLayout != null)
            {
                mCardLayout.CardId = CardDesignID;
            }

            // Tooltips, pattern and IM state default to true when a workspace saved without these
            // keys is loaded. The sort flag defaults to false.
            m_showTooltips = lReader.GetObject<bool>(CARD_SHOW_TOOLTIPS, true); // default is true
            m_showPattern = lReader.GetObject<bool>(CARD_SHOW_PATTERN, true); //default is true
            SortLoggedOutLongestFirst = lReader.GetObject<bool>(CARD_SORT_LONGEST_LOGGEDOUT_TOP);
            m_showIMState = lReader.GetObject<bool>(CARD_SHOW_IM_STATE, true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CardMonitorState"/> class.
        /// </summary>
        protected CardMonitorState()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CardMonitorState"/> class.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        protected CardMonitorState(Guid taskId) : base(taskId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CardMonitorState"/> class.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="navGraph">The nav graph.</param>
        protected CardMonitorState(Guid taskId, string navGraph) : base(taskId, navGraph)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CardMonitorState"/> class.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="navGraph">The nav graph.</param>
        /// <param name="currentView">The current view.</param>
        protected CardMonitorState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph,
            currentView)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CardMonitorState"/> class.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="navigationGraph">The navigation graph.</param>
        /// <param name="currentView">The current view.</param>
        /// <param name="navigateValue">The navigate value.</param>
        /// <param name="statePersistence">The state persistence.</param>
        protected CardMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue,
            IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue,
            statePersistence)
        {
        }

        /// <summary>
        /// c'tor to be used when loading a workspace from server side.
        /// </summary>
        /// <param name="deviceData">the device data which was saved in the workspace</param>
        protected CardMonitorState(ApplicationData deviceData) : base(deviceData)
        {
        }

        #endregion C'Tor(s)

        #region ISerializable

        /// <summary>
        /// Sets the serialization info about this object
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Keys written here must match the keys read by the deserialization constructor.
            base.GetObjectData(info, context);

            info.AddValue(POSITION_PROVIDER, m_posProviderData);
            info.AddValue(GRID_LAYOUT_PROVIDER, m_gridLayourData);
            // The serialized bytes are stored rather than the provider object itself. The stream
            // is refreshed only when CardLayoutProvider is assigned, so changes made to the
            // provider afterwards are not saved.
            info.AddValue(CARD_LAYOUT_PROVIDER, m_cardLayoutData);
            info.AddValue(CARD_DESIGN_ID, CardDesignID);
            info.AddValue(CARD_DESIGN_MODE, SelectedCardDesignMode);
            info.AddValue(CARD_SHOW_TOOLTIPS, m_showTooltips);
            info.AddValue(CARD_SHOW_PATTERN, m_showPattern);
            info.AddValue(CARD_SHOW_IM_STATE, m_showIMState);
            info.AddValue(CARD_SORT_LONGEST_LOGGEDOUT_TOP, SortLoggedOutLongestFirst);
        }

        #endregion ISerializable

        #region Props

        /// <summary>
        /// Gets the type of the selected card design.
        /// </summary>
        /// <value>
        /// The type of the selected card design.
        /// </value>
        public CardDesignMode SelectedCardDesignMode { get; private set; }

        /// <summary>
        /// Gets the card design ID.
        /// </summary>
        /// <value>
        /// The card design ID.
        /// </value>
        public Guid CardDesignID { get; private set; }

        /// <summary>
        /// Gets or sets the grid position provider.
        /// </summary>
        /// <value>
        /// The grid position provider.
        /// </value>
        public MemoryStream GridPositionProvider
        {
            get { return m_posProviderData; }
            set { m_posProviderData = value; }
        }

        /// <summary>
        /// Gets or sets the grid layout provider.
        /// </summary>
        /// <value>
        /// The grid layout provider.
        /// </value>
        public MemoryStream GridLayoutProvider
        {
            get { return m_gridLayourData; }
            set { m_gridLayourData = value; }
        }

        /// <summary>
        /// Gets or sets the card layout provider.
        /// </summary>
        /// <value>
        /// The card layout provider.
        /// </value>
        public ICardLayoutProvider CardLayoutProvider
        {
            get { return mCardLayout; }
            set
            {
                mCardLayout = value;
                // Assigning a layout also re-serializes it and takes over its ID and sharing mode.
                // A null value throws here.
                m_cardLayoutData = mCardLayout.Serialize();
                CardDesignID = mCardLayout.CardId;
                // A shared layout maps to Global and a per-profile layout maps to Profile.
                SelectedCardDesignMode = mCardLayout.IsShared ? CardDesignMode.Global : CardDesignMode.Profile;
            }
        }

        /// <summary>
        /// Gets or sets the value which tells us to show or not to show tooltips.
        /// </summary>
        public bool ShowTooltips
        {
            get { return m_showTooltips; }
            set { m_showTooltips = value; }
        }

        public bool ShowPattern
        {
            get { return m_showPattern; }
            set { m_showPattern = value; }
        }

        /// <summary>
        /// Gets or Sets sorting for logged out agents to be sorted in such a way that agent logged out for longest time should come top
        /// </summary>
        public bool SortLoggedOutLongestFirst { get; set; }

        public bool ShowIMState
        {
            get { return m_showIMState; }
            set { m_showIMState = value; }
        }

        #endregion Props

        /// <summary>
        /// True when the key is among the devices currently shown by this monitor.
        /// </summary>
        protected bool IsSelected(Guid aPKey)
        {
            return GetDisplayedDevices().Any(lSelectedDevice => lSelectedDevice == aPKey);
        }

        /// <summary>
        /// Returns null when the node has no media server mapping (empty Guid). In that case no
        /// lookup is done.
        /// </summary>
        protected DataRow GetNodeRowFrom(short aNodeId)
        {
            var lEntId = DeviceData.GetMediaServerPkeyFor(aNodeId);
            return lEntId == Guid.Empty ? null : ApplicationDataUtil.FindByPkey(GetEnterpriseTable(), lEntId);
        }

        DataTable GetEnterpriseTable()
        {
            return GetTableWithName("tblEnterpriseConfig_Node");
        }

        #region Nested type: CardDesignMode

        public enum CardDesignMode
        {
            Profile,
            Global
        }

        #endregion Nested type: CardDesignMode
    }
}
