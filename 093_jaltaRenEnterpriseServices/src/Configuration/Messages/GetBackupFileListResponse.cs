/*
 * Returns backup file entries in a BackupFileCollection that is created on first read and cannot
 * be set to null.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetBackupFileListResponse")]
    [KnownType(typeof(jaltaRen.EnterpriseServices.Configuration.Types.BackupFile))]
    public class GetBackupFileListResponse : Response
    {
        #region Fields
        BackupFileCollection m_backupFiles;
        #endregion
        #region ctor
        public GetBackupFileListResponse()
        {
        }
        #endregion
        #region public Properties

        /// <summary>
        /// In XML the collection appears as a BackupFiles element holding one BackupFile element
        /// per entry.
        /// </summary>
        [
        XmlArrayItem( "BackupFile", IsNullable = false ),
        XmlArray( "BackupFiles" )
        ]
        public BackupFileCollection BackupFiles
        {
            get
            {
                // Lazy creation means readers always get a collection, empty when nothing was
                // added, and never need a null check.
                if ( m_backupFiles == null )
                {
                    m_backupFiles = new BackupFileCollection();
                }
                return m_backupFiles;
            }
            set
            {
                // Rejecting null keeps the getter's non-null guarantee; to clear the list, assign
                // an empty collection instead.
                if ( value == null )
                { throw new ArgumentNullException( "BackupFiles" ); }
                m_backupFiles = value;
            }
        }
        #endregion
    }
}
