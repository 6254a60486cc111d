/*
 * Carries client history back as an untyped DataSet, with no table layout fixed by this class.
 */
using System.Data;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// The response from a previous <see cref="GetClientHistoryRequest"/>.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetClientHistoryResponse")]
    public class GetClientHistoryResponse:Response
    {
        #region Fields
        DataSet m_history;
        #endregion
        #region Properties
        /// <summary>
        /// Null until assigned; unlike the GetDataResponse family there is no factory here, so the
        /// producer supplies a created and filled DataSet itself.
        /// </summary>
        public DataSet History
        {
            get { return m_history; }
            set { m_history = value; }
        }
        #endregion
    }
}
