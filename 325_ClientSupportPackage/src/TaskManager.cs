using System;
using System.Collections.Generic;

namespace ClientSupportPackage
{
    /// <summary>
    /// Written from its callers (Form1, ClientSupportPackage): the package's tasks, in the order
    /// that they are added and run.
    /// </summary>
    internal class TaskManager
    {
        private List<ITask> m_TaskList = new List<ITask>();

        public List<ITask> TaskList
        {
            get { return m_TaskList; }
        }

        /// <summary>
        /// The first task with that name, or null.
        /// </summary>
        public ITask FindByName(String name)
        {
            return m_TaskList.Find(delegate(ITask task) { return task.Name == name; });
        }
    }
}
