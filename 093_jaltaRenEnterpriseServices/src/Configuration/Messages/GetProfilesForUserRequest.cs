using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetProfilesForUserRequest")]
    public class GetProfilesForUserRequest : Request
    {
        #region Fields
        /// <summary>
        /// Null unless the caller sets it; it names the user whose profiles are requested.
        /// </summary>
        UserIdentity m_identity;
        /// <summary>
        /// Limits the profiles to those of one application.
        /// </summary>
        string m_applicationName;
        #endregion
        #region ctors
        /// <summary>
        /// Standard constructor
        /// </summary>
        public GetProfilesForUserRequest() 
        { 
        }
        #endregion
        #region Properties
        /// <summary>
        /// The identity of the user to get the profiles for.
        /// </summary>
        public UserIdentity Identity
        {
            get { return m_identity; }
            set { m_identity = value; }
        }
        /// <summary>
        /// The application from which to get the profiles.
        /// </summary>
        public string ApplicationName
        {
            get { return m_applicationName; }
            set { m_applicationName = value; }
        }
        #endregion
    }
}
