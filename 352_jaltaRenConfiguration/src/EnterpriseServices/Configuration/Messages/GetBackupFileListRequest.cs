/*
 * Request for a list of backup files that carries only an optional search pattern beyond the base
 * Request fields; the pattern is stored as given, with no check for null or empty.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    using System.Xml.Serialization;
    using jaltaRen.Configuration.EnterpriseServices.Messages;


    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetBackupFileListRequest")]
    public class GetBackupFileListRequest : Request
    {
        private string m_searchPattern;

        public GetBackupFileListRequest()
        {
        }

        public string SearchPattern
        {
            get { return this.m_searchPattern; }
            set { this.m_searchPattern = value; }
        }
    }
}
