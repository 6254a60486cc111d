/*
 * Defines a named, reportable group of phone numbers and the mapping used to load it, save it and
 * link it to its members. The static constructor sets the table name and copies the Name and ID
 * column names into the base entity metadata. Member links live in a separate table keyed by group
 * id and phone number id, written through the add and delete command hooks. The nested Properties
 * class registers each property with its column name and offers a lazily built name-to-metadata
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Transactions;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

using Csla;
using Csla.Core;
using Csla.Validation;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
	[Serializable]
	public class PhoneNumberGroup : EntityMembership<PhoneNumberGroup, PhoneNumber, PhoneNumberCollection>
	{

		#region Static members

		/// <summary>
		/// Calling Initialize here touches Properties, so its field registrations run and the base
		/// Entity&lt;PhoneNumberGroup&gt; column names are copied before an instance is built. For
		/// example, ID maps to Pkey.
		/// </summary>
		static PhoneNumberGroup()
		{
			SetTableName("tblConfig_CA_PhoneNumberGroup");
			Properties.Initialize();
		}

		/// <summary>
		/// Parameterless instance reached through Properties.Local to read the registered property
		/// list.
		/// </summary>
		private PhoneNumberGroup() { }

		#endregion

		#region Constructor
		internal PhoneNumberGroup(Guid id) : base(id) { }

		/// <summary>
		/// Backing field for Reporting. LoadFields writes it directly, while the public setter goes
		/// through SetPropertyValue.
		/// </summary>
		private string m_reporting;

		#region Member Fields

		/// <summary>
		/// Link table returned by MembersTableName. Its rows are written with the
		/// FKPhoneNumberGroup and FKPhoneNumber parameters set in the command hooks below.
		/// </summary>
		internal const string cMembersTableName = "tblConfig_CA_PhoneNumberGroupMembers";

		#endregion

		public PhoneNumberGroup(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

		#endregion

		#region Properties

		[PropertyMetadata("Reporting")]
		public string Reporting
		{
			get { return m_reporting; }
			set { SetPropertyValue(ref m_reporting, value, Properties.Reporting); }
		}

		/// <summary>
		/// The empty metadata here matches the empty FieldName registered for SiteRefId in
		/// Properties.
		/// </summary>
		[PropertyMetadata("")]
		public override Guid SiteRefId 
		{
			get { return base.SiteRefId; }
			set { base.SiteRefId = value; }
		}

		#endregion

		#region Method

		/// <summary>
		/// Before paging, narrows Members to phone numbers that have a non-empty ContactName and
		/// belong to this group; false selects members.
		/// </summary>
		public override void LoadMembers(int aPageIndex, int aPageSize)
		{
			Members.WhereIsNotNullOrEmpty(PhoneNumber.Properties.ContactName).Where(this, false);
			base.LoadMembers(aPageIndex, aPageSize);
		}

		/// <summary>
		/// Same contact filter as LoadMembers, but true selects numbers outside this group.
		/// </summary>
		public override void LoadNonMembers(int aPageIndex, int aPageSize)
		{
			NonMembers.WhereIsNotNullOrEmpty(PhoneNumber.Properties.ContactName).Where(this, true);
			base.LoadNonMembers(aPageIndex, aPageSize);
		}

		/// <summary>
		/// Reapplies the member criteria, ordered by Name, before the base after-save handling
		/// runs.
		/// </summary>
		public override void OnAfterSave(PhoneNumberGroup updatedItem)
		{
			Members.OrderBy(Properties.Name).WhereIsNotNullOrEmpty(PhoneNumber.Properties.ContactName).Where(this, false);
			base.OnAfterSave(updatedItem);
		}

		#endregion

		#region EntityMembership members

		protected override string MembersTableName
		{
			get
			{
				return cMembersTableName;
			}
		}

		protected override string ChildIdField
		{
			get { return "FKPhoneNumber"; }
		}

		protected override string ParentIdField
		{
			get { return "FKPhoneNumberGroup"; }
		}

		/// <summary>
		/// Add Required Validation Rule for 'Name' property
		/// </summary>
		protected override void AddBusinessRules()
		{
			// Both rules use Error severity and priority 1, so an empty Name or Reporting makes
			// the object invalid. Each message formats the shared empty-field text with that
			// field's display name.
			base.ValidationRules.AddRule(
				Util.CommonRules.StringRequired,
				new RuleArgs("Name", RuleSeverity.Error)
				{
					Description = string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name)
				}, 1);
			base.ValidationRules.AddRule(
				Util.CommonRules.StringRequired,
				new RuleArgs("Reporting", RuleSeverity.Error)
				{
					Description = string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.Reporting)
				}, 1);
		}

		/// <summary>
		/// Supplies Reporting as an extra save parameter alongside the ones the base class handles.
		/// </summary>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			AddParamTo(aParams, Properties.Reporting, Reporting);
		}

		/// <summary>
		/// Base fields load first. Reporting is then read from the same result straight into the
		/// field, bypassing SetPropertyValue.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			base.LoadFields(aQueryResult);
			m_reporting = aQueryResult.GetField<string>(Properties.Reporting);
		}

		protected override UniqueConstraintException GenerateUniquenessException()
		{
			return new UniqueConstraintException(Name);
		}

		protected override void SetupDeleteItemCommand(IDbCommand aCommand, PhoneNumber aDeletedItem)
		{
			mDbWrapper.SetParamValue(aCommand, "@" + ParentIdField, ID);
			mDbWrapper.SetParamValue(aCommand, "@" + ChildIdField, aDeletedItem.CityCodeRefId);
		}

		/// <summary>
		/// Audit values come from the group, not from the member. A null CreatedBy becomes an empty
		/// string, while LastModifiedBy is passed as is.
		/// </summary>
		protected override void SetupAddedMemberCommand(IDbCommand aCommand, PhoneNumber aMember)
		{
			mDbWrapper.SetParamValue(aCommand, "@" + ParentIdField, ID);
			mDbWrapper.SetParamValue(aCommand, "@" + ChildIdField, aMember.CityCodeRefId);
			mDbWrapper.SetParamValue(aCommand, Properties.CreatedBy, (CreatedBy ?? string.Empty));
			mDbWrapper.SetParamValue(aCommand, Properties.Created, Created);
			mDbWrapper.SetParamValue(aCommand, Properties.LastModified, LastModified);
			mDbWrapper.SetParamValue(aCommand, Properties.LastModifiedBy, LastModifiedBy);
		}

		/// <summary>
		/// Supplies no constraint values.
		/// </summary>
		protected override string[] ConstraintValues()
		{
			return new string[0];
		}

		/// <summary>
		/// Returns the empty PhoneNumberGroupMembers type declared at the end of this file.
		/// </summary>
		protected override Type GetMemberType() { return typeof(PhoneNumberGroupMembers); }
		#endregion

		#region Properties

		/// <summary>
		/// The static field initializers below run when this class is first touched, which the
		/// outer static constructor causes through Initialize.
		/// </summary>
		public static class Properties
		{
			#region Private Functions 

			/// <summary>
			/// Lazily creates a PhoneNumberGroup whose FieldManager lists the registered properties
			/// for GetAll.
			/// </summary>
			private static PhoneNumberGroup Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
						{
							local = new PhoneNumberGroup();
						}
					}
					return local;
				}
			}

			#endregion

			#region Internal Functions

			internal static void Initialize()
			{
				Entity<PhoneNumberGroup>.Properties.Name.FieldName = Name.FieldName;
				Entity<PhoneNumberGroup>.Properties.ID.FieldName = ID.FieldName;
			}

			#endregion

			#region Local Variables

			private static PhoneNumberGroup local;
			/// <summary>
			/// Name-to-metadata cache filled once by GetAll and guarded by lLookupSync; sync is the
			/// lock used by Local.
			/// </summary>
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
			private static object sync = new object();
			private static object lLookupSync = new object();

			#endregion

			#region Public Functions

			/// <summary>
			/// Uses the Dictionary indexer, so an unknown property name throws
			/// KeyNotFoundException.
			/// </summary>
			public static IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}

			/// <summary>
			/// Builds the cache on the first call while holding lLookupSync. Later calls return the
			/// same dictionary, keyed by property name such as Reporting.
			/// </summary>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						Local.FieldManager.GetRegisteredProperties().ForEach((aInfo) => mPropInfoLookup[aInfo.Name] = aInfo);
					}
				}
				return mPropInfoLookup;
			}

			#endregion

			#region Property Definitions
			/// <summary>
			/// Each FieldName is the column the property is read from and written to; for example,
			/// ID uses Pkey and LastModified uses ModifiedOn. The string properties default to an
			/// empty string.
			/// </summary>
			public static PropertyInfo<string> Reporting
				= RegisterProperty<string>(typeof(PhoneNumberGroup),
					new PropertyInfo<string>("Reporting", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Reporting, string.Empty)
					{
						FieldName = "Reporting",
						FieldType = typeof(string)
					});
			public static PropertyInfo<Guid> SiteRefId
				= RegisterProperty<Guid>(typeof(PhoneNumberGroup),
					new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId)
					{
						FieldName = "",
						FieldType = typeof(Guid)
					});
			public static PropertyInfo<Guid> ID
				= RegisterProperty<Guid>(typeof(PhoneNumberGroup),
					new PropertyInfo<Guid>("ID", "ID")
					{
						FieldName = "Pkey",
						FieldType = typeof(Guid)
					});
			public static PropertyInfo<string> Name
				= RegisterProperty<string>(typeof(PhoneNumberGroup),
					new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty)
					{
						FieldName = "Name",
						FieldType = typeof(string)
					});
			public static PropertyInfo<DateTime> Created
				= RegisterProperty<DateTime>(typeof(PhoneNumberGroup),
					new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created)
					{
						FieldName = "CreatedOn",
						FieldType = typeof(DateTime)
					});
			public static PropertyInfo<DateTime> LastModified
				= RegisterProperty<DateTime>(typeof(PhoneNumberGroup),
					new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified)
					{
						FieldName = "ModifiedOn",
						FieldType = typeof(DateTime)
					});
			public static PropertyInfo<string> CreatedBy
				= RegisterProperty<string>(typeof(PhoneNumberGroup),
					new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty)
					{
						FieldName = "CreatedBy",
						FieldType = typeof(string)
					});
			public static PropertyInfo<string> LastModifiedBy
				= RegisterProperty<string>(typeof(PhoneNumberGroup),
					new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty)
					{
						FieldName = "ModifiedBy",
						FieldType = typeof(string)
					});
			#endregion
		}

		#endregion
	}

	/// <summary>
	/// Empty type whose only shown use is as the value returned by GetMemberType.
	/// </summary>
	internal class PhoneNumberGroupMembers
	{
	}
}
