/*
 * Defines a workflow entity stored in the subroutine table. It also holds a static registry of
 * CSLA property descriptors that map each property to a database column. Instances come from the
 * data portal through New and GetByID. SaveSubroutineHierarchy rebuilds this subroutine's child
 * rows: it deletes the rows whose parent is this ID, then inserts one row per linked subroutine
 * found in the workflow XML. A business rule raises an error when validation is disabled while
 * call flows still reference the subroutine.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;
using Csla;
using Csla.Core;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Common;
using Action = System.Action;
using jaltaRen.Configuration.BusinessObjects.Util;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	[Serializable]
	public class Subroutine : WorkflowEntity<Subroutine>
	{
		/// <summary>
		/// Shared by GetTableName and SubroutineCollection.TableName, so both read the same table.
		/// </summary>
		public static readonly string SubroutineTableName = "tblConfig_VWM_Subroutine";

		public static readonly Guid DefaultManagementSubroutineId = new Guid("C8CF82FD-5827-4B2B-8E2C-88BF36162F70");

		private Subroutine()
		{
		}

		/// <summary>
		/// Runs Properties.Initialize before the type is first used, so base-class queries already
		/// see this table's column names for Name and ID.
		/// </summary>
		static Subroutine()
		{
			Properties.Initialize();
		}

		/// <summary>
		/// Builds a fresh unsaved instance on each read, so callers never share one object.
		/// </summary>
		public static Subroutine EmptySubroutine { get { return new Subroutine(); } }

		internal Subroutine(Guid id) : base(id) { }
		public Subroutine(IQueryResult aResult, bool isChild) : base(aResult, isChild) { }

		#region implemented abstract members of Entity

		/// <summary>
		/// Pairs the table name with Name for the base class's constraint handling.
		/// </summary>
		protected override string [] ConstraintValues()
		{
			return new[] { this.GetTableName(), this.Name };
		}

		protected override String GetTableName()
		{
			return SubroutineTableName;
		}

		#endregion
		/// <summary>
		/// Fetches a new instance by this ID through the data portal; the current object is left
		/// unchanged.
		/// </summary>
		public override Subroutine Reload()
		{
			return DataPortal.Fetch<Subroutine>(new EntityCriteria(ID));
		}
		/// <summary>
		/// Exceptions, including a missing SubroutineId attribute or one that is not a valid Guid,
		/// are logged and not rethrown, so the caller's save goes on.
		/// </summary>
		protected override void SaveSubroutineHierarchy(IDbConnection aConnection, XElement doc)
		{
			try
			{
				// Reset so the link walk below starts its count from zero on each save.
				mRecursiveCount = 0;
				var subroutineLinks = this.GetSubroutineLinks(doc, true, new List<Guid>());
				using (IDbCommand lCommand = aConnection.CreateCommand())
				{
					lCommand.CommandType = CommandType.Text;
					// Clears the existing child rows for this parent first, so the inserts below
					// replace the hierarchy instead of adding duplicate rows on every save.
					lCommand.CommandText = string.Format("delete from tblConfig_VWM_SubroutineHierarchy where FKParent = '{0}' ",ID);
					lCommand.ExecuteNonQuery();
					foreach (var subroutineLink in subroutineLinks)
					{
						string subroutineId = subroutineLink.Attribute("SubroutineId").Value;
						var tempId = new Guid(subroutineId);
						// A link back to this subroutine is skipped, so it is never recorded as
						// its own child.
						if (tempId != ID)
						{
							var subroutine = Subroutine.GetByID(tempId);
							// Only subroutines that load and carry workflow data get a hierarchy
							// row.
							if ((subroutine != null) && (!string.IsNullOrEmpty(subroutine.WorkflowData)))
							{
								lCommand.CommandText = "Insert into tblConfig_VWM_SubroutineHierarchy values(@Id,@SubroutineId,@ParentId,@Created,@CreatedBy,@LastModified,@LastModifiedBy)";
								// The same command object is reused for every insert, so the
								// previous row's parameters must be removed before the new ones
								// are added.
								lCommand.Parameters.Clear();
								// Each row gets a new primary key. The audit columns copy this
								// parent's Created and Modified values, not the child's.
								AddParameter(lCommand, "@Id", Guid.NewGuid().ToString());
								AddParameter(lCommand, "@SubroutineId", subroutineId);
								AddParameter(lCommand, "@ParentId", this.ID.ToString());
								AddParameter(lCommand, "@Created", this.Created.ToStringSQLTimeAgnostic());
								AddParameter(lCommand, "@CreatedBy", this.CreatedBy);
								AddParameter(lCommand, "@LastModified", this.LastModified.ToStringSQLTimeAgnostic());
								AddParameter(lCommand, "@LastModifiedBy", this.LastModifiedBy);
								lCommand.ExecuteNonQuery();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// A null value is stored as an empty string, so, for example, a null CreatedBy is written
		/// as "" rather than left unset.
		/// </summary>
		private static void AddParameter(IDbCommand aCommand, string aName, object aValue)
		{
			IDbDataParameter lParameter = aCommand.CreateParameter();
			lParameter.ParameterName = aName;
			lParameter.Value = aValue ?? string.Empty;
			aCommand.Parameters.Add(lParameter);
		}

		/// <summary>
		/// The rule is placed in the business rule set. The dependency reruns it on
		/// AssociatedCallFlows whenever EnableValidationRule changes.
		/// </summary>
		protected override void AddBusinessRules()
		{
			ValidationRules.AddRule<Subroutine, Csla.Validation.RuleArgs>((Subroutine entity, Csla.Validation.RuleArgs args) => IsSubroutineAssociatedWithCallFlow(entity, args),
				new Csla.Validation.RuleArgs("AssociatedCallFlows", Csla.Validation.RuleSeverity.Error)
				{
					Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.SubroutineValidationNotEnabled
				}, Csla.Core.RuleSet.BusinessSet);

			ValidationRules.AddDependentProperty("AssociatedCallFlows", "EnableValidationRule", true);
		}

		/// <summary>
		/// Hides the base GetByID so callers get a typed Subroutine from the data portal.
		/// </summary>
		public static new Subroutine GetByID(Guid id)
		{
			return DataPortal.Fetch<Subroutine>(new EntityCriteria(id));
		}

        /// <summary>
        /// Generates a new Guid and delegates to the overload below.
        /// </summary>
        public static new Subroutine New()
		{
			return New(Guid.NewGuid());
		}

		/// <summary>
		/// The site is assigned after creation, so a tenanted subroutine comes back already tied to
		/// a site.
		/// </summary>
		public static new Subroutine New(Guid id)
		{
			Subroutine subroutine = DataPortal.Create<Subroutine>(id);
			Entity<Subroutine>.AssignSiteIfTenanting(subroutine);
			return subroutine;
		}

		/// <summary>
		/// Loads the call flow member rows whose SubroutineRefId equals this ID. With
		/// EnableValidationRule false and two members, the result is false and the error shows.
		/// When EnableValidationRule is true, the rule passes whatever the count.
		/// </summary>
		private static bool IsSubroutineAssociatedWithCallFlow(Subroutine entity, Csla.Validation.RuleArgs args)
		{
			var callflows = new CallflowSubroutineMemberCollection().Where<Guid>(CallflowSubroutineMember.Properties.SubroutineRefId, entity.ID).Load();

            return entity.EnableValidationRule || callflows.Count <= 0;
		}

        /// <summary>
        /// Registers Subroutine's property descriptors. A lazily built instance serves only to list
        /// the registered properties for lookup by name.
        /// </summary>
        public static class Properties
		{
			#region Local

			private static Subroutine local;

			static IDictionary<string, IPropertyInfo> mPropInfoLookup;

			static readonly object sync = new object();

			private static Subroutine Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
							local = new Subroutine();
					}
					return local;
				}
			}

			#endregion

            #region Property Registration

            /// <summary>
            /// Copies this class's column names for Name ("Name") and ID ("Pkey") into
            /// Entity&lt;Subroutine&gt;'s shared descriptors.
            /// </summary>
            internal static void Initialize()
            {
                Entity<Subroutine>.Properties.Name.FieldName = Properties.Name.FieldName;
                Entity<Subroutine>.Properties.ID.FieldName  = Properties.ID.FieldName;
            }
			public static readonly PropertyInfo<bool> ExistsOnDisk = RegisterProperty(typeof(Subroutine), new PropertyInfo<bool>("ExistsOnDisk", "ExistsOnDisk") { FieldName = "ExistsOnDisk", FieldType = typeof(bool) });

			public static readonly PropertyInfo<bool> Visible = RegisterProperty(typeof(Subroutine), new PropertyInfo<bool>("Visible", "Visible") { FieldName = "Visible", FieldType = typeof(bool) });

			public static readonly PropertyInfo<bool> EnableValidationRule = RegisterProperty(typeof(Subroutine), new PropertyInfo<bool>("EnableValidationRule", "EnableValidationRule") { FieldName = "EnableValidationRule", FieldType = typeof(bool) });

			/// <summary>
			/// Registered with an empty column name, unlike the mapped descriptors around it.
			/// </summary>
			public static readonly PropertyInfo<bool> InqueueWorkflowNoUpiqPortsWarning = RegisterProperty(typeof(Subroutine), new PropertyInfo<bool>("InqueueWorkflowNoUpiqPortsWarning", Resources.InqueueWorkflowNoUpiqPortsWarning) { FieldName = "", FieldType = typeof(bool) });

			/// <summary>
			/// Exposed as the WorkflowType enum but declared with an int column type.
			/// </summary>
			public static readonly PropertyInfo<WorkflowType> Type = RegisterProperty(typeof(Subroutine), new PropertyInfo<WorkflowType>("Type", "Type") { FieldName = "Type", FieldType = typeof(int) });

			public static readonly PropertyInfo<bool> ReadOnly = RegisterProperty(typeof(Subroutine), new PropertyInfo<bool>("ReadOnly", "ReadOnly") { FieldName = "ReadOnly", FieldType = typeof(bool) });

			public static readonly PropertyInfo<bool> ContinuouslyExecute = RegisterProperty(typeof(Subroutine), new PropertyInfo<bool>("ContinuouslyExecute", "ContinuouslyExecute") { FieldName = "ContinuouslyExecute", FieldType = typeof(bool) });

			public static readonly PropertyInfo<int> SimultaneousCalls = RegisterProperty(typeof(Subroutine), new PropertyInfo<int>("SimultaneousCalls", "SimultaneousCalls") { FieldName = "SimultaneousCalls", FieldType = typeof(int) });
			public static readonly PropertyInfo<string> LatestFilename = RegisterProperty(typeof(Subroutine), new PropertyInfo<string>("LatestFilename", "LatestFilename", String.Empty) { FieldName = "LatestFilename", FieldType = typeof(string) });

			/// <summary>
			/// Also has an empty column name. SaveSubroutineHierarchy reads WorkflowData to decide
			/// which links get rows.
			/// </summary>
			public static readonly PropertyInfo<string> WorkflowData = RegisterProperty(typeof(Subroutine), new PropertyInfo<string>("WorkflowData", "", String.Empty) { FieldName = "", FieldType = typeof(string) });

			public static readonly PropertyInfo<Guid> SiteRefId = RegisterProperty(typeof(Subroutine), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId) { FieldName = "FKSite", FieldType = typeof(Guid) });

			
			/// <summary>
			/// The key property maps to the Pkey column.
			/// </summary>
			public static readonly PropertyInfo<Guid> ID = RegisterProperty(typeof(Subroutine), new PropertyInfo<Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(Guid) });

			public static readonly PropertyInfo<string> Name = RegisterProperty(typeof(Subroutine), new PropertyInfo<string>("Name", Resources.Name, String.Empty) { FieldName = "Name", FieldType = typeof(string) });

			public static readonly PropertyInfo<DateTime> Created = RegisterProperty(typeof(Subroutine), new PropertyInfo<DateTime>("Created", Resources.Created) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

			public static readonly PropertyInfo<DateTime> LastModified = RegisterProperty(typeof(Subroutine), new PropertyInfo<DateTime>("LastModified", Resources.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

			public static readonly PropertyInfo<String> CreatedBy = RegisterProperty(typeof(Subroutine), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, String.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });

			public static readonly PropertyInfo<String> LastModifiedBy = RegisterProperty(typeof(Subroutine), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, String.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });

			#endregion

			#region Property Lookup

			static readonly object lLookupSync = new object();
			/// <summary>
			/// The dictionary indexer throws KeyNotFoundException when the name is not registered.
			/// </summary>
			public static IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}
			/// <summary>
			/// Builds the name-to-descriptor map once under a lock and returns the same dictionary
			/// to every caller. If two descriptors share a name, the last one wins.
			/// </summary>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
					}
				}
				return mPropInfoLookup;
			}
			#endregion
           
		}

	}
}
