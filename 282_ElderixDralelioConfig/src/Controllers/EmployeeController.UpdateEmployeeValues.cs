/*
 * Copies the fields of an employee update request onto an Employee business object, validates it,
 * and saves it through ConfigurationService. UpdateEmployeeValues applies each supplied field
 * through UpdateValue and fills a default role for new employees. It then marks cloud-proxy edits,
 * lets an optional callback replace the employee, refreshes licenses and validates.
 * AddOrUpdateEmployee runs that step and then saves, so a validation failure throws before
 * anything is persisted. EnableEmployeeForMediaTypes builds one agent per enabled media channel,
 * stamps each with the employee's names and id, and assigns it to the employee.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using Elderix.DralelioConfig.Models;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace Elderix.DralelioConfig.Controllers
{
    public partial class EmployeeController : BaseConfigApiController
    {
        /// <summary>
        /// Mutates the employee in place. Any broken rule ends in a ValidationException, and by
        /// then the object already holds the new values.
        /// </summary>
        private void UpdateEmployeeValues(EmployeeUpdateModel newOrModifiedItem, Employee employee, Func<EmployeeUpdateModel, Employee, Employee> funcCreateAgent = null)
        {
            // For REST purposes, always update the fields whether or not they are different.

            UpdateValue(newOrModifiedItem.FirstName, (value) => employee.FirstName = value);
            UpdateValue(newOrModifiedItem.LastName, (value) => employee.LastName = value);
            UpdateValue(newOrModifiedItem.Email, (value) => employee.EmailAddress = value);
            UpdateValue(newOrModifiedItem.Username, (value) => employee.Username = value);
            UpdateValue(newOrModifiedItem.Reporting, (value) => employee.Reporting = value);
            // In multi-tenant mode the request's SiteRefId is ignored and the site comes from
            // ClientContext.AssociatedSite instead.
            UpdateValue(IsMultiTenant ? ClientContext.AssociatedSite : newOrModifiedItem.SiteRefId, (value) => employee.SiteRefId = value.Value);
            UpdateValue(newOrModifiedItem.SecurityRoleRefId, (value) => employee.SecurityRoleRefId = value.Value);
            UpdateValue(newOrModifiedItem.SupervisorLicenseType, (value) => employee.SupervisorLicense = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.LineUri, (value) => employee.LineURI = value);
            UpdateValue(newOrModifiedItem.Language, (value) => employee.Language = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.Password, (value) => employee.Password= value);
            UpdateValue(newOrModifiedItem.WorkLoadRefId, (value) => employee.WorkLoadID = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.PrintLocally, (value) => employee.PrintLocally = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.UseEmployeeEmailUseEmployeeEmailForReportDistribution, (value) => employee.UseEmployeeEmailForReportDistribution = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.PhoneTypeLicense, (value) => employee.TelephonyEndPoint = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.Schedulable, (value) => employee.IsScheduled = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.HasLicenseForMCC, (value) => employee.HasLicenseForMCC = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.HasLicenseForVoice, (value) => employee.HasLicenseForVoice = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.MiddleName, (value) => employee.MiddleName = value);
            UpdateValue(newOrModifiedItem.Suffix, (value) => employee.Suffix = value);
            UpdateValue(newOrModifiedItem.NickName, (value) => employee.NickName = value);
            // The model's dates carry an offset. .DateTime keeps the clock time and drops the
            // offset, so 09:00 at +02:00 is stored as 09:00.
            UpdateValue(newOrModifiedItem.BirthDate, (value) => employee.BirthDate = value.GetValueOrDefault().DateTime);
            UpdateValue(newOrModifiedItem.HireDate, (value) => employee.HiredDate = value.GetValueOrDefault().DateTime);
            UpdateValue(newOrModifiedItem.BusinessPhone, (value) => employee.BusinessPhone = value);
            UpdateValue(newOrModifiedItem.Pager, (value) => employee.Pager = value);
            UpdateValue(newOrModifiedItem.StreetAddress, (value) => employee.StreetAddress = value);
            UpdateValue(newOrModifiedItem.City, (value) => employee.City = value);
            UpdateValue(newOrModifiedItem.StateProvince, (value) => employee.StateProvince = value);
            UpdateValue(newOrModifiedItem.Country, (value) => employee.Country = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.ZipPostal, (value) => employee.ZipPostal = value);
            UpdateValue(newOrModifiedItem.HomePhone, (value) => employee.Phone = value);
            UpdateValue(newOrModifiedItem.ECName, (value) => employee.ECName = value);
            UpdateValue(newOrModifiedItem.ECPhone, (value) => employee.ECPhone = value);
            UpdateValue(newOrModifiedItem.ECRelationship, (value) => employee.ECRelationship = value);
            UpdateValue(newOrModifiedItem.ActiveDate, (value) => employee.ActiveDate = value.GetValueOrDefault().DateTime);
            UpdateValue(newOrModifiedItem.ECName, (value) => employee.ECName = value);
            UpdateValue(newOrModifiedItem.IsSupervisor, (value) => employee.IsSupervisor = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.SupervisorID, (value) => employee.SupervisorID = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.MaximumDailyWorkTime, (value) => employee.MaximumDailyWorkTime = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.MinimumDailyWorkTime, (value) => employee.MinimumDailyWorkTime = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.MaximumWeeklyWorkTime, (value) => employee.MaximumWeeklyWorkTime = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.MinimumWeeklyWorkTime, (value) => employee.MinimumWeeklyWorkTime = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.MaximumMonthlyWorkTime, (value) => employee.MaximumMonthlyWorkTime = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.MinimumMonthlyWorkTime, (value) => employee.MinimumMonthlyWorkTime = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.MaximumYearlyWorkTime, (value) => employee.MaximumYearlyWorkTime = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.MinimumYearlyWorkTime, (value) => employee.MinimumYearlyWorkTime = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.MaximumWeeklyWorkTime, (value) => employee.MaximumWeeklyWorkTime = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.MinimumTimeBetweenShifts, (value) => employee.MinimumTimeBetweenShifts = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.IsFullTime, (value) => employee.IsFullTime = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.IsPartTime, (value) => employee.IsPartTime = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.IsHourlySalary, (value) => employee.IsHourlySalary = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.HourlySalary, (value) => employee.HourlySalary = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.IsYearlySalary, (value) => employee.IsYearlySalary = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.TypicalWeeklyHours, (value) => employee.TypicalWeeklyHours = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.IsFixedCarryOverDate, (value) => employee.IsFixedCarryOverDate = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.FixedCarryOverDate, (value) => employee.FixedCarryOverDate = value.GetValueOrDefault().DateTime);
            UpdateValue(newOrModifiedItem.CloudlinkId, (value) => employee.CloudlinkId = value);
            // Whatever is written here is what the cloudlink-proxy check further down reads.
            UpdateValue(newOrModifiedItem.LastModifiedBy, (value) => employee.LastModifiedBy = value);
            UpdateValue(newOrModifiedItem.IsActive, (value) => employee.IsActive = value.GetValueOrDefault());
            UpdateValue(newOrModifiedItem.PreferredPrinter, (value) => employee.PreferredPrinter = value);
            UpdateValue(newOrModifiedItem.IsMaySeeAllQueuesEnabled, (value) => employee.IsMaySeeAllQueuesEnabled = value.GetValueOrDefault());


            // When an existing employee's request omits SecurityRoleRefId, the current role is
            // kept. A new employee with no role gets the enterprise default instead.
            if (employee.IsNew)
            {
                if (!newOrModifiedItem.SecurityRoleRefId.HasValue)
                {
                    // Get the default "extended" security role
                    employee.SecurityRoleRefId = Enterprise.Get().MisyncDefaultSecurityRoleId;
                }
            }

            // The comparison ignores case, so "CloudlinkProxy" also matches, and CloudlinkId must
            // be non-empty. The flag is only ever set to true here, never cleared.
            if (!string.IsNullOrEmpty(employee.LastModifiedBy) && employee.LastModifiedBy.ToLower().Equals("cloudlinkproxy") && !string.IsNullOrEmpty(newOrModifiedItem.CloudlinkId))
            {
                employee.ModifiedByCloudlinkProxy = true;
            }

            // The callback may return a different Employee instance. License refresh and
            // validation below then act on the returned object.
            if (funcCreateAgent != null)
            {
                Logger.Log(Level.Verbose, "AddorUpdate Invoking Create Agents Employee {0}",
                   employee == null ? "Employee is null" : employee.Name);
                employee = funcCreateAgent(newOrModifiedItem, employee);
            }

            // Licenses are refreshed before Validate, so the rules check the updated license
            // state.
            employee.UpdateLicenses();
            employee.Validate();

            if (!employee.IsValid)
            {
                // Broken rules are joined as "Property : Description", separated by " ,". Two
                // rules give "FirstName : Required ,Email : Invalid".
                var errors = string.Join(" ,", employee.BrokenRulesCollection.Select(r => r.Property + " : " + r.Description).ToArray());
                Logger.Log(Level.Critical, "Broken Rules:{0}", errors);
                // The exception carries the full broken-rules collection so the caller can report
                // every failing field.
                throw new ValidationException(employee.BrokenRulesCollection);
            }
        }

        /// <summary>
        /// Applies the request and saves the result. Because UpdateEmployeeValues throws on invalid
        /// data, SaveEntity is reached only for an employee that passed validation.
        /// </summary>
        private async Task<Employee> AddOrUpdateEmployee(EmployeeUpdateModel newOrModifiedItem, Employee employee, Func<EmployeeUpdateModel, Employee, Employee> funcCreateAgent = null)
        {

            UpdateEmployeeValues(newOrModifiedItem, employee, funcCreateAgent);

            // Returns the entity as the configuration service gives it back after saving.
            return await ConfigurationService.SaveEntity<Employee>(employee);
        }

        /// <summary>
        /// For reference types a null value skips the setter. For Nullable&lt;T&gt; the null
        /// comparison is true when HasValue is false, which also skips it. An empty string is not
        /// null, so it is written and clears the field.
        /// </summary>
        private static void UpdateValue<T>(T value, Action<T> setValueAction)
        {
            if (value != null)
            {
                setValueAction(value);
            } 
        }

        /// <summary>
        /// Creates agents only for channels whose flag is explicitly true. A null or false flag
        /// adds nothing, and existing agents are not removed here.
        /// </summary>
        private Employee EnableEmployeeForMediaTypes(EmployeeModel newOrModifiedItem, Employee user)
        {
            // Collects the agents built for this employee. The list is handed to each creator
            // method and then assigned in one pass at the end.
            var innerAgents = new List<Agent>();

            try
            {
                if (newOrModifiedItem.IsEnabledForVoice.HasValue)
                {
                    if (newOrModifiedItem.IsEnabledForVoice.Value)
                    {
                        // Voice has its own creator, while the other four channels share
                        // CreateMultiMediaAgent.
                        CreateVoiceAgent(innerAgents, newOrModifiedItem, user);

                    }
                }

                if (newOrModifiedItem.IsEnabledForChat.HasValue)
                {
                    if (newOrModifiedItem.IsEnabledForChat.Value)
                    {
                        // Chat, email, SMS and open media differ only in the constant passed as
                        // the media type.
                        CreateMultiMediaAgent(innerAgents, newOrModifiedItem, user, cChat);

                    }
                }

                if (newOrModifiedItem.IsEnabledForEmail.HasValue)
                {
                    if (newOrModifiedItem.IsEnabledForEmail.Value)
                    {
                        CreateMultiMediaAgent(innerAgents, newOrModifiedItem, user, cEmail);
                    }
                }

                if (newOrModifiedItem.IsEnabledForSMS.HasValue)
                {
                    if (newOrModifiedItem.IsEnabledForSMS.Value)
                    {
                        CreateMultiMediaAgent(innerAgents, newOrModifiedItem, user, cSms);
                    }
                }

                if (newOrModifiedItem.IsEnabledForOpenMedia.HasValue)
                {
                    if (newOrModifiedItem.IsEnabledForOpenMedia.Value)
                    {
                        CreateMultiMediaAgent(innerAgents, newOrModifiedItem, user, cOpenMedia);
                    }
                }

                // Overwrites HasLicenseForMCC on every call, whatever value UpdateEmployeeValues
                // set earlier.
                user.HasLicenseForMCC = UpdateLicense(newOrModifiedItem);

                // Each agent takes the employee's current names and ID. The employee's ID must be
                // set by this point for the link to be meaningful.
                innerAgents.ForEach(a =>
                {
                    a.FirstName = user.FirstName;
                    a.LastName = user.LastName;
                    a.EmployeeRefId = user.ID;

                    a.Validate();
                    // An invalid agent is only logged at Critical level. It is not dropped, and
                    // the next loop still assigns it.
                    if (!a.IsValid)
                    {
                        var errors = string.Join(" ,", a.BrokenRulesCollection.Select(r => r.Property + " : " + r.Description).ToArray());
                        Logger.Log(Level.Critical, "Agent Broken Rules:{0}", errors);
                    }
                });

                // The employee is revalidated after each assignment, but its IsValid result is not
                // checked in this method.
                innerAgents.ForEach(a =>
                {
                    user.AssignAgents(a);
                    user.Validate();
                });
                
             }
            catch (Exception ex)
            {
                // The exception is logged, then rethrown with throw; so the original stack trace
                // is kept.
                Logger.Log(ex);
                throw;
            }

            // Returns the same instance that was passed in, now carrying its agents and the
            // license flag.
            return user;
        }

    }
}
