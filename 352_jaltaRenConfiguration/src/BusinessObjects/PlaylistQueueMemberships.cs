/*
 * Represents the link rows between a playlist and its queues, stored in the
 * tblConfig_PlayListQueueMembers join table. The nested Properties class registers each property's
 * column mapping with CSLA and lazily builds a name-to-PropertyInfo lookup from one instance
 * created on first use. The static constructor sets the table name and copies the Name and ID
 * column names onto the generic Entity metadata, so that base code resolves them. The membership
 * overrides supply the join table and key column names and fill the add and delete commands. In
 * those commands this object's ID is the parent key and each QueueBase's ID is the child key. The
 * collection class is built from an IDataReader and reuses the entity's table name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Each instance stands for the playlist side of a membership: its ID fills the parent key
    /// parameter, and QueueBase items are the children added to or removed from the join table.
    /// </summary>
    [Serializable()]
    public class PlaylistQueueMembership : EntityMembership<PlaylistQueueMembership, QueueBase, QueueCollection>
    {
        /// <summary>
        /// Join table name, returned by MembersTableName and used as SecondaryTableName in the
        /// linked metadata of PlayListRefId and QueueRefId.
        /// </summary>
        internal const string cMembersTableName = "tblConfig_PlayListQueueMembers";

        #region " Class Members  "

        /// <summary>
        /// Holds the static CSLA property registrations, whose initializers run when this class is
        /// first touched; the outer static constructor does that through Initialize.
        /// </summary>
        public static class Properties
        {
            #region " Local, Sync "

            /// <summary>
            /// Instance used only to reach FieldManager's registered properties; it is created on
            /// first read under the sync lock through the private parameterless constructor.
            /// </summary>
            private static PlaylistQueueMembership Local
            {
                get
                {
                    if (local_ == null)
                    {
                        lock (sync)
                        {
                            local_ = new PlaylistQueueMembership();
                        }
                    }
                    return local_;
                }
            }
            private static PlaylistQueueMembership local_;
            /// <summary>
            /// Cache filled once by GetAll under lLookupSync and then returned unchanged to every
            /// later caller.
            /// </summary>
            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
            private static object sync = new object();
            private static object lLookupSync = new object();

            #endregion " Local, Sync "

            #region " Field Definitions "
            /// <summary>
            /// Maps to column FKPlayList; the LinkedProperty places the value in the join table,
            /// joined where the join table's FKQueue meets the primary table's Pkey.
            /// </summary>
            public static Csla.PropertyInfo<System.Guid> PlayListRefId = Csla.Core.BusinessBase.RegisterProperty<System.Guid>(typeof(PlaylistQueueMembership), new Csla.PropertyInfo<System.Guid>("PlayListRefId", "PlayListRefId", default(System.Guid), Csla.RelationshipTypes.PrivateField) { FieldName = "FKPlayList", FieldType = typeof(System.Guid) , LinkedProperty = new Csla.PropertyInfo<System.Guid>("FKPlayList", "PlayListRefId", Csla.RelationshipTypes.PrivateField) { FieldName="FKPlayList", FieldType = typeof(System.Guid), SecondaryTableName = cMembersTableName, PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKQueue"} });
            public static Csla.PropertyInfo<System.Guid> QueueRefId = Csla.Core.BusinessBase.RegisterProperty<System.Guid>(typeof(PlaylistQueueMembership), new Csla.PropertyInfo<System.Guid>("QueueRefId", "QueueRefId", default(System.Guid), Csla.RelationshipTypes.PrivateField) { FieldName = "FKQueue", FieldType = typeof(System.Guid), LinkedProperty = new Csla.PropertyInfo<System.Guid>("FKQueue", "QueueRefId", Csla.RelationshipTypes.PrivateField) { FieldName = "FKQueue", FieldType = typeof(System.Guid), SecondaryTableName = cMembersTableName, PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKQueue" } });
            /// <summary>
            /// Registered with an empty column name, matching the empty PropertyMetadata on the
            /// SiteRefId override.
            /// </summary>
            public static Csla.PropertyInfo<System.Guid> SiteRefId = Csla.Core.BusinessBase.RegisterProperty<System.Guid>(typeof(PlaylistQueueMembership), new Csla.PropertyInfo<System.Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, default(System.Guid), Csla.RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(System.Guid) });
            /// <summary>
            /// The primary key column Pkey; Initialize copies this column name onto the generic
            /// Entity ID metadata.
            /// </summary>
            public static Csla.PropertyInfo<System.Guid> ID = Csla.Core.BusinessBase.RegisterProperty<System.Guid>(typeof(PlaylistQueueMembership), new Csla.PropertyInfo<System.Guid>("ID", "ID", default(System.Guid), Csla.RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
            public static Csla.PropertyInfo<string> Name = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(PlaylistQueueMembership), new Csla.PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, Csla.RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(System.String) });
            /// <summary>
            /// Created and LastModified map to CreatedOn and ModifiedOn; together with CreatedBy
            /// and ModifiedBy they are the audit values that SetupAddedMemberCommand writes.
            /// </summary>
            public static Csla.PropertyInfo<System.DateTime> Created = Csla.Core.BusinessBase.RegisterProperty<System.DateTime>(typeof(PlaylistQueueMembership), new Csla.PropertyInfo<System.DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, default(System.DateTime), Csla.RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });
            public static Csla.PropertyInfo<System.DateTime> LastModified = Csla.Core.BusinessBase.RegisterProperty<System.DateTime>(typeof(PlaylistQueueMembership), new Csla.PropertyInfo<System.DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, default(System.DateTime), Csla.RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });
            public static Csla.PropertyInfo<string> CreatedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(PlaylistQueueMembership), new Csla.PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, Csla.RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(System.String) });
            public static Csla.PropertyInfo<string> LastModifiedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(PlaylistQueueMembership), new Csla.PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, Csla.RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(System.String) });
            #endregion " Field Definitions "

            /// <summary>
            /// Copies the column names onto Entity&lt;PlaylistQueueMembership&gt;.Properties, so
            /// generic code using Name and ID resolves to "Name" and "Pkey" for this type.
            /// </summary>
            internal static void Initialize()
            {
                Entity<PlaylistQueueMembership>.Properties.Name.FieldName = Name.FieldName;
                Entity<PlaylistQueueMembership>.Properties.ID.FieldName = ID.FieldName;
            }

            #region " Utilities "

            /// <summary>
            /// Gets the PropertyInfo of the corresponding property name
            /// </summary>
            /// <param name="propertyName">The property name to search</param>
            /// <returns>Returns IPropertyInfo of the corresponding property name
            /// </returns>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                // Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException
                // instead of returning null.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Gets the dictionary of all registered property names.
            /// </summary>
            /// <returns>Returns IDictionary of Property Name and their match IPropertyInfo </returns>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                // The lock lets only one thread build the dictionary; every caller receives the
                // same instance once it exists.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        // Keyed by property name through indexer assignment, so a repeated name
                        // keeps the last registered PropertyInfo rather than throwing.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }
                return mPropInfoLookup;
            }

            #endregion " Utilities "
        }
        #endregion " Class Members "



        #region " Constructors  "
        /// <summary>
        /// Runs once per type before first use: the table name is set first, then Initialize forces
        /// the property registrations and copies the column names.
        /// </summary>
        static PlaylistQueueMembership()
        {
            SetTableName("tblConfig_Queue");

            PlaylistQueueMembership.Properties.Initialize();
        }


        /// <summary>
        /// Private; used only by Properties.Local to get an instance for reading registrations.
        /// </summary>
        PlaylistQueueMembership() { }

        /// <summary>
        /// Creates the object for a known ID, which base stores.
        /// </summary>
        internal PlaylistQueueMembership(System.Guid id) : base(id) { }
          /// <summary>
          /// Builds the object from a query result; base reads the common fields and aIsChild tells
          /// base whether this object is a child.
          /// </summary>
          public PlaylistQueueMembership(jaltaRen.Configuration.BusinessObjects.Reusable.IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        #endregion " Constructors "

        #region " Common Properties "

        /// <summary>
        /// Attribute form of the same mapping registered in Properties.PlayListRefId: column
        /// FKPlayList, linked through the join table.
        /// </summary>
        [PropertyMetadata("FKPlayList")]
        [LinkPropertyMetadata("FKPlayList", "tblConfig_PlayListQueueMembers", "FKQueue", "Pkey")]
        public Guid PlayListRefId { get; set; }

        [PropertyMetadata("FKQueue")]
        [LinkPropertyMetadata("FKQueue", "tblConfig_PlayListQueueMembers", "FKQueue", "Pkey")]
        public Guid QueueRefId { get; set; }

        /// <summary>
        /// Overridden only to attach an empty column mapping; get and set pass straight through to
        /// base.
        /// </summary>
        [PropertyMetadata("")]
        public override Guid SiteRefId
        {
            get
            {
                return base.SiteRefId;
            }
            set
            {
                base.SiteRefId = value;
            }
        }
        #endregion


        #region " Members Methods "
        /// <summary>
        /// Calls OrderBy with the Name property on Members before base loads the requested page.
        /// </summary>
        public override void LoadMembers(int aPageIndex, int aPageSize)
        {
            Members.OrderBy(Properties.Name);
            base.LoadMembers(aPageIndex, aPageSize);
        }

        /// <summary>
        /// Same Name ordering step, applied to NonMembers before base paging.
        /// </summary>
        public override void LoadNonMembers(int aPageIndex, int aPageSize)
        {
            NonMembers.OrderBy(Properties.Name);
            base.LoadNonMembers(aPageIndex, aPageSize);
        }

        #endregion

        #region IEntityMembership Implementation

        /// <summary>
        /// Returns null, so no constraint values are supplied.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return null;
        }

        /// <summary>
        /// Adds nothing; the parameter dictionary is left as base built it.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
        }

        protected override string MembersTableName
        {
            get { return cMembersTableName; ; }
        }

        protected override string ChildIdField
        {
            get { return "FKQueue"; }
        }

        protected override string ParentIdField
        {
            get { return "FKPlaylist"; }
        }


        /// <summary>
        /// Base loads the common fields first; then both foreign keys are read through their
        /// registered PropertyInfo.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);
            QueueRefId = aQueryResult.GetField<Guid>(Properties.QueueRefId);
            PlayListRefId = aQueryResult.GetField<Guid>(Properties.PlayListRefId);
        }


        protected override void SetupDeleteItemCommand(IDbCommand aCommand, QueueBase aDeletedItem)
        {
            mDbWrapper.SetParamValue(aCommand, "@" + ParentIdField , this.ID);
            mDbWrapper.SetParamValue(aCommand, "@" + ChildIdField, aDeletedItem.ID);
        }

        /// <summary>
        /// Sets the same key pair as delete, then adds the four audit values. The audit values come
        /// from this membership object, not from the queue being added.
        /// </summary>
        protected override void SetupAddedMemberCommand(IDbCommand aCommand, QueueBase aMember)
        {
            mDbWrapper.SetParamValue(aCommand, "@" + ParentIdField , this.ID);
            mDbWrapper.SetParamValue(aCommand, "@" + ChildIdField, aMember.ID);

            mDbWrapper.SetParamValue<DateTime>(aCommand, PlaylistQueueMembership.Properties.Created, Created);
            mDbWrapper.SetParamValue<string>(aCommand, PlaylistQueueMembership.Properties.CreatedBy, CreatedBy);
            mDbWrapper.SetParamValue<DateTime>(aCommand, PlaylistQueueMembership.Properties.LastModified, LastModified);
            mDbWrapper.SetParamValue<string>(aCommand, PlaylistQueueMembership.Properties.LastModifiedBy, LastModifiedBy);

        }

        /// <summary>
        /// Returns the empty PlaylistQueueMembers marker type to base.
        /// </summary>
        protected override Type GetMemberType()
        {
            return typeof(PlaylistQueueMembers);
        }
        #endregion


    }


    /// <summary>
    /// Empty type; it is only the result of GetMemberType.
    /// </summary>
    class PlaylistQueueMembers { }

    [Serializable()]
    public class PlaylistQueueMembershipCollection : EntityCollection<PlaylistQueueMembershipCollection, PlaylistQueueMembership>
    {
        #region " Collection Implementation "

        public PlaylistQueueMembershipCollection()
        {

        }

        private PlaylistQueueMembershipCollection(IDataReader aDataReader)
            : base(aDataReader)
        {
        }

        /// <summary>
        /// Factory that reaches the private reader constructor; base reads the rows from
        /// aDataReader.
        /// </summary>
        internal static PlaylistQueueMembershipCollection Get(IDataReader aDataReader)
        {
            return new PlaylistQueueMembershipCollection(aDataReader);
        }

        /// <summary>
        /// Uses the entity's table name, so the collection and PlaylistQueueMembership report the
        /// same table.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return Entity<PlaylistQueueMembership>.TableName;
            }
        }
    }
    #endregion
}
