/*
 * Defines a saved extension group that owns a membership of extensions, stored as rows in a
 * separate members table keyed by the group's and the extension's ids. A static constructor sets
 * the table name and device type, copies column names into the generic entity metadata, and
 * registers a converter for the extension type. Member and non-member pages load through a data
 * portal command when the client context has no associated site, and through the base loader
 * otherwise. Command results are then merged with the pending paging state in PagingStateHelper. A
 * companion collection type adds membership filtering, quick setup and the mandatory CSV fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;


namespace jaltaRen.Configuration.BusinessObjects

{
    /// <summary>
/// An extension group.
/// </summary>

    [Serializable]
    public class ExtensionGroup : EntityMembership<ExtensionGroup, Extension, ExtensionCollection>
    {
        #region Statics

        /// <summary>
        /// Name of the link table for group membership; MembersTableName returns it, and each row
        /// pairs FKExtensionGroup with FKExtension.
        /// </summary>
        internal const string cMembersTableName = "tblConfig_ExtensionGroupMembers";

        static ExtensionGroup()
        {
            // Order matters here: Properties.Initialize reads ExtensionGroup.Properties, which
            // triggers its static constructor and so registers every PropertyInfo before the Name
            // and ID column names are copied. The converter then stores ExtensionType as its
            // underlying int and casts it back on read.
            Entity<ExtensionGroup>.SetTableName("tblConfig_ExtensionGroup");
            mDeviceType = DeviceTypes.VoiceExtensionGroup;

            Properties.Initialize();

            PropertyConverter.GetInstance().Register<ExtensionTypes, int>(Properties.ExtensionType,
                aType => (int) aType, aInt => (ExtensionTypes) aInt);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Properties.Local calls this constructor to get an instance whose FieldManager can list
        /// the registered properties.
        /// </summary>
        private ExtensionGroup() {}

        internal ExtensionGroup(Guid id) : base(id) {}

        public ExtensionGroup(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {
        }


        #endregion

        #region Contract Profile

///<summary>
/// The reporting number of the extension group.
///</summary>
        [PropertyMetadata("Reporting")]
        public string Reporting
        {
            get { return m_reporting; }
            set
            {
                // PropertyHasChanged runs only when the value differs, so assigning the same
                // string again leaves the object unchanged and runs no rules for Reporting.
                if (m_reporting != value)
                {
                    m_reporting = value;
                    PropertyHasChanged(Properties.Reporting.Name);
                }
            }
        }

    private string m_reporting;

///<summary>
/// The extension type for the extension group.
///</summary>
[PropertyMetadata("FKExtensionType", FieldType = typeof (int), DefaultValue = "jaltaRen.Lookup.ExtensionTypes.VoiceExtension")]
public jaltaRen.Lookup.ExtensionTypes ExtensionType
{
   get { return m_extensionType; }
   set
   {
      if (m_extensionType != value)
      {
         m_extensionType = value;
         PropertyHasChanged(Properties.ExtensionType.Name);
      }
   }
}

   /// <summary>
   /// This default matches both the PropertyMetadata DefaultValue and the default registered in
   /// Properties, so new groups start as VoiceExtension.
   /// </summary>
   private jaltaRen.Lookup.ExtensionTypes m_extensionType = jaltaRen.Lookup.ExtensionTypes.VoiceExtension;
        #endregion

        #region Extra Methods
        /// <summary>
        /// Retrieves list of members for this object
        /// </summary>
        /// <param name="aPageIndex">The page index for list of members to be retrieved</param>
        /// <param name="aPageSize">The page size for list of members to be retrieved</param>
        public override void LoadMembers(int aPageIndex, int aPageSize)
        {
            // The members query is ordered by name and scoped to this group before either load
            // path runs. The false flag pairs with the true used in LoadNonMembers, just as the
            // nonMember argument does in LoadMembership.
            Members.OrderBy(Properties.Name).Where(this, false);

            // An empty AssociatedSite means the client has no site, so the page is fetched through
            // the GetExtensionGroupMember command instead of the base loader.
            if (ClientContext.AssociatedSite == Guid.Empty)
            {
                LoadMembership(aPageIndex, aPageSize);
            }
            else
            {
                base.LoadMembers(aPageIndex, aPageSize);
            }
        }

        /// <summary>
        /// Retrieves list of non-members for this object
        /// </summary>
        /// <param name="aPageIndex">The page index for list of non-members to be retrieved</param>
        /// <param name="aPageSize">The page size for list of non-members to be retrieved</param>
        public override void LoadNonMembers(int aPageIndex, int aPageSize)
        {
            // Same setup as LoadMembers, but with the flag set to true for the non-member list.
            NonMembers.OrderBy(Properties.Name).Where(this, true);

            if (ClientContext.AssociatedSite == Guid.Empty)
            {
                LoadMembership(aPageIndex, aPageSize, true);
            }
            else
            {
                base.LoadNonMembers(aPageIndex, aPageSize);
            }
        }

        /// <summary>
        /// Executed after the item has been successfully updated/inserted
        /// </summary>
        /// <param name="updatedItem">The <see cref="jaltaRen.Configuration.BusinessObjects.ExtensionGroup"/> that was updated/inserted </param>
        public override void OnAfterSave(ExtensionGroup updatedItem)
        {
            // The members query is set up again before base.OnAfterSave runs, so it is scoped to
            // this group and ordered by name.
            Members.OrderBy(Properties.Name).Where(this, false);
            base.OnAfterSave(updatedItem);
        }

        #endregion

        #region Xpm's Overriden Methods and Properties

        /// <summary>
        /// These three names drive the member commands: the two id fields get an "@" prefix and
        /// become parameter names in SetupDeleteItemCommand and SetupAddedMemberCommand.
        /// </summary>
        protected override string MembersTableName
        {
            get { return cMembersTableName; }
        }

        protected override string ChildIdField
        {
            get { return "FKExtension"; }
        }

        protected override string ParentIdField
        {
            get { return "FKExtensionGroup"; }
        }

/// <summary>
/// Only Reporting goes into the exception, although ConstraintValues checks Name and Reporting
/// together.
/// </summary>
protected override UniqueConstraintException GenerateUniquenessException()
{
   Hashtable lUniqueValues = new Hashtable();

   // The fields to consider for uniqueness
   lUniqueValues.Add("Reporting", this.Reporting);

   // Add the unique constraint values to the Exception
   return new UniqueConstraintException(lUniqueValues);
}

        protected override void AddBusinessRules()
        {
            // Name and Reporting must both be non-empty strings; the trailing 1 and 2 are the rule
            // priorities given to AddRule. The message fills the resource name of the field into
            // the empty-field template.
            base.ValidationRules.AddRule(Util.CommonRules.StringRequired, new RuleArgs("Name",
                RuleSeverity.Error) {
                Description = string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField,
                jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name)}, 1);
            base.ValidationRules.AddRule(Util.CommonRules.StringRequired, new RuleArgs("Reporting",
                RuleSeverity.Error) {
                Description = string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField,
                jaltaRen.Configuration.BusinessObjects.Properties.Resources.Reporting)}, 2);
        }

        /// <summary>
        /// Base fields load first; then the two fields this class adds are read. Keep this in step
        /// with AdditionalParams, which writes the same two properties.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);
            m_reporting = aQueryResult.GetField(Properties.Reporting);
            m_extensionType = aQueryResult.GetField(Properties.ExtensionType);
        }

/// <summary>
/// Returns the table name, Name and Reporting joined by a pipe, and "OR". For example, Name "Sales"
/// with Reporting "2001" gives "Sales|2001".
/// </summary>
protected override string[] ConstraintValues()
{
   return new string[]{TableName, this.Name + "|" + this.Reporting , "OR"};
}

        /// <summary>
        /// Reporting and ExtensionType go in as parameters, with ExtensionType passed as the enum
        /// value; AddRedundantParams then adds its own entries to the same dictionary.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.Reporting, this.Reporting);
            AddParamTo(aParams, Properties.ExtensionType, ExtensionType);
            AddRedundantParams(aParams);
        }

        protected override void SetupDeleteItemCommand(IDbCommand aCommand, Extension aDeletedItem)
        {
            mDbWrapper.SetParamValue(aCommand, "@" + this.ParentIdField, this.ID);
            mDbWrapper.SetParamValue(aCommand, "@" + this.ChildIdField, aDeletedItem.ID);
        }

        /// <summary>
        /// A new link row gets the group's own Created, CreatedBy, LastModified and LastModifiedBy
        /// values, not those of the extension being added.
        /// </summary>
        protected override void SetupAddedMemberCommand(IDbCommand aCommand, Extension aMember)
        {
            mDbWrapper.SetParamValue(aCommand, "@" + this.ParentIdField, this.ID);
            mDbWrapper.SetParamValue(aCommand, "@" + this.ChildIdField, aMember.ID);
            mDbWrapper.SetParamValue(aCommand, Properties.Created, this.Created);
            mDbWrapper.SetParamValue(aCommand, Properties.CreatedBy, this.CreatedBy);
            mDbWrapper.SetParamValue(aCommand, Properties.LastModified, this.LastModified);
            mDbWrapper.SetParamValue(aCommand, Properties.LastModifiedBy, this.LastModifiedBy);
        }

        /// <summary>
        /// Returns the marker type ExtensionGroupMembers, which stands for the membership child
        /// relation.
        /// </summary>
        protected override System.Type GetMemberType()
        {
            return typeof(ExtensionGroupMembers);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Fills either Members or NonMembers with one page. It runs the command, replaces the
        /// collection's contents and paging totals with the result, then merges in local paging
        /// state so that pending changes appear on the page.
        /// </summary>
        protected void LoadMembership(int pageIndex, int currentPageSize, bool nonMember = false)
        {
            // The command takes page size before page index, the reverse of this method's
            // parameter order.
            var lExtensionCollection = DataPortal.Execute(new GetExtensionGroupMember(this, currentPageSize, pageIndex, nonMember)).Results;

            // A null result returns early and leaves the current collection and its paging values
            // as they were.
            if (lExtensionCollection == null)
                return;

            var aColl = nonMember ? NonMembers : Members;

            // ToArray takes a copy of the current items first, so Erase does not modify the
            // collection while it is being enumerated.
            aColl.Erase(aColl.ToArray());

            // Total count and page index come from the command, so paging works on the whole
            // result set and not just this page.
            aColl.TotalNumberOfRecords = lExtensionCollection.TotalNumberOfRecords;
            aColl.PageIndex = lExtensionCollection.PageIndex;

            aColl.AddUnique(lExtensionCollection);

            if (nonMember)
            {
                // The second argument is true only for the first page (pageIndex 1).
                PagingStateHelper.SynchronizeNonMembersCollection(aColl, pageIndex==1);

                // The non-member page is trimmed with MembersRemoved, while the member page below
                // uses MembersDirtied.
                aColl.LoadOnePage(pageIndex, currentPageSize, PagingStateHelper.MembersRemoved);
            }
            else
            {
                PagingStateHelper.SynchronizeMembersCollection(aColl, (pageIndex == 1));

                aColl.LoadOnePage(pageIndex, currentPageSize, PagingStateHelper.MembersDirtied);
            }
        }

        #endregion

        #region Xpm Generated Code

      #region PropertyInfos

/// <summary>
/// Holds the PropertyInfo for each persisted field and its column name: for example ID maps to
/// Pkey, SiteRefId to FKSite, Created to CreatedOn and LastModifiedBy to ModifiedBy.
/// </summary>
public static class Properties
{

   private static ExtensionGroup local;
   private static IDictionary<string,IPropertyInfo> mPropInfoLookup;

   /// <summary>
   /// Creates one ExtensionGroup on first use, only so that GetAll can read its registered
   /// properties.
   /// </summary>
   private static ExtensionGroup Local
   {
      get
      {
         if(local == null)
         {
            lock(sync)
            {
               local = new ExtensionGroup();
            }
         }
         return local;
      }
   }

   /// <summary>
   /// Copies the Name and ID column names ("Name" and "Pkey") into Entity&lt;ExtensionGroup&gt;'s
   /// metadata so that generic entity code uses the same columns.
   /// </summary>
   internal static void Initialize()
   {
      Entity<ExtensionGroup>.Properties.Name.FieldName = ExtensionGroup.Properties.Name.FieldName;
      Entity<ExtensionGroup>.Properties.ID.FieldName = ExtensionGroup.Properties.ID.FieldName;
   }

   private static object sync = new object();
   private static object lLookupSync = new object();
      /// <summary>
      /// Registers all nine properties against ExtensionGroup; each entry gives its display text,
      /// default value and column name.
      /// </summary>
      static Properties()
{
   Reporting = RegisterProperty<string>(typeof (ExtensionGroup), new PropertyInfo<string>("Reporting", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Reporting, "", RelationshipTypes.Child){FieldName = "Reporting", FieldType = typeof (string)});
   // ExtensionType is stored in FKExtensionType with an int field type, which matches the
   // converter registered in the ExtensionGroup static constructor.
   ExtensionType = RegisterProperty<jaltaRen.Lookup.ExtensionTypes>(typeof (ExtensionGroup), new PropertyInfo<jaltaRen.Lookup.ExtensionTypes>("ExtensionType", "ExtensionType", jaltaRen.Lookup.ExtensionTypes.VoiceExtension, RelationshipTypes.Child){FieldName = "FKExtensionType", FieldType = typeof (int)});
   SiteRefId = RegisterProperty<Guid>(typeof (ExtensionGroup), new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, default(Guid), RelationshipTypes.Child){FieldName = "FKSite", FieldType = typeof (Guid)});
   ID = RegisterProperty<Guid>(typeof (ExtensionGroup), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child){FieldName = "Pkey", FieldType = typeof (Guid)});
   Name = RegisterProperty<string>(typeof (ExtensionGroup), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, "", RelationshipTypes.Child){FieldName = "Name", FieldType = typeof (string)});
   Created = RegisterProperty<DateTime>(typeof (ExtensionGroup), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, default(DateTime), RelationshipTypes.Child){FieldName = "CreatedOn", FieldType = typeof (DateTime)});
   LastModified = RegisterProperty<DateTime>(typeof (ExtensionGroup), new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, default(DateTime), RelationshipTypes.Child){FieldName = "ModifiedOn", FieldType = typeof (DateTime)});
   CreatedBy = RegisterProperty<string>(typeof (ExtensionGroup), new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, "", RelationshipTypes.Child){FieldName = "CreatedBy", FieldType = typeof (string)});
   LastModifiedBy = RegisterProperty<string>(typeof (ExtensionGroup), new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, "", RelationshipTypes.Child){FieldName = "ModifiedBy", FieldType = typeof (string)});
}

      public static PropertyInfo<string> Reporting;
      public static PropertyInfo<jaltaRen.Lookup.ExtensionTypes> ExtensionType;
      /// <remarks>
      /// The site to which the device belongs
      /// </remarks>
      public static PropertyInfo<Guid> SiteRefId;
      public static PropertyInfo<Guid> ID;
      public static PropertyInfo<string> Name;
      public static PropertyInfo<DateTime> Created;
      public static PropertyInfo<DateTime> LastModified;
      public static PropertyInfo<string> CreatedBy;
      public static PropertyInfo<string> LastModifiedBy;

      /// <summary>
      /// Looks up a property by its Name through the Dictionary indexer, so an unknown name throws
      /// KeyNotFoundException.
      /// </summary>
      public static IPropertyInfo GetBy(string propertyName)
      {
          return GetAll()[propertyName];
      }

        /// <summary>
        /// The lookup is built once under lLookupSync from Local's registered properties, keyed by
        /// name; later calls return the same dictionary instance.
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
   }
      #endregion
      #endregion
   }

  /// <remarks>
  /// This class is used as a "definition", i.e. it "defines" in the CodeGen under the "Relations" columns that this particular child, needs
  /// a mapping to the parent child entries. These can be done by the "MembersTableName" property for a "Member" child and any other method, i.e. "Subordinate"
  /// for a child.
  ///
  /// This class has no usable purpose, other than just a "definition", for the type checking that goes on in the System.Type class for a specific child name, i.e.
  /// the method GetChildType("ExtensionGroupMembers") which returns this class type.
  /// </remarks>
  internal class ExtensionGroupMembers
  {
   public ExtensionGroupMembers()
   {
   }
  }



    /// <summary>
/// A collection of <see cref="jaltaRen.Configuration.BusinessObjects.ExtensionGroup" /> objects.
/// </summary>
    [Serializable]
    public class ExtensionGroupCollection : EntityCollection<ExtensionGroupCollection, ExtensionGroup>
    {
        public ExtensionGroupCollection()
        {
        }

        internal ExtensionGroupCollection(IDataReader aDataReader)
            : base(aDataReader)
        {
        }

        /// <summary>
        /// Delegates to WhereMembership with the given ExtensionDivision and the flag that selects
        /// members or non-members.
        /// </summary>
        public ExtensionGroupCollection Where(ExtensionDivision aGroup, bool aReturnNonMembers)
        {
            return WhereMembership(aGroup, aReturnNonMembers);
         }

        /// <summary>
        /// qsInfo is cast with "as", so any other IQuickSetupInfo type reaches the command as null.
        /// The command's Result is returned as is.
        /// </summary>
        public static QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
        {
            return
                DataPortal
                    .Execute(new QuickSetupExtensionGroupCommand(qsInfo as QuickSetupInfoExtensionGroup))
                    .Result;
        }

        /// <summary>
        /// Adds Reporting to the base mandatory fields, in line with the validation rule that
        /// requires Reporting.
        /// </summary>
        public override List<IPropertyInfo> GetMandatoryCSVFields()
        {
            var aCollection = base.GetMandatoryCSVFields();

            aCollection.Add(ExtensionGroup.Properties.Reporting);

            return aCollection;
        }

        /// <summary>
        /// Uses the table name that ExtensionGroup's static constructor sets,
        /// tblConfig_ExtensionGroup.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return Entity<ExtensionGroup>.TableName;
            }
        }

        #region Extra Methods

        /// <summary>
        /// Site filtering uses the standard associated-to-site clause, typed for this collection
        /// and ExtensionGroup.
        /// </summary>
        protected override ExtensionGroupCollection WhereAssociatedToSite()
        {
            return this.WhereStandardAssociatedToSiteClause<ExtensionGroupCollection, ExtensionGroup>();
        }

        #endregion
    }
}
