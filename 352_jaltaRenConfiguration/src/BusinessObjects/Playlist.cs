using Aspose.Recurrence;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.IO;

using Csla;
using Csla.Core;
using Csla.Validation;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;

namespace jaltaRen.Configuration.BusinessObjects {
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Playlist Object.
    /// </summary>
    [Serializable]
    public class Playlist : EntityMembership<Playlist, PlaylistMember, PlaylistMemberCollection> {
        #region Types

        /// <summary>
        /// Enumeration of types associated with a playlist.
        /// </summary>
        public enum PlaylistAssociationType { Queue = 1, Computer };
        #endregion

        #region Properties

        /// <summary>
        /// Playlist business object property map.
        /// </summary>
        public static class Properties {
            #region Data
            private static Playlist local = null;

            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;
            private static Object sync = new Object();
            private static Object lLookupSync = new Object();

            #region Types and IDs

            public static PropertyInfo<string> Description = RegisterProperty<string>(typeof(Playlist), new PropertyInfo<string>("Description", Resources.Description, string.Empty, RelationshipTypes.Child) { FieldName = "Description", FieldType = typeof(string) });
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(Playlist), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.Child) { FieldName = "FKSite", FieldType = typeof(Guid) });
            public static PropertyInfo<string> FolderName = RegisterProperty<string>(typeof(Playlist), new PropertyInfo<string>("FolderName", "", string.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });

            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(Playlist), new PropertyInfo<Guid>("ID", @"ID", Guid.Empty, RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(Playlist), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(Playlist), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue, RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(Playlist), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue, RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(Playlist), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(Playlist), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            #endregion
            #endregion

            private static Playlist Local {
                get {
                    if (local == null) {
                        lock (sync) {
                            local = new Playlist();
                        }
                    }
                    return local;
                }
            }

            #region IPropertyInfo Methods
            /// <summary>
            /// Initialize the static fields.
            /// </summary>
            internal static void Initialize() {
                // The base Entity property infos get this class's column names, Pkey and Name.
                // Base-class queries then use the playlist table's real columns.
                Entity<Playlist>.Properties.Name.FieldName = Name.FieldName;
                Entity<Playlist>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Get a property by its name.
            /// </summary>
            /// <param name="propertyName">Name of the property by which to do the lookup.</param>
            /// <returns>Property</returns>
            public static IPropertyInfo GetBy(string propertyName) {
                // The indexer throws KeyNotFoundException for a name that is not registered.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Returns all properties that are int the Local variable.
            /// </summary>
            /// <returns>DictionaryEntry</returns>
            public static IDictionary<string, IPropertyInfo> GetAll() {
                lock (lLookupSync) {
                    if (mPropInfoLookup == null) {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // The Local instance exists only to reach the registered property list.
                        // The dictionary is built once and reused for every later call.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }

                return mPropInfoLookup;
            }
            #endregion
        }
        #endregion

        #region Constants

        internal const string cTableName = @"tblConfig_PlayList";
        #endregion

        #region Fields

        /// <summary>
        /// Assign / Unassign helper for Computer.
        /// </summary>
        [NotUndoable]
        private AssignmentHelper<ComputerCollection, Computer> mComputerAssignmentHelper;

        /// <summary>
        /// Assign / Unassign helper for Queue.
        /// </summary>
        [NotUndoable]
        private AssignmentHelper<QueueCollection, QueueBase> mQueueAssignmentHelper;

        /// <summary>
        /// A lazy loaded reference to the Site that the playlist is assigned
        /// to.
        /// </summary>
        [NotUndoable]
        private Sites mSites;

        /// <summary>
        /// Collection of sounds associated with this playlist.
        /// </summary>
        private SongCollection mSongCollection;

        /// <summary>
        /// These fields hold the assigned computers and queues only between OnBeforeSave and
        /// OnAfterSave on the same instance. They are left out of serialization, so a serialized
        /// copy of the playlist arrives with them null.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private ComputerCollection mTempAssignedComputers;

        [NonSerialized]
        [NotUndoable]
        private QueueCollection mTempAssignedQueues;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        static Playlist() {
            // Initialize table name
            SetTableName(cTableName);

            // Initialize properties
            Properties.Initialize();
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        private Playlist() {
        }

        /// <summary>
        /// Construct a Playlist using the id.
        /// </summary>
        /// <param name="id">ID of the Playlist.</param>
        internal Playlist(Guid id)
          : base(id) {
        }

        /// <summary>
        /// Construct a Playlist using a result set.
        /// </summary>
        /// <param name="result">The query result to read the queries from.</param>
        /// <param name="isChild">Indicator whether this instance is a child.</param>
        public Playlist(IQueryResult result, bool isChild)
          : base(result, isChild) {
        }
        #endregion

        #region Properties
        #region UI Support
        /// <summary>
        /// Set to true if the last attempt to save the playlist succeeded.  Used to close the window.
        /// We need to prompt the user to start a new save if the previous save failed.
        /// </summary>
        [Browsable(false)]
        public bool IsSaveCompleted { get; set; }

        /// <summary>
        /// Indicates whether this instance has been saved before.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool IsFirstSave { get; set; }
        #endregion

        /// <summary>
        /// A description of the Playlist.
        /// </summary>
        [PropertyMetadataAttribute("Description")]
        public string Description {
            get {
                return mDescription;
            }

            set {
                SetPropertyValue(ref mDescription, value, Properties.Description);
            }
        }
        string mDescription = string.Empty;

        /// <summary>
        /// The ID of the site that the playlist will be associated to.
        /// </summary>
        [PropertyMetadataAttribute("FKSite")]
        public override Guid SiteRefId {
            get {
                return mSiteRefId;
            }

            set {
                SetPropertyValue(ref mSiteRefId, value, Properties.SiteRefId);
            }
        }
        Guid mSiteRefId = Guid.Empty;

        /// <summary>
        /// Folder name within the song folders where the actual songs are stored.
        /// </summary>
        [PropertyMetadataAttribute("")]
        public string FolderName {
            get {
                // Each playlist's song folder is named after its ID, so the folder is fixed for
                // the life of the playlist.
                return ID.ToString();
            }
        }

        /// <summary>
        /// Determines if the collection has changes or if any items in the
        /// collection have changes.
        /// </summary>
        /// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
        /// <remarks>
        /// This override needs to exist because of the
        /// mSongCollection throws off the saving because we have to save
        /// it manually.  With it not overriding for methods where there are
        /// more than one collection defined, the Entity base class ignores
        /// the additional collections.
        /// </remarks>
        public override bool IsDirty {
            get {
                if (base.IsDirty)
                    return true;

                // The songs are saved by hand in InsertUpdateQueryPreOp, so their changes have to
                // count here. Otherwise a playlist whose only edits are song changes would never
                // be saved.
                if (mSongCollection != null) {
                    if (mSongCollection.IsDirty)
                        return true;
                }

                // Assignment changes count as well, so a save that only assigns or unassigns
                // computers or queues still goes through.
                if (mComputerAssignmentHelper != null) {
                    if (mComputerAssignmentHelper.Assigned.IsDirty)
                        return true;
                }

                // Because queues are implemented as assignment vs
                // membership, it needs a helper too.
                if (mQueueAssignmentHelper != null) {
                    if (mQueueAssignmentHelper.Assigned.IsDirty)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Determines if the collection and its members are valid.
        /// </summary>
        /// <value>True if valid, false otherwise.</value>
        /// <remarks>
        /// This override needs to exist because of the
        /// assignment helpers will miss validating the computer or queue
        /// collection.
        /// </remarks>
        public override bool IsValid {
            get {
                // Reading the helper properties creates them on first use. This check therefore
                // builds both helpers as a side effect.
                return base.IsValid && ComputerAssignmentHelper != null &&
                  ComputerAssignmentHelper.Assigned.IsValid &&
                  QueueAssignmentHelper != null && QueueAssignmentHelper.Assigned.IsValid;
            }
        }

        /// <summary>
        /// Computers that have been assigned to this Playlist.
        /// </summary>
        /// <value>Collection of Computer objects.</value>
        /// <remarks>
        /// This collection is loaded from the database on an explicit call
        /// after which it is cached in memory.  This is to improve application
        /// responsiveness.
        ///
        /// This needs to show as a read only item because the BindingSource
        /// that provides the binding between the collection and the grid
        /// automatically looks under the specified binding element.  In this
        /// case, under DataSource check for the BindingElement
        /// AssignedComputers.  Because the collection is loaded from the
        /// server after the BindingSource getter has been called (an
        /// issue with Constructs), if the property were to not exist it the
        /// BindingSource would then not have the proper handles to update
        /// itself and act as a conduit with the collection and the grid.
        /// Even though this is shown as visible normally it is not
        /// accessed as it is merely used to hook in the BindingSource and
        /// grid; as well as data access
        /// </remarks>
        [Browsable(false)]
        public ComputerCollection AssignedComputers {
            get {
                // Reading this property creates the computer helper if it does not exist yet, so
                // this property never returns null.
                return ComputerAssignmentHelper.Assigned;
            }
        }

        /// <summary>
        /// Computers that have not been assigned to this Playlist.
        /// </summary>
        /// <remarks>
        /// This collection is loaded from the database on an explicit call
        /// after which it is cached in memory.  This is to improve application
        /// responsiveness.
        ///
        /// This needs to show as visible as the BindingSource assumes the
        /// member exists. Because a binding source is tied to it however,
        /// the design time window will not be able it so it does not allow this
        /// to happen.
        ///
        /// This needs to show as a read only item because the BindingSource
        /// that provides the binding between the collection and the grid
        /// automatically looks under the specified binding element.  In this
        /// case, under DataSource check for the BindingElement
        /// UnassignedComputers.  Because the collection is loaded from the
        /// server after the BindingSource getter has been called (an
        /// issue with Constructs), if the property were to not exist it the
        /// BindingSource would then not have the proper handles to update
        /// itself and act as a conduit with the collection and the grid.
        /// Even though this is shown as visible normally it is not
        /// accessed as it is merely used to hook in the BindingSource and
        /// grid; as well as data access
        /// </remarks>
        /// <value>Collection of Computer objects.</value>
        [Browsable(false)]
        public ComputerCollection UnassignedComputers {
            get {
                return ComputerAssignmentHelper.Unassigned;
            }
        }

        /// <summary>
        /// Queues that have been assigned to this Playlist.
        /// </summary>
        /// <value>Collection of Queue objects.</value>
        /// <remarks>
        /// This collection is loaded from the database on an explicit call
        /// after which it is cached in memory.  This is to improve application
        /// responsiveness.
        ///
        /// This needs to show as a read only item because the BindingSource
        /// that provides the binding between the collection and the grid
        /// automatically looks under the specified binding element.  In this
        /// case, under DataSource check for the BindingElement
        /// AssignedQueues.  Because the collection is loaded from the
        /// server after the BindingSource getter has been called (an
        /// issue with Constructs), if the property were to not exist it the
        /// BindingSource would then not have the proper handles to update
        /// itself and act as a conduit with the collection and the grid.
        /// Even though this is shown as visible normally it is not
        /// accessed as it is merely used to hook in the BindingSource and
        /// grid; as well as data access
        /// </remarks>
        [Browsable(false)]
        public QueueCollection AssignedQueues {
            get {
                return QueueAssignmentHelper.Assigned;
            }
        }

        /// <summary>
        /// Queues that have not been assigned to this Playlist.
        /// </summary>
        /// <remarks>
        /// This collection is loaded from the database on an explicit call
        /// after which it is cached in memory.  This is to improve application
        /// responsiveness.
        ///
        /// This needs to show as visible as the BindingSource assumes the
        /// member exists. Because a binding source is tied to it however,
        /// the design time window will not be able it so it does not allow this
        /// to happen.
        ///
        /// This needs to show as a read only item because the BindingSource
        /// that provides the binding between the collection and the grid
        /// automatically looks under the specified binding element.  In this
        /// case, under DataSource check for the BindingElement
        /// UnassignedQueues.  Because the collection is loaded from the
        /// server after the BindingSource getter has been called (an
        /// issue with Constructs), if the property were to not exist it the
        /// BindingSource would then not have the proper handles to update
        /// itself and act as a conduit with the collection and the grid.
        /// Even though this is shown as visible normally it is not
        /// accessed as it is merely used to hook in the BindingSource and
        /// grid; as well as data access
        /// </remarks>
        /// <value>Collection of Queue objects.</value>
        [Browsable(false)]
        public QueueCollection UnassignedQueues {
            get {
                return QueueAssignmentHelper.Unassigned;
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// Makes a copy of a this playlist.
        /// </summary>
        /// <returns>The copied playlist.</returns>
        public override IEntity Copy() {
            var newPlaylist = New();

            // The copy gets a new name so it does not match the original on the name constraint in
            // ConstraintValues. For example, "Main" becomes "Main - " followed by the Copy
            // resource text.
            newPlaylist.Name = this.Name + " - " + Resources.Copy;

            List<IEntity> memberList = new List<IEntity>();

            foreach (PlaylistMember member in this.SortedMembers) {
                var newMember = Entity<PlaylistMember>.New();
                newMember.PlaylistRefId = member.PlaylistRefId;
                newMember.PromptRefId = member.PromptRefId;
                newMember.SongRefId = member.SongRefId;
                newMember.Filename = member.Filename;
                newMember.Extension = member.Extension;
                // The original play order is carried into the new member before AddToGroup
                // renumbers it.
                newMember.PlayOrder = member.PlayOrder;

                memberList.Add(newMember);
            }

            newPlaylist.AddToGroup(memberList.ToArray());

            return newPlaylist;
        }

        public override void LoadMembers(int pageIndex, int pageSize) {
            Members.ClearOrderBy();
            Members.ClearWhere();

            // Members are loaded sorted by PlayOrder and limited to this playlist. The earlier
            // order and where clauses are cleared first so repeated loads do not add filters on
            // top of each other.
            Members.OrderBy(PlaylistMember.Properties.PlayOrder).Where(this, false); // ordering is done here already so no need to sort it in the UI

            base.LoadMembers(pageIndex, pageSize);
        }

        /// <summary>
        /// Sets the necessary properties on the song and assigns it to the playlist.
        /// </summary>
        /// <param name="nonMembers">An IEntity collection.</param>
        public override void AddToGroup(IEntity[] nonMembers) {
            List<PlaylistMember> members = new List<PlaylistMember>();
            int playOrder = 0;
            foreach (IEntity item in nonMembers) {
                PlaylistMember member = Entity<PlaylistMember>.New();

                member.Name = item.Name;
                member.Created = DateTime.UtcNow;
                member.CreatedBy = item.CreatedBy;
                member.LastModified = DateTime.UtcNow;
                member.LastModifiedBy = item.LastModifiedBy;

                var song = item as Song;

                if (song != null) {
                    member.SongRefId = item.ID;
                    member.Extension = song.Extension;
                    member.Language = song.Language;
                    member.Filename = item.Name;
                    member.FileData = song.FileData;
                    member.ExistsOnDisk = ((Song) item).ExistsOnDisk;
                }
                else if (item is Prompt) {
                    member.PromptRefId = item.ID;
                }
                else if (item is PlaylistMember) {
                    var source = (PlaylistMember) item;
                    member.SongRefId = source.SongRefId;
                    member.PromptRefId = source.PromptRefId;
                    member.Filename = source.Filename;
                    member.Extension = source.Extension;
                }

                // This is a temporary order that appends after the existing members. For example,
                // with 3 members, adding 2 items gives 3 and 4. UpdatePlayOrder then renumbers
                // everything from 0.
                member.PlayOrder = Members.Count + playOrder++;

                members.Add(member);
            }

            // Only PlaylistMember wrappers reach the base class, never the Song or Prompt itself.
            // An item that is neither gets a member with no song or prompt reference.
            base.AddToGroup(members.ToArray<IEntity>());

            // The renumbering runs after the base add so that the new members are included.
            UpdatePlayOrder();
        }

        /// <summary>
        /// Sets the play order to -1 and remove the members from the database.
        /// </summary>
        /// <param name="members">An IEntity collection.</param>
        public override void RemoveFromGroup(IEntity[] members) {
            base.RemoveFromGroup(members);

            foreach (PlaylistMember member in members) {
                // -1 is set after the base removal so removed members carry an order outside the
                // 0-based range that UpdatePlayOrder gives to the remaining members.
                member.PlayOrder = -1;
            }

            UpdatePlayOrder();
        }
        #endregion

        #region General Methods

        public void MarkClean() {
            base.MarkClean();
        }

        /// <summary>
        /// Marks all the underlying Queues and Computer Collections as old.
        /// </summary>
        public void MarkOld() {
            if (ComputerAssignmentHelper != null) {
                ComputerAssignmentHelper.MarkOld();
            }

            if (QueueAssignmentHelper != null) {
                QueueAssignmentHelper.MarkOld();
            }

            if (mSongCollection != null) {
                mSongCollection.MarkOld();
            }

            base.MarkOld();
        }

        /// <summary>
        /// Gets the Site object to which the Playlist is assigned.
        /// </summary>
        /// <returns>Site object.</returns>
        public Sites GetSite() {
            // If the SiteRefId is empty then just return null as the backing
            // store may not be empty.
            if (mSiteRefId == Guid.Empty)
                mSites = null;
            // In all other cases, if the backing mSite is null or it's not a
            // match with the FKSite stored in the object then go get the
            // site from the database.
            else if (mSites == null || mSites.ID != mSiteRefId)
                mSites = Entity<Sites>.GetByID(mSiteRefId);

            return mSites;
        }

        /// <summary>
        /// Sets the Site object to which the Playlist is assigned.
        /// </summary>
        public void SetSite(Sites value) {
            // SiteRefId is updated only when the site actually changes, so setting the same site
            // does not dirty the playlist. A null site clears the reference to Guid.Empty.
            if (!object.Equals(mSites, value)) {
                mSites = value;
                SiteRefId = mSites == null ? Guid.Empty : mSites.ID;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Executes changes just before saving has taken place.
        /// </summary>
        public override void OnBeforeSave() {
            base.OnBeforeSave();
            // The unassigned total is recorded before the assigned list is erased below. The count
            // the UI pages over then reflects the state from before the save.
            ComputerAssignmentHelper.Unassigned.TotalNumberOfRecords = ComputerAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(mComputerAssignmentHelper.Unassigned);

            // Because save will clear the existing collection once a record has been saved, then if the record was saved before, store a
            // local copy of the Assigned collection so that things won't be messed up.  This will then be added back to the collection
            // after the save has happened.

            ComputerAssignmentHelper.Assigned.RaiseListChangedEvents = false;
            // OnBeforeSave fills this holding collection and OnAfterSave puts its items back into
            // Assigned and empties it. OnAfterSave reads it without a null check, so it must only
            // run after OnBeforeSave on the same instance.
            mTempAssignedComputers = new ComputerCollection();

            // Every dirty assigned computer is recorded in MembersDirtied. InsertUpdateQueryPostOp
            // calls proc_Config_MOH_AddMember only for the entries there. AddUnique keeps a
            // computer that is already listed from being sent twice.
            foreach (Computer computer in ComputerAssignmentHelper.Assigned.Cast<Computer>()) {
                mTempAssignedComputers.Add(computer);
                if (computer.IsDirty)
                    ComputerAssignmentHelper.PagingStateHelper.MembersDirtied.AddUnique(computer);
            }

            // Assigned is emptied here, and OnAfterSave refills it from mTempAssignedComputers.
            // List change events were switched off just above so the bound grid does not redraw
            // between the two steps.
            ComputerAssignmentHelper.Assigned.EraseAll();

            QueueAssignmentHelper.Unassigned.TotalNumberOfRecords = QueueAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(mQueueAssignmentHelper.Unassigned);

            // Because save will clear the existing collection once a record has been saved, then if the record was saved before, store a
            // local copy of the Assigned collection so that things won't be messed up.  This will then be added back to the collection
            // after the save has happened.

            QueueAssignmentHelper.Assigned.RaiseListChangedEvents = false;
            // This does for queues what the computer steps above do, with the same pairing to
            // OnAfterSave.
            mTempAssignedQueues = new QueueCollection();

            foreach (QueueBase queue in QueueAssignmentHelper.Assigned.Cast<QueueBase>()) {
                mTempAssignedQueues.Add(queue);
                if (queue.IsDirty)
                    QueueAssignmentHelper.PagingStateHelper.MembersDirtied.AddUnique(queue);
            }

            QueueAssignmentHelper.Assigned.EraseAll();
        }

        /// <summary>
        /// Validates the entity and all of its children if any.
        /// </summary>
        public override void Validate() {
            if (mSongCollection != null) {
                foreach (IEntity member in mSongCollection) {
                    member.Validate();
                }
            }
            base.Validate();
        }

        /// <summary>
        /// Sets the song collection.
        /// </summary>
        [Browsable(false)]
        public void SetSongCollection(SongCollection songCol) {
            mSongCollection = songCol;
        }

        /// <summary>
        /// Return the song collection, if it is null create a new one.
        /// </summary>
        /// <param name="aLoad">Whether to load the songs when no collection is cached.</param>
        [Browsable(false)]
        public SongCollection GetSongCollection(Boolean aLoad) {
            // When aLoad is false an empty collection is cached. A later call with aLoad true then
            // returns that empty collection and does not load.
            if (mSongCollection == null)
                if (aLoad)
                    LoadSongCollection();
                else
                    mSongCollection = new SongCollection();

            return mSongCollection;
        }

        /// <summary>
        /// Loads all songs in the system and the applicable ones to this object.
        /// </summary>
        public void LoadSongCollection() {
            // This loads every song in the system ordered by name, not only the songs in this
            // playlist.
            mSongCollection = new SongCollection().OrderBy(Song.Properties.Name).Load();
        }

        /// <summary>
        /// Assigns the specified Computers to the Playlist.
        /// </summary>
        public void AssignComputers(Computer[] computers) {
            ComputerAssignmentHelper.Assign(computers);
        }

        /// <summary>
        /// Assigns the specified Computer to the Playlist.
        /// </summary>
        public void AssignComputers(Computer computer) {
            AssignComputers(new Computer[] { computer });
        }

        /// <summary>
        /// Unassigned the specified Computer from the Playlist.
        /// </summary>
        public void UnassignComputers(Computer[] computers) {
            ComputerAssignmentHelper.Unassign(computers);
        }

        /// <summary>
        /// Unassigned the specified Computer from the Playlist.
        /// </summary>
        public void UnassignComputers(Computer computer) {
            UnassignComputers(new Computer[] { computer });
        }

        /// <summary>
        /// This method is called from the form to add a song to a playlist. The songs
        /// have already been loaded into the playlist; the UI only calls this
        /// for songs that are not yet in the collection.
        /// </summary>
        public void AddSong(Song song) {
            // This relies on mSongCollection already existing. Call GetSongCollection or
            // SetSongCollection first, or this call fails on a null collection.
            mSongCollection.Add(song);
        }

        /// <summary>
        /// Loads the Computers that have been assigned to this Playlist.
        /// </summary>
        public ComputerCollection LoadAssignedComputers() {
            return LoadAssignedComputers(-1, -1);
        }

        /// <summary>
        /// Loads the Computers that have been assigned to this Playlist.  With
        /// applied paging.
        /// </summary>
        /// <param name="pageIndex">Index of the current page.</param>
        /// <param name="pageSize">Size of the page.</param>
        public ComputerCollection LoadAssignedComputers(int pageIndex, int pageSize) {
            AddWhereComputerAssigedToMusicOnHold();

            return ComputerAssignmentHelper.LoadAssigned(pageIndex, pageSize);
        }

        /// <summary>
        /// Loads the Computers that have not been assigned to this Playlist.
        /// </summary>
        public ComputerCollection LoadUnassignedComputers() {
            return LoadUnassignedComputers(-1, -1);
        }

        /// <summary>
        /// Loads the Computers that have not been assigned to this Playlist.  With
        /// applied paging.
        /// </summary>
        /// <param name="pageIndex">Index of the current page.</param>
        /// <param name="pageSize">Size of the page.</param>
        public ComputerCollection LoadUnassignedComputers(int pageIndex, int pageSize) {
            // The unassigned filter excludes computers already assigned to this playlist's ID.
            ComputerAssignmentHelper.Unassigned.WhereIsNotAssignedToMusicOnHold(ID);

            return ComputerAssignmentHelper.LoadUnassigned(pageIndex, pageSize);
        }

        /// <summary>
        /// Loads the Queues that have been assigned to this Playlist.
        /// </summary>
        public QueueCollection LoadAssignedQueues() {
            return LoadAssignedQueues(-1, -1);
        }

        /// <summary>
        /// Loads the Queues that have been assigned to this Playlist.  With
        /// applied paging.
        /// </summary>
        /// <param name="pageIndex">Index of the current page.</param>
        /// <param name="pageSize">Size of the page.</param>
        public QueueCollection LoadAssignedQueues(int pageIndex, int pageSize) {
            AddWhereQueueAssigedToMusicOnHold();

            return QueueAssignmentHelper.LoadAssigned(pageIndex, pageSize);
        }

        /// <summary>
        /// Loads the Queues that have not been assigned to this Playlist.
        /// </summary>
        public QueueCollection LoadUnassignedQueues() {
            return LoadUnassignedQueues(-1, -1);
        }

        /// <summary>
        /// Loads the Queues that have not been assigned to this Playlist.  With
        /// applied paging.
        /// </summary>
        /// <param name="pageIndex">Index of the current page.</param>
        /// <param name="pageSize">Size of the page.</param>
        public QueueCollection LoadUnassignedQueues(int pageIndex, int pageSize) {
            // This applies to queues the same exclusion used for unassigned computers.
            QueueAssignmentHelper.Unassigned.WhereIsNotAssignedToMusicOnHold(ID);

            return QueueAssignmentHelper.LoadUnassigned(pageIndex, pageSize);
        }

        /// <summary>
        /// Assigns the specified Queues to the Playlist.
        /// </summary>
        public void AssignQueues(QueueBase[] queues) {
            QueueAssignmentHelper.Assign(queues);
        }

        /// <summary>
        /// Assigns the specified Queue to the Playlist.
        /// </summary>
        public void AssignQueues(QueueBase queue) {
            AssignQueues(new QueueBase[] { queue });
        }

        /// <summary>
        /// Unassigned the specified Queue from the Playlist.
        /// </summary>
        public void UnassignQueues(QueueBase[] queues) {
            QueueAssignmentHelper.Unassign(queues);
        }

        /// <summary>
        /// Unassigned the specified Queue from the Playlist.
        /// </summary>
        public void UnassignQueues(QueueBase queue) {
            UnassignQueues(new QueueBase[] { queue });
        }

        /// <summary>
        /// Used to return the total assigned records.  This is typically used by the UI.
        /// </summary>
        public int TotalNumberOfAssignedQueues() {
            return QueueAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords(QueueAssignmentHelper.Assigned);
        }

        /// <summary>
        /// Used to return the total Unassigned records.  This is typically used by the UI.
        /// </summary>
        public int TotalNumberOfUnassignedQueues() {
            return QueueAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(QueueAssignmentHelper.Unassigned);
        }

        /// <summary>
        /// Used to return the total assigned records.  This is typically used by the UI.
        /// </summary>
        public int TotalNumberOfAssignedComputers() {
            return ComputerAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords(ComputerAssignmentHelper.Assigned);
        }

        /// <summary>
        /// Used to return the total Unassigned records.  This is typically used by the UI.
        /// </summary>
        public int TotalNumberOfUnassignedComputers() {
            return ComputerAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(ComputerAssignmentHelper.Unassigned);
        }

        /// <summary>
        /// Syncs up the collections when a save has occurred.
        ///
        ///             The logic is:
        ///
        ///             1.  Iterate through the assigned member collection.
        ///             Remove all members in AssignedComputers that are not
        ///             in directlyAssignedComputers It's not enough to check
        ///             for IsRemoved because something may be removed from
        ///             the playlist's assigned members but still exist in
        ///             AssignedComputers. This is important for when the user
        ///             selects from AssignedComputers and clicks Remove, then
        ///             saves and no other refresh has taken place.  In that
        ///             scenario, the removed item will show up and not be able
        ///             to be deleted because there will be a topmost row where
        ///             you can't select anything.  Facepalm.
        ///
        ///             2.  Iterate through the assigned members of
        ///             target.pagingStateHelper. If that item is in both this
        ///             directlyAssignedComputer and AssignedComputers: A)
        ///             Check its state, if it's dirty and old or new or new
        ///             old or an existing item existing in this collection in
        ///             both from the UI and through database, then add it to
        ///             AssignedComputers collection as the UI should know
        ///             about the new updates.  The element is added to the
        ///             collection, not replaced, because some other operation
        ///             could have caused the item to be in this code.  Some
        ///             examples here are:
        ///
        ///                 a. A save failed so the state got marked back to
        ///                 new
        ///
        ///                 b. A saved was performed prior to this code leaving
        ///                 the collection in an inconsistent state.
        ///
        ///                 c. Member assigned-unassigned-assigned happened all
        ///                 in the same time frame resulting in messed-up
        ///                 states.
        ///
        ///             B) Then if neither case exists, it just updates the
        ///             internal step assignments that are at the member
        ///             level. 3.  Computers that exist in target's member
        ///             collection but one that doesn't exist in
        ///             directlyAssignedComputer will be added to
        /// AssignedComputers because target's version means that a previous
        /// save was performed so the UI should be aware of that newly added
        /// assigned
        /// ///             member.
        /// </summary>
        /// <param name="target">The collection of assigned
        /// Computers.</param>
        public int SynchronizeAssignedComputer(ComputerCollection target, bool insertNewAssignments) {
            return ComputerAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection(target, insertNewAssignments);
        }

        /// <summary>
        /// Syncs up the collections when a save has occurred.
        ///
        ///              The logic is:
        ///
        ///              1.  Iterate through the unassigned member collection.
        ///              Remove all members in UnassignedComputers that are not
        ///              in directlyUnassignedComputers It's not enough to
        ///              check for IsRemoved because something may be removed
        ///              from the playlist's unassigned members but still exist
        ///              in UnassignedComputers. This is important for when the
        ///              user selects from UnassignedComputers and clicks
        ///              Remove, then saves and no other refresh has taken
        ///              place.  In that scenario, the removed item will show
        ///              up and not be able to be deleted because there will be
        ///              a topmost row where you can't select anything.  Facepalm.
        ///
        ///              2.  Iterate through the Unassigned members of
        ///              target.pagingStateHelper. If that item is in both this
        ///              directlyUnassignedComputer and UnassignedComputers: A)
        ///              Check its state, if it's dirty and old or new or new
        ///              old or an existing item existing in this collection in
        ///              both from the UI and through database, then add it to
        ///              UnassignedComputers collection as the UI should know
        ///              about the new updates.  The element is added to the
        ///              collection, not replaced, because some other operation
        ///              could have caused the item to be in this code.  Some
        ///              examples here are:
        ///
        ///                  a. A save failed so the state got marked back to
        ///                  new
        ///
        ///                  b. A saved was performed prior to this code leaving
        ///                  the collection in an inconsistent state.
        ///
        ///                  c. Member Unassigned-Unassigned-Unassigned happened
        ///                  all in the same time frame resulting in messed-up
        ///                  states.
        ///
        ///              B) Then if neither case exists, it just updates the
        ///              internal step Unassignments that are at the member
        ///              level. 3.  Computers that exist in target's member
        ///              collection but one that doesn't exist in
        ///              directlyUnassignedComputer will be added to
        ///              UnassignedComputers because target's version means that a previous
        ///              save was performed so the UI should be aware of that newly added
        ///              Unassigned member.
        /// </summary>
        /// <param name="target">The collection of Unassigned
        /// Computers.</param>
        public int SynchronizeUnassignedComputer(ComputerCollection target, bool insertNewAssignments) {
            return ComputerAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection(target, insertNewAssignments);
        }

        /// <summary>
        /// Syncs up the collections when a save has occurred.
        ///
        ///             The logic is:
        ///
        ///             1.  Iterate through the assigned member collection.
        ///             Remove all members in AssignedQueues that are not
        ///             in directlyAssignedQueues It's not enough to check
        ///             for IsRemoved because something may be removed from
        ///             the playlist's assigned members but still exist in
        ///             AssignedQueues. This is important for when the user
        ///             selects from AssignedQueues and clicks Remove, then
        ///             saves and no other refresh has taken place.  In that
        ///             scenario, the removed item will show up and not be able
        ///             to be deleted because there will be a topmost row where
        ///             you can't select anything.  Facepalm.
        ///
        ///             2.  Iterate through the assigned members of
        ///             target.pagingStateHelper. If that item is in both this
        ///             directlyAssignedQueue and AssignedQueues: A)
        ///             Check its state, if it's dirty and old or new or new
        ///             old or an existing item existing in this collection in
        ///             both from the UI and through database, then add it to
        ///             AssignedQueues collection as the UI should know
        ///             about the new updates.  The element is added to the
        ///             collection, not replaced, because some other operation
        ///             could have caused the item to be in this code.  Some
        ///             examples here are:
        ///
        ///                 a. A save failed so the state got marked back to
        ///                 new
        ///
        ///                 b. A saved was performed prior to this code leaving
        ///                 the collection in an inconsistent state.
        ///
        ///                 c. Member assigned-unassigned-assigned happened all
        ///                 in the same time frame resulting in messed-up
        ///                 states.
        ///
        ///             B) Then if neither case exists, it just updates the
        ///             internal step assignments that are at the member
        ///             level. 3.  Queues that exist in target's member
        ///             collection but one that doesn't exist in
        ///             directlyAssignedQueue will be added to
        /// AssignedQueues because target's version means that a previous
        /// save was performed so the UI should be aware of that newly added
        /// assigned
        /// ///             member.
        /// </summary>
        /// <param name="target">The collection of assigned
        /// Queues.</param>
        public int SynchronizeAssignedQueue(QueueCollection target, bool insertNewAssignments) {
            return QueueAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection(target, insertNewAssignments);
        }

        /// <summary>
        /// Syncs up the collections when a save has occurred.
        ///
        ///              The logic is:
        ///
        ///              1.  Iterate through the unassigned member collection.
        ///              Remove all members in UnassignedComputers that are not
        ///              in directlyUnassignedComputers It's not enough to
        ///              check for IsRemoved because something may be removed
        ///              from the playlist's unassigned members but still exist
        ///              in UnassignedComputers. This is important for when the
        ///              user selects from UnassignedComputers and clicks
        ///              Remove, then saves and no other refresh has taken
        ///              place.  In that scenario, the removed item will show
        ///              up and not be able to be deleted because there will be
        ///              a topmost row where you can't select anything.  Facepalm.
        ///
        ///              2.  Iterate through the Unassigned members of
        ///              target.pagingStateHelper. If that item is in both this
        ///              directlyUnassignedComputer and UnassignedComputers: A)
        ///              Check its state, if it's dirty and old or new or new
        ///              old or an existing item existing in this collection in
        ///              both from the UI and through database, then add it to
        ///              UnassignedComputers collection as the UI should know
        ///              about the new updates.  The element is added to the
        ///              collection, not replaced, because some other operation
        ///              could have caused the item to be in this code.  Some
        ///              examples here are:
        ///
        ///                  a. A save failed so the state got marked back to
        ///                  new
        ///
        ///                  b. A saved was performed prior to this code leaving
        ///                  the collection in an inconsistent state.
        ///
        ///                  c. Member Unassigned-Unassigned-Unassigned happened
        ///                  all in the same time frame resulting in messed-up
        ///                  states.
        ///
        ///              B) Then if neither case exists, it just updates the
        ///              internal step Unassignments that are at the member
        ///              level. 3.  Queues that exist in target's member
        ///              collection but one that doesn't exist in
        ///              directlyUnassignedComputer will be added to
        ///              UnassignedQueues because target's version means that a previous
        ///              save was performed so the UI should be aware of that newly added
        ///              Unassigned member.
        /// </summary>
        /// <param name="target">The collection of Unassigned
        /// Queues.</param>
        public int SynchronizeUnassignedQueue(QueueCollection target, bool insertNewAssignments) {
            return QueueAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection(target, insertNewAssignments);
        }
        #endregion

        #region Support
        /// <summary>
        /// Gets the Id of the parent type
        /// </summary>
        protected override string ParentIdField {
            get {
                return PlaylistMember.Properties.PlaylistRefId.FieldName;
            }
        }

        /// <summary>
        /// Assigned / Unassigned helper for Computer.
        /// </summary>
        [Browsable(false)]
        private AssignmentHelper<ComputerCollection, Computer> ComputerAssignmentHelper {
            get {
                if (mComputerAssignmentHelper == null) {
                    mComputerAssignmentHelper = new AssignmentHelper<ComputerCollection,
                      Computer>();
                    mComputerAssignmentHelper.PropertyChanged += ComputerAssignmentHelperPropertyChanged;
                }

                return mComputerAssignmentHelper;
            }
        }

        /// <summary>
        /// Assigned / Unassigned helper for Queue.
        /// </summary>
        [Browsable(false)]
        private AssignmentHelper<QueueCollection, QueueBase> QueueAssignmentHelper {
            get {
                if (mQueueAssignmentHelper == null) {
                    mQueueAssignmentHelper = new AssignmentHelper<QueueCollection, QueueBase>();
                    mQueueAssignmentHelper.PropertyChanged += QueueAssignmentHelperPropertyChanged;
                }
                return mQueueAssignmentHelper;
            }
        }

        /// <summary>
        /// The parent table name
        /// </summary>
        protected override string MembersTableName {
            get {
                // This is the table that holds playlist members. ParentIdField and ChildIdField
                // point into it.
                return @"tblConfig_PlayListSongMembers";
            }
        }

        /// <summary>
        /// The Id of the child object
        /// </summary>
        protected override string ChildIdField {
            get {
                return PlaylistMember.Properties.ID.FieldName;
            }
        }

        /// <summary>
        /// Gathers the values used by the database constraint that determine
        /// if an object is a duplicate.
        /// </summary>
        /// <returns>The table name and the playlist name.</returns>
        protected override string[] ConstraintValues() {
            // The duplicate check is on table name plus playlist name, so two playlists cannot
            // share a name.
            return new string[] {
                TableName,
                Name
            };
        }

        /// <summary>
        /// Adds the rest of the paramters to be saved
        /// </summary>
        /// <param name="aParams">The list used to add them.</param>
        protected override void AdditionalParams(IDictionary<string, object> aParams) {
            AddRedundantParams(aParams);
            AddParamTo(aParams, Properties.Description, Description);
        }

        /// <summary>
        /// Runs the base class handling, then restores the assigned computers and queues that were kept aside before the save.
        /// </summary>
        /// <param name="updatedItem">The saved playlist.</param>
        public override void OnAfterSave(Playlist updatedItem) {
            base.OnAfterSave(updatedItem);

            ComputerAssignmentHelper.PagingStateHelper.ResetState();

            // Since assigned members are cleared, we need to add back in the ones just saved as they are still assigned, but only if they still need to be.
            // In addition, assignments are maintained off of the members collection (via the member's State), so we also need to add back to the assignment collection those 
            // that are still assigned, but apparently only if they still need to be.

            mTempAssignedComputers.MarkOld(); // Because there are a bunch of items that were manually added via the collection's Add method above (to make things easier), they must be marked old since the Add method automatically marks things as new and dirty.

            foreach (Computer computer in mTempAssignedComputers.Cast<Computer>()) {
                ComputerAssignmentHelper.Assigned.Add(computer);
            }

            // The total comes from updatedItem, the playlist returned by the save, and not from
            // this instance. The restored list holds only what was cached in memory.
            ComputerAssignmentHelper.Assigned.TotalNumberOfRecords = updatedItem.ComputerAssignmentHelper.Assigned.TotalNumberOfRecords;

            mTempAssignedComputers.EraseAll();
            // The holding collection is set back to null so it keeps no references once the save
            // is done. The next OnBeforeSave creates a fresh one.
            mTempAssignedComputers = null;
            // This turns list change events back on after OnBeforeSave switched them off. Until
            // now the bound grid sees no changes from the erase and the refill.
            ComputerAssignmentHelper.Assigned.RaiseListChangedEvents = true;

            QueueAssignmentHelper.PagingStateHelper.ResetState();

            // Because there are a bunch of items that were manually added via the collection's Add method above (to
            // make things easier), they must be marked old since the Add method automatically marks things as new and dirty.
            mTempAssignedQueues.MarkOld();

            foreach (QueueBase queue in mTempAssignedQueues.Cast<QueueBase>()) {
                QueueAssignmentHelper.Assigned.Add(queue);
            }

            QueueAssignmentHelper.Assigned.TotalNumberOfRecords = updatedItem.QueueAssignmentHelper.Assigned.TotalNumberOfRecords;

            mTempAssignedQueues.EraseAll();
            mTempAssignedQueues = null;
            QueueAssignmentHelper.Assigned.RaiseListChangedEvents = true;

            // The assigned filters are applied again with the current ID. Later loads of
            // AssignedComputers and AssignedQueues then return only rows linked to this playlist.
            AddWhereComputerAssigedToMusicOnHold();
            AddWhereQueueAssigedToMusicOnHold();
        }

        /// <summary>
        /// Database manipulation before the database is invoked to validate the save.
        /// </summary>
        /// <param name="command">The save command.</param>
        /// <param name="connection">The database connection.</param>
        protected override void InsertUpdateQueryPreOp(IDbCommand command, IDbConnection connection) {
            // This must be before the base because the base loads up the parent id for the collection and the collection
            // has to save first sometimes - specifically when there are new members.
            if (mSongCollection != null) {
                // The songs are saved on their own here because the base save handles only the
                // Members collection. MarkOld afterwards clears their dirty state so IsDirty stops
                // reporting them.
                DataPortal.Update(mSongCollection);
                mSongCollection.MarkOld();
            }

            base.InsertUpdateQueryPreOp(command, connection);
        }

        /// <summary>
        /// Create the symbolic link from the playlist folders to the song folder.
        /// </summary>
        /// <param name="member">The member whose song file is linked.</param>
        private void CreateMemberSymbolicLink(PlaylistMember member) {
            string playlistPath = Song.GetFullPath(FolderName, SiteRefId);

            // The queues and media servers below are marked for rebuild only when the playlist
            // folder did not exist yet. Songs added later to a folder that already exists do not
            // mark them again.
            if (!Directory.Exists(playlistPath)) {
                Directory.CreateDirectory(playlistPath);

                // Update all applicable SIP Queues and set the status to Build Required.  This causes each related queue that will be either exported or upgraded
                // via export/upgrade folder generation to regenerate an export/upgrade file upload folder so the users don't have to overwrite the export/upgrade file
                // in the playback controller.
                new QueueCollection().WhereSIPQueuesOnly().Where(QueueBase.Properties.FKMusicOnHoldPlaylist, ID).Load().Cast<SIPQueue>().ToList().ForEach(q => {
                    // MarkDirty makes Save write the queue even though none of its fields changed.
                    // The write is what moves its status to build required.
                    q.MarkDirty();
                    q.Save();
                });

                // Update all applicable Media Servers and set the status to Build Required.  This causes each related Media Server to that will be upgraded
                // via export/upgrade folder generation to regenerate an export/upgrade file upload folder so the users don't have to overwrite the export/upgrade file
                // in the playback controller.
                new MediaServerCollection().WhereIsSIPOnly().Where(MediaServerBase.Properties.FKMusicOnHoldPlaylist, ID).Load().Cast<SIPMediaServer>()
                  .ToList().ForEach(m => {
                      // Each SIP media server using this playlist is forced through a save the
                      // same way, and for the same reason.
                      m.MarkDirty();
                      m.Save();
                  });
            }

            // Get the full path without the subfolder.
            string songPath = Song.GetFullPath(string.Empty, SiteRefId);
            // The link has the same file name as its target in the site's song folder. For
            // example, Filename "Hold1" with Extension ".wav" gives "Hold1.wav" in both folders.
            string fileName = member.Filename + member.Extension;

            // An existing file of that name is left as it is. Two members with the same file then
            // share one link, and adding that song a second time does not fail.
            if (!File.Exists(Path.Combine(playlistPath, fileName))) {
                SymbolicLink.CreateFileLink(Path.Combine(playlistPath, fileName), Path.Combine(songPath, fileName));
            }
        }

        /// <summary>
        /// Deletes the supplied member.
        /// </summary>
        /// <param name="member">The member whose link is deleted.</param>
        private void DeleteMemberSymbolicLink(PlaylistMember member) {
            // Get the full path with the subfolder.
            string playlistPath = Song.GetFullPath(FolderName, SiteRefId);

            // The folder is created even when only deleting, so the path is always present after
            // this call. A missing file is skipped by the existence check below.
            if (!Directory.Exists(playlistPath)) {
                Directory.CreateDirectory(playlistPath);
            }

            // Get the full path without the subfolder.
            string songPath = Song.GetFullPath(string.Empty, SiteRefId);
            // The name is built exactly as in CreateMemberSymbolicLink, so the link made there is
            // the one removed here.
            string fileName = member.Filename + member.Extension;

            // Make sure the file exists in the playlist assigned folder before deleting
            string fullName = Path.Combine(playlistPath, fileName);
            if (File.Exists(fullName)) {
                // Delete the symbolic file link in the playlist folder
                File.Delete(fullName);
            }
        }

        /// <summary>
        /// Performs database manipluation after the database is invoked to
        /// validate the save.
        /// </summary>
        /// <param name="connection">The database connection</param>
        protected override void InsertUpdateQueryPostOp(IDbConnection connection) {
            // Check if there are any Members that need to be updated via helper stored procedure.
            bool isDirty = ComputerAssignmentHelper.PagingStateHelper.MembersDirtied.Any() || ComputerAssignmentHelper.PagingStateHelper.MembersRemoved.Any();

            foreach (Computer member in ComputerAssignmentHelper.PagingStateHelper.MembersDirtied.Cast<Computer>()) {
                // The member type goes to the stored procedure as the enum value, Computer = 2 and
                // Queue = 1. Renumbering PlaylistAssociationType changes what the database
                // receives.
                ExecuteNonQuery(connection, @"proc_Config_MOH_AddMember",
                  new KeyValuePair<string, object>(@"@FKPlaylist", ID),
                  new KeyValuePair<string, object>(@"@Member", member.ID),
                  new KeyValuePair<string, object>(@"@MemberType", PlaylistAssociationType.Computer));
            }

            foreach (Computer member in ComputerAssignmentHelper.PagingStateHelper.MembersRemoved.Cast<Computer>()) {
                ExecuteNonQuery(connection, @"proc_Config_MOH_RemoveMember",
                  new KeyValuePair<string, object>(@"@FKPlaylist", ID),
                  new KeyValuePair<string, object>(@"@Member", member.ID),
                  new KeyValuePair<string, object>(@"@MemberType", PlaylistAssociationType.Computer));
            }

            // Since the state helper has set the dirty/removed state back to its default, we need to apply the
            // appropriate state again if the items were saved, otherwise subsequent save attempts will be invalid.
            if (isDirty) {
                // The filter is set again before reloading, so the reload returns only computers
                // assigned to this playlist.
                ComputerAssignmentHelper.Assigned.WhereIsAssignedToMusicOnHold(ID);

                // After a change the list goes back to page 1, using the helper's current page
                // size.
                ComputerAssignmentHelper.LoadAssigned(1, ComputerAssignmentHelper.PagingStateHelper.PageSize);
            }

            bool isDirtyQueue = QueueAssignmentHelper.PagingStateHelper.MembersDirtied.Any() || QueueAssignmentHelper.PagingStateHelper.MembersRemoved.Any();

            foreach (QueueBase member in QueueAssignmentHelper.PagingStateHelper.MembersDirtied.Cast<QueueBase>()) {
                ExecuteNonQuery(connection, @"proc_Config_MOH_AddMember",
                  new KeyValuePair<string, object>(@"@FKPlaylist", ID),
                  new KeyValuePair<string, object>(@"@Member", member.ID),
                  new KeyValuePair<string, object>(@"@MemberType", PlaylistAssociationType.Queue));
            }

            foreach (QueueBase member in QueueAssignmentHelper.PagingStateHelper.MembersRemoved.Cast<QueueBase>()) {
                ExecuteNonQuery(connection, @"proc_Config_MOH_RemoveMember",
                  new KeyValuePair<string, object>(@"@FKPlaylist", ID),
                  new KeyValuePair<string, object>(@"@Member", member.ID),
                  new KeyValuePair<string, object>(@"@MemberType", PlaylistAssociationType.Queue));
            }

            // Since the state helper has set the dirty/removed state back to its default, we need to apply the
            // appropriate state again if the items were saved, otherwise subsequent save attempts will be invalid.
            if (isDirtyQueue) {
                QueueAssignmentHelper.Assigned.WhereIsAssignedToMusicOnHold(ID);

                QueueAssignmentHelper.LoadAssigned(1, QueueAssignmentHelper.PagingStateHelper.PageSize);
            }
            // The base post step runs last, after every computer and queue assignment has been
            // written.
            base.InsertUpdateQueryPostOp(connection);
        }

        /// <summary>
        /// Adds business rules.
        /// </summary>
        protected override void AddBusinessRules() {
            // The name rule runs with priority 1 and the two song rules with priority 4.
            base.ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.Name.Name, RuleSeverity.Error, string.Format(Resources.Invalid_EmptyField, Resources.Name)), 1);

            // This is added to fail the playlist if there were not songs selected.
            base.ValidationRules.AddRule<Playlist, RuleArgs>(IsSongAssigned, new RuleArgs(MembersPropertyName, RuleSeverity.Warning, Resources.PlaylistSongNotAssigned), 4);

            // This is added to fail the playlist if the user does not have the file.
            base.ValidationRules.AddRule<Playlist, RuleArgs>(CheckSongOnPlaylist, new RuleArgs(@"isValid", RuleSeverity.Error, Resources.NoFilesOnHardDrive), 4);
        }

        /// <summary>
        /// Loads fields from the recordset into the object
        /// </summary>
        /// <param name="queryResult">The query result to read from.</param>
        protected override void LoadFields(IQueryResult queryResult) {
            base.LoadFields(queryResult);

            mSiteRefId = queryResult.GetField(Properties.SiteRefId);
            mDescription = queryResult.GetField(Properties.Description);
        }

        /// <summary>
        /// Prepares the commmand used to remove a member
        /// </summary>
        /// <param name="command">The delete command.</param>
        /// <param name="deletedItem">The member being removed.</param>
        protected override void SetupDeleteItemCommand(IDbCommand command, PlaylistMember deletedItem) {
            command.Parameters.Clear();
            command.CommandType = CommandType.StoredProcedure;
            // The delete command is ready before the link is removed. The file link is deleted
            // while the command is being prepared, ahead of the command running.
            command.CommandText = @"proc_DeletePlaylistMembers";
            mDbWrapper.AddParamWithValue(command, PlaylistMember.Properties.ID,
              deletedItem.ID);

            // Keep the link when another member of this playlist still uses the same file.
            if (Members.Any(member => member.ID != deletedItem.ID && member.Filename == deletedItem.Filename && member.Extension == deletedItem.Extension))
                return;

            DeleteMemberSymbolicLink(deletedItem);
        }

        /// <summary>
        /// Prepares the commmand used to save a member
        /// </summary>
        /// <param name="command">The save command.</param>
        /// <param name="member">The member being saved.</param>
        protected override void SetupAddedMemberCommand(IDbCommand command, PlaylistMember member) {
            command.Parameters.Clear();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = @"proc_InsertUpdatePlaylistMembers";
            mDbWrapper.AddParamWithValue(command, PlaylistMember.Properties.ID,
              member.ID);
            mDbWrapper.AddParamWithValue(command,
              PlaylistMember.Properties.SongRefId, member.SongRefId);
            mDbWrapper.AddParamWithValue(command,
              PlaylistMember.Properties.PlaylistRefId, ID);
            mDbWrapper.AddParamWithValue(command,
              PlaylistMember.Properties.PromptRefId, member.PromptRefId);
            mDbWrapper.AddParamWithValue(command,
              PlaylistMember.Properties.PlayOrder, member.PlayOrder);
            mDbWrapper.AddParamWithValue(command,
              PlaylistMember.Properties.CreatedBy, member.CreatedBy);
            mDbWrapper.AddParamWithValue(command,
              PlaylistMember.Properties.LastModifiedBy, member.LastModifiedBy);
            mDbWrapper.AddParamWithValue(command,
              PlaylistMember.Properties.Created, member.Created);
            mDbWrapper.AddParamWithValue(command,
              PlaylistMember.Properties.LastModified, member.LastModified);

            // A Guid.Empty reference is stored as NULL. AddToGroup sets only SongRefId for a song
            // and only PromptRefId for a prompt, so one of the two is always NULL.
            if (member.SongRefId == Guid.Empty) {
                mDbWrapper.SetParamNull(command, PlaylistMember.Properties.SongRefId);
            }

            if (member.PromptRefId == Guid.Empty) {
                mDbWrapper.SetParamNull(command, PlaylistMember.Properties.PromptRefId);
            }

            // For a member that has a file, the file link is made while the insert command is
            // prepared, before that command runs against the database.
            if (!string.IsNullOrEmpty(member.Filename + member.Extension))
                CreateMemberSymbolicLink(member);
        }

        /// <summary>
        /// Gets the type of the member.
        /// </summary>
        /// <returns>The PlaylistMember type.</returns>
        protected override Type GetMemberType() {
            return typeof(PlaylistMember);
        }

        /// <summary>
        /// Propagates the property changed events from AssignedComputers and
        /// UnasignedComputers.
        /// </summary>
        private void ComputerAssignmentHelperPropertyChanged(object sender,
          PropertyChangedEventArgs args) {
            var property = string.Empty;
            // A helper property other than Assigned or Unassigned is passed on as an empty
            // property name.
            if (args.PropertyName == @"Assigned")
                property = @"AssignedComputers";
            else if (args.PropertyName == @"Unassigned")
                property = @"UnassignedComputers";

            PropertyHasChanged(property);
        }

        /// <summary>
        /// Propagates the property changed events from AssignedQueues and
        /// UnasignedQueues.
        /// </summary>
        private void QueueAssignmentHelperPropertyChanged(object sender, PropertyChangedEventArgs args) {
            var property = string.Empty;
            if (args.PropertyName == @"Assigned")
                property = @"AssignedQueues";
            else if (args.PropertyName == @"Unassigned")
                property = @"UnassignedQueues";

            PropertyHasChanged(property);
        }

        /// <summary>
        /// When loading, add a where to the assigned collection to only load assigned to this playlist.
        /// </summary>
        private void AddWhereComputerAssigedToMusicOnHold() {
            ComputerAssignmentHelper.Assigned.WhereIsAssignedToMusicOnHold(ID);
        }

        /// <summary>
        /// When loading, add a where to the assigned collection to only load assigned to this playlist.
        /// </summary>
        private void AddWhereQueueAssigedToMusicOnHold() {
            QueueAssignmentHelper.Assigned.WhereIsAssignedToMusicOnHold(ID);
        }

        /// <summary>
        /// A helper business rule handler for NotEmpty.  This just
        /// checks whether there are any records associated with the
        /// owner.
        /// </summary>
        /// <param name="target">The entity that owns the collection.</param>
        /// <param name="aArgs">The rule arguments.</param>
        private static bool IsSongAssigned(Playlist target, RuleArgs aArgs) {
            // An empty playlist is flagged as a warning, not an error, so on its own it does not
            // block the save.
            return target.Members.Any();
        }

        /// <summary>
        /// A business rule handler that fails when any song of the playlist
        /// has broken rules, using the first broken rule as description.
        /// </summary>
        /// <param name="aEntity">The playlist being validated.</param>
        /// <param name="aArgs">The rule arguments.</param>
        private static bool CheckSongOnPlaylist(Playlist aEntity, RuleArgs aArgs) {
            // The cached collection is read directly, so running this rule before the songs are
            // loaded does not leave an empty song collection in place.
            if (aEntity.mSongCollection != null) {
                foreach (var song in aEntity.mSongCollection) {
                    if (song.BrokenRulesCollection.Any()) {
                        // The rule's message is replaced with the first broken rule of the first
                        // failing song, so only one song's problem is reported.
                        aArgs.Description = song.BrokenRulesCollection[0].Description;

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Executes the stored procedure with the given parameters.
        /// </summary>
        /// <param name="commandText">The name of the stored
        /// procedure.</param>
        private void ExecuteNonQuery(IDbConnection connection, string commandText,
          params KeyValuePair<string, object>[] aParams) {
            // The command is created on the connection it is given and disposed after it runs.
            using (var command = connection.CreateCommand()) {
                command.CommandText = commandText;
                command.CommandType = CommandType.StoredProcedure;

                foreach (var param in aParams) {
                    mDbWrapper.AddParamWithValue(command, param.Key, param.Value);
                }

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sets the new play order of members for saving to the database.
        /// </summary>
        private void UpdatePlayOrder() {
            var i = 0;

            // Play orders become contiguous from 0 in SortedMembers order. For example, members at
            // 0, 2 and 5 become 0, 1 and 2.
            foreach (PlaylistMember member in SortedMembers) {
                member.PlayOrder = i++;
            }
        }
        #endregion
    }
}
