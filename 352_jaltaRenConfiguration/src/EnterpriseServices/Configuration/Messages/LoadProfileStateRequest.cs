/*
 * Request identifying one profile by ProfileUid and a user by UserId, both Guid auto-properties;
 * either one left unset goes out as Guid.Empty, and nothing here checks for that.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "LoadProfileStateRequest")]
    public class LoadProfileStateRequest : Request
    {
        /// <summary>
        /// ProfileUid
        /// </summary>
        public Guid ProfileUid
        {
            get; 
            set;
        }

        /// <summary>
        /// UserId
        /// </summary>
        public Guid UserId
        {
            get; 
            set;
        }
    }
}
