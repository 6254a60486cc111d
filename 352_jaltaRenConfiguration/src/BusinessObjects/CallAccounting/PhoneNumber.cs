/*
 * Represents a call-accounting phone number made of a country, an area/city code and a city
 * exchange. It loads from the vw_PhoneNumbers view and saves through stored procedures. The Guid
 * reference setters fill in names and codes from the referenced Country, AreaCityCode and
 * CityExchange records, which are cached in non-undoable fields, and DialingNumber is computed
 * from those parts. Each number shares its ID with a location entity chosen by SubmitType; that
 * entity is notified when the number is saved and is deleted along with it. Static helpers find
 * the media server for a port or SIP endpoint, work out a caller's time zone, and turn a dialed
 * destination into a fully qualified number with national or international prefixes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Configuration;
using System.Data;
using System.Text;
using Csla;
using Csla.Core;
using Csla.Validation;

using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using PF = jaltaRen.Configuration.BusinessObjects.Properties;
using RE = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
using EnterpriseConfigTypes = jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using PHM = jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;
using jaltaRen.Configuration.BusinessObjects.OCS;

using jaltaRen.Lookup;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
	[Serializable]
	public class PhoneNumber : Entity<PhoneNumber>, INamedDigitPattern
	{
		/// <summary>
		/// LoadFields overwrites this from the CityUserDefined or AreaCityUserDefined column, and
		/// Copy resets it to UserDefined.
		/// </summary>
		private PhoneNumberType m_type = PhoneNumberType.UserDefined;
		private Guid m_countryCodeRefID;
		private Guid m_aredCodeRefID;
		private Guid m_cityCodeRefID;
		private string m_areaName = string.Empty;
		private string m_areaCityNumber = string.Empty;
		private string m_cityName = string.Empty;
		private string m_cityExchangeCode = string.Empty;
		private PhoneNumberClassification mSubmitType;
		private string m_contactName = string.Empty;
		private string m_dialingNumber = string.Empty;
		private bool m_HideInReports;
		private int mCityUserDefined;
		private int mAreaUserDefined;
		private TimeZoneRegion mTimeZoneId;
		/// <summary>
		/// Lookup caches filled by GetCountry, GetAreaCity and GetCity. NotUndoable keeps them out
		/// of CSLA undo snapshots, and GetCountry and GetAreaCity reload their cache whenever its
		/// ID no longer matches the reference field.
		/// </summary>
		[NotUndoable]
		private Country m_country;
		[NotUndoable]
		private AreaCityCode m_areaCode;
		[NotUndoable]
		private CityExchange m_cityExchange;

		[PropertyMetadata("ContactName")]
		public string ContactName
		{
			get { return m_contactName; }
			set
			{
				// The string setters compare the new value with the current field using Equals, so
				// assigning the same text again raises no notification.
				if (!m_contactName.Equals(value))
				{
					m_contactName = value;
					PropertyHasChanged(Properties.ContactName);
				}
			}
		}

		[PropertyMetadata("CityExchangeCode")]
		public string CityExchangeCode
		{
			get { return m_cityExchangeCode; }
			set
			{
				// DialingNumber is notified too because its getter concatenates this code.
				if (!m_cityExchangeCode.Equals(value))
				{
					m_cityExchangeCode = value;
					PropertyHasChanged(Properties.CityExchangeCode);
					PropertyHasChanged(Properties.DialingNumber);
				}
			}
		}

		[PropertyMetadata("CityName")]
		public string CityName
		{
			get { return m_cityName; }
			set
			{
				if (!m_cityName.Equals(value))
				{
					m_cityName = value;
					PropertyHasChanged(Properties.CityName);
				}
			}
		}

		[PropertyMetadata("AreaCityNumber", "AreaCityCode")]
		public string AreaCityNumber
		{
			get { return m_areaCityNumber; }
			set
			{
				if (!m_areaCityNumber.Equals(value))
				{
					m_areaCityNumber = value;
					PropertyHasChanged(Properties.AreaCityNumber);
					// The area number is the middle part of the computed DialingNumber, so
					// bindings to DialingNumber are refreshed as well.
					PropertyHasChanged(Properties.DialingNumber);
				}
			}
		}

		[PropertyMetadata("AreaName")]
		public string AreaName
		{
			get { return m_areaName; }
			set
			{
				if (!m_areaName.Equals(value))
				{
					m_areaName = value;
					PropertyHasChanged(Properties.AreaName);
				}
			}
		}

		[PropertyMetadata("CountryCodeID")]
		public Guid CountryCodeRefId
		{
			get { return m_countryCodeRefID; }
			set
			{
				if (!m_countryCodeRefID.Equals(value))
				{
					m_countryCodeRefID = value;
					// Name follows the selected country's name. GetCountry returns null for an
					// empty or unknown ID, and Name is then left as it was.
					Country country = GetCountry();
					if (country != null)
						Name = country.Name;
					PropertyHasChanged(Properties.CountryCodeRefId);
					// DialingNumber begins with the country code, so a new country changes it.
					PropertyHasChanged(Properties.DialingNumber);
				}
			}
		}

		[PropertyMetadata("AreaCodeID")]
		public Guid AreaCodeRefId
		{
			get { return m_aredCodeRefID; }
			set
			{
				if (!m_aredCodeRefID.Equals(value))
				{
					m_aredCodeRefID = value;

					// Setting the area to Guid.Empty makes GetAreaCity return null, so both the
					// number and the name are reset to empty. They go through the public setters,
					// which raise their own notifications, including DialingNumber.
					AreaCityCode areaCity = GetAreaCity();
					AreaCityNumber = areaCity != null ? areaCity.Code : String.Empty;
					AreaName = areaCity != null ? areaCity.Name : String.Empty;

					PropertyHasChanged(Properties.AreaCodeRefId);
				}
			}
		}

		[PropertyMetadata("CityID")]
		public Guid CityCodeRefId
		{
			get { return m_cityCodeRefID; }
			set
			{
				if (!m_cityCodeRefID.Equals(value))
				{
					m_cityCodeRefID = value;

					// Unlike the area setter, a city that cannot be resolved leaves CityName as it
					// was.
					CityExchange city = GetCity();

					if (city != null)
					{
						CityName = city.Name;
					}

					PropertyHasChanged(Properties.CityCodeRefId);
				}
			}
		}

		[PropertyMetadata("DialingNumber")]
		public string DialingNumber
		{
			get
			{
				// Built on every read from the cached country's code plus AreaCityNumber and
				// CityExchangeCode. For example, country code "1", area "555" and exchange "0100"
				// give "15550100". Without a resolvable country the result is empty, whatever the
				// other parts hold.
				Country country = GetCountry();
				if (country != null)
					return (country.CountryCode + AreaCityNumber + CityExchangeCode);

				return String.Empty;
			}

			set
			{
				// The setter stores m_dialingNumber, which is loaded from the DialingNumber
				// column, and raises the change notification; the getter above computes its value
				// from the parts instead.
				if (!m_dialingNumber.Equals(value))
				{
					m_dialingNumber = value;
					PropertyHasChanged(Properties.DialingNumber);
				}
			}
		}

		[PropertyMetadata("HideInReports")]
		public bool HideInReports
		{
			get { return m_HideInReports; }
			set
			{
				if (!m_HideInReports.Equals(value))
				{
					m_HideInReports = value;
					PropertyHasChanged(Properties.HideInReports);
				}
			}
		}

		/// <summary>
		/// Gets or sets the time zone id.
		/// </summary>
		/// <value>The time zone id.</value>
		[PropertyMetadata("TimeZoneId", FieldType = typeof(int))]
		public TimeZoneRegion TimeZoneId
		{
			// The column is an int; the static constructor registers the conversion between that
			// int and TimeZoneRegion.
			get { return mTimeZoneId; }
			set
			{
				if (!mTimeZoneId.Equals(value))
				{
					mTimeZoneId = value;
					PropertyHasChanged(Properties.TimeZoneId);
				}
			}
		}

		[PropertyMetadata("CityUserDefined")]
		public int CityUserDefined
		{
			get { return mCityUserDefined; }
			// SetPropertyValue is the CSLA helper that compares, assigns and raises the change
			// notification in one call.
			set { SetPropertyValue(ref mCityUserDefined, value, Properties.CityUserDefined); }
		}

		[PropertyMetadata("AreaCityUserDefined")]
		public int AreaUserDefined
		{
			get { return mAreaUserDefined; }
			set { SetPropertyValue(ref mAreaUserDefined, value, Properties.AreaUserDefined); }
		}

		[Browsable(false)]
		public PhoneNumberType Type
		{
			get { return m_type; }
			// Type and SubmitType are hidden from property grids and are notified by plain string
			// names rather than by registered PropertyInfo objects.
			set { SetPropertyValue(ref m_type, value, "Type"); }
		}

		[Browsable(false)]
		public PhoneNumberClassification SubmitType
		{
			get { return mSubmitType; }
			set { SetPropertyValue(ref mSubmitType, value, "SubmitType" ); }
		}

		/// <summary>
		/// Both rules run at priority 1. A Template type yields only a warning, while a
		/// DialingNumber that LocationTree rejects is an error carrying the ErrorInvalidPhoneNumber
		/// text.
		/// </summary>
		protected override void AddBusinessRules()
		{
			// call base when overriding this method.
			base.AddBusinessRules();

			// you can add additional rules here
			ValidationRules.AddRule<PhoneNumber, RuleArgs>(CheckPhoneNumberType, new RuleArgs("Type", RuleSeverity.Warning), 1);

			ValidationRules.AddRule<PhoneNumber, RuleArgs>(CheckDigitPattern
															, new RuleArgs(Properties.DialingNumber.Name
																								, RuleSeverity.Error
																								, PF.Resources.ErrorInvalidPhoneNumber)
															, 1);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PhoneNumber"/> class.
		/// </summary>
		internal PhoneNumber() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PhoneNumber"/> class.
		/// </summary>
		/// <param name="aResult">The result.</param>
		/// <param name="aIsChild">if set to <c>true</c> [is child].</param>
		public PhoneNumber(IQueryResult aResult, bool aIsChild)
			: base(aResult, aIsChild) { }

		/// <summary>
		/// Loads the fields.
		/// </summary>
		/// <param name="aQueryResult">The query result.</param>
		protected override void LoadFields( IQueryResult aQueryResult )
		{
			m_areaName = aQueryResult.GetField<string>( Properties.AreaName ) ?? String.Empty;
			m_areaCityNumber = aQueryResult.GetField<string>( Properties.AreaCityNumber ) ?? String.Empty;
			// The string fields are defaulted to empty. The property setters call
			// Equals on the field, so they must never be null.
			m_cityName = aQueryResult.GetField<string>( Properties.CityName ) ?? String.Empty;
			m_cityExchangeCode = aQueryResult.GetField<string>( Properties.CityExchangeCode ) ?? String.Empty;
			m_contactName = aQueryResult.GetField<string>( Properties.ContactName ) ?? String.Empty;
			m_aredCodeRefID = aQueryResult.GetField<Guid>( Properties.AreaCodeRefId );
			m_cityCodeRefID = aQueryResult.GetField<Guid>( Properties.CityCodeRefId );
			m_countryCodeRefID = aQueryResult.GetField<Guid>( Properties.CountryCodeRefId );
			m_dialingNumber = aQueryResult.GetField<string>( Properties.DialingNumber ) ?? String.Empty;

			m_HideInReports = aQueryResult.GetField<bool>( Properties.HideInReports );

			mCityUserDefined = aQueryResult.GetField<int>( Properties.CityUserDefined );
			mAreaUserDefined = aQueryResult.GetField<int>( Properties.AreaUserDefined );
			// Type is read from the CityUserDefined column; only when that value is Template is it
			// replaced by the value of the AreaCityUserDefined column just below.
			m_type = (PhoneNumberType)aQueryResult.GetField<int>( Properties.CityUserDefined.FieldName );

			mTimeZoneId = aQueryResult.GetField<TimeZoneRegion>( Properties.TimeZoneId );

			if ( m_type == PhoneNumberType.Template )
				m_type = (PhoneNumberType)aQueryResult.GetField<int>( Properties.AreaUserDefined.FieldName );

			// If the city code is empty, it must be an area code-city code combo, otherwise it must be a city exhcnage number combo
			if ( CityCodeRefId == Guid.Empty )
			{
				mSubmitType = PhoneNumberClassification.AreaCityCode;
			}
			else if ( String.IsNullOrWhiteSpace( ContactName ) )
			{
				mSubmitType = PhoneNumberClassification.CityExchange;
			}
			else
				mSubmitType = PhoneNumberClassification.ContactName;

			// Called only to fill the m_country cache, so DialingNumber and later reads reuse the
			// loaded country while the ID stays the same.
			GetCountry();
		}

		protected override string[] ConstraintValues()
		{
			return new string[] { };
		}

		#region Queries

		protected override void AdditionalParams( IDictionary<string, object> aParams )
		{
			
		}

		protected override void InsertUpdateCommandSetup(IDbCommand command)
		{
			// Clearing first ensures that only the parameters added below reach the procedure.
			command.Parameters.Clear();
			command.CommandType = CommandType.StoredProcedure;
			command.CommandText = "proc_InsertUpdate_PhoneNumber";

			mDbWrapper.AddParamWithValue(command, Properties.ID, ID);
			mDbWrapper.AddParamWithValue(command, Properties.CountryCodeRefId, CountryCodeRefId);
			mDbWrapper.AddParamWithValue(command, Properties.AreaCodeRefId, AreaCodeRefId);
			// Some parameters use the procedure's own names: AreaCityNumber is sent as @AreaCode,
			// CityName as @CityExchangeName and CityExchangeCode as @CityExchangeNumber.
			mDbWrapper.AddParamWithValue(command, "@AreaCodeName", AreaName);
			mDbWrapper.AddParamWithValue(command, "@AreaCode", AreaCityNumber);
			mDbWrapper.AddParamWithValue(command, Properties.CityCodeRefId, CityCodeRefId);
			mDbWrapper.AddParamWithValue(command, "@CityExchangeName", CityName);
			mDbWrapper.AddParamWithValue(command, "@CityExchangeNumber", CityExchangeCode);
			mDbWrapper.AddParamWithValue(command, Properties.ContactName, ContactName);
			// A single procedure handles both cases, so it receives IsNew together with SubmitType
			// as an integer.
			mDbWrapper.AddParamWithValue(command, "@IsNew", IsNew);
			mDbWrapper.AddParamWithValue(command, "@type", (int)SubmitType);
			mDbWrapper.AddParamWithValue(command, Properties.HideInReports, HideInReports);
			mDbWrapper.AddParamWithValue(command, "@Created", Created);
			mDbWrapper.AddParamWithValue(command, Properties.CreatedBy, CreatedBy);
			mDbWrapper.AddParamWithValue(command, "@LastModified", LastModified);
			mDbWrapper.AddParamWithValue(command, "@LastModifiedBy", LastModifiedBy);
			mDbWrapper.AddParamWithValue(command, "@TimeZoneId", TimeZoneId);
		}

		protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
		{
			// After the row is written, the matching location entity is reported to Enterprise as
			// added or edited, depending on IsNew.
			ChangeSubEntity(GetLocationEntity(), IsNew
																					 ? EnterpriseConfigTypes.EntityDataChangeType.Add
																					 : EnterpriseConfigTypes.EntityDataChangeType.Edit);
		}

		protected override void SetupDeleteCommand(IDbCommand command, EntityCriteria criteria)
		{
			// If criteria.Entity is null or not a PhoneNumber, the command is left as it is.
			PhoneNumber p = criteria.Entity as PhoneNumber;

			if (p != null)
			{
				command.Parameters.Clear();
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "proc_DeletetblConfig_CA_PhoneNumber";

				// The phone number's ID is passed as the area code ID for area-city numbers and as
				// the city ID otherwise, with Guid.Empty in the other parameter.
				bool isAreaCityCode = p.SubmitType == PhoneNumberClassification.AreaCityCode;
				mDbWrapper.AddParamWithValue(command, Properties.AreaCodeRefId, isAreaCityCode ? p.ID : Guid.Empty);
				mDbWrapper.AddParamWithValue(command, "@CityCodeID", isAreaCityCode ? Guid.Empty : p.ID);
			}
		}

		protected override void DeleteCommandPreOp(EntityCriteria aCriteria, IDbCommand aCommand)
		{
			// Reloads the phone number by the criteria ID to find its location entity.
			// ChangeSubEntity then deletes and force-saves that entity, because Delete is not an
			// insert/update change type.
			ChangeSubEntity(GetByID(aCriteria.ID).GetLocationEntity(), EnterpriseConfigTypes.EntityDataChangeType.Delete);
		}

		/// <summary>
		/// Allows derrived classes to provide their own unique constraint exception for this entity
		/// </summary>
		/// <returns>The exception thrown to the calling layer</returns>
		protected override UniqueConstraintException GenerateUniquenessException()
		{
			// Reports the clashing area/city code and exchange code, and sets the flag that makes
			// the friendly uniqueness message replace the exception's default text.
			UniqueConstraintException vUCE = new UniqueConstraintException(
				 new Hashtable { { "AreaCityCode", GetAreaCity().Code }, { "CityExchangeCode", CityExchangeCode } });
			vUCE.SetFriendlyErrorMessage(RE.ErrorPhoneNumberUniqueness);
			vUCE.UseFriendlyErrorMessageOverride = true;

			return vUCE;
		}

		#region Validation logic

		private static bool CheckPhoneNumberType(PhoneNumber entity, RuleArgs aArgs)
		{
			// A Template type returns false with the WarningTemplatedData text. Because the rule
			// is registered with Warning severity, this flags the object without making it invalid
			// the way the Error rule does.
			if (entity.Type == PhoneNumberType.Template)
			{
				aArgs.Description = RE.WarningTemplatedData;
				return false;
			}

			return true;
		}

		#endregion

		#endregion Queries
		
		#region Properties

		public static class Properties
		{
			/// <summary>
			/// The lazily created instance exists only so GetAll can ask its FieldManager for the
			/// registered properties.
			/// </summary>
			private static PhoneNumber Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
						{
							local = new PhoneNumber();
						}
					}

					return local;
				}
			}
			private static PhoneNumber local;

			/// <summary>
			/// Each RegisterProperty call maps a property name to its view column through
			/// FieldName. Several columns differ from the property names, such as CountryCodeID,
			/// AreaCodeID, CityID and AreaCityUserDefined.
			/// </summary>
			public static readonly PropertyInfo<string> ContactName = RegisterProperty<string>(typeof(PhoneNumber),
				 new PropertyInfo<string>("ContactName", RE.ContactName)
				 {
					 FieldName = "ContactName",
					 FieldType = typeof(string)
				 });

			public static readonly PropertyInfo<string> CityExchangeCode = RegisterProperty<string>(typeof(PhoneNumber),
				 new PropertyInfo<string>("CityExchangeCode", RE.CityExchangeCode)
				 {
					 FieldName = "CityExchangeCode",
					 FieldType = typeof(string)
				 });

			public static readonly PropertyInfo<string> CityName = RegisterProperty<string>(typeof(PhoneNumber),
				 new PropertyInfo<string>("CityName", RE.CityName)
				 {
					 FieldName = "CityName",
					 FieldType = typeof(string)
				 });

			public static readonly PropertyInfo<string> AreaCityNumber = RegisterProperty<string>(typeof(PhoneNumber),
				 new PropertyInfo<string>("AreaCityNumber", RE.AreaCityCode)
				 {
					 FieldName = "AreaCityNumber",
					 FieldType = typeof(string)
				 });

			public static readonly PropertyInfo<string> AreaName = RegisterProperty<string>(typeof(PhoneNumber),
				 new PropertyInfo<string>("AreaName", RE.AreaName)
				 {
					 FieldName = "AreaName",
					 FieldType = typeof(string)
				 });

			public static readonly PropertyInfo<Guid> CountryCodeRefId = RegisterProperty<Guid>(typeof(PhoneNumber),
				 new PropertyInfo<Guid>("CountryCodeRefId", "CountryCodeRefId")
				 {
					 FieldName = "CountryCodeID",
					 FieldType = typeof(Guid)
				 });

			public static readonly PropertyInfo<Guid> AreaCodeRefId = RegisterProperty<Guid>(typeof(PhoneNumber),
				 new PropertyInfo<Guid>("AreaCodeRefId", "AreaCodeRefId")
				 {
					 FieldName = "AreaCodeID",
					 FieldType = typeof(Guid)
				 });

			public static readonly PropertyInfo<Guid> CityCodeRefId = RegisterProperty<Guid>(typeof(PhoneNumber),
				 new PropertyInfo<Guid>("CityCodeRefId", "CityCodeRefId")
				 {
					 FieldName = "CityID",
					 FieldType = typeof(Guid)
				 });

			public static readonly PropertyInfo<string> DialingNumber = RegisterProperty<string>(typeof(PhoneNumber),
				 new PropertyInfo<string>("DialingNumber", RE.DialingNumber)
				 {
					 FieldName = "DialingNumber",
					 FieldType = typeof(string)
				 });
			public static readonly PropertyInfo<bool> HideInReports = RegisterProperty<bool>(typeof (PhoneNumber),
			                                                                                 new PropertyInfo<bool>(
			                                                                                    "HideInReports",
			                                                                                    "HideInReports",
			                                                                                    false)
			                                                                                 {
			                                                                                    FieldName = "HideInReports",
			                                                                                    FieldType = typeof(bool)
			                                                                                 });

			/// <summary>
			/// Gets the TimeZone ID property info.
			/// </summary>
			/// <value>The TimeZone ID property info.</value>
			public static readonly PropertyInfo<TimeZoneRegion> TimeZoneId = RegisterProperty<TimeZoneRegion>(typeof(PhoneNumber),
				 new PropertyInfo<TimeZoneRegion>("TimeZoneId", "TimeZoneId")
				 {
					 FieldName = "TimeZoneId",
					 FieldType = typeof(int)
				 });
			#region Virtual Columns

			/// <summary>
			/// These two columns feed their own properties and, in LoadFields, also the Type value.
			/// </summary>
			public static readonly PropertyInfo<int> CityUserDefined = RegisterProperty<int>(typeof(PhoneNumber)
				 , new PropertyInfo<int>("CityUserDefined", "CityUserDefined")
				 {
					 FieldName = "CityUserDefined",
					 FieldType = typeof(int)
				 });

			public static readonly PropertyInfo<int> AreaUserDefined = RegisterProperty<int>(typeof(PhoneNumber)
				 , new PropertyInfo<int>("AreaUserDefined", "AreaUserDefined")
				 {
					 FieldName = "AreaCityUserDefined",
					 FieldType = typeof(int)
				 });

			#endregion

			#region Inherited Property Info

			/// <summary>
			/// Declared here so the inherited ID and Name use this view's Pkey and Name columns.
			/// Initialize copies these FieldNames onto the base entity's PropertyInfo objects.
			/// </summary>
			public static readonly PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(PhoneNumber),
				 new PropertyInfo<Guid>("ID", "ID")
				 {
					 FieldName = "Pkey",
					 FieldType = typeof(Guid)
				 });

			public static readonly PropertyInfo<string> Name =
				RegisterProperty<string>(typeof(PhoneNumber),
				                         new PropertyInfo<string>("Name", RE.Name)
				                         {
					                         FieldName = "Name",
					                         FieldType = typeof (string)
				                         });

			/// <summary>
			/// The audit timestamps map to the CreatedOn and ModifiedOn columns, and the users to
			/// CreatedBy and ModifiedBy.
			/// </summary>
			public static readonly PropertyInfo<DateTime> Created =
				RegisterProperty<DateTime>(typeof(PhoneNumber),
				                           new PropertyInfo<DateTime>("Created", RE.Created)
				                           {
					                           FieldName = "CreatedOn",
					                           FieldType = typeof (DateTime)
				                           });

			public static readonly PropertyInfo<DateTime> LastModified =
				RegisterProperty<DateTime>(typeof(PhoneNumber),
				                           new PropertyInfo<DateTime>("LastModified", RE.LastModified)
				                           {
					                           FieldName = "ModifiedOn",
					                           FieldType = typeof (DateTime)
				                           });

			public static readonly PropertyInfo<string> CreatedBy =
				RegisterProperty<string>(typeof(PhoneNumber),
				                         new PropertyInfo<string>("CreatedBy", RE.CreatedBy)
				                         {
					                         FieldName = "CreatedBy",
					                         FieldType = typeof (string)
				                         });

			public static readonly PropertyInfo<string> LastModifiedBy =
				RegisterProperty<string>(typeof(PhoneNumber),
				                         new PropertyInfo<string>("LastModifiedBy", RE.LastModifiedBy)
				                         {
					                         FieldName = "ModifiedBy",
					                         FieldType = typeof (string)
				                         });

			public static readonly PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(PhoneNumber),
				 new PropertyInfo<Guid>("SiteRefId", RE.SiteRefId)
				 {
					 FieldName = "",
					 FieldType = typeof(Guid)
				 });

			#endregion

			private static readonly object sync = new object();
			private static readonly object lLookupSync = new object();
			/// <summary>
			/// Built once on the first GetAll call and shared by every caller afterwards;
			/// lLookupSync guards its creation.
			/// </summary>
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

			internal static void Initialize()
			{
				// The static constructor calls this right after setting the table name, before any
				// loading uses these fields.
				Entity<PhoneNumber>.Properties.Name.FieldName = Name.FieldName;
				Entity<PhoneNumber>.Properties.ID.FieldName = ID.FieldName;
			}

			public static IPropertyInfo GetBy(string propertyName)
			{
				// The dictionary's indexer throws KeyNotFoundException for a name that was never
				// registered.
				return GetAll()[propertyName];
			}

			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						// Keys are property names, not column names, and a name registered twice
						// keeps the last entry.
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => { mPropInfoLookup[aInfo.Name] = aInfo; });
					}
				}

				return mPropInfoLookup;
			}
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Runs once before PhoneNumber is first used. It sets the view name, applies the ID and
		/// Name column overrides, and registers the TimeZoneRegion-to-int conversion that matches
		/// the TimeZoneId column type.
		/// </summary>
		static PhoneNumber()
		{
			SetTableName("vw_PhoneNumbers");
			Properties.Initialize();

			// Numeric enum serialization
			PropertyConverter.GetInstance().Register(Properties.TimeZoneId, aZoneId => (int)aZoneId, aInt => (TimeZoneRegion)aInt);
		}

		#endregion
		#region Framework Region

		private static void ChangeSubEntity( IEntity aEntity, EnterpriseConfigTypes.EntityDataChangeType aChangeType )
		{
			// A null entity is ignored, so a number whose location record is missing saves or
			// deletes with no effect on it.
			if ( aEntity != null )
			{
				// Add and Edit only notify Enterprise. Other change types, such as Delete, mark
				// the entity deleted and persist it at once with ForceSave.
				if ( EnterpriseConfigTypes.EntityDataChange.IsInsertUpdate( aChangeType ) )
				{
					Enterprise.NotifyEntityChanged(aEntity, aChangeType);
				}
				else
				{
					aEntity.Delete();
					aEntity.ForceSave();
				}
			}
		}

		private IEntity GetLocationEntity()
		{
			// The phone number shares its ID with this location record, so the lookup uses ID
			// rather than the reference fields.
			if ( SubmitType == PhoneNumberClassification.AreaCityCode )
			{
				return AreaCityCode.GetByID( ID );
			}

			return CityExchange.GetByID( ID );
		}

		Country GetCountry()
		{
			// An empty ID clears the cache and yields null, and a cached country is reused only
			// while its ID matches. LookUpManager.CountryAll is tried first, with Country.GetByID
			// as the fallback when it yields null.
			if (m_countryCodeRefID == Guid.Empty)
			{
				m_country = null;
			}
			else if (m_country == null || m_country.ID != m_countryCodeRefID)
			{
				m_country = LookUpManager.CountryAll[m_countryCodeRefID] ?? Country.GetByID(m_countryCodeRefID);
			}

			return m_country;
		}
		AreaCityCode GetAreaCity()
		{
			// Same caching pattern as GetCountry, but the record always comes from
			// AreaCityCode.GetByID.
			if (m_aredCodeRefID == Guid.Empty)
			{
				m_areaCode = null;
			}
			else if (m_areaCode == null || m_areaCode.ID != m_aredCodeRefID)
			{
				m_areaCode = AreaCityCode.GetByID(m_aredCodeRefID);
			}

			return m_areaCode;
		}

		CityExchange GetCity()
		{
			// An empty city ID clears m_cityExchange and returns null.
			if (m_cityCodeRefID == Guid.Empty)
			{
				m_cityExchange = null;
			}
			else if (m_areaCode == null || m_areaCode.ID != m_cityCodeRefID)
			{
				m_cityExchange = CityExchange.GetByID(m_cityCodeRefID);
			}

			return m_cityExchange;
		}

		public override EntityCriteria GetDeleteCriteria()
		{
			// The criteria match the base class's except that batch deletion is turned off.
			EntityCriteria vEC = base.GetDeleteCriteria();
			vEC.SupportsBatchDelete = false;
			return vEC;
		}
		#endregion

		#region INamedDigitPattern Members

		public string GetDigitPattern()
		{
			// Both interface members delegate to the location entity, cast to INamedDigitPattern,
			// and return null when no location entity exists for this ID.
			INamedDigitPattern namedPattern = GetNamedPattern();
			if( namedPattern == null )
				return null;

			return namedPattern.GetDigitPattern();
		}

		public string GetQualifiedName()
		{
			INamedDigitPattern namedPattern = GetNamedPattern();
			if( namedPattern == null )
				return null;

			return namedPattern.GetQualifiedName();
		}

		public override IEntity Copy()
		{
			IEntity entity = base.Copy();

			( entity as PhoneNumber ).Type = PhoneNumberType.UserDefined;

			return entity;
		}

		private INamedDigitPattern GetNamedPattern()
		{
			return (INamedDigitPattern)GetLocationEntity();
		}

		private static bool CheckDigitPattern( PhoneNumber aPhoneNumber, RuleArgs aArgs )
		{
			// The property named in the rule arguments, here DialingNumber, is read by reflection,
			// and its string value is checked by LocationTree.IsValidDigitPattern.
			return LocationTree.IsValidDigitPattern( (string)
				jaltaRen.Framework.Common.Reflection.TypeUtil.GetPropertyValue( typeof( PhoneNumber ), aPhoneNumber, aArgs.PropertyName ) );
		}

		#endregion

		#region

		/// <summary>
		/// Appends the International prefix to the destination based on the destination country
		/// </summary>
		/// <param name="mediaServerCountry">Country of the source media server</param>
		/// <param name="destinationCountry">Country of the call destination</param>
		/// <param name="destination">Destination of the call</param>
		/// <param name="preferredIDDPrefix">IDD Prefix that has precendence over the default prefix of a country</param>
		/// <param name="internationalPrefix">StringBuilder used to build the international prefix for the destination</param>
		private static void BuildInternationalPrefix(
			Country mediaServerCountry
			, Country destinationCountry
			, string destination
			, string preferredIDDPrefix
			, ref StringBuilder internationalPrefix)
		{
			const string methodNameForLogging = "AppendInternationalPrefix";

			Logger.Log(Level.Debug, "{0} - The destination number {1} is International", methodNameForLogging, destination);

			// A non-blank preferredIDDPrefix takes precedence over the media server country's
			// first international dialing prefix; if neither exists, nothing is added at this
			// step.
			if (!String.IsNullOrWhiteSpace(preferredIDDPrefix))
			{
				internationalPrefix.Append(preferredIDDPrefix);
			}
			else if (mediaServerCountry.InternationalDialingPrefixes.Count > 0)
			{
				internationalPrefix.Append(mediaServerCountry.InternationalDialingPrefixes[0]);
			}

			// Append country code only if the destination had not already been dialed in a fully qualified format (when country is defined)
			if (destinationCountry != null
			&& !destination.StartsWith(destinationCountry.CountryCode))
			{
				Logger.Log(Level.Debug, "{0} - Appending country code {1} to international prefix {2} for destination {3}"
					, methodNameForLogging
					, destinationCountry.CountryCode
					, internationalPrefix.ToString()
					, destination);

				internationalPrefix.Append(destinationCountry.CountryCode);
			}

			// The whole accumulated prefix is compared, and the caller then appends the
			// destination to whatever is left.
			if (destination.StartsWith(internationalPrefix.ToString()))
			{
				Logger.Log(Level.Debug, "{0} - Clearing international prefix {1} because destination {2} already starts with it"
					, methodNameForLogging
					, internationalPrefix.ToString()
					, destination);

				internationalPrefix.Clear();
			}
		}

		public static IMediaServer GetMediaServerOfPortOrEndpoint( string portOrSipEndpoint )
		{
			//try to find a media server that contains a port with the matching directory number
			EndpointCollection endpoints = new EndpointCollection().Load();
			Endpoint endpoint = endpoints.FirstOrDefault(e => (e.Sip == portOrSipEndpoint) || (e.LineUri == portOrSipEndpoint));

			if (endpoint != null)
			{
				Logger.Log(Level.Debug, "{0} - Endpoint found with line URI [{1}] and SIP address [{2}]", "GetMediaServerOfPortOrEndpoint", endpoint.LineUri, endpoint.Sip);
				return endpoint.GetMediaServer();
			}

			// When no endpoint matches, the value is looked up as an extension's Reporting field,
			// and the first hit is used.
			Extension extension = new ExtensionCollection().Where(Extension.Properties.Reporting, portOrSipEndpoint).Load().FirstOrDefault();

			if (extension != null)
			{
				Logger.Log(Level.Debug, "{0} - Extension found: {1}", "GetMediaServerOfPortOrEndpoint", extension.Reporting);
				return extension.GetMediaServer();
			}

			// A null result makes GetTimeZoneRegion fall back to the default time zone.
			Logger.Log(Level.Warn, "{0} - Media server could not be found for port or endpoint [{1}]", "GetMediaServerOfPortOrEndpoint", portOrSipEndpoint);
			return null;
		}

		/// <summary>
		/// Determines the time zone.
		/// </summary>
		/// <param name="phoneNumber">The phone number.</param>
		/// <param name="ani">The ani.</param>
		/// <param name="portOrSipEndpoint">The port or sip endpoint.</param>
		/// <returns></returns>
		public static TimeZoneRegion GetTimeZoneRegion(string phoneNumber, string ani, string portOrSipEndpoint)
		{
			try
			{
				// If no media server is found, matcher stays null and the default time zone is
				// returned below.
				Guid areaCodeId = Guid.Empty;
				PHM.IPhoneNumberMatcher matcher = null;
				IMediaServer h323Server = GetMediaServerOfPortOrEndpoint(portOrSipEndpoint);

				if (h323Server != null)
				{
					areaCodeId = h323Server.AreaCodeID;
					matcher = PHM.PhoneNumberMatcherFactory.CreateFrom(h323Server);
				}

				if (matcher != null)
				{
					Logger.Log(Level.Debug, string.Format("{0} - PhoneNumberMatcher found, retreiving TimeZone", "GetTimeZoneRegion"));

					// The number is first expanded to include a country code, using the ANI,
					// before the matcher resolves it against the server's area code ID.
					phoneNumber = PHM.PhoneNumberMatcherFactory.GetPhoneNumberIncludingCountryCode(ani, phoneNumber, new Token("GetTimeZoneRegion"));

					IntelligentQueue.Callbacks.OutboundPhoneNumber outbound = matcher.GetOutboundFromPhoneNumber(phoneNumber, areaCodeId, null);
					Logger.Log(Level.Debug, string.Format("{0} - PhoneNumberMatcher found, TimeZone is: {1}", "GetTimeZoneRegion", outbound.TimeZone));
					return outbound.TimeZone;
				}

				Logger.Log(Level.Error, string.Format("{0} - Could not find PhoneNumberMatcher for Port DN: [{1}]", "GetTimeZoneRegion", portOrSipEndpoint));
				return PHM.LocationTree.DEFAULT_TIME_ZONE;
			}
			catch (Exception ex)
			{
				// Any exception along the way is logged and answered with the default time zone
				// instead of being rethrown.
				Logger.Log(Level.Error, string.Format("{0} - Exception occured: {1}", "GetTimeZoneRegion", ex.ToString()));
				return PHM.LocationTree.DEFAULT_TIME_ZONE;
			}
		}

		/// <summary>
		/// Returns a fulling qualified phone number  i.e. +44 (0) 123 456 7890 includes national, area code and country code prefixes (or international)
		/// </summary>
		/// <param name="portMediaServer">Media server handling the call</param>
		/// <param name="destination">Original destination address</param>
		/// <param name="destinationCountryID">Country ID of destination</param>
		/// <param name="destinationAreaCityCodeID">Area/city code ID of the destination</param>
		/// <param name="originalNationalPrefix">Specific national prefix to include when dialing the destination.  Used when telephone numbers are configured with alternate access codes</param>
		/// <param name="preferredIDDPrefix">Specific international prefix to include when dialing the destination.  Used when telephone numbers are configured with alternate access codes</param>
		/// <returns>Fully qualified phone number</returns>
		public static string GetFullyQualifiedPhoneNumber(IMediaServer portMediaServer, string destination, Guid destinationCountryID, Guid destinationAreaCityCodeID, string originalNationalPrefix = null, string preferredIDDPrefix = null)
		{
			StringBuilder newPhoneNumber = new StringBuilder();
			bool isNational = false;
			bool isInternational = false;

			#region Remove Digits from dialing string predefined dialed code

			// CharactersToBeRemoved is a pipe-separated list, and each trimmed entry found in the
			// destination is removed along with all spaces. Without the setting, parentheses,
			// hyphens and spaces are stripped only when a parenthesis or hyphen appears, so "(020)
			// 555-0100" becomes "0205550100".
			string charactersToBeRemoved = ConfigurationManager.AppSettings["CharactersToBeRemoved"];
			if (!string.IsNullOrEmpty(charactersToBeRemoved))
			{
				foreach (string charToBeRemoved in Convert.ToString(charactersToBeRemoved).Split('|'))
				{
					if (destination.Contains(charToBeRemoved.Trim()))
					{
						destination = destination.Replace(charToBeRemoved.Trim(), string.Empty).Replace(" ", string.Empty);
					}
				}
			}
			else
			{
				if (destination.Contains("(") || destination.Contains(")") || destination.Contains("-"))
				{
					destination = destination.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
				}
			}

			#endregion

			// Both countries are resolved by ID from the LookUpManager country list.
			Country mediaServerCountry = LookUpManager.CountryAll.Find(c => c.ID == portMediaServer.CountryRefID);
			Country destinationCountry = LookUpManager.CountryAll.Find(c => c.ID == destinationCountryID);

			if (destinationCountry == null)
			{
				if (destinationCountryID != Guid.Empty)
				{
					Logger.Log(Level.Critical, "{0} - Country was not found for ID {1}", "GetFullyQualifiedPhoneNumber", destinationCountryID);
				}
				else
				{
					Logger.Log(Level.Diagnostic, "{0} - Country was not found because the provided destination country ID was an empty Guid", "GetFullyQualifiedPhoneNumber");
				}

				// For an unknown destination country, only the international prefix, without a
				// country code, is put in front, and no national or local classification is
				// attempted.
				BuildInternationalPrefix(mediaServerCountry, null, destination, preferredIDDPrefix, ref newPhoneNumber);
				return newPhoneNumber.Append(destination).ToString();
			}

			// The source area code drives the local checks below; when no record exists for the
			// server's area code ID it is null and those checks are skipped.
			AreaCityCode sourceAreaCode = Entity<AreaCityCode>.GetByID(portMediaServer.AreaCodeID);

			// National Call - Media Server in Same Country has a different area code to destination
			if (portMediaServer.CountryRefID == destinationCountryID && portMediaServer.AreaCodeID != destinationAreaCityCodeID)
			{
				isNational = true;
			}
			// Media Server in Different Country to destination, but same region
			else if (portMediaServer.CountryRefID != destinationCountryID && mediaServerCountry.RegionRefId != Guid.Empty && mediaServerCountry.RegionRefId == destinationCountry.RegionRefId)
			{
				isNational = true;
			}
			// Media Server and Destionaton in different countries which have different or undefined regions
			else if (portMediaServer.CountryRefID != destinationCountryID)
			{
				if (mediaServerCountry.RegionRefId == Guid.Empty || destinationCountry.RegionRefId == Guid.Empty || mediaServerCountry.RegionRefId != destinationCountry.RegionRefId)
				{
					isInternational = true;
				}
			}
			else
			{
				// If the destination number is a national destination but no national prefixes are dialed from the media server
				if (PF.Settings.Default.AlwaysAppendNationalDialingPrefixForLocalCalls && sourceAreaCode != null && destination.StartsWith(sourceAreaCode.Code))
				{
					isNational = true;
				}
			}

			if (isNational)
			{
				Logger.Log(Level.Info, "{0} - The phone number {1} is National", "GetFullyQualifiedPhoneNumber", destination);
				// A national prefix is added only if the destination does not already start with
				// one of the country's national prefixes. A non-null originalNationalPrefix
				// replaces the country's first prefix, and nothing is added when the country lists
				// no national prefixes.
				if (!mediaServerCountry.NationalDialingPrefixes.Any(destination.StartsWith))
				{
					if (mediaServerCountry.NationalDialingPrefixes.Count > 0)
					{
						newPhoneNumber.Append(originalNationalPrefix ?? mediaServerCountry.NationalDialingPrefixes[0]);
					}
				}
				else
				{
					Logger.Log(Level.Info, "{0} - The phone number {1} already starts with a national prefix", "GetFullyQualifiedPhoneNumber", destination);
				}
			}
			else if (isInternational)
			{
				BuildInternationalPrefix(mediaServerCountry, destinationCountry, destination, preferredIDDPrefix, ref newPhoneNumber);
			}
			// If the destination number is Local
			// OR If the destination number is dialed in national form but the destination is a local destination
			else if (destination.Length > portMediaServer.MinDigitsDialed && sourceAreaCode != null && destination.StartsWith(sourceAreaCode.Code) && destination.Length < portMediaServer.MaxDigitsDialed)
			{
				Logger.Log(Level.Info, "{0} - The phone number {1} is Local but is dialed in National form", "GetFullyQualifiedPhoneNumber", destination);
				if (!mediaServerCountry.NationalDialingPrefixes.Any(destination.StartsWith))
				{
					if (mediaServerCountry.NationalDialingPrefixes.Count > 0)
					{
						newPhoneNumber.Append(originalNationalPrefix ?? mediaServerCountry.NationalDialingPrefixes[0]);
					}
				}
				else
				{
					Logger.Log(Level.Info, "{0} - The phone number {1} already starts with a national prefix", "GetFullyQualifiedPhoneNumber", destination);
				}
			}
			else
			{
				// Local numbers get no prefix.
				Logger.Log(Level.Info, "{0} - The phone number {1} is Local", "GetFullyQualifiedPhoneNumber", destination);
			}

			// The prefix built above, possibly empty, is followed by the cleaned destination.
			string fullNumber = newPhoneNumber.Append(destination).ToString();
			Logger.Log(Level.Debug, "{0} - The fully qualified phone number is {1}", "GetFullyQualifiedPhoneNumber", fullNumber);
			return fullNumber;
		}
		#endregion
	}
}
