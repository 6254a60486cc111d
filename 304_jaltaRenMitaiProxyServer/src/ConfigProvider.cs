/*
 * Keeps the proxy's configuration in step with the enterprise configuration service. It logs in,
 * subscribes to change notifications, and on each load pulls the site dataset. From that dataset
 * it works out the listening port, the binding address and the media-server nodes, writes them to
 * the XML cache through the serializer and hands that serializer to the Controller. When no nodes
 * qualify, it deletes the cache and pushes only socket settings. GetConfigData serves callers from
 * the in-memory serializer or, failing that, from the XML cache file, and one lock keeps loads
 * from overlapping.
 */
using System;
using System.Threading.Tasks;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Net;
using Level=jaltaRen.Framework.Common.Logging.Level;
using jaltaRen.Server.Registry;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.MitaiProxyServer
{

    class ConfigProvider
    {
        /// <summary>
        /// Replaced on each successful login; the previous instance's change handler is detached
        /// first, so only the current service triggers reloads.
        /// </summary>
        EnterpriseConfigService mConfigService;
        /// <summary>
        /// Single serializer shared by GetConfigData and LoadDSYourSiteData: loads write into it
        /// and GetConfigData hands this same instance to callers.
        /// </summary>
        ConfigDataSerialalizer mConfigDataSerializer;
        /// <summary>
        /// Assigned only inside LoadDSYourSiteData, so it stays null until a sync succeeds; readers
        /// such as DoesDeviceOrAgentExist then end up in their catch blocks.
        /// </summary>
        public DSYourSite DSYourSite { get; private set; }

        /// <summary>
        /// Held for the whole of LoadDSYourSiteData, so a login-triggered load and a
        /// change-notification load cannot interleave their writes to DSYourSite and the
        /// serializer.
        /// </summary>
        private object mSyncAccess = new object();
        /// <summary>
        /// Upper bound on how long DisconnectFromConfigService waits for logout.
        /// </summary>
        private static readonly TimeSpan LogoutTimeout = TimeSpan.FromSeconds(5);

        public ConfigProvider()
        {
            mConfigDataSerializer = new ConfigDataSerialalizer();
        }
        /// <summary>
        /// Leaves configData untouched when neither memory nor the XML cache gives complete data,
        /// as judged by isConfigDataLoaded, so callers must check what they passed in.
        /// </summary>
        public void GetConfigData(ref ConfigDataSerialalizer configData)
        {
            //take it from Memory or DB Cache
            if (isConfigDataLoaded(mConfigDataSerializer))
            {
                configData = mConfigDataSerializer;
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.eInfo, "{0} - Using ConfigData from memory.", this);
            }
            else
            {
                // The in-memory copy is incomplete, so the same serializer is refilled from the
                // cache file and tested again.
                mConfigDataSerializer.LoadConfigDataFromXMLFile();
                if (isConfigDataLoaded(mConfigDataSerializer))
                {
                    configData = mConfigDataSerializer;
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.eInfo, "{0} - Using ConfigData from [{1}]", this, ConfigDataSerialalizer.DBCacheFileName);
                }
            }
        }

        /// <summary>
        /// Returns true only when this call performed a login that succeeded; if the process is
        /// already logged in it does nothing and returns false. An exception before the login
        /// succeeds also yields false. A true result does not mean the dataset loaded, because
        /// LoadDSYourSiteData catches its own errors.
        /// </summary>
        public bool ConnectToConfigService()
        {
            bool opened = false;
            try
            {
                if (!Authentication.Instance.IsLoggedIn)
                {
                    Authentication.Instance.LoginProcess(V46110ZENVAFENCommon.Instance.EnterpriseIPAddress, true, null, null);
                    if (Authentication.Instance.IsLoggedIn)
                    {
                        opened = true;
                        // Cleanup service created in previous call
                        if (mConfigService != null)
                        {
                            mConfigService.ResilientConfigDataChanged -= ConfigService_ResilientConfigDataChanged;
                        }
                        // The handler is attached before the first load, so changes reported from
                        // then on trigger reloads.
                        mConfigService = ServiceFactory.Configuration.CreateEnterpriseConfigService();
                        mConfigService.ResilientConfigDataChanged += ConfigService_ResilientConfigDataChanged;
                        jaltaRen.Framework.Common.Logging.Logger.Log(Level.eInfo, "{0} - Successfully logged in to ConfigService.", this);
                        LoadDSYourSiteData();
                    }
                }
            }
            catch (Exception e)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "{0} - {1}", e.Message, e.StackTrace);
            }
            return opened;
        }

        public void DisconnectFromConfigService()
        {
            jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.eDebug, "Logging out...");

            // Logout runs on a separate task so a hung call cannot hold the caller longer than
            // LogoutTimeout. On timeout the task is left running and only a warning is logged. An
            // exception thrown by Logout within the timeout reaches the caller from Wait as an
            // AggregateException.
            if (!Task.Factory.StartNew(() => Authentication.Instance.Logout()).Wait(LogoutTimeout))
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.eWarn, "Failed to logout within {0} seconds.", LogoutTimeout.TotalSeconds);
            }
        }

        /// <summary>
        /// Matches the reporting number exactly, first against agent rows, then against extension
        /// rows. Any exception, including a null DSYourSite before the first sync, is logged; the
        /// method then falls through to the not-found warning and returns false.
        /// </summary>
        public bool DoesDeviceOrAgentExist(string reportingNumber)
        {
            try
            {
                return DSYourSite.tblConfig_Agent.Any(item => item.Reporting == reportingNumber) ||
                    DSYourSite.tblConfig_Extension.Any(item => item.Reporting == reportingNumber);
            }
            catch (Exception e)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "{0} - {1}", e.Message, e.StackTrace);
            }

            jaltaRen.Framework.Common.Logging.Logger.Log(Level.eWarn, "Device or Agent having the reporting number {0} does not exist.", reportingNumber);
            return false;
        }

        /// <summary>
        /// Every change notification triggers a full resync rather than applying the change piece
        /// by piece.
        /// </summary>
        private void ConfigService_ResilientConfigDataChanged(ResilientConfigDataChangedArgs aArgs)
        {
            jaltaRen.Framework.Common.Logging.Logger.Log(Level.eInfo, "{0} - MiTAIProxyServer received ResilientConfigDataChanged.", this);
            LoadDSYourSiteData();
        }

        /// <summary>
        /// Rebuilds everything from a fresh SyncYourSite. Port and binding address come from the
        /// first enterprise row, this machine's computer row can override the binding address, and
        /// nodes are filtered before saving. All failures are logged and swallowed; a failure
        /// before the save leaves the previous XML cache and Controller state in place.
        /// </summary>
        private void LoadDSYourSiteData()
        {
            try
            {
                lock (mSyncAccess)
                {
                    // Defaults used when the enterprise row gives nothing usable: port 5026 and an
                    // empty binding address.
                    var mitaiPort = 5026;
                    var bindingIP = string.Empty;
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.eInfo, "{0} - Starting SyncYourSite DSYourSite...", this);
                    // DSYourSite is replaced before any checks, so even a dataset that fails the
                    // checks below becomes the one other methods read.
                    DSYourSite = mConfigService.SyncYourSite(Guid.NewGuid()).Data;
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.eInfo, "{0} - Finished SyncYourSite DSYourSite.", this);

                    //get ip port information
                    if (DSYourSite.tblEnterpriseConfig_Enterprise != null && DSYourSite.tblEnterpriseConfig_Enterprise.Count >= 1)
                    {
                        // Only the first enterprise row is read; any further rows are ignored.
                        DSYourSite.tblEnterpriseConfig_EnterpriseRow lEnterpriseConfig_EnterpriseRow = DSYourSite.tblEnterpriseConfig_Enterprise[0];
                        if (lEnterpriseConfig_EnterpriseRow != null)
                        {
                            // A row port of 0 or less keeps the default: a value of 0 leaves
                            // mitaiPort at 5026, while 6000 replaces it.
                            if (lEnterpriseConfig_EnterpriseRow.MiTAIProxyServerPort >= 1)
                            {
                                mitaiPort = lEnterpriseConfig_EnterpriseRow.MiTAIProxyServerPort;
                            }

                            if(!string.IsNullOrEmpty(lEnterpriseConfig_EnterpriseRow.ServerIPAddress))
                            {
                                bindingIP = lEnterpriseConfig_EnterpriseRow.ServerIPAddress;
                            }
                                                     
                        }
                        else
                        {
                            jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "{0} - lEnterpriseConfig_EnterpriseRow is NULL.", this);
                        }
                    }
                    else
                    {
                        jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "{0} - EnterpriseConfig_Enterprise is NULL or EnterpriseConfig_Enterprise.Count == 0", this);
                    }

                    // Selects the non-historical nodes whose FKNodeType is 16, using a DataTable
                    // filter expression.
                    DSYourSite.tblEnterpriseConfig_NodeRow[] lEnterpriseConfig_NodeRows = (DSYourSite.tblEnterpriseConfig_NodeRow[])DSYourSite.tblEnterpriseConfig_Node.Select(
                            String.Format("FKNodeType = {0} AND IsHistorical = {1}",
                            16, false));
                    
                    // With no such nodes, the else branch deletes the XML cache and passes only
                    // socket settings to the Controller. The bindingIP there is the enterprise
                    // ServerIPAddress or empty, with no computer-row override and no adapter
                    // preference.
                    if(lEnterpriseConfig_NodeRows.Length > 0)
                    {
                        var lPbxInfoList = new List<PbxInfo>();
                        foreach (DSYourSite.tblEnterpriseConfig_NodeRow lEnterpriseConfig_Node in lEnterpriseConfig_NodeRows)
                        {
                            try
                            {
                                //if node is set to run simulation
                                //then do not add it to MitaiMonitor
                                DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[] lIcpMitaiRows = (DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[])DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select(
                                    String.Format("FKNode = '{0}'", lEnterpriseConfig_Node.Pkey));

                                // A node is skipped only when it has exactly one MiTAI attribute
                                // row and that row is in simulation mode; with no row or with
                                // several rows, the node goes on to validation.
                                if (lIcpMitaiRows != null && lIcpMitaiRows.Length == 1 && lIcpMitaiRows[0].RunInSimulationMode)
                                {
                                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.eInfo, "{0} - skipping simulation node {1}, MiTAI connection for this node will be closed."
                                        , this
                                        , lEnterpriseConfig_Node.NodeID);
                                    continue;
                                }

                                // Invalid nodes are dropped without a log entry; an exception
                                // while reading one node is logged and drops only that node.
                                if (IsPbxInfoValid(lEnterpriseConfig_Node.NodeID, lEnterpriseConfig_Node.Name, lEnterpriseConfig_Node.IPAddress))
                                {
                                    // The display name falls back to the IP address when the
                                    // node's Name is empty.
                                    lPbxInfoList.Add(new PbxInfo(lEnterpriseConfig_Node.Pkey.ToString(), lEnterpriseConfig_Node.NodeID, string.IsNullOrEmpty(lEnterpriseConfig_Node.Name) ? lEnterpriseConfig_Node.IPAddress : lEnterpriseConfig_Node.Name, lEnterpriseConfig_Node.IPAddress, lEnterpriseConfig_Node.UserName, lEnterpriseConfig_Node.Password));
                                }
                            }
                            catch (Exception e)
                            {
                                jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "{0} - {1}", e.Message, e.StackTrace);
                            }
                        }

                        //get computer node bind IP
                        try
                        {
                            // Looks this machine up by MachineName; when a row is found, its
                            // MitaiBindingIP replaces the enterprise ServerIPAddress, even if that
                            // value is empty.
                            DSYourSite.tblEnterprise_ComputerRow[] lEnterpriseConfig_ComputerRows =
                            (DSYourSite.tblEnterprise_ComputerRow[])DSYourSite.tblEnterprise_Computer.Select(
                                String.Format("ComputerName = '{0}'", System.Environment.MachineName));

                            if (lEnterpriseConfig_ComputerRows != null && lEnterpriseConfig_ComputerRows.Length > 0)
                            {
                                bindingIP = lEnterpriseConfig_ComputerRows[0].MitaiBindingIP;
                            }
                            else
                            {
                                jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "{0} - tblEnterprise_ComputerRows is NULL or tblEnterprise_ComputerRows.Length == 0.", this);
                            }
                        }
                        catch (Exception e)
                        {
                            jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "{0} - {1}", e.Message, e.StackTrace);
                        }

                        // Passes the chosen address through the adapter lookup; if the lookup
                        // throws, the chosen address is kept.
                        bindingIP = GetPreferredNetworkAdapter(bindingIP);

                        //save config data to XML
                        mConfigDataSerializer.SaveConfigDataToXMLFile(GetEnterpriseServerName(), bindingIP, mitaiPort, lPbxInfoList);
                        // The Controller is loaded only after the save, and it receives the same
                        // serializer instance.
                        Controller.Instance.Load(mConfigDataSerializer);
                    }
                    else
                    {
                        mConfigDataSerializer.DeleteDBCache();
                        Controller.Instance.SetupSocketSettings(bindingIP, mitaiPort);
                        jaltaRen.Framework.Common.Logging.Logger.Log(Level.eWarn, "{0} - ConfigChange Received: NO MEDIA SERVERS FOUND, EnterpriseConfig_NodeRows Count = 0", this);
                    }
                }
            }
            catch (Exception e)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "{0} - {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Five conditions must all hold: a non-null serializer, at least one media server, a port
        /// of 1 or more, a non-empty proxy IP and a non-empty enterprise server name.
        /// </summary>
        private bool isConfigDataLoaded(ConfigDataSerialalizer data)
        {
            if (data != null &&
                data.MediaServersList != null && data.MediaServersList.Count > 0 &&
                data.MiTAIProxyServerPort >= 1 &&
                !string.IsNullOrEmpty(data.MiTAIProxyServerIPAddress) &&
                !string.IsNullOrEmpty(data.EnterpriseServerName)
               )
            {
                return true;
            }

            return false;
        }

        private bool IsPbxInfoValid(int node, string name, string pbxIp)
        {
            try
            {
                // database valid
                if (node > 0 && !string.IsNullOrEmpty(pbxIp) && pbxIp != "0.0.0.0")
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        name = pbxIp;
                    }
                    return true;
                }

            }
            catch (Exception e)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "{0} - {1}", e.Message, e.StackTrace);
            }

            return false;
        }

        /// <summary>
        /// Starts from the input value, so if the adapter lookup throws, the caller gets back the
        /// dataset address unchanged.
        /// </summary>
        private string GetPreferredNetworkAdapter(string dsNetworkadapter)
        {
            string returnValue = dsNetworkadapter;
            try
            {
                // need to try/catch this because it has been known to
                // throw an exception if the ipv6 stack is fried
                try
                {
                    returnValue = NetworkAddressUtil.GetPreferredIpAddressFromNetworkAdapters(dsNetworkadapter);
                }
                catch (Exception e)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "{0} - {1}", e.Message, e.StackTrace);
                }
            }
            catch (Exception)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Prefers a computer row with AppTypeValue 0 whose ComputerIP equals the configured
        /// enterprise IP, then the first row with AppTypeValue 0, then the locally configured
        /// ComputerName. Returns null if the lookup throws before a name is chosen.
        /// </summary>
        private string GetEnterpriseServerName()
        {
            string enterpriseServerName = null;
            try
            {
                if (DSYourSite.tblEnterprise_Computer.Any(x => x.AppTypeValue == 0 && x.ComputerIP == jaltaRen.BAL.Settings.Common.EnterpriseIPAddress))
                {
                    enterpriseServerName = DSYourSite.tblEnterprise_Computer.FirstOrDefault(x => x.AppTypeValue == 0 && x.ComputerIP == jaltaRen.BAL.Settings.Common.EnterpriseIPAddress).ComputerName;
                }
                else if (DSYourSite.tblEnterprise_Computer.Any(x => x.AppTypeValue == 0))
                {
                    enterpriseServerName = DSYourSite.tblEnterprise_Computer.FirstOrDefault(x => x.AppTypeValue == 0).ComputerName;
                }
                else
                {
                    enterpriseServerName = jaltaRen.BAL.Settings.Common.ComputerName;
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "Failed to lookup computer name of the enterprise server, using {0}", enterpriseServerName);
                }

                jaltaRen.Framework.Common.Logging.Logger.Log(Level.eInfo, "GetEnterpriseServerName : {0}", enterpriseServerName);
            }
            catch (Exception e)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.eError, "{0} - {1}", e.Message, e.StackTrace);
            }

            return enterpriseServerName;
        }
    }
}
