/*
 * Creates the plugin instances listed in the "plugins" configuration section. A constructor opens
 * a configuration, reads the section and builds a case-insensitive map from its variables.
 * LoadPlugins finds the pluginType entry by type name and resolves each listed plugin to a Type.
 * It tries the type name first and otherwise loads an assembly whose path has its {name}
 * placeholders filled from the map. It then creates each plugin with Activator.CreateInstance, and
 * a missing section or unknown type yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Framework.Common.PluginFramework
{
    public class PluginLoader
    {
        private readonly PluginsSection mPluginConfig = null;

        public PluginLoader()
            : this(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None))
        {
        }

        /// <summary>
        /// The given path is mapped as the machine configuration file and opened on its own.
        /// </summary>
        public PluginLoader(string aConfigFile)
            : this(ConfigurationManager.OpenMappedMachineConfiguration(new ConfigurationFileMap(aConfigFile)))
        {
        }

        public PluginLoader(System.Configuration.Configuration aConfiguration)
        {
            // GetSection returns null when no "plugins" section exists; every later use checks for
            // null, so the loader then returns no plugins.
            mPluginConfig = (PluginsSection)aConfiguration.GetSection("plugins");
            BuildVariableMap();
        }

        public IDictionary<string, string> VariableMap
        {
            get;
            private set;
        }

        public IList<T> LoadPlugins<T>()
        {
            // The entry must use the full namespace-qualified name; Cast throws if a created
            // instance does not implement T.
            return LoadPlugins(typeof(T).FullName)
                .Cast<T>()
                .ToList();
        }

        public IList<object> LoadPlugins(string aType)
        {
            List<object> lResults = new List<object>();
            if (mPluginConfig != null)
            {
                PluginTypeElement lPluginTypeElement = mPluginConfig.PluginTypes[aType];
                if (lPluginTypeElement != null)
                {
                    string lBaseDirectory = lPluginTypeElement.BaseDirectory;
                    // Select is lazy, but AddRange enumerates it at once, so all plugins are
                    // created here and one failure stops the whole load.
                    lResults.AddRange(lPluginTypeElement.Plugins
                        .Cast<PluginElement>()
                        .Select(aPluginElement => Activator.CreateInstance(GetTypeFrom(lBaseDirectory, aPluginElement))));
                }
            }
            return lResults;
        }

        internal PluginsSection GetConfig()
        {
            return mPluginConfig;
        }

        private Type GetTypeFrom(string aBaseDirectory, PluginElement aPlugin)
        {
            // The assembly path is only used when this lookup by name returns null, though the
            // path is expanded either way.
            Type lType = Type.GetType(aPlugin.Type);
            string lAssemblyLocation = GetAssemblyLocation(aBaseDirectory, aPlugin);
            if (lType == null && !string.IsNullOrEmpty(lAssemblyLocation))
            {
                Assembly lAssembly = Assembly.LoadFrom(lAssemblyLocation);
                lType = lAssembly.GetType(aPlugin.Type);
            }

            if (lType == null)
            {
                // The message shows the location after variable expansion.
                throw new ArgumentException(
                    string.Format("Unable to load plugin {0} from location {1}", aPlugin.Type, lAssemblyLocation));
            }
            return lType;
        }

        private string GetAssemblyLocation(string aBaseDirectory, PluginElement aPlugin)
        {
            // A rooted location makes Path.Combine ignore the base directory. Example: with
            // variable stage = Release, the location {stage}/Foo.dll under base lib has {stage}
            // replaced by Release.
            StringBuilder lAssemblyLocation = new StringBuilder(Path.Combine(aBaseDirectory, aPlugin.Location));
            VariableMap.ForEach(aPair =>
            {
                // The placeholder is escaped so its braces match literally, and matching ignores
                // case. The evaluator inserts the value literally, so a "$" in it is not read as a
                // substitution. A value containing another placeholder is expanded only if that
                // variable comes later in enumeration order.
                string lExpanded = Regex.Replace(lAssemblyLocation.ToString(), Regex.Escape("{" + aPair.Key + "}"),
                    aMatch => aPair.Value, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                lAssemblyLocation.Clear().Append(lExpanded);
            });
            return lAssemblyLocation.ToString();
        }

        private void BuildVariableMap()
        {
            // The map is created even without a section, so GetAssemblyLocation can always
            // enumerate it; a repeated name keeps the last value.
            VariableMap = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            if (mPluginConfig != null)
            {
                mPluginConfig.Variables
                    .Cast<VariableElement>()
                    .ForEach(aVariable => VariableMap[aVariable.Name] = aVariable.Value);
            }
        }
    }
}
