/*
 * Keeps the grid monitor's settings that go beyond the Xceed grid layout: whether the group panel
 * is shown, and a single filter built from a performance variable, a compare operation and a
 * compare value. GetObjectData writes these four fields under string keys, and the deserialization
 * constructor reads them back under the same keys, so the two must stay in step. Every other
 * constructor only forwards to XceedGridMonitorState, so a new instance starts with the panel
 * hidden, no filter variable, a null compare value and the enum's default operation.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Grouping;
using Microsoft.ApplicationBlocks.UIProcess;
using Xceed.Grid;
using System.Runtime.Serialization;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;

namespace jaltaRen.WinForms.Monitors
{
    [Serializable]
    public abstract class GridMonitorState : XceedGridMonitorState
    {
        /// <summary>
        /// GetObjectData saves this field rather than the virtual property, so a subclass override
        /// that skips the base setter will not have its value saved.
        /// </summary>
        private bool m_groupPanelVisible;
        private jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable mFilterPerformanceVariable;
        /// <summary>
        /// Typed as object, so any value stored here must itself be serializable for GetObjectData
        /// to succeed.
        /// </summary>
        private object m_compareValue;
        private CompareOperationType m_comparer;

        #region constants

        /// <summary>
        /// These keys are shared by GetObjectData and the deserialization constructor; renaming one
        /// on only one side leaves the saved setting unread.
        /// </summary>
        private const string GROUP_PANEL_VISIBLE = "GroupPanelVisible";
        private const string FILTERING_PERFORMANCE_VARIABLE = "FilteringPerformanceVariable";
        private const string FILTERING_COMPARE_VALUE = "FilteringCompareValue";
        private const string FILTERING_COMPARER = "FilteringComparer";

        #endregion constants

        public GridMonitorState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider)
        {
        }

        public GridMonitorState()
        {
        }

        public GridMonitorState(Guid taskId) : base(taskId)
        {
        }

        public GridMonitorState(Guid taskId, string navGraph) : base(taskId, navGraph)
        {
        }

        public GridMonitorState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph, currentView)
        {
        }

        public GridMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue,
            IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue,
            statePersistence)
        {
        }

        /// <summary>
        /// Virtual so subclasses can change how the setting is read or applied.
        /// </summary>
        public virtual bool GroupPanelVisible
        {
            get { return m_groupPanelVisible; }
            set { m_groupPanelVisible = value; }
        }

        public jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable FilterPerformanceVariable
        {
            get { return mFilterPerformanceVariable; }
            set { mFilterPerformanceVariable = value; }
        }

        public object CompareValue
        {
            get { return m_compareValue; }
            set { m_compareValue = value; }
        }

        public CompareOperationType Comparer
        {
            get { return m_comparer; }
            set { m_comparer = value; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base state is written first into the same SerializationInfo, so these four keys
            // must not clash with keys the base classes use.
            base.GetObjectData(info, context);
            info.AddValue(GROUP_PANEL_VISIBLE, m_groupPanelVisible);
            info.AddValue(FILTERING_PERFORMANCE_VARIABLE, mFilterPerformanceVariable);
            info.AddValue(FILTERING_COMPARE_VALUE, m_compareValue);
            info.AddValue(FILTERING_COMPARER, m_comparer);
        }

        /// <summary>
        /// deserialization consteructor
        /// </summary>
        /// <param name="si"></param>
        /// <param name="context"></param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand,
            SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected GridMonitorState(SerializationInfo si, StreamingContext context) : base(si, context)
        {
            var reader = new SerializationInfoHelper(si);
            // False is passed as the fallback here, the same value a newly built instance has.
            m_groupPanelVisible = reader.GetObject<bool>(GROUP_PANEL_VISIBLE, false);
            mFilterPerformanceVariable = reader
                .GetObject<jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable>(FILTERING_PERFORMANCE_VARIABLE);
            // Whatever object was saved comes back as object, so callers must cast it to the type
            // that FilterPerformanceVariable expects.
            m_compareValue = reader.GetObject<object>(FILTERING_COMPARE_VALUE);
            m_comparer = reader.GetObject<CompareOperationType>(FILTERING_COMPARER);
        }
    }
}
