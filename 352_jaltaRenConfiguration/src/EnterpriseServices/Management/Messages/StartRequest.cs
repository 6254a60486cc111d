/*
 * Asks to start the listed processes, or every local service through StartAllLocalServices.
 * ProcessRequest.CreateFrom turns it into that class's list-and-flag form.
 */
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "StartRequest" )]
    public class StartRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region	Constructors
        public StartRequest()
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

        private bool m_startAllLocalServices;
        public bool StartAllLocalServices
        {
            get
            {
                return m_startAllLocalServices;
            }
            set
            {
                m_startAllLocalServices = value;
            }
        }

		#endregion // Message Data
    }
}
