/*
 * Models a named group of contacts and employees stored in tblConfig_ContactGroup, with membership
 * kept in a separate members table of group/child ID pairs. Membership edits go through two lazily
 * created assignment helpers, one per child type, whose change events are re-raised as property
 * changes on the group. On save, InsertUpdateQueryPostOp reads each helper's paging state, deletes
 * removed pairs, inserts dirtied pairs, resets the state and reloads members when removals
 * happened. LoadAddressCollection merges both member lists into one address list without repeats.
 * Column mapping comes from the nested Properties registry, which the static constructor prepares.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla;
using Csla.Core;
using Rebex.Mime.Headers;

namespace jaltaRen.Configuration.BusinessObjects.Contacts
{
	[Serializable]
	public class ContactGroup : Entity<ContactGroup>
	{
		#region Config Properties

		/// <summary>
		/// Reads through ContactAssignmentHelper, so the first access also creates the helper and
		/// hooks its change event.
		/// </summary>
		public ContactCollection AssignedContacts
		{
			get
			{
				return ContactAssignmentHelper.Assigned;
			}
		}

		/// <summary>
		/// The matching database deletes are issued later by InsertUpdateQueryPostOp from the
		/// helper's MembersRemoved list.
		/// </summary>
		public void UnassignContacts(Contact[] contacts)
		{
			ContactAssignmentHelper.Unassign(contacts);
		}

		/// <summary>
		/// Wraps the single contact in a one-element array so both overloads share the same helper
		/// call.
		/// </summary>
		public void UnassignContacts(Contact contact)
		{
			this.UnassignContacts(new Contact[] { contact });
		}

		public void AssignContacts(Contact[] contacts)
		{
			ContactAssignmentHelper.Assign(contacts);
		}

		public void AssignContacts(Contact contact)
		{
			this.AssignContacts(new Contact[] { contact });
		}

		/// <summary>
		/// The event handler is attached inside the null check, so it is subscribed once however
		/// often the property is read.
		/// </summary>
		[Browsable(false)]
		protected AssignmentHelper<ContactCollection, Contact> ContactAssignmentHelper
		{
			get
			{
				if (mContactAssignmentHelper == null)
				{
					mContactAssignmentHelper = new AssignmentHelper<ContactCollection, Contact>();
					mContactAssignmentHelper.PropertyChanged += m_contactAssignmentHelper_PropertyChanged;
				}
				return mContactAssignmentHelper;
			}
		}

		public EmployeeCollection AssignedEmployees
		{
			get { return this.EmployeeAssignmentHelper.Assigned; }
		}

		public void UnassignEmployees(Employee[] employees)
		{
			this.EmployeeAssignmentHelper.Unassign(employees);
		}

		public void UnassignEmployees(Employee employee)
		{
			this.UnassignEmployees(new Employee[] { employee });
		}

		public void AssignEmployees(Employee[] employees)
		{
			this.EmployeeAssignmentHelper.Assign(employees);
		}

		public void AssignEmployees(Employee employee)
		{
			this.AssignEmployees(new Employee[] { employee });
		}

		/// <summary>
		/// Same lazy pattern as the contact helper: created and subscribed on first read.
		/// </summary>
		[Browsable(false)]
		protected AssignmentHelper<EmployeeCollection, Employee> EmployeeAssignmentHelper
		{
			get
			{
				if (mEmployeeAssignmentHelper == null)
				{
					mEmployeeAssignmentHelper = new AssignmentHelper<EmployeeCollection, Employee>();
					mEmployeeAssignmentHelper.PropertyChanged += m_employeeAssignmentHelper_PropertyChanged;
				}
				return mEmployeeAssignmentHelper;
			}
		}

		[PropertyMetadata("Description")]
		public string Description
		{
			get { return mDescription; }
			set { SetPropertyValue(ref mDescription, value, Properties.Description); }
		}

		[PropertyMetadata("FKUser")]
		public Guid FKUser
		{
			get { return mUser; }
			set
			{
				SetPropertyValue(ref mUser, value, Properties.FKUser);
			}
		}
		#endregion
		#region Constructors and Statics

		/// <summary>
		/// Properties.Initialize reads ContactGroup.Properties fields, which runs the Properties
		/// static constructor first, so the registrations exist before their field names are
		/// copied.
		/// </summary>
		static ContactGroup()
		{
			SetTableName("tblConfig_ContactGroup");

			mDeviceType = Lookup.DeviceTypes.ContactGroup;

			Properties.Initialize();
		}

		/// <summary>
		/// Used by Properties.Local to get an instance whose FieldManager lists the registered
		/// properties.
		/// </summary>
		private ContactGroup() { }

		internal ContactGroup(Guid id) : base(id) { }

		public ContactGroup(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

		#endregion

		/// <summary>
		/// Each row of the members table pairs FKContactGroup with either FKContact or FKEmployee,
		/// as the insert and delete statements below build them.
		/// </summary>
		internal const string membersTableName = "tblConfig_ContactGroupMembers";
		internal const string contactChildKey = "FKContact";
		internal const string employeeChildKey = "FKEmployee";
		internal const string parentKey = "FKContactGroup";

		internal const string contactTableName = "tblConfig_Contact";
		internal const string employeeTableName = "tblConfig_Employee";

		/// <summary>
		/// Names passed to PropertyHasChanged when a helper reports an assignment change.
		/// </summary>
		private const string cAssignedContactsProperty = "AssignedContact";
		private const string cUnassignedContactsProperty = "UnassignedContact";
		private const string cAssignedEmployeesProperty = "AssignedEmployee";
		private const string cUnassignedEmployeesProperty = "UnassignedEmployee";

		public ContactCollection LoadAssignedContacts()
		{
			return LoadAssignedContacts(-1, -1);
		}

		public ContactCollection LoadAssignedContacts(int aPageIndex, int aPageSize)
		{
			// The group filter is set on the collection before loading, so the query returns only
			// members of this group's ID.
			ContactAssignmentHelper.Assigned.WhereIsAssignedToContactGroup(this.ID);
			return ContactAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);
		}

		public EmployeeCollection LoadAssignedEmployees()
		{
			return LoadAssignedEmployees(-1, -1);
		}

		public EmployeeCollection LoadAssignedEmployees(int aPageIndex, int aPageSize)
		{
			EmployeeAssignmentHelper.Assigned.WhereIsAssignedToContactGroup(this.ID);
			return EmployeeAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);
		}

		/// <summary>
		/// Contacts are added before employees, entries with a null or empty EmailAddress are
		/// skipped, and the Contains check keeps an address out if the list already holds an equal
		/// one.
		/// </summary>
		public MailAddressCollection LoadAddressCollection()
		{
			var contacts = LoadAssignedContacts();
			var employees = LoadAssignedEmployees();
			var toAddresses = new MailAddressCollection();
			foreach (var contact in contacts)
			{
				if (!string.IsNullOrEmpty(contact.EmailAddress))
				{
					var address = new MailAddress(contact.EmailAddress);
					if (!toAddresses.Contains(address))
						toAddresses.Add(address);
				}
			}
			foreach (var employee in employees)
			{
				if (!string.IsNullOrEmpty(employee.EmailAddress))
				{
					var address = new MailAddress(employee.EmailAddress);
					if (!toAddresses.Contains(address))
						toAddresses.Add(address);
				}
			}
			return toAddresses;
		}

		/// <summary>
		/// Column names come from the registered property infos, so renaming a column means
		/// changing Properties, not this method.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			mDescription = aQueryResult.GetField<string>(Properties.Description);
			mUser = aQueryResult.GetField<Guid>(Properties.FKUser);
			SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);
		}

		/// <summary>
		/// Supplies the table name and the group's Name as the values for the base class's
		/// constraint handling.
		/// </summary>
		protected override string[] ConstraintValues()
		{
			return new string[] { TableName, Name };
		}

		/// <summary>
		/// Overridden only to attach the FKSite metadata; both accessors pass straight to the base.
		/// </summary>
		[PropertyMetadata("FKSite")]
		public override Guid SiteRefId
		{
			get { return base.SiteRefId;}
            set { base.SiteRefId = value; }
		}

		#region Private Vars

		[NotUndoable]
		private AssignmentHelper<ContactCollection, Contact> mContactAssignmentHelper;
		[NotUndoable]
		private AssignmentHelper<EmployeeCollection, Employee> mEmployeeAssignmentHelper;

		private string mDescription;
		private Guid mUser;

		#endregion

		#region Paging Events
		/// <summary>
		/// Adds this type's three fields to the parameter set built by the base for insert and
		/// update.
		/// </summary>
		protected override void AdditionalParams(System.Collections.Generic.IDictionary<string, object> aParams)
		{
			AddParamTo(aParams, Properties.Description, Description);
			AddParamTo(aParams, Properties.FKUser, FKUser);
			AddParamTo(aParams, Properties.SiteRefId, SiteRefId);
		}

		/// <summary>
		/// Maps the helper's "Assigned" and "Unassigned" names to group-level names; any other name
		/// leaves prop empty and still calls PropertyHasChanged.
		/// </summary>
		protected virtual void m_contactAssignmentHelper_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			var prop = string.Empty;

			if (e.PropertyName == @"Assigned")
				prop = cAssignedContactsProperty;
			else if (e.PropertyName == @"Unassigned")
				prop = cUnassignedContactsProperty;

			PropertyHasChanged(prop);
		}

		/// <summary>
		/// Matches the literal names "Assignedemployee" and "Unassigned"; anything else passes an
		/// empty name on.
		/// </summary>
		protected virtual void m_employeeAssignmentHelper_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			var prop = string.Empty;

			if (e.PropertyName == @"Assignedemployee")
				prop = cAssignedEmployeesProperty;
			else if (e.PropertyName == @"Unassigned")
				prop = cUnassignedEmployeesProperty;

			PropertyHasChanged(prop);
		}

		/// <summary>
		/// Runs with the connection used for the group's own insert or update. Order matters: flags
		/// captured first, then deletes, inserts, state reset and reload.
		/// </summary>
		protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
		{
			// True only when the removed list is non-null and non-empty; inserts alone do not set
			// it. Captured here because ResetState runs before the flags are read.
			var contactAssignChanged = ContactAssignmentHelper.PagingStateHelper.MembersRemoved?.Any() ?? false;
			var employeeAssignChanged = EmployeeAssignmentHelper.PagingStateHelper.MembersRemoved?.Any() ?? false;

			//Perform deletes
			if ((ContactAssignmentHelper.PagingStateHelper.MembersRemoved != null) && 
				ContactAssignmentHelper.PagingStateHelper.MembersRemoved.Any())
			{
				// Deletes run before inserts, so a pair that appears in both lists ends with its
				// row present.
				foreach (IEntity member in ContactAssignmentHelper.PagingStateHelper.MembersRemoved)
				{
					var cmd = aConnection.CreateCommand();
					// For contacts this yields "DELETE FROM tblConfig_ContactGroupMembers WHERE
					// FKContactGroup = @FKContactGroup AND FKContact = @FKContact"; only the
					// constant names are formatted in, the IDs go in as parameters.
					cmd.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1} AND {2} = @{2}", membersTableName, parentKey, contactChildKey);
					mDbWrapper.AddParamWithValue(cmd, "@" + parentKey, ID);
					mDbWrapper.AddParamWithValue(cmd, "@" + contactChildKey, member.ID);
					cmd.ExecuteNonQuery();
				}
			}

			if ((EmployeeAssignmentHelper.PagingStateHelper.MembersRemoved != null) && 
				EmployeeAssignmentHelper.PagingStateHelper.MembersRemoved.Any())
			{
				foreach (IEntity member in EmployeeAssignmentHelper.PagingStateHelper.MembersRemoved)
				{
					var cmd = aConnection.CreateCommand();
					// Same statement as for contacts, but with FKEmployee as the child column.
					cmd.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1} AND {2} = @{2}", membersTableName, parentKey, employeeChildKey);
					mDbWrapper.AddParamWithValue(cmd, "@" + parentKey, this.ID);
					mDbWrapper.AddParamWithValue(cmd, "@" + employeeChildKey, member.ID);
					cmd.ExecuteNonQuery();
				}
			}

			//Perform inserts
			if ((ContactAssignmentHelper.PagingStateHelper.MembersDirtied != null) && 
				ContactAssignmentHelper.PagingStateHelper.MembersDirtied.Any())
			{
				foreach (IEntity member in ContactAssignmentHelper.PagingStateHelper.MembersDirtied)
				{
					var cmd = aConnection.CreateCommand();
					// Yields "INSERT INTO tblConfig_ContactGroupMembers (FKContactGroup,
					// FKContact) VALUES (@FKContactGroup, @FKContact)", one command per dirtied
					// member.
					cmd.CommandText = string.Format("INSERT INTO {0} ({1}, {2}) VALUES (@{1}, @{2})", membersTableName, parentKey, contactChildKey);
					mDbWrapper.AddParamWithValue(cmd, "@" + parentKey, ID);
					mDbWrapper.AddParamWithValue(cmd, "@" + contactChildKey, member.ID);
					cmd.ExecuteNonQuery();
				}
			}
			if ((EmployeeAssignmentHelper.PagingStateHelper.MembersDirtied != null) && 
				EmployeeAssignmentHelper.PagingStateHelper.MembersDirtied.Any())
			{
				foreach (IEntity member in EmployeeAssignmentHelper.PagingStateHelper.MembersDirtied)
				{
					var cmd = aConnection.CreateCommand();
					// Inserts employee pairs with FKEmployee as the child column.
					cmd.CommandText = string.Format("INSERT INTO {0} ({1}, {2}) VALUES (@{1}, @{2})", membersTableName, parentKey, employeeChildKey);
					mDbWrapper.AddParamWithValue(cmd, "@" + parentKey, ID);
					mDbWrapper.AddParamWithValue(cmd, "@" + employeeChildKey, member.ID);
					cmd.ExecuteNonQuery();
				}
			}


			//Reset state
			ContactAssignmentHelper.PagingStateHelper.ResetState();
			EmployeeAssignmentHelper.PagingStateHelper.ResetState();
			// After removals, reloads the assigned members and then page 1 using the helper's
			// current page size.
			if (contactAssignChanged) {
				if (mContactAssignmentHelper.Assigned != null) {
					mContactAssignmentHelper.LoadAssigned();
				}
				mContactAssignmentHelper.LoadAssigned(1, mContactAssignmentHelper.PagingStateHelper.PageSize);
			}
			if (employeeAssignChanged)
			{
				if (mEmployeeAssignmentHelper.Assigned != null) {
					mEmployeeAssignmentHelper.LoadAssigned();
				}
				mEmployeeAssignmentHelper.LoadAssigned(1, mEmployeeAssignmentHelper.PagingStateHelper.PageSize);
			}
			

		}

		#endregion

		#region Property Defs

		/// <summary>
		/// Holds the CSLA property registrations for ContactGroup and a lazily built name-to-info
		/// lookup.
		/// </summary>
		public static class Properties
		{
			private static ContactGroup local;

			/// <summary>
			/// Supplies an instance so GetAll can reach FieldManager.GetRegisteredProperties.
			/// </summary>
			private static ContactGroup Local
			{
				get
				{
					if (Object.ReferenceEquals(local, null))
					{
						lock (sync)
						{
							local = new ContactGroup();
						}
					}
					return local;
				}
			}

			/// <summary>
			/// Copies this type's column names for Name and ID ("Name" and "Pkey") onto the generic
			/// base's property infos, so base-class queries use the same columns.
			/// </summary>
			internal static void Initialize()
			{
				Entity<ContactGroup>.Properties.Name.FieldName = ContactGroup.Properties.Name.FieldName;
				Entity<ContactGroup>.Properties.ID.FieldName = ContactGroup.Properties.ID.FieldName;
			}

			static Properties()
			{
				// Property names map to columns here: ID to Pkey, SiteRefId to FKSite, Created to
				// CreatedOn, LastModified to ModifiedOn, LastModifiedBy to ModifiedBy.
				Description = RegisterProperty<string>(typeof(ContactGroup), new PropertyInfo<string>("Description", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Description, string.Empty) { FieldName = "Description", FieldType = typeof(string) });
				FKUser = RegisterProperty<Guid>(typeof(ContactGroup), new PropertyInfo<Guid>("FKUser", "FKUser") { FieldName = "FKUser", FieldType = typeof(Guid) });
				SiteRefId = RegisterProperty<Guid>(typeof(ContactGroup), new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId) { FieldName = "FKSite", FieldType = typeof(Guid) });
				ID = RegisterProperty<Guid>(typeof(ContactGroup), new PropertyInfo<Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(Guid) });
				Name = RegisterProperty<string>(typeof(ContactGroup), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });
				Created = RegisterProperty<DateTime>(typeof(ContactGroup), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, DateTime.MinValue) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
				LastModified = RegisterProperty<DateTime>(typeof(ContactGroup), new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, DateTime.MinValue) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
				CreatedBy = RegisterProperty<string>(typeof(ContactGroup), new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
				LastModifiedBy = RegisterProperty<string>(typeof(ContactGroup), new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
				SiteRefId = RegisterProperty(typeof(ContactGroup), new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId) { FieldName = String.Empty, FieldType = typeof(Guid) });
			}

			/// <summary>
			/// Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException
			/// instead of returning null.
			/// </summary>
			public static Csla.Core.IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}

			/// <summary>
			/// Built once under lLookupSync and keyed by property name; a later registration with
			/// the same name overwrites the earlier entry. The same dictionary instance is returned
			/// to every caller.
			/// </summary>
			public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (Object.ReferenceEquals(mPropInfoLookup, null))
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => { mPropInfoLookup[aInfo.Name] = aInfo; });
					}
				}
				return mPropInfoLookup;
			}

			private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
			private static object sync = new object();
			private static object lLookupSync = new object();

			public static PropertyInfo<string> Description;
			public static PropertyInfo<Guid> FKUser;
			public static PropertyInfo<Guid> SiteRefId;
			public static PropertyInfo<Guid> ID;
			public static PropertyInfo<string> Name;
			public static PropertyInfo<DateTime> Created;
			public static PropertyInfo<DateTime> LastModified;
			public static PropertyInfo<string> CreatedBy;
			public static PropertyInfo<string> LastModifiedBy;
		}
		#endregion

	}
}
