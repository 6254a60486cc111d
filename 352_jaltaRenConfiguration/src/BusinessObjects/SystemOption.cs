/*
 * Represents one row of tblConfig_SystemOptions as a CSLA entity that holds ACD flags, a feature
 * level, a login reason code, a media server reference and two access codes. The static
 * constructor sets the table name and then runs Properties.Initialize, so the registered property
 * metadata exists before any instance is used. Rows are read into the backing fields by
 * LoadFields. Saves send the same fields through AdditionalParams, and InsertUpdateQueryPreOp
 * turns empty access codes into database nulls. The validation rules warn on ACD settings that are
 * off for a non-historical media server, and they reject a missing media server or access codes
 * that fail the dialable check. SystemOptionCollection loads many rows from a data reader and
 * reports the entity's table name.
 */
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using Res = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
using Range = jaltaRen.Configuration.BusinessObjects.Util.Range;

namespace jaltaRen.Configuration.BusinessObjects
{
  [Serializable]
  public class SystemOption : Entity<SystemOption>
  {
    #region Constructors

    static SystemOption()
    {
      // The table name has to be set here, because ConstraintValues and
      // SystemOptionCollection.TableName both read it later.
      SetTableName("tblConfig_SystemOptions");

      // Calling into Properties runs its static field initializers, which register every
      // PropertyInfo. Initialize then copies the Name and ID field names onto the base Entity
      // property set.
      Properties.Initialize();
    }

    /// <summary>
    /// The parameterless constructor is used only by Properties.Local, which needs an instance so
    /// it can query FieldManager for the registered properties.
    /// </summary>
    private SystemOption()
    {
    }

    internal SystemOption(Guid id)
        : base(id)
    {
    }

    public SystemOption(IQueryResult aResult, bool aIsChild)
        : base(aResult, aIsChild)
    {
    }
    #endregion

    #region Business Rules

    protected override void AddBusinessRules()
    {
      // This warning fails only when ACD2000LastLogOn is false and the referenced media server is
      // not historical. SuggestedValue gives callers true as the value that clears it.
      ValidationRules.AddRule<SystemOption, RuleArgs>(ValidateAutoLogoutLastAgentOnNoAnswerOnNonHistoricMediaServer,
          new RuleArgs(Properties.ACD2000LastLogOn, RuleSeverity.Warning)
          {
            Description = Res.WarningAcdLastLogOnNo,
            RuleIdentifier = "ACD 2000 - Auto Logout Last Agent On No Answer",
            SuggestedValue = true
          });

      // The range rule has both its minimum and maximum set to 1, so the only accepted value is 1.
      // For example, 0 or 2 raises the warning. It is keyed by property name and typed on object,
      // not on SystemOption.
      ValidationRules.AddRule<object, CommonRules.ValueInRangeRuleArgs<int>>(CommonRules.ValueInRange<int>,
          new CommonRules.ValueInRangeRuleArgs<int>(Properties.ACDRealTimeEvents.Name, Res.WarningAcdRealTimeEventsFeatureLevel0, RuleSeverity.Warning, 1, 1)
          {
            RuleIdentifier = "ACD Real Time Events Feature Level",
            SuggestedValue = 1
          });
      // This rule follows the same pattern as the last-logon warning. ACDMakeBusyWalkAway being
      // false on a non-historical media server produces a warning that suggests true.
      ValidationRules.AddRule<SystemOption, RuleArgs>(ValidateACDMakeBusyWalkAwayCodesOnNonHistoricMediaServer,
          new RuleArgs(Properties.ACDMakeBusyWalkAway, RuleSeverity.Warning)
          {
            Description = Res.WarningACDMakeBusyWalkAwayNo,
            RuleIdentifier = "ACD Make Busy Walk Away Codes",
            SuggestedValue = true
          });
      // This is an error, not a warning, so an option with no media server chosen does not pass
      // validation.
      ValidationRules.AddRule<SystemOption, RuleArgs>(ValidateMediaServerRefId,
          new RuleArgs(Properties.MediaServerRefId.Name, RuleSeverity.Error, Res.ErrorMediaServerRefId));

      // DialableValidator builds the args that carry the pattern settings.
      // CheckReplacementAccessCode then uses those args, but only after an empty-value check.
      ValidationRules.AddRule<SystemOption, RuleArgs>(CheckReplacementAccessCode,
          CommonRules.DialableValidator(Properties.ReplacementAccessCode.Name, Res.ErrorReplacementAccessCode, new Range(0, 10)));

      ValidationRules.AddRule<SystemOption, RuleArgs>(CheckRegistrationAccessCode,
          CommonRules.DialableValidator(Properties.RegistrationAccessCode.Name, Res.ErrorRegistrationAccessCode, new Range(0, 10)));
    }

    private static bool ValidateMediaServerRefId(SystemOption target, RuleArgs args)
    {
      // Guid.Empty is the unset value, and it is also the field default, so a new instance fails
      // this rule until a server is assigned.
      return target.MediaServerRefId != Guid.Empty;
    }

    private static bool CheckReplacementAccessCode(SystemOption target, RuleArgs args)
    {
      // The severity is forced to Error on every evaluation, whatever severity DialableValidator
      // put into the args.
      args.Severity = RuleSeverity.Error;

      // A null or empty code counts as valid, which makes the code optional. Any other value must
      // pass CommonRules.RegExMatch with the same args.
      return string.IsNullOrEmpty(target.ReplacementAccessCode) ||
        CommonRules.RegExMatch(target, args);
    }

    private static bool CheckRegistrationAccessCode(SystemOption target, RuleArgs args)
    {
      // The severity is forced to Error on each run, as it is for the replacement code.
      args.Severity = RuleSeverity.Error;

      // An empty registration code passes. Otherwise the result depends only on RegExMatch.
      return string.IsNullOrEmpty(target.RegistrationAccessCode) ||
        CommonRules.RegExMatch(target, args);
    }

    private  static bool ValidateAutoLogoutLastAgentOnNoAnswerOnNonHistoricMediaServer(SystemOption target, RuleArgs args)
    {
      // Validation passes when the media server is historical, whatever the flag says. On a
      // non-historical server it passes only when ACD2000LastLogOn is true. Example: flag false
      // with a non-historical server gives false, which raises the warning.
      return target.IsHistorical() || target.ACD2000LastLogOn;
    }

    private bool IsHistorical()
    {
      // An empty id skips the lookup entirely and yields null. Any other id is looked up in
      // LookUpManager.MediaServerVoiceOnly.
      var lMediaServer = MediaServerRefId == Guid.Empty ? null : LookUpManager.MediaServerVoiceOnly[MediaServerRefId];

      // A null lookup result counts as not historical, so the ACD warning rules then depend only
      // on their flags.
      return lMediaServer != null && lMediaServer.IsHistorical;
    }

    private static bool ValidateACDMakeBusyWalkAwayCodesOnNonHistoricMediaServer(SystemOption target, RuleArgs args)
    {
      return target.IsHistorical() || target.ACDMakeBusyWalkAway;
    }

    #endregion

    #region Properties

    /// <summary>
    /// These fields have no initializer, so the login reason code starts at 0 and both access codes
    /// start as null.
    /// </summary>
    private int m_acd_mb_loginreasoncode;
    private string m_registrationAccessCode;
    private string m_replacementAccessCode;

    /// <summary>
    /// The metadata name is empty here, which matches the empty FieldName registered for
    /// Properties.Name.
    /// </summary>
    [PropertyMetadata("")]
    public override string Name
    {
      get { return base.Name; }
      set { base.Name = value; }
    }


    /// <summary>
    /// A new instance starts with this flag true, so it satisfies the walk-away warning rule before
    /// any value is loaded.
    /// </summary>
    private bool m_acd_mb_walkaway = true;

    [PropertyMetadata("ACD_MB_Walk_Away_Codes")]
    public bool ACDMakeBusyWalkAway
    {
      get { return m_acd_mb_walkaway; }
      // SetPropertyValue records the change against the registered PropertyInfo.
      set { SetPropertyValue(ref m_acd_mb_walkaway, value, Properties.ACDMakeBusyWalkAway); }
    }

    
    /// <summary>
    /// This flag also starts true, so a new instance passes the last-logon warning.
    /// </summary>
    private bool m_acd2000LastLogOn = true;

    [PropertyMetadata("ACD2000_LastLogOn")]
    public bool ACD2000LastLogOn
    {
      get { return m_acd2000LastLogOn; }
      set { SetPropertyValue(ref m_acd2000LastLogOn, value, Properties.ACD2000LastLogOn); }
    }

    
    /// <summary>
    /// The field starts at 1, which is the only value the feature-level range rule accepts.
    /// </summary>
    int m_acd_realtime_events = 1;

    [PropertyMetadata("ACD_Real_Time_Event_Feature_Level")]
    public int ACDRealTimeEvents
    {
      get { return m_acd_realtime_events; }
      set { SetPropertyValue(ref m_acd_realtime_events, value, Properties.ACDRealTimeEvents); }
    }

    
    [PropertyMetadata("ACD_MB_Login_Reason_Code")]
    public int ACDLoginReasonCode
    {
      get { return m_acd_mb_loginreasoncode; }
      set { SetPropertyValue(ref m_acd_mb_loginreasoncode, value, Properties.ACDLoginReasonCode); }
    }


    /// <summary>
    /// The field starts empty, so ValidateMediaServerRefId reports an error until a media server is
    /// set.
    /// </summary>
    private Guid m_mediaServerRefId = Guid.Empty;

    [PropertyMetadata("FKNode")]
    public Guid MediaServerRefId
    {
      get { return m_mediaServerRefId; }
      set { SetPropertyValue(ref m_mediaServerRefId, value, Properties.MediaServerRefId); }
    }

    [Browsable(true)]
    [PropertyMetadata("RegistrationAccessCode")]
    public string RegistrationAccessCode
    {
      get { return m_registrationAccessCode; }
      set { SetPropertyValue(ref m_registrationAccessCode, value, Properties.RegistrationAccessCode); }
    }

    [Browsable(true)]
    [PropertyMetadata("ReplacementAccessCode")]
    public string ReplacementAccessCode
    {
      get { return m_replacementAccessCode; }
      set { SetPropertyValue(ref m_replacementAccessCode, value, Properties.ReplacementAccessCode); }
    }


    /// <summary>
    /// Registers a PropertyInfo for each property, giving its display name, default and database
    /// column through FieldName; LoadFields and AdditionalParams use these to map columns. It also
    /// offers lookup of the registered properties by name.
    /// </summary>
    public static class Properties
    {
      #region Static Constructor

      /// <summary>
      /// Static Constructor.  Initializes static (Shared in VB) fields.
      /// </summary>
      static Properties()
      {
      }

      #endregion

      #region Local Fields

      private static SystemOption local;

      #endregion

      #region Properties

      /// <summary>
      /// Gets an instance of <see cref="SystemOption"/> used to register, and retrieve
      /// property definition information.
      /// </summary>
      /// <value>
      /// The local.
      /// </value>
      private static SystemOption Local
      {
        // The instance is created on first access. The null check sits outside the lock, and the
        // lock only wraps the assignment.
        get
        {
          if (local == null)
          {
            lock (sync) { local = new SystemOption(); } // needed for any static member
          }

          return local;
        }
      }

      #endregion

      #region Registered Properties

      /// <summary>
      /// Name is registered with an empty FieldName, and Initialize copies that empty value to the
      /// base Entity's Name.
      /// </summary>
      public static PropertyInfo<string> Name =
          RegisterProperty<string>(
          typeof(SystemOption),
          new PropertyInfo<string>(
          "Name",
          Res.Name,
          string.Empty,
          RelationshipTypes.PrivateField)
          {
            FieldName = "",
            FieldType = typeof(string)
          });

      /// <summary>
      /// The registered default is false, but the backing field that a new instance actually starts
      /// with is true.
      /// </summary>
      public static PropertyInfo<bool> ACDMakeBusyWalkAway =
          RegisterProperty<bool>(
          typeof(SystemOption),
          new PropertyInfo<bool>(
          "ACDMakeBusyWalkAway",
          "ACDMakeBusyWalkAway",
          false,
          RelationshipTypes.PrivateField)
          {
            FieldName = "ACD_MB_Walk_Away_Codes",
            FieldType = typeof(bool)
          });

      public static PropertyInfo<bool> ACD2000LastLogOn =
          RegisterProperty<bool>(
          typeof(SystemOption),
          new PropertyInfo<bool>(
          "ACD2000LastLogOn",
          "ACD2000LastLogOn",
          false,
          RelationshipTypes.PrivateField)
          {
            FieldName = "ACD2000_LastLogOn",
            FieldType = typeof(bool)
          });

      public static PropertyInfo<int> ACDRealTimeEvents =
          RegisterProperty<int>(
          typeof(SystemOption),
          new PropertyInfo<int>(
          "ACDRealTimeEvents",
          "ACDRealTimeEvents",
          0,
          RelationshipTypes.PrivateField)
          {
            FieldName = "ACD_Real_Time_Event_Feature_Level",
            FieldType = typeof(int)
          });

      public static PropertyInfo<int> ACDLoginReasonCode =
          RegisterProperty<int>(
          typeof(SystemOption),
          new PropertyInfo<int>(
          "ACDLoginReasonCode",
          "ACDLoginReasonCode",
          0,
          RelationshipTypes.PrivateField)
          {
            FieldName = "ACD_MB_Login_Reason_Code",
            FieldType = typeof(int)
          });


      /// <summary>
      /// This maps to the FKNode column, which holds the media server reference checked by
      /// ValidateMediaServerRefId and IsHistorical.
      /// </summary>
      public static PropertyInfo<Guid> MediaServerRefId =
          RegisterProperty<Guid>(
          typeof(SystemOption),
          new PropertyInfo<Guid>(
          "MediaServerRefId",
          "MediaServerRefId",
          Guid.Empty,
          RelationshipTypes.PrivateField)
          {
            FieldName = "FKNode",
            FieldType = typeof(Guid)
          });

      public static PropertyInfo<string> RegistrationAccessCode =
          RegisterProperty<string>(
          typeof(SystemOption),
          new PropertyInfo<string>(
          "RegistrationAccessCode",
          "RegistrationAccessCode",
          string.Empty,
          RelationshipTypes.PrivateField)
          {
            FieldName = "RegistrationAccessCode",
            FieldType = typeof(string)
          });

      public static PropertyInfo<string> ReplacementAccessCode =
          RegisterProperty<string>(
          typeof(SystemOption),
          new PropertyInfo<string>(
          "ReplacementAccessCode",
          "ReplacementAccessCode",
          string.Empty,
          RelationshipTypes.PrivateField)
          {
            FieldName = "ReplacementAccessCode",
            FieldType = typeof(string)
          });

      #endregion

      #region Common Properties

      public static PropertyInfo<Guid> ID =
          RegisterProperty<Guid>(
          typeof(SystemOption),
          new PropertyInfo<Guid>(
          "ID",
          "ID",
          Guid.Empty,
          RelationshipTypes.PrivateField)
          {
            FieldName = "Pkey",
            FieldType = typeof(Guid)
          });

      public static PropertyInfo<DateTime> Created =
          RegisterProperty<DateTime>(
          typeof(SystemOption),
          new PropertyInfo<DateTime>(
          "Created",
          Res.Created,
          DateTime.MinValue,
          RelationshipTypes.PrivateField)
          {
            FieldName = "CreatedOn",
            FieldType = typeof(DateTime)
          });

      public static PropertyInfo<DateTime> LastModified =
          RegisterProperty<DateTime>(
          typeof(SystemOption),
          new PropertyInfo<DateTime>(
          "LastModified",
          Res.LastModified,
          DateTime.MinValue,
          RelationshipTypes.PrivateField)
          {
            FieldName = "ModifiedOn",
            FieldType = typeof(DateTime)
          });

      public static PropertyInfo<string> CreatedBy =
          RegisterProperty<string>(
          typeof(SystemOption),
          new PropertyInfo<string>(
          "CreatedBy",
          Res.CreatedBy,
          string.Empty,
          RelationshipTypes.PrivateField)
          {
            FieldName = "CreatedBy",
            FieldType = typeof(string)
          });

      public static PropertyInfo<string> LastModifiedBy =
          RegisterProperty<string>(
          typeof(SystemOption),
          new PropertyInfo<string>(
          "LastModifiedBy",
          Res.LastModifiedBy,
          string.Empty,
          RelationshipTypes.PrivateField)
          {
            FieldName = "ModifiedBy",
            FieldType = typeof(string)
          });

      /// <summary>
      /// SiteRefId is registered with an empty FieldName.
      /// </summary>
      public static PropertyInfo<Guid> SiteRefId =
        RegisterProperty<Guid>(
        typeof(SystemOption),
        new PropertyInfo<Guid>(
        "SiteRefId",
        Res.SiteRefId,
        Guid.Empty,
        RelationshipTypes.PrivateField)
        {
          FieldName = "",
          FieldType = typeof(Guid)
        });

      #endregion

      private static readonly object sync = new object();

      internal static void Initialize()
      {
        // Copying these values lets base Entity code that reads Entity<SystemOption>.Properties
        // use this class's column names for Name and ID.
        Entity<SystemOption>.Properties.Name.FieldName = Name.FieldName;
        Entity<SystemOption>.Properties.ID.FieldName = ID.FieldName;
      }

      public static IPropertyInfo GetBy(string propertyName)
      {
        // Dictionary's indexer throws KeyNotFoundException when the name is not registered, so
        // unknown names are not returned as null.
        return GetAll()[propertyName];
      }

      private static readonly object lLookupSync = new object();

      private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

      public static IDictionary<string, IPropertyInfo> GetAll()
      {
        lock (lLookupSync)
        {
          // The dictionary is built once under the lock and then reused. Each entry is keyed by
          // PropertyInfo.Name, so if two entries share a name, the later one replaces the earlier.
          if (mPropInfoLookup == null)
          {
            mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
            Local.FieldManager.GetRegisteredProperties().ForEach(
              aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
          }
        }
        return mPropInfoLookup;
      }
    }

    #endregion

    #region Change Properties
    protected override string[] ConstraintValues()
    {
      // The uniqueness constraint is formed from the table name plus the option's Name.
      return new string[] {TableName, Name};
    }

    /// <summary>
    /// The seven option columns are read straight into the backing fields. This bypasses the
    /// setters and their SetPropertyValue calls, so loading does not record property changes.
    /// </summary>
    protected override void LoadFields(IQueryResult aQueryResult)
    {
      m_mediaServerRefId = aQueryResult.GetField<Guid>(Properties.MediaServerRefId);
      m_acd2000LastLogOn = aQueryResult.GetField<bool>(Properties.ACD2000LastLogOn);
      m_acd_mb_walkaway = aQueryResult.GetField<bool>(Properties.ACDMakeBusyWalkAway);
      m_acd_realtime_events = aQueryResult.GetField<int>(Properties.ACDRealTimeEvents);
      m_acd_mb_loginreasoncode = aQueryResult.GetField<int>(Properties.ACDLoginReasonCode);
      m_registrationAccessCode = aQueryResult.GetField<string>(Properties.RegistrationAccessCode);
      m_replacementAccessCode = aQueryResult.GetField<string>(Properties.ReplacementAccessCode);
    }

    protected override void InsertUpdateQueryPreOp(System.Data.IDbCommand aCommand, System.Data.IDbConnection aConnection)
    {
      // An empty registration code is sent as a database null rather than an empty string.
      if (string.IsNullOrEmpty(RegistrationAccessCode))
      {
        mDbWrapper.SetParamNull(aCommand, Properties.RegistrationAccessCode);
      }

      if (string.IsNullOrEmpty(ReplacementAccessCode))
      {
        mDbWrapper.SetParamNull(aCommand, Properties.ReplacementAccessCode);
      }

      // Both nulls are set on the command before the base pre-operation runs.
      base.InsertUpdateQueryPreOp(aCommand, aConnection);
    }

    /// <summary>
    /// Adds the seven option fields as parameters, taken from the backing fields rather than
    /// through the property getters.
    /// </summary>
    protected override void AdditionalParams(IDictionary<string, object> aParams)
    {
      AddParamTo(aParams, Properties.ACD2000LastLogOn, m_acd2000LastLogOn);
      AddParamTo(aParams, Properties.ACDMakeBusyWalkAway, m_acd_mb_walkaway);
      AddParamTo(aParams, Properties.ACDRealTimeEvents, m_acd_realtime_events);
      AddParamTo(aParams, Properties.ACDLoginReasonCode, m_acd_mb_loginreasoncode);
      AddParamTo(aParams, Properties.MediaServerRefId, m_mediaServerRefId);
      AddParamTo(aParams, Properties.RegistrationAccessCode, m_registrationAccessCode);
      AddParamTo(aParams, Properties.ReplacementAccessCode, m_replacementAccessCode);
    } 
    #endregion
  }

  [Serializable]
  public class SystemOptionCollection : EntityCollection<SystemOptionCollection, SystemOption>
  {
    #region Constructors

    public SystemOptionCollection()
    {
    }

    /// <summary>
    /// This constructor is private and is reached only through the Get factory.
    /// </summary>
    SystemOptionCollection(System.Data.IDataReader aDataReader) : base(aDataReader) { }

    #endregion

    #region Factory

    internal static SystemOptionCollection Get(System.Data.IDataReader aDataReader)
    {
      return new SystemOptionCollection(aDataReader);
    }
    #endregion
    protected override string TableName
    {
      // The table name is taken from Entity<SystemOption>, where the SystemOption static
      // constructor set it.
      get { return Entity<SystemOption>.TableName; }
    }
  }
}
