/*
 * Carries a progress message that a running task raises and TaskList forwards to its own
 * TaskProgressStatus subscribers.
 */
using System;

namespace jaltaRen.Configuration.TaskManagement
{
    public class TaskStatusEventArgs : TaskEventArgs
    {
        private string m_statusMessage;

        /// <summary>
        /// The message defaults to an empty string rather than null.
        /// </summary>
        public TaskStatusEventArgs()
            : this(String.Empty)
        { }
        public TaskStatusEventArgs(string statusMessage)
        {
            m_statusMessage = statusMessage;
        }
        public string StatusMessage
        {
            get { return m_statusMessage; }
            set { m_statusMessage = value; }
        }
    }
}
