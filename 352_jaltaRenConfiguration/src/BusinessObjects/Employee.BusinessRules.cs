/*
 * Registers the Employee validation rules and defines several of the static rule methods they
 * call. AddBusinessRules pairs each check with the property it guards, a severity, a user-facing
 * description and an ErrorMessageCode, plus a priority that orders when the rule runs against that
 * property. Dependent-property links make a change to one property re-run the rules of another, so
 * cross-field checks such as login against password, site or security role stay current. The rule
 * methods read the employee, the enterprise authentication type and the signed-in identity, and
 * return true when the rule passes.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Data;
using jaltaRen.Configuration;
using System.Data;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Common;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    public partial class Employee : Entity<Employee>
    {
        #region Business Rules

        /// <summary>
        /// Most rules take their priority from a shared counter, so registration order decides run
        /// order. A few pass a fixed number instead, which places them beside the counter-numbered
        /// rules of the same value.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Because priority++ hands out the current value before incrementing, the four license
            // rules get 1 to 4, the first-name required rule 5, the last-name required rule 6, and
            // so on up to 34 for the hire-date rule.
            int priority = 1;
            // The first four rules each guard one licensed feature (phone endpoint, screen pop,
            // supervisor, workforce scheduling). They share the over-license description prefix
            // and differ only in the license name appended after a space.
            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckTelephonyEndPointLicenseCounts,
                new RuleArgs(Employee.Properties.TelephonyEndPoint, RuleSeverity.Error)
                {
                    Description = Resources.ErrorOverLicenseViolation + " "
                        + Resources.PhoneTypeLicense,
                    ErrorMessageCode = "exceeded_available_phone_licenses"
                }, priority++
                );

            // Priority 2 here, because the counter has already moved past 1.
            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckScreenPopCounts,
                new RuleArgs(Employee.Properties.HasLicenseForScreenPop, RuleSeverity.Error)
                {
                    Description = Resources.ErrorOverLicenseViolation + " "
                        + Resources.ScreenPopLicense,
                    ErrorMessageCode = "exceeded_available_screen_pop_licenses"
                }, priority++
                );

            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckSupervisorLicenseCounts,
                new RuleArgs(Employee.Properties.SupervisorLicense, RuleSeverity.Error)
                {
                    Description = Resources.ErrorOverLicenseViolation + " "
                        + Resources.SupervisorLicense,
                    ErrorMessageCode = "exceeded_available_supervisor_licenses"
                }, priority++
                );

            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckWorkforceScheduleLicenseCounts,
                new RuleArgs(Employee.Properties.IsScheduled, RuleSeverity.Error)
                {
                    Description = Resources.ErrorOverLicenseViolation + " "
                        + Resources.WorkforceSchedulingLicense,
                    ErrorMessageCode = "exceeded_available_workforce_licenses"
                }, priority++
            );

            ////First Name////
            ValidationRules.AddRule(
                Util.CommonRules.StringRequired,
                new RuleArgs(Employee.Properties.FirstName, RuleSeverity.Error)
                {
                    Description = String.Format(Resources.Invalid_EmptyField, Resources.FirstName),
                    ErrorMessageCode = "firstName_not_specified"
                }, priority++
            );

            // Fixed priority 1 puts this restricted-character check alongside the telephony
            // license rule, ahead of the first-name required check at priority 5, so characters
            // are checked first on FirstName.
            ValidationRules.AddRule(
                Util.CommonRules.RestrictedCharacters,
                new Util.CommonRules.RestrictedCharacterArgs(
                    Employee.Properties.FirstName.Name,
                    RuleSeverity.Error,
                    Resources.ErrorInvalidNameCharacters, '[', ']', '|', ',')
                {
                    ErrorMessageCode = "invalid_chars_in_firstname"
                }, 1
            );

            ////Last Name////
            ValidationRules.AddRule(
                Util.CommonRules.StringRequired,
                new RuleArgs(Employee.Properties.LastName, RuleSeverity.Error)
                {
                    Description = String.Format(Resources.Invalid_EmptyField, Resources.LastName),
                    ErrorMessageCode = "lastName_not_specified"
                }, priority++
            );
            // Fixed priority 2 likewise runs this last-name character check before the last-name
            // required check, which took 6 from the counter.
            ValidationRules.AddRule(
                Util.CommonRules.RestrictedCharacters,
                new Util.CommonRules.RestrictedCharacterArgs(
                    Employee.Properties.LastName.Name,
                    RuleSeverity.Error,
                    Resources.ErrorInvalidNameCharacters, '[', ']', '|', ',')
                {
                    ErrorMessageCode = "invalid_chars_in_lastname"
                }, 2
            );
            ////EmployeeID////
            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckReportingField,
                new RuleArgs(Employee.Properties.Reporting, RuleSeverity.Error)
                {
                    Description = String.Format(Resources.Invalid_EmptyFieldAn, Resources.Reporting),
                    ErrorMessageCode = "reporting_number_required"
                }, priority++
            );

            ////Login////
            ValidationRules.AddRule<Employee, RuleArgs>(
                UsernameValidation,
                new RuleArgs(Employee.Properties.Username, RuleSeverity.Error),
                priority++
            );

            ////Email Address////
            ValidationRules.AddRule<Employee, RuleArgs>(
                Util.CommonRules.EmailAddressOrEmptyValidation,
                new RuleArgs(Employee.Properties.EmailAddress, RuleSeverity.Error)
                {
                    Description = Resources.ErrorInvalidEmailAddress,
                    ErrorMessageCode = "email_address_invalid"
                }, priority++
            );

            //// Email address required if CloudlinkChatEnabled or using Active Directory authentication. ////
            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckEmailRequirement,
                new RuleArgs(Employee.Properties.EmailAddress, RuleSeverity.Error)
                {
                    Description = Resources.ErrorEmailRequired,
                    ErrorMessageCode = "email_address_not_specified"
                }, priority++
            );

            //// Check if the user is a non-AD user without a password ////
            ValidationRules.AddRule<Employee, RuleArgs>(
                PasswordValidation,
                new RuleArgs(Employee.Properties.Password, RuleSeverity.Error),
                6
            );

            // This RuleArgs is built from the SiteRefId name string rather than the property
            // object. The message code is used exactly as written.
            ValidationRules.AddRule<Employee, RuleArgs>(
                EmptySiteRefIdCheck,
                new RuleArgs(Employee.Properties.SiteRefId.Name, RuleSeverity.Error)
                {
                    Description = Resources.ErrorSiteRequired,
                    ErrorMessageCode = "siteRefId not specified"
                }, priority++);

            //// Check if the Is Scheduled flag is set on an employee ////
            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckEligibilityToSelectWfs,
                new RuleArgs(Employee.Properties.IsScheduled, RuleSeverity.Error)
                {
                    Description = Resources.EmployeeLicenseTypeForWFS,
                    ErrorMessageCode = "workforce_scheduling_requires_voice_or_multimedia_license"
                }, priority++);


            // Guards HasLicenseForMCC; the agent-list dependencies registered further down re-run
            // it when assigned or unassigned agents change.
            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckMCCAgentTypeAssignments,
                new RuleArgs(Employee.Properties.HasLicenseForMCC, RuleSeverity.Error)
                {
                    Description = Resources.ErrorEmployeeMccAgentLicense,
                    ErrorMessageCode = "associating_multimedia_agents_requires_multimedia_license"
                }, priority ++);

            // The voice counterpart of the previous rule, on HasLicenseForVoice; it is re-run by
            // the same agent-list dependencies.
            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckVoiceAgentTypeAssignments,
                new RuleArgs(Employee.Properties.HasLicenseForVoice, RuleSeverity.Error)
                {
                    Description = Resources.ErrorEmployeeVoiceAgentLicense,
                    ErrorMessageCode = "associating_voice_agents_requires_voice_license"
                }, priority++);


            // Registered with no Description or ErrorMessageCode, unlike most rules here. It runs
            // on HasLicenseForMCC, and the WorkLoadID dependency added later re-checks it when the
            // work load changes.
            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckMandatoryWorkLoad,
                new RuleArgs(Employee.Properties.HasLicenseForMCC, RuleSeverity.Error), priority++);

            // Also registered without a description on SecurityRoleRefId; it is re-run when
            // Username changes through the bidirectional link below.
            ValidationRules.AddRule<Employee, RuleArgs>(
                SecurityValidation,
                new RuleArgs(Employee.Properties.SecurityRoleRefId, RuleSeverity.Error), priority++);

            // The true argument makes the link bidirectional, so editing either Username or
            // Password re-runs the other's rules. This keeps login checks current whichever field
            // is edited first.
            ValidationRules.AddDependentProperty(Employee.Properties.Username, Employee.Properties.Password, true);
            // Bidirectional link, so the site requirement is re-checked when the login name
            // changes, and the reverse.
            ValidationRules.AddDependentProperty(Employee.Properties.Username, Employee.Properties.SiteRefId, true);
            // Links Password and SiteRefId both ways, so a password edit also re-checks the site
            // rule.
            ValidationRules.AddDependentProperty(Employee.Properties.Password, Employee.Properties.SiteRefId, true);
            // Bidirectional link so the security-role rules re-run when the login name changes.
            ValidationRules.AddDependentProperty(Employee.Properties.Username, Employee.Properties.SecurityRoleRefId, true);

            //// Reporting mandatory unless using site based security. ////
            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckReportingField,
                new RuleArgs(Employee.Properties.Reporting, RuleSeverity.Error)
                {
                    Description = String.Format(Resources.Invalid_EmptyFieldAn, Resources.EmployeeID),
                    ErrorMessageCode = "employeeID_not_specified"
                }, priority++
            );

            //// Check if enterprise admin role elevation allowed. ////
            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckSecurityRoleElevationAllowed,
                new RuleArgs(Employee.Properties.SecurityRoleRefId, RuleSeverity.Error)
                {
                    Description = Resources.EnterpriseAdminElevationNotAllowed,
                    ErrorMessageCode = "non_enterprise_admin_user_cannot_create_enterprise_admin_user"
                }, priority++);

            // Fixed priority 10 shares that slot with CheckEmailRequirement rather than taking the
            // next counter value.
            ValidationRules.AddRule<Employee, RuleArgs>(
                AllowedToHaveScreenPopup,
                new RuleArgs(Employee.Properties.HasLicenseForScreenPop, RuleSeverity.Error),
                10);

            // Runs on SupervisorLicense at priority 19; the later Password and Username
            // dependencies also re-trigger it.
            ValidationRules.AddRule<Employee, RuleArgs>(
                SystemHasPremiumSupervisor,
                new RuleArgs(Employee.Properties.SupervisorLicense, RuleSeverity.Error)
                {
                    Description = Resources.ErrorNoPremiumSupervisors, 
                    ErrorMessageCode = "system_requires_at_least_one_system_administrator"
                }, priority++
            );

            // No priority argument is passed, so this rule uses the library's default priority
            // instead of a counter value.
            ValidationRules.AddRule<Employee, RuleArgs>(
                SupervisorValidation,
                new RuleArgs(Employee.Properties.SupervisorName, RuleSeverity.Error)
            );

            // Uses the non-generic AddRule overload. It checks the supervisor license together
            // with login fields, which is why the next two lines make Password and Username
            // changes re-run it.
            ValidationRules.AddRule(
                PremiumSupervisorHasLogin,
                new RuleArgs(Employee.Properties.SupervisorLicense, RuleSeverity.Error)
                {
                    Description = Resources.ErrorPremiumSupervisorMustHaveLoginConfigured,
                    ErrorMessageCode = "system_administrators_require_username_and_password"
                }, priority++
            );

            // These two links carry no bidirectional flag, so they only work one way: a password
            // or username change re-checks SupervisorLicense, but not the reverse.
            ValidationRules.AddDependentProperty(Employee.Properties.Password, Employee.Properties.SupervisorLicense);
            ValidationRules.AddDependentProperty(Employee.Properties.Username, Employee.Properties.SupervisorLicense);

            //// Add validation to raise warning to user when setting employee user inactive. ////
            //// Inactive employees cannot login. ////
            ValidationRules.AddRule(
                Util.CommonRules.FalseValueValidation,
                new RuleArgs(Employee.Properties.IsActive, RuleSeverity.Warning)
                {
                    Description = Resources.WarningInactiveEmployee,
                    ErrorMessageCode = "inactive_employee"
                }, priority++
            );

            // The property is named by a literal string rather than through Employee.Properties,
            // so the rule is keyed to the name AssignedExtensions.
            ValidationRules.AddRule<Employee, RuleArgs>(
                NewEmployeeAssignedExtensionValidation,
                new RuleArgs("AssignedExtensions", RuleSeverity.Error), priority++);

            // Non-generic overload keyed to the literal WorkHours name, with no priority argument.
            ValidationRules.AddRule(
                WorkHoursValidation,
                new RuleArgs("WorkHours", RuleSeverity.Error));

            // Registered with Warning severity, so a failure is reported to the user without
            // counting as an Error-severity broken rule.
            ValidationRules.AddRule<Employee, RuleArgs>(
                IdentityLoginNotInAd,
                new RuleArgs(Employee.Properties.ExistsInAD, RuleSeverity.Warning)
                {
                    Description = Resources.LoginDoesNotExistInAD,
                    ErrorMessageCode = "login_not_defined_in_activedirectory"
                }, priority++);
            // Re-runs the Active Directory warning whenever the login name, the extension lists or
            // the agent lists change.
            ValidationRules.AddDependentProperty(Employee.Properties.Username, Employee.Properties.ExistsInAD);
            ValidationRules.AddDependentProperty("AssignedExtensions", Employee.Properties.ExistsInAD.Name);
            ValidationRules.AddDependentProperty("UnassignedExtensions", Employee.Properties.ExistsInAD.Name);
            // mAssignedAgentsProperty and mUnassignedAgentsProperty are fields used here as the
            // changed property. Any change to them re-checks ExistsInAD and, further down, both
            // license flags.
            ValidationRules.AddDependentProperty(mAssignedAgentsProperty, Employee.Properties.ExistsInAD.Name);
            ValidationRules.AddDependentProperty(mUnassignedAgentsProperty, Employee.Properties.ExistsInAD.Name);

            // A warning on HasLicenseForVoice, keyed to the employee's devices.
            ValidationRules.AddRule<Employee, RuleArgs>(
                HasAssociatedDevices,
                new RuleArgs(Employee.Properties.HasLicenseForVoice, RuleSeverity.Warning)
                {
                    Description = Resources.HasNoDevicesButExistsInAd,
                    ErrorMessageCode = "no_devices_exist_for_employee"
                }, priority++);

            // Another warning-level rule, keyed to AssociatedIdentity; the Username dependency on
            // the next lines re-checks it.
            ValidationRules.AddRule<Employee, RuleArgs>(
                HasNoIdentityAndUsingAdSync,
                new RuleArgs(Employee.Properties.AssociatedIdentity, RuleSeverity.Warning)
                {
                    Description = Resources.EmployeeHasNoIdentity,
                    ErrorMessageCode = "no_windows_identity_for_employee"
                }, priority++);

            ValidationRules.AddDependentProperty(Employee.Properties.Username, Employee.Properties.AssociatedIdentity);
            // Changing the voice license re-runs the workforce-scheduling rules on IsScheduled,
            // including CheckEligibilityToSelectWfs.
            ValidationRules.AddDependentProperty(Employee.Properties.HasLicenseForVoice, Employee.Properties.IsScheduled);

            // Checks TelephonyEndPoint at priority 26; the HasLicenseForVoice dependency that
            // follows re-checks it when the voice license changes.
            ValidationRules.AddRule<Employee, RuleArgs>(
                AllowedToHaveSoftphone,
                new RuleArgs(Employee.Properties.TelephonyEndPoint, RuleSeverity.Error), priority++);

            ValidationRules.AddDependentProperty(Employee.Properties.HasLicenseForVoice, Employee.Properties.TelephonyEndPoint);

            // Assigned or unassigned agent changes re-run the multimedia and voice license rules,
            // such as CheckMCCAgentTypeAssignments and CheckVoiceAgentTypeAssignments.
            ValidationRules.AddDependentProperty(mAssignedAgentsProperty, Employee.Properties.HasLicenseForMCC.Name);
            ValidationRules.AddDependentProperty(mUnassignedAgentsProperty, Employee.Properties.HasLicenseForMCC.Name);
            ValidationRules.AddDependentProperty(mAssignedAgentsProperty, Employee.Properties.HasLicenseForVoice.Name);
            ValidationRules.AddDependentProperty(mUnassignedAgentsProperty, Employee.Properties.HasLicenseForVoice.Name);
            // A change in the count held by mNumberOfMccAssignedAgents also re-checks
            // HasLicenseForMCC.
            ValidationRules.AddDependentProperty(mNumberOfMccAssignedAgents, Employee.Properties.HasLicenseForMCC.Name);

            // RegExRuleArgs carries both the LineUriOrEmpty pattern and the message for
            // CheckLineUri; it is passed where a RuleArgs is expected.
            ValidationRules.AddRule<Employee, RuleArgs>(CheckLineUri,
                new Util.CommonRules.RegExRuleArgs(
                    Employee.Properties.LineURI.Name,
                    Util.CommonRules.RegExPatterns.LineUriOrEmpty,
                    RuleSeverity.Error,
                    Resources.ErrorInvalidLineUriAddress)
                {
                    ErrorMessageCode = "invalid_line_uri_address"
                }, priority++);

            // Same pattern-based setup as the line URI rule, here for SIPAddress with the
            // SipAddressOrEmpty pattern.
            ValidationRules.AddRule<Employee, RuleArgs>(CheckSipAddress,
                new Util.CommonRules.RegExRuleArgs(
                    Employee.Properties.SIPAddress.Name,
                    Util.CommonRules.RegExPatterns.SipAddressOrEmpty,
                    RuleSeverity.Error,
                    Resources.ErrorInvalidSipAddress)
                {
                    ErrorMessageCode = "invalid_sip_address"
                }, priority++);

            // Priority 29 runs the uniqueness check after the format check on LineURI, which ran
            // at 27.
            ValidationRules.AddRule<Employee, RuleArgs>(CheckUniqueLineUri,
                new RuleArgs(Employee.Properties.LineURI.Name, RuleSeverity.Error)
                {
                    Description = Resources.ErrorLineUriNotUnique,
                    ErrorMessageCode = "line_uri_address_not_unique"
                }, priority++);

            // Error-severity rule on HasLicenseForVoice about the COS value of associated
            // real-time voice agents.
            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckVoiceAgentsForValidCos,
                new RuleArgs(Employee.Properties.HasLicenseForVoice, RuleSeverity.Error)
                {
                    Description = Resources.ErrorEmployeeAssociatedAgentsRealWithoutCOSValue,
                    ErrorMessageCode = "realtime_voice_agents_require_cos_value"
                }, priority++
            );

            // The same method and message code as the priority-23 registration, here at priority
            // 31.
            ValidationRules.AddRule<Employee, RuleArgs>(
                IdentityLoginNotInAd,
                new RuleArgs(Employee.Properties.ExistsInAD, RuleSeverity.Warning)
                {
                    Description = Resources.LoginDoesNotExistInAD,
                    ErrorMessageCode = "login_not_defined_in_activedirectory"
                }, priority++);
            ValidationRules.AddDependentProperty(Employee.Properties.Username, Employee.Properties.ExistsInAD);

            // The same method as the priority-25 registration, here at priority 32.
            ValidationRules.AddRule<Employee, RuleArgs>(
                HasNoIdentityAndUsingAdSync,
                new RuleArgs(Employee.Properties.AssociatedIdentity, RuleSeverity.Warning)
                {
                    Description = Resources.EmployeeHasNoIdentity,
                    ErrorMessageCode = "no_windows_identity_for_employee"
                }, priority++);

            //// Warn if the user has a change in security role that will not be applicable until the next login. ////
            ValidationRules.AddRule<Employee, RuleArgs>(
              RoleApplicableOnNextLogin,
              new RuleArgs(Employee.Properties.SecurityRoleRefId, RuleSeverity.Information)
              {
                  Description = Resources.ChangeSecurityRoleEffectAfterLogin,
                  ErrorMessageCode = "security_role_changes_take_effect_at_next_login"
              }, priority++
          );
            // Username changes re-check AssociatedIdentity, and WorkLoadID changes re-check the
            // MCC license rules, including CheckMandatoryWorkLoad.
            ValidationRules.AddDependentProperty(Employee.Properties.Username, Employee.Properties.AssociatedIdentity);
            ValidationRules.AddDependentProperty(Employee.Properties.WorkLoadID, Employee.Properties.HasLicenseForMCC);
            // Last rule, at priority 34, so it runs after every other rule registered here.
            ValidationRules.AddRule<Employee, RuleArgs>(
                CheckHireDateCannotBeInFuture,
                new RuleArgs(Employee.Properties.HiredDate, RuleSeverity.Error)
                {
                    Description = Resources.ErrorHireDateCannotBeInFuture,
                    ErrorMessageCode = "hired_date_cannot_be_in_future"
                },
                priority++
            );
        }

        /// <summary>
        /// Passes when an email is present, or when chat is disabled and the enterprise does not
        /// use Windows authentication.
        /// </summary>
        private static bool CheckEmailRequirement(Employee target, RuleArgs e)
        {
            // For example, with chat enabled and an empty EmailAddress the first clause is false
            // and the second is false, so the rule fails. With chat disabled, forms authentication
            // and no email, the first clause already passes.
            return (!target.CloudlinkChatEnabled && LookUpManager.Enterprise.AuthenticationType != AuthenticationType.Windows) ||
                !string.IsNullOrEmpty(target.EmailAddress);
        }

        /// <summary>
        /// Allows any hire date up to the end of today.
        /// </summary>
        private static bool CheckHireDateCannotBeInFuture(Employee target, RuleArgs e)
        {
            // Today is midnight of the current day, so Today.AddDays(1) is the next midnight. A
            // hire date of 23:59 today passes, and 00:00 tomorrow fails.
            return target.HiredDate < System.DateTime.Today.AddDays(1);
        }

        /// <summary>
        /// A false return breaks this Information-level rule and shows the next-login message. True
        /// means no message.
        /// </summary>
        private static bool RoleApplicableOnNextLogin(Employee target, RuleArgs e)
        {
            // Despite its name, returning this value as true means the message is not shown.
            var showWarning = true;
            //// Show the warning when a user has changed his own security role ////
            ////and if not new record, and target is same as the connected user ////
            if (target.ChangedProperties.Contains(Employee.Properties.SecurityRoleRefId.Name.ToUpper()) && !target.IsNew
                && string.Equals(target.Username,
                Authentication.Instance.CurrentIdentity.Name, StringComparison.CurrentCultureIgnoreCase))
            {
                // Reached only when an existing employee's role was changed and the employee is
                // the signed-in user. The rule then fails, which surfaces the notice that the role
                // applies from the next login. ChangedProperties is matched against the
                // upper-cased property name, and usernames compare case-insensitively under the
                // current culture.
                showWarning = false;
            }
            // For new records, other users, or an unchanged role, the rule passes and nothing is
            // shown.
            return showWarning;
        }


        /// <summary>
        /// Only allow elevation to enterprise admin role for other enterprise admin users.
        /// </summary>
        /// <param name="target">instance of <see cref="Employee"/></param>
        /// <param name="e">rule argument</param>
        /// <returns><c>true</c> if all is well; otherwise, <c>false</c></returns>
        private static bool CheckSecurityRoleElevationAllowed(Employee target, RuleArgs e)
        {
            // The target's role is compared against the fixed Guid held in
            // enterpriseAdministrator.
            Guid employeeSecRole = target.SecurityRoleRefId;
            Guid enterpriseAdministrator = new Guid("A555AA3B-71DB-4BEE-93BD-871A45322D36");

            // Identities that are not UserIdentity skip the check below and pass.
            bool valid = true;

            // Only a UserIdentity has a DefaultSecurityRole to compare, so the check below applies
            // only to such identities.
            if (Authentication.Instance.CurrentIdentity is UserIdentity)
            {
                // Valid when the target role differs from enterpriseAdministrator, or when the
                // signed-in user's DefaultSecurityRole equals it. For example, assigning that role
                // while signed in with a different default role makes this false.
                valid =
                    //// Not dealing with enterprise admins always allowed. ////
                    (employeeSecRole != enterpriseAdministrator)
                    ||
                    //// If we are, it has to be by an enterprise admin. ////
                    (employeeSecRole == enterpriseAdministrator &&
                    ((UserIdentity)Authentication.Instance.CurrentIdentity).DefaultSecurityRole == enterpriseAdministrator);
            }
            return valid;
        }

        /// <summary>
        /// Checks if the reporting field is required.
        /// </summary>
        /// <param name="target">
        /// Target employee.
        /// </param>
        /// <param name="e">
        /// Rule arguments.
        /// </param>
        /// <returns>
        /// True if reporting field is valid, False otherwise.
        /// </returns>
        private static bool CheckReportingField(Employee target, RuleArgs e)
        {
            // Under site-based security this rule always passes. The other rule registered on
            // Reporting above uses this method as well.
            return ClientContext.UsingSiteBasedSecurity() ||
                Util.CommonRules.StringRequired(target, e);
        }

        /// <summary>
        /// Overrides the hook with an empty body, so Employee contributes no extra entries to
        /// aParams.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string,object> aParams)
        {
        }
        #endregion

    }
}
