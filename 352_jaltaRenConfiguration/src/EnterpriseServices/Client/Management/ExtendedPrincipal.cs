/*
 * Wraps an identity as an IPrincipal that answers named permission questions. Each check writes
 * application, scope or operation entries into a per-instance dictionary and hands it to an
 * AuthorizationProvider, which reads it and then empties it. Setting the entries and calling
 * CheckAccess must happen together, because entries left behind by another caller on the same
 * instance would be checked as well. The authorization provider and the profile provider are
 * created lazily on first use.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
    using System;
    using System.Collections;
    using System.Security.Principal;
    using jaltaRen.Lookup;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
    using jaltaRen.Configuration.EnterpriseServices.Configuration;


	public class ExtendedPrincipal : IPrincipal
    {
        #region Constructors

        public ExtendedPrincipal ()
			: this(null, null)
		{
			// empty
		}

		public ExtendedPrincipal(AuthorizationProvider authProvider)
			: this(authProvider, null)
		{
			// empty
		}

		public ExtendedPrincipal (IIdentity aIdentity)
			: this(null, aIdentity)
		{
			// empty
		}

		/// <summary>
		/// Both arguments may be null. A null provider is built on first use, and a null identity
		/// makes checks fall back to the current authenticated identity.
		/// </summary>
		public ExtendedPrincipal(AuthorizationProvider authProvider, IIdentity aIdentity)
		{
			mAuthorizationParamters = new Hashtable();
			mIdentity = aIdentity;
			mAuthorizationProvider = authProvider;
		}

        #endregion //Constructors

        #region IPrincipal Members

        public IIdentity Identity
		{
			get { return mIdentity; }
		}

		public bool IsInRole (string aRole)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		public IDictionary AuthorizationParameters
		{
			get { return mAuthorizationParamters;}
		}

		public AuthorizationProvider AuthorizationProvider
		{
			get
			{
				// The lazily built provider takes its data from this principal's UserIdentity.
				// With any other identity it gets null, and the provider then reads the current
				// identity's data instead.
				if (mAuthorizationProvider == null)
                {
					var userIdentity = Identity as UserIdentity;
					mAuthorizationProvider = new AuthorizationProvider(userIdentity != null ? userIdentity.AuthorizationData : null);
                }
				return mAuthorizationProvider;
			}
		}

		public bool CheckCanControlDeviceRealTimeState(Guid deviceId, DeviceTypes deviceType)
		{
			var operations = new[]
			                 	{
									"uuid://OPERATION/devicecontrol"
			                 	};
			// The operation is passed as an array so that each entry is checked, and the rule
			// demands view, edit, create and delete.
			AuthorizationParameters["operation"] = operations;
			return CheckAccess(new RuleParameters(true, true, true, true));
		}

        public bool CheckCanControlOthers()
        {
            // Operation and scope are set together, so both must pass in a single check.
            AuthorizationParameters["operation"] = "uuid://OPERATION/CanControlOthersPresence";
            AuthorizationParameters["scope"] = "RealTime";
            return CheckAccess();
        }
		private ProfileProvider mProfileProvider;
		public ProfileProvider ProfileProvider
		{
			get
			{
				return mProfileProvider ?? (mProfileProvider = new ProfileProvider());
			}
		}

		public Profile Profile
		{
			get
			{
				// Loads the profile only when none is current yet.
				if (ProfileProvider.CurrentProfile == null)
				{
					ProfileProvider.LoadProfile();
				}
				return ProfileProvider.CurrentProfile;
			}
		}

		public bool CheckApplicationAccess(string aApplicationName)
		{
			AuthorizationParameters["application"] = aApplicationName;
			return CheckAccess();
		}

		public bool CheckAccess()
        {
			// The default rule asks for view access only.
			return CheckAccess(new RuleParameters(true, false, false, false));
        }

		public bool CheckAccess(RuleParameters authorizationRules)
		{
			if(authorizationRules == null)
			{
				throw new ArgumentNullException("authorizationRules");
			}

			// Without an identity, the provider uses the current authenticated identity, including
			// its process-identity bypass.
			if (mIdentity == null)
			{
				return AuthorizationProvider.CheckAccess(mAuthorizationParamters, authorizationRules);
			}
			else
			{
				return AuthorizationProvider.CheckAccess(mAuthorizationParamters, authorizationRules, mIdentity);
			}
		}

		public bool CheckDeviceAccess(Guid aDeviceId, DeviceTypes aDeviceType)
		{
			AuthorizationParameters["operation"] = CreateDeviceAccessQuery(aDeviceType, aDeviceId);
			return CheckAccess();
		}

		public bool CheckDeviceAccess(Guid aDeviceId, DeviceTypes aDeviceType, RuleParameters aAuthorizationRules)
		{
			AuthorizationParameters["operation"] = CreateDeviceAccessQuery(aDeviceType, aDeviceId);
			return CheckAccess(aAuthorizationRules);
		}

		public bool CheckPresenceControl(DeviceTypes aDeviceType, Guid aDeviceId)
		{
			AuthorizationParameters["operation"] = CreateDevicePresenceQuery(aDeviceType, aDeviceId);
			return CheckAccess();
		}

		public bool CheckPresenceControlOfAgent(Guid aAgentId)
		{
			return CheckPresenceControl(DeviceTypes.Agent, aAgentId);
		}

		public SecurityPermission GetYseDevicePermission()
		{
			return AuthorizationProvider.GetPermissionFor("YSE", "DeviceConfiguration");
		}

		public SecurityPermission GetYseEnterprisePermission()
		{
			return AuthorizationProvider.GetPermissionFor("YSE", "EnterpriseConfiguration");
		}

		public bool UsesEmployeeBasedFiltering()
        {
			// Process identities never use employee filtering. This principal's own identity
			// decides that, or the current identity when none was given.
			return !(mIdentity != null ? mIdentity is ProcessIdentity : IsCurrentIdentityProcess()) && CheckScopeAccess("UsesEmployeeFiltering");
        }

		public bool CanAccessAcdInspector()
		{
			return CheckScopeAccess("AcdInspector");
		}

		public bool CanAccessSmdrInspector()
		{
			return CheckScopeAccess("SmdrInspector");
		}

		public bool CanAccessForecasting()
		{
			return CheckScopeAccess("Forecasting");
		}

		public bool CanAccessSoftphone()
		{
			// Scope and application must both pass.
			AuthorizationParameters["scope"] = "Softphone";
			AuthorizationParameters["application"] = "CCC";
			return CheckAccess();
		}

		#region Helpers Methods

		private static string CreateDevicePresenceQuery(DeviceTypes aDeviceType, Guid aDeviceId)
		{
			return CreateDeviceQuery("uuid://Presence/", aDeviceType, aDeviceId);
		}

		private static string CreateDeviceAccessQuery(DeviceTypes aDeviceType, Guid aDeviceId)
		{
			return CreateDeviceQuery("uuid://DEVICE/", aDeviceType, aDeviceId);
		}

		private static string CreateDeviceQuery(string aQueryType, DeviceTypes aDeviceType, Guid aDeviceId)
		{
			return String.Format("{0}{1}/{2}", aQueryType, (int) aDeviceType, aDeviceId);
		}

		private bool CheckScopeAccess(string aScope)
		{
			AuthorizationParameters["scope"] = aScope;
			return CheckAccess();
		}

		private static bool IsCurrentIdentityProcess()
		{
			return Authentication.Instance.CurrentIdentity is ProcessIdentity;
		}

		#endregion //Helper Methods


		#region Helpers

		private readonly IIdentity mIdentity;
		private readonly IDictionary mAuthorizationParamters;
		
		private AuthorizationProvider mAuthorizationProvider;
		#endregion
	}
}
