/*
 * Bulk-creates extensions for a numeric range, and optionally one employee per extension, from the
 * settings in Info. Run builds and validates each Extension in turn and, when HasEmployee is set,
 * builds an Employee assigned to it. Real-time status is limited by the remaining IVR port license
 * count. Both collections are returned together, employees first, with GetDefaultSecurityRole
 * supplying each employee's role from lookup data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    [Serializable()]
    internal class QuickSetupExtensionCommand: QuickSetUpCommand<QuickSetupInfoExtension,
    ExtensionCollection, Extension>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QuickSetupExtensionCommand" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        internal QuickSetupExtensionCommand(QuickSetupInfoExtension info)
        : base(info)
        {
        }

        /// <summary>
        /// Left empty: Run is overridden below and sets every Extension field itself, so this
        /// per-number hook does nothing for this command.
        /// </summary>
        protected override void PopulateEntity(int entityNumber, Extension entity)
        {
        }
        /// <summary>
        /// Runs this instance.
        /// </summary>
        /// <returns></returns>
        protected override List<IEntityCollection> Run()
        {
            var extensions = new ExtensionCollection();
            var employees = new EmployeeCollection();
            // Read once before the loop and compared against a running count, so at most this many
            // extensions get IsRealTime.
            var licensesAvailableForRealTime = LicenseTracker.Get().GetLicenseInformation().GetAllocation().RemainingIVRPortLicenses;
            var numberOfRealtimeExtensionsCreated = 0;
            // The range is inclusive: Start 100 and End 104 give five extensions, numbered 100 to
            // 104.
            for (dynamic i = Info.Start; i <= Info.End; ++i)
            {
                 var extension = Entity<Extension>.New();
                 // Name joins prefix, number and postfix ("Ext", 7, "-A" gives "Ext7-A"),
                 // Reporting is zero-padded to DigitLength (7 with length 3 gives "007"), and
                 // Dialable stays unpadded.
                 extension.Name = Info.PrefixName + i + Info.PostfixName;
                 extension.SetMediaServer(Info.MediaServer);
                 extension.SetFailOverMediaServer(Info.FailOverMediaServer);
                 extension.CosRefId = Info.ClassOfServiceID;
                 extension.Dialable = Convert.ToString(i);
                 extension.Reporting = Convert.ToString(i).PadLeft(Info.DigitLength, '0');
                 // The counter rises for every extension, real-time or not, so with 2 licenses
                 // left and range 100 to 104 only 100 and 101 become real-time; none do when
                 // isRealtime is false.
                 extension.IsRealTime = numberOfRealtimeExtensionsCreated < licensesAvailableForRealTime &&
                                         Info.isRealtime;
                 extension.IsCosted = Info.LicenseType == LicenseExtensionType.Costed;
                 extension.ExtType = Info.ExtType;
                 extension.IsMitaiEnabled = Info.isMitTaiEnabled;
                 extension.CallflowRefId = Info.CallflowRefID;
                 extension.ComputerRefID = Info.ComputerRefID;
                 extension.PortState = Info.PortState;
                 extension.IPAddress = Info.IPAddress;
                 extension.HasTrustedServiceLevel = Info.TrustedServiceLevel;
                 extension.Validate();

                Employee employee;
                if (Info.HasEmployee)
                {
                    employee = Entity<Employee>.New();
                    employee.Name = extension.Name;
                    employee.FirstName = extension.Name;
                    employee.LastName = extension.Name;
                    // First and last name both equal the extension name, so Username is that name
                    // twice, e.g. "Ext7Ext7"; the employee's Reporting below is unpadded, unlike
                    // the extension's.
                    employee.Username = employee.FirstName + employee.LastName;
                    employee.Password = SecurityUtils.PasswordGenerator.GenerateRandomPassword(16, true, true, true, false);
                    employee.SiteRefId = Info.MediaServer.SiteRefId;
                    employee.SecurityRoleRefId = GetDefaultSecurityRole().ID;
                    employee.Reporting = Convert.ToString(i);
                    employee.EmailAddress = string.Empty;
                    employee.AssignedExtensions.Add(extension);
                    employee.Validate();

                    employees.Add(employee);
                }

                numberOfRealtimeExtensionsCreated++;
                extensions.Add(extension);
            }
            // The employee collection is empty when HasEmployee is false.
            return new List<IEntityCollection> { employees, extensions };
        }
        /// <summary>
        /// Uses the enterprise's configured default role when its id is set, otherwise the first
        /// system role of user type; returns default when there are no roles or nothing matches.
        /// </summary>
        private static SecurityRole GetDefaultSecurityRole()
        {
            var defaultSecurityRole = default(SecurityRole);
            var enterprise = LookUpManager.Enterprise;
            var securityRoles = LookUpManager.SecurityRoles;
            if (securityRoles.Any())
            {
                if (enterprise.MisyncDefaultSecurityRoleId != Guid.Empty)
                    defaultSecurityRole = securityRoles.FirstOrDefault(role => role.ID == enterprise.MisyncDefaultSecurityRoleId);
                else
                    defaultSecurityRole = securityRoles.FirstOrDefault(role => role.IsSystem && role.RoleType == (int)SecurityRoleType.User);
            }
            return defaultSecurityRole;
        }
    }
}
