using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace SqlFunctions
{
    internal sealed class AssemblyTypeLoader : FunctionDispatcher
    {
        #region Fields

        private ConnectorCache _cache;
        private ErrorLogger2 mLogger;

        #endregion Fields

        #region Constructors

        public AssemblyTypeLoader(string basePath, ErrorLogger2 logger)
        {
            mLogger = logger;
            _cache = new ConnectorCache(logger);
            this.LoadPlugins(basePath);
        }

        #endregion Constructors

        #region Delegates and Events

        private delegate FunctionDispatcher AssemblyHandler(Assembly assembly);

        #endregion Delegates and Events

        #region Methods

        /// <summary>Returns the cached dispatcher for <paramref name="assemblyName"/>, or loads the assembly and registers its types.</summary>
        /// <param name="assemblyName">Provides the name of the assembly that should be loaded</param>
        /// <returns>Returns the <see cref="FunctionDispatcher"/> for the assembly, or null if it could not be located.</returns>
        public FunctionDispatcher LoadAssembly(string assemblyName)
        {
            try
            {
                FunctionDispatcher dispatcher = _cache.GetConnectorByName(assemblyName);
                if (dispatcher == null)
                {
                    Assembly assembly = Assembly.Load(assemblyName);
                    dispatcher = this.DiscoverTypes(assembly);
                }
                return dispatcher;
            }
            catch (System.Exception ex)
            {
                try
                {
                    Assembly assembly = Assembly.LoadWithPartialName(assemblyName);
                    return this.DiscoverTypes(assembly);
                }
                catch (System.Exception)
                {
                    if (mLogger != null && assemblyName != null)
                    {
                        mLogger.LogException("Assembly " + assemblyName + " could not be located.", ex);
                    }
                    return null;
                }
            }
        }

        /// <summary>Finds the type information for the provided <paramref name="typeName"/> value.</summary>
        /// <param name="typeName">Name of the type to be discovered.</param>
        /// <param name="flags">Kind of type to look up.</param>
        /// <returns>Returns the <see cref="MethodLocator"/> for the type, or null.</returns>
        public MethodLocator FindType(string typeName, int flags)
        {
            MethodLocator typeInfo;
            Type type;

            typeInfo = _cache.FindByKind(typeName, flags);
            if (typeInfo == null)
            {
                type = System.Type.GetType(typeName, false, true);
                if (type != null)
                {
                    typeInfo = new MethodLocator();
                    typeInfo.TargetType = type;
                    this.DiscoverTypes(type.Assembly);
                }
            }

            return typeInfo;
        }

        /// <summary>Discovers the assemblies of the known locations.</summary>
        public void RegisterHandlers()
        {
            this.DiscoverGacAssemblies(new AssemblyHandler(this.DiscoverTypes));
            this.DiscoverBinAssemblies(new AssemblyHandler(this.DiscoverTypes));
            this.DiscoverPluginAssemblies(new AssemblyHandler(this.DiscoverTypes));
        }
        /// <summary>Discovers all data providers and services in the provided basePath.</summary>
        /// <param name="basePath">Location where all service handlers and data providers exist</param>
        public void LoadPlugins(string basePath)
        {
            bool isEmpty = basePath == null || basePath.Length == 0;
            if (isEmpty)
            {
                return;
            }
            this.RegisterHandlers();
            DiscoverAssemblies(System.IO.Directory.GetFiles(basePath, "*.dll"), new AssemblyHandler(DiscoverTypes));
            DiscoverAssemblies(System.IO.Directory.GetFiles(basePath, "*.exe"), new AssemblyHandler(DiscoverTypes));

            ScriptLoader loader = new ScriptLoader(basePath, mLogger);
            ObjectList entries = loader.LoadConnectors();
            for (int i = 0; i < entries.ItemCount(); i++)
            {
                ConnectorEntry entry = (ConnectorEntry)entries.ItemAt(i);
                _cache.GetOrCreateConnector(entry);
            }
        }
        /// <summary>Loads the assemblies at the provided <paramref name="filePaths"/>.</summary>
        /// <param name="filePaths">Paths of the assembly files</param>
        /// <param name="handler">Method thats invoked to discover the assembly types</param>
        private void DiscoverAssemblies(System.Collections.Generic.IList<string> filePaths, AssemblyHandler handler)
        {
            foreach (string filepath in filePaths)
            {
                try
                {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(filepath);
                    handler(assembly);
                }
                catch (System.Exception ex)
                {
                    if (mLogger != null && filepath != null)
                    {
                        mLogger.LogException("Assembly " + filepath + " could not be loaded.", ex);
                    }
                }
            }
        }
        /// <summary>Discovers assemblies in the relative search paths of the application domain</summary>
        /// <param name="handler">Method thats invoked to discover the assembly types</param>
        private void DiscoverBinAssemblies(AssemblyHandler handler)
        {
            string s1 = AppDomain.CurrentDomain.BaseDirectory;
            string relativeSearchPath = AppDomain.CurrentDomain.RelativeSearchPath;
            string[] colBinPaths;
            if (relativeSearchPath != null)
            {
                colBinPaths = relativeSearchPath.Split(';');
                foreach (string s3 in colBinPaths)
                {
                    string s2 = s3;
                    if (!Path.IsPathRooted(s3))
                    {
                        s2 = Path.Combine(s1, s3);
                    }
                    try
                    {
                        this.DiscoverAssemblies(Directory.GetFiles(s2, "*.dll"), handler);
                        this.DiscoverAssemblies(Directory.GetFiles(s2, "*.exe"), handler);
                    }
                    catch (System.Exception ex)
                    {
                        if (mLogger != null)
                        {
                            mLogger.LogException("Error in loading types from the bin folder.", ex);
                        }
                    }
                }
            }
        }
        private void DiscoverPluginAssemblies(AssemblyHandler handler)
        {
        }
        private void DiscoverGacAssemblies(AssemblyHandler handler)
        {
        }
        /// <summary>Registers the types of the provided <paramref name="assembly"/> in the connector cache.</summary>
        /// <param name="assembly"><see cref="Assembly"/> to be discovered.</param>
        private FunctionDispatcher DiscoverTypes(System.Reflection.Assembly assembly)
        {
            try
            {
                return _cache.RegisterAssembly(assembly);
            }
            catch (System.Exception ex)
            {
                if (mLogger != null && assembly != null)
                {
                    mLogger.LogException("Types from the assembly " + assembly.FullName + " could not be discovered.", ex);
                }
                throw ex;
            }
        }

        #endregion Methods
    }
}
