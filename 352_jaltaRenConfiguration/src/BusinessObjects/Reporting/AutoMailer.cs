/*
 * Maps one row of the report-schedule auto-mail device table to an entity that ties a report
 * schedule to a distribution device and its device type. The static constructor names the table,
 * sets the device type and runs Properties.Initialize. The field names registered in Properties
 * are the ones LoadFields reads and AdditionalParams writes for the three foreign keys. The nested
 * Properties class also keeps a lazily built lookup by property name, and AutoMailerCollection
 * loads many entities for the same table from a data reader.
 */
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Lookup;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using Csla;
using Csla.Core;

namespace jaltaRen.Configuration.BusinessObjects.Reporting
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	[Serializable]
	public class AutoMailer : Entity<AutoMailer>
	{

		/// <summary>
		/// Both audit dates start at SqlDateTime.MinValue, the smallest value a SQL Server datetime
		/// column accepts, not at DateTime.MinValue.
		/// </summary>
		private DateTime mLastModified = SqlDateTime.MinValue.Value;
		private DateTime mCreatedOn = SqlDateTime.MinValue.Value;

		private int mDistributionDeviceType;
		/// <summary>
		/// The column name in the attribute matches the FieldName registered for this property in
		/// Properties.
		/// </summary>
		[PropertyMetadata("FKDeviceType")]
		public int DistributionDeviceType
		{
			get
			{
				return mDistributionDeviceType;
			}
			set
			{
				SetPropertyValue(ref mDistributionDeviceType, value, Properties.DistributionDeviceType);
			}
		}

		private Guid mDeviceID;
		[PropertyMetadata("FKDevice")]
		public Guid DeviceID
		{
			get
			{
				return mDeviceID;
			}
			set
			{
				SetPropertyValue(ref mDeviceID, value, Properties.DeviceID);
			}
		}

		private Guid mScheduleID;
		[PropertyMetadata("FKReportSchedule")]
		public Guid ScheduleID
		{
			get
			{
				return mScheduleID;
			}
			set
			{
				SetPropertyValue(ref mScheduleID, value, Properties.ScheduleID);
			}
		}

		/// <summary>
		/// The audit properties and Name carry an empty column name here and in their
		/// registrations, so this table has no column of its own for them.
		/// </summary>
		[PropertyMetadata("")]
		public override DateTime Created
		{
			get { return mCreatedOn; }
			set { SetPropertyValue(ref mCreatedOn, value, Properties.Created); }
		}

		[PropertyMetadata("")]
		public override DateTime LastModified
		{
			get { return mLastModified; }
			set { SetPropertyValue(ref mLastModified, value, Properties.LastModified); }
		}

		private string mCreatedBy;

		[PropertyMetadata("")]
		public override string CreatedBy
		{
			// A null or empty stored name is returned as an empty string, so callers never get
			// null.
			get { return !(string.IsNullOrEmpty(mCreatedBy)) ? mCreatedBy : ""; }
			set { SetPropertyValue(ref mCreatedBy, value, Properties.CreatedBy); }
		}

		private string mLastModifiedBy;

		[PropertyMetadata("")]
		public override string LastModifiedBy
		{
			get { return !(string.IsNullOrEmpty(mLastModifiedBy)) ? mLastModifiedBy : ""; }
			set { SetPropertyValue(ref mLastModifiedBy, value, Properties.LastModifiedBy); }
		}

		[PropertyMetadata("")]
		public override string Name
		{
			get { return base.Name; }
			set { base.Name = value; }
		}
		/// <summary>
		/// Calling Properties.Initialize first runs the nested class's static constructor, so every
		/// property is registered before Initialize copies the Name and ID field names.
		/// </summary>
		static AutoMailer()
		{
			SetTableName("tblReport_Schedules_AutoMailDevices");

			mDeviceType = DeviceTypes.EmailReport;

			Properties.Initialize();
		}


		#region Construction
		private AutoMailer() { }
		#endregion

		#region Imports / Constructor
		internal AutoMailer(Guid id) : base(id) { }

		public AutoMailer(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }
		#endregion

		/// <summary>
		/// Each read builds a new, unsaved entity through the private constructor; no instance is
		/// shared between callers.
		/// </summary>
		public static AutoMailer EmptyReport
		{
			get
			{
				return new AutoMailer();
			}
		}

		/// <summary>
		/// LastModified is registered with an empty FieldName, so IsNullOrEmpty is true and this
		/// returns false as registered.
		/// </summary>
		protected override bool SupportsLastModified()
		{
			return !string.IsNullOrEmpty(Properties.LastModified.FieldName);
		}
		protected override string[] ConstraintValues()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Only the three foreign keys are read from the result; the audit fields and Name keep
		/// their current values.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			mDeviceID = aQueryResult.GetField<Guid>(Properties.DeviceID);
			mScheduleID = aQueryResult.GetField<Guid>(Properties.ScheduleID);
			mDistributionDeviceType = aQueryResult.GetField<int>(Properties.DistributionDeviceType);

		}

		/// <summary>
		/// Adds the same three keys as query parameters, each keyed by its registered property.
		/// </summary>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			AddParamTo(aParams, Properties.ScheduleID, ScheduleID);
			AddParamTo(aParams, Properties.DistributionDeviceType, DistributionDeviceType);
			AddParamTo(aParams, Properties.DeviceID, DeviceID);
		}

		public static class Properties
		{
			#region Instance
			/// <summary>
			/// Lazily created instance whose FieldManager supplies the list of registered
			/// properties that GetAll reads.
			/// </summary>
			static AutoMailer Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
						{
							local = new AutoMailer();
						}
					}
					return local;
				}
			}
			#endregion
			#region Registrations
			static Properties()
			{
				DistributionDeviceType = RegisterProperty(typeof(AutoMailer),
					new PropertyInfo<int>("DistributionDeviceType", "DistributionDeviceType", 0) { FieldName = "FKDeviceType", FieldType = typeof(int) });
				DeviceID = RegisterProperty(typeof(AutoMailer),
					new PropertyInfo<Guid>("DeviceID", "DeviceID", new Guid()) { FieldName = "FKDevice", FieldType = typeof(Guid) });
				ScheduleID = RegisterProperty(typeof(AutoMailer),
					new PropertyInfo<Guid>("ScheduleID", "ScheduleID", new Guid()) { FieldName = "FKReportSchedule", FieldType = typeof(Guid) });

				Created = RegisterProperty(typeof(AutoMailer),
					new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime)) { FieldName = "", FieldType = typeof(DateTime) });
				LastModified = RegisterProperty(typeof(AutoMailer),
					new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime)) { FieldName = "", FieldType = typeof(DateTime) });
				CreatedBy = RegisterProperty(typeof(AutoMailer),
					new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "", FieldType = typeof(string) });
				LastModifiedBy = RegisterProperty(typeof(AutoMailer),
					new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "", FieldType = typeof(string) });

				Name = RegisterProperty(typeof(AutoMailer),
					new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "", FieldType = typeof(string) });
				ID = RegisterProperty(typeof(AutoMailer),
					new PropertyInfo<Guid>("ID", "ID", new Guid()) { FieldName = "Pkey", FieldType = typeof(Guid) });
				SiteRefId = RegisterProperty(typeof(AutoMailer),
					new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, new Guid()) { FieldName = "", FieldType = typeof(Guid) });
			}
			#endregion
			#region Public Accessors
			public static PropertyInfo<int> DistributionDeviceType;
			public static PropertyInfo<Guid> DeviceID;
			public static PropertyInfo<Guid> ScheduleID;

			public static PropertyInfo<DateTime> Created;
			public static PropertyInfo<DateTime> LastModified;
			public static PropertyInfo<string> CreatedBy;
			public static PropertyInfo<string> LastModifiedBy;
			public static PropertyInfo<string> Name;
			public static PropertyInfo<Guid> ID;
			public static PropertyInfo<Guid> SiteRefId;
			public static IPropertyInfo GetBy(string propertyName)
			{
				// The lookup is a Dictionary, so an unknown property name throws
				// KeyNotFoundException.
				return GetAll()[propertyName];
			}
			/// <summary>
			/// The lookup is built on the first call under lLookupSync, mapping each registered
			/// property's Name to its info. Later calls return the same dictionary.
			/// </summary>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
						{
							mPropInfoLookup[aInfo.Name] = aInfo;
						});
					}
				}
				return mPropInfoLookup;
			}
			#endregion
			#region Private Declarations
			static AutoMailer local;
			static IDictionary<string, IPropertyInfo> mPropInfoLookup;
			static object sync = new object(), lLookupSync = new object();
			#endregion

			#region Initialize
			/// <summary>
			/// Points the base entity's Name and ID properties at this table's field names: an
			/// empty name for Name and "Pkey" for ID.
			/// </summary>
			internal static void Initialize()
			{
				Entity<AutoMailer>.Properties.Name.FieldName = Name.FieldName;
				Entity<AutoMailer>.Properties.ID.FieldName = ID.FieldName;
			}
			#endregion
		}
	}

	[Serializable]
	public class AutoMailerCollection : EntityCollection<AutoMailerCollection, AutoMailer>
	{
		/// <summary>
		/// Factory that code in this assembly uses to fill a collection from an open data reader.
		/// </summary>
		internal static AutoMailerCollection Get(IDataReader aDataReader)
		{
			return new AutoMailerCollection(aDataReader);
		}

		public AutoMailerCollection() { }

		AutoMailerCollection(IDataReader aDataReader) : base(aDataReader) { }

		/// <summary>
		/// Returns the table name set in AutoMailer's static constructor, so the collection and the
		/// entity address the same table.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return AutoMailer.TableName;
			}
		}
	}

}
