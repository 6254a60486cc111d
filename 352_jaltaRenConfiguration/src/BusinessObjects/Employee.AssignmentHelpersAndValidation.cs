/*
 * Holds the part of Employee that turns assignment-helper change events into Employee property
 * notifications, together with the static rule methods that check logins, passwords, licences,
 * work hours, supervisors and line URIs. Each rule method takes the employee and a RuleArgs and
 * returns true when the employee passes. A failing rule fills in a Description and an
 * ErrorMessageCode. Licence checks all go through GetAllocations, GetLicense and GetTracker, which
 * fetch LicenseTracker.Get() on every call, with nothing cached between calls. Further private
 * helpers load the employee's availability, overtime, time-off, override and skill collections by
 * its ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Csla.Serialization;
using Csla.Validation;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    public partial class Employee : Entity<Employee>
    {
        #region AssignmentHelper "Plumbing...

        /// <summary>
        /// Turns the account-code helper's "Assigned" and "Unassigned" notifications into
        /// AssignedAccountCodes and UnassignedAccountCodes changes on the Employee. Any other name
        /// leaves propertyName empty, and PropertyHasChanged is still called with that empty
        /// string.
        /// </summary>
        protected virtual void m_accountCodeAssignmentHelper_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string propertyName = string.Empty;

            if (e.PropertyName == "Assigned")
            {
                propertyName = "AssignedAccountCodes";
            }
            else if (e.PropertyName == "Unassigned")
            {
                propertyName = "UnassignedAccountCodes";
            }

            PropertyHasChanged(propertyName);
        }

        /// <summary>
        /// Does the same mapping for extensions: "Assigned" becomes AssignedExtensions and
        /// "Unassigned" becomes UnassignedExtensions. Any other name sends an empty string to
        /// PropertyHasChanged.
        /// </summary>
        protected virtual void m_extensionAssignmentHelper_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string propertyName = string.Empty;

            if (e.PropertyName == "Assigned")
            {
                propertyName = "AssignedExtensions";
            }
            else if (e.PropertyName == "Unassigned")
            {
                propertyName = "UnassignedExtensions";
            }

            PropertyHasChanged(propertyName);
        }

        /// <summary>
        /// Does the same mapping for agents, but takes the target names from the
        /// mAssignedAgentsProperty and mUnassignedAgentsProperty fields rather than literals.
        /// </summary>
        protected virtual void m_agentAssignmentHelper_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string propertyName = string.Empty;
            if (e.PropertyName == "Assigned")
            {
                propertyName = mAssignedAgentsProperty;
            }
            else if (e.PropertyName == "Unassigned")
            {
                propertyName = mUnassignedAgentsProperty;
            }

            PropertyHasChanged(propertyName);
        }

        #endregion

        #region Validation methods
        #region Private Rule Methods

        /// <summary>
        /// Passes unless the enterprise uses Windows authentication, a username is set and
        /// ExistsInAD is false. A null Enterprise or an empty username both pass before ExistsInAD
        /// is read.
        /// </summary>
        private static bool IdentityLoginNotInAd(Employee aTarget, RuleArgs aArgs)
        {
            return LookUpManager.Enterprise == null ||
                   LookUpManager.Enterprise.AuthenticationType != AuthenticationType.Windows ||
                   string.IsNullOrEmpty(aTarget.Username) ||
                   aTarget.ExistsInAD;
        }

        /// <summary>
        /// Passes when the tracker has no registered entries (Count == 0), or when at least one
        /// premium supervisor licence is in use.
        /// </summary>
        private static bool SystemHasPremiumSupervisor(Employee aTarget, RuleArgs aArgs)
        {
            return GetTracker().GetRegistered().Count == 0 || GetAllocations().UsedCCPremiumSupervisorLicenses > 0;
        }

        /// <summary>
        /// Receives the target as object and casts it to Employee, so a non-Employee target throws.
        /// Fails only for a Premium supervisor licence with an empty username.
        /// </summary>
        private static bool PremiumSupervisorHasLogin(object target, RuleArgs e)
        {
            Employee aEmployee = (Employee)target;
            return aEmployee.SupervisorLicense != EmployeeSupervisorLicenseType.Premium ||
                (aEmployee.SupervisorLicense == EmployeeSupervisorLicenseType.Premium && !string.IsNullOrEmpty(aEmployee.Username));
        }

        /// <summary>
        /// Runs aCommandText as a stored procedure on the given connection. Each key/value pair
        /// becomes a parameter through mDbWrapper, in the order given. Nothing here opens the
        /// connection, so ADO.NET needs it already open. The command is disposed by the using
        /// block.
        /// </summary>
        private void ExecuteNonQuery(System.Data.IDbConnection aConnection, string aCommandText, params KeyValuePair<string, object>[] aParams)
        {
            using (System.Data.IDbCommand lCommand = aConnection.CreateCommand())
            {
                lCommand.CommandText = aCommandText;
                lCommand.CommandType = System.Data.CommandType.StoredProcedure;

                foreach (KeyValuePair<string, object> lParam in aParams)
                {
                    mDbWrapper.AddParamWithValue(lCommand, lParam.Key, lParam.Value);
                }

                lCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Real-time multimedia agents are allowed only when the licence includes MCC. An employee
        /// without such agents always passes.
        /// </summary>
        private static bool CheckMCCAgentTypeAssignments(Employee aEmployee, RuleArgs aArgs)
        {
            return !aEmployee.HasMultimediaAgentsWithRealTimeOn() || IsAllowedToHaveMccAgents();
        }

        /// <summary>
        /// Real-time voice agents are allowed only when the licence includes voice. An employee
        /// without such agents always passes.
        /// </summary>
        private static bool CheckVoiceAgentTypeAssignments(Employee aEmployee, RuleArgs aArgs)
        {
            return !aEmployee.HasVoiceAgentsWithRealTimeOn() || IsAllowedToHaveVoiceAgents();
        }

        private static bool CheckVoiceAgentsForValidCos(Employee employee, RuleArgs args)
        {
            // Matches an on-board, real-time agent whose CosRefID is Guid.Empty and whose media
            // server type is one of MediaServerCollection.VoiceNodeTypes.
            Func<MediaEntities.Agent, bool> predicate = a => !a.IsOffboardVoice &&
                a.IsRealTime && a.CosRefID == Guid.Empty && MediaServerCollection.VoiceNodeTypes.Contains(a.MediaServerType);
            // The rule fails if any assigned agent matches. ToArray takes a snapshot of the
            // collection before scanning it.
            return !employee.AssignedAgents.ToArray().Any(predicate);
        }

        private bool HasMultimediaAgentsWithRealTimeOn()
        {
            // The null-or-empty check comes first, so Any never runs on a missing collection, and
            // an employee with no agents returns false.
            return !CollectionUtil.IsNullOrEmpty(AssignedAgents) && AssignedAgents
                .Any(aAgent => aAgent.IsRealTime && MediaSyncUtil.IsMultiMedia(aAgent.MediaServerType));
        }

        private bool HasVoiceAgentsWithRealTimeOn()
        {
            // Same shape as the multimedia check, but classifies the server type with
            // MediaSyncUtil.IsVoice.
            return !CollectionUtil.IsNullOrEmpty(AssignedAgents) && AssignedAgents
                .Any(aAgent => aAgent.IsRealTime && MediaSyncUtil.IsVoice(aAgent.MediaServerType));
        }

        private bool HasOffboardVoiceAgentsWithRealTimeOn()
        {
            // Looks only at the IsOffboardVoice flag; unlike the other two checks, the server type
            // is not consulted.
            return !CollectionUtil.IsNullOrEmpty(AssignedAgents) && AssignedAgents
                .Any(aAgent => aAgent.IsOffboardVoice && aAgent.IsRealTime);
        }

        /// <summary>
        /// Only a negative remainder fails. A remainder of 0 passes, while -1, meaning one more
        /// allocated than available, fails. Both this rule and the voice one check the global
        /// allocation whatever this employee holds.
        /// </summary>
        private static bool CheckMccLicenseCounts(Employee aEmployee, RuleArgs aArgs)
        {
            return GetAllocations().RemainingMCCEmployeeLicenses >= 0;
        }

        private static bool CheckVoiceLicenseCounts(Employee aEmployee, RuleArgs aArgs)
        {
            return GetAllocations().RemainingVoiceEmployeeLicenses >= 0;
        }

        /// <summary>
        /// The workforce scheduling count matters only for a scheduled employee when the licence
        /// covers workforce scheduling. Any other case passes without reading allocations.
        /// </summary>
        private static bool CheckWorkforceScheduleLicenseCounts(Employee aEmployee, RuleArgs aArgs)
        {
            if (aEmployee.IsScheduled && GetLicense().IsLicensedForWorkforceScheduling)
            {
                return GetAllocations().RemainingContactCentreSchedulingEmployeeLicenses >= 0;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Only a Premium supervisor licence is counted; any other licence type passes.
        /// </summary>
        private static bool CheckSupervisorLicenseCounts(Employee aEmployee, RuleArgs aArgs)
        {
            if (aEmployee.SupervisorLicense == EmployeeSupervisorLicenseType.Premium)
            {
                return GetAllocations().RemainingCCPremiumSupervisorLicenses >= 0;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Checks the screen-pop allocation only when the employee holds a screen-pop licence.
        /// </summary>
        private static bool CheckScreenPopCounts(Employee aEmployee, RuleArgs aArgs)
        {
            if (aEmployee.HasLicenseForScreenPop)
            {
                return GetAllocations().RemainingContactCenterScreenPopLicenses >= 0;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Checks the softphone allocation only when the endpoint is Softphone.
        /// </summary>
        private static bool CheckTelephonyEndPointLicenseCounts(Employee aEmployee, RuleArgs aArgs)
        {
            if (aEmployee.TelephonyEndPoint == TelephonyEndPointType.Softphone)
            {
                return GetAllocations().RemainingCCSoftphoneLicenses >= 0;
            }
            else
            {
                return true;
            }
        }

        private static bool AllowedToHaveSoftphone(Employee aEmployee, RuleArgs aArgs)
        {
            // The Description and ErrorMessageCode are set on every path before the result is
            // computed, so a failure reports the message that fits the licence.
            LicenseInformation lLicense = GetLicense();

            // Picks the message from the licence. With the business reporter client licence, the
            // message depends on whether any voice employee licences exist
            // (TotalVoiceEmployeeLicenses > 0); without that licence, softphones need voice
            // agents.
            if (lLicense.IsLicensedForBusinessReporterClient)
            {
                if (lLicense.TotalVoiceEmployeeLicenses > 0)
                {
                    aArgs.Description = Resources.EmployeeLicenseTypeForSoftphoneAgentClient;
                    aArgs.ErrorMessageCode = "softphone_requires_voice_agents_or_business_reporter_client_license";
                }
                else
                {
                    aArgs.Description = Resources.EmployeeLicenseTypeForSoftphoneClient;
                    aArgs.ErrorMessageCode = "softphone_requires_business_reporter_client_license";
                }
            }
            else
            {
                aArgs.Description = Resources.EmployeeLicenseTypeForSoftphoneAgents;
                aArgs.ErrorMessageCode = "softphone_requires_voice_agents";
            }

            // Because && binds tighter than ||, this passes when the endpoint value is 0 or below,
            // or when the employee holds a voice licence or a screen-pop licence. For example, an
            // employee with a softphone but neither licence fails.
            return (aEmployee.TelephonyEndPoint <= 0) || (aEmployee.HasLicenseForVoice || !aEmployee.HasLicenseForVoice && aEmployee.HasLicenseForScreenPop);
        }

        private static bool CheckEligibilityToSelectWfs(Employee aEmployee, RuleArgs aArgs)
        {
            // A scheduled employee under a workforce scheduling licence must be real-time.
            // Unscheduled employees, or systems without that licence, pass.
            return !aEmployee.IsScheduled || !GetLicense().IsLicensedForWorkforceScheduling || aEmployee.IsRealTime();
        }

        private static bool AllowedToHaveScreenPopup(Employee aEmployee, RuleArgs aArgs)
        {
            // Holding both screen-pop and voice licences fails. Either one alone, or neither,
            // passes.
            aArgs.Description = Resources.ErrorRedundantScreenPopLicense;
            aArgs.ErrorMessageCode = "business_reporter_client_license_not_required_if_licensed_for_voice";
            return !aEmployee.HasLicenseForScreenPop || !aEmployee.HasLicenseForVoice;
        }

        /// <summary>
        /// Chains GetLicense and GetTracker, so each call asks LicenseTracker.Get() afresh.
        /// </summary>
        private static LicenseAllocation GetAllocations()
        {
            return GetLicense().GetAllocation();
        }

        private static LicenseInformation GetLicense()
        {
            return GetTracker().GetLicenseInformation();
        }

        private static LicenseTracker GetTracker()
        {
            return LicenseTracker.Get();
        }

        private static bool HasNoIdentityAndUsingAdSync(Employee aTarget, RuleArgs aArgs)
        {
            // A null Enterprise is treated the same as having no sync paths.
            List<string> lActiveDirectoryPaths = LookUpManager.Enterprise != null ? LookUpManager.Enterprise.ActiveDirectorySyncPaths : null;
            // An AssociatedIdentity is required only when at least one Active Directory sync path
            // is configured.
            return lActiveDirectoryPaths == null || !lActiveDirectoryPaths.Any() || !String.IsNullOrEmpty(aTarget.AssociatedIdentity);
        }

        /// <summary>
        /// Active employees need at least one assigned extension or agent. Inactive employees
        /// always pass.
        /// </summary>
        private static bool HasAssociatedDevices(Employee aTarget, RuleArgs aArgs)
        {
            bool lRetVal = true;

            try
            {
                if (aTarget.IsActive)
                {
                    lRetVal = aTarget.ExtensionAssignmentHelper.Assigned.Any() ||
                              aTarget.AgentAssignmentHelper.Assigned.Any();
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and not reported. lRetVal is still true at that point, so
                // the rule passes.
                Logger.Log(ex);
            }

            return lRetVal;
        }

        private static bool EmptySiteRefIdCheck(Employee aTarget, RuleArgs aRuleArgs)
        {
            // A SiteRefId is required only when both a username and a password are set. For
            // example, a username with an empty password passes even with Guid.Empty.
            return string.IsNullOrEmpty(aTarget.Username) ||
                string.IsNullOrEmpty(aTarget.Password) || aTarget.SiteRefId != Guid.Empty;
        }

        private static bool UsernameValidation(Employee target, RuleArgs e)
        {
            bool isValid = true;
            // With IdpForm authentication the username is not checked at all.
            if (LookUpManager.Enterprise != null && LookUpManager.Enterprise.AuthenticationType == AuthenticationType.IdpForm)
            {
                return isValid;
            }
            
            try
            {
                if (String.IsNullOrEmpty(target.Username))
                {
                    // An empty username fails when any of these is present: a password, a security
                    // role, a real-time multimedia agent or a real-time offboard voice agent.
                    if (!String.IsNullOrEmpty(target.Password) || target.SecurityRoleRefId != Guid.Empty || target.HasMultimediaAgentsWithRealTimeOn() || target.HasOffboardVoiceAgentsWithRealTimeOn())
                    {
                        e.Description = Resources.ErrorUsernameRequired;
                        e.ErrorMessageCode = "username_required";
                        isValid = false;
                    }
                }
                else if (target.Username.Contains('\'') || target.Username.Contains('\"'))
                {
                    e.Description = Resources.ErrorUsernameInvalid;
                    e.ErrorMessageCode = "invalid_characters_in_username";
                    isValid = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes a failure whose description is the exception text,
                // reported under the invalid-characters code.
                e.Description = ex.ToString();
                e.ErrorMessageCode = "invalid_characters_in_username";
                isValid = false;
            }

            return isValid;
        }

        private static bool PasswordValidation(Employee target, RuleArgs e)
        {
            bool isValid = true;

            // Records whether Password is among the changed properties, looked up by its
            // upper-cased name. Only the strength check below uses it.
            bool isPasswordModified = target.ChangedProperties.Contains(Employee.Properties.Password.Name.ToUpper());

            try
            {
                // All password rules apply only under DraleLio authentication; any other type
                // passes.
                if (LookUpManager.Enterprise.AuthenticationType == AuthenticationType.DraleLio)
                {
                    // With an empty password, a set username fails as a missing password. With
                    // neither, real-time multimedia or offboard voice agents fail as a missing
                    // username.
                    if (String.IsNullOrEmpty(target.Password))
                    {
                        if (!String.IsNullOrEmpty(target.Username))
                        {
                            e.Description = Resources.ErrorPasswordRequired;
                            e.ErrorMessageCode = "password_not_specified";
                            isValid = false;
                        }
                        else if (target.HasMultimediaAgentsWithRealTimeOn() || target.HasOffboardVoiceAgentsWithRealTimeOn())
                        {
                            e.Description = Resources.ErrorUsernameRequired;
                            e.ErrorMessageCode = "username_required";
                            isValid = false;
                        }
                    }
                    else if (target.Password.Contains('\'') || target.Password.Contains('\"'))
                    {
                        e.Description = Resources.ErrorPasswordInvalid;
                        e.ErrorMessageCode = "password_cannot_contain_quote_char";
                        isValid = false;
                    }
                    else if (target.Password.ToLower().Equals(target.Username.ToLower()))
                    {
                        e.Description = Resources.ErrorPasswordSameAsUserName;
                        e.ErrorMessageCode = "password_cannot_match_username";
                        isValid = false;
                    }
                    else if ((isPasswordModified || target.IsNew) && !AppDomain.CurrentDomain.FriendlyName.Equals(mConfigService) && !SecurityUtils.PasswordCheck.IsValidPassword(target.Password))
                    {
                        e.Description =
                            String.Format(Resources.ErrorEmployeePasswordStrengthInvalid,
                                          SecurityUtils.PasswordCheck.GePasswordMinLength(),
                                          SecurityUtils.PasswordCheck.GePasswordMaxLength());
                        e.ErrorMessageCode = "password_fails_validation";
                        isValid = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the authentication-type lookup itself,
                // becomes a failure carrying the exception text.
                e.Description = ex.ToString();
                e.ErrorMessageCode = "password_fails_validation";
                isValid = false;
            }

            return isValid;
        }

    
        private static bool SecurityValidation(Employee target, RuleArgs args)
        {
            bool isValid = true;

            try
            {
                // A security role is required only when a username is set.
                if (target.SecurityRoleRefId == Guid.Empty && !String.IsNullOrEmpty(target.Username))
                {
                    args.Description = Resources.ErrorSecurityRoleRequired;
                    args.ErrorMessageCode = "securityrole_not_specified";
                    isValid = false;
                }
            }
            catch (Exception ex)
            {
                args.Description = ex.ToString();
                args.ErrorMessageCode = "invalid_security_role";
                isValid = false;
            }
            return isValid;
        }

        private static bool NewEmployeeAssignedExtensionValidation(Employee target, RuleArgs args)
        {
            bool isValid = true;

            try
            {
                // Applies to new employees only, and only the first assigned extension is
                // examined.
                if (target != null && target.IsNew)
                {
                    ExtensionCollection extensionCollection = target.AssignedExtensions;
                    if (extensionCollection != null && extensionCollection.Any())
                    {
                        Extension extension = extensionCollection.First();
                        if (!extension.IsValid)
                        {
                            // Prefixes the extension's first prioritized broken rule description
                            // with the resource text. This assumes the invalid extension has at
                            // least one; if not, the catch below reports the exception instead.
                            args.Description = String.Format("{0} {1}", Resources.ErrorEmployeeAssociatedExtension, extension.PrioritizedBrokenRules[0].Description);
                            args.ErrorMessageCode = "error_with_extension";
                            isValid = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                args.Description = ex.ToString();
                args.ErrorMessageCode = "error_with_extension";
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure. An upper bound equal to
        /// TimeSpan.MinValue skips its comparison. Example: with min daily 6h, max daily MinValue
        /// and min weekly 4h, the first test is skipped and the second fails.
        /// </summary>
        private static bool WorkHoursValidation(object target, RuleArgs e)
        {
            bool isValid = true;

            Employee employee = (Employee)target;

            //min daily less then max daily
            if (employee.MinimumDailyWorkTime > employee.MaximumDailyWorkTime && employee.MaximumDailyWorkTime != TimeSpan.MinValue)
            {
                e.Description = Resources.ErrorMinDailyExceedsMaxDaily;
                e.ErrorMessageCode = "minimum_daily_worktime_must_be_less_than_maximum_daily_worktime";
                isValid = false;
            }
            //min daily less then min weekly
            else if (employee.MinimumDailyWorkTime > employee.MinimumWeeklyWorkTime && employee.MinimumWeeklyWorkTime != TimeSpan.MinValue)
            {
                e.Description = Resources.ErrorMinDailyExceedsMinWeekly;
                e.ErrorMessageCode = "minimum_daily_worktime_must_be_less_than_minimum_weekly_worktime";
                isValid = false;
            }
            //min weekly less then max weekly
            else if (employee.MinimumWeeklyWorkTime > employee.MaximumWeeklyWorkTime && employee.MaximumWeeklyWorkTime != TimeSpan.MinValue)
            {
                e.Description = Resources.ErrorMinWeeklyExceedsMaxWeekly;
                e.ErrorMessageCode = "minimum_weekly_worktime_must_be_less_than_maximum_weekly_worktime";
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// When CheckIfWorkloadIsMandatory says a workload is required, the rule fails on a
        /// Guid.Empty WorkLoadID. Otherwise it passes without setting a message.
        /// </summary>
        private static bool CheckMandatoryWorkLoad(Employee aTarget, RuleArgs aArgs)
        {
            if (CheckIfWorkloadIsMandatory(aTarget))
            {
                aArgs.Description = Resources.ErrorPremiumEmployeeMandatoryWorkLoad;
                aArgs.ErrorMessageCode = "multimedia_agents_require_workload";
                return (aTarget.WorkLoadID != Guid.Empty);
            }

            return true;
        } 
        
        /// <summary>
        /// Queries and loads every Availability row whose EmployeeID equals this employee's ID.
        /// Each call runs a fresh load.
        /// </summary>
        private AvailabilityCollection GetAvailabilityAssignments()
        {
            return new AvailabilityCollection()
                .Where(Availability.Properties.EmployeeID, ID)
                .Load();
        }

        private OvertimeCollection GetOvertimeAssignments()
        {
            // Loads overtime entries ordered by name, filtered through Where(this, true).
            return new OvertimeCollection()
                .OrderBy(Overtime.Properties.Name)
                .Where(this, true)
                .Load();
        }

        private EmployeeTimeOffCollection GetTimeOffAssignments()
        {
            // Filters time-off entries by this employee instance rather than by an ID property.
            return (new EmployeeTimeOffCollection())
            .Where((Employee)this).Load();
        }

        private EmployeeTimeOffAmountOverrideCollection GetTimeOffAmountOverride()
        {
            // Loads time-off amount overrides keyed by this employee's ID.
            return new EmployeeTimeOffAmountOverrideCollection()
                .Where(EmployeeTimeOffAmountOverride.Properties.EmployeeID, ID)
                .Load();
        }

        private static bool IsAllowedToHaveMccAgents()
        {
            return GetLicense().IsLicensedForMCC;
        }

        private static bool IsAllowedToHaveVoiceAgents()
        {
            return GetLicense().IsLicensedForVoice;
        }

        private EmployeeSkillCollection GetSkillAssignments()
        {
            // Loads skill assignments keyed by this employee's ID.
            return new EmployeeSkillCollection()
                .Where(EmployeeSkill.Properties.EmployeeID, ID)
                .Load();
        }

        /// <summary>
        /// Returns the employee's IsFixedCarryOverDate flag unchanged.
        /// </summary>
        private static bool EnableFixedCarryOverDate(Employee employee, RuleArgs ruleArgs)
        {
            return employee.IsFixedCarryOverDate;
        }

        private static bool EnableMccLicense(Employee employee, RuleArgs ruleArgs)
        {
            // Returns false whatever the employee's state; EnableVoiceLicense below does the same.
            return false;
        }

        private static bool EnableVoiceLicense(Employee employee, RuleArgs ruleArgs)
        {
            return false;
        }

        private static bool EnableIsHourlySalary(Employee employee, RuleArgs ruleArgs)
        {
            // Return the IsHourlySalary and IsYearlySalary flags respectively.
            return employee.IsHourlySalary;
        }

        private static bool EnableIsYearlySalary(Employee employee, RuleArgs ruleArgs)
        {
            return employee.IsYearlySalary;
        }

        private static bool EnablePasswordWrite(Employee employee, RuleArgs ruleArgs)
        {
            // Reads authentication through Enterprise.Get() rather than LookUpManager, and allows
            // password writes only under DraleLio.
            return Enterprise.Get().AuthenticationType == AuthenticationType.DraleLio;
        }

        private static bool EnableUsernameWrite(Employee employee, RuleArgs ruleArgs)
        {
            // Username writes are allowed whatever the employee's state.
            return true;
        }

        private static bool EnableForceChangePasswordWhenPasswordIsReset(Employee employee, RuleArgs ruleArgs)
        {
            // True only for an existing employee whose Password is among the changed properties
            // (upper-cased name) under DraleLio authentication. The null check on
            // ChangedProperties comes first, so Contains is never called on null.
            return employee.ChangedProperties != null && !employee.IsNew && employee.ChangedProperties.Contains(Employee.Properties.Password.Name.ToUpper()) 
                && Enterprise.Get().AuthenticationType == AuthenticationType.DraleLio;
        }

        private static bool EnableLineUri(Employee employee, RuleArgs ruleArgs)
        {
            bool enableLineUriProperty = true;
            // The restriction applies only when some offboard-voice-only server has type Other and
            // a presence server set. Otherwise the line URI stays editable.
            if (LookUpManager.MediaServerOffboardVoiceOnly.Cast<SIPMediaServer>().Any(x => x.ServerType == PbxType.Other && !string.IsNullOrEmpty(x.PresenceServer)))
            {
                // Under that restriction, the line URI can be edited only while it is empty, while
                // the employee is dirty, or once LineURI itself has changed. Here the property
                // name is matched without upper-casing.
                enableLineUriProperty = string.IsNullOrEmpty(employee.LineURI)
                                        || (employee.IsDirty || employee.ChangedProperties.Contains(Employee.Properties.LineURI.Name));
            }

            return enableLineUriProperty;
        }

        private static bool SupervisorValidation(Employee employee, RuleArgs e)
        {
            bool isValid = true;
            Guid supervisorID = employee.SupervisorID;
    
            if (employee.SupervisorID != Guid.Empty)
            {
                // An employee cannot supervise itself.
                if (employee.SupervisorID == employee.ID)
                {
                    e.Description = Resources.ErrorSupervisingSelf;
                    e.ErrorMessageCode = "supervisor_cannot_match_employee";
                    isValid = false;
                }
                else
                {
                    // Loads the chosen supervisor by ID. If no record, or more than one, comes
                    // back, none of the checks below run and the rule passes.
                    EmployeeCollection employees = new EmployeeCollection()
                        .Where(Employee.Properties.ID, employee.SupervisorID)
                        .Load();

                    if (employees.Count() == 1)
                    {
                        Employee supervisor = employees.First();
                        if (!supervisor.IsSupervisor)
                        {
                            e.Description = Resources.ErrorSupervisorIsNotSupervisor;
                            e.ErrorMessageCode = "selected_supervisor_does_not_have_supervisor_privilege";
                            isValid = false;
                        }
                        else if (supervisor.SupervisorID == employee.ID)
                        {
                            e.Description = Resources.ErrorInvalidSupervisor;
                            e.ErrorMessageCode = "supervisor_cannot_match_employee";
                            isValid = false;
                        }
                    }
                }
            }

            return isValid;
        }

        private static bool ShouldValidateEmployeeEndpoint(Employee entity)
        {
            // Endpoint format checks apply only when some assigned agent's media server type is
            // GenericSipphone.
            return entity.AssignedAgents.Any(agent => agent.MediaServerType == NodeTypes.GenericSipphone);
        }

        private static bool CheckLineUri(Employee entity, RuleArgs args)
        {
            // With a GenericSipphone agent, the result comes from Util.CommonRules.RegExMatch on
            // the same args. CheckSipAddress below does the same.
            return !ShouldValidateEmployeeEndpoint(entity) || Util.CommonRules.RegExMatch(entity, args);
        }

        private static bool CheckSipAddress(Employee entity, RuleArgs args)
        {
            return !ShouldValidateEmployeeEndpoint(entity) || Util.CommonRules.RegExMatch(entity, args);
        }

        private static bool CheckUniqueLineUri(Employee aEntity, RuleArgs aArgs)
        {
            // A null, empty or whitespace line URI passes without a query.
            if (string.IsNullOrWhiteSpace(aEntity.LineURI))
            {
                return true;
            }
            // Looks for other employees with the same LineURI, excluding this employee's own ID so
            // that saving an existing record does not clash with itself.
            var lEmployees = new EmployeeCollection().Where(Employee.Properties.LineURI, aEntity.LineURI)
                .Where(Employee.Properties.ID, aEntity.ID, CriteriaOperator.NotEquals, jaltaRen.Common.CombinationOperator.And);
            // No Employees loaded with the same unique LineURI
            return !lEmployees.Load().Any();
        }
        #endregion

        /// <summary>
        /// Treats two doubles as equal when they differ by less than the tolerance. For example,
        /// 0.1 + 0.2 and 0.3 differ by about 5.6e-17, far below 1e-9, so they count as equal.
        /// </summary>
        private static bool EqualsTolerance(double double1, double double2, double tolerance = 0.000000001)
        {
            return (System.Math.Abs(double1 - double2) < tolerance);
        }

        #endregion
    }
}
