/*
 * Holds a recorded announcement row from tblConfig_RecordedAnnouncement: a Comment and the path of
 * its audio file. LoadFields and AdditionalParams move those two columns through the properties,
 * and deletion calls a stored procedure keyed on the entity ID. The IAudioFile members derive the
 * file name, extension and location from AnnouncementFile, while language and data are fixed or
 * absent. The nested Properties class registers column metadata, and the static constructor calls
 * its Initialize. The collection also converts loose objects into IAudioFile lists.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;

using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;


using IQueryResult = jaltaRen.Configuration.BusinessObjects.Reusable.IQueryResult;
using Languages = jaltaRen.Lookup.Languages;
using Util = jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.OCS
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

    [Serializable]
    public class RecordedAnnouncement : Entity<RecordedAnnouncement>, IAudioFile
    {
        /// <summary>
        /// Used by the static constructor, ConstraintValues, and the collection's TableName.
        /// </summary>
        public const string TableName = "tblConfig_RecordedAnnouncement";

        [PropertyMetadata("Comment")]
        public string Comment
        {
            get { return m_Comment; }
            set { SetPropertyValue(ref m_Comment, value, Properties.Comment); }
        }
        /// <summary>
        /// Starts as empty rather than null, so a new instance reports an empty Comment until a
        /// value is set or loaded.
        /// </summary>
        private string m_Comment = string.Empty;

        [PropertyMetadata("AnnouncementFile")]
        public string AnnouncementFile
        {
            get { return m_AnnouncementFile; }
            set
            {
                SetPropertyValue(ref m_AnnouncementFile, value, Properties.AnnouncementFile);
            }
        }
        /// <summary>
        /// Starts as empty, so Filename and Extension on a new instance are computed from an empty
        /// path.
        /// </summary>
        private string m_AnnouncementFile = string.Empty;

        #region Business Methods
        /// <summary>
        /// Used by EmptyRecordedAnnouncement and by Properties.Local.
        /// </summary>
        private RecordedAnnouncement() { }
        internal RecordedAnnouncement(Guid id) : base(id) { }
        public RecordedAnnouncement(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        /// <summary>
        /// Returns a new instance on every read, never a shared one.
        /// </summary>
        public static RecordedAnnouncement EmptyRecordedAnnouncement
        {
            get { return new RecordedAnnouncement(); }
        }

        /// <summary>
        /// Pairs the table name with Name. An empty Name still produces a two-element array.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Name };
        }

        /// <summary>
        /// Assigns through the public properties, unlike Endpoint, so SetPropertyValue runs for
        /// each loaded value.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            Comment = aQueryResult.GetField<string>(Properties.Comment);
            AnnouncementFile = aQueryResult.GetField<string>(Properties.AnnouncementFile);
        }
        protected override void AdditionalParams(System.Collections.Generic.IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.Comment, Comment);
            AddParamTo(aParams, Properties.AnnouncementFile, AnnouncementFile);
        }

        protected override void SetupDeleteCommand(System.Data.IDbCommand command, Entity<RecordedAnnouncement>.EntityCriteria criteria)
        {
            if (criteria.Entity == null) return;
            // Clears any parameters prepared earlier so they are not sent to the procedure.
            command.Parameters.Clear();
            command.CommandType = System.Data.CommandType.StoredProcedure;
            command.CommandText = "proc_Config_RecordedAnnouncement_Delete";

            mDbWrapper.AddParamWithValue(command, "@ID", criteria.Entity.ID);
        }

        /// <summary>
        /// Records the table name, then copies the column names into the generic base properties.
        /// </summary>
        static RecordedAnnouncement()
        {
            SetTableName(TableName);
            Properties.Initialize();
        }
        #endregion
        #region IAudioFile Members
        /// <summary>
        /// Always null. Written values are discarded.
        /// </summary>
        public byte[] FileData
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Drops the directory part of AnnouncementFile, so "C:\ann\welcome.wav" gives
        /// "welcome.wav". Written values are discarded.
        /// </summary>
        public string Filename
        {
            get { return Path.GetFileName(AnnouncementFile); }
            set { }
        }

        /// <summary>
        /// Always English_UnitedStates. Written values are discarded.
        /// </summary>
        public Languages Language
        {
            get { return Languages.English_UnitedStates; }
            set { }
        }

        /// <summary>
        /// Reading passes only the file name to the helper, while writing replaces the whole
        /// AnnouncementFile path. A value written here is therefore not necessarily what is read
        /// back.
        /// </summary>
        public string Location
        {
            get { return Util.Helper.GetFileLocationFromFileName(Filename); }
            set { AnnouncementFile = value; }
        }

        /// <summary>
        /// Includes the leading dot, so "welcome.wav" gives ".wav". A path without an extension
        /// gives an empty string. Written values are discarded.
        /// </summary>
        public string Extension
        {
            get { return Path.GetExtension(AnnouncementFile); }
            set { }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Registered property metadata that maps each property to its column name and default
        /// value.
        /// </summary>
        public static class Properties
        {

            #region Variables

            private static RecordedAnnouncement local;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;

            private static object sync = new object();
            private static object lLookupSync = new object();

            public static PropertyInfo<string> Comment = RegisterProperty<string>(typeof(RecordedAnnouncement), new PropertyInfo<string>("Comment", "Comment", string.Empty, RelationshipTypes.PrivateField)
            {
                FieldName = "Comment",
                FieldType = typeof(string)
            });

            public static PropertyInfo<string> AnnouncementFile = RegisterProperty<string>(typeof(RecordedAnnouncement), new PropertyInfo<string>("AnnouncementFile", "AnnouncementFile", string.Empty, RelationshipTypes.PrivateField)
            {
                FieldName = "AnnouncementFile",
                FieldType = typeof(string)
            });

            /// <summary>
            /// ID maps to the Pkey column. Initialize copies this name into the base properties.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(RecordedAnnouncement), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.PrivateField)
            {
                FieldName = "Pkey",
                FieldType = typeof(Guid)
            });

            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(RecordedAnnouncement), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.PrivateField)
            {
                FieldName = "Name",
                FieldType = typeof(string)
            });

            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(RecordedAnnouncement), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue, RelationshipTypes.PrivateField)
            {
                FieldName = "CreatedOn",
                FieldType = typeof(DateTime)
            });

            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(RecordedAnnouncement), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue, RelationshipTypes.PrivateField)
            {
                FieldName = "ModifiedOn",
                FieldType = typeof(DateTime)
            });

            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(RecordedAnnouncement), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField)
            {
                FieldName = "CreatedBy",
                FieldType = typeof(string)
            });

            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(RecordedAnnouncement), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField)
            {
                FieldName = "ModifiedBy",
                FieldType = typeof(string)
            });

            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(RecordedAnnouncement), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.PrivateField)
            {
                FieldName = "",
                FieldType = typeof(Guid)
            });


            #endregion

            #region Properties

            /// <summary>
            /// Creates the private instance on first access and returns the same one afterwards. It
            /// exists only so GetAll can reach a FieldManager.
            /// </summary>
            private static RecordedAnnouncement Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new RecordedAnnouncement();
                        }
                    }
                    return local;
                }
            }
            #endregion

            /// <summary>
            /// There is inter-dependency on Properties within this class
            /// switching from a static constructor to explicitly calling
            /// this method for initialization
            /// </summary>
            internal static void Initialize()
            {
                // Makes base-class code that uses Entity<RecordedAnnouncement>.Properties read the
                // Name and Pkey columns.
                Entity<RecordedAnnouncement>.Properties.Name.FieldName = Name.FieldName;
                Entity<RecordedAnnouncement>.Properties.ID.FieldName = ID.FieldName;
            }

            #region Helper Methods
            /// <summary>
            /// Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }
            /// <summary>
            /// Builds the name-keyed map once under lLookupSync and returns the same shared
            /// dictionary on every call.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
            #endregion
        }
        #endregion
    }

    [Serializable]
    public class RecordedAnnouncementCollection : EntityCollection<RecordedAnnouncementCollection, RecordedAnnouncement>
    {
        #region Business Methods
        public RecordedAnnouncementCollection() { }
        public RecordedAnnouncementCollection(IDataReader aDataReader) : base(aDataReader) { }
        internal static RecordedAnnouncementCollection Get(IDataReader aDataReader)
        {
            return new RecordedAnnouncementCollection(aDataReader);
        }
        #endregion
        /// <summary>
        /// Points the collection at the same table as the entity.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return RecordedAnnouncement.TableName;
            }
        }
        /// <summary>
        /// Some applications are working with different file types.
        /// This is a helper to convert to them.
        /// </summary>
        public static List<IAudioFile> GetIAudioListFromObjects(List<object> items)
        {
            // Items that are not IAudioFile become null entries rather than being dropped, so the
            // result keeps the input's count and order. A null list throws when ConvertAll is
            // called.
            return items.ConvertAll(new Converter<object, IAudioFile>((object obj) => { return (obj is IAudioFile ? (IAudioFile)obj : null); }));
        }

    }
}
