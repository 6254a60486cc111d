/*
 * Extends the Employee entity's persistence hooks by adjusting the lookup constraints and the
 * insert/update command parameters. AdditionalConstraintValues rewrites the constraint dictionary,
 * swapping the Reporting key for "EmployeeID" and adding the login user name.
 * InsertUpdateQueryPreOp runs after the base hook has filled the command's parameters. It then
 * overwrites parameters to database NULL wherever a property still holds its "unset" sentinel
 * value.
 */
using System;
using System.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using System.Collections;

namespace jaltaRen.Configuration.BusinessObjects
{
	public partial class Employee : Entity<Employee>
	{
		protected override void AdditionalConstraintValues(IDictionary constraints)
		{
			// If a Reporting constraint is present, it is moved under the "EmployeeID" key with
			// the current Reporting value. Other constraints are left untouched.
			if (constraints.Contains(Employee.Properties.Reporting.FieldName))
			{
				constraints.Remove(Employee.Properties.Reporting.FieldName);
				constraints.Add("EmployeeID", Reporting);
			}

			// Added on every call, even when Username is null or empty.
			constraints.Add("LoginUserName", this.Username);
		}

		protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
		{
			// Base runs first so that the NULL overrides below replace the values it set rather
			// than being overwritten by them.
			base.InsertUpdateQueryPreOp(aCommand, aConnection);

			// Without a user name, Password and SecurityRoleRefId are also sent as NULL, whatever
			// values those properties hold.
			if (string.IsNullOrEmpty(this.Username))
			{
				mDbWrapper.SetParamNull(aCommand, Properties.Username);
				mDbWrapper.SetParamNull(aCommand, Properties.Password);
				mDbWrapper.SetParamNull(aCommand, Properties.SecurityRoleRefId);
			}
			if (string.IsNullOrEmpty(this.MiddleName))
			{
				mDbWrapper.SetParamNull(aCommand, Properties.MiddleName);
			}
			if (string.IsNullOrEmpty(this.Suffix))
			{
				mDbWrapper.SetParamNull(aCommand, Properties.Suffix);
			}
			if (string.IsNullOrEmpty(this.NickName))
			{
				mDbWrapper.SetParamNull(aCommand, Properties.NickName);
			}
			// DateTime.MinValue, int.MinValue and TimeSpan.MinValue act as "no value" sentinels
			// for the date, number and duration columns below.
			if (this.HiredDate == DateTime.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.HiredDate);
			}
			if (this.BirthDate == DateTime.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.BirthDate);
			}
			if (this.SchedulingPriorityNumber == int.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand,Properties.SchedulingPriorityNumber);
			}
			if (this.FixedCarryOverDate == DateTime.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.FixedCarryOverDate);
			}
			if (this.MinimumTimeBetweenShifts == TimeSpan.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.MinimumTimeBetweenShifts);
			}
			if (this.MinimumDailyWorkTime == TimeSpan.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.MinimumDailyWorkTime);
			}
			if (this.MaximumDailyWorkTime == TimeSpan.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.MaximumDailyWorkTime);
			}
			if (this.MinimumWeeklyWorkTime == TimeSpan.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.MinimumWeeklyWorkTime);
			}
			if (this.MaximumWeeklyWorkTime == TimeSpan.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.MaximumWeeklyWorkTime);
			}
			if (this.MinimumMonthlyWorkTime == TimeSpan.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.MinimumMonthlyWorkTime);
			}
			if (this.MaximumMonthlyWorkTime == TimeSpan.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.MaximumMonthlyWorkTime);
			}
			if (this.MinimumYearlyWorkTime == TimeSpan.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.MinimumYearlyWorkTime);
			}
			if (this.MaximumYearlyWorkTime == TimeSpan.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.MaximumYearlyWorkTime);
			}
			if (this.TypicalWeeklyHours == TimeSpan.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.TypicalWeeklyHours);
			}
			// For these byte fields the sentinel is byte.MaxValue (255) instead of a minimum.
			if (this.PayType == byte.MaxValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.PayType);
			}
			if (this.PayPeriod == byte.MaxValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.PayPeriod);
			}
			if (string.IsNullOrEmpty(this.SIPAddress))
			{
				mDbWrapper.SetParamNull(aCommand, Properties.SIPAddress);
			}
			if (string.IsNullOrEmpty(this.BackOfficeURL))
			{
				// An empty BackOfficeURL is stored as the literal text "not set" instead of NULL.
				mDbWrapper.SetParamValue(aCommand, Properties.BackOfficeURL, "not set");
			}
			if (this.LineURI == null)
			{
				// Here the parameter is addressed by name, built as "@" plus the field name,
				// rather than by the property object.
				mDbWrapper.SetParamNull(aCommand, "@" + Properties.LineURI.FieldName);
			}
			if (this.TemporaryPasswordCreated == DateTime.MinValue)
			{
				mDbWrapper.SetParamNull(aCommand, Properties.TemporaryPasswordCreated);
			}
			// ChangedProperties is checked with the upper-cased property name. When
			// ForceChangePassword has not been changed, it is sent as NULL.
			if (!ChangedProperties.Contains(Properties.ForceChangePassword.Name.ToUpper()))
			{
				mDbWrapper.SetParamNull(aCommand, Properties.ForceChangePassword);
			}
		}

	}
}
