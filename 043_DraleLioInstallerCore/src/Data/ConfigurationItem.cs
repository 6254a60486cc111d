/*
 * Holds one selectable configuration entry whose seven properties raise PropertyChanged on every
 * set, so a bound view refreshes when any of them changes. Each setter stores the value and then
 * calls NotifyPropertyChanged with the property's own name. No setter compares the old and new
 * values, so assigning the same value again still raises the event. ToString supplies the display
 * text and Clone produces a detached copy.
 */
using System.ComponentModel;
using DraleLio.Installer.Core.Pages;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Data
{
    public class ConfigurationItem: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string mName;
        public string Name
        {
            get {return mName;}
            set 
            { 
                mName = value; 
                NotifyPropertyChanged("Name"); 
            }
        }

        private string mHotfixNumber;
        public string HotfixNumber
        {
            get { return mHotfixNumber; }
            set
            {
                mHotfixNumber = value;
                NotifyPropertyChanged("HotfixNumber");
            }
        }

        private string mFilename;
        public string Filename
        {
            get { return mFilename;}
            set
            {
                mFilename = value;
                NotifyPropertyChanged("Filename");
            }
        }

        private string mBackgroundColor;
        public string BackgroundColor
        {
            get { return mBackgroundColor;}
            set
            {
                mBackgroundColor = value;
                NotifyPropertyChanged("BackgroundColor");
            }
        }

        private bool mCanRunWorkflow;
        public bool CanRunWorkflow
        {
            get {return mCanRunWorkflow;}
            set
            {
                mCanRunWorkflow = value;
                NotifyPropertyChanged("CanRunWorkflow");
            }
        }

        private bool mUpgrade;
        public bool Upgrade
        {
            get {return mUpgrade;}
            set
            {
                mUpgrade = value;
                NotifyPropertyChanged("Upgrade");
            }
        }

        private string mTooltip;
        public string Tooltip
        {
            get {return mTooltip;}
            set 
            {
                mTooltip = value;
                NotifyPropertyChanged("Tooltip");
            }
        }

        /// <summary>
        /// Raises PropertyChanged for the given name; with no subscribers the event field is null
        /// and nothing happens. The string must match the property name exactly, or a binding
        /// listening for that property will not refresh.
        /// </summary>
        public void NotifyPropertyChanged(string prop)
        {
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(prop));
			}
        }

        /// <summary>
        /// Returns Name so that a list showing the item without a template displays its name; a
        /// null Name yields null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Copies all seven values through the setters into a new item. The copy starts with no
        /// PropertyChanged subscribers, so the events its setters raise go nowhere, and later
        /// changes to either item do not reach the other.
        /// </summary>
        public ConfigurationItem Clone()
        {
            ConfigurationItem item = new ConfigurationItem();
            item.BackgroundColor = this.BackgroundColor;
            item.CanRunWorkflow = this.CanRunWorkflow;
            item.Filename = this.Filename;
            item.Name = this.Name;
            item.Upgrade = this.Upgrade;
            item.Tooltip = this.Tooltip;
            item.HotfixNumber= this.HotfixNumber;
            return item;
        }

    }
}
