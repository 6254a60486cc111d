/*
 * Defines three persisted entities and their collections: a config item that links an alarm ID to
 * one device by a numeric type and a Guid, a lookup row for device types, and a lookup row for
 * alarm fields by device type. Each entity's static constructor sets its table name and then calls
 * its nested Properties.Initialize. That call first runs the Properties static constructor, which
 * registers a PropertyInfo for each property with its column in FieldName, and then copies the
 * Name and ID column names onto the base Entity descriptors. Rows are read into the fields by
 * LoadFields, and each Properties class lazily builds a name-to-descriptor dictionary from a
 * cached instance. GetDeviceName turns a comma-separated list of config item IDs into a
 * comma-separated list of device names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Csla;
using Csla.Core;
using Csla.Silverlight;
using Csla.Validation;

using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.UserAlarm
{
	#region Alarm Config Item
	/// <summary>
	/// Links an alarm (FKAlarmID) to one device given by DeviceType and DeviceID; the type decides
	/// which lookup GetDeviceName uses to resolve the Guid.
	/// </summary>
	[Serializable]
	public class AlarmConfigItem : Entity<AlarmConfigItem>
	{
		#region Constructor
		/// <summary>
		/// Initialize must run after the Properties static constructor has registered Name and ID;
		/// calling it here guarantees that, because the first access to Properties runs its static
		/// constructor before the method body.
		/// </summary>
		static AlarmConfigItem()
		{
			SetTableName("tblConfig_AlarmConfigItems");
			Properties.Initialize();
		}

      	/// <summary>
      	/// A new, unsaved instance is built on every read, so callers never share one; its Guids
      	/// are empty and DeviceType is 0, which the rules in AddBusinessRules reject until they are
      	/// set.
      	/// </summary>
      	public static AlarmConfigItem EmptyAlarmConfigItem
		{
			get { return new AlarmConfigItem(); }
		}
		#endregion Constructor

		#region Fields

		/// <summary>
		/// Backing fields start at Guid.Empty and 0; LoadFields writes them directly, while the
		/// public setters go through SetPropertyValue with the matching descriptor.
		/// </summary>
		private Guid mFKAlarmID = Guid.Empty;
		/// <summary>
		/// Kept as a plain int; GetDeviceName casts it to AlarmDeviceType, and a value that matches
		/// none of its handled cases yields no name.
		/// </summary>
		private int mAlarmDeviceType;
		private Guid mAlarmDeviceID = Guid.Empty;

    	#endregion Fields

		#region Business Methods
		/// <summary>
		/// Used by EmptyAlarmConfigItem and by Properties.Local to get an instance that is not tied
		/// to a row.
		/// </summary>
		public AlarmConfigItem() 
        {}

		/// <summary>
		/// Row constructor: the query result and the child flag go straight to the base Entity.
		/// </summary>
		public AlarmConfigItem(IQueryResult aResult, bool aIsChild):base(aResult, aIsChild)
        {}

		[PropertyMetadata("FKAlarmID")]
		public Guid FKAlarmID
		{
			get { return mFKAlarmID; }

			set { SetPropertyValue<Guid>(ref mFKAlarmID, value, Properties.FKAlarmID); }
		}

		[PropertyMetadata("DeviceType")]
		public int DeviceType
		{
			get { return mAlarmDeviceType; }

			set { SetPropertyValue<int>(ref mAlarmDeviceType, value, Properties.DeviceType); }
		}

		[PropertyMetadata("DeviceID")]
		public Guid DeviceID
		{
			get { return mAlarmDeviceID; }

			set { SetPropertyValue<Guid>(ref mAlarmDeviceID, value, Properties.DeviceID); }
		}

		[PropertyMetadata("")]
		public override string Name
		{
			// Only forwards to the base Name; the base Name descriptor gets its column from the
			// empty FieldName registered here, through Initialize.
			get { return base.Name; }
			set { base.Name = value; }
		}

		/// <summary>
		/// Resolves each ID to a config item, then that item's device to a name. Example:
		/// "g1,x,g2", where g1 is an Employee item whose employee is named "Desk A", x is not a
		/// Guid, and g2 is a Queue item whose queue is named "Sales", builds "Desk A,Sales," and
		/// returns "Desk A,Sales". Names keep input order, and a repeated ID gives a repeated name.
		/// </summary>
		public static string GetDeviceName(string configItems)
		{
			string lDeviceNamesText = "";

			// Null or empty input returns "" without any lookup.
			if (string.IsNullOrEmpty(configItems)) 
                { return lDeviceNamesText; }

			// Entries that Guid.TryParse rejects, including the empty ones produced by ",,", are
			// skipped without error.
			foreach (string lID in configItems.Split(',').ToList())
			{
				Guid lLocalID = Guid.Empty;

				if (Guid.TryParse(lID, out lLocalID))
				{
					// Each ID takes one GetByID for the item and at most one more for its device,
					// so n IDs cost up to 2n lookups.
					AlarmConfigItem lConfig = GetByID(lLocalID);

					if (lConfig != null)
					{
						// Casting an int to an enum never throws; a value outside the handled
						// cases falls to default and adds nothing.
						AlarmDeviceType lType = (AlarmDeviceType)lConfig.DeviceType;

						Guid lDeviceGuid = lConfig.DeviceID;

						switch (lType)
						{
							case AlarmDeviceType.Employee:
								Employee lEmployee = Employee.GetByID(lDeviceGuid);
								// Inside a switch within a foreach, continue moves on to the next
								// ID, so a missing employee leaves no entry and no stray comma.
								if (lEmployee == null)
								{ continue; } 
								                      
								lDeviceNamesText += lEmployee.Name + ",";

								break;

							case AlarmDeviceType.Queue:

								QueueBase lCSQ = QueueBase.GetByID(lDeviceGuid);

								if (lCSQ == null)
								{ continue; }

								lDeviceNamesText += lCSQ.Name + ",";

								break;
							case AlarmDeviceType.QueueGroup:

								// Uses an if where the other cases use continue; the result is the
								// same, since a missing group adds nothing.
								QueueGroup lQueueGroup = QueueGroup.GetByID(lDeviceGuid);

								if (lQueueGroup != null)
								{ lDeviceNamesText += lQueueGroup.Name + ","; }

								break;
							default:
								break;
						}
					}
				}

			}

			// Every appended name ends with a comma, so cutting the last character removes exactly
			// the trailing separator; the guard stops Substring from getting a length of -1 when
			// nothing was found.
			if (!string.IsNullOrEmpty(lDeviceNamesText)) 
            { lDeviceNamesText = lDeviceNamesText.Substring(0, lDeviceNamesText.Length - 1); }

			return lDeviceNamesText;
		}
		#endregion Business Methods

		#region Static Methods
		#endregion Static Methods

		#region Friend Methods

		#region Overrides
		/// <summary>
		/// Returns an empty array, so this entity supplies no constraint values to the base class.
		/// </summary>
		protected override string[] ConstraintValues()
		{
			return new string[] { };
		}

		/// <summary>
		/// Copies the three columns straight into the backing fields without going through the
		/// setters; each column comes from the FieldName registered for the descriptor in
		/// Properties.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult) 
		{
			if (aQueryResult == null) 
			{ throw new ArgumentNullException("queryResult"); } 
			
			mFKAlarmID = aQueryResult.GetField<Guid>(Properties.FKAlarmID);
			mAlarmDeviceType = aQueryResult.GetField<int>(Properties.DeviceType);
			mAlarmDeviceID = aQueryResult.GetField<Guid>(Properties.DeviceID);
		}

		/// <summary>
		/// Sends the three item-specific values under their descriptors; LoadFields reads back the
		/// same three, so a new column has to be added in both places.
		/// </summary>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			AddParamTo(aParams, Properties.FKAlarmID, FKAlarmID);
			AddParamTo(aParams, Properties.DeviceType, DeviceType);
			AddParamTo(aParams, Properties.DeviceID, DeviceID);
		}

		/// <summary>
		/// The last argument of each AddRule is the CSLA rule priority, giving the order 1, 2, 3.
		/// The integer rule's arguments set a minimum of 1 for DeviceType, so the default 0 fails.
		/// The two Guid rules are attached to FKAlarmID and DeviceID.
		/// </summary>
		protected override void AddBusinessRules()
		{
			ValidationRules.AddRule(jaltaRen.Configuration.BusinessObjects.Util.CommonRules.EmptyGuidValdation,
				new RuleArgs(Properties.FKAlarmID) { Description = "unknown_alarm_id" }, 1);

			ValidationRules.AddRule(jaltaRen.Configuration.BusinessObjects.Util.CommonRules.EmptyGuidValdation,
				new RuleArgs(Properties.DeviceID) { Description = "empty_alarm_device_id" }, 2);

			ValidationRules.AddRule(jaltaRen.Configuration.BusinessObjects.Util.CommonRules.IntegerMinValue, new Csla.Validation.CommonRules.IntegerMinValueRuleArgs(Properties.DeviceType.Name, 1) { Description = "empty_alarm_device_type" }, 3);
		}

		protected override bool VerifyOverwriteForEntity { get { return false; } }
		#endregion Overrides

		#endregion Friend Methods

		#region Properties
		/// <summary>
		/// Holds the static descriptors, one per property, with each column name in FieldName; the
		/// entity's static constructor forces them to register by calling Initialize.
		/// </summary>
		public static class Properties
		{
			#region Constructor
			static Properties()
			{
				FKAlarmID = RegisterProperty<Guid>(typeof(AlarmConfigItem),
												new PropertyInfo<Guid>("FKAlarmID", "FKAlarmID", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKAlarmID", FieldType = typeof(Guid) });

				DeviceType = RegisterProperty<int>(typeof(AlarmConfigItem),
												new PropertyInfo<int>("DeviceType", "DeviceType", 0, RelationshipTypes.PrivateField) { FieldName = "DeviceType", FieldType = typeof(int) });

				DeviceID = RegisterProperty<Guid>(typeof(AlarmConfigItem),
												new PropertyInfo<Guid>("DeviceID", "DeviceID", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "DeviceID", FieldType = typeof(Guid) });

				// Name is registered with an empty column name, while ID maps to "Pkey";
				// Initialize pushes both of these values onto the base Entity descriptors.
				Name = RegisterProperty<string>(typeof(AlarmConfigItem), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(string) });
				ID = RegisterProperty<Guid>(typeof(AlarmConfigItem),
												new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(Guid) });

				Created = RegisterProperty<DateTime>(typeof(AlarmConfigItem),
													new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

				LastModified = RegisterProperty<DateTime>(typeof(AlarmConfigItem),
														new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

				CreatedBy = RegisterProperty<string>(typeof(AlarmConfigItem),
													new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(string) });

				LastModifiedBy = RegisterProperty<string>(typeof(AlarmConfigItem),
														new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });

				// Like Name, SiteRefId has an empty FieldName.
				SiteRefId = RegisterProperty<Guid>(typeof(AlarmConfigItem),
													new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Guid) });
			}

			#endregion Constructor

			#region Local Property
			/// <summary>
			/// Cached instance whose FieldManager supplies the registered properties to GetAll; a
			/// new one is made whenever the field is null, and the lock covers only the assignment.
			/// </summary>
			private static AlarmConfigItem Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
						{
							local = new AlarmConfigItem();
						}
					}

					return local;
				}
			}
			private static AlarmConfigItem local;
			#endregion Local Property

			#region Fields
			public static PropertyInfo<Guid> FKAlarmID;
			public static PropertyInfo<int> DeviceType;
			public static PropertyInfo<Guid> DeviceID;
			public static PropertyInfo<string> Name;
			public static PropertyInfo<Guid> ID;
			public static PropertyInfo<DateTime> Created;
			public static PropertyInfo<DateTime> LastModified;
			public static PropertyInfo<string> CreatedBy;
			public static PropertyInfo<string> LastModifiedBy;
			public static PropertyInfo<Guid> SiteRefId;

			/// <summary>
			/// Null until the first GetAll fills it; after that the same dictionary is returned
			/// every time.
			/// </summary>
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;

			/// <summary>
			/// Runs from the entity's static constructor after this class's static constructor, so
			/// Name.FieldName and ID.FieldName already hold the values registered above.
			/// </summary>
			internal static void Initialize()
			{
				Entity<AlarmConfigItem>.Properties.Name.FieldName = Name.FieldName;
				Entity<AlarmConfigItem>.Properties.ID.FieldName = ID.FieldName;
			}

			#region Property Info Lookup
			private static readonly object sync = new object();
			private static readonly object lLookupSync = new object();

			/// <summary>
			/// Uses the dictionary indexer, so a name that was never registered throws
			/// KeyNotFoundException rather than returning null.
			/// </summary>
			public static IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}

			/// <summary>
			/// Only one thread fills the dictionary, under lLookupSync; the keys are property
			/// names, and a later descriptor with the same name replaces an earlier one. Callers
			/// get the shared dictionary itself, so any change they make shows up in every later
			/// GetAll and GetBy.
			/// </summary>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						Local.FieldManager.GetRegisteredProperties().ForEach(delegate(IPropertyInfo aInfo)
						{
							mPropInfoLookup[aInfo.Name] = aInfo;
						});
					}
				}

				return mPropInfoLookup;
			}
			#endregion Property Info Lookup
			#endregion Fields
		}
		#endregion Properties
	}
	#endregion Alarm Config Item

	#region Alarm Config Item Collection

	/// <summary>
	/// Collection of AlarmConfigItem; its only addition is the table name.
	/// </summary>
	[Serializable]
	public class AlarmConfigItemCollection : EntityCollection<AlarmConfigItemCollection, AlarmConfigItem>
	{
		#region Constructor
		public AlarmConfigItemCollection()
		{ }
		#endregion Constructor

		#region Properties
		protected override string TableName
		{
			// Takes the name from the Entity<AlarmConfigItem> base so the table string is kept in
			// one place.
			get { return Entity<AlarmConfigItem>.TableName; }
		}
		#endregion Properties
	}

	#endregion Alarm Config Item Collection

	#region Alarm Device
	/// <summary>
	/// Row of the device type lookup; its key is the integer DeviceTypeID, which maps to "Pkey",
	/// and not a Guid.
	/// </summary>
	[Serializable]
	public class AlarmDevice : Entity<AlarmDevice>
	{
		#region Constructor
		static AlarmDevice()
        {
			SetTableName("tblLookup_AlarmDeviceType");
			Properties.Initialize();
		}

		/// <summary>
		/// Private, so only the Properties.Local cache can create an instance that is not loaded
		/// from a row.
		/// </summary>
		private AlarmDevice()  
		{
			
		}

		/// <summary>
		/// The ID descriptor has no column, so each loaded row gets a new random Guid here; loading
		/// the same row twice gives two different IDs.
		/// </summary>
		public AlarmDevice(IQueryResult aResult, bool aIsChild):base(aResult, aIsChild)
		{
			mID = Guid.NewGuid();
		}
		#endregion Constructor

		#region Fields
		private int mDeviceTypeID;
		private Guid mID;
		#endregion Fields

		#region Business Methods
		[PropertyMetadata("DeviceTypeID")]
		public int DeviceTypeID
		{
			get { return mDeviceTypeID; }

			set { SetPropertyValue<int>(ref mDeviceTypeID, value, Properties.DeviceTypeID); }
		}

		/// <summary>
		/// Has no setter and returns only the Guid made in the row constructor.
		/// </summary>
		[PropertyMetadata("")]
		public override Guid ID
		{
			get { return mID; }
		}
		#endregion Business Methods

		#region Friend methods

		#region Overrides
		protected override string[] ConstraintValues()
		{

			return new string[] { };
		}

		/// <summary>
		/// Only DeviceTypeID is read here.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			mDeviceTypeID = aQueryResult.GetField<int>(Properties.DeviceTypeID);
		}

		/// <summary>
		/// Adds nothing, so only the parameters the base class adds are sent.
		/// </summary>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
        }
		#endregion Overrides

		#endregion Friend methods

		#region Properties
		public static class Properties
		{

			#region Constructor
			static Properties()
			{
				DeviceTypeID = RegisterProperty<int>(typeof(AlarmDevice),
												new PropertyInfo<int>("DeviceTypeID", "DeviceTypeID", 0, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(int) });
				// An empty column name and an empty display name; this matches the row
				// constructor, which generates the ID.
				ID = RegisterProperty<Guid>(typeof(AlarmDevice),
												new PropertyInfo<Guid>("ID", "", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Guid) });
				// Unlike AlarmConfigItem and AlarmField, Name here maps to a real "Name" column,
				// which Initialize copies to the base descriptor.
				Name = RegisterProperty<string>(typeof(AlarmDevice), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(string) });

				Created = RegisterProperty<DateTime>(typeof(AlarmDevice),
													new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

				LastModified = RegisterProperty<DateTime>(typeof(AlarmDevice),
														new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

				CreatedBy = RegisterProperty<string>(typeof(AlarmDevice),
													new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(string) });

				LastModifiedBy = RegisterProperty<string>(typeof(AlarmDevice),
														new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });

				SiteRefId = RegisterProperty<Guid>(typeof(AlarmDevice),
													new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Guid) });
			}

			#endregion Constructor

			#region Local Property
			/// <summary>
			/// Same caching as AlarmConfigItem's Local, built from the private constructor.
			/// </summary>
			private static AlarmDevice Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
						{
							local = new AlarmDevice();
						}
					}

					return local;
				}
			}
			private static AlarmDevice local;

			#endregion Local Property

			#region Fields

			public static PropertyInfo<int> DeviceTypeID;
			public static PropertyInfo<Guid> ID;
			public static PropertyInfo<string> Name;
			public static PropertyInfo<DateTime> Created;
			public static PropertyInfo<DateTime> LastModified;
			public static PropertyInfo<string> CreatedBy;
			public static PropertyInfo<string> LastModifiedBy;
			public static PropertyInfo<Guid> SiteRefId;

			private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;

			internal static void Initialize()
			{
				Entity<AlarmDevice>.Properties.Name.FieldName = Name.FieldName;
				Entity<AlarmDevice>.Properties.ID.FieldName = ID.FieldName;
			}

			#region Property Info Lookup
			private static readonly object sync = new object();
			private static readonly object lLookupSync = new object();

			public static IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}

			/// <summary>
			/// Built once from Local's registered properties, keyed by property name; see
			/// AlarmConfigItem.Properties.GetAll for the locking and sharing rules.
			/// </summary>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						Local.FieldManager.GetRegisteredProperties().ForEach(delegate(IPropertyInfo aInfo)
						{
							mPropInfoLookup[aInfo.Name] = aInfo;
						});
					}
				}

				return mPropInfoLookup;
			}
			#endregion Property Info Lookup
			#endregion Fields
		}
		#endregion Properties
	}
	#endregion Alarm Device

	#region Alarm Device Collection

	[Serializable]
	public class AlarmDeviceCollection : EntityCollection<AlarmDeviceCollection, AlarmDevice>
	{
		#region Constructor
		public AlarmDeviceCollection()
		{ }
		#endregion Constructor

		#region Properties
		protected override string TableName
		{
			// Takes the name from the Entity<AlarmDevice> base so the collection and its items
			// name the table in one place.
			get { return Entity<AlarmDevice>.TableName; }
		}
		#endregion Properties
	}

	#endregion Alarm Device Collection
	
	#region Alarm Field
	/// <summary>
	/// Row of the lookup that pairs a field name with a device type (FKDeviceType) and a boolean
	/// flag; its key is the integer AlarmFieldID.
	/// </summary>
	[Serializable]
	public class AlarmField : Entity<AlarmField>
	{
		#region Constructor
		static AlarmField()
        {
			SetTableName("tblLookup_AlarmFieldsByDeviceType");
			Properties.Initialize();
		}

		/// <summary>
		/// Private, so only Properties.Local creates an instance that is not loaded from a row.
		/// </summary>
		private AlarmField()  
		{
			
		}

		/// <summary>
		/// As in AlarmDevice, ID has no column and is a new random Guid for each loaded row.
		/// </summary>
		public AlarmField(IQueryResult aResult, bool aIsChild):base(aResult, aIsChild)
		{
			mID = Guid.NewGuid();
		}
		#endregion Constructor

		#region Fields
		private int mAlarmFieldID;
		private int mFKDeviceType;
		private string mFieldName;
		private Guid mID;
		private bool mAppliesToInteractionPerAlarm;
		#endregion Fields

		#region Business Methods

		/// <summary>
		/// This attribute also names the "Pkey" column, matching the FieldName of the registered
		/// AlarmFieldID descriptor.
		/// </summary>
		[PropertyMetadata("AlarmFieldID", FieldName = "Pkey")]
		public int AlarmFieldID
		{
			get { return mAlarmFieldID; }

			set { SetPropertyValue<int>(ref mAlarmFieldID, value, Properties.AlarmFieldID); }
		}

		[PropertyMetadata("FKDeviceType")]
		public int FKDeviceType
		{
			get { return mFKDeviceType; }

			set { SetPropertyValue<int>(ref mFKDeviceType, value, Properties.FKDeviceType); }
		}

		[PropertyMetadata("FieldName")]
		public string FieldName
		{
			get { return mFieldName; }

			set { SetPropertyValue<string>(ref mFieldName, value, Properties.FieldName); }
		}


		[PropertyMetadata("AppliesToInteractionPerAlarm")]
		public bool AppliesToInteractionPerAlarm
		{
			get { return mAppliesToInteractionPerAlarm; }

			// Defaults to false until LoadFields or this setter gives it a value.
			set { SetPropertyValue<bool>(ref mAppliesToInteractionPerAlarm,
										 value,
										 Properties.AppliesToInteractionPerAlarm); }
		}

		[PropertyMetadata("")]
		public override Guid ID
		{
			get { return mID; }
		}

		/// <summary>
		/// Forwards to the base; the Name descriptor has no column, and LoadFields does not set it.
		/// </summary>
		[PropertyMetadata("")]
		public override string Name
		{
			get { return base.Name; }
			set { base.Name = value; }
		}

		#endregion Business Methods

		#region Friend methods

		#region Overrides

		protected override string[] ConstraintValues()
		{
			return new string[] { };
		}

		/// <summary>
		/// Reads the four typed columns straight into the backing fields; ID is not among them
		/// because it comes from the constructor.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult) 
		{
			if (aQueryResult == null) 
			{ throw new ArgumentNullException("queryResult"); } 
			
			mAlarmFieldID = aQueryResult.GetField<int>(Properties.AlarmFieldID);
			mFKDeviceType = aQueryResult.GetField<int>(Properties.FKDeviceType);
			mFieldName = aQueryResult.GetField<string>(Properties.FieldName);
			mAppliesToInteractionPerAlarm = aQueryResult.GetField<bool>(Properties.AppliesToInteractionPerAlarm);
		}

		/// <summary>
		/// Adds nothing, so only the parameters the base class adds are sent.
		/// </summary>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
		}

		#endregion Overrides

		#endregion Friend methods

		#region Properties
		public static class Properties
		{
			#region Constructor
			static Properties()
			{
				AlarmFieldID = RegisterProperty<int>(typeof(AlarmField),
												new PropertyInfo<int>("AlarmFieldID", "AlarmFieldID", 0, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(int) });

				FKDeviceType = RegisterProperty<int>(typeof(AlarmField),
												new PropertyInfo<int>("FKDeviceType", "FKDeviceType", 0, RelationshipTypes.PrivateField) { FieldName = "FKDeviceType", FieldType = typeof(int) });

				FieldName = RegisterProperty<string>(typeof(AlarmField),
												new PropertyInfo<string>("FieldName", "FieldName", string.Empty, RelationshipTypes.PrivateField) { FieldName = "FieldName", FieldType = typeof(string) });

				AppliesToInteractionPerAlarm = RegisterProperty<bool>(typeof(AlarmField),
																		new PropertyInfo<bool>("AppliesToInteractionPerAlarm",
																							   "AppliesToInteractionPerAlarm",
																							   false,
																							   RelationshipTypes.PrivateField)
																		{
																			FieldName = "AppliesToInteractionPerAlarm",
																			FieldType = typeof(bool)
																		});

				// ID and Name both have an empty FieldName, which Initialize copies onto the base
				// Entity descriptors.
				ID = RegisterProperty<Guid>(typeof(AlarmField),
												new PropertyInfo<Guid>("ID", "", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Guid) });
				Name = RegisterProperty<string>(typeof(AlarmField), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(string) });

				Created = RegisterProperty<DateTime>(typeof(AlarmField),
													new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

				LastModified = RegisterProperty<DateTime>(typeof(AlarmField),
														new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

				CreatedBy = RegisterProperty<string>(typeof(AlarmField),
													new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(string) });

				LastModifiedBy = RegisterProperty<string>(typeof(AlarmField),
														new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });

				SiteRefId = RegisterProperty<Guid>(typeof(AlarmField),
													new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Guid) });
			}

			#endregion Constructor

			#region Local Property
			/// <summary>
			/// Same caching as the other entities' Local, built from the private constructor.
			/// </summary>
			private static AlarmField Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
						{
							local = new AlarmField();
						}
					}

					return local;
				}
			}
			private static AlarmField local;

			#endregion Local Property

			#region Fields

			public static PropertyInfo<int> AlarmFieldID;
			public static PropertyInfo<int> FKDeviceType;
			public static PropertyInfo<string> FieldName;
			public static PropertyInfo<bool> AppliesToInteractionPerAlarm;
			public static PropertyInfo<Guid> ID;
			public static PropertyInfo<string> Name;
			public static PropertyInfo<DateTime> Created;
			public static PropertyInfo<DateTime> LastModified;
			public static PropertyInfo<string> CreatedBy;
			public static PropertyInfo<string> LastModifiedBy;
			public static PropertyInfo<Guid> SiteRefId;

			private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;

			internal static void Initialize()
			{
				Entity<AlarmField>.Properties.Name.FieldName = Name.FieldName;
				Entity<AlarmField>.Properties.ID.FieldName = ID.FieldName;
			}

			#region Property Info Lookup
			private static readonly object sync = new object();
			private static readonly object lLookupSync = new object();

			public static IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}

			/// <summary>
			/// Builds the same name-to-descriptor dictionary for AlarmField, once, under
			/// lLookupSync, and returns the shared instance.
			/// </summary>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						Local.FieldManager.GetRegisteredProperties().ForEach(delegate(IPropertyInfo aInfo)
						{
							mPropInfoLookup[aInfo.Name] = aInfo;
						});
					}
				}

				return mPropInfoLookup;
			}
			#endregion Property Info Lookup
			#endregion Fields
		}
		#endregion Properties
	}
	#endregion Alarm Field

	#region Alarm Field Collection

	[Serializable]
	public class AlarmFieldCollection : EntityCollection<AlarmFieldCollection, AlarmField>
	{
		#region Constructor
		public AlarmFieldCollection()
		{ }
		#endregion Constructor

		#region Properties
		protected override string TableName
		{
			// Takes the name from the Entity<AlarmField> base so the collection reuses the
			// entity's table rather than repeating the string.
			get { return Entity<AlarmField>.TableName; }
		}
		#endregion Properties
	}

	#endregion Alarm Field Collection
}
