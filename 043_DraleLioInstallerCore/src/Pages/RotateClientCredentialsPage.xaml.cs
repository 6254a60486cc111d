using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using Microsoft.Win32;
using jaltaRen.BAL;
using jaltaRen.Framework.Common.Logging;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Rotation detail page for selecting keys that will be rotated.
    /// </summary>
    public partial class RotateClientCredentialsPage : BasePage, INotifyPropertyChanged
    {
        private bool mForceRun;
        private bool mForceRunUP;
        CancellationTokenSource cancelToken = new CancellationTokenSource();

        /// <summary>
        /// Determines if the Unify Phone option should be visible.
        /// </summary>
        public bool IsUnifyPhoneVisible => shouldShowUPToggle();

        public RotateClientCredentialsPage()
        {
            try
            {
                InitializeComponent();

                IsBackAllowed = true;

                this.Name = GetType().Name;
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, e);
            }
        }

        /// <summary>
        /// Wether or not the new client key will be forced to run
        /// </summary>
        public bool ForceRun
        {
            get { return mForceRun; }
            set
            {
                mForceRun = value;
                NotifyPropertyChanged("ForceRun");
            }
        }

        /// <summary>
        /// Whether or not a new Unify Phone client key will be forced to run
        /// </summary>
        public bool ForceRunUP
        {
            get { return mForceRunUP; }
            set
            {
                mForceRunUP = value;
                NotifyPropertyChanged("ForceRunUP");
            }
        }

        /// <summary>
        /// Retrieves data off of this page
        /// </summary>
        /// <returns></returns>
        public override BaseData GetPageData()
        {
            Logger.Log(this, Level.TRACE, "Started GetPageData");
            // Swaps the cancellation source as the other pages do, so pending work tied to this
            // page stops when its data is collected.
            lock (cancelToken)
            { 
                cancelToken.Cancel();
                cancelToken = new CancellationTokenSource();
            }

            // Always builds a new object from the current toggle fields instead of changing the
            // cached copy.
            ClientCredsData lClientCredsData = new ClientCredsData();
            lClientCredsData.ForceRun = mForceRun;
            lClientCredsData.ForceRunUP = mForceRunUP;

            Logger.Log(this, Level.TRACE, "Finished GetPageData");
            return lClientCredsData;
        }

        /// <summary>
        /// Execution of the "Populate" sequence from the base page
        /// </summary>
        public override void SetPageData()
        {
            Logger.Log(this, Level.DEBUG, "Started SetPageData");
            try
            {
                ClientCredsData lCachedData = GlobalData.ConfigurationData.GetDataForType<ClientCredsData>();
                if (lCachedData != null)
                {
                    // Restores the earlier choices when the user comes back to this page; with no
                    // cached data both start as false.
                    mForceRun = lCachedData.ForceRun;
                    mForceRunUP = lCachedData.ForceRunUP;
                }

                else
                {
                    lCachedData = new ClientCredsData() { ForceRun = false, ForceRunUP = false };
                }

                //Default out the sliders and radio buttons
                SpecifyForceRun.IsChecked = lCachedData.ForceRun;
                SpecifyForceRunUP.IsChecked = lCachedData.ForceRunUP;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR, "Exception caught while attempting to run SetPageData: {0}",e);
            }

            Logger.Log(this, Level.DEBUG, "Finished SetPageData");
        }

        /// <summary>
        /// Returns true when the platform is Elite and the UnifyPhone feature entry in the registry is "true";
        /// otherwise returns false.
        /// </summary>
        public bool shouldShowUPToggle()
        {
            // Check 2 things: 
            //1. Registry entry to see if UP is enabled
            //2. Elite platform only

            var lPlatformType = LicenseUtility.GetDraleLioPlatformType(null);
            // Only the Elite platform can show the Unify Phone toggle; all other platforms return
            // false.
            if (lPlatformType == DraleLioPlatform.Elite)
            {
                // Opens the key read-only, as only a read follows; a missing key
                // gives null, which counts as hidden.
                using (RegistryKey? regKey = Registry.LocalMachine.OpenSubKey(
                    "SOFTWARE\\WOW6432Node\\jaltaRen Software Inc\\ZENVAFEN\\Common\\Features",
                    false))
                {
                    if (regKey != null)
                    {
                        object? value = regKey.GetValue("UnifyPhone");
                        if (value != null)
                        {
                            // Non-string registry values, such as a DWORD 1, count as disabled;
                            // only the text "true" in any case turns the option on.
                            string? featureToggle = value as string;
                            if (featureToggle != null && featureToggle.Equals("true",
                                    StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }


        public void NotifyPropertyChanged(String property)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        /// <summary>
        /// Hides BasePage's event; the XAML bindings watch this one, so setters must raise it
        /// through NotifyPropertyChanged.
        /// </summary>
        public new event PropertyChangedEventHandler? PropertyChanged;

        public override void BasePage_Loaded(object sender, RoutedEventArgs e)
        {
           base.BasePage_Loaded(sender, e);
        }

      /// <summary>
        /// Determines whether the user can continue and sets the tooltip of the next button accordingly.
        /// </summary>
        private void ProcessNextClickCanExecute(object? sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            StringBuilder lToolTip = new StringBuilder();

            // Next is blocked until at least one toggle is on; a hidden UP toggle can still be
            // true from cached data and satisfy this.
            e.CanExecute = true;

            if (!ForceRun && !ForceRunUP)
            {
                lToolTip.AppendLine("At least one option must be toggled.");
                e.CanExecute = false;
            }

            if (e.CanExecute)
            {
                StackPanel lToolTipStackPanel = Utilities.Utility.CreateToolTip(Properties.Resources.NextButtonSuccessHeaderToolTip, Properties.Resources.NextButtonSuccessToolTipContent);
                NextPanel.ToolTip = lToolTipStackPanel;
            }
            else
            {
                // TrimEnd drops the newline that AppendLine leaves at the end, so the tooltip has
                // no blank last line.
                StackPanel lToolTipStackPanel = Utilities.Utility.CreateToolTip(Properties.Resources.NextButtonHeaderToolTip, lToolTip.ToString().TrimEnd());
                NextPanel.ToolTip = lToolTipStackPanel;
            }
        }
    }

}
