/*
 * Carries a drive's label, name, format, readiness and size figures as settable properties, so
 * that XmlSerializer can write and read it as the DriveInfo type in the management types
 * namespace.
 */
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Management.Types
{
    /// <summary>
    /// TypeName keeps the XML type name fixed, so renaming the class would not change the
    /// serialized contract.
    /// </summary>
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/management/types/", TypeName = "DriveInfo")]
    public class DriveInfo
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild instances from XML.
        /// </summary>
        public DriveInfo() { }
        string m_volumeLabel;
        public string VolumeLabel
        {
            get { return m_volumeLabel; }
            set { m_volumeLabel = value; }
        }
        long m_totalSize;
        public long TotalSize
        {
            get { return m_totalSize; }
            set { m_totalSize = value; }
        }
        long m_totalFreeSpace;
        public long TotalFreeSpace
        {
            get { return m_totalFreeSpace; }
            set { m_totalFreeSpace = value; }
        }
        string m_name;
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        bool m_isReady;
        public bool IsReady
        {
            get { return m_isReady; }
            set { m_isReady = value; }
        }
        string m_driveFormat;
        public string DriveFormat
        {
            get { return m_driveFormat; }
            set { m_driveFormat = value; }
        }
        long m_availableFreeSpace;
        public long AvailableFreeSpace
        {
            get { return m_availableFreeSpace; }
            set { m_availableFreeSpace = value; }
        }
    }
}
