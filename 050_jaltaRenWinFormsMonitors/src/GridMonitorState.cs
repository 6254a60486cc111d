/*
 * Base state for grid monitors. It adds whether the group panel is shown and a filter made of a
 * performance variable, a compare value and a comparer. GetObjectData writes these four values
 * after the base data, and the serialization constructor reads them back in the same form. Unlike
 * the card state, none of the four keys has a fallback, so saved data lacking any of them fails to
 * load. Derived grid monitor states forward every constructor here unchanged.
 */
using System;
using System.Data;
using System.Collections;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using Microsoft.ApplicationBlocks.UIProcess;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Summary description for GridMonitorState.
    /// </summary>
    [Serializable()]
    public abstract class GridMonitorState : XceedGridMonitorState
    {
        /// <summary>
        /// Serialization keys shared by GetObjectData and the deserialization constructor.
        /// </summary>
        private const string GROUP_PANEL_VISIBLE = "GroupPanelVisible";
        private const string FILTERING_PERFORMANCE_VARIABLE = "FilteringPerformanceVariable";
        private const string FILTERING_COMPARE_VALUE = "FilteringCompareValue";
        private const string FILTERING_COMPARER = "FilteringComparer";
        
        private bool m_groupPanelVisible;
        /// <summary>
        /// A struct, so it is never null. It starts with null names and type until assigned or
        /// loaded.
        /// </summary>
        private FilterPerformanceVariable m_filterPerformanceVariable;
        private object m_compareValue;
        private eComparer m_comparer;

        public GridMonitorState(IStatePersistence statePersistenceProvider)
            :base(statePersistenceProvider)
        {
        }

        /// <summary>
        /// Reads all four filter and panel values after the base data. Each GetValue throws if its
        /// key is absent, and the casts require the stored types to match.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected GridMonitorState(SerializationInfo si, StreamingContext context)
            : base(si,context)
        {
            // Unboxed directly, so the stored entry must be a bool.
            m_groupPanelVisible = (bool)si.GetValue(GROUP_PANEL_VISIBLE, typeof(bool));
            m_filterPerformanceVariable = (FilterPerformanceVariable)si.GetValue(FILTERING_PERFORMANCE_VARIABLE, typeof(FilterPerformanceVariable));
            m_compareValue = si.GetValue(FILTERING_COMPARE_VALUE, typeof(object));
            m_comparer = (eComparer)si.GetValue(FILTERING_COMPARER, typeof(eComparer));
        }

        /// <summary>
        /// Chains implicitly to the base parameterless constructor. The panel starts hidden and the
        /// filter fields keep their default values.
        /// </summary>
        public GridMonitorState()
        {
        }

        public GridMonitorState(Guid taskId)
            :base(taskId)
        {
            
        }

        public GridMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
        }

        public GridMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        public GridMonitorState(Guid taskId,
									string navigationGraph, 
									string currentView, 
									string navigateValue, 
									IStatePersistence statePersistence)
            :base(taskId,navigationGraph,currentView,navigateValue,statePersistence)
        {
            
        }

        public bool GroupPanelVisible
        {
            get
            {
                return m_groupPanelVisible;
            }
            set
            {
                m_groupPanelVisible = value;
            }
        }

        public FilterPerformanceVariable FilterPerformanceVariable
        {
            get
            {
                return m_filterPerformanceVariable;
            }
            set
            {
                m_filterPerformanceVariable = value;
            }
        }

        /// <summary>
        /// Stored as a plain object and serialized as is, so any value assigned must itself be
        /// serializable for GetObjectData to succeed.
        /// </summary>
        public object CompareValue
        {
            get
            {
                return m_compareValue;
            }
            set
            {
                m_compareValue = value;
            }
        }

        public eComparer Comparer
        {
            get
            {
                return m_comparer;
            }
            set
            {
                m_comparer = value;
            }
        }
        
        /// <summary>
        /// Writes the panel flag and the three filter values after the base data, in the form the
        /// serialization constructor expects.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(GROUP_PANEL_VISIBLE,m_groupPanelVisible);
            info.AddValue(FILTERING_PERFORMANCE_VARIABLE,m_filterPerformanceVariable);
            info.AddValue(FILTERING_COMPARE_VALUE, m_compareValue);
            info.AddValue(FILTERING_COMPARER, m_comparer);
        }
    }
}
