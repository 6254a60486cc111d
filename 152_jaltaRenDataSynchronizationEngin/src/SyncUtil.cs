/*
 * Holds the process-wide state of the sync service: the enterprise login, the cached site
 * configuration and license, and a test mode that replaces server, PBX and database access with
 * supplied data. InitializeEnterpriseServices logs in and creates the config service that
 * GetConfig, SyncConfig and CommitToDb depend on; ForceTestMode instead sets the test
 * configuration and license directly. GetConfig stores each fetched configuration through
 * SetConfig, which raises ConfigChanged so listeners such as the scheduler can react. The other
 * helpers choose between cached and live data, remap media server IPs from the registry, pick
 * unused reporting numbers and throttle long loops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Win32;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.DataSynchronizationEngine.Mixml;
using jaltaRen.DataSynchronizationEngine.Properties;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Lookup;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.DataSynchronizationEngine
{
    public static class SyncUtil
    {
        /// <summary>
        /// Limits how long Shutdown waits for logout. When it expires, the logout task is only
        /// reported, not stopped.
        /// </summary>
        private static readonly TimeSpan LogoutTimeout = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Last configuration stored by SetConfig or ForceTestMode. It stays null until one of them
        /// runs.
        /// </summary>
        private static DSYourSite mConfig;
        private static bool mTestMode;
        private static LicenseInformation mLicense;
        private static string mTargetResultsFile;
        /// <summary>
        /// Maps node names to replacement IPs. GetMediaServerIp reads it from the registry on first
        /// use.
        /// </summary>
        private static IDictionary<string,string> mMediaServerIpRemap;
        /// <summary>
        /// SetConfig raises this with each newly accepted configuration.
        /// </summary>
        public static event Action<DSYourSite> ConfigChanged;
        private static jaltaRen.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService mConfigService;

        /// <summary>
        /// Does nothing in test mode or when already logged in. Otherwise it logs in with the
        /// address, attempt count and retry delay from Settings, and throws
        /// SynchronizationException for any status other than Success. It then names the identity,
        /// which is what GetIdentity returns, and creates the config service used by later server
        /// calls.
        /// </summary>
        public static void InitializeEnterpriseServices()
        {
            if (!mTestMode && !Authentication.Instance.IsLoggedIn)
            {
                var lDefaultServiceArgs = Settings.Default;

                var lStatus = Authentication.Instance.LoginProcess(lDefaultServiceArgs.EnterpriseAddress,
                                                                   lDefaultServiceArgs.NumLoginAttempts,
                                                                   lDefaultServiceArgs.WaitBetweenLoginAttempts);
                if (lStatus != LoginStatus.Success)
                {
                    throw new SynchronizationException($"ESClient login failure - Status:[{lStatus}]");
                }

                Authentication.Instance.CurrentIdentity.Name = "Data Synchronization Service";

                mConfigService=new jaltaRen.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService();
            }
        }

        public static void Shutdown()
        {
            if (mConfigService!=null)
            {
                mConfigService.Dispose();
            }
            Log(Level.DEBUG, "Logging out...");

            // Logout runs on its own task so shutdown waits at most LogoutTimeout. Wait returns
            // false if that time passes.
            if (!Task.Factory.StartNew(() => Authentication.Instance.Logout())
                .Wait(LogoutTimeout))
            {
                Log(Level.ERR, "Failed to logout within {0} seconds.", LogoutTimeout.TotalSeconds);
            }
        }

        /// <summary>
        /// The first call subscribes to server change notifications and loads the configuration,
        /// throwing if none comes back. Later calls outside test mode fetch it again and keep the
        /// cached copy when the fetch returns null. In test mode the configuration from
        /// ForceTestMode is returned as is.
        /// </summary>
        public static DSYourSite GetConfig()
        {
            if (mConfig == null)
            {
                mConfigService.ResilientConfigDataChanged += aArgs => SetConfig(aArgs.YourSite);

                var lConfig = SyncConfig();
                if (lConfig != null)
                {
                    SetConfig(lConfig);
                }
                else
                {
                    throw new SynchronizationException("Unable to get configuration from the server");
                }
            }
            else if (!mTestMode)
            {
                SetConfig(SyncConfig() ?? mConfig);
            }

            return mConfig;
        }

        /// <summary>
        /// Only nodes of the ICP-with-MiTAI type that are neither historical nor flagged to skip
        /// are synced.
        /// </summary>
        public static bool IsSyncAble(this DSYourSite.tblEnterpriseConfig_NodeRow mediaServerRow)
        {
            return mediaServerRow.NodeType == NodeTypes.ThreeThreeHundredICPWithMiTAI && !mediaServerRow.IsHistorical && !mediaServerRow.MisyncSkipSync;
        }

        /// <summary>
        /// Outside test mode a login is required, and the licensing service is asked for allocation
        /// details as well; response errors throw before anything is stored. If the service or the
        /// response is null, the license from an earlier call or from ForceTestMode is returned,
        /// and that may be null.
        /// </summary>
        public static LicenseInformation GetLicense()
        {
            if (!mTestMode)
            {
                if (!Authentication.Instance.IsLoggedIn)
                {
                    throw new InvalidOperationException("Cannot validate information - Not authenticated.");
                }

                LicensingService lLicensingService = ServiceFactory.Management.CreateLicensingService();
                if (lLicensingService != null)
                {
                    GetLicenseInformationRequest lRequest = new GetLicenseInformationRequest
                    {
                        IncludeAllocationInformation = true
                    };
                    GetLicenseInformationResponse lResponse = lLicensingService.GetLicenseInformation(lRequest);
                    if (lResponse != null)
                    {
                        lResponse.CheckErrorsAndThrow();
                        mLicense = lResponse.License;
                    }
                }
            }

            return mLicense;
        }

        /// <summary>
        /// Turns on test mode, which nothing in this class turns off. Later calls skip login,
        /// server fetches and PBX config saving, and CommitToDb writes XML to aTargetResultsFile.
        /// </summary>
        internal static void ForceTestMode(DSYourSite aConfig, LicenseInformation aLicense, string aPbxCacheDir, string aTargetResultsFile)
        {
            mTestMode = true;
            mConfig = aConfig;
            mLicense = aLicense;
            mTargetResultsFile = aTargetResultsFile;

            MixmlUtility.SetCacheDir(aPbxCacheDir);
        }

        internal static bool ShouldLoadFromCache(Icp3300Media aMedia)
        {
            // Because && binds tighter than ||, test mode always loads from cache. Otherwise the
            // setting must be on and the cached file must exist.
            return mTestMode || Settings.Default.UseCachedDataInsteadOfPBX && System.IO.File.Exists(aMedia.CachedFileName);
        }

        internal static void AddToMaps(MixmlConnectorNode aNode, string aViewName,
                                       Dictionary<string, Dictionary<int, string>> aEnumerationDefinitionMap,
                                       Dictionary<string, string> aFormNameMap)
        {
            // In test mode both maps are left untouched. Dictionary.Add throws ArgumentException
            // if aViewName is already in aFormNameMap.
            if (!mTestMode)
            {
                var lViewDesc = ReadViewDesc(aNode, aViewName);

                MixmlUtility.BuildEnumerationDefinitions(aViewName, lViewDesc, aEnumerationDefinitionMap);
                aFormNameMap.Add(aViewName, lViewDesc.viewName);
            }
        }

        internal static ViewDesc ReadViewDesc(MixmlConnectorNode aNode, string aViewName)
        {
            return mTestMode ? null : aNode.ReadViewDesc(aViewName);
        }

        /// <summary>
        /// Does nothing when the dataset has no changes. When aConfiguration is the object
        /// SetConfig accepted, HasChanges and GetChanges cover only edits made since it was
        /// fetched. Only that set of changes is sent to the server, after constraints are enforced.
        /// </summary>
        internal static void CommitToDb(DSYourSite aConfiguration)
        {
            Log(Level.INFO, "Committing changes to DB....");

            if (aConfiguration.HasChanges())
            {
                if (mTestMode)
                {
                    // Test mode writes the whole dataset, not just the changed rows.
                    aConfiguration.WriteXml(mTargetResultsFile);
                }
                else
                {
                    if (!Authentication.Instance.IsLoggedIn)
                    {
                        throw new InvalidOperationException("Cannot perform synchronization - Not authenticated.");
                    }

                    DataSetUtil.EnforceConstraints(aConfiguration);
                    var lRequest = new UpdateYourSiteDataRequest((DSYourSite)aConfiguration.GetChanges());
                    var lResponse = mConfigService.UpdateYourSiteData(lRequest);
                    lResponse.CheckErrorsAndThrow();

                    Log(Level.INFO, "ZENVAFEN commit complete");
                }
            }
        }

        internal static string GetIdentity()
        {
            return mTestMode ? "Data Sync Testing" : Authentication.Instance.CurrentIdentity.Name;
        }

        internal static PbxConfig GetPbxConfig()
        {
            // Test mode gets a new empty PbxConfig instead of the stored one, and SavePbxConfig
            // skips saving in the same mode.
            return mTestMode ? new PbxConfig() : PbxConfig.Load();
        }

        internal static void SavePbxConfig(PbxConfig aConfig)
        {
            if (!mTestMode)
            {
                aConfig.AcceptChanges();
                aConfig.Save();
            }
        }

        /// <summary>
        /// The registry map is built once per process. If the key is missing, the map stays empty
        /// and later registry edits are not seen. A registry value named after the node's Name
        /// overrides the node's IPAddress; nodes without such a value keep their own IP.
        /// </summary>
        internal static string GetMediaServerIp(this DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServerRow)
        {
            if (mMediaServerIpRemap==null)
            {
                mMediaServerIpRemap=new Dictionary<string,string>();

                RegistryKey lIpRemapRegistryKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\ICP3300withMiTAI");
                if (lIpRemapRegistryKey != null)
                {
                    foreach (string name in lIpRemapRegistryKey.GetValueNames())
                    {
                        mMediaServerIpRemap[name] = (string) lIpRemapRegistryKey.GetValue(name);
                    }
                }
            }

            string lRemappedIp;
            if (mMediaServerIpRemap.TryGetValue(aZenvafenMediaServerRow.Name,out lRemappedIp))
            {
                return lRemappedIp;
            }

            var lFoundRemappedIp=mMediaServerIpRemap.TryGetValue(aZenvafenMediaServerRow.Name, out lRemappedIp);

            return lFoundRemappedIp ? lRemappedIp : aZenvafenMediaServerRow.IPAddress;
        }

        /// <summary>
        /// Returns reportingNumber unchanged when it is neither blank nor already used. Otherwise
        /// FindUniqueInIntList chooses a number from the used values that parse as integers, sorted
        /// ascending; used values that are not integers play no part.
        /// </summary>
        public static string FindUniqueNumberInList(string reportingNumber, IEnumerable<string> usedReportingNumbers)
        {
            var possibleReportingNumber = reportingNumber;

            if (usedReportingNumbers.Contains(reportingNumber) || string.IsNullOrWhiteSpace(reportingNumber))
            {

                var intsThatCanBeParsed = usedReportingNumbers.Where(reporting =>
                {
                    int emp;
                    return int.TryParse(reporting, out emp);
                }).Select(int.Parse);

                var intArray = intsThatCanBeParsed.OrderBy(emp => emp).ToArray();
                possibleReportingNumber= FindUniqueInIntList(reportingNumber, intArray);
            }

            return possibleReportingNumber;
        }

        /// <summary>
        /// Strips reportingNumber to its digits, but whenever any used numbers exist that result is
        /// replaced. The replacement is one below the smallest used number if that number is
        /// positive, otherwise the first gap, otherwise one past the largest. Examples: used {5, 7}
        /// gives "4", used {0, 1, 3} gives "2", and used {0, 1, 2} gives "3".
        /// </summary>
        private static string FindUniqueInIntList(string reportingNumber, int[] usedReportingNumbers)
        {
            
            var possibleReportingNumber = new string(reportingNumber.Where(char.IsNumber).ToArray());
            if (string.IsNullOrWhiteSpace(possibleReportingNumber) || usedReportingNumbers.Any())
            {
                

                if (usedReportingNumbers.First() > 0)
                {
                    possibleReportingNumber = (usedReportingNumbers.First() - 1).ToString();
                }
                else
                {
                    var foundNumber = false;
                    for (var i = 0; i < usedReportingNumbers.Length - 1; i++)
                    {
                        if (usedReportingNumbers[i + 1] - usedReportingNumbers[i] > 1)
                        {
                            possibleReportingNumber =
                                (usedReportingNumbers[i] + 1).ToString();
                            foundNumber = true;
                            break;
                        }
                    }
                     if (!foundNumber)
                     {
                         possibleReportingNumber=(usedReportingNumbers.Last() + 1).ToString();
                     }
                }
                    
            }

            return possibleReportingNumber;
        }

        /// <summary>
        /// AcceptChanges marks every row unchanged, so later change tracking starts from this
        /// snapshot. Listeners are notified only after mConfig holds the new data.
        /// </summary>
        private static void SetConfig(DSYourSite aYourSite)
        {
            mConfig = aYourSite;
            mConfig.AcceptChanges();
            ConfigChanged?.Invoke(mConfig);
        }

        /// <summary>
        /// Fetches the full site configuration from the server. The result may be null, and
        /// GetConfig checks for that.
        /// </summary>
        private static DSYourSite SyncConfig()
        {
            var lSyncConfigResponse = mConfigService.SyncYourSite();

            return lSyncConfigResponse.Data;
        }

        /// <summary>
        /// Runs aAction on each item in order. Whenever more than IterateTimeBeforeSleep has passed
        /// since the last pause, the thread sleeps for IterateSleepTime and timing starts again.
        /// For example, with 2 s and 100 ms, a loop taking 5 s pauses about twice.
        /// </summary>
        internal static void SleepIterate<T>(this IEnumerable<T> aCollection, Action<T> aAction)
        {
            var lStopwatch = new System.Diagnostics.Stopwatch();
            lStopwatch.Start();

            foreach (var item in aCollection)
            {
                aAction(item);

                if (lStopwatch.Elapsed > Settings.Default.IterateTimeBeforeSleep)
                {
                    lStopwatch.Reset();
                    lStopwatch.Start();

                    System.Threading.Thread.Sleep(Settings.Default.IterateSleepTime);
                }
            }
        }

        /// <summary>
        /// Every message is tagged with SyncUtil as its source.
        /// </summary>
        private static void Log(Level level, string messageFormat, params object[] messageParams)
        {
            Logger.Log(level, new Token(typeof(SyncUtil)), messageFormat, messageParams);
        }
    }
}
