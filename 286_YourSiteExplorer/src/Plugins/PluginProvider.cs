using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using YourSiteExplorer.Plugins.Attributes;

namespace YourSiteExplorer.Plugins
{
    /// <summary>
    /// Finds the plugin classes in the assemblies that a search provider names. Enumeration takes
    /// every public class that implements IPlugin; metadata also leaves out the classes whose
    /// PluginVisibility attribute hides them from the host.
    /// </summary>
    public static class PluginProvider
    {
        public static PluginLocationAlgorithms LocationAlgorithm { get; set; }

        public static List<RuntimeClassProviderEventArgs> FindPlugins(PluginSearchProvider search, IProgressViewer progressViewer)
        {
            List<RuntimeClassProviderEventArgs> found = new List<RuntimeClassProviderEventArgs>();
            foreach (FileInfo file in search.Search())
            {
                ProgressViewer.SetMessage(progressViewer, "Searching '" + file.Name + "'");
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file.FullName).GetExportedTypes();
                }
                catch (Exception ex)
                {
                    // A file that is no .NET assembly, or whose references are missing, is skipped.
                    Trace.WriteLine(ex);
                    continue;
                }
                foreach (Type type in types)
                {
                    if (!type.IsClass || type.IsAbstract || !typeof(IPlugin).IsAssignableFrom(type)) continue;
                    if (LocationAlgorithm == PluginLocationAlgorithms.LocateUsingMetadata)
                    {
                        PluginVisibilityAttribute visibility = new PluginAttributeReader(type).GetPluginHostVisibilityAttribute();
                        if (visibility != null && !visibility.Visible) continue;
                    }
                    found.Add(new RuntimeClassProviderEventArgs(type));
                }
            }
            return found;
        }
    }
}
