/*
 * Defines a persisted alarm configuration record. It holds an employee reference, an expression,
 * notification switches, an optional HTTP notification URL, a threshold duration and a string of
 * media server IDs. LoadFields reads rows into the backing fields, and AdditionalParams writes
 * them back as named parameters; both are keyed by the PropertyInfo objects in the nested
 * Properties class. The static constructor sets the table name and forces the Properties static
 * constructor to run. It then copies the Name and ID column names to the base entity and registers
 * a TimeSpan-to-int converter, so Threshold is stored as whole seconds. Setters go through
 * SetPropertyValue, and AddBusinessRules attaches five validation rules covering employee, name,
 * expression, URL and threshold.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using Csla.Serialization;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using Guid = System.Guid;
using TimeSpan = System.TimeSpan;

namespace jaltaRen.Configuration.BusinessObjects.UserAlarm;
using jaltaRen.Configuration.BusinessObjects.Properties;

/// <summary>
/// Business Object for tblConfig_AlarmConfig
/// </summary>
[Serializable]
public class Alarm : Entity<Alarm>
{
	private string mExpression;

	private bool mIsSoundEnabled;

	private bool mIsToasterEnabled;

	private bool mIsEnabled;

	private bool mIsAlarmingPerInteractionEnabled;

	private bool mIsBusinessHoursEnabled;

	/// <summary>
	/// Media server IDs are kept as one string and are not split or parsed anywhere in this class.
	/// </summary>
	private string mMediaServerIds;

	#region Business Properties
	/// <summary>
	/// Each access builds a new instance through the private constructor, so callers get a fresh
	/// empty alarm every time rather than a shared one.
	/// </summary>
	public static Alarm EmptyAlarm => new Alarm();

	private Guid mFKEmployeeID = Guid.Empty;

	private string mNotifyHttpURL = string.Empty;

	/// <summary>
	/// The field starts at 10 seconds, the minimum ValidateThresholdTimer accepts, so a newly built
	/// alarm passes that rule. The registered PropertyInfo default is zero, which would fail it.
	/// </summary>
	private TimeSpan mThreshold = TimeSpan.FromSeconds(10.0);

	[PropertyMetadata("FKEmployeeID")]
	public Guid FKEmployeeID
	{
		get
		{
			return this.mFKEmployeeID;
		}
 		set
		{
			SetPropertyValue<Guid>(ref this.mFKEmployeeID, value, Properties.FKEmployeeID);
		}
 	}

	[PropertyMetadata("Expression")]
	public string Expression
	{
		get
		{
			return this.mExpression;
		}
 		set
		{
			SetPropertyValue<string>(ref this.mExpression, value, Properties.Expression);
		}
 	}

	[PropertyMetadata("IsSoundEnabled")]
	public bool IsSoundEnabled
	{
		get
		{
			return this.mIsSoundEnabled;
		}
 		set
		{
			SetPropertyValue<bool>(ref this.mIsSoundEnabled, value, Properties.IsSoundEnabled);
		}
 	}

	[PropertyMetadata("IsToasterEnabled")]
	public bool IsToasterEnabled
	{
		get
		{
			return this.mIsToasterEnabled;
		}
 		set
		{
			SetPropertyValue<bool>(ref this.mIsToasterEnabled, value, Properties.IsToasterEnabled);
		}
 	}

	[PropertyMetadata("NotifyHttpURL")]
	public string NotifyHttpURL
	{
		get
		{
			return this.mNotifyHttpURL;
		}
 		set
		{
			SetPropertyValue<string>(ref this.mNotifyHttpURL, value, Properties.NotifyHttpURL);
		}
 	}

	[PropertyMetadata("IsEnabled")]
	public bool IsEnabled
	{
		get
		{
			return this.mIsEnabled;
		}
 		set
		{
			SetPropertyValue<bool>(ref this.mIsEnabled, value, Properties.IsEnabled);
		}
 	}

	[PropertyMetadata("IsAlarmingPerInteractionEnabled")]
	public bool IsAlarmingPerInteractionEnabled
	{
		get
		{
			return this.mIsAlarmingPerInteractionEnabled;
		}
 		set
		{
			SetPropertyValue<bool>(ref this.mIsAlarmingPerInteractionEnabled, value, Properties.IsAlarmingPerInteractionEnabled);
		}
 	}

	[PropertyMetadata("IsBusinessHoursEnabled")]
	public bool IsBusinessHoursEnabled
	{
		get
		{
			return this.mIsBusinessHoursEnabled;
		}
 		set
		{
			SetPropertyValue<bool>(ref this.mIsBusinessHoursEnabled, value, Properties.IsBusinessHoursEnabled);
		}
 	}

	/// <summary>
	/// FieldType int matches the registration and the converter set in the static constructor,
	/// because the column holds seconds rather than a TimeSpan.
	/// </summary>
	[PropertyMetadata("Threshold", FieldType = typeof(int))]
	public TimeSpan Threshold
	{
		get
		{
			return this.mThreshold;
		}
 		set
		{
			SetPropertyValue<TimeSpan>(ref this.mThreshold, value, Properties.Threshold);
		}
 	}

	[PropertyMetadata("MediaServerIds")]
	public string MediaServerIds
	{
		get
		{
			return this.mMediaServerIds;
		}
 		set
		{
			SetPropertyValue<string>(ref this.mMediaServerIds, value, Properties.MediaServerIds);
		}
 	}

	/// <summary>
	/// No constraint values are supplied for this entity; an empty array is returned, not null.
	/// </summary>
	protected override string[] ConstraintValues()
	{
		return new string[0];
	}

	/// <summary>
	/// Assigns the alarm-specific backing fields directly from a query row, bypassing the setters
	/// and SetPropertyValue. ID, Name and the audit columns are not read in this method. The fields
	/// read here must stay in step with those written in AdditionalParams, or a save-then-load
	/// round trip drops a column.
	/// </summary>
	protected override void LoadFields(IQueryResult aQueryResult)
	{
		if (aQueryResult == null)
		{
			throw new ArgumentNullException("queryResult");
		}
		this.mFKEmployeeID = aQueryResult.GetField<Guid>(Properties.FKEmployeeID);
		this.mExpression = aQueryResult.GetField<string>(Properties.Expression);
		this.mIsSoundEnabled = aQueryResult.GetField<bool>(Properties.IsSoundEnabled);
		this.mIsToasterEnabled = aQueryResult.GetField<bool>(Properties.IsToasterEnabled);
		this.mNotifyHttpURL = aQueryResult.GetField<string>(Properties.NotifyHttpURL);
		this.mIsEnabled = aQueryResult.GetField<bool>(Properties.IsEnabled);
		this.mIsAlarmingPerInteractionEnabled = aQueryResult.GetField<bool>(Properties.IsAlarmingPerInteractionEnabled);
		this.mIsBusinessHoursEnabled = aQueryResult.GetField<bool>(Properties.IsBusinessHoursEnabled);
		this.mThreshold = aQueryResult.GetField<TimeSpan>(Properties.Threshold);
		this.mMediaServerIds = aQueryResult.GetField<string>(Properties.MediaServerIds);
	}

	/// <summary>
	/// Adds the same ten properties that LoadFields reads as named parameters, taking each value
	/// from its public getter.
	/// </summary>
	protected override void AdditionalParams(IDictionary<string, object> aParams)
	{
		AddParamTo(aParams, Properties.FKEmployeeID, FKEmployeeID);
		AddParamTo(aParams, Properties.Expression, Expression);
		AddParamTo(aParams, Properties.IsSoundEnabled, IsSoundEnabled);
		AddParamTo(aParams, Properties.IsToasterEnabled, IsToasterEnabled);
		AddParamTo(aParams, Properties.NotifyHttpURL, NotifyHttpURL);
		AddParamTo(aParams, Properties.IsEnabled, IsEnabled);
		AddParamTo(aParams, Properties.IsAlarmingPerInteractionEnabled, IsAlarmingPerInteractionEnabled);
		AddParamTo(aParams, Properties.IsBusinessHoursEnabled, IsBusinessHoursEnabled);
		AddParamTo(aParams, Properties.Threshold, Threshold);
		AddParamTo(aParams, Properties.MediaServerIds, MediaServerIds);
	}

	/// <summary>
	/// The trailing numbers give the rules priorities 1 to 5 in this order. The Name rule uses this
	/// class's Properties.Name, whose column name Initialize copies into the base entity's Name
	/// property.
	/// </summary>
	protected override void AddBusinessRules()
	{
		base.ValidationRules.AddRule(CommonRules.EmptyGuidValdation, new RuleArgs(Properties.FKEmployeeID, RuleSeverity.Error)
		{
			Description = "unknown_employee_id"
		}, 1);
		base.ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.Name, RuleSeverity.Error)
		{
			Description = "alarm_name_not_specified"
		}, 2);
		base.ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.Expression, RuleSeverity.Error)
		{
			Description = "alarm_expression_not_specified"
		}, 3);
		base.ValidationRules.AddRule<Alarm, RuleArgs>(ValidAlarmNotifyHttpUrl, new RuleArgs(Properties.NotifyHttpURL, RuleSeverity.Error)
		{
			Description = "invalid_alarm_url"
		}, 4);
		base.ValidationRules.AddRule<Alarm, RuleArgs>(ValidateThresholdTimer, new RuleArgs(Properties.Threshold, RuleSeverity.Error)
		{
			Description = "invalid_alarm_threshold"
		}, 5);
	}

	/// <summary>
	/// Checks that the threshold is at least 10 seconds
	/// </summary>
	/// <param name="aAlarm">alarm</param>
	/// <returns>true if the threshold is 10 seconds or more</returns>
	private static bool ValidateThresholdTimer(Alarm aAlarm, RuleArgs aArgs)
	{
		// The bound is inclusive, so exactly 10 seconds passes and 9.9 seconds fails. The
		// converter from the static constructor truncates to whole seconds, so 10.9 seconds
		// becomes 10 and still passes.
		if (aAlarm.Threshold >= TimeSpan.FromSeconds(10.0))
		{
			return true;
		}
		return false;
	}

	protected static bool ValidAlarmNotifyHttpUrl(Alarm entity, RuleArgs args)
	{
		// A null or empty URL is accepted, making the URL optional. Otherwise the value must match
		// the shared URL pattern, which CommonRules.RegExMatch looks up by the property's name.
		return string.IsNullOrEmpty(entity.NotifyHttpURL) || CommonRules.RegExMatch(entity, new CommonRules.RegExRuleArgs(Properties.NotifyHttpURL.Name, CommonRules.RegExPatterns.URL));
	}
	#endregion
	
	#region Construction

	/// <summary>
	/// Used by EmptyAlarm and by the Properties.Local instance.
	/// </summary>
	private Alarm()
	{
		/* require use of factory methods */
	}

	/// <summary>
	/// Builds an alarm from a query result; aIsChild is passed straight to the base entity.
	/// </summary>
	public Alarm(IQueryResult aResult, bool aIsChild)
		: base(aResult, aIsChild)
	{ }

	static Alarm()
	{
		SetTableName("tblConfig_AlarmConfig");
		// Calling Initialize makes C# run the Properties static constructor first, so Name and ID
		// are registered before Initialize reads their column names.
		Properties.Initialize();
		// Going to the database, (int)TotalSeconds truncates toward zero, so 90.5 seconds becomes
		// 90. Coming back, the int is turned into a TimeSpan with FromSeconds, so 90 becomes
		// 00:01:30.
		PropertyConverter.GetInstance().Register<TimeSpan, int>(Properties.Threshold, (TimeSpan aTimeSpan) => (int)aTimeSpan.TotalSeconds, (int aInt) => TimeSpan.FromSeconds(aInt));
	}
	#endregion

	#region Property Info

	/// <summary>
	/// Scoped internal use.  Defines properties, list results, fields, and sp params.
	/// </summary>
	public static class Properties
	{
		#region Business Properties
		/// <summary>
		/// Business Property:  FKEmployeeId.
		/// </summary>
		public static PropertyInfo<Guid> FKEmployeeID;

		/// <summary>
		/// Business Property:  Expression.
		/// </summary>
		public static PropertyInfo<string> Expression;

		/// <summary>
		/// Business Property:  IsSoundEnabled.
		/// </summary>
		public static PropertyInfo<bool> IsSoundEnabled;

		/// <summary>
		/// Business Property:  IsToasterEnabled.
		/// </summary>
		public static PropertyInfo<bool> IsToasterEnabled;

		/// <summary>
		/// Business Property:  NotifyHttpURL.
		/// </summary>
		public static PropertyInfo<string> NotifyHttpURL;

		/// <summary>
		/// Business Property:  IsEnabled.
		/// </summary>
		public static PropertyInfo<bool> IsEnabled;

		/// <summary>
		/// Business Property:  IsAlarmingPerInteractionEnabled.
		/// </summary>
		public static PropertyInfo<bool> IsAlarmingPerInteractionEnabled;

		/// <summary>
		/// Business Property:  IsBusinessHoursEnabled.
		/// </summary>
		public static PropertyInfo<bool> IsBusinessHoursEnabled;

		/// <summary>
		/// Business Property:  Threshold.
		/// </summary>
		public static PropertyInfo<TimeSpan> Threshold;

		/// <summary>
		/// Business Property:  Media Server Ids.
		/// </summary>
		public static PropertyInfo<string> MediaServerIds;

		/// <summary>
		/// Business Property:  ID (Entity Pkey).
		/// </summary>
		public static PropertyInfo<Guid> ID;

		/// <summary>
		/// Business Property:  Name.
		/// </summary>
		public static PropertyInfo<string> Name;

		/// <summary>
		/// Business Property:  Created (CreatedOn).
		/// </summary>
		public static PropertyInfo<DateTime> Created;

		/// <summary>
		/// Business Property:  LastModified (ModifiedOn).
		/// </summary>
		public static PropertyInfo<DateTime> LastModified;

		/// <summary>
		/// Business Property:  CreatedBy.
		/// </summary>
		public static PropertyInfo<string> CreatedBy;

		/// <summary>
		/// Business Property:  LastModifiedBy (ModifiedBy).
		/// </summary>
		public static PropertyInfo<string> LastModifiedBy;


		/// <summary>
		/// Business Property:  Site Ref Id.  Used by the entity to retrieve Site info (FQ)
		/// </summary>
		public static PropertyInfo<Guid> SiteRefId;
		#endregion

		#region To satisfy FxCop requirements for lazy creation
		/// <summary>
		/// Lazily creates one Alarm whose FieldManager is read by GetAll to list the registered
		/// properties.
		/// </summary>
		private static Alarm Local
		{
			get
			{
				if (local == null)
				{
					lock (sync)
					{
						local = new Alarm();
					}
				}
				return local;
			}
		}

		private static Alarm local;

		/// <summary>
		/// Cache from property name to PropertyInfo, filled once by GetAll.
		/// </summary>
		private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

		private static readonly object sync = new object();
		#endregion

		#region Static constructor

		/// <summary>
		/// Called from the entity's static constructor to wire up "special" fields like entity name
		/// </summary>
		internal static void Initialize()
		{
			// Copies this table's column names, "Name" and "Pkey", onto the base entity's Name and
			// ID properties so base-level name and key handling uses these columns.
			Entity<Alarm>.Properties.Name.FieldName = Name.FieldName;
			Entity<Alarm>.Properties.ID.FieldName = ID.FieldName;
		}

		static Properties()
		{
			// Each registration pairs a property name, a display label, a default, a column name
			// and a stored type. The column name differs from the property name for ID (Pkey),
			// Created (CreatedOn), LastModified (ModifiedOn) and LastModifiedBy (ModifiedBy).
			FKEmployeeID = RegisterProperty<Guid>(typeof(Alarm), new PropertyInfo<Guid>("FKEmployeeID", "FKEmployeeID", default(Guid))
			{
				FieldName = "FKEmployeeID",
				FieldType = typeof(Guid)
			});
			Expression = RegisterProperty<string>(typeof(Alarm), new PropertyInfo<string>("Expression", Resources.Expression, string.Empty)
			{
				FieldName = "Expression",
				FieldType = typeof(string)
			});
			IsSoundEnabled = RegisterProperty<bool>(typeof(Alarm), new PropertyInfo<bool>("IsSoundEnabled", "IsSoundEnabled", false)
			{
				FieldName = "IsSoundEnabled",
				FieldType = typeof(bool)
			});
			IsToasterEnabled = RegisterProperty<bool>(typeof(Alarm), new PropertyInfo<bool>("IsToasterEnabled", "IsToasterEnabled", false)
			{
				FieldName = "IsToasterEnabled",
				FieldType = typeof(bool)
			});
			NotifyHttpURL = RegisterProperty<string>(typeof(Alarm), new PropertyInfo<string>("NotifyHttpURL", "NotifyHttpURL", string.Empty)
			{
				FieldName = "NotifyHttpURL",
				FieldType = typeof(string)
			});
			IsEnabled = RegisterProperty<bool>(typeof(Alarm), new PropertyInfo<bool>("IsEnabled", "IsEnabled", false)
			{
				FieldName = "IsEnabled",
				FieldType = typeof(bool)
			});
			IsAlarmingPerInteractionEnabled = RegisterProperty<bool>(typeof(Alarm), new PropertyInfo<bool>("IsAlarmingPerInteractionEnabled", "IsAlarmingPerInteractionEnabled", false)
			{
				FieldName = "IsAlarmingPerInteractionEnabled",
				FieldType = typeof(bool)
			});
			IsBusinessHoursEnabled = RegisterProperty<bool>(typeof(Alarm), new PropertyInfo<bool>("IsBusinessHoursEnabled", "IsBusinessHoursEnabled", false)
			{
				FieldName = "IsBusinessHoursEnabled",
				FieldType = typeof(bool)
			});
			// The default here is zero, unlike the 10-second initializer on the backing field.
			Threshold = RegisterProperty<TimeSpan>(typeof(Alarm), new PropertyInfo<TimeSpan>("Threshold", "Threshold", default(TimeSpan))
			{
				FieldName = "Threshold",
				FieldType = typeof(int)
			});
			MediaServerIds = RegisterProperty<string>(typeof(Alarm), new PropertyInfo<string>("MediaServerIds", "MediaServerIds", string.Empty)
			{
				FieldName = "MediaServerIds",
				FieldType = typeof(string)
			});
			ID = RegisterProperty<Guid>(typeof(Alarm), new PropertyInfo<Guid>("ID", "ID", default(Guid))
			{
				FieldName = "Pkey",
				FieldType = typeof(Guid)
			});
			Name = RegisterProperty<string>(typeof(Alarm), new PropertyInfo<string>("Name", Resources.Name, string.Empty)
			{
				FieldName = "Name",
				FieldType = typeof(string)
			});
			Created = RegisterProperty<DateTime>(typeof(Alarm), new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime))
			{
				FieldName = "CreatedOn",
				FieldType = typeof(DateTime)
			});
			LastModified = RegisterProperty<DateTime>(typeof(Alarm), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime))
			{
				FieldName = "ModifiedOn",
				FieldType = typeof(DateTime)
			});
			CreatedBy = RegisterProperty<string>(typeof(Alarm), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty)
			{
				FieldName = "CreatedBy",
				FieldType = typeof(string)
			});
			LastModifiedBy = RegisterProperty<string>(typeof(Alarm), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty)
			{
				FieldName = "ModifiedBy",
				FieldType = typeof(string)
			});
			SiteRefId = RegisterProperty<Guid>(typeof(Alarm), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid))
			{
				FieldName = "",
				FieldType = typeof(Guid)
			});
		}
		#endregion

		#region Dynamic Property Info
		private static object lLookupSync = new object();

		/// <summary>
		/// An unknown name throws KeyNotFoundException from the dictionary indexer instead of
		/// returning null.
		/// </summary>
		public static IPropertyInfo GetBy(string propertyName)
		{
			return GetAll()[propertyName];
		}

		public static IDictionary<string, IPropertyInfo> GetAll()
		{
			// The lookup is filled only on the first call, under lLookupSync. Later calls return
			// the same dictionary instance, so a change made by one caller is seen by all callers.
			// Keys are property names, and a repeated name keeps the last registered entry.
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
		#endregion
	}
	#endregion
}
