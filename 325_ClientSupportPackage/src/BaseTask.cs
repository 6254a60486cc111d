using System;
using System.Text;

namespace ClientSupportPackage
{
    /// <summary>
    /// Written from its callers (the Task_ classes, Form1, ClientSupportPackage): the state, the
    /// status messages and the working directory that every task shares; each task does its work
    /// in Process.
    /// </summary>
    internal abstract class BaseTask : ITask
    {
        public enum STATE
        {
            UNKNOWN = 0,
            PROCESSING,
            PASS,
            WARNING,
            FAIL,
            SKIPPED
        }

        protected String m_Name = String.Empty;
        protected String m_Description = String.Empty;
        protected bool m_RequiresAdminRights;
        protected bool m_IsSystem;
        protected bool m_IsRecommended;
        protected bool m_Enabled = true;
        protected STATE m_State = STATE.UNKNOWN;
        protected String m_WorkingDirectory = String.Empty;
        protected Exception m_TaskException;
        protected StringBuilder m_StatusMessages = new StringBuilder();

        protected BaseTask(string Name, string Description, bool RequiresAdminRights, bool IsSystem, bool IsRecommended)
        {
            m_Name = Name;
            m_Description = Description;
            m_RequiresAdminRights = RequiresAdminRights;
            m_IsSystem = IsSystem;
            m_IsRecommended = IsRecommended;
        }

        public abstract STATE Process();

        /// <summary>
        /// Adds a message to the task's results, ending the line when newLine is set.
        /// </summary>
        protected void AddStatusMsg(String msg, bool newLine)
        {
            m_StatusMessages.Append(msg);
            if (newLine)
            {
                m_StatusMessages.Append(Environment.NewLine);
            }
        }

        /// <summary>
        /// Sets PASS unless the task has already recorded a WARNING or a FAIL.
        /// </summary>
        protected void SetStateToPassedIfPossible()
        {
            if (m_State != STATE.WARNING && m_State != STATE.FAIL)
            {
                m_State = STATE.PASS;
            }
        }

        #region ITask properties
        public String Name
        {
            get { return m_Name; }
        }

        public String Description
        {
            get { return m_Description; }
        }

        public bool RequiresAdminRights
        {
            get { return m_RequiresAdminRights; }
        }

        public bool IsSystem
        {
            get { return m_IsSystem; }
        }

        public bool IsRecommended
        {
            get { return m_IsRecommended; }
        }

        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public STATE State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        public String WorkingDirectory
        {
            get { return m_WorkingDirectory; }
            set { m_WorkingDirectory = value; }
        }

        /// <summary>
        /// The status messages for the HTML report: line ends become line breaks.
        /// </summary>
        public String ResultsData
        {
            get { return m_StatusMessages.ToString().Replace(Environment.NewLine, "<br>"); }
        }

        public Exception TaskException
        {
            get { return m_TaskException; }
        }
        #endregion
    }
}
