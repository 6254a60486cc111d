/*
 * Puts double quotes around the executable path in the ImagePath value of two Windows service
 * keys, so a path containing spaces is read as a single program path. For the AppGw service the
 * whole value is quoted. For the second service only the first space-separated token, which must
 * end in .exe, is quoted, and the second token is kept as its argument. Values that already start
 * with a quote are left unchanged, a missing key only logs a warning, and errors are reported with
 * Warning severity.
 */
using jaltaRen.Framework.Common.Logging;
using Microsoft.Win32;

namespace DraleLio.Installer.Core.Actions
{
    public class AppendDoubleQuoteToApplicationPathTask : BaseActionTask
    {
        /// <summary>
        /// Injected so registry access can be replaced in tests; the parameterless constructor uses
        /// the real manager.
        /// </summary>
        private readonly jaltaRen.Framework.Common.Registry.IRegistryManager mRegistryManager;
        private const string MiXMLSubKeyPath = @"SYSTEM\CurrentControlSet\Services\AppGw";
        private const string ElasticsearchSubkeyPath = @"SYSTEM\CurrentControlSet\Services\elasticsearch-service-x64";
        private const string ImagePathKey = @"ImagePath";
        private const string quote = "\"";

        public AppendDoubleQuoteToApplicationPathTask( jaltaRen.Framework.Common.Registry.IRegistryManager registryManager)
        {
            mRegistryManager = registryManager;
        }
        public AppendDoubleQuoteToApplicationPathTask()
            : this(new jaltaRen.Framework.Common.Registry.RegistryManager())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            Logger.Log(Level.INFO, "Started AppendDoubleQuoteToApplicationPathTask");
            try
            {
                if(mRegistryManager.SubKeyExists(RegistryHive.LocalMachine,MiXMLSubKeyPath))
                { 
                    var keyValue = mRegistryManager.GetKeyValue(RegistryHive.LocalMachine, MiXMLSubKeyPath, ImagePathKey);
                    // Values that already start with a quote are skipped, so running the task
                    // twice does not add a second set of quotes. For example, C:\Program
                    // Files\App\gw.exe becomes "C:\Program Files\App\gw.exe".
                    if (!keyValue.StartsWith(quote))
                    {
                        var newValue = quote + keyValue + quote;
                        // Written back as ExpandString, so environment variables in the path are
                        // still expanded.
                        mRegistryManager.SetKeyValue(RegistryHive.LocalMachine, MiXMLSubKeyPath, ImagePathKey, newValue, RegistryValueKind.ExpandString);
                    }
                }
                else
                {
                    Logger.Log(Level.WARN, "AppendDoubleQuoteToApplicationPathTask, AppGW subkey doesn't exist in registry.");
                }

                if (mRegistryManager.SubKeyExists(RegistryHive.LocalMachine,ElasticsearchSubkeyPath))
                {
                    var keyValue = mRegistryManager.GetKeyValue(RegistryHive.LocalMachine, ElasticsearchSubkeyPath, ImagePathKey);
                    if (!keyValue.StartsWith(quote))
                    {
                        // Elasticsearch service has an argument as well.
                        var stringArray = keyValue.Split(' ');
                        // If the first token does not end in .exe, the value is left unchanged and
                        // an error is added.
                        if (stringArray[0].EndsWith(".exe"))
                        {
                            var newValue = quote + stringArray[0] + quote + " " + stringArray[1];
                            mRegistryManager.SetKeyValue(RegistryHive.LocalMachine, ElasticsearchSubkeyPath, ImagePathKey, newValue, RegistryValueKind.ExpandString);
                        }
                        else
                        {
                            Logger.Log(Level.ERROR, "elasticsearch-service-x64 registry subkey doesn't contain correct ImagePath value becasue '.exe' is missing from the value.");
                            mErrors.AppendLine("elasticsearch-service-x64 registry subkey doesn't contain correct ImagePath value becasue '.exe' is missing from the value.");
                        }
                    }
                }
                else
                {
                    Logger.Log(Level.WARN, "AppendDoubleQuoteToApplicationPathTask, AppGW subkey doesn't exist in registry.");
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.ERROR, ex.Message);
                mErrors.AppendLine("AppendDoubleQuoteToApplicationPathTask has failed.");
            }
            finally
            {
                ConfigureErrorDetail(Data.ErrorSeverity.Warning);
            }
            Logger.Log(Level.INFO, "Finished AppendDoubleQuoteToApplicationPathTask.");

        }
    }
}
