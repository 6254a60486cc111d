/*
 * Serializable DockingState subtype that adds no fields or behaviour of its own. Each constructor
 * passes its arguments straight to the matching base constructor, so all persisted data and
 * navigation settings are handled by the base class.
 */
using System;
using Microsoft.ApplicationBlocks.UIProcess;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.WinForms.Controls.ExtenderProviders;
using jaltaRen.EventLogger.ClientEventLogger;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    [Serializable()]
    public class LogMonitorState : DockingState
    {    
        public LogMonitorState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider)
        {
        }

        /// <summary>
        /// The formatter calls this constructor to rebuild an instance during deserialization. Both
        /// attributes require callers to hold the serialization formatter permission.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter), SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        protected LogMonitorState(SerializationInfo si, StreamingContext context) : base(si, context)
        {
        }

        public LogMonitorState()
        {
        }

        public LogMonitorState(Guid taskId) : base(taskId)
        {
        }

        public LogMonitorState(Guid taskId, string navGraph) : base(taskId, navGraph)
        {
        }

        public LogMonitorState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph, currentView)
        {
        }

        public LogMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
            
        }
    }
}
