/*
 * Links a playlist to the computers that belong to it. The membership entity's own table is set to
 * tblEnterprise_Computer, and the link rows live in tblConfig_PlayListComputerMembers, keyed by
 * FKPlaylist and FKComputer. The static constructor sets the table name and copies this type's
 * Name and ID column names onto the generic Entity metadata. The nested Properties class registers
 * every property's column mapping and builds a lookup by name on demand. Member and non-member
 * loads sort by computer name before the base class pages them, and add/delete commands bind the
 * playlist and computer keys plus audit values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using System.Data;
using Csla.Data;
using Csla;
using Csla.Core;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public class PlaylistComputerMembership : EntityMembership<PlaylistComputerMembership, Computer, ComputerCollection>
    {
        #region Property

        /// <summary>
        /// Registered with an empty column name, the same as the SiteRefId entry in Properties
        /// below.
        /// </summary>
        [PropertyMetadata("")]
        public override Guid SiteRefId
        {
            get { return base.SiteRefId; }
            set { base.SiteRefId = value; }
        }

        /// <summary>
        /// Maps the display name to the ComputerName column. Initialize copies that column onto the
        /// generic Entity Name metadata.
        /// </summary>
        [PropertyMetadata("ComputerName")]
        public override string Name
        {
            get           
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        /// <summary>
        /// Plain auto-property. LoadFields fills it from the query result, not through a tracked
        /// setter.
        /// </summary>
        [PropertyMetadata("FKPlayList"), LinkPropertyMetadata("FKPlayList", "tblConfig_PlayListComputerMembers", "FKComputer", "Pkey")]
        public Guid PlayListRefId { get; set; }

        [PropertyMetadata("FKComputer"), LinkPropertyMetadata("FKComputer", "tblConfig_PlayListComputerMembers", "FKComputer", "Pkey")]
        public Guid ComputerRefId { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Static registry of this type's PropertyInfo objects, which map each property to its
        /// column, default value and label. It also offers a by-name lookup over everything the
        /// field manager has registered.
        /// </summary>
        public static class Properties
        {
            #region Static Fields

            /// <summary>
            /// Throwaway instance, used only so GetAll can reach FieldManager.
            /// </summary>
            static PlaylistComputerMembership local;
            /// <summary>
            /// Null until the first GetAll call builds it. After that, every call returns the same
            /// dictionary.
            /// </summary>
            static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            static object sync = new object();
            static object lLookupSync = new object();

            #endregion

            #region Static Methods

            /// <summary>
            /// Creates the instance on first access through the private parameterless constructor.
            /// </summary>
            private static PlaylistComputerMembership Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new PlaylistComputerMembership();
                        }
                    }

                    return local;
                }
            }

            #endregion

            #region Static Constructor

            /// <summary>
            /// Copies the ComputerName and Pkey column names onto
            /// Entity&lt;PlaylistComputerMembership&gt;.Properties. Base-class code that reads the
            /// generic metadata then uses this type's columns. The static constructor calls it
            /// after the table name is set.
            /// </summary>
            internal static void Initialize()
            {
                Entity<PlaylistComputerMembership>.Properties.Name.FieldName = Name.FieldName;
                Entity<PlaylistComputerMembership>.Properties.ID.FieldName = ID.FieldName;
            }

            #endregion
         
            #region Static Properties

            public static PropertyInfo<System.Guid> SiteRefId = RegisterProperty<Guid>(typeof(PlaylistComputerMembership), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty) { FieldName = "", FieldType = typeof(Guid) });
            public static PropertyInfo<System.String> Name = RegisterProperty<string>(typeof(PlaylistComputerMembership), new PropertyInfo<string>("Name", Resources.ComputerName, string.Empty) { FieldName = "ComputerName", FieldType = typeof(String) });
            /// <summary>
            /// FieldName FKPlayList is the value's own column. LinkedProperty describes the join
            /// into the members table: Pkey on the primary side and FKComputer on the secondary
            /// side.
            /// </summary>
            public static PropertyInfo<Guid> PlayListRefId = RegisterProperty<Guid>(typeof(PlaylistComputerMembership), new PropertyInfo<Guid>("PlayListRefId", "PlayListRefId", Guid.Empty) { FieldName = "FKPlayList", FieldType = typeof(Guid), LinkedProperty = new PropertyInfo<Guid>("FKPlayList", "PlayListRefId") { FieldName = "FKPlayList", FieldType = typeof(Guid), SecondaryTableName = PlaylistComputerMembership.cMembersTableName, PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKComputer" } });
            /// <summary>
            /// Same join shape as PlayListRefId, but the value column is FKComputer.
            /// </summary>
            public static PropertyInfo<Guid> ComputerRefId = RegisterProperty<Guid>(typeof(PlaylistComputerMembership), new PropertyInfo<Guid>("ComputerRefId", "ComputerRefId", Guid.Empty) { FieldName = "FKComputer", FieldType = typeof(Guid), LinkedProperty = new PropertyInfo<Guid>("FKComputer", "ComputerRefId") { FieldName = "FKComputer", FieldType = typeof(Guid), SecondaryTableName = PlaylistComputerMembership.cMembersTableName, PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKComputer" } });
            /// <summary>
            /// Primary key column Pkey. Initialize also copies it to the generic ID metadata.
            /// </summary>
            public static PropertyInfo<System.Guid> ID = RegisterProperty<Guid>(typeof(PlaylistComputerMembership), new PropertyInfo<Guid>("ID", "ID", Guid.Empty) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
            /// <summary>
            /// Audit columns map to CreatedOn, ModifiedOn, CreatedBy and ModifiedBy. Dates default
            /// to DateTime.MinValue and strings to empty.
            /// </summary>
            public static PropertyInfo<System.DateTime> Created = RegisterProperty<DateTime>(typeof(PlaylistComputerMembership), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });
            public static PropertyInfo<System.DateTime> LastModified = RegisterProperty<DateTime>(typeof(PlaylistComputerMembership), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });
            public static PropertyInfo<System.String> CreatedBy = RegisterProperty<string>(typeof(PlaylistComputerMembership), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(String) });
            public static PropertyInfo<System.String> LastModifiedBy = RegisterProperty<string>(typeof(PlaylistComputerMembership), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(String) });

            #endregion

            #region Methods

            /// <summary>
            /// Keys are property names such as "Name", not column names such as "ComputerName". An
            /// unknown key makes the Dictionary indexer throw KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Built once under lLookupSync from the field manager's registrations. If two
            /// registrations share a Name, the later one overwrites the earlier.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach((aInfo) => { mPropInfoLookup[aInfo.Name] = aInfo; });
                    }
                }

                return mPropInfoLookup;
            }

            #endregion
        }

        #endregion

        #region Consts

        /// <summary>
        /// Link table shared by MembersTableName and the LinkedProperty entries in Properties.
        /// </summary>
        internal const string cMembersTableName = "tblConfig_PlayListComputerMembers";

        #endregion

        #region Constructors

        /// <summary>
        /// Points the generic Entity metadata at the computer table, then maps its Name and ID to
        /// this type's columns.
        /// </summary>
        static PlaylistComputerMembership()
        {
            Entity<PlaylistComputerMembership>.SetTableName("tblEnterprise_Computer");
            Properties.Initialize();
        }

        /// <summary>
        /// Used only by Properties.Local to get an instance for reading registrations.
        /// </summary>
        private PlaylistComputerMembership()
        {

        }

        internal PlaylistComputerMembership(Guid id) : base(id) 
        {

        }

        /// <summary>
        /// Builds from a query row. aIsChild goes unchanged to the base class.
        /// </summary>
        public PlaylistComputerMembership(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {

        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Sets the member query's ordering by computer name, then the base class applies paging
        /// with the same index and size.
        /// </summary>
        public override void LoadMembers(int aPageIndex, int aPageSize)
        {
            Members.OrderBy(Computer.Properties.Name);
            base.LoadMembers(aPageIndex, aPageSize);
        }

        /// <summary>
        /// Same ordering rule as LoadMembers, applied to the computers that are not yet linked.
        /// </summary>
        public override void LoadNonMembers(int aPageIndex, int aPageSize)
        {
            NonMembers.OrderBy(Computer.Properties.Name);
            base.LoadNonMembers(aPageIndex, aPageSize);
        }

        /// <summary>
        /// No constraint values are supplied for this membership.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return null;
        }

        /// <summary>
        /// Adds no extra parameters beyond those the base class builds.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
        }

        protected override string MembersTableName
        {
            get { return PlaylistComputerMembership.cMembersTableName; }
        }

        protected override string ChildIdField
        {
            get { return "FKComputer"; }
        }

        protected override string ParentIdField
        {
            get { return "FKPlaylist"; }
        }

        /// <summary>
        /// The base fields load first. The two foreign keys are then read using the column mappings
        /// registered in Properties.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);

            ComputerRefId = aQueryResult.GetField<Guid>(Properties.ComputerRefId);
            PlayListRefId = aQueryResult.GetField<Guid>(Properties.PlayListRefId);
        }

        /// <summary>
        /// Identifies the link row to remove: this object's ID as the playlist key and the removed
        /// computer's ID as the computer key.
        /// </summary>
        protected override void SetupDeleteItemCommand(System.Data.IDbCommand aCommand, Computer aDeletedItem)
        {
            mDbWrapper.SetParamValue(aCommand, "@" + ParentIdField, ID);
            mDbWrapper.SetParamValue(aCommand, "@" + ChildIdField, aDeletedItem.ID);
        }

        /// <summary>
        /// Binds the same key pair as delete, plus audit values copied from this object. The audit
        /// parameters are named through their PropertyInfo, not the "@"-prefixed strings.
        /// </summary>
        protected override void SetupAddedMemberCommand(System.Data.IDbCommand aCommand, Computer aMember)
        {
            mDbWrapper.SetParamValue(aCommand, "@" + ParentIdField, this.ID);
            mDbWrapper.SetParamValue(aCommand, "@" + ChildIdField, aMember.ID);
            mDbWrapper.SetParamValue<DateTime>(aCommand, PlaylistComputerMembership.Properties.Created, this.Created);
            mDbWrapper.SetParamValue<string>(aCommand, PlaylistComputerMembership.Properties.CreatedBy, this.CreatedBy);
            mDbWrapper.SetParamValue<DateTime>(aCommand, PlaylistComputerMembership.Properties.LastModified, this.LastModified);
            mDbWrapper.SetParamValue<string>(aCommand, PlaylistComputerMembership.Properties.LastModifiedBy, this.LastModifiedBy);
        }

        /// <summary>
        /// Returns the empty marker type declared below.
        /// </summary>
        protected override Type GetMemberType()
        {
            return typeof(PlaylistComputerMembers);
        }
        
        #endregion
    }

    /// <summary>
    /// Empty marker type. Its only use is as GetMemberType's return value.
    /// </summary>
    internal class PlaylistComputerMembers { }

    /// <summary>
    /// Collection of computer memberships. Its table name comes from the generic Entity metadata
    /// that PlaylistComputerMembership's static constructor sets.
    /// </summary>
    [Serializable]
    public class PlaylistComputerMembershipCollection : EntityCollection<PlaylistComputerMembershipCollection, PlaylistComputerMembership>
    {
        #region Constructors

        public PlaylistComputerMembershipCollection() { }

        private PlaylistComputerMembershipCollection(IDataReader aDataReader) : base(aDataReader) { }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Only route to the private reader constructor.
        /// </summary>
        internal static PlaylistComputerMembershipCollection Get(IDataReader aDataReader)
        {
            return new PlaylistComputerMembershipCollection(aDataReader);
        }

        #endregion

        protected override string TableName
        {
            get { return Entity<PlaylistComputerMembership>.TableName; }
        }
    }
}
