/*
 * Lets the user pick which leftover data to delete on uninstall: backups, logs, IVR, templates and
 * Elasticsearch. The choices live in the UninstallSelectionData entry of
 * GlobalData.ConfigurationData.Data. SetPageData copies that entry into the checkboxes on load,
 * and GetPageData copies the boxes back. A master checkbox shows or hides the option list and sets
 * all five options together. The constructor hides options whose folders are missing under the
 * install directory.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DraleLio.Installer.Core.Data;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;


namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Interaction logic for UninstallSelectionPage.xaml
    /// </summary>
    public partial class UninstallSelectionPage : BasePage
    {
        public UninstallSelectionPage()
        {
            InitializeComponent();

            // Directory checks run once here, so the visible options reflect the disk when the
            // page is built, not when it loads.
            ToggleCheckboxesVisibility();

            // Name becomes "UninstallSelectionPage", taken from the runtime type.
            Name = GetType().Name;
        }

        #region Properties

        /// <summary>
        /// Inverts the base rule: this page appears only in uninstall mode and is skipped
        /// otherwise.
        /// </summary>
        public override bool ShouldSkip => !GlobalData.ConfigurationData.UninstallMode;

        #endregion


        #region Method

        public override BaseData GetPageData()
        {
            Logger.Log(Level.Debug, "UninstallSelectionPage.GetPageData started");

            // An existing UninstallSelectionData entry is filled in and returned; when none
            // exists, a new object is created and returned without being added to the list.
            var data = (UninstallSelectionData)GlobalData.ConfigurationData.Data.Find(a => a.GetType() == typeof(UninstallSelectionData)) ?? new UninstallSelectionData();

            try
            {
                // IsChecked is a nullable bool, so .Value throws for a box in the indeterminate
                // state; the catch then logs the error, and the data keeps only the fields
                // assigned before that box.
                data.RemoveBackups = RemoveBackupBox.IsChecked.Value;
                data.RemoveLogs = RemoveLogsBox.IsChecked.Value;
                data.RemoveIVR = RemoveIVRBox.IsChecked.Value;
                data.RemoveTemplates = RemoveTemplateBox.IsChecked.Value;
                data.RemoveElastic = RemoveElasticBox.IsChecked.Value;
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to get UninstallSelectionData: {0}", exception);
            }

            Logger.Log(Level.Debug, "UninstallSelectionPage.GetPageData finished");

            return data;
        }

        public override void SetPageData()
        {
            Logger.Log(Level.Info, "UninstallSelectionPage.SetPageData started");

            try
            {
                var data = (UninstallSelectionData)GlobalData.ConfigurationData.Data.Find(a => a.GetType() == typeof(UninstallSelectionData));
                // With no saved entry nothing changes, and the boxes keep their XAML state.
                if (data != null)
                {
                    // The master box is checked if any single option is set. Checking it raises
                    // RemoveDataBoxChecked, which sets all five boxes to true, so it is set before
                    // the individual values are restored below.
                    RemoveDataBox.IsChecked = data.RemoveBackups
                                              || data.RemoveLogs
                                              || data.RemoveIVR
                                              || data.RemoveTemplates
                                              || data.RemoveElastic;
                    // Example: saved data with only RemoveLogs true checks the master box, whose
                    // handler shows the list and checks all five; these lines then leave Logs
                    // checked and the other four cleared.
                    RemoveBackupBox.IsChecked = data.RemoveBackups;
                    RemoveLogsBox.IsChecked = data.RemoveLogs;
                    RemoveIVRBox.IsChecked = data.RemoveIVR;
                    RemoveTemplateBox.IsChecked = data.RemoveTemplates;
                    RemoveElasticBox.IsChecked = data.RemoveElastic;

                }
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                Logger.Log(Level.Debug, "No data found.  Setting defaults");
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to UninstallSelectionPage.SetPageData: " + exception);
            }

            Logger.Log(Level.Info, "UninstallSelectionPage.SetPageData finished");
        }

        /// <summary>
        /// Sets all five boxes alike, including any that ToggleCheckboxesVisibility collapsed.
        /// </summary>
        private void ToggleCheckboxes(bool isChecked)
        {
            RemoveBackupBox.IsChecked = isChecked;
            RemoveLogsBox.IsChecked = isChecked;
            RemoveIVRBox.IsChecked = isChecked;
            RemoveTemplateBox.IsChecked = isChecked;
            RemoveElasticBox.IsChecked = isChecked;
        }

        /// <summary>
        /// Hides the backup, IVR, template and Elasticsearch options when their folders under the
        /// install directory are missing; the logs option is never hidden here.
        /// </summary>
        void ToggleCheckboxesVisibility()
        {
            try
            {
                // For a CreateInstall deployment no folder is checked, and every option stays
                // visible.
                if (GlobalData.ConfigurationData.DeploymentType != jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.CreateInstall)
                {
                    var fileAndDirectoryManager = new FileAndDirectoryManager();

                    //check path backup
                    var checkPath = Path.Combine(SettingsCommonWrapper.InstallDir, "BackupFiles");
                    if (!fileAndDirectoryManager.DirectoryExists(checkPath))
                    {
                        Logger.Log(Level.Warning, "Backup directory doesn't exist. Removing option to delete it.");
                        RemoveBackupBox.Visibility = Visibility.Collapsed;
                    }

                    //check path IVR
                    checkPath = Path.Combine(SettingsCommonWrapper.InstallDir, "Ivr");
                    if (!fileAndDirectoryManager.DirectoryExists(checkPath))
                    {
                        Logger.Log(Level.Warning, "Ivr directory doesn't exist. Removing option to delete it.");
                        RemoveIVRBox.Visibility = Visibility.Collapsed;
                    }

                    //check path Templates
                    checkPath = Path.Combine(SettingsCommonWrapper.InstallDir, "Templates");
                    if (!fileAndDirectoryManager.DirectoryExists(checkPath))
                    {
                        Logger.Log(Level.Warning, "Templates directory doesn't exist. Removing option to delete it.");
                        RemoveTemplateBox.Visibility = Visibility.Collapsed;
                    }

                    //check path ELASTIC
                    checkPath = Path.Combine(SettingsCommonWrapper.InstallDir, "Services\\Elasticsearch");
                    if (!fileAndDirectoryManager.DirectoryExists(checkPath))
                    {
                        Logger.Log(Level.Warning, "Elasticsearch directory doesn't exist. Removing option to delete it.");
                        RemoveElasticBox.Visibility = Visibility.Collapsed;
                    }

                }
            }
            catch (Exception exception)
            {
                // An exception ends the checks early, so options not yet checked stay visible.
                Logger.Log(Level.Error, "Exception occured while trying to toggle checkboxes visibility: {0}", exception);
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// SetPageData runs here and again inside the base handler, which also focuses the page and
        /// allows Back.
        /// </summary>
        public override void BasePage_Loaded(object sender, RoutedEventArgs e)
        {
            SetPageData();
            base.BasePage_Loaded(sender, e);
        }

        private void NextButtonCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Next is always enabled; no selection on this page blocks moving on.
            e.CanExecute = true;
        }

        private void NextButtonExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ProcessNextClickExecuted(sender, e);
        }

        #endregion

        /// <summary>
        /// Checking the master box reveals the list and selects every option; unchecking it hides
        /// the list and clears them all, so the options move together until a box is changed on its
        /// own.
        /// </summary>
        private void RemoveDataBoxChecked(object sender, RoutedEventArgs e)
        {
            RemoveableComponentsViewer.Visibility = Visibility.Visible;
            ToggleCheckboxes(true);
        }

        private void RemoveDataBoxUnchecked(object sender, RoutedEventArgs e)
        {
            RemoveableComponentsViewer.Visibility = Visibility.Collapsed;
            ToggleCheckboxes(false);
        }
    }
}
