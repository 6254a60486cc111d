/*
 * Returns a user's profile data as a DSProfile; the KnownType attribute lets the data contract
 * serializer accept that type where it appears.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.Messages;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType( Namespace = NamespaceConstants.Messages, TypeName = "GetProfilesForUserResponse")]
    [KnownType(typeof(jaltaRen.EnterpriseServices.Configuration.Types.DSProfile))]
    public class GetProfilesForUserResponse : Response
    {
        #region Fields
        DSProfile m_profileStateData;
        #endregion
        #region ctors
        /// <summary>
        /// Standard constructor
        /// </summary>
        public GetProfilesForUserResponse() 
        { 
        }
        #endregion
        #region Properties
        /// <summary>
        /// Plain holder, null until set; unlike the GetDataResponse classes there is no factory or
        /// typed cast, so the service assigns a ready DSProfile.
        /// </summary>
        public DSProfile ProfileStateData
        {
            get { return m_profileStateData; }
            set { m_profileStateData = value; }
        }
        #endregion
    }
}
