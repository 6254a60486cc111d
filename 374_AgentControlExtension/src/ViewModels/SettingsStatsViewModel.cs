/*
 * Backs one checkbox row for a sidebar statistic. All rows share a single profile value, stored
 * under `mProfileKey` as a comma-separated list of stat keys. `Initialize` and `Reset` read that
 * list to decide whether this row's `Property` is checked. `Save` appends the key when checked, so
 * the caller must clear the stored list before calling `Save` on each row. Otherwise keys from
 * earlier saves remain and repeat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ignite.Extensibility.UI;
using AgentControlExtension.Views;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.Utilities;
using AgentControlExtension.Resources;

namespace AgentControlExtension.ViewModels
{
    internal class SettingsStatsViewModel : ViewModelBase
    {
        /// <summary>
        /// Profile key that every sibling row reads and writes, so all rows edit one shared list.
        /// </summary>
        private readonly string mProfileKey;

        public bool IsChecked
        {
            get { return mIsChecked; }
            set { SetPropertyValue(value, ref mIsChecked); }
        }
        private bool mIsChecked;

        public bool IsEnabled
        {
            get { return mIsEnabled; }
            set { SetPropertyValue(value, ref mIsEnabled); }
        }
        private bool mIsEnabled;

        /// <summary>
        /// Checked state used only when the stored list is blank on `Initialize`.
        /// </summary>
        private bool mDefaultValue;
               
        public string Property
        {
            get { return mProperty; }
            set { SetPropertyValue(value, ref mProperty); }
        }
        private string mProperty;

        public string Title
        {
            get { return mTitle; }
            set { SetPropertyValue(value, ref mTitle); }
        }
        private string mTitle;

        public SettingsStatsViewModel(string property, string title, string key, bool defaultValue)
            : base(false)
        {
            Title = title;
            Property = property;

            mProfileKey = key;
            IsEnabled = true;
            mDefaultValue = defaultValue;

        }

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        /// <summary>
        /// When rows are initialized in sequence, only the first one sees a blank value. For
        /// example, if nothing is stored, the first row takes `mDefaultValue` and writes the
        /// default list. Every later row then finds that list and is checked only if its key
        /// appears in it.
        /// </summary>
        public void Initialize()
        {
            string stats = "";
            Extension.Instance.ExtensionHost.LoadProfileData(mProfileKey, out stats);
            if (string.IsNullOrWhiteSpace(stats))
            {
                this.IsChecked = mDefaultValue;
                string defaultStats = "";
                // Joins the defaults with commas between items only; for example, "a", "b" becomes
                // "a,b".
                foreach (string stat in AgentShiftStats.DefaultStats)
                {
                    if (!string.IsNullOrWhiteSpace(defaultStats))
                        defaultStats += ",";

                    defaultStats += stat;
                }

                Extension.Instance.ExtensionHost.StoreProfileData(mProfileKey, defaultStats);

            }
            else
            {
                // A row not found in the list keeps its current `IsChecked` (false from
                // construction); only Reset clears it explicitly.
                List<string> statList = stats.Split(',').ToList();

                if (statList.Contains(this.Property))
                    this.IsChecked = true;
            }
        }

        /// <summary>
        /// Reloads the stored list and sets `IsChecked` both ways, discarding unsaved UI changes.
        /// </summary>
        public void Reset()
        {
            string stats = "";
            Extension.Instance.ExtensionHost.LoadProfileData(mProfileKey, out stats);
            List<string> statList = stats.Split(',').ToList();
            if (statList.Contains(this.Property))
                this.IsChecked = true;
            else
                this.IsChecked = false;
        }

        public void Save()
        {
            if (this.IsChecked)
            {
                string stats = "";
                Extension.Instance.ExtensionHost.LoadProfileData(mProfileKey, out stats);
                // The comma is added only when something is already stored, so the first saved row
                // produces "key" rather than ",key".
                if (!string.IsNullOrEmpty(stats))
                    stats += ",";

                stats += this.Property;

                Extension.Instance.ExtensionHost.StoreProfileData(mProfileKey, stats);
            }
        }
    }
}
