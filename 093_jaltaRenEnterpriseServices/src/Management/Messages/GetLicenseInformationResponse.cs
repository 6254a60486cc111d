/*
 * Reply carrying license information and the time it was generated, serialized under the
 * management messages namespace.
 */
using System;
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Management.Types;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType("GetLicenseInformationResponse",Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class GetLicenseInformationResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// This is a DateTime value, so GeneratedTime reads DateTime.MinValue until it is set, and
        /// it is always serialized.
        /// </summary>
        private System.DateTime m_Generated;
        /// <summary>
        /// License stays null until it is assigned.
        /// </summary>
        private jaltaRen.EnterpriseServices.Management.Types.LicenseInformation m_Info;
        public jaltaRen.EnterpriseServices.Management.Types.LicenseInformation License
        {
            get
            {
                return m_Info;
            }
            set
            {
                m_Info = value;
            }
        }
        public System.DateTime GeneratedTime
        {
            get
            {
                return m_Generated;
            }
            set
            {
                m_Generated = value;
            }
        }
    }
}
