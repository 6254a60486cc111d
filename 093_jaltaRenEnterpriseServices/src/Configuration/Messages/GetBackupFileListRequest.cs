/*
 * Request for the available backup files; its only own data is a search pattern string, passed
 * through unchanged.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Gets a list of available backup files
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetBackupFileListRequest")]
    public class GetBackupFileListRequest : Request
    {
        #region Fields
        string m_searchPattern;
        #endregion
        #region ctor
        public GetBackupFileListRequest()
        {

        }
        #endregion
        #region Properties
        /// <summary>
        /// Null until set; this class neither validates the pattern nor supplies a default, so null
        /// or empty values are left to whatever reads the request.
        /// </summary>
        public string SearchPattern
        {
            get { return m_searchPattern; }
            set { m_searchPattern = value; }
        }
        #endregion
    }
}
