/*
 * Finds plugin types by scanning a folder tree, loading each .dll and .exe file for reflection
 * only and keeping every type that has an interface named IProservPlugin. The scan returns pairs
 * of file path and type full name, and Load takes them in that same shape. Load creates each type
 * in the current domain, calls LoadPlugin with the settings object and records the instance.
 * Update passes new settings to each recorded instance that is still live, and Unload stops an
 * instance and clears its reference. The loader and the settings are single, lazily created
 * objects shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using jaltaRen.CallControl.Toolkit;
using jaltaRen.CallControl.Toolkit.Proserv;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Extensions.PluginFramework
{

    public class ProservPluginLoader : MarshalByRefObject
    {
        /// <summary>
        /// Guards lazy creation of the single loader, so two threads reading Instance at once get
        /// the same object.
        /// </summary>
        private static readonly object mSafethread = new object();
        public List<ProservPluginInstance> ProservPluginInstanceList { get; protected set; }
        public ProservPluginSettings ProservPluginSettings { get; protected set; }

        /// <summary>
        /// Used here only to log the connection state when Load starts.
        /// </summary>
        public DeviceManager DeviceMgr { get { return DeviceManager.Instance; } }
        private static ProservPluginLoader mInstance;
        private string mPluginLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @".\Plugins\";

        public string PluginLocation
        {
            get { return mPluginLocation; }
            // A null or empty value is ignored and the previous location is kept.
            set { if (!string.IsNullOrEmpty(value)) mPluginLocation = value; }
        }


        public static ProservPluginLoader Instance
        {
            get
            {
                lock (mSafethread)
                {
                    if (mInstance == null)
                    {
                        mInstance = new ProservPluginLoader();
                    }
                    return mInstance;

                }
            }
        }

        private ProservPluginLoader() { }

        /// <summary>
        /// Resolves dependencies of assemblies loaded for reflection only. It looks first in the
        /// plugin folder, then by full name: with PluginLocation "C:\App\Plugins\",
        /// GetDirectoryName gives "C:\App\Plugins", so a request for Foo checks
        /// "C:\App\Plugins\Foo.dll".
        /// </summary>
        private Assembly MyReflectionOnlyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            AssemblyName an = new AssemblyName(args.Name);

            // Build the path of the assembly from where it has been requested
            string path = Path.Combine(Path.GetDirectoryName(PluginLocation), an.Name + ".dll");

            // Load the assembly from the specified path. 
            // Return the loaded assembly.
            if (File.Exists(path))
                return Assembly.ReflectionOnlyLoadFrom(path);
            else
                return Assembly.ReflectionOnlyLoad(args.Name);
        }

        /// <summary>
        /// Returns one entry per matching interface per type, as [folder + "\" + file name, type
        /// full name], the shape Load expects in a[0] and a[1].
        /// </summary>
        public List<string[]> GetPluginList()
        {
            AppDomain curDomain = AppDomain.CurrentDomain;

            // Reflection-only loads do not resolve dependencies on their own, so the handler must
            // be in place before any file is scanned.
            curDomain.ReflectionOnlyAssemblyResolve += new ResolveEventHandler(MyReflectionOnlyResolveEventHandler);

            // Adds the root and every subfolder to the domain's private probing path, so a
            // plugin's dependencies can be found when it is later created.
            AppDomain.CurrentDomain.AppendPrivatePath(mPluginLocation);
            List<string[]> availableTypes = new List<string[]>();
            foreach (string folder in CreatePluginFolderList(mPluginLocation))
            {
                Logger.Log(Level.DEBUG, @"Springboard:Load(): Appending directory to AppDomain path[" + folder.ToString() + "]");
                AppDomain.CurrentDomain.AppendPrivatePath(folder);

            }
            foreach (string folder in CreatePluginFolderList(PluginLocation))
            {


                DirectoryInfo directory = new DirectoryInfo(folder);
                foreach (FileInfo file in directory.GetFiles())
                {
                    Type[] types = null;
                    try
                    {
                        // Extensions are compared in lower case, so ".DLL" and ".Exe" match as
                        // well.
                        if (file.Name.ToLower().EndsWith(".dll") || file.Name.ToLower().EndsWith(".exe"))
                        {
                            // The reflection-only context lets the types be inspected without
                            // running any of their code.
                            Assembly asmb = Assembly.ReflectionOnlyLoadFrom(file.FullName);
                            types = asmb.GetTypes();
                            foreach (Type t in types)
                            {
                                foreach (Type inter in t.GetInterfaces())
                                {
                                    // The match is by simple name only, so an interface called
                                    // IProservPlugin in any namespace counts.
                                    if (inter.Name == @"IProservPlugin")
                                    {
                                        if (!availableTypes.Contains(new string[] { folder + "\\" + file.Name, t.FullName }))
                                        {
                                            Logger.Log(Level.DEBUG, @"Springboard:GetPluginList(): Adding Assembly to list [" + folder + "\\" + file.Name + @"]");
                                            availableTypes.Add(new string[] { folder + "\\" + file.Name, t.FullName });
                                        }
                                    }
                                }
                            }
                        }


                    }
                    catch (FileLoadException)
                    {
                    }
                    catch (ReflectionTypeLoadException e)
                    {

                        // Only the first loader exception is logged. The file's types are skipped
                        // and the scan moves on to the next file.
                        Logger.Log(Level.ERROR, string.Format("Springboard:GetPluginList(): Error[{0}]", e.LoaderExceptions[0].ToString()));
                    }
                    catch (BadImageFormatException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return availableTypes;
        }

        /// <summary>
        /// Wraps a single [path, type name] pair in a list so that both overloads share one path.
        /// </summary>
        public void Load(string[] strAssembly, ProservPluginSettings pps)
        {
            List<string[]> type = new List<string[]>();
            type.Add(strAssembly);
            Load(type, pps);
        }

        /// <summary>
        /// An entry that fails at any step is logged and skipped, and the rest still load.
        /// </summary>
        public void Load(List<string[]> lAssembly, ProservPluginSettings pps)
        {
            Logger.Log(Level.DEBUG, "DevMan is connected = " + DeviceMgr.IsConnected);
            // Instances from an earlier Load stay in the list, so they can still be updated and
            // unloaded through this loader.
            if (ProservPluginInstanceList == null)
                ProservPluginInstanceList = new List<ProservPluginInstance>();
            this.ProservPluginSettings = pps;
            try
            {
                foreach (string[] a in lAssembly)
                {
                    try
                    {
                        Logger.Log(Level.DEBUG, string.Format("Load(): Loading Assembly[{0}] Type[{1}]", a[0], a[1]));
                        // The type must implement this exact IProservPlugin, or the cast throws
                        // and the entry is logged as an error.
                        IProservPlugin plugin = (IProservPlugin)AppDomain.CurrentDomain.CreateInstanceFrom(a[0], a[1]).Unwrap();
                        // LoadPlugin runs before the instance is recorded, so a plugin whose
                        // LoadPlugin throws is never added to the list.
                        plugin.LoadPlugin(pps);
                        ProservPluginInstance pfi = new ProservPluginInstance();
                        pfi.PluginInstance = plugin;
                        ProservPluginInstanceList.Add(pfi);
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.ERROR, string.Format("Load(): Error[{0}]", e));
                    }
                }
            }
            catch (ReflectionTypeLoadException e)
            {
                Logger.Log(Level.ERROR, string.Format("Load(): Error[{0}]", e.LoaderExceptions[0].ToString()));
            }


        }

        /// <summary>
        /// The settings are stored even when nothing has been loaded yet, so a later Load does not
        /// replace them unless it is given others.
        /// </summary>
        public void Update(ProservPluginSettings pps)
        {
            this.ProservPluginSettings = pps;
            if (ProservPluginInstanceList == null) return;
            try
            {
                // Any exception from UpdatePlugin other than ReflectionTypeLoadException leaves
                // the loop and reaches the caller, and plugins later in the list are then not
                // updated.
                foreach (ProservPluginInstance pInstance in ProservPluginInstanceList)
                {
                    IProservPlugin plugin = (IProservPlugin)pInstance.PluginInstance;
                    // Entries cleared by Unload hold null and are passed over.
                    if (plugin != null)
                        plugin.UpdatePlugin(pps);
                }
            }
            catch (ReflectionTypeLoadException e)
            {
                Logger.Log(Level.ERROR, string.Format("Springboard:Update(): Error[{0}]", e.LoaderExceptions[0].ToString()));
            }


        }

        private void ProservPluginInstanceListAdd(ProservPluginInstance ppi)
        {
            lock (this)
            {
                ProservPluginInstanceList.Add(ppi);
            }
        }

        public void Unload(ProservPluginInstance pluginInstance)
        {
            List<ProservPluginInstance> mPluginInstance = new List<ProservPluginInstance>();
            mPluginInstance.Add(pluginInstance);
            Unload(mPluginInstance);

        }




        /// <summary>
        /// A null list does nothing. Errors are swallowed per entry, so a failed or repeated unload
        /// does not stop the others.
        /// </summary>
        public void Unload(List<ProservPluginInstance> lPluginInstance)
        {
            if (lPluginInstance != null)
            {
                foreach (ProservPluginInstance p in lPluginInstance)
                {
                    try
                    {
                        ((IProservPlugin)p.PluginInstance).UnloadPlugin();
                        // The entry stays in the list with a null instance, which a later Update
                        // skips.
                        p.PluginInstance = null;
                    }
                    catch { }
                }
            }
        }


        /// <summary>
        /// Walks the tree depth first. The root comes first and each folder is followed by its own
        /// subfolders, e.g. Plugins, Plugins\A, Plugins\A\A1, Plugins\B, though the order of
        /// siblings depends on GetDirectories.
        /// </summary>
        public List<string> CreatePluginFolderList(string root)
        {
            List<string> mlist = new List<string>();
            try
            {
                DirectoryInfo rootDirectory = new DirectoryInfo(root);
                // GetDirectories runs before the root is added, so a missing root gives an empty
                // list rather than a list holding only the root.
                DirectoryInfo[] myDirs = rootDirectory.GetDirectories();
                mlist.Add(rootDirectory.FullName);
                foreach (DirectoryInfo dir in myDirs)
                {

                    if (dir.Exists)
                    {
                        // If the recursive call fails for a subfolder, it returns an empty list
                        // and the parent's other folders are still gathered.
                        mlist.AddRange(CreatePluginFolderList(dir.FullName));
                    }
                }
            }
            catch (DirectoryNotFoundException)
            {
                Logger.Log(Level.DEBUG, string.Format("CreatePluginFolderList(): No Plugins folder found, returning directories found folders"));
            }
            catch (Exception ex)
            {
                // Errors other than a missing folder, such as denied access, are logged at error
                // level and the folders found so far are returned.
                Logger.Log(Level.ERROR, string.Format("CreatePluginFolderList(): No Plugins folder found - Error[{0}]", ex));


            }
            return mlist;
        }

    }

    /// <summary>
    /// Holds the values given to each plugin on load and update, shared as one process-wide object
    /// by reference.
    /// </summary>
    public class ProservPluginSettings : MarshalByRefObject
    {
        private static readonly object safethread = new object();

        private static ProservPluginSettings m_Instance;
        public static ProservPluginSettings Instance
        {
            get
            {
                lock (safethread)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new ProservPluginSettings();
                    }
                    return m_Instance;
                }
            }
        }

        private ProservPluginSettings() { }

        /// <summary>
        /// Load and Update hand this object to the plugins, so a change to these properties is seen
        /// by every plugin holding it.
        /// </summary>
        public bool FromSpringboard { get; set; }

        public ProservUnifiedLoginData ProservUnifiedLoginData { get; set; }

        public Point Point { get; set; }




    }
}
