using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// A request object to load data about a <see cref="Profile"/>.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "LoadProfileStateRequest")]
    public class LoadProfileStateRequest : Request
    {
        #region Fields
        /// <summary>
        /// Guid.Empty by default when the client does not set a profile.
        /// </summary>
        Guid m_profileUid;
        /// <summary>
        /// Null unless set; it names the user whose profile state is loaded.
        /// </summary>
        UserIdentity m_identity;
        #endregion
        #region ctors
        /// <summary>
        /// Standard constructor
        /// </summary>
        public LoadProfileStateRequest() { }
        #endregion
        #region Properties
        /// <summary>
        /// The profile UID to get the state data for.
        /// </summary>
        public Guid ProfileUid
        {
            get { return m_profileUid; }
            set { m_profileUid = value; }
        }
        /// <summary>
        /// The identity of the user to get the profile data for.
        /// </summary>
        public UserIdentity Identity
        {
            get { return m_identity; }
            set { m_identity = value; }
        }
        #endregion
    }
}
