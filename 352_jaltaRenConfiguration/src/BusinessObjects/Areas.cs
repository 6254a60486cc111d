using Csla;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.Data;
using RuleArgs = Csla.Validation.RuleArgs;
using RuleSeverity = Csla.Validation.RuleSeverity;

namespace jaltaRen.Configuration.BusinessObjects
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
	/// <summary>
	/// A light weight object that is used to represent an area code in the drop down lists in the UI.
	/// </summary>
	[Serializable]
	public class AreaBaseLookupValue : LookupValue
	{
		/// <summary>
		/// Creates an instance of <see cref="AreaBaseLookupValue"/>
		/// </summary>
		public AreaBaseLookupValue() { }
	}

	/// <summary>
	/// Represents an AreaCityCode object and provides Create/Edit/Delete functionality.
	/// </summary>
	[Serializable]
	public class AreaCityCode : Entity<AreaCityCode>, INamedDigitPattern
	{
		bool mIsUserDefined = false;
		/// <summary>
		/// A new area defaults to the Eastern zone, matching the registered property default, until
		/// a stored value is loaded or a zone is chosen.
		/// </summary>
		TimeZoneRegion mTimeZoneRegion = TimeZoneRegion.Eastern_Standard_Time;

		Guid mCountryRefId = Guid.Empty;

		string mCode = string.Empty;

		string mNameCode = string.Empty;

		/// <summary>
		/// The cached country is kept out of undo snapshots, so cancelling an edit restores
		/// CountryRefId but not this field; GetCountry re-fetches when the two disagree.
		/// </summary>
		[NotUndoable]
		Country mCountry = null;

		public static AreaCityCode EmptyAreaCityCode
		{
			// Each read builds a fresh unsaved instance, so callers can change the result without
			// affecting one another.
			get { return new AreaCityCode(); }
		}

		static AreaCityCode()
		{
			// The table name and field mappings are set before any instance exists, because
			// Properties.GetAll builds a Local instance whose property lookups rely on them.
			SetTableName("tblConfig_AreaCityCode");

			Properties.Initialize();

			//The DB Type is INT and the client store is the TimeZoneRegion enum
			PropertyConverter.GetInstance().Register<TimeZoneRegion, int>(Properties.TimeZoneId, //from:TimeZoneRegion to:int
				aZoneId => (int)aZoneId, aInt => (TimeZoneRegion)aInt);
		}

		private AreaCityCode() { /* require use of factory method */ }

		/// <summary>
		/// Deserialization constructor used by the data portal
		/// </summary>
		/// <param name="aId">The unique identifier of the <see cref="AreaCityCode"/> </param>
		internal AreaCityCode(Guid aId) : base(aId) { }

		/// <summary>
		/// Deserialization constructor used by the data portal
		/// </summary>
		/// <param name="aResult">Encapsulates the result of the SQL query used to fetch the data</param>
		/// <param name="aIsChild">determines if the NamedEntity should subscribe to child edit and mark changes</param>
		public AreaCityCode(IQueryResult aResult, bool aIsChild)
			: base(aResult, aIsChild)
		{}

		#region Properties

		/// <summary>
		/// This is a display string derived from Name and Code; it is not among the persisted
		/// parameters and is rebuilt only when Code changes.
		/// </summary>
		public string AreaNameWithCode
		{
			get { return mNameCode; }
			set
			{
				if (mNameCode != value)
				{
					mNameCode = value;
					PropertyHasChanged("AreaNameWithCode");
				}
			}
		}

		[PropertyMetadata("AreaCityCode")]
		public string Code
		{
			get { return mCode; }
			set
			{
				if (mCode != value)
				{
					// The name is padded to 35 characters before the code, e.g. "Leeds" becomes
					// "Leeds" plus 30 spaces followed by "(0113)". A Name changed later leaves
					// this value stale until Code changes, and a null Name throws here.
					mCode = value;
                    //Padding is a workaround so that clients can display the area name and its code together.
                    AreaNameWithCode = Name.PadRight(35, ' ') + "(" + mCode + ")";
					// The property name is looked up through the metadata dictionary, so "Code"
					// must match a registered property name or the lookup throws
					// KeyNotFoundException.
					PropertyHasChanged(Properties.GetBy("Code").Name);
				}
			}
		}

		/// <summary>
		/// Indicates whether this area is created by the user
		/// </summary>
		[PropertyMetadata("UserDefined")]
		public bool IsUserDefined
		{
			get { return mIsUserDefined; }
			set
			{
				if (mIsUserDefined != value)
				{
					mIsUserDefined = value;
					PropertyHasChanged(Properties.GetBy("IsUserDefined").Name);
				}
			}
		}

		[PropertyMetadata("FKCountry")]
		public Guid CountryRefId
		{
			get
			{
				return mCountryRefId;
			}
			set
			{
				if (!mCountryRefId.Equals(value))
				{
					mCountryRefId = value;
					PropertyHasChanged(Properties.GetBy("CountryRefId").Name);
				}
			}
		}

		/// <summary>
		/// The value is held as the TimeZoneRegion enum but stored as an int, using the converter
		/// registered in the static constructor.
		/// </summary>
		[PropertyMetadata("TimeZoneId", FieldType = typeof(int))]
		public TimeZoneRegion TimeZoneId
		{
			get { return mTimeZoneRegion; }
			set
			{
				if (!mTimeZoneRegion.Equals(value))
				{
					mTimeZoneRegion = value;
					PropertyHasChanged(Properties.GetBy("TimeZoneId").Name);
				}
			}
		}
		#endregion

		#region Methods
		public Country GetCountry()
		{
			// With no country selected the cache is cleared and null is returned, so
			// GetDigitPattern and GetQualifiedName throw NullReferenceException in that state.
			if (mCountryRefId == Guid.Empty)
			{
				mCountry = null;
				return mCountry;
			}

			// The country is fetched again only when nothing is cached or the selected ID has
			// moved away from the cached country's ID.
			if (mCountry == null || mCountry.ID != this.mCountryRefId)
				mCountry = Country.GetByID(mCountryRefId);

			return mCountry;
		}

		public string GetDigitPattern()
		{
			// The country code is joined directly to the area code with no separator, e.g. "44"
			// and "113" give "44113".
			return GetCountry().CountryCode + Code;
		}

		public string GetQualifiedName()
		{
			// The result has the form "Name,CountryName" with no space after the comma.
			return string.Format("{0},{1}", Name, GetCountry().Name);
		}

		public void SetCountry(Country value)
		{
			if (mCountry != value)
			{
				mCountry = value;
				// Setting the country also keeps CountryRefId in step, and null maps to
				// Guid.Empty, which the country rule rejects as not selected.
				CountryRefId = mCountry == null ? Guid.Empty : mCountry.ID;
			}
		}
		#endregion

		#region Enitiy<T> overrides

		public override EntityCriteria GetDeleteCriteria()
		{
			EntityCriteria lDeleteCriteria = base.GetDeleteCriteria();
			// Batch delete is switched off so that each area passes through DeleteCommandPreOp and
			// its city exchanges are removed before it.
			lDeleteCriteria.SupportsBatchDelete = false;
			return lDeleteCriteria;
		}

		protected override void AddBusinessRules()
		{
			RuleArgs lNameRuleArgs = new RuleArgs(Properties.Name.Name, RuleSeverity.Error);
			lNameRuleArgs.Description = string.Format(Resources.Invalid_EmptyField, Resources.Name);
			// The Name, Code and Country rules are all errors at priority 1, so any one of them
			// blocks a save.
			ValidationRules.AddRule(CommonRules.StringRequired, lNameRuleArgs, 1);

			RuleArgs lCodeRuleArgs = new RuleArgs(Properties.Code.Name, RuleSeverity.Error);
			lCodeRuleArgs.Description = string.Format(Resources.Invalid_EmptyField, Resources.AreaCityCode);
			ValidationRules.AddRule(CommonRules.StringRequired, lCodeRuleArgs, 1);

			ValidationRules.AddRule(CommonRules.EmptyGuidValdation, new RuleArgs(Properties.CountryRefId.Name, RuleSeverity.Error)
				{ Description = string.Format(Resources.Invalid_NotSelected, Resources.Country) }, 1);
		}

		protected override string[] ConstraintValues()
		{
			// Uniqueness is checked on the table name plus the area name, so two areas cannot
			// share a name even under different countries.
			return new string[] { TableName, Name };
		}

		protected override void LoadFields(IQueryResult aQueryResult)
		{
			mCode = aQueryResult.GetField<string>(Properties.Code);
			// The Name and ID fields are not read here; the base entity loads them.
			mCountryRefId = aQueryResult.GetField<Guid>(Properties.CountryRefId);
			mIsUserDefined = aQueryResult.GetField<bool>(Properties.IsUserDefined);
			mTimeZoneRegion = aQueryResult.GetField<TimeZoneRegion>(Properties.TimeZoneId);
		}

		protected override void AdditionalParams(System.Collections.Generic.IDictionary<string, object> aParams)
		{
			AddParamTo(aParams, Properties.Code, Code);
			AddParamTo(aParams, Properties.CountryRefId, CountryRefId);
			AddParamTo(aParams, Properties.IsUserDefined, IsUserDefined);
			AddParamTo(aParams, Properties.TimeZoneId, TimeZoneId);
		}

		protected override void DeleteCommandPreOp(EntityCriteria aCriteria, IDbCommand aCommand)
		{
			// Child city exchanges are loaded and deleted before the area row, so none are left
			// pointing at a deleted area.
			new CityExchangeCollection().WhereBelongsToArea(aCriteria.Entity).Load().DeleteAll();
		}
		#endregion

		/// <summary>
		/// Properties Metadata for <see cref="AreaCityCode"/>
		/// </summary>
		public static class Properties
		{
			private static AreaCityCode local;
			private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;

			#region AreaCityCode properties

			public static Csla.PropertyInfo<string> Code =
				RegisterProperty<string>(
					typeof(AreaCityCode), new Csla.PropertyInfo<string>("Code", Resources.AreaCityCode, string.Empty, Csla.RelationshipTypes.LazyLoad)
					{ FieldName = "AreaCityCode", FieldType = typeof(string) });

			public static Csla.PropertyInfo<bool> IsUserDefined =
				RegisterProperty<bool>(
				typeof(AreaCityCode), new Csla.PropertyInfo<bool>("IsUserDefined", "IsUserDefined", false, Csla.RelationshipTypes.LazyLoad)
				{ FieldName = "UserDefined", FieldType = typeof(bool) });

			public static Csla.PropertyInfo<Guid> CountryRefId =
				RegisterProperty<Guid>(
				typeof(AreaCityCode), new Csla.PropertyInfo<Guid>("CountryRefId", "CountryRefId", Guid.Empty, Csla.RelationshipTypes.LazyLoad)
				{ FieldName = "FKCountry", FieldType = typeof(Guid) });

			public static Csla.PropertyInfo<TimeZoneRegion> TimeZoneId =
				RegisterProperty<TimeZoneRegion>(
				typeof(AreaCityCode), new Csla.PropertyInfo<TimeZoneRegion>("TimeZoneId", "TimeZoneId", TimeZoneRegion.Eastern_Standard_Time, Csla.RelationshipTypes.LazyLoad)
				{ FieldName = "TimeZoneId", FieldType = typeof(int) });

			public static Csla.PropertyInfo<Guid> ID =
				RegisterProperty<Guid>(
				typeof(AreaCityCode), new Csla.PropertyInfo<Guid>("ID", "ID", Guid.Empty, Csla.RelationshipTypes.LazyLoad)
				{ FieldName = "Pkey", FieldType = typeof(Guid) });

			public static Csla.PropertyInfo<string> Name =
				RegisterProperty<string>(
				typeof(AreaCityCode), new Csla.PropertyInfo<string>("Name", Resources.Name, string.Empty, Csla.RelationshipTypes.LazyLoad)
				{ FieldName = "Name", FieldType = typeof(string) });

			public static Csla.PropertyInfo<System.DateTime> Created =
				RegisterProperty<System.DateTime>(
				typeof(AreaCityCode), new Csla.PropertyInfo<System.DateTime>("Created", Resources.Created, DateTime.MinValue, Csla.RelationshipTypes.LazyLoad)
				{ FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });

			public static Csla.PropertyInfo<System.DateTime> LastModified =
				RegisterProperty<System.DateTime>(
				typeof(AreaCityCode), new Csla.PropertyInfo<System.DateTime>("LastModified", Resources.LastModified, DateTime.MinValue, Csla.RelationshipTypes.LazyLoad)
				{ FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });

			public static Csla.PropertyInfo<string> CreatedBy =
				RegisterProperty<string>(
				typeof(AreaCityCode), new Csla.PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, Csla.RelationshipTypes.LazyLoad)
				{ FieldName = "CreatedBy", FieldType = typeof(string) });

			public static Csla.PropertyInfo<string> LastModifiedBy =
				RegisterProperty<string>(
				typeof(AreaCityCode), new Csla.PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, Csla.RelationshipTypes.LazyLoad)
				{ FieldName = "ModifiedBy", FieldType = typeof(string) });

			public static Csla.PropertyInfo<Guid> SiteRefId =
				RegisterProperty<Guid>(
				typeof(AreaCityCode), new Csla.PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, Csla.RelationshipTypes.LazyLoad)
				{ FieldName = "", FieldType = typeof(Guid) });
			#endregion

			static Properties()
			{ }

			private static AreaCityCode Local
			{
				get
				{
					// The null check is outside the lock, so two threads can each build an
					// instance; this is harmless because Local is used only to read registered
					// property metadata.
					if (local == null)
					{ lock (sync) { local = new AreaCityCode(); } }

					return local;
				}
			}

			internal static void Initialize()
			{
				//Local will be initilialized of first reference and which will call this static constructor first.
				Entity<AreaCityCode>.Properties.Name.FieldName = Name.FieldName;
				Entity<AreaCityCode>.Properties.ID.FieldName = ID.FieldName;
			}

			public static Csla.Core.IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}

			public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
			{
				// The dictionary is built once, under a lock, from the registered properties and
				// keyed by property name; later calls reuse it.
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
						{ mPropInfoLookup[aInfo.Name] = aInfo; });
					}
				}
				return mPropInfoLookup;
			}

			static object sync = new object();
			static object lLookupSync = new object();
		}
	}

	/// <summary>
	/// Represents a collection of <see cref="AreaCityCode"/> objects.
	/// </summary>
	[Serializable]
	public class AreaCityCodeCollection : EntityCollection<AreaCityCodeCollection, AreaCityCode>
	{
		internal static AreaCityCodeCollection Get(IDataReader aDataReader)
		{
			return new AreaCityCodeCollection(aDataReader);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AreaCityCodeCollection"/> object in memory.
		/// </summary>
		public AreaCityCodeCollection()
		{ }

		private AreaCityCodeCollection(IDataReader aDataReader)
			: base(aDataReader)
		{ }

		/// <summary>
		/// Creates a filter to restrict the set to <see cref="AreaCityCode"/> objects
		/// that belong to a particular country.
		/// </summary>
		/// <param name="aCountryId">The ID of the country.</param>
		/// <returns>The current collection instance.</returns>
		public AreaCityCodeCollection WhereBelongsToCountry(Guid aCountryId)
		{
			return Where(AreaCityCode.Properties.CountryRefId, aCountryId);
		}

		/// <summary>
		/// Loads the object collection with <see cref="AreaBaseLookupValue"/> objects
		/// that matches the restriction specified by the user
		/// </summary>
		/// <returns>An AreaBaseLookupValue object collection.</returns>
		public System.Collections.Generic.IList<AreaBaseLookupValue> LoadAreaBaseLookupValuesList()
		{
			//special case for areabase since for performance we need to disable paging for below query.
			EntityCollectionCriteria lCriteria = null;
			System.Collections.Generic.IList<AreaBaseLookupValue> lAreaBaseLookupList;

			OrderBy(AreaCityCode.Properties.Name);

			lCriteria = new EntityCollectionCriteria(typeof(AreaCityCodeCollection),
				AreaCityCode.Properties.GetAll())
			{
				TableName = this.TableName,
				OrderByInfos = this.GetOrderBy(),
				WhereInfos = base.GetWhereInfos()
			};

			try
			{
				//Area base list will populate the particular 'database' and this database 
				//corresponds to the country from the ControlBar of the UI that user selected.
				//Use this list for UI where UI needs to display AreaBase list.
				lAreaBaseLookupList = Csla.DataPortal.Execute<AreaBaseLookupValueCommand>(new AreaBaseLookupValueCommand(lCriteria)).Result;
			}
			catch (Csla.DataPortalException aDataPortalEx)
			{
				// A ConfigException wrapped by the data portal is unwrapped and rethrown so
				// callers can catch it directly; every other error keeps its DataPortalException
				// wrapper.
				if (aDataPortalEx.GetBaseException() is ConfigException)
					throw aDataPortalEx.GetBaseException();

				throw;
			}
			return lAreaBaseLookupList;
		}

		protected override string TableName
		{
			get { return Entity<AreaCityCode>.TableName; }
		}
	}
}
