using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using jaltaRen.BAL.Settings;

namespace DraleLio.Installer.Core.Utilities
{
    public static partial class Utility
    {
        /// <summary>
        /// A page tooltip: the bold header over the wrapped body text.
        /// </summary>
        public static StackPanel CreateToolTip(string header, string body)
        {
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = header, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 4) });
            panel.Children.Add(new TextBlock { Text = body, TextWrapping = TextWrapping.Wrap, MaxWidth = 400 });
            return panel;
        }

        /// <summary>
        /// The packages this machine has installed, by the Installed flag SynchronizeRegistryTask sets
        /// for each deployment type.
        /// </summary>
        public static IEnumerable<string> ListDeployedPackages()
        {
            var packages = new List<string>();
            if (SettingsServerWrapper.Installed) packages.Add("Enterprise Server");
            if (SettingsRemoteServerWrapper.Installed) packages.Add("Remote Server");
            if (SettingsClientWrapper.Installed) packages.Add("Client Component Pack");
            if (SettingsArchiveWrapper.Installed) packages.Add("Archive Server");
            return packages;
        }
    }
}
