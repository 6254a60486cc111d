/*
 * Empty import response with no base class, so it has no members beyond its constructor and XML
 * type name.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "ImportFormResponse")]
    public class ImportFormResponse
    {
        #region ctors
        /// <summary>
        /// Default constructor
        /// </summary>
        public ImportFormResponse() { }
        #endregion
    }
}
