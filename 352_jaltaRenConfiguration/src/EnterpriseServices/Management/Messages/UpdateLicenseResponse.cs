/*
 * Reply to a license update, carrying an install error result and a text description beside the
 * inherited Response fields.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Runtime.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "UpdateLicenseResponse" )]
    [DataContract]
    [KnownType( typeof( InstallErrorResults ) )]
    public class UpdateLicenseResponse : Response
    {
        #region Message Data
        /// <summary>
        /// Both members share Order 1, so the data-contract serializer writes
        /// InstallErrorDescription before InstallErrorResults in alphabetical order.
        /// </summary>
        [DataMember( Order = 1 )]
        public jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults InstallErrorResults
        { get; set; }

        [DataMember( Order = 1 )]
        public string InstallErrorDescription
        { get; set; }
        #endregion //Message Data
    }
}
