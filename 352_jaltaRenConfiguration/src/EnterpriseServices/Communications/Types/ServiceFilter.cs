/*
 * Holds filter settings for services: two flags for user and system services and a free-form
 * expression, with no logic of its own.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Types
{
    [XmlType(Namespace = "http://www.vendor.example/es/2005/07/communications/types/", TypeName = "ServiceFilter")]
    public class ServiceFilter
    {
        private bool m_filterUserServices;
        private bool m_filterSystemServices;
        /// <summary>
        /// All three keep their default values, false and null, until set, since the constructor
        /// assigns nothing.
        /// </summary>
        private string m_filterExpression;

        public ServiceFilter()
        {
        }

        public bool FilterUserServices
        {
            get { return m_filterUserServices; }
            set { m_filterUserServices = value; }
        }

        public bool FilterSystemServices
        {
            get { return m_filterSystemServices; }
            set { m_filterSystemServices = value; }
        }

        public string FilterExpression
        {
            get { return m_filterExpression; }
            set { m_filterExpression = value; }
        }
    }
}
