/*
 * Request naming a user by Guid and an application by name; both are auto-properties, so UserId
 * defaults to Guid.Empty and ApplicationName to null when not set.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetProfilesForUserRequest")]
    public class GetProfilesForUserRequest : global::jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// UserId
        /// </summary>
        public Guid UserId
        {
            get;
            set;
        }

        /// <summary>
        /// ApplicationName
        /// </summary>
        public String ApplicationName
        {
            get;
            set;
        }
    }
}
