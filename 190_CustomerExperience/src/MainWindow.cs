/*
 * Shows the participation prompt and applies the user's answer. The constructor selects the stored
 * yes/no choice and the anonymous-reporting flag, then shows or hides the window; once the window
 * handle exists, a hook shows it whenever another instance broadcasts WM_SHOWME. OK saves the
 * authorization. On acceptance it also sets the site key and emails the install directory's text
 * file minus lines holding personal data, then updates the configuration file and exits through
 * App.Shutdown(true). Cancel and closing hide the window in tray mode and end the process
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;

namespace CustomerExperience
{
    public partial class MainWindow : Window
    {
        private const string mZenvafenFileName = @"CCMv5.txt";
        /// <summary>
        /// Built by plain concatenation, so the path is only right when InstallDir ends with a
        /// directory separator.
        /// </summary>
        private readonly string mZenvafenFileLocation = Common.InstallDir + mZenvafenFileName;
        /// <summary>
        /// Labels are matched as substrings of each line, and any line containing one is dropped
        /// from the email.
        /// </summary>
        private readonly List<string> mPersonalInformationEntries = new List<string> { "Maintenance ends", "Maintenance level", "Company Name", "Address", "Address2", "Address3", "Date ordered" };

        public MainWindow(bool autoHideMainWindow = false)
        {
            // Closing is subscribed before InitializeComponent; SetDefaultConfiguration comes
            // after it because it reads the controls that the markup creates.
            Closing += OnMainWindowClosing;
            InitializeComponent();
            SetDefaultConfiguration();

            if(autoHideMainWindow)
            {
                Logger.Log(Level.Debug, @"Hiding MainWindow");
                HideMainWindow();
            }
            else
            {
                Logger.Log(Level.Debug, @"Showing MainWindow");
                DisplayMainWindow();
            }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            // The window handle exists only from this point on, so the message hook is added after
            // the base call.
            base.OnSourceInitialized(e);
            (PresentationSource.FromVisual(this) as HwndSource).AddHook(ProcessWindowMessage);
        }

        private void ConfigureCustomerExperienceProgram(bool isCustomerExperienceEnabled)
        {
            // The authorization is saved first in both cases; reporting setup and the email run
            // only on acceptance, and the configuration file is written for either answer with the
            // current checkbox state.
            SetCustomerExperienceProgramAuthorization(isCustomerExperienceEnabled);

            if(isCustomerExperienceEnabled)
            {
                ConfigureErrorReporting();
                SendAcceptanceEmail();
            }

            Logger.Log(Level.Debug, @"Updating Customer Experience Program configuration file");
            ApplicationErrorReportingAndFeedback.UpdateCustomerExperienceConfigurationFile(IsAnonymousReportingEnabled());
        }

        private void ConfigureErrorReporting()
        {
            Logger.Log(Level.Debug, @"Checking if anonymous reporting is enabled");
            if(IsAnonymousReportingEnabled())
            {
                Logger.Log(Level.Debug, @"Anonymous reporting is enabled. Setting site key to empty in registry.");
                // Anonymous mode stores an empty site key instead of the licence's key.
                Common.SiteKey = @"";
            }
            else
            {
                Logger.Log(Level.Debug, @"Anonymous reporting is disabled. Acquiring sitekey and writing it to registry.");
                try
                {
                    // GetLicensingInformation returns null on failure, so .SiteKey then throws and
                    // this catch logs it without setting the key.
                    Common.SiteKey = GetLicensingInformation().SiteKey;
                }
                catch(Exception exception)
                {
                    Logger.Log(Level.Error, @"Unable to write site key: {0}", exception);
                }
            }
        }

        private void DisplayMainWindow()
        {
            ShowInTaskbar = true;
            Show();
            Activate();
        }

        private static LicenseInformation GetLicensingInformation()
        {
            try
            {
                LicenseInformation licenseInformation = new LicenseInformation();
                // licenseInformation was just constructed, so this flag is always false.
                GetLicenseInformationRequest request = new GetLicenseInformationRequest { WriteLicenseInformationTextFile = licenseInformation == null };
                GetLicenseInformationResponse response = new Facade().LicenseService.GetLicenseInformation(request);
                response.CheckErrorsAndThrow();
                licenseInformation = response.License;
                return licenseInformation;
            }
            catch(Exception exception)
            {
                Logger.Log(Level.Error, @"Licensing information cannot be retrieved: {0}", exception);
                return null;
            }
        }

        private void HideMainWindow()
        {
            ShowInTaskbar = false;
            Hide();
        }

        private bool IsAnonymousReportingEnabled()
        {
            // IsChecked is nullable for three-state checkboxes; the indeterminate state counts as
            // not enabled.
            if(AnonymousReportingCheckbox.IsChecked != null)
            {
                return AnonymousReportingCheckbox.IsChecked.Value;
            }

            return false;
        }

        private void SetDefaultConfiguration()
        {
            // With no stored choice neither option is selected, so OK keeps showing the reminder
            // until the user picks one.
            if(ApplicationErrorReportingAndFeedback.IsEitherCustomerExperienceProgramOptionChosen())
            {
                if(ApplicationErrorReportingAndFeedback.IsCustomerExperienceProgramAuthorized())
                {
                    ParticipationYes.IsChecked = true;
                }
                else
                {
                    ParticipationNo.IsChecked = true;
                }
            }

            AnonymousReportingCheckbox.IsChecked = ApplicationErrorReportingAndFeedback.IsAnonymousReportingEnabled();
        }

        private static void SetCustomerExperienceProgramAuthorization(bool isCepAuthorized)
        {
            Logger.Log(Level.Debug, @"Setting customer experience program authorization to " + isCepAuthorized);
            ApplicationErrorReportingAndFeedback.SetCustomerExperienceProgramAuthorization(isCepAuthorized);
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            if(ParticipationYes.IsChecked == true)
            {
                ConfigureCustomerExperienceProgram(true);
            }
            else if(ParticipationNo.IsChecked == true)
            {
                ConfigureCustomerExperienceProgram(false);
            }
            else
            {
                MessageBox.Show(@"You have not chosen whether or not you would like to participate in our customer experience program.");
                return;
            }

            // Passing true removes the Run entry so that the tray prompt does not return at the
            // next logon.
            App.Shutdown(true);
        }
        
        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            if(App.IsTrayApplicationModeEnabled)
            {
                HideMainWindow();
            }
            else
            {
                App.Shutdown(false);
            }
        }

        private void OnMainWindowClosing(object sender, CancelEventArgs e)
        {
            if(App.IsTrayApplicationModeEnabled)
            {
                Logger.Log(Level.Debug, @"Overriding MainWindow closing event and just hiding it instead");
                // Cancelling the close keeps the window object alive, so the tray icon can show it
                // again.
                e.Cancel = true;
                HideMainWindow();
            }
            else
            {
                App.Shutdown(false);
            }
        }

        private IntPtr ProcessWindowMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if(msg == NativeMethods.WM_SHOWME)
            {
                DisplayMainWindow();
            }
            // handled stays false, so WPF and other hooks still process every message, WM_SHOWME
            // included.
            return IntPtr.Zero;
        }

        private string RemovePersonalInformationFromZenvafenFileContent(string zenvafenFileContent)
        {
            List<string> zenvafenFileContentBlob = zenvafenFileContent.Split('\n').ToList();
            // Example: "Company Name: A\nVersion: 5" becomes "Version: 5". Matching is
            // case-sensitive, and a trailing carriage return on a kept line stays in place.
            List<string> sanitizedZenvafenFileContentBlob = zenvafenFileContentBlob.Where(zenvafenFileEntry => !mPersonalInformationEntries.Any(zenvafenFileEntry.Contains)).ToList();
            return string.Join("\n", sanitizedZenvafenFileContentBlob);
        }

        private void SendAcceptanceEmail()
        {
            Logger.Log(Level.Debug, @"Sending acceptance email");
            string emailContent = @"";
            try
            {
                Logger.Log(Level.Debug, @"Setting email content");
                string zenvafenFileContent = File.ReadAllText(mZenvafenFileLocation);
                emailContent = RemovePersonalInformationFromZenvafenFileContent(zenvafenFileContent);
            }
            catch(Exception exception)
            {
                Logger.Log(Level.Error, @"Exception caught when attempting to set acceptance email content to CCMv5.txtcontents: {0}", exception);
                // When reading fails, the exception message becomes the email body, so an
                // acceptance is still sent.
                emailContent = exception.Message;
            }
            Logger.Log(Level.Debug, @"Emailing customer experience program acceptance");
            // Blocks the UI thread for up to 13 seconds. The boolean result of Wait is ignored, so
            // the caller goes on to App.Shutdown even if sending has not finished.
            ApplicationErrorReportingAndFeedback.SendCustomerExperienceProgramAcceptance(emailContent).Wait(13000);
        }
    }
}
