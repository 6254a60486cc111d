/*
 * Sets up the WPF application: one constructor merges the installer resource dictionary into the
 * application resources, and the other only stores a workflow name and uninstall flag in static
 * fields.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Windows;

namespace DraleLio.Installer.Core
{
    public partial class App : Application
    {
        /// <summary>
        /// Static, so all code shares one value; stays empty unless the two-argument constructor
        /// runs.
        /// </summary>
        public static string workflowToLoad = string.Empty;
        public static bool uninstallMode = false;

        public App()
        {
            Logger.Log(Level.Verbose, "Loading base dictionary.");
            var resourceDict = new ResourceDictionary { Source = new Uri("pack://application:,,,/DraleLio.Installer.Core;component/ResourceDictionary/InstallerDictionary.xaml") };
            Application.Current.Resources.MergedDictionaries.Add(resourceDict);
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so no resource dictionary is merged
        /// here.
        /// </summary>
        public App(string workflowName, bool uninstall)
        {
            workflowToLoad = workflowName;
            uninstallMode = uninstall;
        }
    }
}
