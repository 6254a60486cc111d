using System;
using System.IO;
using System.Data;

using Microsoft.ApplicationBlocks.UIProcess;
using System.Runtime.Serialization;

using jaltaRen.ApplicationBlocksExtensions.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;


namespace jaltaRen.WinForms.Monitors.Charts
{
    /// <summary>
    /// Abstract Class. Maintains the WinformsMonitorState, can be used to passed indicators around the system.
    /// </summary>
    [Serializable()]
    public abstract class ChartMonitorState : MonitorState
    {
        /// <summary>
		/// CHARTTEMPLATE key for the serialized chart template
		/// </summary>
        private const string CHART_TEMPLATE = "ChartTemplate";

        /// <summary>
		/// SERIESDATA key for the serialized series data
		/// </summary>
        public const string SERIES_DATA = "SeriesData";

       /// <summary>
       /// SCROLLABLE key for whether a chart is scrollable.
       /// </summary>
        private const string SCROLLABLE = "Scrollable";

        private const string STATSELECTIONTYPE = "StatSelectionType";

        private const string HIGHLIGHT = "Highlight";

        /// <summary>
        /// POINTLABELANGLE key for the serialized point label angle.
        /// </summary>
        private const string POINTLABELANGLE = "PointLabelAngle";

        private const string LEGENDVISIBLE = "LegendVisible";

        #region MEMBER VARIABLES
        
        private bool m_highlight;
        private Type m_statSelectionType;
        private MemoryStream m_chartTemplate;
        private DSSourceData m_seriesData;
        private short m_pointLabelAngle;
        /// <summary>
        /// A new chart starts scrollable with its legend visible. The point label angle starts at 0
        /// and highlighting is off.
        /// </summary>
        private bool m_scrollable = true;
        private bool m_legendVisible = true;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Contructor taking in the state persistence provider
        /// </summary>
        /// <param name="statePersistenceProvider"></param>
        public ChartMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {

        }
         /// <summary>
        /// Deserializes the <see cref="ChartMonitorState"/> from the passed <see cref="SerializationInfo"/> object.
        /// </summary>
        /// <param name="si"></param>
        /// <param name="context"></param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected ChartMonitorState(SerializationInfo si, StreamingContext context)
            : base(si,context)
        {
            // These six keys are required, and a missing one throws. Only LegendVisible has a
            // fallback, so keep new keys optional in the same way.
            m_chartTemplate = (MemoryStream)si.GetValue(CHART_TEMPLATE, typeof(MemoryStream));
            m_seriesData = (DSSourceData)si.GetValue(SERIES_DATA, typeof(DSSourceData));    
			m_scrollable = (bool)si.GetValue(SCROLLABLE, typeof(bool));
            // A Type is stored by its type identity, so loading needs that type's assembly to be
            // resolvable.
            m_statSelectionType = (Type)si.GetValue(STATSELECTIONTYPE, typeof(Type));
            m_highlight = (bool)si.GetValue(HIGHLIGHT, typeof(bool));
            m_pointLabelAngle = (short)si.GetValue(POINTLABELANGLE, typeof(short));
            try
            {
                // States stored without a legend flag show the legend, matching the default for
                // new states.
                m_legendVisible = si.GetBoolean(LEGENDVISIBLE);
            }
            catch
            {
                m_legendVisible = true;
            }
        }

        public ChartMonitorState()
        {

        }

        public ChartMonitorState(Guid taskId) : base(taskId)
        {
        }

        public ChartMonitorState(Guid taskId, string navGraph) : base(taskId, navGraph)
        {

        }

        public ChartMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
		{
		}
		
		public ChartMonitorState (Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
		{
		}
        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Returns the actual settings for the point label angle.
        /// </summary>
        public short PointLabelAngle
        {
            get
            {
                return m_pointLabelAngle;
            }
            set
            {
                m_pointLabelAngle = value;
            }
        }

        /// <summary>
        /// Returns the Statistic Selection Type
        /// </summary>
        public Type StatSelectionType
        {
            get
            {
                return m_statSelectionType;
            }
            set
            {
                m_statSelectionType = value;
            }
        }
        /// <summary>
        /// Returns the actual settings for expanding the chart temp work area.
        /// </summary>
        public bool Scrollable
        {
            get
            {
                return m_scrollable;
            }
            set
            {
                m_scrollable = value;
            }
        }
        public bool Highlight
        {
            get
            {
                return m_highlight;
            }
            set
            {
                m_highlight = value;
            }
        }
        /// <summary>
        /// Returns the series data
        /// </summary>
        public DSSourceData SeriesData
        {
            get
            {
                return m_seriesData;
            }
            set
            {
                m_seriesData = value;
            }
        }
        /// <summary>
        /// Returns the MemoryStream containing the chart template
        /// </summary>
        public MemoryStream ChartTemplate
        {
            get
            {
                return m_chartTemplate;
            }
            set
            {
                m_chartTemplate = value;
            }
        }
		/// <summary>
		/// Exposes the <see cref="IMonitorHelper">IMonitorHelper</see> for the purpose of errors checking in a specialized <see cref="IMonitorHelper">IMonitorHelper</see>.
		/// </summary>
		public override IMonitorHelper MonitorHelper
		{
			// Always null here. Derived states that need a helper must override this.
			get { return null;}
		}
		public bool LegendVisible
		{
			get
			{
				return m_legendVisible;
			}
			set
			{
				m_legendVisible = value;
			}
		}
        #endregion

        #region SERIALIZATION METHODS
        /// <summary>
        /// Serializes this instance of the <see cref="ChartMonitorState">ChartMonitorState</see> object.
        /// </summary>
        /// <param name="info">The SerializationInfo object into which to serialize this instance.</param>
        /// <param name="context">The destination of the serialization stream− this parameter is reserved.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first. All seven keys below are always written, so a state
            // saved here always carries a legend flag.
            base.GetObjectData(info, context);
            info.AddValue(CHART_TEMPLATE, m_chartTemplate);
            info.AddValue(SERIES_DATA, m_seriesData);       
            info.AddValue(SCROLLABLE, m_scrollable);
            info.AddValue(STATSELECTIONTYPE, m_statSelectionType);
            info.AddValue(HIGHLIGHT, m_highlight);
            info.AddValue(POINTLABELANGLE, m_pointLabelAngle);
            info.AddValue(LEGENDVISIBLE, m_legendVisible);
        }
		#endregion
    }
}
