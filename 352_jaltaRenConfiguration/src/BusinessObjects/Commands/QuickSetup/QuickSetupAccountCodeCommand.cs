/*
 * Generates a numbered range of account codes and, when HasEmployee is set, one employee per code
 * with that code assigned. Run loops from Info.Start to Info.End inclusive and builds each code
 * itself. It returns the account codes and employees as two collections, and the employee
 * collection stays empty when HasEmployee is false. GetDefaultSecurityRole supplies each
 * employee's role from the lookup manager's enterprise and role list.
 */
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using jaltaRen.Framework.Common.Security;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
	[Serializable]
	internal class QuickSetupAccountCodeCommand : QuickSetUpCommand<QuickSetupInfoAccountCode, AccountCodeCollection, AccountCode>
	{
		internal QuickSetupAccountCodeCommand(QuickSetupInfoAccountCode aInfo) : base(aInfo) { }

		/// <summary>
		/// Left empty because the Run override here fills each account code itself.
		/// </summary>
		protected override void PopulateEntity(int aEntityNumber, AccountCode aEntity) {}

		protected override List<IEntityCollection> Run()
		{
			var lAccountCodeCollection = new AccountCodeCollection();
			var lEmployeeCollection = new EmployeeCollection();

			for (dynamic i = Info.Start; i <= Info.End; i++)
			{
				var lAccountCode = Entity<AccountCode>.New();

				lAccountCode.Name = Info.PrefixName + i + Info.PostfixName;
				lAccountCode.SiteRefId = Info.SiteRefId;
				// The reporting code is zero-padded, e.g. i = 7 with DigitLength 3 gives "007";
				// longer numbers are not truncated.
				lAccountCode.Reporting = Convert.ToString(i).PadLeft(Info.DigitLength, '0');

				if (Info.HasEmployee)
				{
					var lEmployee = Entity<Employee>.New();
				
					lEmployee.Name = lAccountCode.Name;
					lEmployee.FirstName = lAccountCode.Name;
					lEmployee.LastName = lAccountCode.Name;
					lEmployee.Username = lEmployee.FirstName + lEmployee.LastName;
					lEmployee.Password = SecurityUtils.PasswordGenerator.GenerateRandomPassword(16, true, true, true, false);
					lEmployee.SiteRefId = lAccountCode.SiteRefId;
					lEmployee.SecurityRoleRefId = GetDefaultSecurityRole().ID;
					// The employee reporting number steps from EmpStart by IncrementEmpIDBy, e.g.
					// EmpStart 100, Start 1, increment 5 and i = 3 give 100 + 2*5 = 110.
					lEmployee.Reporting = Convert.ToString(Info.EmpStart + ((i - Info.Start) * Info.IncrementEmpIDBy));
					lEmployee.EmailAddress = string.Empty;
					lEmployee.AssignedAccountCodes.Add(lAccountCode);

					lEmployee.Validate();
					lEmployeeCollection.Add(lEmployee);
				}

				lAccountCodeCollection.Add(lAccountCode);
			}

			return new List<IEntityCollection> { lAccountCodeCollection, lEmployeeCollection };
		}

		#region Helpers
		/// <summary>
		/// Picks the enterprise's configured default role when its ID is set, otherwise the first
		/// system role of contact-center-agent type; returns null when the role list is empty or
		/// nothing matches.
		/// </summary>
		private static SecurityRole GetDefaultSecurityRole()
		{
			SecurityRole lDefaultSecurityRole = null;
			var lEnterprise = LookUpManager.Enterprise;
			var lSecurityRoleRefIds = LookUpManager.SecurityRoles;

			if (lSecurityRoleRefIds.Any())
			{
				if (lEnterprise.MisyncDefaultSecurityRoleId != Guid.Empty)
				{
					lDefaultSecurityRole = lSecurityRoleRefIds.FirstOrDefault(role => role.ID == lEnterprise.MisyncDefaultSecurityRoleId);
				}
				else
				{
					lDefaultSecurityRole = lSecurityRoleRefIds.FirstOrDefault(role => (role.IsSystem && role.RoleType == (int)Lookup.SecurityRoleType.ContactCenterAgent));
				}
			}

			return lDefaultSecurityRole;
		}
		#endregion
	}
}
