using System.Xml.Serialization;
using jaltaRen.DataAccess;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType("RestoreRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class RestoreRequest : BackupRestoreBase
    {
        #region accessor methods

        public bool IsLocal { get; set; }
        public string FileName { get; set; }
        public string IPAddress { get; set; }
        public bool UseBulkCopy { get; set; }
        public byte[] RestoreData { get; set; }

        /// <summary>
        /// Hint to let us know whether we should attempt to update the IP Address in the ServerConfiguration 
        /// table after the Restore.
        /// </summary>
        public bool UpdateIPAddressAfterRestore { get; set; }

        public DataSetExecutionConfig DataSetExecutionConfig { get; set; }

        /// <summary>
        /// Only changes the header text here. GetHeader puts "partial " in front when this is true.
        /// </summary>
        public bool IsPartial { get; set; }

        public string IdentityName { get; set; }

        public string EndPointIdentifier { get; set; }

        public bool PacifyDatabase { get; set; }

        public bool IsRepair { get; set; }

        #endregion


        #region public methods

        /// <summary>
        /// Retrieves the header to be recorded in the database.
        /// </summary>
        /// <returns>The header in string format.</returns>
        public string GetHeader()
        {
            // Gives "partial restore" when IsPartial is true and "restore" otherwise. This string
            // is the header that gets recorded.
            return string.Format("{0}restore", (IsPartial ? "partial " : string.Empty));
        }

        #endregion

    }

}
