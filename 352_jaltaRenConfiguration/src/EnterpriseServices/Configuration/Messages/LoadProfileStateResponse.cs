/*
 * Response carrying profile state as a DSProfile, the same type GetProfilesForUserResponse uses,
 * in an auto-property that is null until set; it derives from Response directly and has no
 * KnownType attribute.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// LoadProfileStateResponse
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "LoadProfileStateResponse")]
    public class LoadProfileStateResponse : global::jaltaRen.Configuration.EnterpriseServices.Messages.Response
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
