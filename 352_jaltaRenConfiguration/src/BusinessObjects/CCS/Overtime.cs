/*
 * Defines an overtime-type business entity stored in the table tblCCS_OvertimeType, plus a
 * collection type for loading such records. A nested static class registers one property
 * descriptor per field, mapping each property name to its column name and column type, and keeps a
 * name-to-descriptor lookup. The entity's setters raise change notifications only on real changes,
 * and several trigger flags clear or reset their dependent fields when switched. Saving builds
 * parameters from the property values, then writes NULL for fields that hold a "not set" sentinel.
 * Loading copies columns straight into the backing fields. Validation requires a non-empty name
 * that is unique among all stored records, ignoring case.
 */
namespace jaltaRen.Configuration.BusinessObjects.CCS
{
	using System.Collections.Generic;
	using System;
	using System.Data;
	using Csla;

	using jaltaRen.Configuration.BusinessObjects.Reusable;
	using jaltaRen.Configuration.BusinessObjects.Util;
	using Resources=jaltaRen.Configuration.BusinessObjects.Properties.Resources;
	using IPropertyInfo = Csla.Core.IPropertyInfo;

	using Validation = Csla.Validation;

	/// <summary>
	/// Overtime type record whose static constructor must run before any query, because it sets the
	/// table name, copies column names onto the base entity's descriptors and registers the tick
	/// converters.
	/// </summary>
	[Serializable]
	public class Overtime : Entity<Overtime>
	{
		/// <summary>
		/// Holds the property descriptors for Overtime; each FieldName is the column used for reads
		/// and writes, and an empty FieldName marks a property with no column of its own in this
		/// table.
		/// </summary>
		public static class Properties
		{
			/// <summary>
			/// Lazily created instance used only to reach the field manager's list of registered
			/// properties in GetAll.
			/// </summary>
			private static Overtime local;
			/// <summary>
			/// Cache of every registered descriptor keyed by property name; built once on first use
			/// of GetAll and reused afterwards.
			/// </summary>
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
			private static Object sync = new Object();
			private static object lLookupSync = new object();

			/// <summary>
			/// Creates the instance through the private constructor; the null check runs before the
			/// lock and creation happens inside it.
			/// </summary>
			private static Overtime Local { 
					get
						{
							if (local == null)
							{
								lock(sync)
								{
									local = new Overtime();
								}
							}

							return local;
						}
			}

			/// <summary>
			/// The four audit properties register an empty FieldName, so they have no column here;
			/// SupportsLastModified relies on this.
			/// </summary>
			public static Csla.PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(Overtime), new Csla.PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.LazyLoad){ FieldName = "", FieldType = typeof(DateTime) });
			public static Csla.PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(Overtime), new Csla.PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.LazyLoad){ FieldName = "", FieldType = typeof(DateTime) });
			public static Csla.PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(Overtime), new Csla.PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.LazyLoad){ FieldName = "", FieldType = typeof(string) });
			public static Csla.PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(Overtime), new Csla.PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.LazyLoad){ FieldName = "", FieldType = typeof(string) });
			/// <summary>
			/// The ID property reads and writes the OvertimeTypeID column.
			/// </summary>
			public static Csla.PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(Overtime), new Csla.PropertyInfo<Guid>("ID", @"ID", Guid.Empty, RelationshipTypes.LazyLoad){ FieldName = "OvertimeTypeID", FieldType = typeof(Guid) });
			public static Csla.PropertyInfo<string> Name = RegisterProperty<string>(typeof(Overtime), new Csla.PropertyInfo<string>("Name", Resources.DisplayName, string.Empty, RelationshipTypes.LazyLoad){ FieldName = "DisplayName", FieldType = typeof(string) });
			/// <summary>
			/// Held as float in memory but declared as a double column.
			/// </summary>
			public static Csla.PropertyInfo<float> RateMultiplier = RegisterProperty<float>(typeof(Overtime), new Csla.PropertyInfo<float>("RateMultiplier", @"RateMultiplier", 0f, RelationshipTypes.LazyLoad){ FieldName = "RateMultiplier", FieldType = typeof(double) });
			public static Csla.PropertyInfo<int> Color = RegisterProperty<int>(typeof(Overtime), new Csla.PropertyInfo<int>("Color", Resources.Color, 0, RelationshipTypes.LazyLoad){ FieldName = "Color", FieldType = typeof(int) });
			public static Csla.PropertyInfo<bool> IsTimeWorkedTriggered = RegisterProperty<bool>(typeof(Overtime), new Csla.PropertyInfo<bool>("IsTimeWorkedTriggered", @"IsTimeWorkedTriggered", false, RelationshipTypes.LazyLoad){ FieldName = "IsTimeWorkedTriggered", FieldType = typeof(bool) });
			/// <summary>
			/// Daily and weekly thresholds are TimeSpan in memory and long columns; the converters
			/// registered in RegisterPropertiesForConversion translate between them as ticks.
			/// </summary>
			public static Csla.PropertyInfo<TimeSpan> DailyTimeWorked = RegisterProperty<TimeSpan>(typeof(Overtime), new Csla.PropertyInfo<TimeSpan>("DailyTimeWorked", @"DailyTimeWorked", default(TimeSpan), RelationshipTypes.LazyLoad){ FieldName = "DailyTimeWorked", FieldType = typeof(long) });
			public static Csla.PropertyInfo<TimeSpan> WeeklyTimeWorked = RegisterProperty<TimeSpan>(typeof(Overtime), new Csla.PropertyInfo<TimeSpan>("WeeklyTimeWorked", @"WeeklyTimeWorked", default(TimeSpan), RelationshipTypes.LazyLoad){ FieldName = "WeeklyTimeWorked", FieldType = typeof(long) });
			public static Csla.PropertyInfo<bool> IsDayOfWeekTriggered = RegisterProperty<bool>(typeof(Overtime), new Csla.PropertyInfo<bool>("IsDayOfWeekTriggered", @"IsDayOfWeekTriggered", false, RelationshipTypes.LazyLoad){ FieldName = "IsDayOfWeekTriggered", FieldType = typeof(bool) });
			public static Csla.PropertyInfo<bool> Monday = RegisterProperty<bool>(typeof(Overtime), new Csla.PropertyInfo<bool>("Monday", Resources.Monday, false, RelationshipTypes.LazyLoad){ FieldName = "Monday", FieldType = typeof(bool) });
			public static Csla.PropertyInfo<bool> Tuesday = RegisterProperty<bool>(typeof(Overtime), new Csla.PropertyInfo<bool>("Tuesday", Resources.Tuesday, false, RelationshipTypes.LazyLoad){ FieldName = "Tuesday", FieldType = typeof(bool) });
			public static Csla.PropertyInfo<bool> Wednesday = RegisterProperty<bool>(typeof(Overtime), new Csla.PropertyInfo<bool>("Wednesday", Resources.Wednesday, false, RelationshipTypes.LazyLoad){ FieldName = "Wednesday", FieldType = typeof(bool) });
			public static Csla.PropertyInfo<bool> Thursday = RegisterProperty<bool>(typeof(Overtime), new Csla.PropertyInfo<bool>("Thursday", Resources.Thursday, false, RelationshipTypes.LazyLoad){ FieldName = "Thursday", FieldType = typeof(bool) });
			public static Csla.PropertyInfo<bool> Friday = RegisterProperty<bool>(typeof(Overtime), new Csla.PropertyInfo<bool>("Friday", Resources.Friday, false, RelationshipTypes.LazyLoad){ FieldName = "Friday", FieldType = typeof(bool) });
			public static Csla.PropertyInfo<bool> Saturday = RegisterProperty<bool>(typeof(Overtime), new Csla.PropertyInfo<bool>("Saturday", Resources.Saturday, false, RelationshipTypes.LazyLoad){ FieldName = "Saturday", FieldType = typeof(bool) });
			public static Csla.PropertyInfo<bool> Sunday = RegisterProperty<bool>(typeof(Overtime), new Csla.PropertyInfo<bool>("Sunday", Resources.Sunday, false, RelationshipTypes.LazyLoad){ FieldName = "Sunday", FieldType = typeof(bool) });
			public static Csla.PropertyInfo<bool> IsDayOfYearTriggered = RegisterProperty<bool>(typeof(Overtime), new Csla.PropertyInfo<bool>("IsDayOfYearTriggered", @"IsDayOfYearTriggered", false, RelationshipTypes.LazyLoad){ FieldName = "IsDayOfYearTriggered", FieldType = typeof(bool) });
			public static Csla.PropertyInfo<DateTime> DayOfYear = RegisterProperty<DateTime>(typeof(Overtime), new Csla.PropertyInfo<DateTime>("DayOfYear", @"DayOfYear", DateTime.MinValue, RelationshipTypes.LazyLoad){ FieldName = "DayOfYear", FieldType = typeof(DateTime) });
			public static Csla.PropertyInfo<bool> IsHolidayTriggered = RegisterProperty<bool>(typeof(Overtime), new Csla.PropertyInfo<bool>("IsHolidayTriggered", @"IsHolidayTriggered", false, RelationshipTypes.LazyLoad){ FieldName = "IsHolidayTriggered", FieldType = typeof(bool) });
			public static Csla.PropertyInfo<Guid> HolidayID = RegisterProperty<Guid>(typeof(Overtime), new Csla.PropertyInfo<Guid>("HolidayID", @"HolidayID", Guid.Empty, RelationshipTypes.LazyLoad){ FieldName = "HolidayID", FieldType = typeof(Guid) });
			public static Csla.PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(Overtime), new Csla.PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.LazyLoad){ FieldName = "", FieldType = typeof(Guid) });


			/// <summary>
			/// Copies this type's column names for Name and ID onto the shared base descriptors, so
			/// the base entity's own queries use DisplayName and OvertimeTypeID.
			/// </summary>
			internal static void Initialize()
			{
				Entity<Overtime>.Properties.Name.FieldName = jaltaRen.Configuration.BusinessObjects.CCS.Overtime.Properties.Name.FieldName;
				Entity<Overtime>.Properties.ID.FieldName = jaltaRen.Configuration.BusinessObjects.CCS.Overtime.Properties.ID.FieldName;
			}

			/// <summary>
			/// Looks a descriptor up by property name; an unknown name throws KeyNotFoundException
			/// from the dictionary indexer.
			/// </summary>
			public static IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}

			/// <summary>
			/// Builds the lookup under a lock on first call, keying each registered property by its
			/// Name; later calls return the same dictionary.
			/// </summary>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

						// Duplicate names overwrite earlier entries, so the last registered
						// descriptor for a name wins.
						Local.FieldManager.GetRegisteredProperties().ForEach(p => { mPropInfoLookup[p.Name] = p; });
					}
				}

				return mPropInfoLookup;
			}
		}


		/// <summary>
		/// Backing fields for the Overtime-specific properties; LoadFields fills them directly, and
		/// each public setter raises PropertyHasChanged only when the new value differs from the
		/// stored one.
		/// </summary>
		private float _RateMultiplier;

		private int _Color;

		private bool _IsTimeWorkedTriggered;

		private TimeSpan _DailyTimeWorked;

		private TimeSpan _WeeklyTimeWorked;

		private bool _IsDayOfWeekTriggered;

		private bool _Monday;

		private bool _Tuesday;

		private bool _Wednesday;

		private bool _Thursday;

		private bool _Friday;

		private bool _Saturday;

		private bool _Sunday;

		private bool _IsDayOfYearTriggered;

		private DateTime _DayOfYear;

		private bool _IsHolidayTriggered;

		private Guid _HolidayID;

		/// <summary>
		/// Pass-through override that only adds empty column metadata; the value itself lives in
		/// the base entity.
		/// </summary>
		[PropertyMetadata(@"")]
		public override DateTime Created
		{
			get
			{
				return base.Created;
			}
			set
			{
				base.Created = value;
			}
		}

		/// <summary>
		/// Entity Info
		/// </summary>
		[PropertyMetadata(@"")]
		public override DateTime LastModified
		{
			get
			{
				return base.LastModified;
			}
			set
			{
				base.LastModified = value;
			}
		}

		[PropertyMetadata(@"")]
		public override string CreatedBy
		{
			get
			{
				return base.CreatedBy;
			}
			set
			{
				base.CreatedBy = value;
			}
		}

		/// <summary>
		/// Entity Info
		/// </summary>
		[PropertyMetadata(@"")]
		public override string LastModifiedBy
		{
			get
			{
				return base.LastModifiedBy;
			}
			set
			{
				base.LastModifiedBy = value;
			}
		}

		/// <summary>
		/// Identifier
		/// </summary>
		[PropertyMetadata(@"OvertimeTypeID")]
		public override Guid ID
		{
			// Read-only here; the identifier comes from the constructor or the loaded query
			// result.
			get
			{
				return base.ID;
			} 
		}

		/// <summary>
		/// Display Name
		/// </summary>
		[PropertyMetadata(@"DisplayName")]
		public override string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				base.Name = value;
			}
		}

		/// <summary>
		/// RateMultiplier - ex: 1.5 (time and a half) or 0 (paid volunteer time)
		/// </summary>
		[PropertyMetadata(@"RateMultiplier", FieldType = typeof(double))]
		public float RateMultiplier
		{
			get
			{
				return this._RateMultiplier;
			}
			// Assigning the current value again raises no change notification.
			set
			{
				if (this._RateMultiplier != value)
				{
					this._RateMultiplier = value;
					this.PropertyHasChanged("RateMultiplier");
				}
			}
		}

		/// <summary>
		/// Color
		/// </summary>
		[PropertyMetadata(@"Color")]
		public int Color
		{
			get
			{
				return this._Color;
			}
			set
			{
				if (this._Color != value)
				{
					this._Color = value;
					this.PropertyHasChanged("Color");
				}
			}
		}

		/// <summary>
		/// IsTimeWorkedTriggered
		/// </summary>
		[PropertyMetadata(@"IsTimeWorkedTriggered")]
		public bool IsTimeWorkedTriggered
		{
			get
			{
				return this._IsTimeWorkedTriggered;
			}
			set
			{
				if (this._IsTimeWorkedTriggered != value)
				{
					this._IsTimeWorkedTriggered = value;
					this.PropertyHasChanged("IsTimeWorkedTriggered");
				}
			}
		}

		/// <summary>
		/// Reports whether a daily threshold is set, using TimeSpan.MinValue as the "not set"
		/// marker that InsertUpdateQueryPreOp saves as NULL.
		/// </summary>
		public bool IsBasedOnDailyTimeWorked
		{
			get
			{
				return this._DailyTimeWorked != TimeSpan.MinValue;
			}
			set
			{
				// Setting true does nothing; a threshold becomes set only when DailyTimeWorked is
				// given a real value. Setting false stores the marker and raises the change for
				// DailyTimeWorked, not for this property.
				if (!value)
				{
					this._DailyTimeWorked = TimeSpan.MinValue;
				
					this.PropertyHasChanged("DailyTimeWorked");
				}
			}
		}

		/// <summary>
		/// DailyTimeWorked <IsBasedOnDailyTimeWorked>
		/// </summary>
		[PropertyMetadata(@"DailyTimeWorked", FieldType = typeof(long))]
		public TimeSpan DailyTimeWorked
		{
			get
			{
				return this._DailyTimeWorked;
			}
			set
			{
				if (this._DailyTimeWorked != value)
				{
					this._DailyTimeWorked = value;
					this.PropertyHasChanged("DailyTimeWorked");
				}
			}
		}

		/// <summary>
		/// Same "not set" marker scheme as the daily threshold, applied to WeeklyTimeWorked.
		/// </summary>
		public bool IsBasedOnWeeklyTimeWorked
		{
			get
			{
				return this._WeeklyTimeWorked != TimeSpan.MinValue;
			}
			set
			{
				// Setting true has no effect; setting false stores TimeSpan.MinValue and notifies
				// under WeeklyTimeWorked.
				if (!value)
				{
					this._WeeklyTimeWorked = TimeSpan.MinValue;
				
					this.PropertyHasChanged("WeeklyTimeWorked");
				}
			}
		}

		/// <summary>
		/// WeeklyTimeWorked <IsBasedOnWeeklyTimeWorked>
		/// </summary>
		[PropertyMetadata(@"WeeklyTimeWorked", FieldType = typeof(long))]
		public TimeSpan WeeklyTimeWorked
		{
			get
			{
				return this._WeeklyTimeWorked;
			}
			set
			{
				if (this._WeeklyTimeWorked != value)
				{
					this._WeeklyTimeWorked = value;
					this.PropertyHasChanged("WeeklyTimeWorked");
				}
			}
		}

		/// <summary>
		/// IsDayOfWeekTriggered - DayOfWeek fields <Monday, Tuesday...>
		/// </summary>
		[PropertyMetadata(@"IsDayOfWeekTriggered")]
		public bool IsDayOfWeekTriggered
		{
			get
			{
				return this._IsDayOfWeekTriggered;
			}
			// Notifies for the flag itself before any day is cleared, so each cleared day then
			// raises its own notification afterwards.
			set
			{
				if (this._IsDayOfWeekTriggered != value)
				{
					this._IsDayOfWeekTriggered = value;
					this.PropertyHasChanged("IsDayOfWeekTriggered");
					
					// Turning the flag off clears all seven day flags through their setters;
					// turning it on leaves the day flags unchanged.
					if(!this._IsDayOfWeekTriggered)
					{
						this.Monday = false;
						this.Tuesday = false;
						this.Wednesday = false;
						this.Thursday = false;
						this.Friday = false;
						this.Saturday = false;
						this.Sunday = false;
					}
				}
			}
		}

		/// <summary>
		/// Monday <IsDayOfWeekTriggered>
		/// </summary>
		[PropertyMetadata(@"Monday")]
		public bool Monday
		{
			get
			{
				return this._Monday;
			}
			set
			{
				if (this._Monday != value)
				{
					this._Monday = value;
					this.PropertyHasChanged("Monday");
				}
			}
		}

		/// <summary>
		/// Tuesday <IsDayOfWeekTriggered>
		/// </summary>
		[PropertyMetadata(@"Tuesday")]
		public bool Tuesday
		{
			get
			{
				return this._Tuesday;
			}
			set
			{
				if (this._Tuesday != value)
				{
					this._Tuesday = value;
					this.PropertyHasChanged("Tuesday");
				}
			}
		}

		/// <summary>
		/// Wednesday <IsDayOfWeekTriggered>
		/// </summary>
		[PropertyMetadata(@"Wednesday")]
		public bool Wednesday
		{
			get
			{
				return this._Wednesday;
			}
			set
			{
				if (this._Wednesday != value)
				{
					this._Wednesday = value;
					this.PropertyHasChanged("Wednesday");
				}
			}
		}

		/// <summary>
		/// Thursday <IsDayOfWeekTriggered>
		/// </summary>
		[PropertyMetadata(@"Thursday")]
		public bool Thursday
		{
			get
			{
				return this._Thursday;
			}
			set
			{
				if (this._Thursday != value)
				{
					this._Thursday = value;
					this.PropertyHasChanged("Thursday");
				}
			}
		}

		/// <summary>
		/// Friday <IsDayOfWeekTriggered>
		/// </summary>
		[PropertyMetadata(@"Friday")]
		public bool Friday
		{
			get
			{
				return this._Friday;
			}
			set
			{
				if (this._Friday != value)
				{
					this._Friday = value;
					this.PropertyHasChanged("Friday");
				}
			}
		}

		/// <summary>
		/// Saturday <IsDayOfWeekTriggered>
		/// </summary>
		[PropertyMetadata(@"Saturday")]
		public bool Saturday
		{
			get
			{
				return this._Saturday;
			}
			set
			{
				if (this._Saturday != value)
				{
					this._Saturday = value;
					this.PropertyHasChanged("Saturday");
				}
			}
		}

		/// <summary>
		/// Sunday <IsDayOfWeekTriggered>
		/// </summary>
		[PropertyMetadata(@"Sunday")]
		public bool Sunday
		{
			get
			{
				return this._Sunday;
			}
			set
			{
				if (this._Sunday != value)
				{
					this._Sunday = value;
					this.PropertyHasChanged("Sunday");
				}
			}
		}

		/// <summary>
		/// IsDayOfYearTriggered
		/// </summary>
		[PropertyMetadata(@"IsDayOfYearTriggered")]
		public bool IsDayOfYearTriggered
		{
			get
			{
				return this._IsDayOfYearTriggered;
			}
			// Switching on stamps today's date with the time set to midnight; switching off resets
			// DayOfYear to DateTime.MinValue, which InsertUpdateQueryPreOp then saves as NULL.
			set
			{
				if (this._IsDayOfYearTriggered != value)
				{
					this._IsDayOfYearTriggered = value;
					this.PropertyHasChanged("IsDayOfYearTriggered");
					
					this.DayOfYear = this._IsDayOfYearTriggered ? DateTime.Now.Date : DateTime.MinValue;
				}
			}
		}

		/// <summary>
		/// DayOfYear <IsDayOfYearTriggered>
		/// </summary>
		[PropertyMetadata(@"DayOfYear")]
		public DateTime DayOfYear
		{
			get
			{
				return this._DayOfYear;
			}
			set
			{
				if (this._DayOfYear != value)
				{
					this._DayOfYear = value;
					this.PropertyHasChanged("DayOfYear");
				}
			}
		}

		/// <summary>
		/// IsHolidayTriggered
		/// </summary>
		[PropertyMetadata(@"IsHolidayTriggered")]
		public bool IsHolidayTriggered
		{
			get
			{
				return this._IsHolidayTriggered;
			}
			set
			{
				// Turning the flag off resets HolidayID to Guid.Empty through its setter; turning
				// it on keeps any existing holiday reference.
				if (this._IsHolidayTriggered != value)
				{
					this._IsHolidayTriggered = value;
					this.PropertyHasChanged("IsHolidayTriggered");
					
					if(!this._IsHolidayTriggered)
					{
						this.HolidayID = Guid.Empty;
					}
				}
			}
		}

		/// <summary>
		/// HolidayID <IsHolidayTriggered>
		/// </summary>
		[PropertyMetadata(@"HolidayID")]
		public Guid HolidayID
		{
			get
			{
				return this._HolidayID;
			}
			set
			{
				if (this._HolidayID != value)
				{
					this._HolidayID = value;
					this.PropertyHasChanged("HolidayID");
				}
			}
		}

		/// <summary>
		/// Parameterless constructor used only by the Properties class to reach the field manager.
		/// </summary>
		private Overtime()
		{
		}

		/// <summary>
		/// Creates an entity with a given identifier through the base constructor.
		/// </summary>
		internal Overtime(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Builds an entity from a query result; the flag tells the base whether it is a child
		/// object.
		/// </summary>
		public Overtime(IQueryResult aResult, bool aIsChild)
			: base(aResult, aIsChild)
		{
		}

		/// <summary>
		/// With the empty FieldName registered for LastModified above, this returns false, so no
		/// last-modified column is assumed.
		/// </summary>
		protected override bool SupportsLastModified()
		{
			return !string.IsNullOrEmpty(CCS.Overtime.Properties.LastModified.FieldName);
		}

		/// <summary>
		/// Adds one parameter per Overtime-specific property; the DayOfYear and time-worked entries
		/// are overwritten later in InsertUpdateQueryPreOp.
		/// </summary>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			AddParamTo(aParams, CCS.Overtime.Properties.RateMultiplier, RateMultiplier);
			AddParamTo(aParams, CCS.Overtime.Properties.Color, Color);
			AddParamTo(aParams, CCS.Overtime.Properties.IsTimeWorkedTriggered, IsTimeWorkedTriggered);
			AddParamTo(aParams, CCS.Overtime.Properties.DailyTimeWorked, DailyTimeWorked);
			AddParamTo(aParams, CCS.Overtime.Properties.WeeklyTimeWorked, WeeklyTimeWorked);
			AddParamTo(aParams, CCS.Overtime.Properties.IsDayOfWeekTriggered, IsDayOfWeekTriggered);
			AddParamTo(aParams, CCS.Overtime.Properties.Monday, Monday);
			AddParamTo(aParams, CCS.Overtime.Properties.Tuesday, Tuesday);
			AddParamTo(aParams, CCS.Overtime.Properties.Wednesday, Wednesday);
			AddParamTo(aParams, CCS.Overtime.Properties.Thursday, Thursday);
			AddParamTo(aParams, CCS.Overtime.Properties.Friday, Friday);
			AddParamTo(aParams, CCS.Overtime.Properties.Saturday, Saturday);
			AddParamTo(aParams, CCS.Overtime.Properties.Sunday, Sunday);
			AddParamTo(aParams, CCS.Overtime.Properties.IsDayOfYearTriggered, IsDayOfYearTriggered);
			AddParamTo(aParams, CCS.Overtime.Properties.DayOfYear, DayOfYear);
			AddParamTo(aParams, CCS.Overtime.Properties.IsHolidayTriggered, IsHolidayTriggered);
			AddParamTo(aParams, CCS.Overtime.Properties.HolidayID, HolidayID);
		}

		/// <summary>
		/// Writes the backing fields directly, so loading raises no change notifications and none
		/// of the trigger setters' clearing or date stamping runs.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			this._RateMultiplier = aQueryResult.GetField<float>(CCS.Overtime.Properties.RateMultiplier);
			this._Color = aQueryResult.GetField<int>(CCS.Overtime.Properties.Color);
			this._IsTimeWorkedTriggered = aQueryResult.GetField<bool>(CCS.Overtime.Properties.IsTimeWorkedTriggered);
			// Columns are long ticks; the TimeSpan conversion depends on the converter registered
			// in the static constructor.
			this._DailyTimeWorked = aQueryResult.GetField<TimeSpan>(CCS.Overtime.Properties.DailyTimeWorked);
			this._WeeklyTimeWorked = aQueryResult.GetField<TimeSpan>(CCS.Overtime.Properties.WeeklyTimeWorked);
			this._IsDayOfWeekTriggered = aQueryResult.GetField<bool>(CCS.Overtime.Properties.IsDayOfWeekTriggered);
			this._Monday = aQueryResult.GetField<bool>(CCS.Overtime.Properties.Monday);
			this._Tuesday = aQueryResult.GetField<bool>(CCS.Overtime.Properties.Tuesday);
			this._Wednesday = aQueryResult.GetField<bool>(CCS.Overtime.Properties.Wednesday);
			this._Thursday = aQueryResult.GetField<bool>(CCS.Overtime.Properties.Thursday);
			this._Friday = aQueryResult.GetField<bool>(CCS.Overtime.Properties.Friday);
			this._Saturday = aQueryResult.GetField<bool>(CCS.Overtime.Properties.Saturday);
			this._Sunday = aQueryResult.GetField<bool>(CCS.Overtime.Properties.Sunday);
			this._IsDayOfYearTriggered = aQueryResult.GetField<bool>(CCS.Overtime.Properties.IsDayOfYearTriggered);
			this._DayOfYear = aQueryResult.GetField<DateTime>(CCS.Overtime.Properties.DayOfYear);
			this._IsHolidayTriggered = aQueryResult.GetField<bool>(CCS.Overtime.Properties.IsHolidayTriggered);
			this._HolidayID = aQueryResult.GetField<Guid>(CCS.Overtime.Properties.HolidayID);
		}

		/// <summary>
		/// SQL Prep
		/// </summary>
		protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
		{
			// The base preparation runs first so the NULL and value overrides below replace the
			// parameters it has just set.
			base.InsertUpdateQueryPreOp(aCommand, aConnection);

			// A day-of-year date is saved only while its trigger is on; otherwise the parameter
			// becomes NULL whatever DayOfYear holds.
			if(!this._IsDayOfYearTriggered)
			{
				this.mDbWrapper.SetParamNull(aCommand, CCS.Overtime.Properties.DayOfYear);
			}

			// The MinValue marker is saved as NULL; any other value, including TimeSpan.Zero, is
			// written as a real threshold.
			if(this._DailyTimeWorked == TimeSpan.MinValue)
			{
				this.mDbWrapper.SetParamNull(aCommand, CCS.Overtime.Properties.DailyTimeWorked);
			}
			else
			{
				this.mDbWrapper.SetParamValue(aCommand, CCS.Overtime.Properties.DailyTimeWorked, this._DailyTimeWorked);
			}

			if(this._WeeklyTimeWorked == TimeSpan.MinValue)
			{
				this.mDbWrapper.SetParamNull(aCommand, CCS.Overtime.Properties.WeeklyTimeWorked);
			}
			else
			{
				this.mDbWrapper.SetParamValue(aCommand, CCS.Overtime.Properties.WeeklyTimeWorked, this._WeeklyTimeWorked);
			}
		}

		/// <summary>
		/// Helper for properties that need to be unique
		/// </summary>
		/// <returns></returns>
		protected override UniqueConstraintException GenerateUniquenessException()
		{
			// The exception carries the entity's display name.
			return new UniqueConstraintException(Name);
		}

		/// <summary>
		/// Helper for properties that need to be unique
		/// </summary>
		/// <returns></returns>
		protected override string[] ConstraintValues()
		{
			// Returns no constraint values; name uniqueness is checked instead by NameValidation.
			return new string[0];
		}

		/// <summary>
		/// Attaches NameValidation to the Name property so it runs whenever the rules for Name are
		/// checked.
		/// </summary>
		protected override void AddBusinessRules()
		{
			base.ValidationRules.AddRule(NameValidation,
				new Validation.RuleArgs(CCS.Overtime.Properties.Name));
		}

		/// <summary>
		/// Returns false with a description when Name is the empty string, or when any other stored
		/// record has the same name ignoring case under the current culture.
		/// </summary>
		private static bool NameValidation(object target, Validation.RuleArgs e)
		{
			var bIsValid = true;
			var bOvertime = (Overtime)target;

			if (bOvertime.Name == string.Empty)
			{
				e.Description = Resources.ErrorNameRequired;
				
				bIsValid = false;
			}
			else
			{
				// Loads the whole collection on every check, so each validation costs one full
				// read of the table.
				foreach (var item in new OvertimeCollection().Load())
				{
					// Skips the record with the same ID, so a saved record does not conflict with
					// its own stored copy.
					if (bOvertime.ID != item.ID)
					{
						// Example: a new record named "double time" fails against a stored "Double
						// Time" with a different ID; the loop stops at the first match.
						if (string.Equals(bOvertime.Name, item.Name, StringComparison.CurrentCultureIgnoreCase))
						{
							e.Description = Resources.ErrorNameMustBeUnique;
							
							bIsValid = false;
							
							break;
						}
					}
				}
			}

			return bIsValid;
		}

		/// <summary>
		/// Registers ticks conversion for both time-worked properties, so TimeSpan values map to
		/// long columns and back.
		/// </summary>
		static void RegisterPropertiesForConversion()
		{
			var lConverter = PropertyConverter.GetInstance();

			// Example: an 8-hour threshold is stored as 8 × 3600 × 10,000,000 = 288,000,000,000
			// ticks; TicksToTimespan is the reverse conversion.
			lConverter.Register<TimeSpan, long>(CCS.Overtime.Properties.DailyTimeWorked, aTimeSpan => aTimeSpan.Ticks, TicksToTimespan);
			lConverter.Register<TimeSpan, long>(CCS.Overtime.Properties.WeeklyTimeWorked, aTimeSpan => aTimeSpan.Ticks, TicksToTimespan);
		}

		/// <summary>
		/// Order matters: the table name is set first, Name and ID column names are then copied
		/// onto the base descriptors, and the converters are registered last, all before any
		/// instance is used for data access.
		/// </summary>
		static Overtime()
		{
			SetTableName("tblCCS_OvertimeType");

			Overtime.Properties.Initialize();

			RegisterPropertiesForConversion();
		}
	}

	/// <summary>
	/// Collection of Overtime records read from the same table as the entity.
	/// </summary>
	[Serializable]
	public class OvertimeCollection : EntityCollection<OvertimeCollection, Overtime>
	{
		public OvertimeCollection()
		{
		}

		OvertimeCollection(IDataReader aDataReader)
			: base(aDataReader)
		{
		}

		/// <summary>
		/// Builds a collection from an open data reader through the private constructor.
		/// </summary>
		internal static OvertimeCollection Get(IDataReader aDataReader)
		{
			return new OvertimeCollection(aDataReader);
		}

		/// <summary>
		/// Filters overtime types by their employee membership rows; aReturnMembers is inverted
		/// before it is passed on, and a null employee throws when its ID is read.
		/// </summary>
		public OvertimeCollection Where(Employee aEmployee, bool aReturnMembers)
		{
			// Membership rows are matched on EmployeeRefId equal to the employee's ID, and each
			// row is mapped to its OvertimeRefId.
			return WhereMembership<EmployeeOvertimeMemberCollection, EmployeeOvertimeMember>(EmployeeOvertimeMember.Properties.EmployeeRefId, aEmployee.ID, !aReturnMembers,
				aMember => aMember.OvertimeRefId);
		}

		protected override string TableName
		{
			// Returns the table name set in Overtime's static constructor, so the collection and
			// entity always use the same table.
			get
			{
				return Overtime.TableName;
			}
		}
	}
}
