/*
 * Response that returns backup file entries as a BackupFileCollection, written to XML as a
 * BackupFiles element holding one BackupFile element per entry. The getter and setter together
 * keep the collection from being null: reading creates an empty one on first use, and assigning
 * null throws.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using jaltaRen.Configuration.EnterpriseServices.Messages;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetBackupFileListResponse")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.BackupFile))]
    public class GetBackupFileListResponse : Response
    {
        private BackupFileCollection m_backupFiles;
        
        public GetBackupFileListResponse()
        {
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("BackupFile", IsNullable = false), 
        System.Xml.Serialization.XmlArrayAttribute("BackupFiles")]
        public BackupFileCollection BackupFiles
        {
            get {
                // Created on first read so callers and the serializer can add items without a null
                // check; a response with no entries yields an empty collection, not null.
                if (m_backupFiles == null)
                {
                    m_backupFiles = new BackupFileCollection();
                }
                return m_backupFiles;
            }
            set {
                if ((value == null))
                {
                    throw new System.ArgumentNullException("BackupFiles");
                }
                this.m_backupFiles = value;
            }
        }
    }
}
