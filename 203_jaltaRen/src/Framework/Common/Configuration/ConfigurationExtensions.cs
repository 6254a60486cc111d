using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.Configuration
{
    /// <summary>
    /// Lets a settings class follow the shared settings at run time: when its provider reports a
    /// change, the values are reloaded and PropertyChanged is raised for each one that changed.
    /// </summary>
    public static class ConfigurationExtensions
    {
        public static void WatchConfiguration(this ApplicationSettingsBase aSettings)
        {
            // Reading Properties creates and initializes the providers the class names.
            if (aSettings.Properties.Count == 0)
            {
                return;
            }

            EventHandler<EventArgs> lHandler = (aSender, aArgs) => ReloadAndNotify(aSettings);
            lock (sHandlers)
            {
                sHandlers[aSettings] = lHandler;
            }

            foreach (SettingsProvider lProvider in aSettings.Providers)
            {
                if (lProvider is GlobalApplicationSettingsProvider)
                {
                    ((GlobalApplicationSettingsProvider)lProvider).SettingsChanged += lHandler;
                }
                else if (lProvider is SqlSettingsProvider)
                {
                    ((SqlSettingsProvider)lProvider).SettingsChanged += lHandler;
                }
            }
        }

        /// <summary>Stops following the shared settings that WatchConfiguration subscribed to.</summary>
        public static void StopWatchingConfiguration(this ApplicationSettingsBase aSettings)
        {
            EventHandler<EventArgs> lHandler;
            lock (sHandlers)
            {
                if (!sHandlers.TryGetValue(aSettings, out lHandler))
                {
                    return;
                }
                sHandlers.Remove(aSettings);
            }

            foreach (SettingsProvider lProvider in aSettings.Providers)
            {
                if (lProvider is GlobalApplicationSettingsProvider)
                {
                    ((GlobalApplicationSettingsProvider)lProvider).SettingsChanged -= lHandler;
                }
                else if (lProvider is SqlSettingsProvider)
                {
                    ((SqlSettingsProvider)lProvider).SettingsChanged -= lHandler;
                }
            }
        }

        private static readonly Dictionary<ApplicationSettingsBase, EventHandler<EventArgs>> sHandlers = new Dictionary<ApplicationSettingsBase, EventHandler<EventArgs>>();

        private static void ReloadAndNotify(ApplicationSettingsBase aSettings)
        {
            try
            {
                Dictionary<string, object> lOldValues = aSettings.Properties.Cast<SettingsProperty>().ToDictionary(aProperty => aProperty.Name, aProperty => aSettings[aProperty.Name]);
                aSettings.Reload();
                foreach (KeyValuePair<string, object> lOld in lOldValues)
                {
                    object lNewValue = aSettings[lOld.Key];
                    if (!Equals(lNewValue, lOld.Value))
                    {
                        // Setting the value through the indexer raises PropertyChanged for it.
                        aSettings[lOld.Key] = lNewValue;
                    }
                }
            }
            catch (Exception lEx)
            {
                Logger.Log(Level.Warning, "Reloading settings {0} failed: {1}", aSettings.GetType(), lEx);
            }
        }
    }
}
