/*
 * Discovers recorder plugin types once and caches them. The public entry point reads the install
 * directory from the 32-bit registry view, points a PluginLoader at the CallRecorders folder and
 * its config file, and turns each loaded plugin into a RecorderType keyed by its name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using jaltaRen.Framework.Common.PluginFramework;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.CallRecording
{
    public static class RecorderTypeFactory
    {
        /// <summary>
        /// Cached result shared by all callers. It is filled on the first call and reused until
        /// Clear resets it.
        /// </summary>
        private static RecorderTypeCollection mRecorderTypeMap;

        public static RecorderTypeCollection GetRecorderTypes()
        {
            using (var key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common"))
            {
                // If the registry key is missing, the path starts from the current directory.
                var installPath = string.Format(@"{0}Services\EnterpriseServer\CallRecorders\", key == null ? @".\" : key.GetValue("InstallDir"));
                // A missing folder gives an empty collection, and that empty result is cached like
                // any other.
                if (!Directory.Exists(installPath)) return GetRecorderTypes(null);
                return GetRecorderTypes(new PluginLoader(Path.Combine(installPath, Assembly.GetExecutingAssembly().GetName().Name + ".dll.config")) { VariableMap = { ["callRecordersDir"] = installPath } });
            }
        }

        internal static RecorderTypeCollection GetRecorderTypes(PluginLoader aLoader)
        {
            // While the cache is set, any loader passed in is ignored.
            return mRecorderTypeMap ?? (mRecorderTypeMap = new RecorderTypeCollection(LoadFrom(aLoader)));
        }

        internal static void Clear()
        {
            mRecorderTypeMap = null;
        }

        private static Dictionary<RecorderName, RecorderType> LoadFrom(PluginLoader aPluginLoader)
        {
            // ToDictionary throws if two plugins produce the same full name.
            if (aPluginLoader != null) return aPluginLoader.LoadPlugins<ICallRecorder>().Select(aCallRecorder => new RecorderType(aCallRecorder.GetType())).ToDictionary(aRecorderType => aRecorderType.Name);
            return new Dictionary<RecorderName, RecorderType>();
        }
    }
}
