/*
 * Decides whether an employee may perform an operation or act on a device, using the operation
 * rows of the employee's security role and optional site matching. Employees in system roles
 * bypass the operation check. Those role IDs are loaded once, when the service is constructed.
 * Both public checks return false for a null caller.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Elderix.DralelioConfig.Services
{
    /// <summary>
    /// Security service
    /// </summary>
    public class SecurityService : ISecurity
    {
        /// <summary>
        /// The name for super users
        /// </summary>
        public static readonly Guid EnterpriseAdminRole = Guid.Parse("a555aa3b-71db-4bee-93bd-871a45322d36");

        /// <summary>
        /// Filled only in the constructor, so system roles added later are not seen until a new
        /// service is created.
        /// </summary>
        private readonly IConfiguration mConfiguration;
        private readonly IList<Guid> mUnrestrictedRoleIds = new List<Guid>();
        /// <summary>
        /// Starts empty, and nothing here adds to it, so ShouldApplySecurityFilter returns true for
        /// every entity type.
        /// </summary>
        private readonly IList<Type> mNonSecurityFilteredEntities = new List<Type>();

        /// <summary>
        /// Security constructor
        /// </summary>
        public SecurityService(IConfiguration configuration)
        {
            mConfiguration = configuration;
            LoadRoles();
        }

        /// <summary>
        /// Checks the access
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="accessRights"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public bool CheckAccess(string operation, RuleParameters accessRights = null, Employee caller = null)
        {
            // A null caller is logged as a warning and denied.
            if (caller != null)
            {
                return CheckOperationAccess(operation, accessRights, caller);
            }

            Logger.Log(this, Level.Warn, "CheckAccess() - caller is null");
            return false;
        }

        /// <summary>
        /// Checks the device access
        /// </summary>
        /// <param name="target"></param>
        /// <param name="accessRights"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public bool CheckDeviceAccess(IEntity target, RuleParameters accessRights = null, Employee caller = null)
        {
            if (caller != null)
            {
                // IDs should match when checking on self, a role can not be deleted so don't need to check for that.
                if (caller.ID.Equals(target.ID))
                {
                    return true;
                }
                var sitesMatch = IsTenantDeviceMatch(caller, target);
                if (sitesMatch && ShouldApplySecurityFilter(target))
                {
                    sitesMatch = CheckOperationAccess($"uuid://device/{target.ID}", accessRights, caller);
                }
                return sitesMatch;
            }
            return false;
        }


        private bool CheckOperationAccess(string operation, RuleParameters accessRights = null, Employee caller = null)
        {
            // Both public callers pass a non-null caller, so SecurityRoleRefId is safe to read
            // here.
            if (mUnrestrictedRoleIds.Contains(caller.SecurityRoleRefId))
            {
                return true;
            }

            if (accessRights == null)
            {
                // When no rights are requested, a default RuleParameters with one true flag and
                // four false ones is used.
                accessRights = new RuleParameters(true, false, false, false, false);
            }

            if (!operation.StartsWith("uuid://"))
            {
                operation = "uuid://" + operation;
            }

            var isUserAllowed = false;
            var authDataSet = mConfiguration.GetSecurityRoleAuthData(caller.SecurityRoleRefId, caller.ID);
            if (authDataSet == null) return false;
            var unrestrictedOperation = "uuid://unrestricted";
            var regexResult = Regex.Match(operation, "uuid:\\/\\/(\\w*)\\/");
            if (regexResult.Success)
            {
                var target = regexResult.Groups[1].Value;
                unrestrictedOperation = "uuid://" + target + "/unrestricted";
            }

            // The first row that matches either the wildcard or the exact operation supplies the
            // rights, in the table's row order.
            var authRow = authDataSet.tblSecurityOperations.AsEnumerable().FirstOrDefault(row => row.Name.Equals(unrestrictedOperation, StringComparison.OrdinalIgnoreCase) || row.Name.Equals(operation, StringComparison.OrdinalIgnoreCase));
            if (authRow != null)
            {
                // Each requested flag must be granted on the row, and flags that are not requested
                // are ignored. For example, asking for Edit against a row with View true and Edit
                // false gives false.
                isUserAllowed = (!accessRights.View || authRow.View)
                                && (!accessRights.Edit || authRow.Edit)
                                && (!accessRights.Create || authRow.Create)
                                && (!accessRights.Delete || authRow.Del)
                                && (!accessRights.Execute || authRow.Execute);
            }
            return isUserAllowed;
        }

        private bool IsTenantDeviceMatch(Employee caller, IEntity entity)
        {
            var sitesMatch = true;
            if (IsTenantingEnabled())
            {
                // With site-based security on, an entity with no site (Guid.Empty) matches any
                // caller. Otherwise the sites must be equal. With it off, every entity matches.
                sitesMatch = (entity.SiteRefId == Guid.Empty
                              || (entity.SiteRefId == caller.SiteRefId));
            }
            return sitesMatch;
        }

        private bool IsTenantingEnabled()
        {
            return Enterprise.Get().UseSiteBasedSecurity;
        }

        private bool ShouldApplySecurityFilter(IEntity entity)
        {
            // Currently, devices are the only entity that this applies to. However,
            // users need to be able to change their own presence. Users will no longer
            // be in this list of non filtered entities.
            return !mNonSecurityFilteredEntities.Contains(entity.GetType());
        }

        private void LoadRoles()
        {
            // Only system roles are treated as unrestricted.
            var roleIds = new SecurityRoleCollection().Load()
                .OfType<SecurityRole>()
                .ToList()
                .Where(role => role.IsSystem)
                .Select(role => role.ID);

            mUnrestrictedRoleIds.AddAll(roleIds);
        }
    }
}
