using System;
using System.Collections.Generic;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// Retrieves a list of devices/queues that can be used for report generation. This message should provide data to 
    /// dynamicaly populate a list of resources as required by the requestor. If device type is left null or not 
    /// specified the result should return all devices.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetFriendlyDevicesForReportsRequest")]
    public class GetFriendlyDevicesForReportsRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// DeviceType and FamilyNodeType are not initialised; null or empty is meant to request all
        /// devices.
        /// </summary>
        private System.Collections.Generic.List<int> m_deviceType;
        private List<NodeFamilies> m_familyNodeType;
        private bool m_isCA;
        private bool m_isSA;
        private System.Guid m_User;
        /// <summary>
        /// The site is sent as Guid.Empty when the caller does not set it.
        /// </summary>
        private System.Guid mAssociatedSite;

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        public GetFriendlyDevicesForReportsRequest()
            : base()
        {
        }
        /// <summary>
        /// Returns the message as a string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null or empty DeviceType yields an empty string, not "()".
            if (m_deviceType == null || m_deviceType.Count <= 0) return string.Empty;
            string deviceType = string.Empty;
            // The first element is written without a leading comma, then each following one is
            // appended as ",value".
            int index = 0;
            int count = m_deviceType.Count;
            deviceType = m_deviceType[index++].ToString();
            while (index < count)
            {
                // Builds a comma list such as 3,7,12, giving "(3,7,12)" in the end; a new string
                // is built for every element.
                deviceType = string.Format("{0},{1}", deviceType, m_deviceType[index++].ToString());
            }
            // Parentheses are added so the result reads as a bracketed list.
            return string.Format("({0})", deviceType);
        }

        public System.Guid UserId
        {
            get { return m_User; }
            set { m_User = value; }
        }

        /// <summary>
        /// IsCallAccounting and IsSecurityAllowed default to false.
        /// </summary>
        public bool IsCallAccounting
        {
            get { return m_isCA; }
            set { m_isCA = value; }
        }

        public bool IsSecurityAllowed
        {
            get { return m_isSA; }
            set { m_isSA = value; }
        }

        public System.Collections.Generic.List<int> DeviceType
        {
            get { return m_deviceType; }
            set { m_deviceType = value; }
        }

        public System.Guid AssociatedSite
        {
            get { return mAssociatedSite; }
            set { mAssociatedSite = value; }
        }

        public System.Collections.Generic.List<NodeFamilies> FamilyNodeType
        {
            get { return m_familyNodeType; }
            set { m_familyNodeType = value; }
        }
    }

    /// <summary>
    /// Returns a list of devices wich is possible to retrieve data from when rendering a report.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetFriendlyDevicesForReportsResponse")]
    public class GetFriendlyDevicesForReportsResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Initialised eagerly, so Devices is an empty data set rather than null before the handler
        /// fills it.
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSFlexibleReports m_data = new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSFlexibleReports();
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSFlexibleReports Devices
        {
            get { return m_data; }
            set { m_data = value; }
        }

        #region Constructor
        /// <summary>
        /// Parameterless constructor for XmlSerializer.
        /// </summary>
        public GetFriendlyDevicesForReportsResponse()
        {
        }
        #endregion
    }
}
