/*
 * Builds the employee API model from a stored employee record and that employee's agent records.
 * Most fields are copied straight across. Null email, username and cloud-link id become empty
 * strings, and dates are converted to DateTimeOffset. Then site and role references are set only
 * when non-empty, a missing photo URL is derived from the email, and the per-media enabled flags
 * are computed from the agents. Last, a phone-system agent's reporting value replaces the line
 * URI.
 */
using static Elderix.RenvoVik.Infrastructure.StandardExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Elderix.DralelioConfig.Infrastructure;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;
using EmployeeModel = Elderix.DralelioConfig.Models.EmployeeModel;

namespace Elderix.DralelioConfig.Controllers
{
    public partial class EmployeeController : BaseConfigApiController
    {
        /// <summary>
        /// The agents sequence is enumerated six times (five Any calls and one FirstOrDefault), so
        /// a lazily built query would be re-run each time. An empty sequence leaves every
        /// IsEnabledFor flag false and keeps the employee's own line URI.
        /// </summary>
        private EmployeeModel ToEmployeeModel(Employee item, IEnumerable<Agent> agents)
        {
            // Name joins the parts with a space even when one is null, so first name "Ann" with a
            // null last name gives "Ann ". LastModified is stamped as UTC before conversion, so
            // the stored value is read as UTC whatever its Kind.
            var model = new EmployeeModel
            {
                Id = item.ID,
                FirstName = item.FirstName,
                LastName = item.LastName,
                Name = item.FirstName + " " + item.LastName,
                Email = item.EmailAddress ?? "",
                Reporting = item.Reporting,
                Username = item.Username ?? "",
                SupervisorLicenseType = item.SupervisorLicense,
                PhotoUrl = item.PhotoUrl,
                LineUri = item.LineURI,
                Language = item.Language,
                WorkLoadRefId = item.WorkLoadID,
                PreferredPrinter = item.PreferredPrinter,
                PrintLocally = item.PrintLocally,
                UseEmployeeEmailUseEmployeeEmailForReportDistribution =
                    item.UseEmployeeEmailForReportDistribution,
                PhoneTypeLicense = item.TelephonyEndPoint,
                Schedulable = item.IsScheduled,
                HasLicenseForMCC = item.HasLicenseForMCC,
                HasLicenseForVoice = item.HasLicenseForVoice,
                 MiddleName = item.MiddleName,
                 Suffix = item.Suffix,
                 NickName = item.NickName,
                 BirthDate = item.BirthDate.ToDateTimeOffset(),
                 HireDate = item.HiredDate.ToDateTimeOffset(),
                 BusinessPhone = item.BusinessPhone,
                 Pager = item.Pager,
                 StreetAddress = item.StreetAddress,
                 City = item.City,
                 StateProvince = item.StateProvince,
                 Country = item.Country,
                 ZipPostal = item.ZipPostal,
                 HomePhone = item.Phone,
                 ECName = item.ECName,
                 ECRelationship = item.ECRelationship,
                 ECPhone = item.ECPhone,
                 ActiveDate = item.ActiveDate.ToDateTimeOffset(),
                 SupervisorID = item.SupervisorID,   
                 MaximumDailyWorkTime = item.MaximumDailyWorkTime,
                MinimumDailyWorkTime = item.MinimumDailyWorkTime,
                MaximumWeeklyWorkTime = item.MaximumWeeklyWorkTime,
                MinimumWeeklyWorkTime = item.MinimumWeeklyWorkTime,
                 MaximumMonthlyWorkTime = item.MaximumMonthlyWorkTime,
                 MinimumMonthlyWorkTime = item.MinimumMonthlyWorkTime,
                 MaximumYearlyWorkTime = item.MaximumYearlyWorkTime,
                 MinimumYearlyWorkTime = item.MinimumYearlyWorkTime,
                 MinimumTimeBetweenShifts = item.MinimumTimeBetweenShifts,
                 IsFullTime = item.IsFullTime,
                 IsPartTime = item.IsPartTime,
                 IsHourlySalary = item.IsHourlySalary,
                 HourlySalary = item.HourlySalary,
                 IsYearlySalary = item.IsYearlySalary,
                 YearlySalary = item.YearlySalary,
               TypicalWeeklyHours = item.TypicalWeeklyHours,
                 HasAvailability = item.HasAvailability,
                IsFixedCarryOverDate = item.IsFixedCarryOverDate,
                FixedCarryOverDate = item.FixedCarryOverDate.ToDateTimeOffset(),
                 LastModified = DateTime.SpecifyKind(item.LastModified, DateTimeKind.Utc).ToDateTimeOffset(),
                 IsMaySeeAllQueuesEnabled = item.IsMaySeeAllQueuesEnabled,
                IsActive = item.IsActive
            };
            // Guid.Empty is treated as no site or role, which leaves the model's default value in
            // place.
            if (item.SiteRefId != Guid.Empty)
                model.SiteRefId = item.SiteRefId;
            if (item.SecurityRoleRefId != Guid.Empty)
                model.SecurityRoleRefId = item.SecurityRoleRefId;

            // The check is on the model, so only a null or empty stored URL gets replaced.
            if (string.IsNullOrEmpty(model.PhotoUrl))
            {
                model.PhotoUrl = item.EmailAddress.GetGravatarPhotoUrl();
            }

            // An agent counts toward a media flag only if it is both active and real-time. Voice
            // accepts either of two phone node types, while email, chat, SMS and open media each
            // match one type.
            model.IsEnabledForVoice =
                agents.Any(a =>
                (a.MediaServerType == NodeTypes.Phone_System || a.MediaServerType == NodeTypes.MiVoice_Call_Control)
                && a.IsActive && a.IsRealTime);

            model.IsEnabledForEmail =
                agents.Any(a => a.MediaServerType == NodeTypes.EM_Service && a.IsActive && a.IsRealTime);

            model.IsEnabledForChat =
                agents.Any(a => a.MediaServerType == NodeTypes.IM_Service && a.IsActive && a.IsRealTime);

            model.IsEnabledForSMS =
                agents.Any(a => a.MediaServerType == NodeTypes.SMS && a.IsActive && a.IsRealTime);
            model.IsEnabledForOpenMedia =
                agents.Any(a => a.MediaServerType == NodeTypes.Open_Media_MM7_Server && a.IsActive && a.IsRealTime);
            model.IsRealTime = item.IsRealTime();
            model.CloudlinkId = item.CloudlinkId ?? "";
            model.CloudlinkChatEnabled = item.CloudlinkChatEnabled;
            
            // Only a Phone_System agent is looked at here, not MiVoice_Call_Control, and its
            // active and real-time state is not checked. If several match, the first one wins.
            var phoneAgent = agents.FirstOrDefault(a => a.MediaServerType == NodeTypes.Phone_System);
            if (phoneAgent != null) model.LineUri = phoneAgent.Reporting;

            return model;
        }
    }
}
