/*
 * Holds the list of configuration items and raises PropertyChanged only when the list itself is
 * replaced through the setter. Adding, removing or editing items in the existing list raises
 * nothing here, so a view sees such changes only after a new list is assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace DraleLio.Installer.Core.Data
{
    public class ConfigurationItemManager : INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;

        private List<ConfigurationItem> mConfigurationItems;
        public List<ConfigurationItem> ConfigurationItems
        {
            get { return mConfigurationItems; }
            set
            {
                mConfigurationItems = value;
                NotifyPropertyChanged("ConfigurationItems");
            }
        }

        public void NotifyPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
    }
}
