/*
 * Represents one entry in a playlist, stored in tblConfig_PlayListSongMembers with a play order
 * and a key to either a song or a prompt. Loading a row reads the keys into backing fields, then
 * fetches the referenced Song for name, extension and disk status, or the referenced Prompt for
 * its name. The entry presents itself as an audio file, building a download URL from the Song URL
 * template, and sorts by PlayOrder. The collection filters members by playlist id and keeps that
 * id so its criteria object can carry it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using System.Data;
using Csla;
using Csla.Core;
using Csla.Data;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    #region Playlist Member

    [Serializable]
    public class PlaylistMember : Entity<PlaylistMember>, IComparable<PlaylistMember>, IAudioFile, IFileCheck
    {
        #region Variables

        /// <summary>
        /// The backing fields are written directly by LoadFields, which skips SetPropertyValue
        /// change tracking. The public setters go through it.
        /// </summary>
        private int mPlayOrder;
        private Guid mPlaylistRefId;
        private Guid mPromptRefId;
        private Guid mSongRefId;

        #endregion

        #region Properties

        #region BO Properties

        [PropertyMetadata("FKPlayList")]
        public Guid PlaylistRefId
        {
            get
            {
                return mPlaylistRefId;
            }
            set
            {
                // Passes the registered column name ("FKPlayList"), not the property name, to
                // SetPropertyValue.
                SetPropertyValue<Guid>(ref mPlaylistRefId, value, Properties.PlaylistRefId.FieldName);
            }
        }

        [PropertyMetadata("PlayOrder")]
        public int PlayOrder
        {
            get
            {
                return mPlayOrder;
            }
            set
            {
                // Sort key used by CompareTo.
                SetPropertyValue<int>(ref mPlayOrder, value, Properties.PlayOrder.FieldName);
            }
        }

        [PropertyMetadata("FKSong")]
        public Guid SongRefId
        {
            get
            {
                return mSongRefId;
            }
            set
            {
                SetPropertyValue<Guid>(ref mSongRefId, value, Properties.SongRefId.FieldName);
            }
        }

        [PropertyMetadata("FKPrompt")]
        public Guid PromptRefId
        {
            get
            {
                return mPromptRefId;
            }
            set
            {
                SetPropertyValue<Guid>(ref mPromptRefId, value, Properties.PromptRefId.FieldName);
            }
        }

        /// <summary>
        /// Nothing stops both keys being set. LoadFields checks IsSong first, so a row with both
        /// keys loads as a song.
        /// </summary>
        public bool IsPrompt
        {
            get
            {
                return PromptRefId != Guid.Empty;
            }
        }

        public bool IsSong
        {
            get
            {
                return SongRefId != Guid.Empty;
            }
        }

        #endregion

        #region Metadata Mapped Properties

        /// <summary>
        /// Has no column of its own (empty FieldName). LoadFields fills it from the referenced song
        /// or prompt.
        /// </summary>
        [PropertyMetadata("")]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        #endregion

        #endregion

        #region Properties
        
        /// <summary>
        /// Static registry of this type's PropertyInfo column mappings, with the same lazy by-name
        /// lookup as other entities.
        /// </summary>
        public static class Properties
        {
            #region Static Fields

            static PlaylistMember local;
            static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            static object sync = new object();
            static object lLookupSync = new object();

            #endregion

            #region Static Methods

            /// <summary>
            /// Creates an instance on first access, used only to reach FieldManager in GetAll.
            /// </summary>
            private static PlaylistMember Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new PlaylistMember();
                        }
                    }

                    return local;
                }
            }

            #endregion

            #region Static Constructor

            /// <summary>
            /// Name's FieldName is empty, so the generic Entity Name metadata also gets no column.
            /// ID maps to Pkey.
            /// </summary>
            internal static void Initialize()
            {
                Entity<PlaylistMember>.Properties.Name.FieldName = Name.FieldName;
                Entity<PlaylistMember>.Properties.ID.FieldName = ID.FieldName;
            }

            #endregion

            #region Static Properties

            /// <summary>
            /// The key registrations give no explicit default. PlayOrder defaults to 0.
            /// </summary>
            public static PropertyInfo<System.Guid> PlaylistRefId = RegisterProperty<Guid>(typeof(PlaylistMember), new PropertyInfo<Guid>("PlaylistRefId", "PlaylistRefId") { FieldName = "FKPlayList", FieldType = typeof(Guid) });
            public static PropertyInfo<System.Int32> PlayOrder = RegisterProperty<int>(typeof(PlaylistMember), new PropertyInfo<int>("PlayOrder", "PlayOrder", 0) { FieldName = "PlayOrder", FieldType = typeof(Int32) });
            public static PropertyInfo<System.Guid> SongRefId = RegisterProperty<Guid>(typeof(PlaylistMember), new PropertyInfo<Guid>("SongRefId", "SongRefId") { FieldName = "FKSong", FieldType = typeof(Guid) });
            public static PropertyInfo<System.Guid> PromptRefId = RegisterProperty<Guid>(typeof(PlaylistMember), new PropertyInfo<Guid>("PromptRefId", "PromptRefId") { FieldName = "FKPrompt", FieldType = typeof(Guid) });
            /// <summary>
            /// Empty column name: the name comes from the referenced song or prompt, not this
            /// table.
            /// </summary>
            public static PropertyInfo<System.String> Name = RegisterProperty<string>(typeof(PlaylistMember), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "", FieldType = typeof(String) });
            public static PropertyInfo<System.Guid> ID = RegisterProperty<Guid>(typeof(PlaylistMember), new PropertyInfo<Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(System.Guid) });
            public static PropertyInfo<System.DateTime> Created = RegisterProperty<DateTime>(typeof(PlaylistMember), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });
            public static PropertyInfo<System.DateTime> LastModified = RegisterProperty<DateTime>(typeof(PlaylistMember), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });
            public static PropertyInfo<System.String> CreatedBy = RegisterProperty<string>(typeof(PlaylistMember), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(String) });
            public static PropertyInfo<System.String> LastModifiedBy = RegisterProperty<string>(typeof(PlaylistMember), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(String) });
            /// <summary>
            /// Also registered with no column in this table.
            /// </summary>
            public static PropertyInfo<System.Guid> SiteRefId = RegisterProperty<Guid>(typeof(PlaylistMember), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty) { FieldName = "", FieldType = typeof(Guid) });

            #endregion

            #region Methods

            /// <summary>
            /// Looks up by property name. A missing name throws KeyNotFoundException from the
            /// Dictionary indexer.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Built once under lLookupSync. Later calls return the cached dictionary unchanged.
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
        /// Shared by the static constructor and PlaylistMemberCollection.TableName, so both use the
        /// same table.
        /// </summary>
        internal const string cTableName = "tblConfig_PlayListSongMembers";

        #endregion

        #region Constructors

        /// <summary>
        /// Sets the table before copying this type's column names onto the generic metadata.
        /// </summary>
        static PlaylistMember()
        {
            SetTableName(cTableName);
            Properties.Initialize();
        }

        private PlaylistMember()
        {

        }

        internal PlaylistMember(Guid id) : base(id) 
        {

        }

        public PlaylistMember(IQueryResult result, bool isChild) : base(result, isChild)
        {
        
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Goes through the CSLA data portal with the id as the create criteria.
        /// </summary>
        public static PlaylistMember New(Guid id)
        {
            return DataPortal.Create<PlaylistMember>(id);
        }

        #endregion
      
        #region IAudioFile

        /// <summary>
        /// Appends Extension unless Name already ends with it: Name "intro" with ".mp3" gives
        /// "intro.mp3", and "intro.mp3" stays as is. Song.URL receives, by position, "s" or empty
        /// depending on server SSL, the server IP, the escaped file name and the song folder.
        /// EscapeDataString turns a space into %20. The setter ignores its value.
        /// </summary>
        public string Location
        {
            get 
            {
                string lFile = (Name.EndsWith(Extension) ? Name : Name + Extension);
                return String.Format(Song.URL, LookUpManager.Enterprise.ServerIsUsingSSL ? "s" : string.Empty, Authentication.Instance.ServerIPAddress, Uri.EscapeDataString(lFile), Song.cSongFolder); 
            }
            set { }
        }

        public byte[] FileData { get; set; }

        public string Filename { get; set; }

        /// <summary>
        /// Always reports US English. Assignments are discarded.
        /// </summary>
        public Languages Language { get { return Languages.English_UnitedStates; } set { } }

        public string Extension { get; set; }

        #endregion

        #region IComparable<PlaylistMember>

        /// <summary>
        /// Orders by PlayOrder alone. Members 2 and 5 give a negative result, and equal orders
        /// compare as 0.
        /// </summary>
        public int CompareTo(PlaylistMember aMember)
        {
            return PlayOrder.CompareTo(aMember.PlayOrder);
        }

        #endregion
      
        #region IFileCheck

        public bool ExistsOnDisk { get; set; }

        /// <summary>
        /// A new member counts as present. Otherwise the result is ExistsOnDisk, which LoadFields
        /// copies only for songs.
        /// </summary>
        public bool IsFileOnHardDrive
        {
            get { return IsNew || ExistsOnDisk; }
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Table name plus the resolved Name.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new[] { 
                TableName,
                Name
            };
        }

        /// <summary>
        /// Writes the backing fields directly, then resolves the name. Each song member costs one
        /// extra Song lookup by ID.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            mSongRefId = aQueryResult.GetField<Guid>(Properties.SongRefId);
            mPromptRefId = aQueryResult.GetField<Guid>(Properties.PromptRefId);
            mPlaylistRefId = aQueryResult.GetField<Guid>(Properties.PlaylistRefId);
            mPlayOrder = aQueryResult.GetField<int>(Properties.PlayOrder);

            if (IsSong)
            {
                var lSong = Entity<Song>.GetByID(mSongRefId);
                this.Extension = lSong.Extension;
                // Name goes through base.Name, while the song's extension and disk status fill the
                // audio-file fields.
                Name = lSong.Name;
                Filename = lSong.Name;
                ExistsOnDisk = lSong.ExistsOnDisk;
            }
            else
            { 
                // Any row with an empty song key lands here, whether or not a prompt key is set.
                // Only the prompt's name is copied.
                Name = EntityMembership<Prompt, PromptMember, PromptMemberCollection>.GetByID(mPromptRefId).Name;
            }
        }

        /// <summary>
        /// Adds no extra parameters beyond those the base class builds.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
        }

       
        #endregion
    }

    #endregion

    #region Collection

    [Serializable]
    public class PlaylistMemberCollection : EntityCollection<PlaylistMemberCollection, PlaylistMember>
    {
        #region Variables

        /// <summary>
        /// Set by Where and read by CreateCollectionCriteria. It stays Guid.Empty until Where runs.
        /// </summary>
        private Guid m_playlistRefId;

        #endregion

        #region Overridden Properties

        protected override string TableName
        {
            get { return PlaylistMember.cTableName; }
        }

        #endregion

        #region Constructors

        public PlaylistMemberCollection() { }

        private PlaylistMemberCollection(IDataReader aDataReader) : base(aDataReader) { }

        #endregion

        #region Factory Methods

        internal static PlaylistMemberCollection Get(IDataReader aDataReader)
        {
            return new PlaylistMemberCollection(aDataReader);
        }

        #endregion

        #region EntityCollectionCriteria

        /// <summary>
        /// Criteria carrying the playlist id together with every PlaylistMember property
        /// registration.
        /// </summary>
        [Serializable]
        private class PlaylistMemberCollectionCriteria : EntityCollectionCriteria
        {
            #region Properties

            public Guid PlaylistId { get; private set; }

            #endregion

            #region Constructors

            public PlaylistMemberCollectionCriteria(Guid aPlaylistId) : base(typeof(PlaylistMember), PlaylistMember.Properties.GetAll())
            {
                PlaylistId = aPlaylistId;
            }

            #endregion
        }

        #endregion

        #region Overridden Criteria Construction and Entity Construction

        /// <summary>
        /// Uses whichever playlist id the last Where call stored.
        /// </summary>
        protected override EntityCollectionCriteria CreateCollectionCriteria()
        {
            return new PlaylistMemberCollectionCriteria(m_playlistRefId);
        }

        /// <summary>
        /// Activator selects the public (IQueryResult, bool) constructor, so every loaded member is
        /// created with isChild true.
        /// </summary>
        protected override PlaylistMember CreateEntity(IQueryResult aQueryResult)
        {
            return (PlaylistMember)Activator.CreateInstance(typeof(PlaylistMember), aQueryResult, true);
        }

        #endregion

        /// <summary>
        /// Stores the playlist id first so criteria built later carry it, then filters on the
        /// FKPlayList mapping.
        /// </summary>
        public PlaylistMemberCollection Where(Playlist aPlaylist, bool aReturnNonMembers)
        {
            m_playlistRefId = aPlaylist.ID;
            return this.Where(PlaylistMember.Properties.PlaylistRefId, m_playlistRefId);
        }
    }

    #endregion
}
