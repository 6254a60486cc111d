/*
 * Registers each property of Employee with CSLA and pairs its name, friendly name and default
 * value with a database column name and column type. All registration happens once, in the static
 * constructor of the nested Properties class, before any of its members are first used. Most
 * properties go through RegisterField. RealtimeSiteName is built by hand so that it can carry a
 * LinkedProperty describing a join to a site table. GetAll lazily builds a shared name-to-info
 * dictionary under a lock from the registered properties, and GetBy reads a single entry from that
 * dictionary.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Web.Mail;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using System.Text;using System.Collections;using System.IO;using System.Reflection;using Csla;using Csla.Core;using Csla.Data;using System.Collections.Generic;using System;using System.Text.RegularExpressions;using Csla.Security;using Csla.Rules;using Csla.Rules.CommonRules;using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

#pragma warning disable CS0169, CS1573, CS1591
namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	#region Employee 

	public partial class Employee : Entity<Employee>  
	{
		#region Business Methods

		public static partial class Properties
		{
			/// <summary>
			/// Each assignment stores the returned PropertyInfo in a static member of Properties.
			/// Code that reads or writes Employee fields refers to these members, so a property
			/// missing here has no column mapping.
			/// </summary>
			static Properties()
			{
				// SupervisorName gets string.Empty for both friendly name and field name, so it
				// carries no column name. SecurityRoleName, AutoProgrammed, IsPartTime,
				// IsHourlySalary, HasAvailability and ForceChangePasswordWhenPasswordIsReset are
				// registered the same way.
				SupervisorName = RegisterField<string>("SupervisorName", string.Empty, string.Empty, string.Empty, typeof(string));
				// This one calls RegisterProperty directly because RegisterField has no way to set
				// LinkedProperty. The linked info reads column Name from tblEnterpriseConfig_Site
				// by joining this row's FKRealtimeSite to the site's Pkey.
				RealtimeSiteName = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(Employee),
					new PropertyInfo<string>("RealtimeSiteName", "RealtimeSiteName", string.Empty, RelationshipTypes.Child)
					{
						FieldName = "RealtimeSiteName",
						FieldType = typeof(string),
						LinkedProperty = new PropertyInfo<string>("Name", Resources.Name, RelationshipTypes.Child)
						{
							FieldName = "Name",
							FieldType = typeof(string),
							SecondaryTableName = "tblEnterpriseConfig_Site",
							PrimaryJoinFieldName = "FKRealtimeSite",
							SecondaryJoinFieldName = "Pkey"
						}
					});
				SecurityRoleName = RegisterField<string>("SecurityRoleName", string.Empty, string.Empty, string.Empty, typeof(string));

				// Contact properties
				Phone = RegisterField<string>("Phone", "Phone", string.Empty, "Phone", typeof(string));
				StreetAddress = RegisterField<string>("StreetAddress", "StreetAddress", string.Empty, "StreetAddress", typeof(string));
				ZipPostal = RegisterField<string>("ZipPostal", "ZipPostal", string.Empty, "ZipPostal", typeof(string));
				Pager = RegisterField<string>("Pager", "Pager", string.Empty, "Pager", typeof(string));
				StateProvince = RegisterField<string>("StateProvince", "StateProvince", string.Empty, "StateProvince", typeof(string));
				City = RegisterField<string>("City", "City", string.Empty, "City", typeof(string));
				// Country is a Guid with Guid.Empty as its default, so an unset country compares
				// equal to Guid.Empty.
				Country = RegisterField<Guid>("Country", Resources.Country, Guid.Empty, "Country", typeof(Guid));
				// default(DateTime) is DateTime.MinValue, so an unset birth date holds that value
				// rather than null. ActiveDate, HiredDate and the other DateTime fields behave the
				// same way.
				BirthDate = RegisterField<DateTime>("BirthDate", "BirthDate", default(DateTime), "BirthDate", typeof(DateTime));
				Fax = RegisterField<string>("Fax", "Fax", string.Empty, "Fax", typeof(string));
				BusinessPhone = RegisterField<string>("BusinessPhone", "BusinessPhone", string.Empty, "BusinessPhone", typeof(string));

				//EmergencyContactDetail properties
				ECName = RegisterField<string>("ECName", "ECName", string.Empty, "ECName", typeof(string));
				ECRelationship = RegisterField<string>("ECRelationship", "ECRelationship", string.Empty, "ECRelationship", typeof(string));
				ECPhone = RegisterField<string>("ECPhone", "ECPhone", string.Empty, "ECPhone", typeof(string));

				//Employee Properties
				FirstName = RegisterField<string>("FirstName", Resources.FirstName, string.Empty, "FirstName", typeof(string));
				PrintLocally = RegisterField<bool>("PrintLocally", "PrintLocally", false, "PrintLocally", typeof(bool));
				// The property is a bool but its FieldType is int, and its column name
				// UseEmpEmailForReportDistribution is shorter than the property name. Any mapping
				// by name has to use FieldName here, not Name.
				UseEmployeeEmailForReportDistribution =
					RegisterField<bool>("UseEmployeeEmailForReportDistribution", "UseEmployeeEmailForReportDistribution", false,
										"UseEmpEmailForReportDistribution", typeof(int));
				// Username maps to column LoginUserName, so the property name and the column name
				// differ.
				Username = RegisterField<string>("Username", Resources.Username, string.Empty, "LoginUserName", typeof(string));
				Password = RegisterField<string>("Password", Resources.Password, string.Empty, "Password", typeof(string));
				LastName = RegisterField<string>("LastName", Resources.LastName, string.Empty, "LastName", typeof(string));
				MiddleName = RegisterField<string>("MiddleName", "MiddleName", string.Empty, "MiddleName", typeof(string));
				Suffix = RegisterField<string>("Suffix", "Suffix", string.Empty, "Suffix", typeof(string));
				Reporting = RegisterField<string>("Reporting", Resources.Reporting, string.Empty, "Reporting", typeof(string));
				IsActive = RegisterField<bool>("IsActive", Resources.IsActive, false, "IsActive", typeof(bool));
				EmailAddress = RegisterField<string>("EmailAddress", "EmailAddress", string.Empty, "EmailAddress", typeof(string));
				// ActiveDate maps to column Active_Date, which has an underscore the property name
				// lacks.
				ActiveDate = RegisterField<DateTime>("ActiveDate", "ActiveDate", default(DateTime), "Active_Date", typeof(DateTime));
				AutoProgrammed = RegisterField<bool>("AutoProgrammed", string.Empty, false, string.Empty, typeof(bool));
				IsScheduled = RegisterField<bool>("IsScheduled", "IsScheduled", false, "IsScheduled", typeof(bool));
				IsSupervisor = RegisterField<bool>("IsSupervisor", "IsSupervisor", false, "IsSupervisor", typeof(bool));
				Name = RegisterField<string>("Name", Resources.Name, string.Empty, "Name", typeof(string));
				NickName = RegisterField<string>("NickName", "NickName", string.Empty, "NickName", typeof(string));

				SupervisorID = RegisterField<Guid>("SupervisorID", "SupervisorID", Guid.Empty, "SupervisorID", typeof(Guid));

				SubscriberPlanID = RegisterField<Guid>("SubscriberPlanID", "SubscriberPlanID", Guid.Empty, "SubscriberPlanID", typeof(Guid));
				CloudlinkId = RegisterField<string>("CloudlinkId", "CloudlinkId", string.Empty, "CloudlinkId", typeof(string));
				// A single constant, mCloudlinkChatEnabledProperty, supplies the property name,
				// the friendly name and the column name, so changing it renames all three
				// together.
				CloudlinkChatEnabled =
					RegisterField<bool>(mCloudlinkChatEnabledProperty, mCloudlinkChatEnabledProperty, false,
										mCloudlinkChatEnabledProperty, typeof(bool));
				HiredDate = RegisterField<DateTime>("HiredDate", "HiredDate", default(DateTime), "HiredDate", typeof(DateTime));
				SchedulingPriorityNumber =
					RegisterField<int>("SchedulingPriorityNumber", "SchedulingPriorityNumber", 0, "SchedulingPriorityNumber", typeof(int));
				IsFixedCarryOverDate =
					RegisterField<bool>("IsFixedCarryOverDate", "IsFixedCarryOverDate", false, "IsFixedCarryOverDate", typeof(bool));
				FixedCarryOverDate =
					RegisterField<DateTime>("FixedCarryOverDate", "FixedCarryOverDate", default(DateTime), "FixedCarryOverDate", typeof(DateTime));
				// The property holds a TimeSpan but its FieldType is long. The same pairing holds
				// for every work-time limit below and for TypicalWeeklyHours.
				MinimumTimeBetweenShifts =
					RegisterField<TimeSpan>("MinimumTimeBetweenShifts", "MinimumTimeBetweenShifts", default(TimeSpan),
											"MinimumTimeBetweenShifts", typeof(long));
				MinimumDailyWorkTime =
					RegisterField<TimeSpan>("MinimumDailyWorkTime", "MinimumDailyWorkTime", default(TimeSpan),
											"MinimumDailyWorkTime", typeof(long));
				MaximumDailyWorkTime =
					RegisterField<TimeSpan>("MaximumDailyWorkTime", "MaximumDailyWorkTime", default(TimeSpan),
											"MaximumDailyWorkTime", typeof(long));
				MinimumWeeklyWorkTime =
					RegisterField<TimeSpan>("MinimumWeeklyWorkTime", "MinimumWeeklyWorkTime", default(TimeSpan),
											"MinimumWeeklyWorkTime", typeof(long));
				MaximumWeeklyWorkTime =
					RegisterField<TimeSpan>("MaximumWeeklyWorkTime", "MaximumWeeklyWorkTime", default(TimeSpan),
											"MaximumWeeklyWorkTime", typeof(long));
				// The column names for the monthly limits are spelled MinimumMontlyWorkTime and
				// MaximumMontlyWorkTime, so they do not match the property names.
				MinimumMonthlyWorkTime =
					RegisterField<TimeSpan>("MinimumMonthlyWorkTime", "MinimumMonthlyWorkTime", default(TimeSpan),
											"MinimumMontlyWorkTime", typeof(long));
				MaximumMonthlyWorkTime =
					RegisterField<TimeSpan>("MaximumMonthlyWorkTime", "MaximumMonthlyWorkTime", default(TimeSpan),
											"MaximumMontlyWorkTime", typeof(long));
				MinimumYearlyWorkTime =
					RegisterField<TimeSpan>("MinimumYearlyWorkTime", "MinimumYearlyWorkTime", default(TimeSpan),
											"MinimumYearlyWorkTime", typeof(long));
				MaximumYearlyWorkTime =
					RegisterField<TimeSpan>("MaximumYearlyWorkTime", "MaximumYearlyWorkTime", default(TimeSpan),
											"MaximumYearlyWorkTime", typeof(long));
				IsFullTime = RegisterField<bool>("IsFullTime", "IsFullTime", false, "IsFullTime", typeof(bool));
				IsPartTime = RegisterField<bool>("IsPartTime", string.Empty, false, string.Empty, typeof(bool));
				// PayType and PayPeriod are bytes with a default of 0, and their FieldType is byte
				// as well.
				PayType = RegisterField<byte>("PayType", "PayType", 0, "PayType", typeof(byte));
				IsHourlySalary = RegisterField<bool>("IsHourlySalary", string.Empty, false, string.Empty, typeof(bool));
				PayPeriod = RegisterField<byte>("PayPeriod", "PayPeriod", 0, "PayPeriod", typeof(byte));
				HourlySalary = RegisterField<double>("HourlySalary", "HourlySalary", 0d, "HourlySalary", typeof(double));
				TypicalWeeklyHours =
					RegisterField<TimeSpan>("TypicalWeeklyHours", "TypicalWeeklyHours", default(TimeSpan),
											"TypicalWeeklyHours", typeof(long));
				HasAvailability = RegisterField<bool>("HasAvailability", string.Empty, false, string.Empty, typeof(bool));
				// SiteRefId uses the same column, FKRealtimeSite, that RealtimeSiteName uses as
				// its join column.
				SiteRefId = RegisterField<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, "FKRealtimeSite", typeof(Guid));
				SecurityRoleRefId =
					RegisterField<Guid>("SecurityRoleRefId", "SecurityRoleRefId", Guid.Empty, "FKSecurityRole", typeof(Guid));
				LastLogin = RegisterField<DateTime>("LastLogin", "LastLogin", default(DateTime), "LastLogin", typeof(DateTime));
				MailServer = RegisterField<string>("MailServer", "MailServer", string.Empty, "MailServer", typeof(string));
				PreferredPrinter = RegisterField<string>("PreferredPrinter", "PreferredPrinter", string.Empty, "PreferredPrinter", typeof(string));
				BackOfficeURL = RegisterField<string>("BackOfficeURL", "BackOfficeURL", string.Empty, "BackOfficeURL", typeof(string));
				AssociatedIdentity =
					RegisterField<string>("AssociatedIdentity", "AssociatedIdentity", string.Empty, "AssociatedIdentity", typeof(string));
				SIPAddress = RegisterField<string>("SIPAddress", "SIPAddress", string.Empty, "SIPAddress", typeof(string));
				LineURI = RegisterField<string>("LineURI", "LineURI", string.Empty, "LineURI", typeof(string));
				// The property is the Languages enum while its FieldType is int. Its default is
				// English_UnitedStates and its column is FKLanguage.
				Language = RegisterField<Languages>("Language", "Language", Languages.English_UnitedStates, "FKLanguage", typeof(int));
				ExistsInAD = RegisterField<bool>("ExistsInAD", "ExistsInAD", false, "ExistsInAD", typeof(bool));

				// This enum property is also stored as an int, under column TelephonyEndPointType,
				// with DeskPhone as its default.
				TelephonyEndPoint =
					RegisterField<TelephonyEndPointType>("TelephonyEndPoint", "TelephonyEndPoint", TelephonyEndPointType.DeskPhone,
														"TelephonyEndPointType", typeof(int));

				// SupervisorLicense is stored as an int in column SupervisorLicenseType, and its
				// default is EmployeeSupervisorLicenseType.None.
				SupervisorLicense =
					RegisterField<EmployeeSupervisorLicenseType>("SupervisorLicense", Resources.SupervisorLicense,
																EmployeeSupervisorLicenseType.None, "SupervisorLicenseType", typeof(int));

				HasLicenseForMCC = RegisterField<bool>("HasLicenseForMCC", "HasLicenseForMCC", false, "HasLicenseForMCC", typeof(bool));

				HasLicenseForVoice = RegisterField<bool>("HasLicenseForVoice", "HasLicenseForVoice", false, "HasLicenseForVoice", typeof(bool));

				HasLicenseForScreenPop =
					RegisterField<bool>("HasLicenseForScreenPop", "HasLicenseForScreenPop", false, "HasLicenseForScreenPop", typeof(bool));
				WorkLoadID = RegisterField<Guid>("WorkLoadID", "WorkLoadID", Guid.Empty, "FkWorkLoad", typeof(Guid));
				PhotoUrl = RegisterField<string>("PhotoUrl", "PhotoUrl", string.Empty, "PhotoUrl", typeof(string));
				IsMaySeeAllQueuesEnabled =
					RegisterField<bool>("IsMaySeeAllQueuesEnabled", "IsMaySeeAllQueuesEnabled", false, "IsMaySeeAllQueuesEnabled", typeof(bool));

				ForceChangePassword =
					RegisterField<bool>("ForceChangePassword", "ForceChangePassword", false, "ForceChangePassword", typeof(bool));

				// Its name comes from the constant
				// mForceChangePasswordWhenPasswordIsResetProperty, while the friendly name and
				// field name are empty.
				ForceChangePasswordWhenPasswordIsReset =
					RegisterField<bool>(mForceChangePasswordWhenPasswordIsResetProperty, string.Empty, false, string.Empty, typeof(bool));

				FailedLoginAttemptCount =
					RegisterField<int>("FailedLoginAttemptCount", "FailedLoginAttemptCount", 0, "FailedLoginAttemptCount", typeof(int));

				TemporaryPasswordCreated =
					RegisterField<DateTime>("TemporaryPasswordCreated", "TemporaryPasswordCreated", default(DateTime),
											"TemporaryPasswordCreated", typeof(DateTime));

				// ID maps to column Pkey. The audit properties below map to CreatedOn, ModifiedOn,
				// CreatedBy and ModifiedBy.
				ID = RegisterField<Guid>("ID", "ID", Guid.Empty, "Pkey", typeof(Guid));
				Created = RegisterField<DateTime>("Created", Resources.Created, default(DateTime), "CreatedOn", typeof(DateTime));
				LastModified =
					RegisterField<DateTime>("LastModified", Resources.LastModified, default(DateTime), "ModifiedOn", typeof(DateTime));
				CreatedBy = RegisterField<string>("CreatedBy", Resources.CreatedBy, string.Empty, "CreatedBy", typeof(string));
				LastModifiedBy =
					RegisterField<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, "ModifiedBy", typeof(string));
			}

			/// <summary>
			/// Registers a property of the Employee together with its database field.
			/// </summary>
			private static PropertyInfo<T> RegisterField<T>(string name, string friendlyName, T defaultValue, string fieldName, Type fieldType)
			{
				// Builds a Child PropertyInfo from the given name, friendly name and default, and
				// sets FieldName and FieldType through the object initializer. It then registers
				// the info against typeof(Employee) and returns what RegisterProperty gives back.
				return Csla.Core.BusinessBase.RegisterProperty<T>(typeof(Employee),
					new PropertyInfo<T>(name, friendlyName, defaultValue, RelationshipTypes.Child)
					{
						FieldName = fieldName,
						FieldType = fieldType
					});
			}

			/// <summary>
			/// Returns the managed info by the property name.
			/// </summary>
			/// <param name="propertyName"></param>
			/// <returns></returns>
			public static IPropertyInfo GetBy(string propertyName)
			{
				// Every call goes through GetAll, so the first GetBy call also builds the shared
				// dictionary.
				var all = GetAll();
				// The dictionary indexer throws KeyNotFoundException for an unknown name. It also
				// uses the default case-sensitive string comparison, so "name" does not find
				// "Name".
				return all[propertyName];
			}

			/// <summary>
			/// Gets a lookup of all property name -> info objects for this business object.. 
			/// </summary>
			/// <returns></returns>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				// The lock keeps two threads from building the dictionary at once. The check and
				// the fill both happen inside it, so only one thread does the build.
				lock (lLookupSync)
				{
					// The dictionary is built on the first call only, and later calls reuse the
					// same instance.
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						// Uses indexer assignment instead of Add, so if two registered properties
						// share a name the later one replaces the earlier one rather than
						// throwing.
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
					}
				}
				// The same mutable dictionary is returned to every caller, so a caller that adds
				// or removes entries changes what GetBy sees for everyone.
				return mPropInfoLookup;
			}
		}

		#endregion
	}

	#endregion
}
#pragma warning restore CS0169, CS1573, CS1591
