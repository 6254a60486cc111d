/*
 * Defines payloads for maintenance and automation. They carry a maintenance run's start and finish
 * times with its completion and error flags, the name of a process to restart, and a set of
 * identity, mail and print settings. The two EventArgs types carry both DataContract and
 * Serializable, so they can pass through the data contract serializer as well as formatters that
 * require Serializable. All members are plain get/set values with no validation.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Management;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
    #region MaintenanceEventArgs

    [DataContract]
    [Serializable]
    public class MaintenanceEventArgs : EventArgs
    {
        /// <summary>
        /// Both times default to DateTime.MinValue and both flags to false until a caller sets
        /// them. Nothing checks that Finished comes after Started or that HasComplete and HasErrors
        /// agree.
        /// </summary>
        private DateTime m_started;
        private DateTime m_finished;
        private bool m_hasComplete;
        private bool m_hasErrors;

        public MaintenanceEventArgs()
        {
            ;
        }

        [DataMember]
        public DateTime Started
        {
            get
            {
                return m_started;
            }
            set
            {
                m_started = value;
            }
        }

        [DataMember]
        public DateTime Finished
        {
            get
            {
                return m_finished;
            }
            set
            {
                m_finished = value;
            }
        }

        [DataMember]
        public bool HasComplete
        {
            get
            {
                return m_hasComplete;
            }
            set
            {
                m_hasComplete = value;
            }
        }

        [DataMember]
        public bool HasErrors
        {
            get
            {
                return m_hasErrors;
            }
            set
            {
                m_hasErrors = value;
            }
        }
    }
    #endregion

    #region RestartProcessEventArgs

    [DataContract]
    [Serializable]
    public class RestartProcessEventArgs : EventArgs
    {
        private String m_processName;

        public RestartProcessEventArgs()
        {
            ;
        }

        /// <summary>
        /// Stores whatever name it receives, including null or empty. The parameterless constructor
        /// leaves ProcessName null.
        /// </summary>
        public RestartProcessEventArgs(String processName)
        {
            m_processName = processName;
        }

        [DataMember]
        public String ProcessName
        {
            get { return m_processName; }
            set { m_processName = value; }
        }
    }

    #endregion

    #region ReportIdentity

    /// <summary>
    /// Carries a subset of the settings also found on UserIdentity as its own data contract:
    /// SMTPServer, LastName, UserID, PrintLocally, PreferredPrinter,
    /// UseEmpEmailForReportDistribution and Email, plus Name.
    /// </summary>
    [DataContract]
    public class ReportIdentity
    {
        [DataMemberAttribute]
        public SMTPServer SMTPServer { get; set; }

        [DataMemberAttribute]
        public String Name { get; set; }

        [DataMemberAttribute]
        public String LastName { get; set; }

        [DataMemberAttribute]
        public Guid UserID { get; set; }

        [DataMemberAttribute]
        public bool PrintLocally { get; set; }

        [DataMemberAttribute]
        public String PreferredPrinter { get; set; }

        [DataMemberAttribute]
        public Int32 UseEmpEmailForReportDistribution { get; set; }

        [DataMemberAttribute]
        public String Email { get; set; }
    }
    #endregion
}
