/*
 * Models one excluded day of a schedule: a date tied to a parent exclusion-days list by a Guid
 * reference, stored in the table named in the static constructor. LoadFields fills the key,
 * reference and date from a query result, and AdditionalParams hands the reference and date back
 * for saving. The parent list is fetched from its id on demand and cached, and setting the parent
 * keeps the id in step. A validation rule rejects a day left at DateTime.MinValue. The nested
 * Properties class registers the CSLA property infos that map each property to its column and
 * builds a name-keyed lookup of them on first use.
 */
using System;
using System.Collections.Generic;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Reusable;


namespace jaltaRen.Configuration.BusinessObjects
{
	/// <summary>
	/// A day excluded from a schedule.
	/// </summary>
	[Serializable]
    public class ScheduleExclusionDay : Entity<ScheduleExclusionDay>
    {
        #region Business Methods
        #region Properties
        /// <summary>
        /// Guid.Empty here means the day belongs to no list; GetScheduleExclusionDaysList then
        /// returns null instead of querying.
        /// </summary>
        private Guid m_scheduleExclusionDaysListRefId;
		private DateTime m_excludeDay;
		//parents
		private ScheduleExclusionDaysList m_scheduleExclusionDaysList;

        /// <summary>
        /// Maps ID to the same "Uid" column that Properties.ID names as its FieldName.
        /// </summary>
        [PropertyMetadata("Uid")]
        public override Guid ID
        {
            get
            {
                return base.ID;
            }
        }

        [PropertyMetadata("")]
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

        [PropertyMetadata("ExcludeDay")]
		public DateTime ExcludeDay
		{
			get
			{
				return m_excludeDay;
			}
			set
			{
				// Assigning the date it already holds is a no-op, so PropertyHasChanged runs, and
				// the object is marked changed, only when the date really differs.
				if(!m_excludeDay.Equals(value))
				{
					m_excludeDay = value;
					PropertyHasChanged("ExcludeDay");
				}
			}
		}

        /// <summary>
        /// Read-only display text; ToLongDateString drops the time part and follows the current
        /// culture, so the same date can print differently on other machines.
        /// </summary>
        public string ExcludeDayFormattedString
        {

            get
            {
                return m_excludeDay.ToLongDateString();
            }
        }


        [PropertyMetadata("FKExclusionDaysList")]
		public Guid ScheduleExclusionDaysListRefId
		{
			get
			{
				return m_scheduleExclusionDaysListRefId;
			}
			set
			{
				// Same equality guard as ExcludeDay; SetScheduleExclusionDaysList writes through
				// this setter so a parent change is recorded here too.
				if(!m_scheduleExclusionDaysListRefId.Equals(value))
				{
					m_scheduleExclusionDaysListRefId = value;
					PropertyHasChanged("ScheduleExclusionDaysListRefId");
				}
			}
		}
		#endregion

		#region Business Methods
       
        /// <summary>
        /// Each read builds a new instance through the private constructor, so callers never share
        /// or mutate one common empty object.
        /// </summary>
        public static ScheduleExclusionDay EmptyScheduleExclusionDays
        {
            get
            {
                return new ScheduleExclusionDay();
            }
        }

        public ScheduleExclusionDaysList GetScheduleExclusionDaysList()
		{
			// An empty reference clears any cached parent, so a stale list is never returned after
			// the id is reset.
			if(m_scheduleExclusionDaysListRefId == Guid.Empty)
				m_scheduleExclusionDaysList = null;
			else
				if(m_scheduleExclusionDaysList == null || m_scheduleExclusionDaysList.ID != m_scheduleExclusionDaysListRefId)
					m_scheduleExclusionDaysList = ScheduleExclusionDaysList.GetByID(m_scheduleExclusionDaysListRefId);

			return m_scheduleExclusionDaysList;
		}


		public void SetScheduleExclusionDaysList(ScheduleExclusionDaysList value)
		{
			// Compares references, so passing the same list object again changes nothing, while an
			// equal but distinct instance is stored anew.
			if(m_scheduleExclusionDaysList != value)
			{
				m_scheduleExclusionDaysList = value;
				// Goes through the property setter rather than the field so the id change raises
				// PropertyHasChanged; passing null clears the id to Guid.Empty.
				this.ScheduleExclusionDaysListRefId = 
					m_scheduleExclusionDaysList == null ? Guid.Empty : m_scheduleExclusionDaysList.ID;
			}
		}
		#endregion
		#endregion

		#region Static methods
		/// <summary>
		/// Class constructor
		/// </summary>
		static ScheduleExclusionDay()
		{
			// Set the table name. Used when accessing the database.
            ScheduleExclusionDay.SetTableName("tblConfig_Schedule_ExclusionDays");

            // Initialize this class with CSLA. You must call this.
            Properties.Initialize();
		}

		#endregion

		
        #region Constructors
        /// <summary>
        /// Used by EmptyScheduleExclusionDays and by Properties.Local to get a bare instance.
        /// </summary>
        private ScheduleExclusionDay()
		{
			//private contructor only used by CSLA.NET
		}

		internal ScheduleExclusionDay(Guid id) : base(id)
		{
			
		}


		public ScheduleExclusionDay(IQueryResult aResult, bool aIsChild)
			: base(aResult, aIsChild)
		{
		}
		#endregion
		
		#region BaseClass Overrides

		/// <summary>
		/// Returns the table name followed by the Name value as this entity's constraint values.
		/// </summary>
		protected override string[] ConstraintValues()
		{
			return new string[]{TableName,Name};
		}

		/// <summary>
		/// Used by multiple constructors to load the fields.
		/// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
			// Every value is read through a registered property info, whose FieldName supplies the
			// column, e.g. Properties.ID reads the "Uid" column.
			SetId(aQueryResult.GetField<Guid>(Properties.ID));
            // Writes the backing fields directly, bypassing the setters, so loading raises no
            // PropertyHasChanged.
            m_scheduleExclusionDaysListRefId = aQueryResult.GetField<Guid>(ScheduleExclusionDay.Properties.ScheduleExclusionDaysListRefId);
			m_excludeDay = aQueryResult.GetField<DateTime>(ScheduleExclusionDay.Properties.ExcludeDay);
        }

		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
            // Adds the reference id and date, with column names taken from the property infos, to
            // the parameters supplied by the base class; ID and Name are not added here.
            AddParamTo(aParams, ScheduleExclusionDay.Properties.ScheduleExclusionDaysListRefId, this.ScheduleExclusionDaysListRefId);
			AddParamTo(aParams, ScheduleExclusionDay.Properties.ExcludeDay, ExcludeDay);
		}

		/// <summary>
		/// Used by CSLA to add validation rules and dependencies for custom validation.
		/// </summary>
		protected override void AddBusinessRules()
		{
			// Registers ValidateExcludeDay against the ExcludeDay property as an error-severity
			// rule with priority 2, using the resource text ErrorExcludeDay as its message.
			base.ValidationRules.AddRule<ScheduleExclusionDay, Csla.Validation.RuleArgs>(ValidateExcludeDay, new Csla.Validation.RuleArgs(ScheduleExclusionDay.Properties.ExcludeDay.Name, Csla.Validation.RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorExcludeDay), 2);

		}

		private static  bool ValidateExcludeDay(ScheduleExclusionDay aObj, Csla.Validation.RuleArgs aArgs)
		{
			// DateTime.MinValue is the field's default, so a newly created day fails this rule
			// until a real date is assigned.
			return aObj.ExcludeDay != DateTime.MinValue;
		}
		#endregion
		#region Properties

        /// <summary>
        /// Hides the base Properties class; the static constructor of ScheduleExclusionDay calls
        /// Initialize so these column mappings are applied before use.
        /// </summary>
        public static new class Properties
        {
            /// <summary>
            /// Cached <see cref="ScheduleExclusionDay"/> instance.
            /// </summary>
            private static ScheduleExclusionDay local;

            /// <summary>
            /// Local <see cref="ScheduleExclusionDay"/>
            /// </summary>
            private static ScheduleExclusionDay Local
            {
                get
                {
                    // Creates the instance on first access; GetAll uses it only to reach
                    // FieldManager and read the registered properties.
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new ScheduleExclusionDay();
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// Property info for the <see cref="ID"/> property.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(ScheduleExclusionDay), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.Child) { FieldName = "Uid", FieldType = typeof(Guid) });
            /// <summary>
            /// Property info for the <see cref="Name"/> property.
            /// </summary>
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(ScheduleExclusionDay), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });
            /// <summary>
            /// Property info for the <see cref="ExcludeDay"/> property.
            /// </summary>
            public static PropertyInfo<DateTime> ExcludeDay = RegisterProperty<DateTime>(typeof(ScheduleExclusionDay), new PropertyInfo<DateTime>("ExcludeDay", "ExcludeDay", DateTime.MinValue, RelationshipTypes.Child) { FieldName = "ExcludeDay", FieldType = typeof(DateTime) });
            /// <summary>
            /// Property info for the <see cref="ScheduleExclusionDaysListRefId"/> property.
            /// </summary>
            public static PropertyInfo<Guid> ScheduleExclusionDaysListRefId = RegisterProperty<Guid>(typeof(ScheduleExclusionDay), new PropertyInfo<Guid>("ScheduleExclusionDaysListRefId", "ScheduleExclusionDaysListRefId", Guid.Empty, RelationshipTypes.Child) { FieldName = "FKExclusionDaysList", FieldType = typeof(Guid) });
            /// <summary>
            /// Property info for the <see cref="Created"/> property.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(ScheduleExclusionDay), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, DateTime.MinValue, RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            /// <summary>
            /// Property info for the <see cref="LastModified"/> property.
            /// </summary>
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(ScheduleExclusionDay), new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, DateTime.MinValue, RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            /// <summary>
            /// Property info for the <see cref="CreatedBy"/> property.
            /// </summary>
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(ScheduleExclusionDay), new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
            /// <summary>
            /// Property info for the <see cref="LastModifiedBy"/> property.
            /// </summary>
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(ScheduleExclusionDay), new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            /// <summary>
            /// Property info for the <see cref="SiteRefId"/> property.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(ScheduleExclusionDay), new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, Guid.Empty, RelationshipTypes.Child) {FieldName = "", FieldType = typeof(Guid) });
            
            /// <summary>
            /// Initializes the class for use with CSLA.
            /// </summary>
            internal static void Initialize()
            {
                // Copies this type's column names onto the base class's shared Name and ID
                // property infos for this entity type, so base-class code reading those infos uses
                // "Uid" for ID and this type's Name column.
                Entity<ScheduleExclusionDay>.Properties.Name.FieldName = Name.FieldName;
                Entity<ScheduleExclusionDay>.Properties.ID.FieldName = ID.FieldName;
            }
            /// <summary>
            /// SyncRoot object.
            /// </summary>
            static object sync = new object();
            /// <summary>
            /// Static initializer.
            /// </summary>
            static Properties()
            {
                
            }
            /// <summary>
            /// Gets the property info registered under the given name.
            /// </summary>
            /// <param name="propertyName"></param>
            /// <returns>
            /// Csla.Core.IPropertyInfo
            /// </returns>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                // Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException
                // instead of returning null.
                return GetAll()[propertyName];
            }
            
            /// <summary>
            /// Lookup for <see cref="IPropertyInfo"/>.
            /// </summary>
            /// <returns></returns>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                // The lookup is built once under lLookupSync; later calls skip the build and
                // return the same dictionary.
                lock(lLookupSync)
                {
                    if(mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            // Keys by property name, so a repeated name keeps the last registered
                            // info.
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }
                return mPropInfoLookup;
            }
            /// <summary>
            /// Lookup for IPropertyInfo.
            /// </summary>
            private static IDictionary<string,Csla.Core.IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// SyncRoot object for the lookup.
            /// </summary>
            private static object lLookupSync = new object();

        }
        #endregion
    }
}
