/*
 * Builds a wizard page that lists the applied hotfixes, each in its own transparent, borderless
 * TextBox with white text. The page appears only for a "Repair Enterprise Server" deployment
 * outside uninstall and silent modes, and only when at least one hotfix is reported. The
 * constructor and ShouldSkip each query Hotfix.GetAppliedHotFixes on their own. The page
 * contributes no data to the configuration.
 */
using DraleLio.Installer.Core.Data;
using jaltaRen.BAL;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Interaction logic for HotfixWarningPage.xaml
    /// </summary>
    public partial class HotfixWarningPage : BasePage
    {
        public HotfixWarningPage()
        {
            InitializeComponent();
            this.Name = this.GetType().Name;
            try
            {
                // If the query or the box building throws, the error is logged and the panel stays
                // empty; construction of the page still completes.
                List<String> hotfixes = Hotfix.GetAppliedHotFixes();
                Logger.Log(Level.DEBUG, "Adding {0} hotfix warning(s).", hotfixes.Count);
                // Invoke runs the block on the page's Dispatcher and waits for it, so the panel is
                // filled before the constructor returns.
                Dispatcher.Invoke(() =>
                {
                    // Iterate over the hotfixes and create a TextBox for each one
                    foreach (var hotfix in hotfixes)
                    {
                        // Create a new TextBox for each hotfix
                        TextBox hotfixTextBox = new TextBox();
                        hotfixTextBox.Text = hotfix;

                        hotfixTextBox.Background = Brushes.Transparent;
                        hotfixTextBox.Foreground = Brushes.White;
                        hotfixTextBox.BorderBrush = Brushes.Transparent;

                        // Add the TextBox to the StackPanel
                        hotfixWarningStackPanel.Children.Add(hotfixTextBox);
                    }
                }
            );
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "Exception caught while attempting to load hotfix warning: " + ex);
            }
        }

        public override BaseData GetPageData()
        {
            // Returns null because the page holds no user choices.
            return null;
        }

        private void ProcessNextClick_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            ProcessNextClickExecuted(sender, e);
        }

        public override bool ShouldSkip
        {
            get
            {
                // The name comparison ignores case, so "repair enterprise server" also keeps the
                // page.
                if (GlobalData.ConfigurationData.UninstallMode || GlobalData.ConfigurationData.SilentMode
                    || !StringUtil.EqualsIgnoreCase(GlobalData.ConfigurationData.DeploymentName, "Repair Enterprise Server"))
                {
                    return true;
                }

                List<String> hotfixes = Hotfix.GetAppliedHotFixes();
                // An empty list skips the page, so it never shows a blank warning.
                if (hotfixes.Count.Equals(0))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
