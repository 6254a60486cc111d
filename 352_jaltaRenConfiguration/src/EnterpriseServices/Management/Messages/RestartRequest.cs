/*
 * Asks for a restart of the listed processes, of all local services, or of a remote service, as
 * chosen by its three settings. Only XmlType is applied, so its public properties form the XML
 * message.
 */
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "RestartRequest" )]
    public class RestartRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region	Constructors

        public RestartRequest()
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

        private bool m_restartAllLocalServices;
        public bool RestartAllLocalServices
        {
            get
            {
                return m_restartAllLocalServices;
            }
            set
            {
                m_restartAllLocalServices = value;
            }
        }

        /// <summary>
        /// Defaults to false, like RestartAllLocalServices, so neither broad restart is requested
        /// unless it is set.
        /// </summary>
        private bool m_restartRemoteService;
        public bool RestartRemoteService
        {
            get
            {
                return m_restartRemoteService;
            }
            set
            {
                m_restartRemoteService = value;
            }
        }

        #endregion //Message Data
    }
}
