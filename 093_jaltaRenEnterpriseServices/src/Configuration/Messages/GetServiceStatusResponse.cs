/*
 * Reports a service status together with the time it was last updated; both are plain settable
 * fields with no checks.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetServiceStatusResponse")]
    public class GetServiceStatusResponse : Response
    {
        #region Fields
        ServiceStatus m_status;
        /// <summary>
        /// Stays DateTime.MinValue until set, and the class records no time zone or kind, so
        /// producer and reader have to agree on one.
        /// </summary>
        DateTime m_lastUpdated;
        #endregion
        #region ctors
        /// <summary>
        /// Default constructor
        /// </summary>
        public GetServiceStatusResponse() { }
        #endregion
        #region Properties
        /// <summary>
        /// Holds the default value of ServiceStatus until assigned.
        /// </summary>
        public ServiceStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
        public DateTime LastUpdated
        {
            get { return m_lastUpdated; }
            set { m_lastUpdated = value; }
        }
        #endregion
    }
}
