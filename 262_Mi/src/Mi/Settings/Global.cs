using System;
using System.IO;
using System.Xml.Linq;

namespace Mi.Settings
{
    /// <summary>
    /// The manager's and the grid's own settings (page size, query limit, archive/draft filters,
    /// hidden columns, refresh rate), kept in one XML file in the user's application data. Every
    /// instance reads the same values, so a rate picked in the grid is seen by the main window's
    /// refresh loop.
    /// </summary>
    public class Global
    {
        private static readonly object mLock = new object();
        private static XElement mValues;

        public static string FilePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Mi", "ElasticsearchManager", "Global.xml");

        public Global()
        {
            lock (mLock)
            {
                if (mValues != null) return;
                try
                {
                    mValues = File.Exists(FilePath) ? XElement.Load(FilePath) : new XElement("Global");
                }
                catch (Exception)
                {
                    mValues = new XElement("Global");
                }
            }
        }

        /// <summary>Seconds between background refreshes; 0 is manual.</summary>
        public int RefreshRate { get => GetInt(nameof(RefreshRate), 0); set => Set(nameof(RefreshRate), value); }
        public int PageSize { get => GetInt(nameof(PageSize), 100); set => Set(nameof(PageSize), value); }
        public int MaximumRecordsQueried { get => GetInt(nameof(MaximumRecordsQueried), 10000); set => Set(nameof(MaximumRecordsQueried), value); }
        public bool GetArchivedRecords { get => GetBool(nameof(GetArchivedRecords)); set => Set(nameof(GetArchivedRecords), value); }
        public bool GetDrafts { get => GetBool(nameof(GetDrafts)); set => Set(nameof(GetDrafts), value); }
        public bool GetDraftsOnly { get => GetBool(nameof(GetDraftsOnly)); set => Set(nameof(GetDraftsOnly), value); }

        /// <summary>Column names to hide, delimited by ','.</summary>
        public string HiddenColumns { get => Get(nameof(HiddenColumns)) ?? string.Empty; set => Set(nameof(HiddenColumns), value); }

        public void Update(int refreshRate)
        {
            RefreshRate = refreshRate;
            Save();
        }

        public void UpdateAllSettings(int pageSize, int maximumRecordsQueried, bool getArchivedRecords, bool getDrafts, bool getDraftsOnly)
        {
            PageSize = pageSize;
            MaximumRecordsQueried = maximumRecordsQueried;
            GetArchivedRecords = getArchivedRecords;
            GetDrafts = getDrafts;
            GetDraftsOnly = getDraftsOnly;
            Save();
        }

        public void Save()
        {
            lock (mLock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                mValues.Save(FilePath);
            }
        }

        private string Get(string name)
        {
            lock (mLock) return mValues.Element(name)?.Value;
        }

        private int GetInt(string name, int defaultValue) => int.TryParse(Get(name), out var value) ? value : defaultValue;

        private bool GetBool(string name) => bool.TryParse(Get(name), out var value) && value;

        private void Set(string name, object value)
        {
            lock (mLock) mValues.SetElementValue(name, value);
        }
    }
}
