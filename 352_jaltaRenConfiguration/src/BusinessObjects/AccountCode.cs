/*
 * Defines the account-code business entity and a queryable collection of account codes. The entity
 * maps to the table set in its static constructor, and its Properties class registers the metadata
 * that links each property to a database column. Loading reads columns straight into backing
 * fields; saving sends them back as parameters, with the employee link left out of the insert and
 * update SQL. Validation requires a name and a reporting number, limits the number's length, and
 * bars "/" in names. The reserved reporting code "-1" skips the pattern check and has its
 * reporting number, name and classification flag locked against edits.
 */
using System.ComponentModel;
using System;
using System.Collections;
using System.Resources;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Util;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Common;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;

	[Serializable]
	public class AccountCode : Entity<AccountCode>, IReportingEntity
	{
		#region Constructors

		/// <summary>
		/// Reporting values treated as built-in codes by IsSystemReasonCode. That method lets them
		/// bypass the NumberOnly pattern check.
		/// </summary>
		private static readonly string[] mSystemAccountCodes = { "-1" };

		/// <summary>
		/// The order matters here. The table name and device type are set before
		/// Properties.Initialize, which copies this class's column names onto the base Entity
		/// property metadata.
		/// </summary>
		static AccountCode()
		{
			SetTableName( "tblConfig_AccountCode" );
			mDeviceType = Lookup.DeviceTypes.COMPASS;
			Properties.Initialize();
		}

		private string mReporting = string.Empty;
		private Guid mEmployeeRefId = Guid.Empty;

		private AccountCode()
		{
		}

		internal AccountCode( Guid id ) : base( id )
		{
		}

		public AccountCode( IQueryResult aResult, bool aIsChild ) : base( aResult, aIsChild )
		{
		}

		#region Static Helper Methods

		/// <summary>
		/// Each read returns a new, unsaved instance. It does not return a shared singleton.
		/// </summary>
		public static AccountCode EmptyAccountCode => new AccountCode();

		#endregion

		#endregion

		#region Fields

		private static readonly ResourceManager mResources = new ResourceManager( "jaltaRen.Configuration.Properties.Resources", typeof( AccountCode ).Assembly );

		private string mCategoryPath;
		private bool mIsClassificationCodeEnabled;
		private bool mIsManagedByEmployee;

		/// <summary>
		///     An Account Code signifies that an extension is authorized to place a call.
		///     Legacy systems specify the max number of digits for an Account code Reporting number as 12
		///     digits
		/// </summary>
		private const int mLongestAllowedAccountCode = 12;

        #endregion Fields

		#region Properties

		[PropertyMetadata( "IsClassificationCodeEnabled" )]
		public bool IsClassificationCodeEnabled
		{
			get => mIsClassificationCodeEnabled;

			set
			{
				if( !mIsClassificationCodeEnabled.Equals( value ) )
				{
					mIsClassificationCodeEnabled = value;
					PropertyHasChanged( "IsClassificationCodeEnabled" );
				}
			}
		}

		/// <summary>
		/// A linear Contains over mSystemAccountCodes. With the single entry "-1", a Reporting of
		/// "-1" returns true and "100" returns false.
		/// </summary>
		public bool IsSystemReasonCode()
		{
			return mSystemAccountCodes.Contains( Reporting );
		}

		[PropertyMetadata( "Reporting" )]
		public string Reporting
		{
			get => mReporting;

			// A null value is stored as an empty string, so mReporting is never null after a set.
			// An unchanged value raises no change notification.
			set
			{
				if( value == null )
				{
					value = string.Empty;
				}

				if( !mReporting.Equals( value ) )
				{
					mReporting = value;
					PropertyHasChanged( "Reporting" );
				}
			}
		}

		[PropertyMetadata( "CategoryPath" )]
		public string CategoryPath
		{
			get => mCategoryPath;
			set => SetPropertyValue( ref mCategoryPath, value, Properties.CategoryPath );
		}

		public bool IsManagedByEmployee
		{
			get => mIsManagedByEmployee;

			set
			{
				// There is no equality check here, so every assignment raises a change
				// notification, even when the value is the same.
				mIsManagedByEmployee = value;
				this.PropertyHasChanged( "IsManagedByEmployee" );
			}
		}

		[PropertyMetadata( "FKSite" )]
		public override Guid SiteRefId
		{
			get => base.SiteRefId;
			set => base.SiteRefId = value;
		}

		[PropertyMetadata( "Name" )]
		public override string Name
		{
			// Maps the stored text back to a resource key by searching the en-US resource set,
			// then returns that key's string in the current culture. If the stored text matches
			// "Default" under key K, the result is K's localized text. If the lookup yields null,
			// the stored text is returned unchanged.
			get => mResources.GetString( GetResourceNameByValue( base.Name ) ) ?? base.Name;
			set => base.Name = value ?? string.Empty;
		}

		[Browsable( false )]
		[PropertyMetadata( "FKEmployee" )]
		public Guid EmployeeRefId => mEmployeeRefId;

		#endregion

		#region Properties

		public static class Properties
		{
			#region Static
			
			/// <summary>
			/// Each PropertyInfo pairs a property name with its database column through FieldName.
			/// SiteRefId maps to FKSite, EmployeeRefId to FKEmployee, ID to Pkey, Created to
			/// CreatedOn and LastModified to ModifiedOn.
			/// </summary>
			public static readonly PropertyInfo<bool> IsClassificationCodeEnabled = RegisterProperty<bool>(
				typeof( AccountCode ),
				new PropertyInfo<bool>( "IsClassificationCodeEnabled", "IsClassificationCodeEnabled", false )
				{
					FieldName = "IsClassificationCodeEnabled",
					FieldType = typeof( bool ),
				}
			);

			public static readonly PropertyInfo<string> Reporting = RegisterProperty(
				typeof( AccountCode ),
				new PropertyInfo<string>( "Reporting", Resources.Reporting, string.Empty )
				{
					FieldName = "Reporting", FieldType = typeof( string )
				}
			);

			public static readonly PropertyInfo<string> CategoryPath = RegisterProperty( typeof( AccountCode ), new PropertyInfo<string>( "CategoryPath", "CategoryPath", string.Empty ) { FieldName = "CategoryPath", FieldType = typeof( string ) } );

			public static readonly PropertyInfo<Guid> SiteRefId = RegisterProperty( typeof( AccountCode ), new PropertyInfo<Guid>( "SiteRefId", Resources.SiteRefId, Guid.Empty ) { FieldName = "FKSite", FieldType = typeof( Guid ) } );

			public static readonly PropertyInfo<string> Name = RegisterProperty( typeof( AccountCode ), new PropertyInfo<string>( "Name", Resources.Name, string.Empty ) { FieldName = "Name", FieldType = typeof( string ) } );

			public static readonly PropertyInfo<Guid> EmployeeRefId = RegisterProperty(
				typeof( AccountCode ),
				new PropertyInfo<Guid>( 
					"EmployeeRefId", 
					"EmployeeRefId", 
					Guid.Empty 
				)
					{
						FieldName = "FKEmployee", 
						FieldType = typeof( Guid ) 
					} 
				);

			public static readonly PropertyInfo<Guid> ID = RegisterProperty( typeof( AccountCode ), new PropertyInfo<Guid>( "ID", "ID", Guid.Empty ) { FieldName = "Pkey", FieldType = typeof( Guid ) } );

			public static readonly PropertyInfo<DateTime> Created = RegisterProperty( typeof( AccountCode ), new PropertyInfo<DateTime>( "Created", Resources.Created, DateTime.MinValue ) { FieldName = "CreatedOn", FieldType = typeof( DateTime ) } );

			public static readonly PropertyInfo<DateTime> LastModified = RegisterProperty( typeof( AccountCode ), new PropertyInfo<DateTime>( "LastModified", Resources.LastModified, DateTime.MinValue ) { FieldName = "ModifiedOn", FieldType = typeof( DateTime ) } );

			public static readonly PropertyInfo<string> CreatedBy = RegisterProperty( typeof( AccountCode ), new PropertyInfo<string>( "CreatedBy", Resources.CreatedBy, string.Empty ) { FieldName = "CreatedBy", FieldType = typeof( string ) } );

			public static readonly PropertyInfo<string> LastModifiedBy = RegisterProperty( typeof( AccountCode ), new PropertyInfo<string>( "LastModifiedBy", Resources.LastModifiedBy, string.Empty ) { FieldName = "ModifiedBy", FieldType = typeof( string ) } );
			#endregion

			#region Private Methods
			static AccountCode _local;
			/// <summary>
			/// Creates a throwaway instance on first use. GetAll needs it only to reach the
			/// FieldManager's list of registered properties.
			/// </summary>
			private static AccountCode Local
			{
				get
				{
					if( ReferenceEquals( null, _local ) )
					{
						lock( sync )
						{
							_local = new AccountCode();
						}
					}
					return _local;
				}
			}
			#endregion

			#region Methods

			/// <summary>
			/// Called from the AccountCode static constructor. It makes the base Entity's Name and
			/// ID metadata use the same column names as this class.
			/// </summary>
			internal static void Initialize()
			{
				Entity<AccountCode>.Properties.Name.FieldName = Name.FieldName;
				Entity<AccountCode>.Properties.ID.FieldName = ID.FieldName;
			}

			static IDictionary<string, IPropertyInfo> mPropInfoLookup;
			static readonly object sync = new object();
			static readonly object lLookupSync = new object();

			/// <summary>
			/// Goes through the Dictionary indexer, so an unknown property name throws
			/// KeyNotFoundException instead of returning null.
			/// </summary>
			public static IPropertyInfo GetBy( string propertyName )
			{
				return GetAll()[ propertyName ];
			}

			/// <summary>
			/// Builds the name-to-metadata map once, under lLookupSync, and returns the cached map
			/// on later calls. If two registered properties share a name, the later one overwrites
			/// the earlier.
			/// </summary>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock( lLookupSync )
				{
					if( mPropInfoLookup == null )
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						 Local.FieldManager.GetRegisteredProperties()
							.ForEach( aInfo =>
							{
								mPropInfoLookup[aInfo.Name] = aInfo;
							} );
					}
				}
				
				return mPropInfoLookup;
			}
			#endregion
		}
		#endregion

		#region Overrides
		/// <summary>
		/// IsNonCompliant returns false only when Reporting is "-1". For that reserved code, writes
		/// to Reporting, Name and IsClassificationCodeEnabled are refused; every other code stays
		/// editable.
		/// </summary>
		protected override void AddCanWriteRules()
		{
			base.AddCanWriteRules();
			AddCanWriteRule( Properties.Reporting.Name, IsNonCompliant );
			AddCanWriteRule( Properties.Name.Name, IsNonCompliant );
			AddCanWriteRule( Properties.IsClassificationCodeEnabled.Name, IsNonCompliant );
		}
		
		/// <summary>
		/// The trailing integers are rule priorities, 1 to 5. Required-field checks are registered
		/// first, then the format and length checks.
		/// </summary>
		protected override void AddBusinessRules()
		{
			ValidationRules.AddRule(
				CommonRules.StringRequired,
				new RuleArgs( Properties.Name.Name )
				{
					Description = string.Format( Resources.Invalid_EmptyField, Resources.Name )
				},
				1
			);

			ValidationRules.AddRule(
				CommonRules.StringRequired,
				new RuleArgs( Properties.Reporting.Name )
				{
					Description = string.Format( Resources.Invalid_EmptyField, Resources.Reporting )
				},
				2
			);

			ValidationRules.AddRule<AccountCode, RuleArgs>(
				ValidAccountCodeReportingNumber,
				new RuleArgs( Properties.Reporting )
				{
					Description = Resources.ErrorReportingNumberOnlyDigits
				},
				3
			);

			ValidationRules.AddRule<AccountCode, RuleArgs>(
				ValidateNameDoesNotContainPathSeparator,
				new RuleArgs( Properties.Name )
				{
					Description = Resources.ErrorAccountCodeNameContainsCategoryPathSeparator
				},
				4
			);

			// Passes when the length is 12 or less. A 13-character value such as "1234567890123"
			// fails with ErrorReportingMaxLength12.
			ValidationRules.AddRule<AccountCode, RuleArgs>(
				IsAccountCodeReportingNumberTooLong,
				new RuleArgs( Properties.Reporting )
				{
					Description = Resources.ErrorReportingMaxLength12
				},
				5
			);


		}

		/// <summary>
		/// The uniqueness error is keyed by the Reporting column, matching ConstraintValues, which
		/// scopes uniqueness to the table name plus the reporting number.
		/// </summary>
		protected override UniqueConstraintException GenerateUniquenessException()
		{
			return new UniqueConstraintException(
				new Hashtable
				{
					{ Properties.Reporting.FieldName, Reporting }
				} );
		}

		protected static bool ValidAccountCodeReportingNumber( AccountCode entity, RuleArgs args )
		{
			// System codes short-circuit here, so "-1" passes even though it would otherwise go to
			// the NumberOnly pattern match.
			return entity.IsSystemReasonCode() ||
				CommonRules.RegExMatch( entity, new CommonRules.RegExRuleArgs( Properties.Reporting.Name, CommonRules.RegExPatterns.NumberOnly ) );
		}

		private static bool IsAccountCodeReportingNumberTooLong( AccountCode entity, RuleArgs args )
		{
			return entity.Reporting.Length <= mLongestAllowedAccountCode;
		}

		/// <summary>
		/// Sends the reporting number, classification flag, category path and site as save
		/// parameters. EmployeeRefId is not added here, which matches its removal from the SQL in
		/// InsertUpdateCommandSetup.
		/// </summary>
		protected override void AdditionalParams( IDictionary<string, object> aParams )
		{
			AddParamTo( aParams, Properties.Reporting, Reporting );
			AddParamTo( aParams, Properties.IsClassificationCodeEnabled, IsClassificationCodeEnabled );
			AddParamTo( aParams, Properties.CategoryPath, CategoryPath );
			AddParamTo( aParams, Properties.SiteRefId, SiteRefId );
			AddRedundantParams( aParams );
		}

		/// <summary>
		/// Assigns backing fields directly, so loading raises no change notifications. The
		/// exception is SiteRefId, which goes through its property setter.
		/// </summary>
		protected override void LoadFields( IQueryResult aQueryResult )
		{
			mReporting = aQueryResult.GetField<string>( Properties.Reporting );
			mEmployeeRefId = aQueryResult.GetField<Guid>( Properties.EmployeeRefId );
			mIsClassificationCodeEnabled = aQueryResult.GetField<bool>( Properties.IsClassificationCodeEnabled );
			mCategoryPath = aQueryResult.GetField<string>( Properties.CategoryPath );
			SiteRefId = aQueryResult.GetField<Guid>( Properties.SiteRefId );
		}

		/// <summary>
		/// Strips the FKEmployee column and parameter from the base-generated insert and update
		/// text, so saving an account code does not write the employee link. Only occurrences
		/// followed by ", " are removed.
		/// </summary>
		protected override void InsertUpdateCommandSetup( IDbCommand command )
		{
			base.InsertUpdateCommandSetup( command );

			var lSQL = new StringBuilder( command.CommandText );
			lSQL.Replace( "[FKEmployee] = @FKEmployee, ", string.Empty );
			lSQL.Replace( "[FKEmployee], ", string.Empty );
			lSQL.Replace( "@FKEmployee, ", string.Empty );

			command.CommandText = lSQL.ToString();
		}

		protected override string[] ConstraintValues()
		{
			return new[] { TableName, Reporting };
		}
		#endregion

		#region Validation Rules
		private static bool IsNonCompliant( AccountCode aAccCode, RuleArgs aArgs )
		{
			return aAccCode.Reporting != "-1";
		}

		private static bool ValidateNameDoesNotContainPathSeparator( AccountCode aAccountCode, RuleArgs aArgs )
		{
			// A null Name counts as empty, so it passes this rule; the StringRequired rule on Name
			// reports that case instead.
			return !( aAccountCode.Name ?? string.Empty ).Contains( "/" );
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Does a reverse lookup: finds the first en-US resource whose value equals name and
		/// returns its key. If there is no match, the default DictionaryEntry has a null Key and
		/// name comes back. Any exception, such as a missing resource set, also returns name.
		/// </summary>
		private static string GetResourceNameByValue( string name )
		{
			try
			{
				var lResourceName = mResources.GetResourceSet( new System.Globalization.CultureInfo( "en-US" ), true, true )
					.OfType<DictionaryEntry>()
					.FirstOrDefault( entry1 => entry1.Value.ToString().Equals( name ) )
					.Key;

				return lResourceName == null ? name : lResourceName.ToString();
			}
			catch( Exception )
			{
				return name;
			}
		}
		#endregion
	}

	[Serializable]
	public class AccountCodeCollection : EntityCollection<AccountCodeCollection, AccountCode>
	{
		#region Constructors

		public AccountCodeCollection()
		{
		}

		private AccountCodeCollection( IDataReader aDataReader ) : base( aDataReader )
		{
		}

		#region Factory Methods

		internal static AccountCodeCollection Get( IDataReader aDataReader )
		{
			return new AccountCodeCollection( aDataReader );
		}

		#endregion

		#endregion

		#region Methods

		/// <summary>
		/// Filters on membership in the given group. When aReturnNonMembers is set, it returns the
		/// codes outside the group.
		/// </summary>
		public AccountCodeCollection Where( AccountCodeGroup aGroup, bool aReturnNonMembers )
		{
			return WhereMembership( aGroup, aReturnNonMembers );
		}

		/// <summary>
		/// The `as` cast yields null for any other IQuickSetupInfo type, and that null is passed
		/// into the command. The command runs through DataPortal.Execute, and the returned copy
		/// supplies the Result.
		/// </summary>
		public static QuickSetUpResponse QuickSetUp( IQuickSetupInfo qsInfo )
		{
			var qsInfoAccountCode = qsInfo as QuickSetupInfoAccountCode;

			var qSetupCommand = new QuickSetupAccountCodeCommand( qsInfoAccountCode );
			qSetupCommand = DataPortal.Execute( qSetupCommand );
			return qSetupCommand.Result;
		}

		/// <summary>
		/// Keeps account codes linked to the given subscriber through SubscriberAccountCodeMember
		/// rows, ordered by Name.
		/// </summary>
		public AccountCodeCollection WhereIsAssignedToSubscriber( Guid aId )
		{
			return WhereMembership
				<CallAccounting.SubscriberAccountCodeMemberCollection,
					CallAccounting.SubscriberAccountCodeMember>(
					CallAccounting.SubscriberAccountCodeMember.Properties.SubscriberRefId, aId, false,
					aMember => aMember.AccountCodeRefId ).OrderBy( AccountCode.Properties.Name );
		}

		public AccountCodeCollection WhereIsNotAssignedToSubscriber()
		{
			return WhereNotMemberOfAny
				<CallAccounting.SubscriberAccountCodeMemberCollection,
					CallAccounting.SubscriberAccountCodeMember>(
					aMember => aMember.AccountCodeRefId ).OrderBy( AccountCode.Properties.Name );
		}

		/// <summary>
		/// Adds an EmployeeRefId equality filter, wrapped in its own where-group, to this
		/// collection's query and returns the same instance. Calls therefore accumulate rather than
		/// starting a new query.
		/// </summary>
		public AccountCodeCollection GetEmployeeAccountCodes( Guid ID )
		{
			BeginWhereGroup();
			base.Where( AccountCode.Properties.EmployeeRefId, ID );
			EndWhereGroup();

			return this;
		}

		public AccountCodeCollection GetEmployeeNonAccountCodes()
		{
			BeginWhereGroup();
			WhereIsNull( AccountCode.Properties.EmployeeRefId );
			EndWhereGroup();

			return this;
		}

		public AccountCodeCollection WhereIsAssignedToEmployee( Guid ID )
		{
			return Where( AccountCode.Properties.EmployeeRefId, ID )
				.OrderBy( AccountCode.Properties.Name );
		}

		/// <summary>
		/// The grouped condition is "employee is null OR employee differs from ID". It keeps
		/// unassigned codes and codes held by other employees, ordered by Name.
		/// </summary>
		public AccountCodeCollection WhereIsNotAssignedToEmployee( Guid ID )
		{
			BeginWhereGroup();
			WhereIsNull( AccountCode.Properties.EmployeeRefId, CombinationOperator.Or )
				.Where( AccountCode.Properties.EmployeeRefId, ID, DataProviders.CriteriaOperator.NotEquals, CombinationOperator.Or )
				.OrderBy( AccountCode.Properties.Name );

			EndWhereGroup();
			return this;
		}

		/// <summary>
		/// Adds Reporting to the base list of mandatory CSV fields, so an import row without a
		/// reporting number does not meet the mandatory-field list.
		/// </summary>
		public override List<IPropertyInfo> GetMandatoryCSVFields()
		{
			List<IPropertyInfo> lList = base.GetMandatoryCSVFields();
			lList.Add( AccountCode.Properties.Reporting );
			return lList;
		}
		#endregion

		#region Overrides

		protected override string TableName => Entity<AccountCode>.TableName;

		protected override AccountCodeCollection WhereAssociatedToSite()
		{
			return this.WhereStandardAssociatedToSiteClause();
		}
		#endregion
	}
}
