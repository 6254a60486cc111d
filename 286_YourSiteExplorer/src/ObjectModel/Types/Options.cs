using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using jaltaRen.Framework.Common.Logging;
using YourSiteExplorer.ObjectModel.Profile;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.ObjectModel.Types {
    [Serializable]
    [XmlRoot("options")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Options {
        #region Private Static field
        /// <summary>
        /// The static initializer reads mDefaultOptionsFileName, a const, so field order does not
        /// matter here; the profile lives in the user's roaming application-data folder.
        /// </summary>
        private static string mOptionsFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), mDefaultOptionsFileName);
        #endregion
        #region Private Constant Fields
        private const string mDefaultOptionsFileName = "YSEAppProfile.xml";
        #endregion

        #region Private Fields
        private string mVersion;
        private string mProductVersion = new Version(0, 0, 0, 0).ToString();
        private readonly string mCurrentVersion;
        private readonly string mCurrentProductVersion;
        private DisplayLayout mDisplayLayout = Types.DisplayLayout.Horizontal;
        private int mPageSize;
        private ActiveEntities mActiveEntities;
        private Guid mActiveSection;
        private int mSplitterPosition;
        private bool mShowRibbon;
        private bool mShowFilterBar;
        private bool mShowPagingBar;
        private bool mWorkflowToolboxDocked = true;
        private WindowState mWindowPosition;
        private Categories mCategoryCollection;
        private bool mEnterprisePanel;
        private bool mDevicePanel;
        #endregion
        #region Public Methods
        /// <summary>
        /// Reads the running executable's file and product versions so Save() can stamp them into
        /// the profile. Any failure is swallowed and leaves both values null.
        /// </summary>
        public Options() {
            try {
                Assembly mainAssembly = Assembly.GetEntryAssembly();
                if (mainAssembly != null) {
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(mainAssembly.Location);
                    mCurrentVersion = info.FileVersion;
                    mCurrentProductVersion = info.ProductVersion;
                }
            } catch {
            }
        }

        public bool EntreprisePanel {
            get { return mEnterprisePanel; }
            set { mEnterprisePanel = value; }
        }

        public bool DevicePanel {
            get { return mDevicePanel; }
            set { mDevicePanel = value; }
        }

        public Categories Categories {
            get { return mCategoryCollection; }
            set { mCategoryCollection = value; }
        }

        public WindowState WindowPosition {
            get { return mWindowPosition; }
            set { mWindowPosition = value; }
        }

        /// <summary>
        /// Gets or Sets the flag whether filter bar is to show or not.
        /// </summary>
        public bool FilterBar {
            get { return mShowFilterBar; }
            set {
                mShowFilterBar = value;
                OnPropertyChanged(new PropertyChangedEventArgs("FilterBar"));
            }
        }

        /// <summary>
        /// Gets or Sets the flag whether paging bar is to show or not.
        /// </summary>
        public bool PagingBar {
            get { return mShowPagingBar; }
            set {
                mShowPagingBar = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PagingBar"));
            }
        }

        /// <summary>
        /// Gets or Sets the flag whether ribbon is show or not.
        /// </summary>
        public bool RibbonState {
            get { return mShowRibbon; }
            set { mShowRibbon = value; }
        }

        /// <summary>
        /// Gets or Sets the SplitterPosition.
        /// </summary>
        public int SplitterPosition {
            get { return mSplitterPosition; }
            set { mSplitterPosition = value; }
        }


        /// <summary>
        /// Gets or Sets the active ID of section.
        /// </summary>
        public Guid ActiveSectionID {
            get { return mActiveSection; }
            set { mActiveSection = value; }
        }



        /// <summary>
        /// Gets or Sets active entities of the current connection of the yse instance
        /// </summary>
        public ActiveEntities ActiveEntities {
            get { return mActiveEntities; }
            set { mActiveEntities = value; }
        }

        /// <summary>
        /// Gets or Sets the number of items to view in a page.
        /// </summary>
        public int PageSize {
            get { return mPageSize; }
            set {
                // Assigns only when the value changes, though no change event is raised for page
                // size.
                if (mPageSize != value) {
                    mPageSize = value;
                }
            }
        }

        /// <summary>
        /// The display layout.
        /// </summary>
        public Types.DisplayLayout DisplayLayout {
            get { return mDisplayLayout; }
            set {
                if (!mDisplayLayout.Equals(value)) {
                    mDisplayLayout = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("DisplayLayout"));
                }
            }
        }
        /// <summary>
        /// Option filename
        /// </summary>
        public static string OptionsFile {
            get { return mOptionsFileName; }
        }

        /// <summary>
        /// Default option filename
        /// </summary>
        public static string DefaultOptionsFile {
            get {
                // The shipped default profile sits next to this assembly, not in the user's
                // folder.
                return Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, Options.mDefaultOptionsFileName);
            }
        }

        /// <summary>
        /// Redirects every later Load and parameterless Save to another file. Because the path is
        /// static, this affects all instances.
        /// </summary>
        internal static void SetOptionsFile(string customOptionsFile) {
            mOptionsFileName = customOptionsFile;
        }

        /// <summary>
        /// A string equivilent of a version type
        /// </summary>
        public string Version {
            get { return mVersion; }
            set { mVersion = value; }
        }

        /// <summary>
        /// A string equivilent of a version type
        /// </summary>
        public string ProductVersion {
            get { return mProductVersion; }
            set { mProductVersion = value; }
        }

        /// <summary>
        /// Gets the version of the profile.
        /// </summary>
        [XmlIgnore]
        public Version ProfileVersion {
            // Throws when Version is null or not in dotted numeric form, for example when the
            // constructor could not read the file version.
            get { return new Version(mVersion); }
        }

        /// <summary>
        /// Gets the product version of the profile.
        /// </summary>
        [XmlIgnore]
        public Version ProfileProductVersion {
            get { return new Version(mProductVersion); }
        }

        public bool WorkflowToolboxDocked {
            get { return mWorkflowToolboxDocked; }
            set { mWorkflowToolboxDocked = value; }
        }
        #endregion
        #region Public Events region
        /// <summary>
        /// PropertyChange event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Private methods region

        /// <summary>
        /// Firing the event, notifying the changes of any property of the class
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) {
            if (PropertyChanged != null) {
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Returns null when no category has the id. Categories must not be null, or the query
        /// throws.
        /// </summary>
        public CategoryView GetCategoryView(Guid id) {
            return (from page in Categories
                    where page.ID == id
                    select page).FirstOrDefault();
        }

        /// <summary>
        /// The layout is matched against the global App.Options, not this instance, so calls on any
        /// other Options object still follow the application's current layout.
        /// </summary>
        public PageView GetPageView(CategoryView catView) {
            // Falls back to the default layout when the selected layout has no page
            PageView pageView = (from page in catView.PageViews
                                 where page.DisplayLayout == App.Options.DisplayLayout
                                 select page).FirstOrDefault();
            if (pageView == null) {
                // use the default page
                pageView = (from page in catView.PageViews
                            where page.DisplayLayout == Types.DisplayLayout.All
                            select page).FirstOrDefault();
            }
            return pageView;
        }

        public GridView GetPropertyPageMembershipGrid(CategoryView catView, Guid gridID) {
            // Falls back to the default layout when the selected layout has no property grid
            PageView pageView = (from page in catView.PageViews
                                 where page.DisplayLayout == App.Options.DisplayLayout
                                 select page).FirstOrDefault();
            // An empty grid list also counts as missing, so a layout page without property grids
            // falls back to the All page.
            if (pageView == null || pageView.PropertyPageView == null || pageView.PropertyPageView.Grids.Count == 0) {
                // use the default page
                pageView = (from page in catView.PageViews
                            where page.DisplayLayout == Types.DisplayLayout.All
                            select page).FirstOrDefault();
            }
            // the above checks might still leave no property page view.
            if (pageView == null || pageView.PropertyPageView == null) {
                Logger.Log(Level.Debug, "GetPropertyPageMembershipGrid return null");
                return null;
            }
            // Returns null when no grid in the chosen page has gridID.
            var result = (from view in pageView.PropertyPageView.Grids
                          where view.ID == gridID
                          select view);
            return result.FirstOrDefault();
        }

        public Grids GetPropertyPageGrids(CategoryView catView) {
            // Falls back to the default layout when the selected layout has no property grid
            PageView pageView = (from page in catView.PageViews
                                 where page.DisplayLayout == App.Options.DisplayLayout
                                 select page).FirstOrDefault();
            if (pageView == null || pageView.PropertyPageView == null || pageView.PropertyPageView.Grids.Count == 0) {
                // use the default page
                pageView = (from page in catView.PageViews
                            where page.DisplayLayout == Types.DisplayLayout.All
                            select page).FirstOrDefault();
            }
            // the above checks might still leave no property page view.
            if (pageView == null || pageView.PropertyPageView == null) {
                Logger.Log(Level.Debug, "GetPropertyPageGrids return null");
                return null;
            }
            return pageView.PropertyPageView.Grids;
        }

        /// <summary>
        /// Does nothing when no stored category shares the ID. On a match, the stored entry is
        /// replaced by the passed object itself.
        /// </summary>
        public void SaveCategoryView(CategoryView category) {
            for (int i = 0; i < Categories.Count; ++i) {
                if (Categories[i].ID == category.ID) {
                    // Check to see if the category has a Layout the user sleected
                    var pageView = category.PageViews.Find(pg => pg.DisplayLayout == App.Options.DisplayLayout);
                    // Needs at least one page view, or indexing [0] throws. The first entry is
                    // assumed to be the All layout and is cloned under the current layout.
                    if (pageView == null) {
                        PageView pageLayoutHorizontal = new PageView();
                        // Use the All layout as the default.
                        pageLayoutHorizontal = category.PageViews[0].Copy();
                        pageLayoutHorizontal.DisplayLayout = App.Options.DisplayLayout;
                        category.PageViews.Add(pageLayoutHorizontal);
                    }
                    Categories[i] = category;
                    break;
                }
            }
        }

        /// <summary>
        /// Loads options.
        /// </summary>
        /// <returns>Options class.</returns>
        public static Options Load() {
            // Either a profile is returned, or the wrapped exception is thrown after logging.
            Options result = null;

            try {
                XmlSerializer serializer = new XmlSerializer(typeof(Options));

                if (File.Exists(OptionsFile)) {
                    Logger.Log(Level.Info, "Loading user profile " + OptionsFile);

                    FileStream fsOptions = null;
                    try {
                        fsOptions = File.OpenRead(OptionsFile);
                        result = (Options)serializer.Deserialize(fsOptions);
                    } finally {
                        if (fsOptions != null) {
                            fsOptions.Close();
                        }
                    }

                    FileStream fsDefaultOptions = null;
                    fsDefaultOptions = File.OpenRead(DefaultOptionsFile);
                    Options defaultProfile = (Options)serializer.Deserialize(fsDefaultOptions);
                    fsDefaultOptions.Close();

                    // A user profile older than the shipped one is thrown away. It is replaced by
                    // the default profile and saved with the default's own version numbers.
                    if (result.ProfileProductVersion < defaultProfile.ProfileProductVersion) {
                        // The stream is closed as soon as the default profile has been read.
                        using (FileStream fsDefault = File.OpenRead(DefaultOptionsFile)) {
                            result = (Options)serializer.Deserialize(fsDefault);
                        }
                        result.Save(OptionsFile, defaultProfile.Version, defaultProfile.ProductVersion);
                    } else {
                        // The profile is equal or newer. It is merged with the default, written
                        // back, reloaded, and saved again with the running program's versions.
                        Logger.Log(Level.Info, "Default profile is newer. Merging");

                        XPathDocument newOptions = null;
                        XmlDocument mergeDoc = null;
                        using (FileStream fsDefaultOptions1 = File.OpenRead(DefaultOptionsFile)) {
                            newOptions = new XPathDocument(fsDefaultOptions1);

                            XPathDocument oldOptions = null;
                            using (FileStream fsOptions1 = File.OpenRead(OptionsFile)) {
                                oldOptions = new XPathDocument(fsOptions1);
                                // The default is passed first and the user's file second; the
                                // meaning of the true flag comes from XmlMerge.
                                mergeDoc = XmlMerge.Merge(newOptions, oldOptions, true);
                            }
                        }

                        // With no merge result, the user file is left as it was and is simply read
                        // back below.
                        if (mergeDoc != null) {
                            mergeDoc.Save(OptionsFile);
                        }

                        FileStream fsMergedOptions = File.OpenRead(OptionsFile);
                        result = (Options)serializer.Deserialize(fsMergedOptions);
                        fsMergedOptions.Close();

                        // Re-saving stamps mCurrentVersion and mCurrentProductVersion. If the
                        // constructor could not read them, both are written as null.
                        result.Save();
                    }
                } else {
                    Logger.Log(Level.Info, "Loading default profile " + DefaultOptionsFile);

                    // With no user profile, the default is only loaded and not copied to
                    // OptionsFile until something calls Save.
                    using (FileStream fsDefault = File.OpenRead(DefaultOptionsFile)) {
                        result = (Options)serializer.Deserialize(fsDefault);
                    }
                }
            }
            catch (Exception ex) {
                Logger.Log(Level.Error, "Could not load profile {0}. {1}", OptionsFile, ex);
                // The original error is kept as the inner exception, so callers can see why
                // deserialization or file access failed.
                throw new Exception("Could not load profile " + OptionsFile, ex);
            }

            return result;
        }

        /// <summary>
        /// Saves profile to the OptionsFile location.
        /// </summary>
        public void Save() {
            Save(OptionsFile);
        }

        /// <summary>
        /// Saves this profile.
        /// </summary>
        /// <param name="fileName">Filename.</param>
        public void Save(string fileName) {
            Save(fileName, mCurrentVersion, mCurrentProductVersion);
        }

        /// <summary>
        /// Saves this profile.
        /// </summary>
        /// <param name="fileName">Filename.</param>
        /// <param name="version">Version number.</param>
        public void Save(string fileName, string version, string aCurrentProductVersion) {
            Logger.Log(Level.Info, "Saving profile " + fileName);

            // The version fields are set before serializing so the written file carries them; they
            // stay changed even when the write fails.
            mVersion = version;
            mProductVersion = aCurrentProductVersion;

            XmlSerializer serializer = new XmlSerializer(typeof(Options));

            // File.Create truncates any existing profile first. If Serialize throws, the stream is
            // not closed and the file may be left partial.
            FileStream fs = File.Create(fileName);
            serializer.Serialize(fs, this);

            if (fs != null) {
                fs.Close();
            }
        }

        #endregion
    }
}
