/*
 * Represents one row of the report type lookup table as an entity: classifiers, device type, node
 * family, RDL content and edition or support flags, keyed by both a Guid ID and an enum ReportId.
 * The static constructor names the table, hands the Name and ID column names to the base entity
 * metadata, and registers enum-to-int converters so the enum properties map onto int columns. The
 * nested Properties class registers one PropertyInfo per property, each with its column name and
 * default, and exposes them by name through a lazily built dictionary. LoadFields copies those
 * columns out of a query result, and AdditionalParams supplies them as save parameters. Equality
 * and hashing use ReportId, not the Guid ID.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Lookup;
using ReportClassifier = jaltaRen.BAL.ReportClassifier;


namespace jaltaRen.Configuration.BusinessObjects.Reporting
{
  [Serializable]
  public class ReportType : Entity<ReportType>
  {
    #region cto's

    /// <summary>
    /// Used by EmptyReport and by Properties.Local; it leaves every backing field at its CLR
    /// default.
    /// </summary>
    private ReportType()
    { }

    internal ReportType(Guid id) 
      : base(id)
    { }

    /// <summary>
    /// Runs once, before ReportType is first used. Properties.Initialize must run here, before
    /// base-class code reads the Name and ID metadata, because it is what copies the "Name" and
    /// "ReportKey" column names onto them.
    /// </summary>
    static ReportType()
    {
      Entity<ReportType>.SetTableName("tblLookup_ReportType");
      // mDeviceType is not declared in this class; it is set to DeviceTypes.NoDevice, the same
      // value ReportDeviceType registers as its default.
      mDeviceType = DeviceTypes.NoDevice;

      Properties.Initialize();

      // Each pair below casts the enum to int for storage and the stored int back to the enum on
      // reading. For example, a NodeFamily read as an int is cast straight to NodeFamilies, with
      // no range check.
      PropertyConverter lConverter = PropertyConverter.GetInstance();
      lConverter.Register<ReportClassifier, int>(Properties.ReportClassifier,
        classifier => (int)classifier, classifier => (ReportClassifier)classifier
      );

      lConverter.Register<ReportGroupClassifier, int>(Properties.ReportGroupClassifier,
        classifier => (int)classifier, classifier => (ReportGroupClassifier)classifier
      );

      lConverter.Register<DeviceTypes, int>(Properties.ReportDeviceType,
        device => (int)device, device => (DeviceTypes)device
      );

      lConverter.Register<NodeFamilies, int>(Properties.NodeFamily,
        node => (int)node, node => (NodeFamilies)node
      );

      lConverter.Register<ReportIndentifiers, int>(Properties.ReportId,
        report => (int)report, report => (ReportIndentifiers)report
      );
    }

    public ReportType(IQueryResult aResult, bool aIsChild)
      : base(aResult, aIsChild)
    { }

    /// <summary>
    /// Creates a new, empty report type.
    /// </summary>
    public static ReportType EmptyReport
    {
      get
      {
        // Each read returns a new, separate instance, so two reads are never the same object.
        // Equals still treats them as equal, because both hold the same unset ReportId.
        return new ReportType();
      }
    }

    #endregion

    #region Properties

    private ReportClassifier mReportClassifier;
    private ReportGroupClassifier mReportGroupClassifier;
    private DeviceTypes mReportDeviceType;
    private string mRdlDocument;
    private bool mIsWorkgroupEdition;
    private bool mIsElderixSupported;
    private bool mIsBusinessReporterEdition;
    private bool mIsCallAccountingSupported;
    private bool mIsSipSupported;
    private NodeFamilies mNodeFamily;
    private bool mIsCustomReportVisible;
    private ReportIndentifiers mReportId;

    private DateTime mCreatedOn;
    /// <summary>
    /// The empty metadata name matches the empty FieldName that Properties.Created registers.
    /// </summary>
    [PropertyMetadataAttribute("")]
    public override DateTime Created
    {
      get { return mCreatedOn; }
      set { SetPropertyValue(ref mCreatedOn, value, Properties.Created); }
    }

    /// <summary>
    /// Starts at SqlDateTime.MinValue rather than DateTime.MinValue, a value that SQL Server's
    /// datetime type cannot store.
    /// </summary>
    private DateTime mLastModified = (DateTime)System.Data.SqlTypes.SqlDateTime.MinValue;
    [PropertyMetadataAttribute("")]
    public override DateTime LastModified
    {
      get { return mLastModified; }
      set { SetPropertyValue(ref mLastModified, value, Properties.LastModified); }
    }

    private string mCreatedBy;
    [PropertyMetadataAttribute("")]
    public override string CreatedBy
    {
      get
      {
        // Turns a null backing value into String.Empty, so readers never see null; LastModifiedBy
        // does the same.
        return !String.IsNullOrEmpty(mCreatedBy) ? mCreatedBy : String.Empty;
      }
      set { SetPropertyValue(ref mCreatedBy, value, Properties.CreatedBy); }
    }

    private string mLastModifiedBy;
    [PropertyMetadataAttribute("")]
    public override string LastModifiedBy
    {
      get { return !String.IsNullOrEmpty(mLastModifiedBy) ? mLastModifiedBy : String.Empty; }
      set { SetPropertyValue(ref mLastModifiedBy, value, Properties.LastModifiedBy); }
    }

    /// <summary>
    /// reference FKReportClassifier
    /// </summary>
    [PropertyMetadataAttribute("FKReportClassifier", FieldType = typeof(int),
        DefaultValue = "jaltaRen.Lookup.ReportClassifier.Agent")]
    public ReportClassifier ReportClassifier
    {
      // The column holds an int. The converter registered in the static constructor casts between
      // that int and ReportClassifier; the other enum properties work the same way.
      get { return mReportClassifier; }
      set { SetPropertyValue(ref mReportClassifier, value, ReportType.Properties.ReportClassifier); }
    }

    /// <summary>
    /// reference FKReportGroupClassifier
    /// </summary>
    [PropertyMetadataAttribute("FKReportGroupClassifier", FieldType = typeof(int),
        DefaultValue = "jaltaRen.Lookup.ReportGroupClassifier.AgentRelated")]
    public ReportGroupClassifier ReportGroupClassifier
    {
      get { return mReportGroupClassifier; }
      set { SetPropertyValue(ref mReportGroupClassifier, value, ReportType.Properties.ReportGroupClassifier); }
    }

    /// <summary>
    /// reference FKDeviceType
    /// </summary>
    [PropertyMetadataAttribute("FKDeviceType", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.DeviceTypes.NoDevice")]
    public DeviceTypes ReportDeviceType
    {
      get { return mReportDeviceType; }
      set { SetPropertyValue(ref mReportDeviceType, value, ReportType.Properties.ReportDeviceType); }
    }

    /// <summary>
    /// Holds the RDL report definition text from the RDLContent column. The registered default is
    /// String.Empty, but the backing field itself starts as null until it is loaded or set.
    /// </summary>
    [PropertyMetadataAttribute("RDLContent")]
    public String RdlDocument
    {
      get { return mRdlDocument; }
      set { SetPropertyValue(ref mRdlDocument, value, ReportType.Properties.RdlDocument); }
    }

    /// <summary>
    /// Each boolean flag below maps to a Boolean column of its own name, with two exceptions:
    /// IsElderixSupported maps to ElderixSupported, and CustomReportIsVisible is backed by the
    /// field mIsCustomReportVisible.
    /// </summary>
    [PropertyMetadataAttribute("IsWorkgroupEdition")]
    public Boolean IsWorkgroupEdition
    {
      get { return mIsWorkgroupEdition; }
      set { SetPropertyValue(ref mIsWorkgroupEdition, value, ReportType.Properties.IsWorkgroupEdition); }
    }

    [PropertyMetadataAttribute("ElderixSupported")]
    public bool IsElderixSupported
    {
      get { return mIsElderixSupported; }
      set { SetPropertyValue(ref mIsElderixSupported, value, ReportType.Properties.IsElderixSupported); }
    }

    [PropertyMetadataAttribute("IsBusinessReporterEdition")]
    public bool IsBusinessReporterEdition
    {
      get { return mIsBusinessReporterEdition; }
      set { SetPropertyValue(ref mIsBusinessReporterEdition, value, ReportType.Properties.IsBusinessReporterEdition); }
    }

    [PropertyMetadataAttribute("IsCallAccountingSupported")]
    public bool IsCallAccountingSupported
    {
      get { return mIsCallAccountingSupported; }
      set { SetPropertyValue(ref mIsCallAccountingSupported, value, ReportType.Properties.IsCallAccountingSupported); }
    }

    [PropertyMetadataAttribute("IsSipSupported")]
    public bool IsSipSupported
    {
      get { return mIsSipSupported; }
      set { SetPropertyValue(ref mIsSipSupported, value, ReportType.Properties.IsSipSupported); }
    }

    /// <summary>
    /// reference FKNodeFamily
    /// </summary>
    [PropertyMetadataAttribute("FKNodeFamily", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.NodeFamilies.Voice")]
    public NodeFamilies NodeFamily
    {
      get { return mNodeFamily; }
      set { SetPropertyValue(ref mNodeFamily, value, ReportType.Properties.NodeFamily); }
    }

    [PropertyMetadataAttribute("CustomReportIsVisible")]
    public Boolean CustomReportIsVisible
    {
      get { return mIsCustomReportVisible; }
      set { SetPropertyValue(ref mIsCustomReportVisible, value, ReportType.Properties.CustomReportIsVisible); }
    }

    /// <summary>
    /// Primary key of this report type
    /// </summary>
    [PropertyMetadataAttribute("Pkey", FieldType = typeof(int),
        DefaultValue = "jaltaRen.Lookup.ReportIndentifiers.AgentPerformanceByPeriod")]
    public ReportIndentifiers ReportId
    {
      // An enum stored in the int Pkey column, separate from the Guid ReportKey column behind ID.
      // This is the value that Equals, GetHashCode and GetByReportId key on.
      get { return mReportId; }
      set { SetPropertyValue(ref mReportId, value, ReportType.Properties.ReportId); }
    }

    /// <summary>
    /// uniqueidentifier ReportKey (ReportKey, Uniqueidentifier, Not Null)
    /// </summary>
    [PropertyMetadataAttribute("ReportKey")]
    public override Guid ID
    {
      // Read-only override that just exposes the base key; its metadata maps it to the ReportKey
      // column.
      get { return base.ID; }
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Static registry of this entity's PropertyInfo objects. The setters, LoadFields,
    /// AdditionalParams, the static constructor's converters and queries such as GetByReportId all
    /// refer to these same instances.
    /// </summary>
    public static class Properties
    {
      #region private attributes
      static ReportType local;

      /// <summary>
      /// Creates a ReportType on demand, under the sync lock, only to reach a FieldManager when
      /// GetAll builds its map.
      /// </summary>
      private static ReportType Local
      {
        get
        {
          if (local == null)
            lock (sync)
            {
              local = new ReportType();
            }
          return local;
        }
      }

      /// <summary>
      /// Called from the ReportType static constructor. It copies this class's column names onto
      /// the shared Entity&lt;ReportType&gt; Name and ID metadata, so base-class code reads and
      /// writes the "Name" and "ReportKey" columns.
      /// </summary>
      internal static void Initialize()
      {
        Entity<ReportType>.Properties.Name.FieldName = Properties.Name.FieldName;
        Entity<ReportType>.Properties.ID.FieldName = Properties.ID.FieldName;
      }

      #endregion

      #region Dictionary of PropertyInfo

      private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
      private static object sync = new object();
      /// <summary>
      /// Looks the name up through GetAll. An unknown name throws KeyNotFoundException and a null
      /// name throws ArgumentNullException, both from the dictionary indexer.
      /// </summary>
      public static IPropertyInfo GetBy(string propertyName)
      {
        return Properties.GetAll()[propertyName];
      }
      /// <summary>
      /// Builds the name-to-PropertyInfo map on the first call, under lLookupSync, and returns that
      /// same cached dictionary afterwards. If two registered properties share a name, the later
      /// one wins. A caller that changes the returned dictionary changes it for every later caller.
      /// </summary>
      public static IDictionary<string, IPropertyInfo> GetAll()
      {
        lock (lLookupSync)
        {
          if (mPropInfoLookup == null)
          {
            mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

            Local.FieldManager.GetRegisteredProperties()
                .ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
          }
        }

        return mPropInfoLookup;
      }

      private static object lLookupSync = new object();

      #endregion

      #region properties

      #region Identity Properties

      /// <summary>
      /// Each registration pairs a property name, display name and default value with its database
      /// column (FieldName) and stored type. Enum-valued properties are stored as Int32 and rely on
      /// the converters registered in the static constructor.
      /// </summary>
      public static PropertyInfo<ReportClassifier> ReportClassifier = RegisterProperty<ReportClassifier>(
        typeof(ReportType), new PropertyInfo<ReportClassifier>("ReportClassifier", "ReportClassifier",
        jaltaRen.BAL.ReportClassifier.Agent, RelationshipTypes.Child) { FieldName = "FKReportClassifier", FieldType = typeof(Int32) });

      public static PropertyInfo<ReportGroupClassifier> ReportGroupClassifier =
        RegisterProperty<ReportGroupClassifier>(
        typeof(ReportType), new PropertyInfo<ReportGroupClassifier>("ReportGroupClassifier",
        "ReportGroupClassifier", jaltaRen.Lookup.ReportGroupClassifier.AgentRelated, RelationshipTypes.Child) {
        FieldName = "FKReportGroupClassifier", FieldType = typeof(Int32) });

      public static PropertyInfo<DeviceTypes> ReportDeviceType = RegisterProperty<DeviceTypes>(
        typeof(ReportType), new PropertyInfo<DeviceTypes>("ReportDeviceType", "ReportDeviceType",
        DeviceTypes.NoDevice, RelationshipTypes.Child) { FieldName = "FKDeviceType", FieldType = typeof(int) });

      public static PropertyInfo<String> RdlDocument = RegisterProperty<String>(typeof(ReportType), new PropertyInfo<String>("RdlDocument", "RdlDocument", String.Empty, RelationshipTypes.Child) { FieldName = "RDLContent", FieldType = typeof(string) });

      public static PropertyInfo<Boolean> IsWorkgroupEdition = RegisterProperty<Boolean>(typeof(ReportType),
        new PropertyInfo<Boolean>("IsWorkgroupEdition","IsWorkgroupEdition", false, RelationshipTypes.Child) { FieldName = "IsWorkgroupEdition", FieldType = typeof(Boolean) });

      public static PropertyInfo<Boolean> IsElderixSupported = RegisterProperty<Boolean>(typeof(ReportType),
        new PropertyInfo<Boolean>("IsElderixSupported", "IsElderixSupported", false, RelationshipTypes.Child) { FieldName = "ElderixSupported", FieldType = typeof(Boolean) });

      public static PropertyInfo<Boolean> IsBusinessReporterEdition = RegisterProperty<Boolean>(typeof(ReportType),
        new PropertyInfo<Boolean>("IsBusinessReporterEdition", "IsBusinessReporterEdition", false, RelationshipTypes.Child) { FieldName = "IsBusinessReporterEdition", FieldType = typeof(Boolean) });

      public static PropertyInfo<Boolean> IsCallAccountingSupported = RegisterProperty<Boolean>(typeof(ReportType),
        new PropertyInfo<Boolean>("IsCallAccountingSupported", "IsCallAccountingSupported", false, RelationshipTypes.Child) { FieldName = "IsCallAccountingSupported", FieldType = typeof(Boolean) });

      public static PropertyInfo<Boolean> IsSipSupported = RegisterProperty<Boolean>(typeof(ReportType),
       new PropertyInfo<Boolean>("IsSipSupported", "IsSipSupported", false, RelationshipTypes.Child) { FieldName = "IsSipSupported", FieldType = typeof(Boolean) });

      public static PropertyInfo<NodeFamilies> NodeFamily = RegisterProperty<NodeFamilies>(typeof(ReportType),
        new PropertyInfo<NodeFamilies>("NodeFamily", "NodeFamily", NodeFamilies.Voice, RelationshipTypes.Child) { FieldName = "FKNodeFamily", FieldType = typeof(Int32) });

      public static PropertyInfo<Boolean> CustomReportIsVisible = RegisterProperty<Boolean>(typeof(ReportType),
        new PropertyInfo<Boolean>("CustomReportIsVisible", "CustomReportIsVisible", false, RelationshipTypes.Child) { FieldName = "CustomReportIsVisible", FieldType = typeof(Boolean) });

      public static PropertyInfo<ReportIndentifiers> ReportId = RegisterProperty<ReportIndentifiers>(typeof(ReportType),
        new PropertyInfo<ReportIndentifiers>("ReportId", "ReportId", ReportIndentifiers.AgentPerformanceByPeriod, RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Int32) });

      #endregion

      #region Identity Properties

      public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(ReportType),
        new PropertyInfo<Guid>("ID", "ID", new Guid(), RelationshipTypes.Child) { FieldName = "ReportKey", FieldType = typeof(Guid) });

      #endregion

      /// <summary>
      /// created on
      /// </summary>
      public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(ReportType),
          new PropertyInfo<DateTime>("Created",
          jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, new DateTime(), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(DateTime) });
      /// <summary>
      /// last modified on
      /// </summary>
      public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(ReportType),
          new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, new DateTime(), RelationshipTypes.Child)
          { FieldName = "", FieldType = typeof(DateTime) });

      /// <summary>
      /// Like Created, LastModified, LastModifiedBy and SiteRefId, this has an empty FieldName, and
      /// neither LoadFields nor AdditionalParams reads or writes any of them.
      /// </summary>
      public static PropertyInfo<String> CreatedBy = RegisterProperty<String>(typeof(ReportType),
          new PropertyInfo<String>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, String.Empty, RelationshipTypes.Child)
          { FieldName = "", FieldType = typeof(string) });
      /// <summary>
      /// last modified by
      /// </summary>
      public static PropertyInfo<String> LastModifiedBy = RegisterProperty<String>(typeof(ReportType),
          new PropertyInfo<String>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, String.Empty, RelationshipTypes.Child)
          { FieldName = "", FieldType = typeof(string) });

      /// <summary>
      /// The "Name" column given here is the one Initialize copies to the base entity, and its
      /// value is the second entry in ConstraintValues.
      /// </summary>
      public static PropertyInfo<String> Name = RegisterProperty<String>(typeof(ReportType),
          new PropertyInfo<String>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, String.Empty, RelationshipTypes.Child)
          { FieldName = "Name", FieldType = typeof(string) });

      public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(ReportType),
          new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, new Guid(), RelationshipTypes.Child)
          { FieldName = "", FieldType = typeof(Guid) });
      #endregion
    }

    /// <summary>
    /// Gets the report type with the given report identifier
    /// </summary>
    /// <param name="reportId">identifier of the report</param>
    /// <returns></returns>
    public static ReportType GetByReportId(ReportIndentifiers reportId)
    {
      // Queries ReportTypeCollection with an equality filter on the Pkey column and returns the
      // first loaded row, or null when no row matches.
      return new ReportTypeCollection().Where(ReportType.Properties.ReportId, reportId).Load().FirstOrDefault();
    }

    #endregion

    #region Other Methods

    /// <summary>
    /// Two report types are equal when their ReportId values match, even if their Guid IDs differ.
    /// A non-ReportType argument, including null, gives false.
    /// </summary>
    public override bool Equals(object other)
    {
      ReportType lOther = other as ReportType;
      if (lOther == null)
        return false;

      if (ReferenceEquals(this, lOther))
        return true;

      return lOther.ReportId.Equals(this.ReportId);
    }

    public override int GetHashCode()
    {
      // Hashes the same ReportId that Equals compares, so equal instances share a hash code.
      // Changing ReportId while the object is a HashSet member or a dictionary key leaves it
      // stored under its old hash.
      return this.ReportId.GetHashCode();
    }

    #endregion

    #region Data Manipulation Method

    /// <summary>
    /// Writes each mapped column straight into its backing field, so loading does not go through
    /// the setters or SetPropertyValue. The properties with an empty FieldName are not read here.
    /// </summary>
    protected override void LoadFields(IQueryResult aQueryResult)
    {
      this.mReportDeviceType = aQueryResult.GetField<DeviceTypes>
          (Properties.ReportDeviceType);

      this.mIsCustomReportVisible = aQueryResult.GetField<Boolean>
        (Properties.CustomReportIsVisible);

      this.mIsElderixSupported = aQueryResult.GetField<Boolean>
        (Properties.IsElderixSupported);

      this.mIsWorkgroupEdition = aQueryResult.GetField<Boolean>
        (Properties.IsWorkgroupEdition);

      this.mIsBusinessReporterEdition = aQueryResult.GetField<Boolean>
        (Properties.IsBusinessReporterEdition);

      this.mIsCallAccountingSupported = aQueryResult.GetField<Boolean>
        (Properties.IsCallAccountingSupported);

      this.mIsSipSupported = aQueryResult.GetField<Boolean>
        (Properties.IsSipSupported);

      this.mNodeFamily = aQueryResult.GetField<NodeFamilies>
        (Properties.NodeFamily);

      this.mRdlDocument = aQueryResult.GetField<string>
        (Properties.RdlDocument);

      this.mReportClassifier = aQueryResult.GetField<ReportClassifier>
            (Properties.ReportClassifier);

      this.mReportGroupClassifier = aQueryResult.GetField<ReportGroupClassifier>
            (Properties.ReportGroupClassifier);

      this.mReportId = aQueryResult.GetField<ReportIndentifiers>
        (Properties.ReportId);
    }

    /// <summary>The same columns as LoadFields, so a saved row round-trips.</summary>
    protected override void AdditionalParams(IDictionary<string, object> aParams)
    {
      // Values are read through the public getters, so the enum-typed ones reach AddParamTo as
      // enums, paired with the same PropertyInfo objects the static constructor registered
      // converters for.
      AddParamTo(aParams, Properties.ReportDeviceType, ReportDeviceType);
      AddParamTo(aParams, Properties.CustomReportIsVisible, CustomReportIsVisible);
      AddParamTo(aParams, Properties.IsElderixSupported, IsElderixSupported);
      AddParamTo(aParams, Properties.IsWorkgroupEdition, IsWorkgroupEdition);
      AddParamTo(aParams, Properties.IsBusinessReporterEdition, IsBusinessReporterEdition);
      AddParamTo(aParams, Properties.IsCallAccountingSupported, IsCallAccountingSupported);
      AddParamTo(aParams, Properties.IsSipSupported, IsSipSupported);
      AddParamTo(aParams, Properties.NodeFamily, NodeFamily);
      AddParamTo(aParams, Properties.RdlDocument, RdlDocument);
      AddParamTo(aParams, Properties.ReportClassifier, ReportClassifier);
      AddParamTo(aParams, Properties.ReportGroupClassifier, ReportGroupClassifier);
    }

    /// <summary>Report type names are unique in the lookup table.</summary>
    protected override string[] ConstraintValues()
    {
      // TableName is the lookup table name set in the static constructor. A null Name goes into
      // the array as null.
      return new string[] { TableName, Name };
    }

    #endregion

    #region Report ids that 122's upgrade steps name (FKReport values that no report of this tree has, numbered on from ReportIndentifiers)
    /// <summary>
    /// These are plain int constants, not ReportIndentifiers members, so comparing one with
    /// ReportId needs an explicit cast. Their values run consecutively upward.
    /// </summary>
    public const int Web_AgentGroupActivityReport_OLD = 1864;
    public const int Web_AgentParticipationReport_OLD = 1865;
    public const int Web_AgentPerformanceReport_OLD = 1866;
    public const int Web_AutomaticCallDistributionReport_OLD = 1867;
    public const int ExceptionReport_OLD = 1868;
    public const int SCXMLWorkflowReport_OLD = 1869;
    public const int PhoneAgentMovementLogReport_OLD = 1870;
    public const int AgentReplicationFileReport_OLD = 1871;
    public const int FlexibleReportsOrReportTemplates_OLD = 1872;
    public const int AutomaticQueueReport_OLD = 1873;
    public const int Phone_AccountCodeSummaryByQueue = 1874;
    public const int Phone_AccountCodeSummaryByGroup = 1875;

    #endregion
  }
}
