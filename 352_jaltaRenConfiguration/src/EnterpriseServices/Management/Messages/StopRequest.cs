/*
 * Asks to stop the listed processes, or all local processes through StopAllLocalProcesses.
 * ProcessRequest.CreateFrom maps that flag onto UseLocalProcesses.
 */
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "StopRequest" )]
    public class StopRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region	Constructors

        public StopRequest()
        {
        }
        #endregion //Constructors

        #region Message Data

        /// <summary>
        /// Null unless the sender sets it, because the constructor creates no list.
        /// </summary>
        private List<string> m_processes;
        public List<string> Processes
        {
            get
            {
                return m_processes;
            }
            set
            {
                m_processes = value;
            }
        }

        private bool m_stopAllLocalProcesses;
        public bool StopAllLocalProcesses
        {
            get
            {
                return m_stopAllLocalProcesses;
            }
            set
            {
                m_stopAllLocalProcesses = value;
            }
        }

        #endregion //Message Data
    }
}
