namespace DraleLio.Installer.Core.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Xml.Serialization;
    using jaltaRen.ZENVAFEN;
    using DraleLio.Installer.Core.Properties;
    using DraleLio.Installer.Core.Utilities;

    /// <summary>
    /// The selector item detail.
    /// </summary>
    public class SelectorItemDetail : INotifyPropertyChanged
    {
        /// <summary>
        /// The m selector name.
        /// </summary>
        private string mSelectorName;

        /// <summary>
        /// The m selected.
        /// </summary>
        private bool mSelected;

        /// <summary>
        /// The m enabled.
        /// </summary>
        private string mEnabled;

        /// <summary>
        /// The m license.
        /// </summary>
        private string mLicense;

        /// <summary>
        /// The m features.
        /// </summary>
        private string mFeatures;

        /// <summary>
        /// The m identifier.
        /// </summary>
        private DraleLioFeature mIdentifier;

        /// <summary>
        /// The license utility
        /// </summary>
        private ILicenseUtility mLicenseUtility = new LicenseUtility();

        /// <summary>
        /// Gets or sets the features.
        /// </summary>
        public string Features
        {
            get
            {
                return mFeatures;
            }

            set
            {
                mFeatures = value;
                OnNotifyPropertyChanged("Features");
            }
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        public DraleLioFeature Identifier
        {
            get
            {
                return mIdentifier;
            }

            set
            {
                mIdentifier = value;
                // This raises "Identifier", so a binding to Identifier is refreshed by this
                // setter.
                OnNotifyPropertyChanged("Identifier");
            }
        }

        /// <summary>
        /// Gets or sets the license.
        /// </summary>
        public string License
        {
            get
            {
                return mLicense;
            }

            set
            {
                mLicense = value;
                // IsLicensed and SelectorDescription depend on License, but only "License" is
                // raised here, so bindings to those two are not told to refresh.
                OnNotifyPropertyChanged("License");
            }
        }

        /// <summary>
        /// Gets or sets the selector name.
        /// </summary>
        public string SelectorName
        {
            get
            {
                return mSelectorName;
            }

            set
            {
                mSelectorName = value;
                // The unlicensed description embeds SelectorName, yet no change notice is raised
                // for SelectorDescription when the name changes.
                OnNotifyPropertyChanged("SelectorName");
            }
        }

        /// <summary>
        /// Gets or sets the enabled.
        /// </summary>
        public string Enabled
        {
            get
            {
                return mEnabled;
            }

            set
            {
                mEnabled = value;
                OnNotifyPropertyChanged("Enabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether selected.
        /// </summary>
        public bool Selected
        {
            get
            {
                return mSelected;
            }

            set
            {
                mSelected = value;
                OnNotifyPropertyChanged("Selected");
            }
        }

        /// <summary>
        /// Gets a value indicating whether is licensed.
        /// </summary>
        [XmlIgnore]
        public bool IsLicensed
        {
            get
            {
                // An empty or null condition string counts as licensed without calling the license
                // utility; otherwise the result is re-evaluated on every read, so the value can
                // change if the license check does.
                return String.IsNullOrEmpty(License) || mLicenseUtility.ValidateLicenseConditionString(License, null);
            }
        }

        /// <summary>
        /// Gets or sets the selector description key.
        /// </summary>
        public string SelectorDescriptionKey { get; set; }

        /// <summary>
        /// Gets the selector description.
        /// </summary>
        [XmlIgnore]
        public string SelectorDescription
        {
            get
            {
                if (!IsLicensed)
                {
                    // Unlicensed items show this fixed notice in place of their resource
                    // description, with the selector name inserted; the resource key is not
                    // consulted in that case.
                    return String.Format(CultureInfo.CurrentCulture, "You are not licensed for {0}.  To gain access to this feature, please contact Elderix.", SelectorName);
                }
                else
                {
                    // The key is looked up on every read, and a key missing from the resources
                    // yields null, which leaves the description blank.
                    return Resources.ResourceManager.GetString(SelectorDescriptionKey);
                }
            }
        }

        /// <summary>
        /// The property changed event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The on notify property changed.
        /// </summary>
        /// <param name="prop">
        /// The prop.
        /// </param>
        public void OnNotifyPropertyChanged(string prop)
        {
            // With no subscribers the event is null, so notifying before any binding attaches does
            // nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        /// <summary>
        /// To the Text
        /// </summary>
        public override string ToString()
        {
            // Lists that show items without a template display the selector name through this
            // override.
            return SelectorName;
        }
    }

    /// <summary>
    /// The selector item manager.
    /// </summary>
    public class SelectorItemManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the summary.
        /// </summary>
        public string Summary { get; set; }

        /// <summary>
        /// The m selector items.
        /// </summary>
        private List<SelectorItemDetail> mSelectorItems;

        /// <summary>
        /// Gets or sets the selector items.
        /// </summary>
        public List<SelectorItemDetail> SelectorItems
        {
            get
            {
                return mSelectorItems;
            }

            set
            {
                mSelectorItems = value;
                // Only replacing the whole list raises a notice; adding or removing items in the
                // existing List raises none, because List does not report changes.
                OnNotifyPropertyChanged("SelectorItems");
            }
        }

        /// <summary>
        /// The property changed event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectorItemManager"/> class.
        /// </summary>
        public SelectorItemManager()
        {
            // Starting with an empty list means SelectorItems is not null after construction,
            // though the setter can still assign null.
            SelectorItems = new List<SelectorItemDetail>();
        }

        /// <summary>
        /// The on notify property changed.
        /// </summary>
        /// <param name="prop">
        /// The prop.
        /// </param>
        public void OnNotifyPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
    }
}
