// The management console's state (ConfigurationControl and FileConversionControl name
// it, and no file holds it): the user controls that the console has shown, for its Back links.
using System;
using System.Collections.Generic;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;

namespace jaltaRen.WinForms.Management
{
    /// <summary>
    /// State of the management console task (ManagementConsoleTask).
    /// </summary>
    public class ManagementState : DockingState
    {
        private readonly Stack<Type> m_controlHistory = new Stack<Type>();

        public ManagementState() { }
        public ManagementState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider) { }
        public ManagementState(Guid taskId) : base(taskId) { }
        public ManagementState(Guid taskId, string navGraph) : base(taskId, navGraph) { }
        public ManagementState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph, currentView) { }
        public ManagementState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue, statePersistence) { }

        /// <summary>
        /// The user controls shown in the console, the one shown now on top.
        /// </summary>
        public Stack<Type> ControlHistory
        {
            get { return m_controlHistory; }
        }
    }
}
