/*
 * Registers CSLA property metadata for Employee as static PropertyInfo fields of the nested
 * Properties class. Each field comes from RegisterProperty with a lambda that names the property,
 * so the name is taken from the expression and not from a string. The runtime initializes these
 * static fields before Initialize first reads one of them. Initialize then copies the field names
 * of Name and ID onto the Entity<Employee> registrations with the same names. The class also keeps
 * one lazily created Employee, built under a lock, for use during property initialization.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;
namespace jaltaRen.Configuration.BusinessObjects
{
	public partial class Employee
	{
		public static partial class Properties
		{
			/// <summary>
			/// Backing field for Local. It stays null until Local is first read and then holds the
			/// Employee that Local created.
			/// </summary>
			private static Employee local;
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
			/// <summary>
			/// Lock object that Local holds while it constructs the Employee instance.
			/// </summary>
			private static object sync = new object();
			private static object lLookupSync = new object();
			/// <summary>
			/// Each RegisterProperty call reads the property from its lambda, so c =&gt;
			/// c.SupervisorName gives a PropertyInfo&lt;string&gt; whose name is SupervisorName.
			/// The generic argument sets the value type the field carries for that property.
			/// </summary>
			public static PropertyInfo<string> SupervisorName = RegisterProperty<string>(c => c.SupervisorName);
			public static PropertyInfo<string> RealtimeSiteName = RegisterProperty<string>(c => c.RealtimeSiteName);
			public static PropertyInfo<string> SecurityRoleName = RegisterProperty<string>(c => c.SecurityRoleName);
			public static PropertyInfo<string> Phone = RegisterProperty<string>(c => c.Phone);
			public static PropertyInfo<string> StreetAddress = RegisterProperty<string>(c => c.StreetAddress);
			public static PropertyInfo<string> ZipPostal = RegisterProperty<string>(c => c.ZipPostal);
			public static PropertyInfo<string> Pager = RegisterProperty<string>(c => c.Pager);
			public static PropertyInfo<string> StateProvince = RegisterProperty<string>(c => c.StateProvince);
			public static PropertyInfo<string> City = RegisterProperty<string>(c => c.City);
			/// <summary>
			/// Unlike the string address fields around it, Country is registered as a Guid, so it
			/// holds an identifier and not a display name.
			/// </summary>
			public static PropertyInfo<Guid> Country = RegisterProperty<Guid>(c => c.Country);
			public static PropertyInfo<System.DateTime> BirthDate = RegisterProperty<System.DateTime>(c => c.BirthDate);
			public static PropertyInfo<string> Fax = RegisterProperty<string>(c => c.Fax);
			public static PropertyInfo<string> BusinessPhone = RegisterProperty<string>(c => c.BusinessPhone);
			public static PropertyInfo<string> ECName = RegisterProperty<string>(c => c.ECName);
			public static PropertyInfo<string> ECRelationship = RegisterProperty<string>(c => c.ECRelationship);
			public static PropertyInfo<string> ECPhone = RegisterProperty<string>(c => c.ECPhone);
			public static PropertyInfo<string> FirstName = RegisterProperty<string>(c => c.FirstName);
			public static PropertyInfo<bool> PrintLocally = RegisterProperty<bool>(c => c.PrintLocally);
			public static PropertyInfo<bool> UseEmployeeEmailForReportDistribution = RegisterProperty<bool>(c => c.UseEmployeeEmailForReportDistribution);
			public static PropertyInfo<string> Username = RegisterProperty<string>(c => c.Username);
			public static PropertyInfo<string> Password = RegisterProperty<string>(c => c.Password);
			public static PropertyInfo<string> LastName = RegisterProperty<string>(c => c.LastName);
			public static PropertyInfo<string> MiddleName = RegisterProperty<string>(c => c.MiddleName);
			public static PropertyInfo<string> Suffix = RegisterProperty<string>(c => c.Suffix);
			public static PropertyInfo<string> Reporting = RegisterProperty<string>(c => c.Reporting);
			public static PropertyInfo<bool> IsActive = RegisterProperty<bool>(c => c.IsActive);
			public static PropertyInfo<string> EmailAddress = RegisterProperty<string>(c => c.EmailAddress);
			/// <summary>
			/// DateTime is a value type, so ActiveDate and the other DateTime registrations can
			/// never hold null. Any date the code has not set reads as a real DateTime value.
			/// </summary>
			public static PropertyInfo<System.DateTime> ActiveDate = RegisterProperty<System.DateTime>(c => c.ActiveDate);
			public static PropertyInfo<bool> AutoProgrammed = RegisterProperty<bool>(c => c.AutoProgrammed);
			public static PropertyInfo<bool> IsScheduled = RegisterProperty<bool>(c => c.IsScheduled);
			public static PropertyInfo<bool> IsSupervisor = RegisterProperty<bool>(c => c.IsSupervisor);
			/// <summary>
			/// Name is one of the two registrations that Initialize reads. Its FieldName is copied
			/// onto the base Entity&lt;Employee&gt; registration of the same name, so renaming or
			/// moving this field changes what the base class uses.
			/// </summary>
			public static PropertyInfo<string> Name = RegisterProperty<string>(c => c.Name);
			public static PropertyInfo<string> NickName = RegisterProperty<string>(c => c.NickName);
			/// <summary>
			/// SupervisorID is a Guid that sits beside the string SupervisorName. The two are
			/// registered as separate properties, and registering them does nothing to keep them in
			/// step.
			/// </summary>
			public static PropertyInfo<Guid> SupervisorID = RegisterProperty<Guid>(c => c.SupervisorID);
			public static PropertyInfo<Guid> SubscriberPlanID = RegisterProperty<Guid>(c => c.SubscriberPlanID);
			public static PropertyInfo<string> CloudlinkId = RegisterProperty<string>(c => c.CloudlinkId);
			public static PropertyInfo<bool> CloudlinkChatEnabled = RegisterProperty<bool>(c => c.CloudlinkChatEnabled);
			public static PropertyInfo<System.DateTime> HiredDate = RegisterProperty<System.DateTime>(c => c.HiredDate);
			public static PropertyInfo<int> SchedulingPriorityNumber = RegisterProperty<int>(c => c.SchedulingPriorityNumber);
			/// <summary>
			/// IsFixedCarryOverDate is a bool flag registered next to FixedCarryOverDate. They are
			/// separate properties, so the date keeps its own value whatever the flag holds.
			/// </summary>
			public static PropertyInfo<bool> IsFixedCarryOverDate = RegisterProperty<bool>(c => c.IsFixedCarryOverDate);
			public static PropertyInfo<System.DateTime> FixedCarryOverDate = RegisterProperty<System.DateTime>(c => c.FixedCarryOverDate);
			/// <summary>
			/// The work-time limits are TimeSpan values in minimum and maximum pairs for day, week,
			/// month and year. Registration puts no ordering rule on any pair, so a minimum larger
			/// than its maximum is not rejected here.
			/// </summary>
			public static PropertyInfo<TimeSpan> MinimumTimeBetweenShifts = RegisterProperty<TimeSpan>(c => c.MinimumTimeBetweenShifts);
			public static PropertyInfo<TimeSpan> MinimumDailyWorkTime = RegisterProperty<TimeSpan>(c => c.MinimumDailyWorkTime);
			public static PropertyInfo<TimeSpan> MaximumDailyWorkTime = RegisterProperty<TimeSpan>(c => c.MaximumDailyWorkTime);
			public static PropertyInfo<TimeSpan> MinimumWeeklyWorkTime = RegisterProperty<TimeSpan>(c => c.MinimumWeeklyWorkTime);
			public static PropertyInfo<TimeSpan> MaximumWeeklyWorkTime = RegisterProperty<TimeSpan>(c => c.MaximumWeeklyWorkTime);
			public static PropertyInfo<TimeSpan> MinimumMonthlyWorkTime = RegisterProperty<TimeSpan>(c => c.MinimumMonthlyWorkTime);
			public static PropertyInfo<TimeSpan> MaximumMonthlyWorkTime = RegisterProperty<TimeSpan>(c => c.MaximumMonthlyWorkTime);
			public static PropertyInfo<TimeSpan> MinimumYearlyWorkTime = RegisterProperty<TimeSpan>(c => c.MinimumYearlyWorkTime);
			public static PropertyInfo<TimeSpan> MaximumYearlyWorkTime = RegisterProperty<TimeSpan>(c => c.MaximumYearlyWorkTime);
			public static PropertyInfo<bool> IsFullTime = RegisterProperty<bool>(c => c.IsFullTime);
			public static PropertyInfo<bool> IsPartTime = RegisterProperty<bool>(c => c.IsPartTime);
			/// <summary>
			/// PayType and PayPeriod are registered as byte, so each can only hold values from 0 to
			/// 255.
			/// </summary>
			public static PropertyInfo<byte> PayType = RegisterProperty<byte>(c => c.PayType);
			public static PropertyInfo<bool> IsHourlySalary = RegisterProperty<bool>(c => c.IsHourlySalary);
			public static PropertyInfo<byte> PayPeriod = RegisterProperty<byte>(c => c.PayPeriod);
			public static PropertyInfo<double> HourlySalary = RegisterProperty<double>(c => c.HourlySalary);
			public static PropertyInfo<TimeSpan> TypicalWeeklyHours = RegisterProperty<TimeSpan>(c => c.TypicalWeeklyHours);
			public static PropertyInfo<bool> HasAvailability = RegisterProperty<bool>(c => c.HasAvailability);
			public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(c => c.SiteRefId);
			public static PropertyInfo<Guid> SecurityRoleRefId = RegisterProperty<Guid>(c => c.SecurityRoleRefId);
			public static PropertyInfo<System.DateTime> LastLogin = RegisterProperty<System.DateTime>(c => c.LastLogin);
			public static PropertyInfo<string> MailServer = RegisterProperty<string>(c => c.MailServer);
			public static PropertyInfo<string> PreferredPrinter = RegisterProperty<string>(c => c.PreferredPrinter);
			public static PropertyInfo<string> BackOfficeURL = RegisterProperty<string>(c => c.BackOfficeURL);
			public static PropertyInfo<string> AssociatedIdentity = RegisterProperty<string>(c => c.AssociatedIdentity);
			public static PropertyInfo<string> SIPAddress = RegisterProperty<string>(c => c.SIPAddress);
			public static PropertyInfo<string> LineURI = RegisterProperty<string>(c => c.LineURI);
			/// <summary>
			/// Language is typed with the Languages type from the jaltaRen.Lookup namespace, not a
			/// string, so it holds only values of that type.
			/// </summary>
			public static PropertyInfo<jaltaRen.Lookup.Languages> Language = RegisterProperty<jaltaRen.Lookup.Languages>(c => c.Language);
			public static PropertyInfo<bool> ExistsInAD = RegisterProperty<bool>(c => c.ExistsInAD);
			public static PropertyInfo<TelephonyEndPointType> TelephonyEndPoint = RegisterProperty<TelephonyEndPointType>(c => c.TelephonyEndPoint);
			public static PropertyInfo<EmployeeSupervisorLicenseType> SupervisorLicense = RegisterProperty<EmployeeSupervisorLicenseType>(c => c.SupervisorLicense);
			public static PropertyInfo<bool> HasLicenseForMCC = RegisterProperty<bool>(c => c.HasLicenseForMCC);
			public static PropertyInfo<bool> HasLicenseForVoice = RegisterProperty<bool>(c => c.HasLicenseForVoice);
			public static PropertyInfo<bool> HasLicenseForScreenPop = RegisterProperty<bool>(c => c.HasLicenseForScreenPop);
			public static PropertyInfo<Guid> WorkLoadID = RegisterProperty<Guid>(c => c.WorkLoadID);
			public static PropertyInfo<string> PhotoUrl = RegisterProperty<string>(c => c.PhotoUrl);
			public static PropertyInfo<bool> IsMaySeeAllQueuesEnabled = RegisterProperty<bool>(c => c.IsMaySeeAllQueuesEnabled);
			public static PropertyInfo<bool> ForceChangePassword = RegisterProperty<bool>(c => c.ForceChangePassword);
			public static PropertyInfo<bool> ForceChangePasswordWhenPasswordIsReset = RegisterProperty<bool>(c => c.ForceChangePasswordWhenPasswordIsReset);
			/// <summary>
			/// FailedLoginAttemptCount is an int registration, and registering it sets no range or
			/// reset rule.
			/// </summary>
			public static PropertyInfo<int> FailedLoginAttemptCount = RegisterProperty<int>(c => c.FailedLoginAttemptCount);
			public static PropertyInfo<System.DateTime> TemporaryPasswordCreated = RegisterProperty<System.DateTime>(c => c.TemporaryPasswordCreated);
			/// <summary>
			/// Gets an Employee instance for property initialization
			/// </summary>
			/// <value>An Employee instance</value>
			private static Employee Local
			{
				// Builds the Employee on the first read in which local is null and returns the
				// stored reference on later reads.
				get
				{
					if ((local == null))
					{
						lock (sync)
						{
							// This runs Employee's parameterless constructor. Anything that
							// constructor does also runs the first time Local finds local null.
							local = new Employee();
						}
					}
					// Returns whatever local holds after the check. Once it has been assigned,
					// later reads skip the lock entirely.
					return local;
				}
			}


			/// <summary>
			/// ID and the four audit registrations follow the same pattern as the fields above.
			/// Created and LastModified are DateTime values, while CreatedBy and LastModifiedBy are
			/// strings.
			/// </summary>
			public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(c => c.ID);
			public static PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(c => c.Created);
			public static PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(c => c.LastModified);
			public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(c => c.CreatedBy);
			public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(c => c.LastModifiedBy);
			/// <summary>
			/// Override the field name to avoid conflict "with db.Table property".
			/// </summary>
			internal static void Initialize()
			{
				// Reading Name here accesses a static field of Properties, so the runtime has
				// already run its field initializers and Name.FieldName is set. The value is then
				// written onto the Entity<Employee> registration, so both registrations share one
				// field name.
				Entity<Employee>.Properties.Name.FieldName = Name.FieldName;
				// This does the same for ID. It depends on ID already being initialized, which
				// reading the field guarantees.
				Entity<Employee>.Properties.ID.FieldName = ID.FieldName;
			}
			
		}
	}
}
