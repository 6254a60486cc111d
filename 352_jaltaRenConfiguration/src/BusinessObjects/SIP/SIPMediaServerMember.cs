/*
 * Maps a computer's membership in a SIP media server node. The entity's own table is the computer
 * table. Node, priority, threshold, application ID, application GRUU and trusted port live in the
 * tblEnterpriseConfig_NodeMembers join table, which is joined from its FKComputer column to the
 * computer's Pkey. The nested Properties class registers each value with its column name, and each
 * join-table value carries a linked PropertyInfo that names the secondary table and the join
 * columns. LoadFields fills the fields from a query result, and AdditionalParams sends them back
 * as parameters. Equality and hashing add NodeRefID to the base identity, so one computer in two
 * nodes gives two distinct members, and CompareTo orders members by Priority.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Net;
using Csla;
using Csla.Validation;
using Csla.Rules;
using Csla.Rules.CommonRules;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using ConfigResources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;


namespace jaltaRen.Configuration.BusinessObjects.SIP {
	[Serializable()]
	public class SIPMediaServerMember : Entity<SIPMediaServerMember>, IComparable<SIPMediaServerMember> {
		#region Static Constructor and Static Methods

		/// <summary>
		/// Calling Properties.Initialize touches the nested class and runs its static constructor,
		/// so every property is registered before the base Name and ID field names are overwritten.
		/// </summary>
		static SIPMediaServerMember() {
			SIPMediaServerMember.Properties.Initialize();
			//Specific table name in the base before we call it's static constructor.
      SetTableName("tblEnterprise_Computer");
			// Runs once, at type initialization, and replaces the string.Empty initializer, which
			// runs first; the name is lowercased so IsLocal can compare without regard to case.
			mHostName = System.Net.Dns.GetHostName().ToLower();
		}

		#endregion

		#region Fields

		private const string cJoinTableName = "tblEnterpriseConfig_NodeMembers";

		private Guid m_nodeRefID;
		private Guid m_computerRefID;
		private int m_priority;
		private int m_threshold;
    private string mApplicationId = string.Empty;
    private string mApplicationdGruu = string.Empty;
    /// <summary>
    /// Members created in code start at port 5071, while loaded members take the stored value in
    /// LoadFields.
    /// </summary>
    private int mTrustedApplicationPort = 5071;
		private static readonly string mHostName = string.Empty;

		/// <summary>
		/// While bound to grid rows, it makes sense to return the computer object so the caller can see its members.
		/// Without this, we cycle between member objects and computer objects, and the grid thinks rows are added or deleted.
		/// That is a different suspended binding issue we have with aliases.
		/// </summary>
		[NotUndoable]
		private Computer m_Computer;

		#endregion

		#region Private Constructors

		private SIPMediaServerMember() { /* Require use of factory method */ }

		public SIPMediaServerMember(Guid id) : base(id) { }

		public SIPMediaServerMember(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

		#endregion

		#region Properties

    /// <summary>
    /// Computer who has this priority in the group, this priority is resolved translating to/from
    /// the MemberIds array.
    /// </summary>
    [PropertyMetadata("FKComputer")]
    [LinkPropertyMetadata("FKComputer", cJoinTableName, "FKComputer", "Pkey")]
    public Guid ComputerRefID {
		  get { return m_computerRefID; }
		  set {
			  SetPropertyValue(ref m_computerRefID, value, Properties.ComputerRefID);
		  }
	  }

		/// <summary>
		/// This object binds well to a grid, so this is handy for UI binding.
		/// </summary>
		public string ComputerName {
			get {
				var lComputer = GetComputer();
				// Returns an empty name rather than failing when no computer is set or found.
				return lComputer == null ? string.Empty : lComputer.Name;
			}
		}

		/// <summary>
		/// Caches the Computer looked up by ComputerRefID. An empty key clears the cache and
		/// returns null, and a cached computer whose ID no longer matches is reloaded. For example,
		/// after ComputerRefID changes from A to B, the cached A fails the ID check,
		/// Computer.GetByID(B) is called once, and later calls reuse it.
		/// </summary>
		public Computer GetComputer() {
			if (m_computerRefID == Guid.Empty) {
				m_Computer = null;
			} else if (m_Computer == null || m_Computer.ID != m_computerRefID) {
				m_Computer = Computer.GetByID(m_computerRefID);
			}
			return m_Computer;
		}

    /// <summary>
    /// Node this member belongs to.
    /// </summary>
    [PropertyMetadata("FKNode")]
    [LinkPropertyMetadata("FKNode", cJoinTableName, "FKComputer", "Pkey")]
    public Guid NodeRefID {
		  get { return m_nodeRefID; }
		  set {
			  SetPropertyValue(ref m_nodeRefID, value, Properties.NodeRefID);
		  }
	  }

		[PropertyMetadata("ComputerName")]
		public override string Name { get; set; }
		[PropertyMetadata("ComputerIP")]
		public string ComputerIP { get; set; }


    /// <summary>
    /// Priority, only ever use the setter SetPriority to keep in sync with MemberIds array.
    /// </summary>
    [PropertyMetadata("Priority")]
    [LinkPropertyMetadata("Priority", cJoinTableName, "FKComputer", "Pkey")]
    public int Priority {
			get { return m_priority; }
      set {
        SetPropertyValue(ref m_priority, value, Properties.Priority);
      }
    }

    /// <summary>
    /// Threshold in seconds, should be stored in the database as seconds too.
    /// </summary>
    [PropertyMetadata("Threshold")]
    [LinkPropertyMetadata("Threshold", cJoinTableName, "FKComputer", "Pkey")]
    public int Threshold {
      get {
        // A negative stored threshold reads as 0 (for example, -5 gives 0), though the field still
        // holds -5; AdditionalParams reads through this getter, so a save writes 0.
        if (m_threshold < 0)
          return 0;

        return m_threshold;
      }
      set {
        SetPropertyValue(ref m_threshold, value, Properties.Threshold);
      }
    }

    [PropertyMetadata("ApplicationId")]
    [LinkPropertyMetadata("ApplicationId", cJoinTableName, "FKComputer", "Pkey")]
    public string ApplicationId {
      get {
        return mApplicationId;
      }
      set {
        SetPropertyValue(ref mApplicationId, value, Properties.ApplicationId);
      }
    }

    [PropertyMetadata("ApplicationGruu")]
    [LinkPropertyMetadata("ApplicationGruu", cJoinTableName, "FKComputer", "Pkey")]
    public string ApplicationGruu {
      get {
        return mApplicationdGruu;
      }
      set {
        SetPropertyValue(ref mApplicationdGruu, value, Properties.ApplicationGruu);
      }
    }

    [PropertyMetadata("TrustedApplicationPort")]
    [LinkPropertyMetadata("TrustedApplicationPort", cJoinTableName, "FKComputer", "Pkey")]
    public int TrustedApplicationPort {
      get {
        return mTrustedApplicationPort;
      }
      set {
        SetPropertyValue(ref mTrustedApplicationPort, value, Properties.TrustedApplicationPort);
      }
    }

    #endregion

    #region Utilities
    public TimeSpan ThresholdTimeSpan
    {
      get
      {
        return TimeSpan.FromSeconds(Threshold);
      }
      set
      {
        // The int cast drops fractional seconds: 90.7 seconds stores 90, and reading back gives a
        // 90-second TimeSpan.
        Threshold = (int)value.TotalSeconds;
      }
    }

    /// <summary>
    /// Don't call this directly, it should ONLY ever be called through the SIPMediaServer object for consistency/sync reasons.
    /// </summary>
    public void SetPriority(int i) {
      // Writes the field directly instead of through SetPropertyValue, unlike the Priority setter.
      m_priority = i;
    }

    public int CompareTo(SIPMediaServerMember other)
    {
      // Orders by Priority ascending, so sorting puts priority 0 ahead of priority 1.
      return this.Priority.CompareTo(other.Priority);
    }

    public override bool Equals(object other)
    {
      var member = other as SIPMediaServerMember;
      // Base equality must hold and the node must match, so the same computer listed in two nodes
      // compares unequal.
      return base.Equals(member) && this.NodeRefID == member.NodeRefID;
    }

    public override int GetHashCode()
    {
      // XOR with the node's hash keeps hashing in line with Equals, which also compares NodeRefID.
      return base.GetHashCode() ^ this.NodeRefID.GetHashCode();
    }

    [Browsable(false)]
    public bool IsLocal
    {
      get
      {
        // Both sides are lowercased, so a difference in letter case from the host name still
        // counts as local; reading ComputerName may trigger a Computer lookup through GetComputer.
        return mHostName == this.ComputerName.ToLower();
      }
    }

    #endregion

    #region Datasource Methods

    /// <summary>
    /// Adds the join-table values first and then the base's redundant parameters; Threshold goes
    /// through its getter, so a negative value is sent as 0.
    /// </summary>
    protected override void AdditionalParams(IDictionary<string, object> aParams) {
      AddParamTo(aParams, Properties.NodeRefID, NodeRefID);
      AddParamTo(aParams, Properties.ComputerRefID, ComputerRefID);
      AddParamTo(aParams, Properties.Priority, Priority);
      AddParamTo(aParams, Properties.Threshold, Threshold);
      AddParamTo(aParams, Properties.ApplicationId, ApplicationId);
      AddParamTo(aParams, Properties.ApplicationGruu, ApplicationGruu);
      AddParamTo(aParams, Properties.TrustedApplicationPort, TrustedApplicationPort);
      AddRedundantParams(aParams);
    }

		/// <summary>
		/// Assigns the fields directly rather than through SetPropertyValue; Name and ComputerIP
		/// come from the plain, non-linked columns "ComputerName" and "ComputerIP".
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult) {
			m_nodeRefID = aQueryResult.GetField<Guid>(Properties.NodeRefID);
			m_computerRefID = aQueryResult.GetField<Guid>(Properties.ComputerRefID);
			m_priority = aQueryResult.GetField<int>(Properties.Priority);
			m_threshold = aQueryResult.GetField<int>(Properties.Threshold);
      mApplicationId = aQueryResult.GetField<string>(Properties.ApplicationId);
      mApplicationdGruu = aQueryResult.GetField<string>(Properties.ApplicationGruu);
      mTrustedApplicationPort = aQueryResult.GetField<int>(Properties.TrustedApplicationPort);
			Name = aQueryResult.GetField<string>(Properties.Name);
			ComputerIP = aQueryResult.GetField<string>(Properties.ComputerIP);
		}

    protected override string[] ConstraintValues() {
      // Supplies no constraint values for this entity.
      return new string[] { };
    }

    #endregion

    #region Property Registration

    /// <summary>
    /// Holds one PropertyInfo per persisted value plus a name lookup built on first use; the static
    /// constructor does all registration.
    /// </summary>
    public static class Properties {
      private static SIPMediaServerMember local;
      private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
      private static object sync;
      private static object lLookupSync;

      public static PropertyInfo<Guid> ComputerRefID;
      public static PropertyInfo<Guid> NodeRefID;
      public static PropertyInfo<string> Name;
      public static PropertyInfo<string> ComputerIP;
      public static PropertyInfo<int> Priority;
      public static PropertyInfo<int> Threshold;
      public static PropertyInfo<string> ApplicationId;
      public static PropertyInfo<string> ApplicationGruu;
      public static PropertyInfo<int> TrustedApplicationPort;
      public static PropertyInfo<Guid> ID;
      public static PropertyInfo<DateTime> Created;
      public static PropertyInfo<DateTime> LastModified;
      public static PropertyInfo<string> CreatedBy;
      public static PropertyInfo<string> LastModifiedBy;
      public static PropertyInfo<Guid> SiteRefId;

      static Properties() {
        sync = new object();
        lLookupSync = new object();

        // Join-table values go through RegisterLinked, while Name, ComputerIP, ID and the audit
        // fields go through Register against the entity's own columns; Name's friendly name comes
        // from the resources.
        ComputerRefID = RegisterLinked("ComputerRefID", default(Guid), "FKComputer");
        NodeRefID = RegisterLinked("NodeRefID", default(Guid), "FKNode");
        Name = Register("Name", ConfigResources.ComputerName, string.Empty, "ComputerName");
        ComputerIP = Register("ComputerIP", "ComputerIP", string.Empty, "ComputerIP");
        Priority = RegisterLinked("Priority", 0, "Priority");
        Threshold = RegisterLinked("Threshold", 0, "Threshold");
        ApplicationId = RegisterLinked("ApplicationId", string.Empty, "ApplicationId");
        ApplicationGruu = RegisterLinked("ApplicationGruu", string.Empty, "ApplicationGruu");
        TrustedApplicationPort = RegisterLinked("TrustedApplicationPort", 0, "TrustedApplicationPort");
        ID = Register("ID", "ID", default(Guid), "Pkey");
        Created = Register("Created", ConfigResources.Created, default(DateTime), "CreatedOn");
        LastModified = Register("LastModified", ConfigResources.LastModified, default(DateTime), "ModifiedOn");
        CreatedBy = Register("CreatedBy", ConfigResources.CreatedBy, string.Empty, "CreatedBy");
        LastModifiedBy = Register("LastModifiedBy", ConfigResources.LastModifiedBy, string.Empty, "ModifiedBy");
        // SiteRefId is registered with an empty column name.
        SiteRefId = Register("SiteRefId", ConfigResources.SiteRefId, default(Guid), "");
      }

      /// <summary>
      /// Builds a PropertyInfo carrying the column name and CLR type and registers it with CSLA for
      /// SIPMediaServerMember; the static fields hold the returned instance.
      /// </summary>
      private static PropertyInfo<T> Register<T>(string aName, string aFriendlyName, T aDefaultValue, string aFieldName) {
        var lInfo = new PropertyInfo<T>(aName, aFriendlyName, aDefaultValue, RelationshipTypes.Child) {
          FieldName = aFieldName,
          FieldType = typeof(T)
        };
        return Csla.Core.BusinessBase.RegisterProperty<T>(typeof(SIPMediaServerMember), lInfo);
      }

      /// <summary>
      /// Registers a property that is stored in the join table and linked back through the computer key.
      /// </summary>
      private static PropertyInfo<T> RegisterLinked<T>(string aName, T aDefaultValue, string aFieldName) {
        // The inner info is named by the column and holds the join details: secondary table
        // tblEnterpriseConfig_NodeMembers, joined on primary Pkey and secondary FKComputer. The
        // outer info, named and labelled by the property name, points to it through
        // LinkedProperty, and the outer info is the one registered.
        var lLinked = new PropertyInfo<T>(aFieldName, aName, RelationshipTypes.Child) {
          FieldName = aFieldName,
          FieldType = typeof(T),
          SecondaryTableName = cJoinTableName,
          PrimaryJoinFieldName = "Pkey",
          SecondaryJoinFieldName = "FKComputer"
        };
        var lInfo = new PropertyInfo<T>(aName, aName, aDefaultValue, RelationshipTypes.Child) {
          FieldName = aFieldName,
          FieldType = typeof(T),
          LinkedProperty = lLinked
        };
        return Csla.Core.BusinessBase.RegisterProperty<T>(typeof(SIPMediaServerMember), lInfo);
      }

      private static SIPMediaServerMember Local {
        get {
          // Creates an instance through the private constructor only so that GetAll can reach its
          // FieldManager.
          if (local == null) {
            lock (sync) {
              local = new SIPMediaServerMember();
            }
          }
          return local;
        }
      }

      internal static void Initialize() {
        // Copies this class's column names ("ComputerName" and "Pkey") onto the base Entity
        // property infos for Name and ID, so base code uses the same columns.
        Entity<SIPMediaServerMember>.Properties.Name.FieldName = Name.FieldName;
        Entity<SIPMediaServerMember>.Properties.ID.FieldName = ID.FieldName;
      }

      public static Csla.Core.IPropertyInfo GetBy(string propertyName) {
        // Looks the name up in GetAll's dictionary; an unknown name throws KeyNotFoundException
        // from the indexer.
        return GetAll()[propertyName];
      }

      public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll() {
        // Built once under the lock and keyed by each registered property's Name, so linked values
        // appear under names such as "Priority"; assigning through the indexer lets a repeated
        // name overwrite the earlier entry instead of throwing.
        lock (lLookupSync) {
          if (mPropInfoLookup == null) {
            mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
            Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
          }
        }
        return mPropInfoLookup;
      }
    }

    #endregion
  }
}
