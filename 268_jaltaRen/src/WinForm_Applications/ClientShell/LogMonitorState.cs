/*
 * A serializable task state for the log monitor. It adds no members: each constructor passes its
 * arguments straight to the matching DockingState constructor.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    [Serializable]
    public class LogMonitorState : jaltaRen.ApplicationBlockExtensions.UIProcess.DockingState
    {
        public LogMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }
        #region Construction

        /// <summary>
        /// The (SerializationInfo, StreamingContext) constructor is the one used when a serialized
        /// state is read back. Both attributes require serialization-formatter permission from
        /// callers.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected LogMonitorState(
            System.Runtime.Serialization.SerializationInfo si,
            System.Runtime.Serialization.StreamingContext context)
            : base(si, context)
        {
        }

        /// <summary>
        /// Parameterless form, needed alongside the others so the base type's defaults apply.
        /// </summary>
        public LogMonitorState() : 
            base(){}

        public LogMonitorState(Guid taskId) : 
            base(taskId){}

        public LogMonitorState(Guid taskId, String navGraph)
            : base(taskId, navGraph){}

        public LogMonitorState(Guid taskId, String navGraph, String currentView) :
            base(taskId, navGraph, currentView){}

        /// <summary>
        /// The fullest form: task id, navigation graph, current view, navigate value and
        /// persistence provider, all handed to the base.
        /// </summary>
        public LogMonitorState(
            Guid taskId,
            String navigationGraph,
            String currentView,
            String navigateValue,
            IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
            
        }
        #endregion
    }
}
