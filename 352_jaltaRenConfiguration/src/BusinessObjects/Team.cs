/*
 * Represents a team row in tblConfig_Team with a required Name and Reporting value. It is also a
 * membership parent whose members are agent groups, linked through tblConfig_TeamAgentGroupMembers
 * by the FKTeam and FKAgentGroup columns. The EntityMembership base uses MembersTableName,
 * ChildIdField, ParentIdField and the Setup*Command overrides to add and remove link rows.
 * LoadMembers and LoadNonMembers shape their queries and then leave paging to the base. Properties
 * registers column metadata the same way other entities do. TeamCollection adds quick setup
 * through a data portal command and requires Reporting in CSV imports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Csla;
using Csla.Core;
using Csla.Validation;

using Res = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Lookup;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects
{
  [Serializable]
  public class Team : EntityMembership<Team, AgentGroup, AgentGroupCollection>
  {
    #region Constructors

    /// <summary>
    /// This is the link table for team to agent-group membership, returned by MembersTableName.
    /// </summary>
    internal const string membersTableName = "tblConfig_TeamAgentGroupMembers";

    const string AgentGroupFKField = "FKAgentGroup";
    const string TeamFKField = "FKTeam";

    static Team()
    {
      SetTableName("tblConfig_Team");
      // mDeviceType is set once per type, alongside the table name, before any Team instance
      // exists.
      mDeviceType = DeviceTypes.Team;

      Properties.Initialize();
    }

    private Team()
    {
    }

    internal Team(Guid id)
        : base(id)
    {
    }

    public Team(IQueryResult aResult, bool aIsChild)
        : base(aResult, aIsChild)
    {
    }
    #endregion

    protected override void AddBusinessRules()
    {
      RuleArgs lArgs = new RuleArgs("Name", RuleSeverity.Error)
      {
        Description = string.Format(Res.Invalid_EmptyField, Res.Name)
      };

      // StringRequired is registered with priority 1. The same rule and priority are used for
      // Reporting below, so both fields must be non-empty.
      ValidationRules.AddRule(CommonRules.StringRequired, lArgs, 1);

      lArgs = new RuleArgs("Reporting", RuleSeverity.Error)
      {
        Description = string.Format(Res.Invalid_EmptyField, Res.Reporting)
      };
      ValidationRules.AddRule(CommonRules.StringRequired, lArgs, 1);
    }

    #region Properties

    private string m_reporting;

    [PropertyMetadata("Reporting")]
    public string Reporting
    {
      get { return m_reporting; }

      set
      {
        // The change notification fires only when the value actually differs, so assigning the
        // same string marks nothing as changed.
        if (m_reporting != value)
        {
          m_reporting = value;

          PropertyHasChanged("Reporting");
        }
      }
    }

    public static class Properties
    {
      #region Static Constructor

      /// <summary>
      /// Static Constructor.  Initializes static (Shared in VB) fields.
      /// </summary>
      static Properties()
      { }

      #endregion

      #region Local Fields

      private static Team local;

      #endregion

      #region Properties

      /// <summary>
      /// Gets an instance of <see cref="Team"/> used to register, and retrieve
      /// property definition information.
      /// </summary>
      /// <value>
      /// The local.
      /// </value>
      private static Team Local
      {
        get
        {
          if (local == null)
          {
            lock (sync) { local = new Team(); } // needed for any static member
          }

          return local;
        }
      }

      #endregion

      #region Registered Properties

      public static PropertyInfo<string> Reporting =
          RegisterProperty<string>(
          typeof(Team),
          new PropertyInfo<string>(
          "Reporting",
          Res.Reporting,
          string.Empty,
          RelationshipTypes.PrivateField)
          {
            FieldName = "Reporting",
            FieldType = typeof(string)
          });

      /// <summary>
      /// SiteRefId maps to the FKSite column.
      /// </summary>
      public static PropertyInfo<Guid> SiteRefId =
          RegisterProperty<Guid>(
          typeof(Team),
          new PropertyInfo<Guid>(
          "SiteRefId",
          Res.SiteRefId,
          Guid.Empty,
          RelationshipTypes.PrivateField)
          {
            FieldName = "FKSite",
            FieldType = typeof(Guid)
          });

      #endregion

      #region Common Properties

      public static PropertyInfo<Guid> ID =
          RegisterProperty<Guid>(
          typeof(Team),
          new PropertyInfo<Guid>(
          "ID",
          "ID",
          Guid.Empty,
          RelationshipTypes.PrivateField)
          {
            FieldName = "Pkey",
            FieldType = typeof(Guid)
          });

      public static PropertyInfo<string> Name =
          RegisterProperty<string>(
          typeof(Team),
          new PropertyInfo<string>(
          "Name",
          Res.Name,
          string.Empty,
          RelationshipTypes.PrivateField)
          {
            FieldName = "Name",
            FieldType = typeof(string)
          });

      public static PropertyInfo<DateTime> Created =
          RegisterProperty<DateTime>(
          typeof(Team),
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
          typeof(Team),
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
          typeof(Team),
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
          typeof(Team),
          new PropertyInfo<string>(
          "LastModifiedBy",
          Res.LastModifiedBy,
          string.Empty,
          RelationshipTypes.PrivateField)
          {
            FieldName = "ModifiedBy",
            FieldType = typeof(string)
          });

      #endregion

      private static readonly object sync = new object();

      internal static void Initialize()
      {
        // Name and ID field names are pushed onto the base Entity<Team> properties so base code
        // uses the team's columns.
        Entity<Team>.Properties.Name.FieldName = Name.FieldName;
        Entity<Team>.Properties.ID.FieldName = ID.FieldName;
      }

      public static IPropertyInfo GetBy(string propertyName)
      {
        return GetAll()[propertyName];
      }

      private static readonly object lLookupSync = new object();

      private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

      public static IDictionary<string, IPropertyInfo> GetAll()
      {
        lock (lLookupSync)
        {
          // The dictionary is built once from Local's registered properties under the lock. Later
          // calls return the same instance.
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

    public override void LoadMembers(int aPageIndex, int aPageSize)
    {
      // Members are ordered by name and filtered against this team with false. LoadNonMembers uses
      // the same filter with true. The base then applies the page index and page size.
      Members
        .OrderBy(Properties.Name)
        .Where(this, false);

      base.LoadMembers(aPageIndex, aPageSize);
    }

    public override void LoadNonMembers(int aPageIndex, int aPageSize)
    {
      NonMembers
        .OrderBy(Properties.Name)
        .Where(this, true);

      base.LoadNonMembers(aPageIndex, aPageSize);
    }

    protected override string MembersTableName
    {
      get { return membersTableName; }
    }

    protected override string ChildIdField
    {
      get { return AgentGroupFKField; }
    }

    protected override string ParentIdField
    {
      get { return TeamFKField; }
    }

    protected override void LoadFields(IQueryResult aQueryResult)
    {
      // The base fields load first, and Reporting is read afterwards from its registered column.
      base.LoadFields(aQueryResult);

      m_reporting = aQueryResult.GetField<string>(Properties.Reporting);
    }

    protected override string[] ConstraintValues()
    {
      return new string[] {TableName, Name};
    }


    protected override void AdditionalParams(IDictionary<string, object> aParams)
    {
      // Reporting is added first, and then AddRedundantParams is called on the same dictionary.
      AddParamTo(aParams, Properties.Reporting, Reporting);

      AddRedundantParams(aParams);
    }


    #region DB Calls

    protected override void SetupDeleteItemCommand(IDbCommand aCommand, AgentGroup aDeletedItem)
    {
      // A deletion removes the link row identified by this team's ID and the removed agent group's
      // ID.
      mDbWrapper.SetParamValue(aCommand, "@FKTeam", ID);
      mDbWrapper.SetParamValue(aCommand, "@FKAgentGroup", aDeletedItem.ID);
    }

    /// <summary>
    /// A uniqueness failure is reported against the Name field and its current value.
    /// </summary>
    protected override UniqueConstraintException GenerateUniquenessException()
    {
      return new UniqueConstraintException(
        new Hashtable { { Properties.Name.FieldName, Name } });
    }

    protected override void SetupAddedMemberCommand(IDbCommand aCommand, AgentGroup aMember)
    {
      // A new membership row pairs this team's ID with the added agent group's ID.
      mDbWrapper.SetParamValue(aCommand, "@FKTeam", ID);
      mDbWrapper.SetParamValue(aCommand, "@FKAgentGroup", aMember.ID);
    }

    protected override Type GetMemberType()
    {
      // Only the Type of TeamGroupMembers is returned here; the class itself has no members.
      return typeof(TeamGroupMembers);
    }

    #endregion DB Calls
  }

  internal class TeamGroupMembers
  {
    public TeamGroupMembers()
    {
    }
  }

  [Serializable]
  public class TeamCollection : EntityCollection<TeamCollection, Team>
  {
    #region Constructors

    public TeamCollection() { }

    internal TeamCollection(System.Data.IDataReader aDataReader) : base(aDataReader) { }

    #endregion

    #region Quick Set Up

    public static QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
    {
      // If qsInfo is not a QuickSetupInfoTeam, the as cast yields null and the command receives
      // null. The command runs through DataPortal.Execute, and its Result is returned.
      return DataPortal.Execute(new QuickSetupTeamGroupCommand(qsInfo as QuickSetupInfoTeam)).Result;
    }

    public override List<IPropertyInfo> GetMandatoryCSVFields()
    {
      List<IPropertyInfo> list = base.GetMandatoryCSVFields();
      // Reporting is added to the base mandatory fields, so CSV imports must supply it along with
      // whatever the base list already requires.
      list.Add(Team.Properties.Reporting);
      return list;
    }

    #endregion

    protected override string TableName
    {
      get { return Entity<Team>.TableName; }
    }

    protected override TeamCollection WhereAssociatedToSite()
    {
      // The site filter is delegated to the shared helper, using the standard site-association
      // clause.
      return Helper.WhereStandardAssociatedToSiteClause<TeamCollection, Team>(this);
    }
  }
}
