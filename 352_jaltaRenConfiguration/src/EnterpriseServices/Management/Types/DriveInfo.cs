/*
 * Carries a drive's name, volume label, format, readiness and size figures as a serializable data
 * type, with each property a plain get and set over its own field and no validation.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
    /// <summary>
    /// The type name and namespace are fixed here so the XML schema stays the same whatever the CLR
    /// namespace is.
    /// </summary>
    [XmlType(TypeName = "DriveInfo", Namespace = "http://www.jaltaren.com/es/2005/07/management/types/")]
    public class DriveInfo
    {
        private string m_volumeLabel;
        private long m_totalSize;
        private long m_totalFreeSpace;
        private string m_name;
        private bool m_isReady;
        private string m_driveFormat;
        private long m_availableFreeSpace;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances when
        /// deserializing.
        /// </summary>
        public DriveInfo()
        {

        }

        /// <summary>
        /// Sizes are stored as given; nothing ties the free-space values to TotalSize.
        /// </summary>
        public long AvailableFreeSpace
        {
            get { return m_availableFreeSpace; }
            set {m_availableFreeSpace = value; }
        }

        public string DriveFormat
        {
            get { return m_driveFormat; }
            set { m_driveFormat = value; }
        }

        public bool IsReady
        {
            get { return m_isReady; }
            set { m_isReady = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public long TotalFreeSpace
        {
            get { return m_totalFreeSpace; }
            set { m_totalFreeSpace = value; }
        }

        public long TotalSize
        {
            get { return m_totalSize; }
            set { m_totalSize = value; }
        }

        public string VolumeLabel
        {
            get { return m_volumeLabel; }
            set { m_volumeLabel = value; }
        }
    }
}
