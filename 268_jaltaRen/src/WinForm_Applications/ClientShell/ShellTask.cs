using System;
using System.Collections.Specialized;
using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    /// <summary>
    /// Task wrapper whose id is looked up by name in ShellController and stored back there when a
    /// task is created.
    /// </summary>
    public class ShellTask : ITask
    {
        private StringDictionary m_parameters;
        private string m_taskName;
        private Guid m_taskId = Guid.Empty;

        // Constructor
        //*****************
        public ShellTask(string taskName)
        {
            m_taskName = taskName;
            // The id comes from the controller's name mapping until Create assigns a new one.
            m_taskId = ShellController.GetTaskIdFromTaskName(m_taskName);
        }

        // ITask members
        //******************
        /// <summary>
        /// Gets or sets the task parameters.
        /// </summary>
        public StringDictionary Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value; }
        }

        // ITask members
        //******************
        /// <summary>
        /// Gets the task name.
        /// </summary>
        public string TaskName
        {
            get { return m_taskName; }
        }

        // Create
        //**********
        /// <summary>
        /// Creates a Task, Setting the TaskId to the task found in the UIProcess Portion
        /// of the navigation Graph
        /// </summary>
        public void Create(Guid taskId)
        {
            // The new id is also written back under the same name, so later ShellTask instances
            // with this name pick it up in their constructor.
            m_taskId = taskId;

            ShellController.SetTaskIdForTaskName(m_taskName, m_taskId);
        }

        // Get
        //**********
        /// <summary>
        /// Gets the identifier of the task.
        /// </summary>
        public Guid Get()
        {
            return m_taskId;
        }
    }
}
