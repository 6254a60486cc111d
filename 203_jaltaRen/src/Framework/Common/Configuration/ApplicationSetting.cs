using System;
using System.ComponentModel;

namespace jaltaRen.Framework.Common.Configuration
{
    /// <summary>
    /// One entry of the shared settings file: the value of setting Name in SectionGroup
    /// (appSettings or a settings class's group) for Application (empty or ALL for every
    /// application). Each change raises PropertyChanged, which marks the collection as changed.
    /// </summary>
    [Serializable]
    public class ApplicationSetting : INotifyPropertyChanged
    {
        private string mApplication;
        private string mSectionGroup;
        private string mName;
        private string mValue;
        private string mDescription;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public string Application
        {
            get { return mApplication; }
            set { SetField(ref mApplication, value, "Application"); }
        }

        public string SectionGroup
        {
            get { return mSectionGroup; }
            set { SetField(ref mSectionGroup, value, "SectionGroup"); }
        }

        public string Name
        {
            get { return mName; }
            set { SetField(ref mName, value, "Name"); }
        }

        public string Value
        {
            get { return mValue; }
            set { SetField(ref mValue, value, "Value"); }
        }

        public string Description
        {
            get { return mDescription; }
            set { SetField(ref mDescription, value, "Description"); }
        }

        private void SetField(ref string aField, string aValue, string aPropertyName)
        {
            if (aField == aValue)
            {
                return;
            }

            aField = aValue;
            PropertyChangedEventHandler lHandler = PropertyChanged;
            if (lHandler != null)
            {
                lHandler(this, new PropertyChangedEventArgs(aPropertyName));
            }
        }
    }
}
