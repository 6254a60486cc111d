/*
 * Response carrying profiles as a DSProfile in an auto-property that stays null until set. It
 * derives from Response directly, and its KnownType attribute names DSProfile to data contract
 * serialization, as the typed data responses do for their sets.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages

{
    /// <summary>
    /// GetProfilesForUserResponse
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetProfilesForUserResponse")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSProfile))]
    public class GetProfilesForUserResponse : global::jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// ProfileStateData
        /// </summary>
        public DSProfile ProfileStateData
        {
            get;
            set;
        }
    }
}
