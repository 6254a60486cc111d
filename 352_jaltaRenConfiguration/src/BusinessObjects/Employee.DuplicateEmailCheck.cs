using System;
using System.Linq;
using Csla;
using Csla.Serialization;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using System.Security.Policy;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	/// <summary>
	/// An Employee represents a person that has been defined as a user (or employee) 
	/// of the application, having certain access and rights to 
	/// functionality.
	/// </summary>
	public partial class Employee : Entity<Employee>
	{
		/// <summary>
		/// Throws when another staff member with a cloud link already uses this e-mail address. The
		/// exception message lists every such person's name.
		/// </summary>
		private void ThrowIfDuplicateEmailAddress()
		{
			var existingEmployees = (from employee in LookUpManager.EmployeeAll
				where
					employee.ID != this.ID && 
					employee.CloudlinkId != null &&
					employee.EmailAddress.Equals(this.EmailAddress, StringComparison.OrdinalIgnoreCase)
				select employee).ToList();

			// Staff without a CloudlinkId are never counted, so any number of them may share an
			// address.
			if (existingEmployees.Any())
			{
				var employeeNames = existingEmployees.Select(employee => employee.Name).ToList();
				// Two matches named Ann and Bob give "Ann, Bob" in the message.
				var usersWithThisEmail = string.Join(", ", employeeNames);
				throw new EmailAddressInUseException(string.Format(Resources.EmailAddressInUseExceptionMessage, this.EmailAddress, usersWithThisEmail));
			}
		}
	}
}
