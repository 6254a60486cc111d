using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using System;

namespace YourSiteExplorer.Utils
{
	/// <summary>
	/// Helpers and utilities related to security role querying and administration
	///  </summary>
	public static class SecurityRoleHelper
	{
		/// <summary>
		/// Null means permissions have not been loaded yet. Once set, the values are cached until
		/// the current identity changes.
		/// </summary>
		private static bool? mCanManageEnterpriseConfiguration;
		private static bool? mCanManageYourSiteConfiguration;
		private static object mPermissionsIdentity;

		/// <summary>
		/// Clears the cached permissions when the current identity differs from the one they were loaded for.
		/// </summary>
		private static void ResetPermissionsIfIdentityChanged()
		{
			object current = Authentication.Instance.IsLoggedIn ? Authentication.Instance.CurrentIdentity : null;
			if ( !object.Equals(mPermissionsIdentity, current) )
			{
				mCanManageEnterpriseConfiguration = null;
				mCanManageYourSiteConfiguration = null;
				mPermissionsIdentity = current;
			}
		}

		/// <summary>
		/// Indicates whether the current user can manage enterprise-level configurations
		/// </summary>
		/// <returns>True if CanManageEnterpriseConfiguration is true for any of the current identity's roles, false otherwise</returns>
		public static bool CanCurrentIdentityManageEnterpriseConfiguration()
		{
			ResetPermissionsIfIdentityChanged();
			if ( !mCanManageEnterpriseConfiguration.HasValue )
			{
				GetPermissions();
			}
			// If loading failed or no role grants the permission, the field stays null and false
			// is returned. Loading is then tried again on the next call.
			return mCanManageEnterpriseConfiguration.GetValueOrDefault(false);
		}

		/// <summary>
		/// Indicates whether the current user can manage Your Site-level configurations
		/// </summary>
		/// <returns>True if CanManageYourSiteConfiguration is true for any of the current identity's roles, false otherwise</returns>
		public static bool CanCurrentIdentityManageYourSiteConfiguration()
		{
			ResetPermissionsIfIdentityChanged();
			if ( !mCanManageYourSiteConfiguration.HasValue )
			{
				GetPermissions();
			}
			return mCanManageYourSiteConfiguration.GetValueOrDefault(false);
		}

		/// <summary>
		/// Returns true if the given role is the Enterprise Admin role.
		/// </summary>
		/// <param name="role"></param>
		/// <returns></returns>
		public static bool IsEnterpriseAdmin(this SecurityRole role)
		{
			return (role.RoleType == (int)jaltaRen.Lookup.SecurityRoleType.EnterpriseAdmin);
		}

		/// <summary>
		/// Returns true if the given <see cref="UserIdentity.DefaultSecurityRole"/> == <see cref="SecurityRole.EnterpriseAdmin"/>
		/// </summary>
		/// <param name="identity"></param>
		/// <returns></returns>
		public static bool IsCurrentUserEnterpriseAdmin(this UserIdentity identity)
		{
			// The role lookup may return null. A missing default role counts as not admin.
			SecurityRole identitySecurityRole = LookUpManager.SecurityRoles[identity.DefaultSecurityRole];
			return (identitySecurityRole != null && identitySecurityRole.IsEnterpriseAdmin());
		}

		/// <summary>
		/// Returns true if the given <see cref="Identity">Identity's</see> type == <see cref="UserIdentity"/>
		/// and <see cref="UserIdentity.DefaultSecurityRole"/> == <see cref="SecurityRole.EnterpriseAdmin"/>
		/// </summary>
		/// <param name="identity"></param>
		/// <returns></returns>
		public static bool IsCurrentUserEnterpriseAdmin(this Identity identity)
		{
			UserIdentity userIdentity = identity as UserIdentity;
			return (userIdentity != null && userIdentity.IsCurrentUserEnterpriseAdmin());
		}

		/// <summary>
		/// Gets the security roles to evaluate permissions.
		/// </summary>
		private static void GetPermissions()
		{
			try
			{
				if ( Authentication.Instance.IsLoggedIn )
				{
					UserIdentity identity = Authentication.Instance.CurrentIdentity as UserIdentity;
					if ( identity != null )
					{
						// A permission is granted if any of the user's roles grants it. A role
						// without it never clears a value already set to true.
						SecurityRole.GetSecurityRolesForUserIdentity(identity).ForEach(r =>
																							{
																								// The field is only ever set to true. If no role
																								// grants the permission, it stays null rather than
																								// false, so the next check reloads the roles.
																								mCanManageEnterpriseConfiguration = (r.CanManageEnterpriseConfiguration ? true : mCanManageEnterpriseConfiguration);
																								mCanManageYourSiteConfiguration = (r.CanManageYourSiteConfiguration ? true : mCanManageYourSiteConfiguration);
																							});
					}
				}
			}
			catch ( Exception e )
			{
				// Errors are logged and swallowed. Callers then see false, and the next call
				// retries.
				Logger.Log(Level.Error, "SecurityRoleHelper - GetPermissions {0}", e);
			}
		}
	}
}
