/*
 * Decides whether the current user may use applications, scopes and operations. Rights come from a
 * DSAuthorization data set, given to the constructor or fetched lazily from the current
 * UserIdentity. CheckAccess reads the application, scope and operation keys of a caller-owned
 * dictionary in that order and denies on the first entry that fails. Each entry is checked by
 * looking up a named row and comparing its rights with the requested RuleParameters through
 * MatchRule. Process identities bypass these checks.
 */
using System;
using System.Collections;
using System.Linq;
using System.Security.Principal;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
	public class AuthorizationProvider
	{

		public AuthorizationProvider()
			: this(null)
		{
			// empty
		}

		public AuthorizationProvider(DSAuthorization authorizationData)
		{
			mAuthorizationData = authorizationData;
		}

		/// <summary>
		/// Returns FullControl for a process identity. Returns None when no authorization data is
		/// loaded or when no row matches both application and subsection. Otherwise returns the
		/// first matching row's Permission, cast to SecurityPermission.
		/// </summary>
		public SecurityPermission GetPermissionFor(string application, string subSection)
		{
			if (IsCurrentIdentityProcess())
			{
				return SecurityPermission.FullControl;
			}

			DSAuthorization authorizationData = GetAuthorizationData();
			if (authorizationData == null)
			{
				return SecurityPermission.None;
			}

			DSAuthorization.tblApplicationPermissionsRow permissionRow =
				authorizationData.tblApplicationPermissions.Cast<DSAuthorization.tblApplicationPermissionsRow>()
					.FirstOrDefault(
						aRow =>
						aRow.Application == application && aRow.SubSection == subSection);

			if (permissionRow != null)
			{
				return (SecurityPermission) permissionRow.Permission;
			}

			return SecurityPermission.None;
		}



		/// <summary>
		/// Performs the authorize action for the passed in values.
		/// </summary>
		/// <param name="parameters">The parameters to check. In the current implementation
		/// only supports HashTable and the different supported values are:
		/// application - the name or array of names of the applications we want to check the use
		/// scope - the name or and array of names of the scopes we want to check
		/// operation - the name or and array of names of the operations we want to check
		///</param>
		/// <param name="ruleParameters">Rules for the access check</param>
		/// <param name="identity">user identity if known, if not provided Current.Identity will be used to get the user information</param>
		/// <returns> true if access is granted</returns>
		public bool CheckAccess(IDictionary parameters, RuleParameters ruleParameters, IIdentity identity = null)
		{
			if ((identity == null && IsCurrentIdentityProcess()) || identity is ProcessIdentity)
			{
				return true;
			}

			if (parameters == null)
			{
				throw new ArgumentNullException("parameters");
			}

			if (GetAuthorizationData() == null)
			{
				// The dictionary is cleared before throwing because this path lies outside the
				// finally block that clears it otherwise.
				parameters.Clear();
				throw new ArgumentException("m_authData - Could not load Auth Data from server");
			}

			RuleParameters rule;
			try
			{
				// A null rule falls back to asking for view access only.
				rule = ruleParameters as RuleParameters ?? new RuleParameters(true, false, false, false);

				object value = parameters["application"];
				if (value != null)
				{
					// Accepts a single name or a collection of names. In a collection, non-string
					// items are dropped by OfType and null or empty names are skipped. A single
					// failing name denies the whole check.
					if (value is string && !CheckApplication((string) value, rule))
						return false;
					if (value is ICollection &&
					    ((value as ICollection).OfType<string>()).Any(
						    app => !string.IsNullOrEmpty(app) && !CheckApplication(app, rule)))
					{
						return false;
					}
				}

				value = parameters["scope"];
				if (value != null)
				{
					if (value is string && !CheckScope((string) value, rule))
						return false;
					if (value is ICollection &&
					    ((value as ICollection).OfType<string>()).Any(
						    currentScope => !string.IsNullOrEmpty(currentScope) && !CheckScope(currentScope, rule)))
					{
						return false;
					}
				}

				value = parameters["operation"];
				if (value != null)
				{
					if (value is string)
					{
						var userIdentity = identity as UserIdentity;
						Guid deviceID;
						// A single operation string is granted outright when its last path segment
						// parses as a GUID equal to the passed UserIdentity's EmployeeID or one of
						// its AgentIDs. This only applies when an explicit UserIdentity was
						// supplied.
						if (userIdentity != null && TryParseDeviceID((string) value, out deviceID) &&
						    (deviceID == userIdentity.EmployeeID ||
						     (userIdentity.AgentIDs != null && userIdentity.AgentIDs.Contains(deviceID))))
						{
							return true;
						}
						// An operation passes if either its unrestricted variant or its exact row
						// grants the requested rights.
						if (!CheckUnrestrictedOperation((string) value, rule) && !CheckOperation((string) value, rule))
							return false;
					}
					//if check will return an error if one of the parameters return false...
					if ((value is ICollection) && ((value as ICollection).OfType<string>()).Any(currentOperation => !string.IsNullOrEmpty(currentOperation) && !CheckUnrestrictedOperation(currentOperation, rule) && !CheckOperation(currentOperation, rule)))
						return false;
				}
			}
			finally
			{
				// Empties the caller's dictionary after every outcome of the try: early false
				// returns, the own-device true return and exceptions. It is then ready to be
				// refilled for the next check.
				parameters.Clear();
			}

			return true;
		}


		private static bool IsCurrentIdentityProcess()
		{
			return Authentication.Instance.CurrentIdentity is ProcessIdentity;
		}

		/// <summary>
		/// Caches the first non-null data found. While the current identity is not a UserIdentity
		/// the result stays null, and the lookup is retried on the next call.
		/// </summary>
		private DSAuthorization GetAuthorizationData()
		{
			if (mAuthorizationData == null)
			{
				if (Authentication.Instance.CurrentIdentity != null)
				{
					var userIdentity = Authentication.Instance.CurrentIdentity as UserIdentity;
					if (userIdentity != null)
					{
						mAuthorizationData = userIdentity.AuthorizationData;
					}
				}
			}
			return mAuthorizationData;
		}

		private bool CheckApplication(string application, RuleParameters rule)
		{
			DSAuthorization.tblApplicationsRow row = GetAuthorizationData().tblApplications.FindByName(application);
			return row != null && MatchRule(rule, new RuleParameters(row.HasAccess, false, false, false));
		}

		private bool CheckScope(string scope, RuleParameters rule)
		{
			DSAuthorization.tblSecurityScopesRow row = GetAuthorizationData().tblSecurityScopes.FindByName(scope);
			return row != null && MatchRule(rule, new RuleParameters(row.HasAccess, false, false, false));
		}

		/// <summary>
		/// If the exact operation has no row, its unrestricted row must grant all four rights,
		/// whatever rule was asked for. An existing exact row is matched against the caller's rule.
		/// </summary>
		private bool CheckOperation(string operation, RuleParameters rule)
		{
			DSAuthorization.tblSecurityOperationsDataTable dataTable = GetAuthorizationData().tblSecurityOperations;
			DSAuthorization.tblSecurityOperationsRow row = dataTable.FindByName(operation);
			if (row == null)
			{
				row = dataTable.FindByName(GetUnRestrictedVariant(operation));
				return row != null &&
				       MatchRule(new RuleParameters(true, true, true, true),
				                 new RuleParameters(row.View, row.Edit, row.Create, row.Del));
			}
			return MatchRule(rule, new RuleParameters(row.View, row.Edit, row.Create, row.Del));
		}

		private static string GetUnRestrictedVariant(string operation)
		{
			var index = operation.IndexOf(@"/", 7, StringComparison.InvariantCulture) + 1;
			return operation.Remove(index, operation.Length - index) + "unrestricted";
		}

		/// <summary>
		/// Parses the text after the last slash as a GUID. A string without any slash yields
		/// Guid.Empty and false.
		/// </summary>
		private static bool TryParseDeviceID(string operation, out Guid deviceID)
		{
			if (operation.Contains("/") && operation.LastIndexOf("/") < operation.Length)
			{
				return Guid.TryParse(operation.Substring(operation.LastIndexOf("/") + 1), out deviceID);
			}
			deviceID = Guid.Empty;
			return false;
		}

		private bool CheckUnrestrictedOperation(string operation, RuleParameters rule)
		{
			DSAuthorization.tblSecurityOperationsRow row =
				GetAuthorizationData().tblSecurityOperations.FindByName(GetUnRestrictedVariant(operation));
			return row != null && MatchRule(rule, new RuleParameters(row.View, row.Edit, row.Create, row.Del));
		}


		/// <summary>
		/// Each right requested by ruleDefinition must also be granted by ruleToMatch; rights that
		/// are not requested are ignored. For example, a view-only request matches a row granting
		/// only view, while a request for view and edit fails if the row lacks edit.
		/// </summary>
		private static bool MatchRule(RuleParameters ruleDefinition, RuleParameters ruleToMatch)
		{
			if (ruleDefinition.Delete && (!ruleDefinition.Delete || !ruleToMatch.Delete)) return false;
			if (ruleDefinition.Create && (!ruleDefinition.Create || !ruleToMatch.Create)) return false;
			if (ruleDefinition.Edit && (!ruleDefinition.Edit || !ruleToMatch.Edit)) return false;
			return !ruleDefinition.View || ruleDefinition.View && ruleToMatch.View;
		}

		#region Helpers

		private DSAuthorization mAuthorizationData;
		
		#endregion
	}
}
