/*
 * Shows the error and warning counts and the log file path from the system check, and lets the
 * user open that log or close the installer. SetPageData copies the three values from the saved
 * SystemCheckData into properties that raise PropertyChanged for binding. ViewLogFile opens the
 * log path passed as the command parameter and falls back to an Explorer window if that fails.
 */
using System;
using System.Windows.Input;
using System.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Data;


namespace DraleLio.Installer.Core.Pages
{
    public partial class ReviewSystemCheckPage : BasePage, System.ComponentModel.INotifyPropertyChanged
    {
        private const string VIS_VISIBLE = "Visible";
        private const string VIS_COLLAPSED = "Collapsed";


        #region State Variables
        /// <summary>
        /// Both counts start at zero until SetPageData loads the stored system check results.
        /// </summary>
        private int mNumberOfErrors = 0;
        private int mNumberOfWarnings = 0;
        private string mLogLink;
        #endregion

        public int NumberOfErrors
        {
            get { return mNumberOfErrors; }
            set { mNumberOfErrors = value;
                NotifyPropertyChanged("NumberOfErrors");
            }
        }
        public int NumberOfWarnings
        {
            get { return mNumberOfWarnings; }
            set { mNumberOfWarnings = value;
                NotifyPropertyChanged("NumberOfWarnings");
            }
        }
        public string LogLink
        {
            get { return mLogLink; }
            set { mLogLink = value;
                NotifyPropertyChanged("LogLink");
            }
        }

        /// <summary>
        /// Hides the base class event with new; NotifyPropertyChanged below raises this one.
        /// </summary>
        public new event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #region constructor
        public ReviewSystemCheckPage()
        {
            InitializeComponent();
             
            Name = this.GetType().Name;
        }
        #endregion

        #region methods

        /// <summary>
        /// Returns null because this page collects no input to save.
        /// </summary>
        public override BaseData GetPageData()
        {
            return null;
        }

        public override void SetPageData()
        {
            var systemCheckConfigData = GlobalData.ConfigurationData.GetDataForType<SystemCheckData>();

            NumberOfErrors = systemCheckConfigData.NumOfErrors;
            NumberOfWarnings = systemCheckConfigData.NumOfWarnings;
            LogLink = systemCheckConfigData.LogFile;

        }

        private void CommandBindingFinished(object sender, ExecutedRoutedEventArgs e)
        {
            // Finishing here ends the whole application rather than moving to another page.
            System.Windows.Application.Current.Shutdown();
        }

        private void ViewLogFile(object sender, ExecutedRoutedEventArgs e)
        {
            // A parameter that is not a string, including null, is only logged.
            if(e.Parameter is string)
            {
                try
                {
                    Process.Start(new ProcessStartInfo((e.Parameter as string)));
                }
                catch (Exception)
                {
                    Logger.Log(Level.Gotcha, "Could not open the log file... opening in windows explorer");
                    try
                    {
                        // The "/select," argument makes Explorer open the folder with the log file
                        // highlighted.
                        Process.Start(new ProcessStartInfo("explorer.exe", "/select," + e.Parameter));
                    }
                    catch (Exception explorerEx)
                    {
                        Logger.Log(Level.Error, "Cannot open explorer.exe");
                        Logger.Log(Level.Error, explorerEx);
                    }
                }
            }
            else
            {
                Logger.Log(Level.Gotcha, "No link was supplied.  Cannot proceed to hyperlink.");
            }
            // Marked handled on every path, including when both attempts fail, so the command does
            // not route further.
            e.Handled = true;
        }

        private void NotifyPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(prop));
            }
        }
        #endregion
    }
}
