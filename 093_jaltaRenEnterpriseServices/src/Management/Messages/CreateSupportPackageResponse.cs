/*
 * Reply to a support-package request, serialized under the management messages namespace.
 * CreateSupportPackage sets PackagePath to the download URL before the packager runs. PackagePath
 * is therefore present even when HasErrors reports a failed package.
 */
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType("CreateSupportPackageResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class CreateSupportPackageResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        private byte[] m_packageData;
        public byte[] PackageData
        {
            get
            {
                return m_packageData;
            }
            set
            {
                m_packageData = value;
            }
        }
        private string m_packagePath;
        public string PackagePath
        {
            get
            {
                return m_packagePath;
            }
            set
            {
                m_packagePath = value;
            }
        }
    }
}
