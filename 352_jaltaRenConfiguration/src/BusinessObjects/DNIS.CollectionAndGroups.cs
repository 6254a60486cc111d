using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

using Csla.Validation;
using Csla;
using Csla.Core;

using jaltaRen.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;

using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	#region --- DNISCollection ---
	/// <summary>
	/// A collection of DNIS objects.
	/// </summary>
	[Serializable]
	public class DNISCollection : EntityCollection<DNISCollection, DNIS>
	{
		#region COnstructors
		/// <summary>
		/// Creates a new collection.
		/// </summary>
		public DNISCollection()
			: base()
		{ }
		private DNISCollection(IDataReader aDataReader)
			: base(aDataReader)
		{ }
		#endregion
		#region Property Lookup
		internal static DNISCollection Get(IDataReader aDataReader)
		{
			return new DNISCollection(aDataReader);
		}
		/// <summary>
		/// Gets all the Members of a group.
		/// </summary>
		/// <param name="aGroup"></param>
		/// <param name="aReturnNonMembers"></param>
		/// <returns></returns>
		public DNISCollection Where(DNISGroup aGroup, bool aReturnNonMembers)
		{
			// False returns the group's members and true returns the DNIS outside the group.
			return WhereMembership(aGroup, aReturnNonMembers);
		}
		/// <summary>
		/// Get a list of DNISs given the CarrierPlanId. 
		/// Specify -1 to both pageSize and pageIndex, to remove paging.
		/// </summary>
		/// <param name="fkCarrier">Foreign key for CarrierPlan.</param>
		/// <param name="pageIndex">Zero-based index of the desired page.</param>
		/// <param name="pageSize">Size of the page to show.</param>
		/// <returns>A list of DNIS objects.</returns>
		public DNISCollection GetAllDNISWithCarrierPlanOrNull(Guid fkCarrier, int pageIndex, int pageSize)
		{
			// Passing -1 for both pageIndex and pageSize returns every matching row unpaged.
			DNISCollectionCriteria criteria = new DNISCollectionCriteria(fkCarrier) { PageIndex = pageIndex, PageSize = pageSize };
			return DataPortal.Fetch(criteria) as DNISCollection;
		}
		/// <summary>
		/// Get a list of all the DNIS associated with a Carrier Plan.
		/// </summary>
		/// <param name="fkCarrier">Foreign Key of the Carrier Plan.</param>
		/// <returns>DNISCollection</returns>
		public DNISCollection GetAllDNISWithCarrierPlanOrNull(Guid fkCarrier)
		{
			// The -1, -1 pair turns paging off.
			return GetAllDNISWithCarrierPlanOrNull(fkCarrier, -1, -1);
		}

		/// <summary>
		/// Gets only the DNIS from the collection that are not in the specified Subscriber Plan Id.
		/// </summary>
		/// <param name="aSubscriberPlanId"></param>
		/// <returns></returns>
		public DNISCollection GetAllDnisNotInSubscriberPlan(Guid aSubscriberPlanId)
		{
			// The true flag returns DNIS that are not linked to the plan through
			// SubscriberPlanDnisMember. The name order is applied before Load so it reaches the
			// query.
			return this.WhereMembership<SubscriberPlanDnisMemberCollection, SubscriberPlanDnisMember>(
				SubscriberPlanDnisMember.Properties.SubscriberPlanRefId, aSubscriberPlanId, true, (SubscriberPlanDnisMember aMember) => aMember.DnisRefId
				).OrderBy(DNIS.Properties.Name).Load();
		}

		/// <summary>
		/// Get a list of DNISs given the Subscriber Plan Id. 
		/// Specify -1 to both pageSize and pageIndex, to remove paging.
		/// </summary>
		/// <param name="fkSubscriberPlan">Foreign key for Subscriber Plan.</param>
		/// <param name="pageIndex">Zero-based index of the desired page.</param>
		/// <param name="pageSize">Size of the page to show.</param>
		/// <returns>A list of DNIS objects.</returns>
		public DNISCollection GetAllDNISWithSubscriberPlanOrNull(Guid fkSubscriberPlan, int pageIndex, int pageSize)
		{
			// CarrierPlanID is left empty on purpose; setting it too would make the carrier filter
			// win and drop the subscriber filter.
			DNISCollectionCriteria criteria = new DNISCollectionCriteria() { SubscriberPlanID = fkSubscriberPlan, PageIndex = pageIndex, PageSize = pageSize };
			return DataPortal.Fetch(criteria) as DNISCollection;
		}
		/// <summary>
		/// Get a list of all the DNIS associated with a Subscriber Plan.
		/// </summary>
		/// <param name="fkSubscriberPlan">Foreign Key of the Subscriber .</param>
		/// <returns>DNISCollection</returns>
		public DNISCollection GetAllDNISWithSubscriberPlanOrNull(Guid fkSubscriberPlan)
		{
			// The -1, -1 pair turns paging off.
			return GetAllDNISWithSubscriberPlanOrNull(fkSubscriberPlan, -1, -1);
		}
		/// <summary>
		///  Used to quick set up and configure one DNIS within the system.
		/// </summary>
		/// <param name="qsInfo">The parameters to Quick Setup a DNIS.</param>
		/// <returns>An Instance of <c>QuickSetUpResponse</c></returns>
		public static QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
		{
			// The "as" cast yields null when qsInfo is not a QuickSetupInfoDNIS, and the command
			// then receives null.
			return DataPortal.Execute(new QuickSetupDnisCommand(qsInfo as QuickSetupInfoDNIS)).Result;
		}

		/// <summary>
		/// Get the Collections of the Mandatory CSV fields required.
		/// </summary>
		/// <returns>List containing a subset of properties.</returns>
		public override List<IPropertyInfo> GetMandatoryCSVFields()
		{
			var fields = base.GetMandatoryCSVFields();
			// Reporting and MediaServerRefId are required in CSV import on top of the base
			// mandatory fields.
			fields.Add(DNIS.Properties.Reporting);
			fields.Add(DNIS.Properties.MediaServerRefId);
			return fields;
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Table name of the collection.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return DNIS.TableName;
			}
		}

		/// <summary>
		/// Where the DNIS objects are associated with site through media server.
		/// </summary>
		/// <returns>DNIS Collection filtered.</returns>
		protected override DNISCollection WhereAssociatedToSite()
		{
			// DNIS carry no direct site link here; the site is reached through MediaServerRefId.
			return Helper.WhereAssociatedToSiteThroughMediaServer<DNISCollection, DNIS>(this, DNIS.Properties.MediaServerRefId);
		}

		/// <summary>
		/// Creates the query criteria to fetch entities.
		/// </summary>
		/// <param name="aCriteria">The criteria that was passed in.</param>
		/// <returns></returns>
		/// <remarks>
		/// SQL statements to be performed:<list type="bullet">
		/// <item><description>SELECT FROM tblConfig_DNIS where [CallTypeRefId IS NULL AND CarrierPlanRefId :eq: FKCarrier]</description></item>
		/// <item><description>SELECT FROM tblConfig_DNIS where [CallTypeRefId IS NULL AND SubscriberPlanRefId :eq: FKSubscriberPlan]</description></item>
		/// </list>
		/// </remarks>
		protected override DataProviderCriteria CreateQueryCriteria(EntityCollectionCriteria aCriteria)
		{
			if (aCriteria is DNISCollectionCriteria)
			{
				//SELECT [...] FROM tblConfig_DNIS WHERE CallTypeRefId IS NULL AND
				List<WhereInfo> wheres = new List<WhereInfo>();
				// Only DNIS rows with no call type are returned, whichever plan filter follows.
				// The IsNull operator decides this test.
				wheres.Add(new WhereInfo(DNIS.Properties.CallTypeRefId, new object[] { System.Guid.Empty }, CriteriaOperator.IsNull, CombinationOperator.And));
				//[CarrierPlanRefId = theFkCarrier OR SubscriberPlanRefId = theFkSubscriberPlan]
				DNISCollectionCriteria colCriteria = (DNISCollectionCriteria)aCriteria;
				// Carrier plan takes precedence. When CarrierPlanID is set, SubscriberPlanID is
				// ignored even if it is also set. When both are empty, the subscriber branch still
				// runs and filters on SubscriberPlanRefId equal to Guid.Empty.
				if (colCriteria.CarrierPlanID != System.Guid.Empty)
				{
					wheres.Add(new WhereInfo(DNIS.Properties.CarrierPlanRefId, colCriteria.CarrierPlanID, CombinationOperator.And));
				}
				else
				{
					wheres.Add(new WhereInfo(DNIS.Properties.SubscriberPlanRefId, colCriteria.SubscriberPlanID, CombinationOperator.And));
				}
				// CallTypeRefId descending is always the first sort key. Any caller ordering is
				// appended after it and only breaks ties within that key.
				List<OrderByInfo> orderBys = new List<OrderByInfo>
				{
					new OrderByInfo(DNIS.Properties.CallTypeRefId, System.ComponentModel.ListSortDirection.Descending)
				};
				// Caller ordering is optional; a null or empty list leaves the single
				// CallTypeRefId sort.
				if (!CollectionUtil.IsNullOrEmpty(aCriteria.OrderByInfos))
				{
					orderBys.AddRange(aCriteria.OrderByInfos);
				}
				// Every registered DNIS property is selected, whatever filter was chosen.
				return new DataProviderCriteria(typeof(DNIS), DNIS.TableName, DNIS.Properties.GetAll(), wheres, orderBys);
			}
			// Criteria of any other type get the base query with none of the call type or plan
			// filters.
			return base.CreateQueryCriteria(aCriteria);
		}
		#endregion
		/// <summary>
		/// The class used to handle the query for the GetAllDNISWithCarrierPlanOrNull and GetAllDNISWithSubscriberPlanOrNull methods.
		/// </summary>
		[Serializable]
		protected class DNISCollectionCriteria : EntityCollectionCriteria
		{
			#region Members
			private Guid m_fkCarrier = Guid.Empty;
			private Guid m_fkSubscriberPlan = Guid.Empty;
			/// <summary>
			/// CarrierPlan identifier.
			/// </summary>
			public Guid CarrierPlanID
			{
				get { return m_fkCarrier; }
				set { m_fkCarrier = value; }
			}
			/// <summary>
			/// SubscriberPlan identifier.
			/// </summary>
			public Guid SubscriberPlanID
			{
				get { return m_fkSubscriberPlan; }
				set { m_fkSubscriberPlan = value; }
			}
			#endregion
			#region Factory Methods
			/// <summary>
			/// Creates a new instance.
			/// </summary>
			/// <param name="aCarrierPlanId">The specified carrier plan identifier.</param>
			internal DNISCollectionCriteria(Guid aCarrierPlanId)
				: base(typeof(DNISCollection), DNIS.Properties.GetAll())
			{
				TableName = DNIS.TableName;
				m_fkCarrier = aCarrierPlanId;
			}
			/// <summary>
			/// Leaves the carrier plan empty, so a criteria built this way takes the subscriber
			/// plan branch in CreateQueryCriteria.
			/// </summary>
			internal DNISCollectionCriteria() : this(Guid.Empty) { }
			#endregion
		}
	}
	#endregion
	#region --- DNIS Group Entity ---
	/// <summary>
	/// Business entity for a DNIS group.
	/// </summary>
	[Serializable]
	public class DNISGroup : EntityMembership<DNISGroup, DNIS, DNISCollection>
	{
		#region Constants
		/// <summary>
		/// The group-to-DNIS link table, read through MembersTableName.
		/// </summary>
		internal const string membersTableName = "tblConfig_DNISGroupMembers";
		#endregion

		#region Ctors
		/// <summary>
		/// Order matters. The table name and device type are set before Properties.Initialize,
		/// which copies the group's field names onto the shared Entity property infos.
		/// </summary>
		static DNISGroup()
		{
			// Static constructor is necessary. 
			// Without this constructor, the static fields and methods won’t be initialized.
			Entity<DNISGroup>.SetTableName("tblConfig_DNISGroup");
			mDeviceType = Lookup.DeviceTypes.DNISGroupMgmt;
			Properties.Initialize();
		}
		private DNISGroup() : base() { }
		/// <summary>
		/// Creates a new DNISGroup with a specified id.
		/// </summary>
		internal DNISGroup(Guid id) : base(id) { }
		/// <summary>
		/// Creates a DNISGroup from a query result.
		/// </summary>
		/// <param name="aResult">The query result holding the fields.</param>
		/// <param name="aIsChild">Whether the object is a child object.</param>
		public DNISGroup(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }
		#endregion

		#region Properties
		/// <summary>
		/// Reporting label to associate with the new DNISGroup.
		/// </summary>
		[PropertyMetadata("Reporting")]
		public string Reporting
		{
			get { return m_reporting; }
			set
			{
				// Null is stored as an empty string, so Equals below never runs on null and the
				// required rule sees an empty value.
				if (value == null) value = "";
				// Assigning the same value raises no change notification and leaves the object's
				// state as it was.
				if (!m_reporting.Equals(value))
				{
					m_reporting = value;
					PropertyHasChanged(Properties.Reporting.Name);
				}
			}
		}
		private string m_reporting = string.Empty;

		/// <summary>
		/// Name of the table holding the group members.
		/// </summary>
		protected override string MembersTableName
		{
			get { return membersTableName; }
		}
		/// <summary>
		/// Field name of the member identifier.
		/// </summary>
		protected override string ChildIdField
		{
			// Column in the members table that holds the DNIS ID.
			get { return "FKDNIS"; }
		}
		/// <summary>
		/// Field name of the group identifier.
		/// </summary>
		protected override string ParentIdField
		{
			// Column in the members table that holds the group ID.
			get { return "FKDNISGroup"; }
		}
		/// <summary>
		/// Singleton metadata/runtime accessor.
		/// </summary>
		public static class Properties
		{
			#region Constructor
			private static DNISGroup local;
			private static DNISGroup Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
						{
							// Local is only created from inside this class, and GetAll is where it
							// is needed.
							local = new DNISGroup();
						}
					}
					return local;
				}
			}
			internal static void Initialize()
			{
				//assign the text name to the PropertyInfo object.
				Entity<DNISGroup>.Properties.Name.FieldName = Name.FieldName;
				// Without this copy the base ID property would not map to the "Pkey" column.
				Entity<DNISGroup>.Properties.ID.FieldName = ID.FieldName;
			}
			#endregion
			/// <summary>
			/// Reporting label for this DNISGroup.
			/// </summary>
			public static PropertyInfo<string> Reporting =
				RegisterProperty<string>(typeof(DNISGroup),
				new PropertyInfo<string>("Reporting",
				Resources.Reporting, string.Empty, RelationshipTypes.PrivateField)
				{
					FieldName = "Reporting",
					FieldType = typeof(string)
				}
				);

			/// <summary>
			/// SiteRefId
			/// </summary>
			public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(DNISGroup),
				new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, System.Guid.Empty,
				RelationshipTypes.PrivateField)
				{
					FieldName = "FKSite",
					FieldType = typeof(Guid)
				}
				);
			#region IdentityObject Properties
			/// <summary>
			/// Identity of this object.
			/// </summary>
			public static PropertyInfo<Guid> ID =
				RegisterProperty<Guid>(typeof(DNISGroup),
					new PropertyInfo<Guid>("ID", "ID", System.Guid.Empty,
					  RelationshipTypes.PrivateField)
					{
						FieldName = "Pkey",
						FieldType = typeof(Guid)
					}
				);

			/// <summary>
			/// Name of this object.
			/// </summary>
			public static PropertyInfo<string> Name =
				RegisterProperty<string>(typeof(DNISGroup),
					new PropertyInfo<string>("Name",
					Resources.Name, string.Empty,
					  RelationshipTypes.PrivateField)
					{
						FieldName = "Name",
						FieldType = typeof(string)
					}
				);
			#endregion
			#region IAuditable Properties
			/// <summary>
			/// Date the object was created on.
			/// </summary>
			public static PropertyInfo<DateTime> Created =
				RegisterProperty<DateTime>(typeof(DNISGroup),
					new PropertyInfo<DateTime>("Created",
					Resources.Created, System.DateTime.MinValue,
					  RelationshipTypes.PrivateField)
					{
						FieldName = "CreatedOn",
						FieldType = typeof(DateTime)
					}
				);
			/// <summary>
			/// Date the object was last modified on.
			/// </summary>
			public static PropertyInfo<DateTime> LastModified =
				RegisterProperty<DateTime>(typeof(DNISGroup),
					new PropertyInfo<DateTime>("LastModified",
					Resources.LastModified, System.DateTime.MinValue,
					  RelationshipTypes.PrivateField)
					{
						FieldName = "ModifiedOn",
						FieldType = typeof(DateTime)
					}
				);
			/// <summary>
			/// Name of the user that created this object.
			/// </summary>
			public static PropertyInfo<string> CreatedBy =
				RegisterProperty<string>(typeof(DNISGroup),
					new PropertyInfo<string>("CreatedBy",
					Resources.CreatedBy, string.Empty,
					  RelationshipTypes.PrivateField)
					{
						FieldName = "CreatedBy",
						FieldType = typeof(string)
					}
				);

			/// <summary>
			/// Name of the user that last modified this object.
			/// </summary>
			public static PropertyInfo<string> LastModifiedBy =
				RegisterProperty<string>(typeof(DNISGroup),
					new PropertyInfo<string>("LastModifiedBy",
					Resources.LastModifiedBy, string.Empty,
					  RelationshipTypes.PrivateField)
					{
						FieldName = "ModifiedBy",
						FieldType = typeof(string)
					}
				);
			#endregion

			#region Metadata Lookup
			//used for runtime lookup
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
			private static object sync = new object();
			private static object lLookupSync = new object();
			/// <summary>
			/// Returns all the properties with inside this cache.
			/// </summary>
			/// <param name="propertyName">metadata property to get.</param>
			public static IPropertyInfo GetBy(string propertyName)
			{
				IDictionary<string, IPropertyInfo> lProperties = GetAll();
				// An unknown property name throws KeyNotFoundException instead of returning null.
				return lProperties[propertyName];
			}
			/// <summary>
			/// Returns all the properties with inside this cache.
			/// </summary>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						// The lookup is built once from the registered properties of the shared
						// Local instance. If two properties share a Name, the later one overwrites
						// the earlier.
						DNISGroup.Properties.Local.FieldManager.GetRegisteredProperties().ForEach(delegate(IPropertyInfo aInfo)
						{
							mPropInfoLookup[aInfo.Name] = aInfo;
						});
					}
				}
				// The cache is only filled under lLookupSync. Callers receive the shared
				// dictionary, so changes to it affect every later lookup.
				return mPropInfoLookup;
			}
			#endregion
		}
		#endregion
		#region DNIS Group Methods
		/// <summary>
		/// Adds the business rules for this object.
		/// </summary>
		protected override void AddBusinessRules()
		{
			//DNIS group name rule
			RuleArgs nameRuleArgs = new RuleArgs(Properties.Name.Name, RuleSeverity.Error)
			{
				Description = string.Format(Resources.Invalid_EmptyField,
				   Resources.Name)
			};
			// Name is required with Error severity at priority 1.
			ValidationRules.AddRule(Util.CommonRules.StringRequired, nameRuleArgs, 1);
			//DNIS group reporting rule
			RuleArgs reportingRuleArgs = new RuleArgs(Properties.Reporting.Name, RuleSeverity.Error)
			{
				Description = string.Format(Resources.Invalid_EmptyField,
				   Resources.Reporting)
			};
			// Reporting is required with Error severity at the same priority as Name.
			ValidationRules.AddRule(Util.CommonRules.StringRequired, reportingRuleArgs, 1);
		}
		/// <summary>
		/// Adds to the collection params to do the command execution for this business entity.
		/// </summary>
		/// <remarks>The calling class will handle the Clear of the collection.</remarks>
		/// <param name="aParams">The collection where you must add params.</param>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			// Reporting is added before the redundant params. The calling class clears the
			// collection.
			Entity<DNISGroup>.AddParamTo(aParams, DNISGroup.Properties.Reporting, this.Reporting);
			base.AddRedundantParams(aParams);
		}
		/// <summary>
		/// Loads the properties from the database result obtained from the stored procedure command execution.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			base.LoadFields(aQueryResult);
			// The field is written directly, bypassing the setter, so loading raises no
			// PropertyHasChanged.
			m_reporting = aQueryResult.GetField<string>(Properties.Reporting);
		}
		/// <summary>
		/// Adds the params required to delete an item from the DB by running
		/// the associated stored procedure.
		/// </summary>
		/// <param name="aCommand">The <c>DbCommand</c> object.</param>
		/// <param name="aDeletedItem">The deleted item.</param>
		protected override void SetupDeleteItemCommand(IDbCommand aCommand, DNIS aDeletedItem)
		{
			// Parameter names come from ParentIdField and ChildIdField, giving "@FKDNISGroup" and
			// "@FKDNIS". Renaming either field renames the stored procedure parameter as well.
			mDbWrapper.SetParamValue(aCommand, "@" + ParentIdField, this.ID);
			mDbWrapper.SetParamValue(aCommand, "@" + ChildIdField, aDeletedItem.ID);
		}
		/// <summary>
		/// The additional data to be inserted along with the member.
		/// </summary>
		/// <param name="aCommand">The command object to update.</param>
		/// <param name="aMember">The member.</param>
		protected override void SetupAddedMemberCommand(IDbCommand aCommand, DNIS aMember)
		{
			// Same parameter naming as delete. Both IDs must already be set when the member row is
			// written.
			mDbWrapper.SetParamValue(aCommand, "@" + ParentIdField, this.ID);
			mDbWrapper.SetParamValue(aCommand, "@" + ChildIdField, aMember.ID);
			//ObjectStamping data
			mDbWrapper.SetParamValue<DateTime>(aCommand, Properties.Created, this.Created);
			mDbWrapper.SetParamValue<string>(aCommand, Properties.CreatedBy, this.CreatedBy);
			mDbWrapper.SetParamValue<DateTime>(aCommand, Properties.LastModified, this.LastModified);
			mDbWrapper.SetParamValue<string>(aCommand, Properties.LastModifiedBy, this.LastModifiedBy);
		}
		/// <summary>
		/// This method will set the membership filter for member collection, 
		/// sort it by name and proceed with the Load.
		/// </summary>
		/// <param name="aPageIndex">The page index. -1 removes paging.</param>
		/// <param name="aPageSize">The page size. -1 removes paging.</param>
		public override void LoadMembers(int aPageIndex, int aPageSize)
		{
			// The membership filter (false means members) and the name order must be set before
			// the base load runs the query.
			Members.OrderBy(Properties.Name).Where(this, false);
			base.LoadMembers(aPageIndex, aPageSize);
		}
		/// <summary>
		/// This method will set the membership filter for non-member collection, 
		/// sort it by name and proceed with the Load.
		/// </summary>
		/// <param name="aPageIndex">The page index. -1 removes paging.</param>
		/// <param name="aPageSize">The page size. -1 removes paging.</param>
		public override void LoadNonMembers(int aPageIndex, int aPageSize)
		{
			// True selects the DNIS outside this group. The filter is set before the base load so
			// it is used.
			NonMembers.OrderBy(Properties.Name).Where(this, true);
			base.LoadNonMembers(aPageIndex, aPageSize);
		}

		/// <summary>
		/// This method will perform additional tasks after the default Save was performed.
		/// </summary>
		/// <param name="updatedItem">Reference parameter to return to declaring object if the default Save does not update this item.
		/// </param>
		public override void OnAfterSave(DNISGroup updatedItem)
		{
			//restore criteria.
			this.Members.OrderBy(Properties.Name).Where(this, false);
			// The member criteria are set again before the base after-save step runs.
			base.OnAfterSave(updatedItem);
		}
		/// <summary>
		/// The values that constrain this entity.
		/// </summary>
		/// <returns>The Entity table name and Reporting.</returns>
		protected override string[] ConstraintValues()
		{
			// Exactly two values are returned: the table name and the Reporting label. A change to
			// Reporting changes what the constraint check compares.
			return new string[2] { TableName, this.Reporting };
		}
		/// <summary>
		/// The type where this Entity finds its members.
		/// </summary>
		/// <returns></returns>
		protected override Type GetMemberType()
		{
			// DNISGroupMembers has no members; only the type itself is used here.
			return typeof(DNISGroupMembers);
		}

		#endregion
	}
	/// <summary>
	/// For StoredProcedures only
	/// </summary>
	internal class DNISGroupMembers
	{
	}
	#endregion
	#region --- DNISGroupCollection ---
	/// <summary>
	/// A collection of DNISGroup objects.
	/// </summary>
	[Serializable]
	public class DNISGroupCollection : EntityCollection<DNISGroupCollection, DNISGroup>
	{
		#region Constructors
		/// <summary>
		/// Creates a new collection.
		/// </summary>
		public DNISGroupCollection()
			: base()
		{ }
		private DNISGroupCollection(IDataReader aDataReader)
			: base(aDataReader)
		{ }
		#endregion
		internal static DNISGroupCollection Get(IDataReader aDataReader)
		{
			return new DNISGroupCollection(aDataReader);
		}
		/// <summary>
		/// Used to quick set up and configure one DNISGroup entity within the system.
		/// </summary>
		/// <param name="qsInfo">The Quick Setup info.</param>
		/// <returns>An instance of <c>QuickSetUpResponse</c></returns>
		public static QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
		{
			// The "as" cast yields null when qsInfo is not a QuickSetupInfoDNISGroup, and the
			// command then receives null.
			return DataPortal.Execute(new QuickSetupDnisGroupCommand(qsInfo as QuickSetupInfoDNISGroup)).Result;
		}

		/// <summary>
		/// Get the Collections of the Mandatory CSV fields required.
		/// </summary>
		/// <returns>List containing a subset of properties.</returns>
		public override List<IPropertyInfo> GetMandatoryCSVFields()
		{
			var fields = base.GetMandatoryCSVFields();
			// Reporting is required in CSV import on top of the base mandatory fields.
			fields.Add(DNISGroup.Properties.Reporting);
			return fields;
		}
		#region Overrides
		/// <summary>
		/// Table name of the collection.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return DNISGroup.TableName;
			}
		}

		/// <summary>
		/// Where the DNISGroup objects are associated with site..
		/// </summary>
		/// <returns>DNISGroup Collection filtered.</returns>
		protected override DNISGroupCollection WhereAssociatedToSite()
		{
			// Groups use the standard site clause, unlike DNIS, which go through the media server.
			return Helper.WhereStandardAssociatedToSiteClause<DNISGroupCollection, DNISGroup>(this);
		}

		#endregion
	}
	#endregion
}
