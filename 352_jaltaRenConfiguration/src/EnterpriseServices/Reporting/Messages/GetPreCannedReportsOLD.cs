/*
 * Request and response for pre-canned report metadata, filtered by device type, product type and
 * language. Unlike the other messages, these two carry no XmlType attribute, so XmlSerializer uses
 * their class names as type names. Neither declares a constructor.
 */
using System.Collections.Generic;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// Request precanned reports matching specified type. Null requests all available reports.
    /// </summary>
    public class GetPreCannedReportRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        // Variables
        private List<int> m_deviceType;
        private List<int> m_productType;
        /// <summary>
        /// Defaults to English_UnitedStates, so a request that never sets Language still asks for
        /// that language.
        /// </summary>
        private jaltaRen.Lookup.Languages m_language = jaltaRen.Lookup.Languages.English_UnitedStates;

        public List<int> DeviceType
        {
            get { return m_deviceType; }
            set { m_deviceType = value; }
        }
        public List<int> ProductType
        {
            get { return m_productType; }
            set { m_productType = value; }
        }
        public jaltaRen.Lookup.Languages Language
        {
            get { return m_language; }
            set { m_language = value; }
        }

    }
    /// <summary>
    /// Returns the precanned report metadata.
    /// </summary>
    public class GetPreCannedReportResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Reports starts as an empty untyped DataSet, so it is non-null unless a caller replaces
        /// it.
        /// </summary>
        private System.Data.DataSet m_data = new System.Data.DataSet();
        public System.Data.DataSet Reports
        {
            get { return m_data; }
            set { m_data = value; }
        }
    }
}
