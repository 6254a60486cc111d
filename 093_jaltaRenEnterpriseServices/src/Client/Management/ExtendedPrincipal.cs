using System;
using System.Collections;
using System.Security.Principal;
using jaltaRen.Lookup;
using jaltaRen.EnterpriseServices.Client.Management;
using jaltaRen.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServices.Client.Configuration;


namespace jaltaRen.EnterpriseServices.Client.Management {

    public class ExtendedPrincipal : IPrincipal {

        #region Variable declarations

        /// <summary>
        /// Shared by every check; the provider clears it after each `CheckAccess`, so values set by
        /// callers last for a single check only.
        /// </summary>
        private readonly IDictionary mAuthorizationParamters;
        private AuthorizationProvider mAuthorizationProvider;
        private ProfileProvider mProfileProvider;
        private readonly IIdentity mIdentity;

        #endregion

        #region Methods

        public ExtendedPrincipal() {
            mAuthorizationParamters = new Hashtable();
        }

        public ExtendedPrincipal(IIdentity aIdentity)
            : this() {
            mIdentity = aIdentity;
        }

        #region IPrincipal
        
        public IIdentity Identity {
            get { return mIdentity; }
        }

        /// <summary>
        /// Role checks are not supported and always throw.
        /// </summary>
        public bool IsInRole(string aRole) {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region Authorization

        /// <summary>
        /// Gets the IDictIonary object containing the parameters used to perform authorization.
        /// </summary>
        /// <value>The authorization parameters.</value>
        public IDictionary AuthorizationParameters {
            get { return mAuthorizationParamters; }
        }

        /// <summary>
        /// Built once from the identity's authorization data. A non-`UserIdentity` passes null,
        /// which makes the provider fall back to `Authentication.Instance` on first use.
        /// </summary>
        public AuthorizationProvider AuthorizationProvider {
            get {
                if (mAuthorizationProvider == null) {
                    var ident = Identity as UserIdentity;
                    mAuthorizationProvider = new AuthorizationProvider(ident != null ? ident.AuthorizationData : null);
                }
                return mAuthorizationProvider;
            }
        }

        public ProfileProvider ProfileProvider {
            get { return mProfileProvider ?? (mProfileProvider = new ProfileProvider()); }
        }

        /// <summary>
        /// Loads the profile only while `CurrentProfile` is null, so later reads reuse the loaded
        /// one.
        /// </summary>
        public Profile Profile {
            get {
                if (ProfileProvider.CurrentProfile == null) {
                    ProfileProvider.LoadProfile();
                }

                return ProfileProvider.CurrentProfile;
            }
        }

        public bool CheckApplicationAccess(string aApplicationName) {
            AuthorizationParameters["application"] = aApplicationName;
            return CheckAccess();
        }

        public bool CheckAccess() {
            // The default rule asks for view permission only: the arguments are, in order, view,
            // edit, create and delete.
            return CheckAccess(new RuleParameters(true, false, false, false));
        }

        /// <summary>
        /// Any keys already placed in `AuthorizationParameters` are evaluated together, then
        /// cleared by the provider.
        /// </summary>
        public bool CheckAccess(RuleParameters authorizationRules) {
            if (authorizationRules == null) {
                throw new ArgumentNullException("authorizationRules");
            }

            return AuthorizationProvider.CheckAccess(mAuthorizationParamters, authorizationRules);
        }

        public bool CheckDeviceAccess(Guid aDeviceId, DeviceTypes aDeviceType) {
            AuthorizationParameters["operation"] = createDeviceAccessQuery(aDeviceType, aDeviceId);
            return CheckAccess();
        }

        public bool CheckPresenceControl(DeviceTypes aDeviceType, Guid aDeviceId) {
            AuthorizationParameters["operation"] = createDevicePresenceQuery(aDeviceType, aDeviceId);
            return CheckAccess();
        }

        public bool CheckPresenceControlOfAgent(Guid aAgentId) {
            return CheckPresenceControl(DeviceTypes.Agent, aAgentId);
        }

        public SecurityPermission GetYseDevicePermission() {
            return AuthorizationProvider.GetPermissionFor("YSE", "DeviceConfiguration");
        }

        public SecurityPermission GetYseEnterprisePermission() {
            return AuthorizationProvider.GetPermissionFor("YSE", "EnterpriseConfiguration");
        }

        /// <summary>
        /// This is a scope check, so it returns true only if the "UsesEmployeeFiltering" scope
        /// exists and grants access.
        /// </summary>
        public bool UsesEmployeeBasedFiltering() {
            AuthorizationParameters["scope"] = "UsesEmployeeFiltering";
            return CheckAccess();
        }

        #endregion

        #region Internal

        private static string createDevicePresenceQuery(DeviceTypes aDeviceType, Guid aDeviceId) {
            return createDeviceQuery("uuid://Presence/", aDeviceType, aDeviceId);
        }

        private static string createDeviceAccessQuery(DeviceTypes aDeviceType, Guid aDeviceId) {
            return createDeviceQuery("uuid://DEVICE/", aDeviceType, aDeviceId);
        }

        private static string createDeviceQuery(string aQueryType, DeviceTypes aDeviceType, Guid aDeviceId) {
            return String.Format("{0}{1}/{2}", aQueryType, (int)aDeviceType, aDeviceId);
        }

        #endregion



        #endregion
    }
}
