/*
 * Defines a CSLA business object for a named group of Employee records, with the group-to-employee
 * links kept in a separate link table, plus a collection type for lists of groups. The static
 * constructor sets the table and device type, then copies column names into the base entity's
 * property metadata. Member and non-member pages are loaded by first setting ordering and a
 * membership filter on the collections and then letting the base class page them. Validation
 * checks Name and Reporting and adds a warning-level rule that re-validates every member. Reads,
 * writes and link-row commands map properties to columns through the nested Properties class.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Csla;
using Csla.Core;
using Csla.Validation;

using jaltaRen.Framework.Common;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Messages;
using static jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	/// <summary>
	/// An Employee Group is a group of Employee's.
	/// </summary>
	[Serializable]
	public class EmployeeGroup : EntityMembership<EmployeeGroup, Employee, EmployeeCollection>
	{
		#region Private Member Variables
		
		/// <summary>
		/// Backing field for Reporting, read from the "Reporting" column in LoadFields. The rules
		/// require it to be non-empty, digits only and at most 50 characters.
		/// </summary>
		string m_reporting;
		
		#endregion
		
		#region Constructors

		#region Static Constructor
		
		/// <summary>
		/// Runs once before the type is first used. Properties.Initialize is called last and copies
		/// the Name and ID column names ("Name", "Pkey") into the base Entity&lt;EmployeeGroup&gt;
		/// property infos.
		/// </summary>
		static EmployeeGroup()
		{
			SetTableName("tblConfig_EmployeeGroup");
			mDeviceType = Lookup.DeviceTypes.EmployeeGroup;
			Properties.Initialize();
		}
		
		#endregion
		
		/// <summary>
		/// Used by Properties.Local to build the instance whose FieldManager lists the registered
		/// properties.
		/// </summary>
		private EmployeeGroup()
		{ }

		internal EmployeeGroup(Guid id) : base(id) { }
		
		public EmployeeGroup(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }
		#endregion
		
		#region Public Properties

		#region Reporting
		
		/// <summary>
		/// Sets or gets the value of <see cref="EmployeeGroup"/> Reporting.
		/// </summary>
		[PropertyMetadata(nameof(Reporting))]
		public string Reporting
		{
			get { return m_reporting; }
			set
			{
				// PropertyHasChanged is raised only when the value really differs, so assigning
				// the same string again does not mark the object changed or recheck its rules.
				if (m_reporting != value)
				{
					m_reporting = value;
					PropertyHasChanged("Reporting");
				}
			}
		}
		#endregion
		
		#region SiteRefId
		
		/// <summary>
		/// Sets or gets the value of <see cref="EmployeeGroup"/> SiteRefId.
		/// </summary>
		[PropertyMetadata("FKSite")]
		public override Guid SiteRefId
		{
			// Forwards to the base property unchanged; the override exists so the metadata
			// attribute can map it to the FKSite column.
			get { return base.SiteRefId; }
			set { base.SiteRefId = value; }
		}
		#endregion
		
		#endregion
		
		#region Save/Delete Member Related Methods
		
		/// <summary>
		/// Loads the members of this employee group. It does paging.
		/// </summary>
		/// <param name="aPageIndex">The specific page requested.</param>
		/// <param name="aPageSize">The number of records to display on a page.</param>
		public override void LoadMembers(int aPageIndex, int aPageSize)
		{
			// Sets the Members collection to sort by Name and to select members of this group
			// (false) before the base class fetches the requested page.
			Members.OrderBy(Properties.Name).Where(this, false);
			base.LoadMembers(aPageIndex, aPageSize);
		}

		/// <summary>
		/// Loads the employees not member of this employee group. It does paging.
		/// </summary>
		/// <param name="aPageIndex">The index of the page you want.</param>
		/// <param name="aPageSize">The size of the page you want.</param>
		public override void LoadNonMembers(int aPageIndex, int aPageSize)
		{
			// Same setup as LoadMembers, but true asks for employees that are not in this group.
			NonMembers.OrderBy(Properties.Name).Where(this, true);
			base.LoadNonMembers(aPageIndex, aPageSize);
		}

		/// <summary>
		/// After saving the employee group, get the update member cache.
		/// </summary>
		/// <param name="updatedItem"></param>
		public override void OnAfterSave(EmployeeGroup updatedItem)
		{
			// Reapplies the member ordering and filter so the base refresh after saving uses the
			// same query as LoadMembers.
			Members.OrderBy(Properties.Name).Where(this, false);
			base.OnAfterSave(updatedItem);
		}
		#endregion

		#region Abstract Properties
		
		/// <summary>
		/// Link table with one row per group/employee pair. ParentIdField names the group column
		/// and ChildIdField names the employee column.
		/// </summary>
		internal const string membersTableName = "tblConfig_EmployeeGroupMembers";
		private const string EmployeeGroupFKField = "FKEmployeeGroup";
		private const string EmployeeFKField = "FKEmployee";
		protected override string MembersTableName
		{
			get { return membersTableName; }
		}
		
		protected override string ChildIdField
		{
			get { return EmployeeFKField; }
		}

		protected override string ParentIdField
		{
			get { return EmployeeGroupFKField; }
		}
		
		#endregion
		
		#region Business Rules and Validation
		
		/// <summary>
		/// Validation rules
		/// </summary>
		protected override void AddBusinessRules()
		{
			// Name must not be empty
			var requiredNameArgs = new RuleArgs(Properties.Name.Name, RuleSeverity.Error);
			requiredNameArgs.Description = string.Format(Resources.Invalid_EmptyField, Resources.Name);
			// The last argument is the rule priority; the five rules are numbered 1 to 5, so the
			// Name check comes first and the member check last.
			ValidationRules.AddRule(Util.CommonRules.StringRequired, requiredNameArgs, 1);
			
			// Reporting cannot be empty
			var requiredReportingArgs = new RuleArgs(Properties.Reporting.Name, RuleSeverity.Error);
			// An empty Reporting is reported here; the numeric and length rules below carry their
			// own message.
			requiredReportingArgs.Description = string.Format(Resources.Invalid_EmptyFieldAn, Resources.EmployeeGroupID);
			ValidationRules.AddRule(Util.CommonRules.StringRequired, requiredReportingArgs, 2);

			// Reporting has to be numeric only
			var regexReportingArgs = new RegExRuleArgs(Properties.Reporting.Name,
			                                           RegExPatterns.NumberOnly,
			                                           RuleSeverity.Error,
			                                           Resources.ErrorEmployeeGroupIDInvalid);
			// RegExMatch and StringMaxLength come from the statically imported Util.CommonRules
			// and are checked against the NumberOnly pattern and the 50-character limit.
			ValidationRules.AddRule(RegExMatch, regexReportingArgs, 3);

			// Reporting needs a max length of 50 characters
			var maxReportingArgs = new Csla.Validation.CommonRules.MaxLengthRuleArgs(Properties.Reporting.Name, 50);
			// A value that is too long gets the same invalid-ID message as a non-numeric one.
			maxReportingArgs.Description = Resources.ErrorEmployeeGroupIDInvalid;
			ValidationRules.AddRule(StringMaxLength, maxReportingArgs, 4);
			// Attached to the name "isValid", which is not a property of this class, so the rule
			// is a group-wide check that runs CheckMemberRules with warning severity.
			ValidationRules.AddRule<EmployeeGroup, RuleArgs>(CheckMemberRules,
			                                                 new RuleArgs("isValid", RuleSeverity.Warning,
			                                                              Resources.ErrorMemberHasBadBusinessRules) { SuggestedValue = true }, 5);
		}
		
		/// <summary>
		/// Validates each member and builds one message listing the distinct Error-level
		/// descriptions, each prefixed with the group name. For example, if two employees both
		/// break the same name rule, the message shows that description once. Warning and
		/// Information rules on members are ignored.
		/// </summary>
		private static bool CheckMemberRules(EmployeeGroup aEntity, RuleArgs aArgs)
		{
			var isValid = true;
			var ls = new List<string>();
			var lSB = new System.Text.StringBuilder();
			lSB.AppendLine(Resources.ErrorMemberHasBadBusinessRules);
			foreach (IEntity tMember in aEntity.Members)
			{
				// Validate reruns the member's own rules so BrokenRulesCollection is current
				// before it is read.
				tMember.Validate();
				if (tMember.BrokenRulesCollection.Count > 0)
				{
					foreach (BrokenRule tRule in tMember.BrokenRulesCollection) {
						if (tRule.Severity == RuleSeverity.Error) {
							if (!ls.Contains(tRule.Description)) {
								lSB.AppendLine(string.Format("Employee Group {0}: {1}", aEntity.Name, tRule.Description));
								ls.Add(tRule.Description);
							}
							// Set on every Error rule, including duplicates that were not added to
							// the message again.
							isValid = false;
						}
					}
				}

			}
			// With no members, or no member errors, the result is true and the description set in
			// AddBusinessRules is left unchanged.
			if (!isValid) {
				aArgs.Description = lSB.ToString();
				// Severity stays Warning, which in CSLA does not make the group invalid, so
				// members with errors do not block saving the group.
				aArgs.Severity = RuleSeverity.Warning;
			}
			return isValid;
		}
		#endregion
		
		#region Data Access / Sql / CRUD
		
		#region Read
		
		/// <summary>
		/// This method sets the <see cref="EmployeeGroup"/> selected from the database.
		/// </summary>
		/// <param name="aQueryResult">The data from the SQL database.</param>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			base.LoadFields(aQueryResult);
			// Base fields (such as Name and ID) are loaded first; Reporting is then read using its
			// PropertyInfo column mapping.
			m_reporting = aQueryResult.GetField<string>(Properties.Reporting);
		}
		#endregion
		
		#region Create
		
		protected override string[] ConstraintValues()
		{
			// The table name is paired with Reporting, not with Name, as this entity's constraint
			// values.
			return new []{ TableName, Reporting};
		}
		
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			AddParamTo(aParams, Properties.Reporting, Reporting);
			// Reporting is added first, then the base class adds its shared parameters.
			AddRedundantParams(aParams);
		}

		protected override void SetupDeleteItemCommand(IDbCommand aCommand, Employee aDeletedItem)
		{
			// Deleting a link binds the group ID and the removed employee's ID, matching the
			// FKEmployeeGroup and FKEmployee columns of the link table.
			mDbWrapper.SetParamValue(aCommand, "@FKEmployeeGroup", ID);
			mDbWrapper.SetParamValue(aCommand, "@FKEmployee", aDeletedItem.ID);
		}

		protected override void SetupAddedMemberCommand(IDbCommand aCommand, Employee aMember)
		{
			// Adding a link binds the same two parameters as the delete command, using the new
			// member's ID.
			mDbWrapper.SetParamValue(aCommand, "@FKEmployeeGroup", ID);
			mDbWrapper.SetParamValue(aCommand, "@FKEmployee", aMember.ID);
		}

		protected override Type GetMemberType()
		{
			// Returns the empty EmployeeGroupMembers marker class declared below.
			return typeof (EmployeeGroupMembers);
		}
		#endregion
		
		#endregion
		
		#region Helpers
		
		//* Properties Helper Class
		public static class Properties
		{
			static object sync = new object();
			static EmployeeGroup local;

			/// <summary>
			/// Creates one EmployeeGroup on first access, through the private constructor. It is
			/// used only by GetAll to reach FieldManager.
			/// </summary>
			static EmployeeGroup Local
			{
				get
				{
					if(local == null)
						lock (sync)
							local = new EmployeeGroup();
					return local;
				}
			}

			/// <summary>
			/// Initialize the field name mapping
			/// in the property info objects.
			/// </summary>
			internal static void Initialize()
			{
				Entity<EmployeeGroup>.Properties.Name.FieldName = Name.FieldName;
				Entity<EmployeeGroup>.Properties.ID.FieldName = ID.FieldName;
			}
			
			/// <summary>
			/// Each registration gives the property name, a display name from Resources, a default
			/// value and, in FieldName, the database column. Several columns differ from the
			/// property names, for example ID maps to "Pkey" and Created maps to "CreatedOn".
			/// </summary>
			public static PropertyInfo<string> Reporting =
				RegisterProperty<string>(typeof(EmployeeGroup),
				                         new PropertyInfo<string>("Reporting", Resources.Reporting, String.Empty, RelationshipTypes.Child) {
				                         	FieldName = "Reporting",
				                         	FieldType = typeof (string)
				                         });

			
			public static PropertyInfo<Guid> SiteRefId =
				RegisterProperty<Guid>(typeof(EmployeeGroup),
				                       new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.Child) {
				                       	FieldName = "FKSite",
				                       	FieldType = typeof (Guid)
				                       });

			public static PropertyInfo<Guid> ID =
				RegisterProperty<Guid>(typeof(EmployeeGroup),
				                       new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) {
				                       	FieldName = "Pkey",
				                       	FieldType = typeof (Guid)
				                       });

			public static PropertyInfo<string> Name =
				RegisterProperty<string>(typeof(EmployeeGroup),
				                         new PropertyInfo<string>("Name", Resources.Name, String.Empty, RelationshipTypes.Child) {
				                         	FieldName = "Name",
				                         	FieldType = typeof (string)
				                         });

			public static PropertyInfo<DateTime> Created =
				RegisterProperty<DateTime>(typeof(EmployeeGroup),
				                         new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Child) {
				                         	FieldName = "CreatedOn",
				                         	FieldType = typeof (DateTime)
				                         });

			public static PropertyInfo<DateTime> LastModified =
				RegisterProperty<DateTime>(typeof(EmployeeGroup),
				                           new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Child) {
				                           	FieldName = "ModifiedOn",
				                           	FieldType = typeof (DateTime)
				                           });

			public static PropertyInfo<string> CreatedBy =
				RegisterProperty<string>(typeof(EmployeeGroup),
				                           new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, String.Empty, RelationshipTypes.Child) {
				                           	FieldName = "CreatedBy",
				                           	FieldType = typeof (string)
				                           });

			public static PropertyInfo<string> LastModifiedBy =
				RegisterProperty<string>(typeof(EmployeeGroup),
				                           new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, String.Empty, RelationshipTypes.Child) {
				                           	FieldName = "ModifiedBy",
				                           	FieldType = typeof (string)
				                           });
			static object lLookupSync = new object();
			static IDictionary<string, IPropertyInfo> mPropInfoLookup;

			public static IPropertyInfo GetBy(string propertyName)
			{
				// Indexes the dictionary directly, so a name that was not registered throws
				// KeyNotFoundException.
				return GetAll()[propertyName];
			}

			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				// The lock makes the lookup get built once; every later call returns the same
				// shared dictionary. Entries are keyed by property name, and the indexer
				// assignment lets a later duplicate name replace an earlier one.
				lock (lLookupSync)
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
					}
				return mPropInfoLookup;
			}
		}
		#endregion
	}

	/// <summary>
	/// Empty type whose only use here is as the value returned by GetMemberType.
	/// </summary>
	class EmployeeGroupMembers { }

	/// <summary>
	/// Employee Group collection.
	/// </summary>
	[Serializable]
	public class EmployeeGroupCollection : EntityCollection<EmployeeGroupCollection, EmployeeGroup>
	{
		#region Constructors
		
		public EmployeeGroupCollection() : base() { }

		internal EmployeeGroupCollection(IDataReader aDataReader) : base(aDataReader) {}
		
		/// <summary>
		/// Takes an EmployeeDivision and returns the groups that are its members, or, when
		/// aReturnNonMembers is true, the groups that are not.
		/// </summary>
		public EmployeeGroupCollection Where(EmployeeDivision aGroup, bool aReturnNonMembers)
		{
			return WhereMembership(aGroup, aReturnNonMembers);
		}
		
		#endregion
		
		#region Quick Setup
		
		public static QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
		{
			// The `as` cast turns a qsInfo of any other type into null, which is then passed on to
			// the command.
			var lCommand = new QuickSetupEmployeeGroupCommand(qsInfo as QuickSetupInfoEmployeeGroup);
			// DataPortal.Execute returns the executed command instance, so Result is read from the
			// returned object and not from the one created above.
			lCommand = DataPortal.Execute(lCommand);
			return lCommand.Result;
		}
		#endregion

		public override List<IPropertyInfo> GetMandatoryCSVFields()
		{
			// Reporting is added to the base class's required CSV fields, so CSV input for groups
			// must supply it.
			var returnList = base.GetMandatoryCSVFields();
			returnList.Add(EmployeeGroup.Properties.Reporting);
			return returnList;
		}

		#region Collection Properties
		protected override string TableName
		{
			// The table name comes from the generic base entity, where the EmployeeGroup static
			// constructor stores it through SetTableName.
			get { return Entity<EmployeeGroup>.TableName; }
		}
		#endregion
		
		protected override EmployeeGroupCollection WhereAssociatedToSite()
		{
			// Site filtering uses the shared standard clause with this collection and
			// EmployeeGroup as the type arguments.
			return Helper.WhereStandardAssociatedToSiteClause<EmployeeGroupCollection, EmployeeGroup>(this);
		}
	}
}
