using Elderix.RenvoVik.Models;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Elderix.RenvoVik.Services
{
    public class SecurityService : ISecurity
    {
        /// <summary>
        /// The role given to the employee that GetCallingEmployee builds for a system caller.
        /// </summary>
        public static readonly Guid EnterpriseAdminRole = Guid.Parse("a555aa3b-71db-4bee-93bd-871a45322d36");

        private readonly IConfiguration mConfiguration;
        private readonly IObservableEntityCache mEntityCache;
        private const string mServiceName = "Service";
        private const string mServiceReportingId = "000000";
        /// <summary>
        /// Filled once by LoadRoles from the cache's system roles; roles added to the cache later
        /// are not seen.
        /// </summary>
        private readonly IList<Guid> mUnrestrictedRoleIds = new List<Guid>();
        /// <summary>
        /// Entity types listed here skip the per-device rule in CheckDeviceAccess and need only the
        /// tenant match.
        /// </summary>
        private readonly IList<Type> mNonSecurityFilteredEntities = new List<Type>();

        public SecurityService(IConfiguration configuration, IObservableEntityCache entityCache)
        {
            mConfiguration = configuration;
            mEntityCache = entityCache;
            // Grab the Roles to avoid continual lookups to SP implementation.
            LoadRoles();
        }

        public bool CheckAccess(Employee caller, string operation, RuleParameters accessRights = null)
        {
            // A null caller is denied at once instead of reaching the role lookup.
            return caller is null ? false : this.CheckOperationAccess(caller.SecurityRoleRefId, operation, accessRights);
        }

        public bool CheckDeviceAccess(Employee caller, IEntity target, RuleParameters accessRights = null)
        {
            if (caller is null)
            {
                return false;
            }

            if (caller.ID.Equals(target.ID))
            {
                // caller can always access itself
                return true;
            }

            // Check if the caller and target are in the same site if tenanting is enabled.
            var isMatched = this.IsTenantDeviceMatch(caller, target);

            // check if security filter should be applied.
            if (isMatched && this.ShouldApplySecurityFilter(target))
            {
                // This runs only when the site check passed, so a device permission cannot
                // override a tenant mismatch.
                isMatched = this.CheckDeviceAccess(caller, target.ID, accessRights);
            }

            return isMatched;
        }

        public bool CheckSilentMonitorAccess(Employee caller, Employee target)
        {
            return this.CheckOperationAccess(caller.SecurityRoleRefId, $"uuid://SilentMonitor/{target.ID.ToString()}");
        }

        #region Private Methods

        private bool CheckDeviceAccess(Employee caller, Guid target, RuleParameters accessRights = null)
        {
            // The target Guid is formatted in its default hyphenated form, so role rows must use
            // that form for the name to match.
            return this.CheckOperationAccess(caller.SecurityRoleRefId, $"uuid://device/{target}", accessRights);
        }

        private bool CheckOperationAccess(Guid roleRefId, string operation, RuleParameters accessRights = null)
        {
            if (this.mUnrestrictedRoleIds.Contains(roleRefId))
            {
                // caller roles don't matter
                return true;
            }

            if (accessRights is null)
            {
                // default only need view permission
                accessRights = new RuleParameters(true, false, false, false, false);
            }

            if (!operation.StartsWith("uuid://"))
            {
                operation = "uuid://" + operation;
            }

            var retVal = false;
            var roleAuthData = this.mConfiguration.GetSecurityRoleAuthData(roleRefId);

            if (roleAuthData is null)
            {
                return false;
            }

            // Precompute string values.
            var unrestrictedOperation = "uuid://unrestricted";
            var match = Regex.Match(operation, "uuid:\\/\\/(\\w*)\\/");
            if (match.Success)
            {
                var operationType = match.Groups[1].Value;
                unrestrictedOperation = "uuid://" + operationType + "/unrestricted";
            }

            // Get a copy of the avalible operations
            var avaliableOperation = roleAuthData.tblSecurityOperations.AsEnumerable().FirstOrDefault(row => row.Name.Equals(unrestrictedOperation, StringComparison.OrdinalIgnoreCase) || row.Name.Equals(operation, StringComparison.OrdinalIgnoreCase));
            // Whichever matching row comes first is used, whether it is the unrestricted row or
            // the specific one, so the other row is never consulted.
            if (avaliableOperation is not null)
            {
                // Each requested right needs the row's matching flag, and rights not requested are
                // ignored; with the default view-only request, a row with View false denies access
                // whatever its other flags are.
                retVal = (!accessRights.View || avaliableOperation.View) &&
                         (!accessRights.Edit || avaliableOperation.Edit) &&
                         (!accessRights.Create || avaliableOperation.Create) &&
                         (!accessRights.Delete || avaliableOperation.Del) &&
                         (!accessRights.Execute || avaliableOperation.Execute);
            }

            return retVal;
        }

        private bool IsTenantDeviceMatch(Employee caller, IEntity entity)
        {
            var isMatched = true;
            // When tenanting is on, an entity with an empty SiteRefId counts as shared and matches
            // any caller's site.
            if (this.IsTenantingEnabled())
            {
                // The caller & target devices must be in the same site.
                isMatched = entity.SiteRefId == Guid.Empty || entity.SiteRefId == caller.SiteRefId;
            }

            return isMatched;
        }

        private bool IsTenantingEnabled()
        {
            // Reads the Enterprise entity from the cache on each device check rather than keeping
            // the setting here.
            return mEntityCache.GetDevice<Enterprise>(null).UseSiteBasedSecurity;
        }

        private bool ShouldApplySecurityFilter(IEntity entity)
        {
            // Compares the exact runtime type, so a subclass of a listed type is still filtered.
            return !this.mNonSecurityFilteredEntities.Contains(entity.GetType());
        }

        private void LoadRoles()
        {
            var roleIds = mEntityCache.GetDevices<SecurityRole>(role => role.IsSystem).Select(role => role.ID);
            this.mUnrestrictedRoleIds.AddAll(roleIds);
        }

        #endregion Private Methods

        /// <summary>
        /// Check case queue level access anonymous email exclude
        /// </summary>
        public bool CheckCaseAccess(CaseRecord record, UserInfoModel caller)
        {
            try
            {
                var me = GetCallingEmployee(caller) ?? throw new Exception("caller cannot be NULL");

                // A supervisor or plus license with see-all-queues returns true before the case's
                // queues or agents are read, even for a null record.
                if ((me.SupervisorLicense == EmployeeSupervisorLicenseType.mmSupervisor
                    || me.SupervisorLicense == EmployeeSupervisorLicenseType.mmPlus) && me.IsMaySeeAllQueuesEnabled == true)
                {
                    return true;
                }

                // A null record or missing lists give empty id lists, so both branches below then
                // return false.
                var caseQueues = record?.Queues != null
                    ? record.Queues.Select(x => x.Id).ToList()
                    : new List<Guid>();
                var caseAgents = record?.Agents != null
                    ? record.Agents.Select(x => x.Id).ToList()
                    : new List<Guid>();

                if (me.SupervisorLicense == EmployeeSupervisorLicenseType.mmNone ||
                   me.IsMaySeeAllQueuesEnabled == false)
                {
                    // Restricted callers count only the queues assigned to them that also pass the
                    // device check; their assigned agents are taken without a device check.
                    var queues = mConfiguration
                        .GetQueuesForEmployee(me.ID)
                        .Where(q => CheckDeviceAccess(me, q))
                        .Select(queue => queue.ID)
                        .ToList();
                    var agents = mConfiguration
                        .GetAgentsForEmployee(me.ID)
                        .Select(agent => agent.Id)
                        .ToList();
                    return caseQueues.Any(list1 => queues.Any(list2 => list2 == list1)) ||
                        caseAgents.Any(list1 => agents.Any(list2 => list2 == list1));
                }
                else
                {
                    // This branch runs only when the license is not mmNone, the flag is not false
                    // and the first test did not return; it scans every queue and agent in the
                    // cache that the caller can reach.
                    var myAllowedQueues = mEntityCache
                        .GetDevices<QueueBase>((QueueBase item) => CheckDeviceAccess(me, item))
                        .Select(q => q.ID)
                        .ToList();
                    var myAllowedAgents = mEntityCache
                        .GetDevices<Agent>((Agent item) => CheckDeviceAccess(me, item))
                        .Select(a => a.ID)
                        .ToList();
                    return caseQueues.Any(list1 => myAllowedQueues.Any(list2 => list2 == list1)) ||
                        caseAgents.Any(list1 => myAllowedAgents.Any(list2 => list2 == list1));
                }
            }
            catch (Exception ex)
            {
                // Any failure, including an unknown or null caller, is logged and treated as no
                // access.
                Logger.Log(this, Level.Error, "Error in CheckCaseAccess() - {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Check anonymous email or Email that not sent by agent only access if having queue level forbid. 
        /// </summary>
        public bool CheckEmailAccess(MsgRecord messageRecord, CaseRecord caseRecord, UserInfoModel caller)
        {
            try
            {
                // Case-level access is checked first; only when it fails do the message's last
                // queue and last agent decide.
                if (CheckCaseAccess(caseRecord, caller)) return true;
                // This is thrown inside the try, so a null message is logged and returns false
                // rather than escaping.
                if (messageRecord is null) throw new ArgumentException("CheckEmailAccess() - message cannot be NULL");

                var me = GetCallingEmployee(caller) ?? throw new Exception("caller cannot be NULL");
                if (me.SupervisorLicense == EmployeeSupervisorLicenseType.mmNone ||
                    me.IsMaySeeAllQueuesEnabled == false)
                {
                        // Here only queues whose media server type maps to Email count, unlike the
                        // branch below, which accepts any reachable queue.
                        var queues = mConfiguration
                            .GetQueuesForEmployee(me.ID)
                            .Where(q => q.MediaServerType.ToMediaType() == MediaType.Email && CheckDeviceAccess(me, q))
                            .Select(queue => queue.ID)
                            .ToList();
                        var agents = mConfiguration
                            .GetAgentsForEmployee(me.ID)
                            .Select(agent => agent.Id)
                            .ToList();

                        // Access follows the last agent or last queue that handled the message; a
                        // null id on either side skips that test.
                        return messageRecord.LastAgentId != null && agents.Contains(messageRecord.LastAgentId) ||
                            messageRecord.LastQueueId != null && queues.Contains(messageRecord.LastQueueId);
                }
                else
                {
                    var myAllowedQueuess = mEntityCache
                        .GetDevices<QueueBase>((QueueBase item) => CheckDeviceAccess(me, item))
                        .Select(q => q.ID)
                        .ToList();
                    var myAllowedAgent = mEntityCache
                        .GetDevices<Agent>((Agent item) => CheckDeviceAccess(me, item))
                        .Select(a => a.ID)
                        .ToList();

                    return myAllowedQueuess.Contains(messageRecord.LastQueueId) || myAllowedAgent.Contains(messageRecord.LastAgentId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error in CheckEmailAccess() - {0}", ex.Message);
                return false;
            }
        }

        private Employee GetCallingEmployee(UserInfoModel caller)
        {
            if (caller is null) return null;
            // The built employee has mmPlus and see-all-queues set, so CheckCaseAccess returns
            // true for a system caller at once, and CheckEmailAccess returns before its own
            // checks.
            if (caller.IsSystem)
            {
                // need this hack to make this work under Service account.
                var employee = Entity<Employee>.New();
                employee.SupervisorLicense = EmployeeSupervisorLicenseType.mmPlus;
                employee.Language = jaltaRen.Lookup.Languages.English_UnitedStates;
                employee.IsSupervisor = true;
                employee.LastName = mServiceName;
                employee.FirstName = mServiceName;
                employee.Username = Guid.NewGuid().ToString(); // have to set it otherwise it will crash due to duplicated User Name
                employee.Password = Guid.NewGuid().ToString();
                // The site comes from the Sites entity the cache returns for a null key; a new
                // employee object is built on every call and is not stored.
                employee.SiteRefId = mEntityCache.GetDevice<Sites>(null).ID;
                employee.SecurityRoleRefId = SecurityService.EnterpriseAdminRole;
                employee.Reporting = mServiceReportingId;
                employee.IsMaySeeAllQueuesEnabled = true;
                return employee;
            }

            // A caller id that is not a Guid yields null, which the public checks turn into an
            // exception and then false.
            if (!Guid.TryParse(caller.Id, out var callerEmployeeId)) return null;

            return mEntityCache.GetDevice<Employee>(callerEmployeeId);
        }
    }
}
