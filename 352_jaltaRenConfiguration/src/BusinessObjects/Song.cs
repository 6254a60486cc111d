using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Data.Common;
using Csla;
using Csla.Core;
using Csla.Validation;
using System.ComponentModel;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.IO;
using jaltaRen.BAL.Settings;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Summary description for Song
    /// </summary>
    [Serializable]
    public class Song : Entity<Song>, IAudioFile, IFileCheck
    {
        #region Constants

        /// <summary>
        /// The song folder
        /// </summary>
        public static string cSongFolder = "Songs";
        /// <summary>
        /// The URL
        /// </summary>
        public static string URL = "http{0}://{1}/ZENVAFENWeb/media.ashx?names={2}&folderName={3}";

        /// <summary>
        /// Must stay equal to the table name hard-coded in SongCollection.TableName.
        /// </summary>
        internal const string cTableName = "tblConfig_Song";

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes the <see cref="Song"/> class.
        /// </summary>
        static Song()
        {
            Song.SetTableName(cTableName);
            // Runs after SetTableName so the base Name and ID properties map to the "Name" and
            // "Pkey" columns of this table.
            Song.Properties.Initialize();
        }
		/// <summary>
		/// Initializes a new instance of the <see cref="Song"/> class.
		/// </summary>
		private Song()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="Song"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        internal Song(System.Guid id) : base(id) { }

        /// <summary>
		/// Initializes a new instance of the <see cref="Song"/> class.
		/// </summary>
		/// <param name="result">The dataset.</param>
        public Song(IQueryResult result, Boolean isChild) : base(result, isChild) { }
        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance has file.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has file; otherwise, <c>false</c>.
        /// </value>
        public bool IsFileOnHardDrive
        {
            // A new song is treated as present so the missing-file warning only applies to records
            // already saved.
            get { return IsNew || ExistsOnDisk; } 
        }

        /// <summary>
        /// Gets if song file exist on disk.
        /// </summary>
        [PropertyMetadata("ExistsOnDisk")]
        [DefaultValue(true)]
        public bool ExistsOnDisk { get; set; }

        /// <summary>
        /// Gets/Sets the song's site reference id.
        /// </summary>
        [PropertyMetadata("FKSite")]
        public override System.Guid SiteRefId { get { return base.SiteRefId; } set { base.SiteRefId = value; } }

        /// <summary>
        /// Gets or sets the length of the song.
        /// </summary>
        /// <value>The length of the song.</value>
        [PropertyMetadata("Length")]
        public String Length { get; set; }

        /// <summary>
        /// Sets the id.
        /// </summary>
        /// <param name="id">The id.</param>
        public void SetId(Guid id)
        {
            base.SetId(id);
        }

        #endregion

        #region Entity<Song> Overrides
        /// <summary>
        /// Gets the constraint values.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            // The uniqueness constraint is table plus name with extension, so "intro.wav" and
            // "intro.mp3" count as different songs.
            return new string[] { TableName, Name + this.Extension };
        }

        /// <summary>
        /// Deletes the command pre op.
        /// </summary>
        /// <param name="aCriteria">A criteria.</param>
        /// <param name="aCommand">A command.</param>
        protected override void DeleteCommandPreOp(Entity<Song>.EntityCriteria aCriteria, IDbCommand aCommand)
        {
            base.DeleteCommandPreOp(aCriteria, aCommand);

            // Playlist members referencing the song are removed before the song row is deleted.
            PlaylistMemberCollection collection = PlaylistMemberCollection.GetAll();
            int count = 0;
            foreach (PlaylistMember pm in collection.OfType<PlaylistMember>())
            {
                if (pm.SongRefId == aCriteria.ID)
                {
                    count++;
                    collection.Delete(pm);
                }
            }

            if (count > 0)
            {
                collection.Save();

                //This is the dirty trick that will tell DataStore 
                //to mark the playlist as dirty when the Song record is deleted which
                //will allow the playlist to be updated next time it is synchronized.
                Playlist playlist = PlaylistCollection.GetAll()[0];
                string orgName = playlist.Name;

                // Renaming and restoring only changes the dirty state, so the save goes through
                // with the name unchanged; GetAll()[0] assumes at least one playlist exists.
                playlist.Name = "TEST NAME @#$@#$%";
                playlist.Name = orgName;
                playlist.Save();
            }
        }

        /// <summary>
        /// Loads the fields.
        /// </summary>
        /// <param name="aQueryResult">The aQueryResult.</param>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
        	// The database stores "name.ext" in one column; it is split here and rejoined in
        	// InsertUpdateQueryPreOp. Extension must be taken before Name is stripped.
        	this.Extension = Path.GetExtension(this.Name);

        	this.Name = Path.GetFileNameWithoutExtension(this.Name);
            this.ExistsOnDisk = aQueryResult.GetField<bool>(Song.Properties.ExistsOnDisk);
            this.Length = aQueryResult.GetField<String>(Song.Properties.Length);

            this.SiteRefId = aQueryResult.GetField<Guid>(Song.Properties.SiteRefId);

            // Determine if the file still exists on the hard drive.
            String fullFileName = this.Name + this.Extension;
            bool YNVal = File.Exists(GetFullPath(fullFileName, this.SiteRefId));

            // The stored flag is replaced by what File.Exists reports now, so ExistsOnDisk
            // reflects the disk at load time rather than the database.
            if ((this.ExistsOnDisk == true && YNVal == false) || (this.ExistsOnDisk == false && YNVal == true))
            {
                this.ExistsOnDisk = YNVal;    // Update the record.
            }

            //just to make sure we are utilizing the Filename property
            this.Filename = fullFileName;
        }

        /// <summary>
        /// Additionals the params.
        /// </summary>
        /// <param name="aParams">A params.</param>
        protected override void AdditionalParams(IDictionary<String, Object> aParams)
        {
            AddParamTo(aParams, Song.Properties.ExistsOnDisk, this.ExistsOnDisk);
            AddParamTo(aParams, Song.Properties.Length, this.Length);
            AddParamTo(aParams, Song.Properties.SiteRefId, this.SiteRefId);
        }

        /// <summary>
        /// Inserts the update query pre op.
        /// </summary>
        /// <param name="aCommand">A command.</param>
        /// <param name="aConnection">The local connection.</param>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            // Writes the joined "name.ext" into the Name parameter, overriding the bare Name the
            // base would send.
            this.mDbWrapper.SetParamValue<String>(aCommand, Song.Properties.Name, string.Format("{0}{1}", this.Name, this.Extension));
            base.InsertUpdateQueryPreOp(aCommand, aConnection);
        }

        /// <summary>
        /// Post Query logic, Call base and implement any form specific logic
        /// </summary>
        /// <param name="aConnection">Database connection in which to execute specific SQL commands</param>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            base.InsertUpdateQueryPostOp(aConnection);

            // The file is written after the row is inserted or updated, so a failed write leaves
            // the record saved without its file.
            SaveFile();
        }

        /// <summary>
		/// Gets the delete criteria.
		/// </summary>
		/// <returns></returns>
		public override EntityCriteria GetDeleteCriteria()
		{
			EntityCriteria lCriteria = base.GetDeleteCriteria();
			// Batch delete is turned off so each song goes through DeleteCommandPreOp and its
			// playlist members are cleaned up.
			lCriteria.SupportsBatchDelete = false;
			return lCriteria;
		}

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            RuleArgs lArgs = new RuleArgs(Song.Properties.ExistsOnDisk, RuleSeverity.Warning)
            {
                Description = Resources.NoFilesOnHardDrive
            };
            ValidationRules.AddRule(new RuleHandler(IsFileExist), lArgs, 1);

            ValidationRules.AddRule(new RuleHandler(ValidateLength), new RuleArgs(Song.Properties.Length, RuleSeverity.Warning) { Description = Resources.InvalidFileLength }, 2);

            // Missing file and empty length are only warnings; an unsupported type is an error and
            // blocks saving.
            ValidationRules.AddRule(new RuleHandler(IsFileTypeSupported), new RuleArgs(Song.Properties.Name, RuleSeverity.Error) { Description = Resources.UnsupportedFileType }, 3);
        }

        /// <summary>
		/// Copies this object.
		/// </summary>
		/// <returns></returns>
		public override IEntity Copy()
		{
			Song lCopy = (Song)base.Copy();
			// FileData and Filename are not part of the base copy, so they are carried over by
			// hand; the byte array is shared, not cloned.
			lCopy.FileData = this.FileData;
			lCopy.Filename = this.Filename;
			return lCopy;
		}

        /// <summary>
        /// Marks the new.
        /// </summary>
        public void MarkNew()
        {
            base.MarkNew();
        }
        #endregion

        #region RuleHandlers

        /// <summary>
        /// Determines if a file is on the hard drive by looking up the file path.
        /// </summary>
        /// <param name="target">The file object. Should <b>always</b> be a Song object</param>
        /// <param name="e">A set of arguments that define the business rule.</param>
        public static bool IsFileExist(object target, RuleArgs e)
        {
            bool retval = true;
        	if (!((Song)target).IsFileOnHardDrive)
        	{
        		retval = false;
				// The description holds a format placeholder filled with the song resource text.
				e.Description = string.Format(e.Description, Resources.Song);
        	}

            return retval;
        }

        /// <summary>
        /// Determines if a file length is valid.
        /// </summary>
        /// <param name="target">The file object. Should <b>always</b> be a Song object</param>
        /// <param name="e">A set of arguments that define the business rule.</param>
        public static bool ValidateLength(object target, RuleArgs e)
        {
            bool retval = true;
            // Only an empty string fails; a null Length passes this rule.
            if (((Song)target).Length == string.Empty)
            {
                retval = false;
				e.Description = string.Format(e.Description, Resources.Song);
            }
            return retval;
        }

        /// <summary>
        /// Determines if a certain media file has a file extension that can be played by the system's file players.
        /// </summary>
        /// <param name="target">The file object. Can be either Tone, Song, or WaveFile object</param>
        /// <param name="e">A set of arguments that define the business rule.</param>
        /// <returns>True if the media will be able to be played</returns>
        public static bool IsFileTypeSupported(object target, RuleArgs e)
        {
            // WAV is required only under the SIP licence; without it every extension passes.
            if (LicenseTracker.Get().GetLicenseInformation().IsLicensedForSIPCC)
            {
                bool retval = true;
                if (((Song)target).Extension == null
                    || ((Song)target).Extension.ToLower() != ".wav")
                {
                    retval = false;
                    e.Description = string.Format(e.Description, Resources.Song);
                }
                return retval;
            }

            return true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the full path.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public static String GetFullPath(string name, Guid siteID)
        {
            // With site-based security each site gets its own subfolder, e.g.
            // MediaDir\Songs\<siteID>\name.
            if (LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                string siteFolder = Path.Combine(Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir, Song.cSongFolder), siteID.ToString());
                // A null name becomes empty, which yields the folder itself, and EnsureInFolder
                // accepts that.
                return EnsureInFolder(siteFolder, Path.Combine(siteFolder, name ?? string.Empty));
            }

            string songFolder = Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir, Song.cSongFolder);
            return EnsureInFolder(songFolder, Path.Combine(songFolder, name ?? string.Empty));
        }

        /// <summary>
        /// Ensures that the path resolves to a location inside the folder.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="path">The path.</param>
        /// <returns>The path.</returns>
        private static String EnsureInFolder(string folder, string path)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // Both paths are fully resolved before comparison, so a name such as "..\x.wav" that
            // escapes the folder throws; the separator suffix stops "Songs2" from matching
            // "Songs".
            if (!string.Equals(full, root, StringComparison.OrdinalIgnoreCase)
                && !full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The file name must refer to a file inside the song folder.", "name");
            }

            return path;
        }

        /// <summary>
        /// Saves the file.
        /// </summary>
        private void SaveFile()
        {
            // This path uses Name without extension and serves only to find and create the folder;
            // the file itself is written with the extension below.
            FileInfo file = new System.IO.FileInfo(GetFullPath(this.Name, this.SiteRefId));

            if (!Directory.Exists(file.DirectoryName))
            {
                Directory.CreateDirectory(file.DirectoryName);
            }

            if (this.FileData != null)
            {
            	byte[] lRetval;

            	try
            	{
					// Data may come compressed or raw; if decompression throws, the bytes are
					// written as they are.
					lRetval = Compressor.Decompress(FileData);
            	}
            	catch (Exception)
            	{
            		lRetval = FileData;
            	}
                Utils.CreateFile(lRetval, GetFullPath(this.Name + this.Extension, this.SiteRefId));
            }
        }
        #endregion

        #region Implicit Interface Implementations
        #region IAudioFile Members

        /// <summary>
		/// Gets or sets the location.
		/// </summary>
		/// <value>The location.</value>
		public String Location
        {
            get
            {
	           	// Avoids doubling the extension when Name already ends with it. The link does not
	           	// carry the site folder.
	           	string lName = this.Name.EndsWith(this.Extension) ? this.Name : this.Name + this.Extension;
	        	return string.Format(URL,
								LookUpManager.Enterprise.ServerIsUsingSSL ? "s" : string.Empty,
		    					Authentication.Instance.ServerIPAddress, Uri.EscapeDataString(lName), cSongFolder);
	        }
        	// Location is always derived, so assignments are ignored.
        	set { }
        }

        #endregion

		#region IFileObject Members

        /// <summary>
		/// Gets or sets the file stream.
		/// </summary>
		/// <value>The file stream.</value>
        public byte[] FileData { get; set; }

	    /// <summary>
		/// Gets or sets the file name.
		/// </summary>
		/// <value>The file name.</value>
		public String Filename { get; set; }

        /// <summary>
		/// Gets or sets the language.
		/// </summary>
		/// <value>The language.</value>
		public Languages Language { get { return Languages.English_UnitedStates; } set { } }

        /// <summary>
		/// Gets or sets the file extension.
		/// </summary>
		/// <value>The length of the file.</value>
		public String Extension { get; set; }

        #endregion

        #endregion

        #region Properties Nested Class

        public static new class Properties
        {
            #region Attributes

            private static Song local;
            private static IDictionary<String, IPropertyInfo> mPropInfoLookup;
            private static Object sync = new object();
            private static Object lLookupSync = new object();

            #endregion

            #region Initializations

            private static Song Local
            {
                get
                {
                    // The null check sits outside the lock, so two threads may each create an
                    // instance; only one is kept and both serve the same purpose.
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Song();
                        }
                    }
                    return local;
                }
            }

            internal static void Initialize()
            {
                // Copies column names onto the base class properties; called from the static
                // constructor.
                Entity<Song>.Properties.Name.FieldName = Name.FieldName;
                Entity<Song>.Properties.ID.FieldName = ID.FieldName;
            }

            #endregion

            #region Properties
            /// <summary>
            /// The Exists On Disk Property
            /// </summary>
            public static readonly PropertyInfo<Boolean> ExistsOnDisk = RegisterProperty<bool>(typeof(Song), new PropertyInfo<Boolean>("ExistsOnDisk", "ExistsOnDisk", false, RelationshipTypes.Child) { FieldName = "ExistsOnDisk", FieldType = typeof(Boolean) });

            /// <summary>
            /// The site ref id
            /// </summary>
            public static readonly PropertyInfo<System.Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(Song), new PropertyInfo<System.Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, default(System.Guid), RelationshipTypes.Child) { FieldName = "FKSite", FieldType = typeof(System.Guid) });

            /// <summary>
            /// The length property
            /// </summary>
            public static readonly PropertyInfo<string> Length = RegisterProperty<string>(typeof(Song), new PropertyInfo<string>("Length", "Length", string.Empty, RelationshipTypes.Child) { FieldName = "Length", FieldType = typeof(String) });

            /// <summary>
            /// Public readonly instantiation of the ID property.
            /// </summary>
            public static readonly PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(typeof(Song), new PropertyInfo<System.Guid>("ID", "ID", default(System.Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(System.Guid) });

            /// <summary>
            /// Public readonly instantiation of the Name property.
            /// </summary>
            public static readonly PropertyInfo<String> Name = RegisterProperty<String>(typeof(Song), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(String) });

            /// <summary>
            /// Public readonly instantiation of the Created property.
            /// </summary>
            public static readonly PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(Song), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

            /// <summary>
            /// Public readonly instantiation of the LastModified property.
            /// </summary>
            public static readonly PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(Song), new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            /// <summary>
            /// Public readonly instantiation of the CreatedBy property.
            /// </summary>
            public static readonly PropertyInfo<String> CreatedBy = RegisterProperty<String>(typeof(Song), new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(String) });

            /// <summary>
            /// Public readonly instantiation of the LastModifiedBy property.
            /// </summary>
            public static readonly PropertyInfo<String> LastModifiedBy = RegisterProperty<String>(typeof(Song), new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(String) });
            #endregion

            #region Methods

            /// <summary>
            /// Public static function to return a field base on its name.
            /// </summary>
            /// <returns>IPropertyInfo object by name.</returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // An unknown name throws KeyNotFoundException.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Gets all.
            /// </summary>
            /// <returns>IPropertyInfo collection</returns>
            public static IDictionary<String, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    // Built once under the lock from the properties registered on a Song instance
                    // and reused afterwards.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<String, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(
                             delegate(IPropertyInfo aInfo)
                             {
                                 mPropInfoLookup[aInfo.Name] = aInfo;
                             });
                    }
                }

                return mPropInfoLookup;
            }
            #endregion
        }

        #endregion
    }
}
