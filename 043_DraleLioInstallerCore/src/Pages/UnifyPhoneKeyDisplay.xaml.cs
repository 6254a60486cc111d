/*
 * Displays and copies the Unify Phone public key read from the "KeyContainerUP" key container. It
 * acts when either a client-credential rotation asked for a Unify Phone key
 * (ClientCredsData.ForceRunUP) or the Unify Phone feature was selected (EnableFeatureData). Both
 * button handlers and ShouldSkip read these two records from GlobalData.ConfigurationData, so the
 * pages that store them must run first. GetPageData returns the stored ClientCredsData unchanged
 * and adds nothing of its own.
 */
using DraleLio.Installer.Core.Actions;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.Framework.Common.Logging;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using DraleLio.Installer.Core.UserControls;

namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Page that displays the Unify Phone public key and allows copying it to the clipboard.
    /// </summary>
    public partial class UnifyPhoneKeyDisplay : BasePage, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the key from the most recent button click; each click retrieves it again rather
        /// than reusing this value.
        /// </summary>
        private String mPublicKey;
        /// <summary>
        /// Backing field for ShouldDisplayPage; only the property setter raises a change
        /// notification.
        /// </summary>
        String _shouldDisplayPage;
        CancellationTokenSource cancelToken = new CancellationTokenSource();

        public UnifyPhoneKeyDisplay()
        {
            try
            {
                Logger.Log(this, Level.DEBUG, "Starting UnifyPhoneKeyDisplay's constructor");
                InitializeComponent();
                this.Name = GetType().Name;
                // End page-specific initialization.
            }
            catch (Exception e)
            {
                // Construction errors are logged and the page is still created, possibly without
                // its controls.
                Logger.Log(this, Level.ERROR, e.ToString());
            }
        }

        public override BaseData GetPageData()
        {
            Logger.Log(this, Level.TRACE, "Started GetPageData");
            // Cancels whatever observes the current token and installs a fresh source. The lock is
            // taken on the old instance before it is replaced.
            lock (cancelToken)
            {
                cancelToken.Cancel();
                cancelToken = new CancellationTokenSource();
            }

            // Passes on the record another page stored, which may be null when no rotation data
            // exists.
            ClientCredsData lData = GlobalData.ConfigurationData.GetDataForType<ClientCredsData>();
            if (lData != null)
            {
                Logger.Log(this, Level.TRACE, "Fetched Data successfully");

            }

            Logger.Log(this, Level.TRACE, "Finished GetPageData");
            return lData;
        }

        public string ShouldDisplayPage
        {
            get
            {
                return _shouldDisplayPage;
            }
            set
            {
                _shouldDisplayPage = value;
                NotifyPropertyChanged("ShouldDisplayPage");
            }
        }

        // Displays the public key in the text box.
        public void DisplayKeyBtn(object sender,RoutedEventArgs e)
        {
            RSAKeyHandler keyHandler = new RSAKeyHandler();
            ClientCredsData? lData = GlobalData.ConfigurationData.GetDataForType<ClientCredsData>();
            // Rotation path, which applies only when the stored credentials ask for a Unify Phone
            // key.
            if (lData != null && lData.ForceRunUP)
            {
                mPublicKey = keyHandler.RetrieveAndSerializePublicKeyFromContainer("KeyContainerUP");
                PublicKeyTextBox.Text = mPublicKey;
            }
            // Check if the page data for type EnableFeatureData exists
            EnableFeatureData? selectorData = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();

            // Feature path. If both this and the rotation path hold, the key is read twice and the
            // text box receives the same value again.
            if (selectorData != null && selectorData.SelectorData != null)
            {
                // True when any Unify Phone entry is selected. For example, one unselected and one
                // selected Unify Phone entry give true; no Unify Phone entry gives false.
                if (selectorData.SelectorData.ItemDetails.Where(detail => detail.Identifier == jaltaRen.ZENVAFEN.DraleLioFeature.UnifyPhone).Any(detail => detail.Selected))
                {
                    mPublicKey = keyHandler.RetrieveAndSerializePublicKeyFromContainer("KeyContainerUP");
                    PublicKeyTextBox.Text = mPublicKey;
                }
            }
        }

        // Method to copy public key to clipboard.
        public void CopyKeyBtn(object sender, RoutedEventArgs e)
        {
            RSAKeyHandler keyHandler = new RSAKeyHandler();
            ClientCredsData? lData = GlobalData.ConfigurationData.GetDataForType<ClientCredsData>();
            if (lData != null && lData.ForceRunUP)
            {
                mPublicKey = keyHandler.RetrieveAndSerializePublicKeyFromContainer("KeyContainerUP");
                // The key is placed on the clipboard before the confirmation is shown.
                Clipboard.SetText(mPublicKey);
                MetroMessageBox lMessageBox = new MetroMessageBox();
                lMessageBox.Message = "Public key copied to clipboard!";
                lMessageBox.Caption = "Info";
                // Owning the dialog with the page's window keeps it tied to the installer window;
                // ShowDialog blocks until OK is pressed.
                lMessageBox.Owner = Window.GetWindow(this);
                lMessageBox.NoButtonVisible = "Collapsed";
                lMessageBox.YesButtonVisible = "Collapsed";
                lMessageBox.OkButtonVisible = "Visible";
                lMessageBox.ShowDialog();
            }

            // Check if the page data for type EnableFeatureData exists
            EnableFeatureData? selectorData = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();

            // The last clause keeps a click from copying the key and showing a confirmation twice
            // when both paths hold.
            if (selectorData != null && selectorData.SelectorData != null && !(lData != null && lData.ForceRunUP))
            {
                // If rotation already copied the key above, the feature selection does not copy
                // it again or show a second confirmation.
                if (selectorData.SelectorData.ItemDetails.Where(detail => detail.Identifier == jaltaRen.ZENVAFEN.DraleLioFeature.UnifyPhone).Any(detail => detail.Selected))
                {
                    mPublicKey = keyHandler.RetrieveAndSerializePublicKeyFromContainer("KeyContainerUP");
                    Clipboard.SetText(mPublicKey);
                    MetroMessageBox lMessageBox = new MetroMessageBox();
                    lMessageBox.Message = "Public key copied to clipboard!";
                    lMessageBox.Caption = "Info";
                    lMessageBox.Owner = Window.GetWindow(this);
                    lMessageBox.NoButtonVisible = "Collapsed";
                    lMessageBox.YesButtonVisible = "Collapsed";
                    lMessageBox.OkButtonVisible = "Visible";
                    lMessageBox.ShowDialog();
                }
            }
        }
        public void NotifyPropertyChanged(String property)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public new event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Determines whether or not this page could/should be skipped.
        /// </summary>
        public override bool ShouldSkip
        {
            get
            {
                // Check if the application is in uninstall mode. If it is, skip the page.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    // Uninstall mode skips the page before any stored data is examined.
                    return true;
                }

                // Check if the page data for type EnableFeatureData exists
                EnableFeatureData? selectorData = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();

                // Feature selection is checked before ForceRunUP; the order only changes which log
                // message explains why the page is shown.
                if (selectorData != null && selectorData.SelectorData != null)
                {
                    if (selectorData.SelectorData.ItemDetails.Where(detail => detail.Identifier == jaltaRen.ZENVAFEN.DraleLioFeature.UnifyPhone).Any(detail => detail.Selected))
                    {
                        Logger.Log(this, Level.INFO, "Displaying UnifyPhoneKeyDisplay page as UnifyPhone feature is set to true.");
                        return false;
                    }
                }

                ClientCredsData? lData = GlobalData.ConfigurationData.GetDataForType<ClientCredsData>();
                if (lData != null && lData.ForceRunUP)
                {
                    Logger.Log(this, Level.INFO, "Displaying UnifyPhoneKeyDisplay page as ForceRunUP is set to true.");
                    return false;
                }

                Logger.Log(this, Level.INFO, "Skipping UnifyPhoneKeyDisplay page as ForceRunUP is set to false.");
                // Reached when neither the feature nor the rotation asks for the key, including
                // when both records are missing.
                return true;
                

            }
        }
        private void ProcessNextClickExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Forwards Next to the base page handling unchanged.
            base.ProcessNextClickExecuted(sender, e);
        }
    }
}
