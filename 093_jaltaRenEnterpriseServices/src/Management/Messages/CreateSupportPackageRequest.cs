/*
 * Input for MaintenanceSupportService.CreateSupportPackage, serialized under the management
 * messages namespace. That method reads the package name, the additional file name and the dates
 * to build the packager's command line.
 */
using System;
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    /// <summary>
    /// Gets the Create Support package request message.
    /// </summary>
    [XmlType("CreateSupportPackageRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class CreateSupportPackageRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private System.DateTime[] m_Data;
        /// <summary>
        /// Each date becomes one quoted month/day/year value after -recordsbydate. The array must
        /// not be null; an empty array adds no switch.
        /// </summary>
        public System.DateTime[] Date
        {
            get
            {
                return m_Data;
            }
            set
            {
                m_Data = value;
            }
        }

        private bool m_keepPackageAtServer;
        public bool KeepPackageAtServer
        {
            get
            {
                return m_keepPackageAtServer;
            }
            set
            {
                m_keepPackageAtServer = value;
            }
        }


        private string m_supportpackageName;
        /// <summary>
        /// Packager target and download file name. An empty or null value is replaced by
        /// Package.zip, and double quotes are removed before use.
        /// </summary>
        public string SupportPackageName
        {
            get
            {
                return m_supportpackageName;
            }
            set
            {
                m_supportpackageName = value;
            }
        }

        private int m_NumberofRecentFilesToInclude;
        public int NumberofRecentFilesToInclude
        {
            get
            {
                return m_NumberofRecentFilesToInclude;
            }
            set
            {
                m_NumberofRecentFilesToInclude = value;
            }
        }

        private byte[] m_AdditionalFile;
        public byte[] AdditionalFile
        {
            get
            {
                return m_AdditionalFile;
            }
            set
            {
                m_AdditionalFile = value;
            }
        }

        private string m_AdditionalFileName;
        /// <summary>
        /// Resolved under the download directory, passed to the packager, and deleted once the
        /// packager ends.
        /// </summary>
        public string AdditionalFileName
        {
            get
            {
                return m_AdditionalFileName;
            }
            set
            {
                m_AdditionalFileName = value;
            }
        }
    }
}
