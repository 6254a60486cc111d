/*
 * Finds plugin classes in assemblies, creates one instance of each, and starts or stops them in
 * dependency order while raising lifecycle events. Run searches the Plugins folder beside the
 * application, stores the descriptors in PluginDescriptors, then calls Start on each one. Start
 * and Stop build a PluginDescriptorLink tree with the two CreateDependencyChain methods and pass
 * it to StartLink or StopLink, which recurse back into Start or Stop for every node, children
 * first. The static methods read PluginDescriptors and raise events only through Instance, so
 * descriptors or handlers on any other instance are not seen by them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using YourSiteExplorer.Plugins;

namespace YourSiteExplorer.Plugins
{
    public sealed class PluginHostingEngine : IDisposable
    {
        private static readonly PluginHostingEngine instance = new PluginHostingEngine();

        public PluginHostingEngine()
        {

        }

        /// <summary>
        /// Null until Run assigns it, and Start and Stop pass it to the chain builders when they
        /// walk dependencies or dependents, so it has to be filled before those calls.
        /// </summary>
        public List<PluginDescriptor> PluginDescriptors { get; set; }

        public static PluginHostingEngine Instance
        {
            get { return instance; }
        }

        public event PluginDescriptorEventHandler PluginStarted;

        public event PluginDescriptorEventHandler PluginStopped;

        public event PluginDescriptorEventHandler PluginInstalled;

        public event PluginDescriptorEventHandler PluginUninstalled;

        /// <summary>
        /// this does stuff that installs a plugin
        /// </summary>
        /// <param name="descriptor"></param>
        internal static void Install(PluginDescriptor descriptor, bool ignoreHistory, IProgressViewer progressViewer)
        {
            ProgressViewer.SetMessage(progressViewer, "Loading " + descriptor.MetaData.Title);

            // Let the plugin know it's being installed.
            descriptor.Plugin.OnInstalling(null, EventArgs.Empty);

            // Let the plugin know that it's been installed.
            descriptor.Plugin.OnInstalled(null, EventArgs.Empty);

            // Mark the PluginDescriptor as installed
            descriptor.m_isUnloaded = false;

            // announce
            Instance.OnPluginInstalled(Instance, new PluginDescriptorEventArgs(descriptor));

            ProgressViewer.SetMessage(progressViewer, descriptor.MetaData.Title + " installed successfully.");
        }

        public static List<PluginDescriptor> SearchForPlugins(PluginSearchProvider search, IProgressViewer progressViewer)
        {
            List<PluginDescriptor> list = new List<PluginDescriptor>();

            try
            {
                ProgressViewer.SetMessage(progressViewer, "Searching assemblies for exported Plugins...");

                // This is static state on PluginProvider, and it is set here before every search.
                PluginProvider.LocationAlgorithm = PluginLocationAlgorithms.LocateUsingMetadata;
                List<RuntimeClassProviderEventArgs> plugins = PluginProvider.FindPlugins(search, progressViewer);

                // attempt to crate an instance of each detected plugin and create the corresponding host wrapper.
                foreach (RuntimeClassProviderEventArgs e in plugins)
                {
                    // A failure for one type is traced and that type is skipped, so one broken
                    // plugin does not keep the others from loading, while failures inside
                    // FindPlugins are traced and rethrown by the outer catch.
                    try
                    {
                        Object obj = CreatePlugin(e.Type, progressViewer);
                        // Null means the type has no public parameterless constructor, and it is
                        // left out of the list.
                        if (obj != null)
                        {
                            // A type that does not implement IPlugin fails this cast and is
                            // skipped by the catch below.
                            PluginDescriptor descriptor = new PluginDescriptor(e.Type, ((IPlugin)obj));
                            list.Add(descriptor);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
                throw;
            }
            return list;
        }

        internal static object CreatePlugin(Type t, IProgressViewer progressViewer)
        {
            try
            {
                // Type.EmptyTypes asks for a public constructor taking no arguments, and a type
                // without one falls through to return null.
                ConstructorInfo ctor = t.GetConstructor(Type.EmptyTypes);
                if (null != ctor)
                {
                    ProgressViewer.SetMessage(progressViewer, "Creating instance of '" + t.Name + "'");
                    object obj = ctor.Invoke(new object[] { });
                    if (null != obj) return obj;
                }
            }
            catch (Exception ex)
            {
                // Guards the message because a null type already makes GetConstructor throw, which
                // lands here.
                if (null != t)
                    Trace.WriteLine("Failed to create an instance of '" + t.FullName + "'");

                Trace.WriteLine(ex);
                // Rethrown so SearchForPlugins traces it again and skips this type.
                throw;
            }
            return null;
        }

        public static void SaveAll()
        {
        }



        public static bool Start(PluginDescriptor descriptor, bool startDependenciesFirst, IProgressViewer progressViewer)
        {
            try
            {
                // A null descriptor or any of these flags makes Start return false without
                // touching the plugin.
                if (descriptor != null && !descriptor.IsUninstalled &&
                    !descriptor.IsMissingDependency && !descriptor.IsCircularlyDependent &&
                    !descriptor.IsDependentOnTypeThatIsMissingDependency &&
                    !descriptor.IsDependentOnTypeThatIsCircularlyDependent)
                {
                    if (!descriptor.IsStarted)
                    {
                        bool startable = true;
                        // The chain's root is this descriptor, so StartLink starts every
                        // dependency first and then this plugin too, and the IsStarted recheck
                        // below finds it running so it is not started twice. Example: A depends on
                        // B and B on C, so the tree is A→B→C and StartLink starts C, then B, then
                        // A.
                        if (startDependenciesFirst)
                        {
                            PluginDescriptorLink link = CreateDependencyChainForPluginsThatThisPluginDependsOn( descriptor, Instance.PluginDescriptors);
                            startable = StartLink(link, progressViewer);
                        }

                        if (startable && !descriptor.IsStarted)
                        {
                            ProgressViewer.SetMessage(progressViewer, "Starting the '" + descriptor.MetaData.Title + "' Plugin...");
                            // Install runs before OnStart, so a plugin sees OnInstalling,
                            // OnInstalled and OnStart in that order.
                            Install(descriptor, false, progressViewer);
                            descriptor.Plugin.OnStart(null, EventArgs.Empty);
                            // Set only after OnStart returns, so if OnStart throws the flag stays
                            // false and the catch below traces and rethrows.
                            descriptor.m_isStarted = true;
                            Instance.OnPluginStarted(Instance, new PluginDescriptorEventArgs(descriptor));
                            ProgressViewer.SetMessage(progressViewer, descriptor.MetaData.Title + " started successfully.");
                            return true;
                        }
                    }
                    // Reached when the plugin was already running, which includes having just been
                    // started as the root of its own chain above.
                    return true;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
                throw;
            }
            return false;
        }

        /// <summary>
        /// Unlike Start, exceptions here are traced and swallowed, so failures show up as a false
        /// result, and a null descriptor throws inside the try and also returns false. A plugin
        /// that is not started returns true at once.
        /// </summary>
        public static bool Stop(PluginDescriptor descriptor, bool stopDependentsFirst, IProgressViewer progressViewer)
        {
            try
            {
                if (descriptor.IsStarted)
                {
                    bool stoppable = true;
                    // The dependents tree has this plugin at its root, so StopLink stops the
                    // deepest dependents first and then this plugin, and the recheck below skips
                    // it.
                    if (stopDependentsFirst)
                    {
                        PluginDescriptorLink link = CreateDependencyChainForPluginsThatDependOnThisPlugin( descriptor, Instance.PluginDescriptors);
                        stoppable = StopLink(link, progressViewer);
                    }

                    if (stoppable && descriptor.IsStarted)
                    {
                        ProgressViewer.SetMessage(progressViewer, "Stopping the '" + descriptor.MetaData.Title + "' Plugin...");
                        descriptor.Plugin.OnStop(null, EventArgs.Empty);
                        descriptor.m_isStarted = false;
                        Instance.OnPluginStopped(Instance, new PluginDescriptorEventArgs(descriptor));
                        ProgressViewer.SetMessage(progressViewer, descriptor.MetaData.Title + " stopped successfully.");
                        return true;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
            return false;
        }

        /// <summary>
        /// For each type in Dependencies, every descriptor with that exact Type becomes a child,
        /// built recursively. There is no visited set, so a cycle would recurse without end; Start
        /// calls this only after its circular-dependency flags are false. A shared dependency
        /// appears once per path: if A needs B and C and both need D, D sits under B and under C,
        /// and the second Start on D returns true because D is already started.
        /// </summary>
        public static PluginDescriptorLink CreateDependencyChainForPluginsThatThisPluginDependsOn(PluginDescriptor descriptor, List<PluginDescriptor> descriptors)
        {
            PluginDescriptorLink link = new PluginDescriptorLink(descriptor);

            foreach (Type type in descriptor.Dependencies)
            {
                foreach (PluginDescriptor d in descriptors)
                {
                    if (Object.Equals(d.Type, type))
                    {
                        PluginDescriptorLink subLink = CreateDependencyChainForPluginsThatThisPluginDependsOn( d, descriptors);
                        link.Links.Add(subLink);
                    }
                }
            }

            return link;
        }

        /// <summary>
        /// Builds the reverse tree: every descriptor listing this plugin's Type among its
        /// Dependencies becomes a child, recursively, so the leaves are plugins nothing else
        /// depends on. Dependents flagged IsCircularlyDependent are left out of the tree.
        /// </summary>
        public static PluginDescriptorLink CreateDependencyChainForPluginsThatDependOnThisPlugin(PluginDescriptor descriptor, List<PluginDescriptor> descriptors)
        {
            PluginDescriptorLink link = new PluginDescriptorLink(descriptor);

            foreach (PluginDescriptor d in descriptors)
            {
                foreach (Type type in d.Dependencies)
                {
                    if (Object.Equals(descriptor.Type, type) && !d.IsCircularlyDependent)
                    {
                        PluginDescriptorLink subLink = CreateDependencyChainForPluginsThatDependOnThisPlugin( d, descriptors);
                        link.Links.Add(subLink);
                    }
                }
            }

            return link;
        }

        /// <summary>
        /// Post-order walk: each child subtree must start before its parent, and the first child
        /// that fails ends the loop and leaves the parent unstarted. A node without children goes
        /// straight to Start, and a null link returns false. Start gets false for
        /// startDependenciesFirst because the tree already holds the dependencies.
        /// </summary>
        internal static bool StartLink(PluginDescriptorLink link, IProgressViewer progressViewer)
        {
            if (link != null)
            {
                bool startable = true;
                foreach (PluginDescriptorLink sublink in link.Links)
                {
                    startable = StartLink(sublink, progressViewer);
                    if (!startable) break;
                }
                if (startable)
                {
                    return Start(link.Descriptor, false, progressViewer);
                }
            }
            return false;
        }

        /// <summary>
        /// Same post-order walk for stopping: dependents stop before the plugin they rely on, and
        /// the first failure leaves the later siblings and the parent running.
        /// </summary>
        internal static bool StopLink(PluginDescriptorLink link, IProgressViewer progressViewer)
        {
            if (link != null)
            {
                bool stoppable = true;
                foreach (PluginDescriptorLink sublink in link.Links)
                {
                    stoppable = StopLink(sublink, progressViewer);
                    if (!stoppable) break;
                }

                if (stoppable)
                {
                    return Stop(link.Descriptor, false, progressViewer);
                }

            }
            return false;
        }

        private void OnPluginStarted(object sender, PluginDescriptorEventArgs e)
        {
            // Checked for null because invoking an event that has no subscribers would throw.
            if (PluginStarted != null) PluginStarted(sender, e);
        }
        private void OnPluginStopped(object sender, PluginDescriptorEventArgs e)
        {
            if (PluginStopped != null) PluginStopped(sender, e);
        }
        private void OnPluginInstalled(object sender, PluginDescriptorEventArgs e)
        {
            if (PluginInstalled != null) PluginInstalled(sender, e);
        }
        private void OnPluginUninstalled(object sender, PluginDescriptorEventArgs e)
        {
            if (PluginUninstalled != null) PluginUninstalled(sender, e);
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose(bool) is empty, so disposal does no cleanup.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Complete the disposal of this object and any disposable fields it contains.
        /// </summary>
        /// <param name="disposing">True to dispose of any disposable fields and True to indicate an explicit call to Dispose.</param>
        private void Dispose(bool disposing)
        {
        }

        #endregion

        public void Run(IProgressViewer progressViewer)
        {
            // Looks for *.dll files in the Plugins folder under the startup path. The list is
            // stored before any plugin starts because Start reads PluginDescriptors through
            // Instance when it builds dependency chains.
            PluginDescriptors = SearchForPlugins(new PluginSearchProvider("Plugins", System.IO.Path.Combine(Application.StartupPath, "Plugins"), "*.dll", false, true), progressViewer);

            foreach (PluginDescriptor descriptor in PluginDescriptors)
            {
                // Return values are ignored, and a plugin already started as a dependency of an
                // earlier entry just returns true here.
                Start(descriptor, true, progressViewer);
            }
        }


    }
}
