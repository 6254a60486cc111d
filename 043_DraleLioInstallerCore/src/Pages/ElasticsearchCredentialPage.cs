/*
 * Collects an Elasticsearch username and password, with a confirmation entry, on an installer page
 * and keeps Next disabled until all three pass their checks. Page load and every edit to the three
 * boxes run ValidateCreds, which resets three TestResult properties to Failure, re-runs the
 * CredentialManager checks and joins any exception messages into CredsErrorMessage.
 * ProcessNextClickCanExecute reads those results to enable Next and to build its tooltip.
 * SetPageData fills the boxes from saved configuration and then from Server values, and
 * GetPageData copies the box contents into an ElasticsearchCredsData.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;
using jaltaRen.MCC.Server.Common.Elasticsearch.Security;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Properties;
using jaltaRen.MCC.Server.Common.Elasticsearch;

namespace DraleLio.Installer.Core.Pages
{

    public partial class ElasticsearchCredentialPage : BasePage, System.ComponentModel.INotifyPropertyChanged
    {
        #region Private Attributes

        /// <summary>
        /// Starts empty so no error text shows before the first validation runs.
        /// </summary>
        private string mCredsErrorMessage  = "";
        /// <summary>
        /// One caps lock flag per password box, so each box shows its own warning.
        /// </summary>
        private bool mShowCapsLockWarning;
        private bool mShowCapsLockWarning2;

        /// <summary>
        /// All three results start as Failure, so Next stays blocked until ValidateCreds proves
        /// each value good.
        /// </summary>
        private TestResult mUsernameCheckResult = TestResult.Failure;
        private TestResult mPasswordCheckResult = TestResult.Failure;
        private TestResult mPasswordConfirmCheckResult = TestResult.Failure;


        #endregion

        #region Constructor & Destructors
        /// <summary>
        /// Any exception while building the page is logged and swallowed, so a failure here leaves
        /// a partly set up page rather than stopping the installer.
        /// </summary>
        public ElasticsearchCredentialPage()
        {
            try
            {
                InitializeComponent();
                IsBackAllowed = true;
                Name = GetType().Name;
            
                SetToolTips();
                
                // Caps typed input at the same limit CredentialManager uses, so the user cannot
                // enter a value longer than that limit.
                UsernameBox.MaxLength = CredentialManager.MAX_LENGTH;
                PasswordBox.MaxLength = CredentialManager.MAX_LENGTH;
                PasswordBox2.MaxLength = CredentialManager.MAX_LENGTH;
                
                
                
                
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex);
            }
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Each setter raises PropertyChanged even when the new value equals the old one, so bound
        /// controls always refresh.
        /// </summary>
        public string CredsErrorMessage
        {
            get { return mCredsErrorMessage; }
            set
            {
                mCredsErrorMessage = value;
                NotifyPropertyChanged("CredsErrorMessage");
            }
        }
        public TestResult UsernameCheckResult
        {
            get { return mUsernameCheckResult; }
            set
            {
                mUsernameCheckResult = value;
                NotifyPropertyChanged("UsernameCheckResult");
            }
        }
        public TestResult PasswordCheckResult
        {
            get { return mPasswordCheckResult; }
            set
            {
                mPasswordCheckResult = value;
                NotifyPropertyChanged("PasswordCheckResult");
            }
        }
        public TestResult PasswordConfirmCheckResult
        {
            get { return mPasswordConfirmCheckResult; }
            set
            {
                mPasswordConfirmCheckResult = value;
                NotifyPropertyChanged("PasswordConfirmCheckResult");
            }
        }
        public bool ShowCapsLockWarning
        {
            get { return mShowCapsLockWarning; }
            set
            {
                mShowCapsLockWarning = value;
                NotifyPropertyChanged(nameof(ShowCapsLockWarning));
            }
        }
        public bool ShowCapsLockWarning2
        {
            get { return mShowCapsLockWarning2; }
            set
            {
                mShowCapsLockWarning2 = value;
                NotifyPropertyChanged(nameof(ShowCapsLockWarning2));
            }
        }
        /// <summary>
        /// Declared with new, so it hides the base class event; NotifyPropertyChanged raises this
        /// event, and the class lists INotifyPropertyChanged again, so interface subscribers get
        /// this one.
        /// </summary>
        public new event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Public Methods
        public void NotifyPropertyChanged(String property)
        {
            // Skips raising when nothing has subscribed, since invoking a null event would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// Copies the raw box contents without validating them; the confirmation is kept too, so
        /// SetPageData can refill both password boxes later.
        /// </summary>
        public override BaseData GetPageData()
        {
            Logger.Log(this, Level.Trace, "Started GetPageData");
            
            ElasticsearchCredsData data = new ElasticsearchCredsData();

            data.Username = UsernameBox.Text;
            data.Password = PasswordBox.Password;
            data.PasswordConfirm = PasswordBox2.Password;
            
            
            
            Logger.Log(this, Level.Trace, "Finished GetPageData");
            return data;
        }

        public override void SetPageData()
        {
            Logger.Log(this, Level.Trace, "Started SetPageData");
        
            try
            {
                var passwordConfigData = GlobalData.ConfigurationData.GetDataForType<ElasticsearchCredsData>();

                // When no saved data exists the boxes keep their current contents.
                if (passwordConfigData != null)
                {
                    UsernameBox.Text = passwordConfigData.Username;
                
                    PasswordBox.Password = passwordConfigData.Password;
                
                    PasswordBox2.Password = passwordConfigData.PasswordConfirm;
                }
                
                // Server values are applied after the saved data, so they win when non-empty:
                // saved username "a" and server username "b" leave "b" in the box.
                try
                {
                    if (!string.IsNullOrEmpty(Server.ElasticsearchUsername))
                    {
                        UsernameBox.Text = Server.ElasticsearchUsername;
                    }
                    if (!string.IsNullOrEmpty(Server.ElasticsearchPassword))
                    {
                        var pwd = Server.ElasticsearchPassword;

                        PasswordBox.Password = pwd;
                        // The same password goes into both boxes, so the confirmation matches and
                        // the match check passes.
                        PasswordBox2.Password = pwd;
                    }
                }
                catch (Exception ex)
                {
                    // This inner catch keeps a failure while reading Server values from discarding
                    // the saved values already placed in the boxes.
                    Logger.Log(Level.Warning, $"Friendly Warning, could not acquire Elasticsearch credentials. This is OK if it's a clean install.", ex.Message);
                }

            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Exception caught while attempting to run SetPageData: " + e);
            }
            Logger.Log(this, Level.Trace, "Finished SetPageData");
        }


        /// <summary>
        /// Never returns false: a mismatch is reported by throwing, so ValidateCreds can catch it
        /// and show its message alongside the other errors.
        /// </summary>
        public bool PasswordsMatch()
        {
            if (PasswordBox.Password.Equals(PasswordBox2.Password))
            {
                return true;
            }
            throw new Exception("Passwords do not match.");
        }
        
 
        public override void BasePage_Loaded(object sender, RoutedEventArgs e)
        {
            base.BasePage_Loaded(sender, e);
 
            // Validating here makes the results match whatever the boxes hold when the page
            // appears, rather than the Failure defaults.
            ValidateCreds();
        }

        private void ValidateCreds()
        {
            // Resetting first means a check that throws leaves its result at Failure instead of a
            // stale Success from an earlier run.
            UsernameCheckResult = TestResult.Failure;
            PasswordCheckResult = TestResult.Failure;
            PasswordConfirmCheckResult = TestResult.Failure;
            CredsErrorMessage = "";
            
            // Each check runs in its own try, so one throwing check does not skip the rest and all
            // messages show together.
            List<string> errorMessages = new List<string>();

            try
            {
                UsernameCheckResult = CredentialManager.ValidateUsername(UsernameBox.Text) ? TestResult.Success : TestResult.Failure;
            }
            catch (Exception e)
            {
                errorMessages.Add(e.Message);
            }

            try
            {
                PasswordCheckResult = CredentialManager.ValidatePassword(PasswordBox.Password) ? TestResult.Success : TestResult.Failure;
            }
            catch (Exception e)
            {
                errorMessages.Add(e.Message);
            }

            try
            {
                // The && short-circuits: PasswordsMatch runs only when the confirmation passes
                // ValidatePassword with true as its second argument, and a mismatch adds
                // "Passwords do not match." through its exception.
                PasswordConfirmCheckResult = (CredentialManager.ValidatePassword(PasswordBox2.Password, true) && PasswordsMatch()) ? TestResult.Success : TestResult.Failure;
            }
            catch (Exception e)
            {
                errorMessages.Add(e.Message);
            }

            // An empty list joins to "", which clears any earlier message.
            CredsErrorMessage = string.Join(Environment.NewLine, errorMessages);


        }

        #endregion

        #region Event Handlers
        
        /// <summary>
        /// Each of the three handlers re-runs the full validation, so all three results stay
        /// current after any single edit.
        /// </summary>
        private void UsernameChanged(object sender, RoutedEventArgs args)
        {
            ValidateCreds();
        }

        private void PasswordPasswordChanged(object sender, RoutedEventArgs args)
        {
            ValidateCreds();
        }

        private void PasswordConfirmChanged(object sender, RoutedEventArgs args)
        {
            ValidateCreds();
        }


        private void SetCapsLockWarningVisibility(object sender, RoutedEventArgs e)
        {
            // True only while caps lock is on and this box has focus, so moving focus away hides
            // the warning the next time the handler runs.
            ShowCapsLockWarning = Keyboard.IsKeyToggled(Key.Capital) && PasswordBox.IsFocused;
        }
        private void SetCapsLockWarningVisibility2(object sender, RoutedEventArgs e)
        {
            ShowCapsLockWarning2 = Keyboard.IsKeyToggled(Key.Capital) && PasswordBox2.IsFocused;
        }
        #endregion

        #region Internal Methods
        private void SetToolTips()
        {
            Logger.Log(Level.Trace, "Started ElasticsearchCredentialPage.SetToolTips");
            
            UsernameBox.ToolTip = Utility.CreateToolTip(Properties.Resources.ElasticsearchCredsUsernameHeaderToolTip,
                Properties.Resources.ElasticsearchCredsUsernameBodyToolTip);
            
            PasswordBox.ToolTip = Utility.CreateToolTip(Properties.Resources.ElasticsearchCredsPasswordHeaderToolTip,
                Properties.Resources.ElasticsearchCredsPasswordBodyToolTip);
            
            PasswordBox2.ToolTip = Utility.CreateToolTip(Properties.Resources.ElasticsearchCredsPasswordConfirmHeaderToolTip,
                Properties.Resources.ElasticsearchCredsPasswordConfirmBodyToolTip);

            
            
            
            Logger.Log(Level.Trace, "Finished ElasticsearchCredentialPage.SetToolTips");
        }

        /// <summary>
        /// Called by WPF to decide whether Next is enabled; it reads only the stored results and
        /// does not re-validate.
        /// </summary>
        private void ProcessNextClickCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            StringBuilder toolTipTextBuilder = new StringBuilder();
            e.CanExecute = true;

            // The else-if chain reports only the first failing check, in the order username,
            // password, confirmation: with a valid username and an invalid password the tooltip
            // says just "Enter a valid password."
            if (UsernameCheckResult == TestResult.Failure)
            {
                toolTipTextBuilder.AppendLine("Enter a valid username.");
                e.CanExecute = false;
            }

            else if (PasswordCheckResult == TestResult.Failure)
            {
                toolTipTextBuilder.AppendLine("Enter a valid password.");
                e.CanExecute = false;
            }

            else if (PasswordConfirmCheckResult == TestResult.Failure)
            {
                toolTipTextBuilder.AppendLine("Confirm the password.");
                e.CanExecute = false;
            }
            
            

            if (e.CanExecute)
            {
                var nextButtonSuccessToolTip = Utility.CreateToolTip(Properties.Resources.NextButtonSuccessHeaderToolTip, Properties.Resources.NextButtonSuccessToolTipContent);

                NextPanel.ToolTip = nextButtonSuccessToolTip;
            }
            else
            {
                // TrimEnd strips the newline left by AppendLine.
                NextPanel.ToolTip = Utility.CreateToolTip(Properties.Resources.NextButtonHeaderToolTip, toolTipTextBuilder.ToString().TrimEnd());
            }


            // Holding left Ctrl, Alt and Shift together enables Next whatever the results are,
            // after the tooltip has already been chosen.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.LeftShift))
            {
                e.CanExecute = true;
            }
        }
        #endregion
    }
}
