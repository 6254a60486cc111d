/*
 * Supplies three lists of report recipients for a given employee id. Contact groups and contacts
 * come from a new ContactsController created on each call, while employees are queried directly
 * from an EmployeeCollection with a filter and sort order.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Contacts;
using jaltaRen.ZenvafenWebControllers;

namespace jaltaRen.ZenvafenWebControllers
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using jaltaRen.Configuration.BusinessObjects;

	/// <summary>
	/// The DistributeReportsController provides the recipients available for report distribution,
	/// it is used by the WebForms layer to interface with the BusinessObjects layer.
	/// </summary>
	public class DistributeReportsController {

		#region Methods

		public IEnumerable<ContactGroup> GetContactGroupsForReportDistribution(Guid aEmployeeId) {

			// No state is kept on this class; each call builds its own ContactsController and
			// leaves the filtering for the employee to it.
			ContactsController lController = new ContactsController();
			return lController.GetContactGroupsForReportDistribution(aEmployeeId);
		}

		public IEnumerable<Contact> GetContactsForReportDistribution(Guid aEmployeeId) {

			ContactsController lController = new ContactsController();
			return lController.GetContactsForReportDistribution(aEmployeeId);
		}

		public IEnumerable<Employee> GetEmployeesForReportDistribution(Guid aEmployeeId) {
			// Only employees whose EmailAddress is not null are loaded, sorted by LastName from A
			// to Z.
			return new EmployeeCollection()
				.WhereIsNotNull(Employee.Properties.EmailAddress)
				.OrderBy(Employee.Properties.LastName, ListSortDirection.Ascending)
				.Load();
		}

		#endregion
	}
}
