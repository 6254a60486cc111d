/*
 * Maps one row of tblConfig_CA_CarrierPlanDNISRates, which ties a DNIS to a carrier plan together
 * with a rate and a call type, all stored as foreign-key Guids. Each reference has a Guid property
 * that reports changes through PropertyHasChanged, plus a Get/Set pair that caches the related
 * entity and keeps the Guid in step with it. Matching and deleting use the carrier plan and DNIS
 * pair, not a single id. The nested Properties class registers the column mappings with CSLA, and
 * the static constructor initializes it before the type is used. The collection class loads these
 * rows and filters them by carrier plan.
 */
namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
  using Csla;
  using Csla.Data;
  using Csla.Rules;
  using Rates;
  using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
  using System.ComponentModel.DataAnnotations;
  using System.Security.Principal;
  using System.Reflection;
  using jaltaRen.Configuration.BusinessObjects.Reusable;
  /// <summary>
  /// Carrier Plan Inbound DNIS class to save DNIS to carrier plan
  /// </summary>
  [Serializable]
  public class CarrierPlanInboundDNIS : Entity<CarrierPlanInboundDNIS>
  {
    /// <summary>
    /// The cached related entities are left out of CSLA undo snapshots, while the Guid references
    /// beside them are undoable.
    /// </summary>
    [NotUndoable]
    private DNIS m_dnis;
    /// <summary>
    /// Guid.Empty in a reference field means there is no related entity, and GetDNIS, GetRate and
    /// GetCallType return null for it.
    /// </summary>
    private Guid m_dnisRefId = Guid.Empty;

    [NotUndoable] 
    private CarrierPlan m_carrierPlan;
    private Guid m_carrierPlanRefID;
    private Guid m_RateRefId = Guid.Empty;
    [NotUndoable]
    private Rate m_Rate;
    private Guid m_CallTypeRefId = Guid.Empty;
    [NotUndoable]
    private CallType m_CallType;

    #region static

    /// <summary>
    /// Runs once before first use. It sets the table that every query of this type targets and
    /// copies the Name and ID column names into the shared base property definitions.
    /// </summary>
    static CarrierPlanInboundDNIS()
    {
      SetTableName("tblConfig_CA_CarrierPlanDNISRates");
      Properties.Initialize();
    }
    #endregion

    #region construction

    private CarrierPlanInboundDNIS()
    {
    }

    internal CarrierPlanInboundDNIS(Guid id) : base(id)
    {
    }

    public CarrierPlanInboundDNIS(IQueryResult aResult, bool aIsChild)
      : base(aResult, aIsChild)
    {
    }

    /// <summary>
    /// Entity matching and delete criteria both use the carrier plan and DNIS pair, so a lookup by
    /// one Guid is rejected with NotSupportedException.
    /// </summary>
    public static CarrierPlanInboundDNIS GetByID(Guid id)
    {
      throw new NotSupportedException("You cannot fetch a CarrierPlanInboundDNIS by id alone");
    }

    #endregion

    #region Component Property Definitions

    /// <summary>
    /// Gets the ID
    /// </summary>
    [PropertyMetadata("")]
    public override Guid ID
    {
      get { return base.ID; }
    }

    /// <summary>
    /// Gets or sets DNIS name
    /// </summary>
    [PropertyMetadata("Name")]
    [LinkPropertyMetadata("Name", "tblConfig_DNIS", "Pkey", "FKDNIS")]
    public override string Name
    {
      // The value is read through the link metadata from the Name column of tblConfig_DNIS, joined
      // on that table's Pkey to this row's FKDNIS.
      get { return base.Name; }
      set { base.Name = value; }
    }

    /// <summary>
    /// Gets or sets the DNIS id
    /// </summary>
    [PropertyMetadata("FKDNIS")]
    public Guid DNISRefId
    {
      get { return m_dnisRefId; }
      set
      {
        // Only a real change marks the object changed and raises the notification, so assigning
        // the same Guid again does nothing.
        if (m_dnisRefId.Equals(value) == false)
        {
          m_dnisRefId = value;
          PropertyHasChanged(Properties.DNISRefId.Name);
        }
      }
    }

    public CarrierPlan GetCarrierPlan()
    {
      if(m_carrierPlanRefID == Guid.Empty) m_carrierPlan = null;
      // Fetches the plan again whenever none is cached or the cached plan's ID no longer matches
      // the stored reference, for example after CarrierPlanRefId was set directly.
      if (m_carrierPlan == null || m_carrierPlan.ID != m_carrierPlanRefID)
        m_carrierPlan = Entity<CarrierPlan>.GetByID(m_carrierPlanRefID);

      return m_carrierPlan;
    }

    public void SetCarrierPlan(CarrierPlan value)
    {
      // Compares by reference, so passing the already cached instance is a no-op. The Guid is set
      // through CarrierPlanRefId so change tracking fires, and null stores Guid.Empty.
      if (!ReferenceEquals(m_carrierPlan, value))
      {
        m_carrierPlan = value;
        CarrierPlanRefId = m_carrierPlan == null ? Guid.Empty : m_carrierPlan.ID;
      }
    }

    /// <summary>
    /// Gets or sets DNIS carrier plan id
    /// </summary>
    [PropertyMetadata("FKCarrier")]
    public Guid CarrierPlanRefId
    {
      get { return m_carrierPlanRefID; }
      set
      {
        if (m_carrierPlanRefID.Equals(value) == false)
        {
          m_carrierPlanRefID = value;
          PropertyHasChanged(Properties.CarrierPlanRefId.Name);
        }
      }
    }

    /// <summary>
    /// Gets or sets the rate id
    /// </summary>
    [PropertyMetadata("FKRate")]
    public Guid RateRefId
    {
      get { return m_RateRefId; }
      set
      {
        if (m_RateRefId.Equals(value) == false)
        {
          m_RateRefId = value;
          PropertyHasChanged(Properties.RateRefId.Name);
        }
      }
    }

    /// <summary>
    /// Gets or sets the call type id
    /// </summary>
    [PropertyMetadata("FKCallType")]
    public Guid CallTypeRefId
    {
      get { return m_CallTypeRefId; }
      set
      {
        if (m_CallTypeRefId.Equals(value) == false)
        {
          m_CallTypeRefId = value;
          PropertyHasChanged(Properties.CallTypeRefId.Name);
        }
      }
    }

    /// <summary>
    /// Gets the DNIS
    /// </summary>
    public DNIS GetDNIS()
    {
      // An empty reference yields null without a fetch. Otherwise the cached DNIS is reused while
      // its ID matches, and it is reloaded by DNISRefId when it does not.
      if(m_dnisRefId == Guid.Empty) m_dnis = null;
      else if (m_dnis == null || m_dnis.ID != m_dnisRefId)
        m_dnis = Entity<DNIS>.GetByID(m_dnisRefId);

      return m_dnis;
    }

    public void SetDNIS(DNIS value)
    {
      // Reference comparison as in SetCarrierPlan. Writing through DNISRefId keeps the Guid and
      // the cached object consistent and raises the change notification.
      if (!ReferenceEquals(m_dnis, value))
      {
        m_dnis = value;
        DNISRefId = m_dnis == null ? Guid.Empty : m_dnis.ID;
      }
    }
    public CallType GetCallType()
    {
      // Same rule as GetDNIS: Guid.Empty gives null, a cached call type with a matching ID is
      // reused, and otherwise the call type is fetched by CallTypeRefId.
      if (m_CallTypeRefId == Guid.Empty) m_CallType = null;
      else if (m_CallType == null || m_CallType.ID != m_CallTypeRefId)
        m_CallType = Entity<CallType>.GetByID(m_CallTypeRefId);
      return m_CallType;
    }
    public void SetCallType(CallType value)
    {
      // Null clears CallTypeRefId to Guid.Empty. Any other value stores its ID through the
      // property setter.
      if (!ReferenceEquals(m_CallType, value))
      {
        m_CallType = value;
        CallTypeRefId = m_CallType == null ? Guid.Empty : m_CallType.ID;
      }   
    }
    /// <summary>
    /// Gets the rate
    /// </summary>
    public Rate GetRate()
    {
      // Same rule as GetDNIS: Guid.Empty gives null, a matching cached rate is reused, and
      // otherwise the rate is fetched by RateRefId.
      if (m_RateRefId == Guid.Empty) m_Rate = null;
      else if (m_Rate == null || m_Rate.ID != m_RateRefId) 
        m_Rate = Entity<Rate>.GetByID(m_RateRefId);
      return m_Rate;
    }

    public void SetRate(Rate value)
    {
      if (!ReferenceEquals(m_Rate, value))
      {
        m_Rate = value;
        RateRefId = m_Rate == null ? Guid.Empty : m_Rate.ID;
      }
    }

    #endregion
    /// <summary>
    /// The delete is keyed by the carrier plan and DNIS pair rather than by the entity's own id,
    /// and batch delete is turned off for it.
    /// </summary>
    public override EntityCriteria GetDeleteCriteria()
    {
      return new CarrierPlanInboundDNISCriteria(this, EntityDataChangeType.Delete)
      {
        SupportsBatchDelete = false,
        DNISId = DNISRefId,
        CarrierPlanId = CarrierPlanRefId,
      };
    }

    /// <summary>
    /// Builds a SQL condition from the two key columns, with each Guid in its default string form.
    /// For example, plan id a and DNIS id b give FKCarrier = 'a' AND FKDNIS = 'b'.
    /// </summary>
    protected override string GetSqlWhereEntityMatch()
    {
      return string.Format("{0} = '{1}' AND {2} = '{3}'",
                           Properties.CarrierPlanRefId.FieldName, CarrierPlanRefId,
                           Properties.DNISRefId.FieldName, DNISRefId
                          );
    }

    /// <summary>
    /// No constraint values are supplied, and an empty array is returned rather than null.
    /// </summary>
    protected override string[] ConstraintValues()
    {
      return new string[0];
    }

    /// <summary>
    /// Reads the foreign keys straight into the fields instead of going through the setters, so
    /// loading does not mark the object changed.
    /// </summary>
    protected override void LoadFields(IQueryResult aQueryResult)
    {
      m_dnisRefId = aQueryResult.GetField<Guid>(Properties.DNISRefId);
      m_carrierPlanRefID = aQueryResult.GetField<Guid>(Properties.CarrierPlanRefId);
      m_RateRefId = aQueryResult.GetField<Guid>(Properties.RateRefId);
      m_CallTypeRefId = aQueryResult.GetField<Guid>(Properties.CallTypeRefId);
      SetId(aQueryResult.GetField<Guid>(Properties.CallTypeRefId));
    }

    /// <summary>
    /// Adds all four foreign keys as command parameters, keyed by their registered property info.
    /// </summary>
    protected override void AdditionalParams(IDictionary<string, object> aParams)
    {
      AddParamTo(aParams, Properties.DNISRefId, DNISRefId);
      AddParamTo(aParams, Properties.CarrierPlanRefId, CarrierPlanRefId);
      AddParamTo(aParams, Properties.RateRefId, RateRefId);
      AddParamTo(aParams, Properties.CallTypeRefId, CallTypeRefId);
    }

    /// <summary>
    /// The criteria must be a CarrierPlanInboundDNISCriteria, otherwise the cast throws
    /// InvalidCastException. The carrier plan and DNIS conditions are appended to whatever the base
    /// list already holds.
    /// </summary>
    protected override IList<WhereInfo> CreateWheres(EntityCriteria criteria)
    {
      CarrierPlanInboundDNISCriteria whereCriteria = (CarrierPlanInboundDNISCriteria)criteria;
      IList<WhereInfo> index = base.CreateWheres(criteria);
      index.Add(new WhereInfo(Properties.CarrierPlanRefId, whereCriteria.CarrierPlanId));
      index.Add(new WhereInfo(  Properties.DNISRefId , whereCriteria.DNISId));
      return index;
    }

    /// <summary>
    /// Fills only the two key parameters of the delete command, taking the values that
    /// GetDeleteCriteria placed in the criteria.
    /// </summary>
    protected override void SetupDeleteCommand(System.Data.IDbCommand command, EntityCriteria criteria)
    {
      CarrierPlanInboundDNISCriteria whereCriteria = (CarrierPlanInboundDNISCriteria)criteria;
      mDbWrapper.SetParamValue(command, Properties.DNISRefId, whereCriteria.DNISId);
      mDbWrapper.SetParamValue(command, Properties.CarrierPlanRefId, whereCriteria.CarrierPlanId);
    }
    #region CarrierPlanInboundDNISCriteria

    /// <summary>
    /// Carries the carrier plan and DNIS pair that CreateWheres and SetupDeleteCommand read. Both
    /// values stay Guid.Empty until they are set.
    /// </summary>
    internal class CarrierPlanInboundDNISCriteria : EntityCriteria
    {
      private Guid m_dnisId = Guid.Empty;
      private Guid m_carrierPlanId = Guid.Empty;

      public Guid DNISId
      {
        get { return m_dnisId; }
        set { m_dnisId = value; }
      }

      public Guid CarrierPlanId
      {
        get { return m_carrierPlanId; }
        set { m_carrierPlanId = value; }
      }

      /// <summary>
      /// For new criteria objects
      /// </summary>
      internal CarrierPlanInboundDNISCriteria()
      {
      }

      /// <summary>
      /// For delete criteria objects
      /// </summary>
      /// <param name="aEntity">The entity to being deleted</param>
      /// <param name="aChangeType">The type of criteria</param>
      internal CarrierPlanInboundDNISCriteria(CarrierPlanInboundDNIS aEntity, EntityDataChangeType aChangeType)
        : base(aEntity, aChangeType)
      {
      }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Registers each property with CSLA and records its database column in FieldName, where ID and
    /// SiteRefId have an empty column name. GetAll and GetBy give a lookup keyed by property name.
    /// </summary>
    public static class Properties
    {
      private static CarrierPlanInboundDNIS local;
      private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
      private static object sync = new object();
      private static object lLookupSync = new object();

      public static PropertyInfo<Guid> ID = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(CarrierPlanInboundDNIS),
        new PropertyInfo<Guid>("ID", "", default(Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });

      /// <summary>
      /// The linked property joins tblConfig_DNIS on Pkey = FKDNIS, so the Name shown is the DNIS's
      /// own name, not a column of this table.
      /// </summary>
      public static PropertyInfo<string> Name = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(CarrierPlanInboundDNIS),
        new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child)
        {
          FieldName = "Name",
          FieldType = typeof(string),
          LinkedProperty = new PropertyInfo<string>("Name", Resources.Name, RelationshipTypes.Child)
          {
            FieldName = "Name",
            FieldType = typeof(string),
            SecondaryTableName = "tblConfig_DNIS",
            PrimaryJoinFieldName = "FKDNIS",
            SecondaryJoinFieldName = "Pkey"
          }
        });

      public static PropertyInfo<Guid> DNISRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(CarrierPlanInboundDNIS),
        new PropertyInfo<Guid>("DNISRefId", "DNISRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKDNIS", FieldType = typeof(Guid) });

      public static PropertyInfo<Guid> CarrierPlanRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(CarrierPlanInboundDNIS),
        new PropertyInfo<Guid>("CarrierPlanRefId", "CarrierPlanRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKCarrier", FieldType = typeof(Guid) });

      public static PropertyInfo<Guid> RateRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(CarrierPlanInboundDNIS),
        new PropertyInfo<Guid>("RateRefId", "RateRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKRate", FieldType = typeof(Guid) });

      public static PropertyInfo<Guid> CallTypeRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(CarrierPlanInboundDNIS),
        new PropertyInfo<Guid>("CallTypeRefId", "CallTypeRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKCallType", FieldType = typeof(Guid) });

      public static PropertyInfo<DateTime> Created = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(CarrierPlanInboundDNIS),
        new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

      public static PropertyInfo<DateTime> LastModified = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(CarrierPlanInboundDNIS),
        new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

      public static PropertyInfo<string> CreatedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(CarrierPlanInboundDNIS),
        new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });

      public static PropertyInfo<string> LastModifiedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(CarrierPlanInboundDNIS),
        new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });

      public static PropertyInfo<Guid> SiteRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(CarrierPlanInboundDNIS),
        new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });

      /// <summary>
      /// An instance created on first use only so that GetAll can reach its field manager's list of
      /// registered properties.
      /// </summary>
      private static CarrierPlanInboundDNIS Local
      {
        get
        {
          if (local == null)
          {
            lock (sync)
            {
              local = new CarrierPlanInboundDNIS();
            }
          }
          return local;
        }
      }

      /// <summary>
      /// Called from the static constructor. It pushes this type's Name and ID column names into
      /// the generic Entity property definitions so that shared base queries use them.
      /// </summary>
      internal static void Initialize()
      {
        Entity<CarrierPlanInboundDNIS>.Properties.Name.FieldName = Name.FieldName;
        Entity<CarrierPlanInboundDNIS>.Properties.ID.FieldName = ID.FieldName;
      }

      /// <summary>
      /// An unknown name throws KeyNotFoundException from the dictionary indexer.
      /// </summary>
      public static Csla.Core.IPropertyInfo GetBy(string propertyName)
      {
        return GetAll()[propertyName];
      }

      /// <summary>
      /// Builds the lookup once under its own lock and returns the same dictionary on every later
      /// call. If a property name repeats, the last registration wins.
      /// </summary>
      public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
      {
        lock (lLookupSync)
        {
          if (mPropInfoLookup == null)
          {
            mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
            Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
          }
        }
        return mPropInfoLookup;
      }
    }

    #endregion
  }

  /// <summary>
  /// Carrier Plan Inbound DNIS Collection to save DNIS to carrier plan 
  /// </summary>
  [global::System.Serializable]
  public class CarrierPlanInboundDNISCollection : EntityCollection<CarrierPlanInboundDNISCollection, CarrierPlanInboundDNIS >
  {
    public CarrierPlanInboundDNISCollection()
    {
    }

    private CarrierPlanInboundDNISCollection(IDataReader aReader)
      : base(aReader)
    {
    }

    /// <summary>
    /// Internal factory over the private reader constructor, which lets the base fill the
    /// collection from the reader.
    /// </summary>
    internal static CarrierPlanInboundDNISCollection Get(IDataReader aReader)
    {
      return new CarrierPlanInboundDNISCollection(aReader);
    }

    /// <summary>
    /// Adds a filter on CarrierPlanRefId equal to the plan's ID and returns this same collection so
    /// calls can be chained. A null plan throws NullReferenceException.
    /// </summary>
    public CarrierPlanInboundDNISCollection Where(CarrierPlan carrierPlan)
    {
      Where(CarrierPlanInboundDNIS.Properties.CarrierPlanRefId, carrierPlan.ID);
      return this;
    }

    /// <summary>
    /// Uses the entity's table, so collection queries target the table set in the entity's static
    /// constructor.
    /// </summary>
    protected override string TableName
    {
      get { return Entity<CarrierPlanInboundDNIS>.TableName; }
    }
  }
}
