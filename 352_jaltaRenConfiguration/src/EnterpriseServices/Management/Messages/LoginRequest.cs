using System;

using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Reflection;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    /// <summary>
    /// The XmlType name and namespace are the wire identity for XmlSerializer clients. Renaming the
    /// type or namespace changes the element they expect.
    /// </summary>
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "LoginRequest" )]
    [DataContract( Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Management.Messages" )]
    public class LoginRequest : Request, IPasswordStore
    {
        #region Constructors

        /// <summary>
        /// Defaults are set here because the DataContractSerializer skips constructors. A received
        /// message keeps the sender's values, not these.
        /// </summary>
        public LoginRequest()
        {
            // Endpoint registration is on by default. Callers that reuse this message for other
            // operations must clear it explicitly.
            PerformRegisterEndPointOnSecurityService = true;
            // The version is captured when the object is built, so it records the build of the
            // assembly that creates the request.
            Version = GetVersion();
        }

        #endregion //Constructors


        #region Message Data

        /// <summary>
        /// Flag for whether this is a login for a polite (forcing a single user to talk to us) or a Login based on a user 
        /// This should not affect the login method in any way.  It only controls how we send login events so that the UI persona can decide how to log the user in via SSO or any other mechanism
        /// </summary>
        [DataMember]
        public bool IsUserLogin
        {
            get;
            set;
        }


        [DataMember]
        public string Username
        {
            get;
            set;
        }

        [DataMember]
        public string EncryptedPassword
        {
            get;
            set;
        }

        [DataMember]
        public EndPoint EndPoint
        {
            get;
            set;
        }

        [DataMember]
        public bool SendLoginEvent
        {
            get;
            set;
        }

        /// <summary>
        /// Get/Set the file version of the executing assembly
        /// </summary>
        [DataMember]
        public string Version
        {
            get;
            set;
        }

        [DataMember]
        public string ApplicationName
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates if a user name provided in the RequestMessage is the same as the current logged in user.
        /// </summary>
        [DataMember]
        public bool UserNameMatchesCurrentUser
        {
            get;
            set;
        }

        /// <summary>
        /// The authorization bearer token used to authenticate this user.
        /// </summary>
        [DataMember]
        public string AuthBearerToken
        {
            get;
            set;
        }

        /// <summary>
        /// Provides the authroization refresh token to refresh the authentication bearer for the user.
        /// </summary>
        [DataMember]
        public string AuthRefreshToken
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates the expiration of either the bearer or refresh tokens, if provided.
        /// </summary>
        [DataMember]
        public DateTime AuthTokenExpiration
        {
            get;
            set;
        }


        [DataMember]
        public string ClientId
        {
            get;
            set;
        }

        [DataMember]
        public string ClientSecret
        {
            get;
            set;
        }

        // Flags the ES to auto-register its endpoints with the security service.
        // The login request is overloaded for other purposes (e.g. UpdateAdminPassword) and for those cases we don't want the other
        // operations registering endpoints.
        [DataMember]
        public bool PerformRegisterEndPointOnSecurityService
        {
            get;
            set;
        }
        #endregion //Message Data

        /// <summary>
        /// Reads the file version of the assembly containing this class. It is not the calling
        /// application's version.
        /// </summary>
        private string GetVersion()
        {
            try
            {
                // FileVersion can be null if the file has no version resource. Only exceptions
                // fall back to the empty string.
                var fileVersion = FileVersionInfo.GetVersionInfo( System.Reflection.Assembly.GetExecutingAssembly().Location ).FileVersion;

                Logger.Log(this, Level.Trace, "Version:[{0}]", fileVersion);

                return fileVersion;
            }
            catch (Exception exc)
            {
                Logger.Log(this, Level.Error, "There was an error trying to retrieve version information:  {0}", exc);
            }

            // The empty string is only returned after an exception.
            return string.Empty;
        }
    }
}
