/*
 * Returns profile state data as a DSProfile, the same type GetProfilesForUserResponse carries,
 * through a single settable property.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// The response from a previous <see cref="LoadProfileStateRequest"/>.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "LoadProfileStateResponse")]
    public class LoadProfileStateResponse : Response
    {
        #region Fields
        DSProfile m_profileStateData;
        #endregion
        #region ctors
        /// <summary>
        /// Standard constructor
        /// </summary>
        public LoadProfileStateResponse() 
        { 
        }
        #endregion
        #region Properties
        /// <summary>
        /// No lazy creation here: the value stays null until the service assigns it, so a fresh
        /// response reports no profile data at all.
        /// </summary>
        public DSProfile ProfileStateData
        {
            get { return m_profileStateData; }
            set { m_profileStateData = value; }
        }
        #endregion
    }
}
