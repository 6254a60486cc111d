/*
 * Abstract service base that, on start, initializes logging, has the subclass create the telephony
 * engine, then initializes it, feeds it the devices listed in Ports\PortList.xml beside the
 * assembly, and lets the subclass assign callflows. On stop it shuts the engine down before the
 * base stop runs. GetDevices and GetCallflows each read that file into a dsPorts dataset;
 * GetDevices also writes a single default port row when the file is missing or holds no rows.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using jaltaRen.IQFramework;
using jaltaRen.IQInterfaces;
using jaltaRen.IQFramework.IQLogging;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// T is the engine type; the subclass's CreateTelephonyEngine must assign TelephonyEngine,
    /// otherwise OnStart does nothing further.
    /// </summary>
    public abstract class TelephonyServiceEngine<T> : BaseServiceEngine where T : ITelephonyEngine
    {
        /// <summary>
        /// Subfolder of the assembly's directory that holds PortList.xml for both GetDevices and
        /// GetCallflows.
        /// </summary>
        private const string cPortConfigDir = "Ports";

        private T m_telephonyEngine = default(T);
        /// <summary>
        /// Passed to LoggerUtil.Init at the start of OnStart, so a new name must be set before the
        /// service starts.
        /// </summary>
        private string m_logFilename = "TelephonyService.log";
        
        #region Abstract Properties and Methods

        /// <summary>
        /// Runs after logging is initialized and is expected to set TelephonyEngine.
        /// </summary>
        public abstract void CreateTelephonyEngine();
        /// <summary>
        /// Runs after the engine has its devices; GetCallflows gives the device lists for each
        /// callflow.
        /// </summary>
        public abstract void SetCallflows();

        #endregion

        #region Properties

        public string LogFilename
        {
            get { return m_logFilename; }
            set { m_logFilename = value; }
        }

        public T TelephonyEngine
        {
            get { return m_telephonyEngine; }
            set { m_telephonyEngine = value; }
        }

        #endregion

        #region Overridden Service Methods

        public override void OnStart()
        {
            LoggerUtil.Init(LogFilename);
            CreateTelephonyEngine();
            if (m_telephonyEngine != null)
            {
                // Initialize loads the driver plugins before SetDevices creates any port.
                m_telephonyEngine.Initialize();
                m_telephonyEngine.SetDevices(GetDevices());
                SetCallflows();
            }
        }

        public override void OnCustomCommand(int command)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void OnStop()
        {
            if (m_telephonyEngine != null)
            {
                // The engine and its ports are shut down before the base stop runs; with no engine
                // only the base stop runs.
                m_telephonyEngine.Shutdown();
            }
            base.OnStop();
        }

        public override string ToString()
        {
            return "[BENG]";
        }

        #endregion

        /// <summary>
        /// Get ports from XML config file (PortList.xml)
        /// </summary>
        protected List<IDeviceID> GetDevices()
        {
            // Reading goes in two steps: load the file, then turn each row into a DeviceID built
            // from its DN, media server IP and ID columns.
            List<IDeviceID> devices = new List<IDeviceID>();
            
            // Now populate through the configuration file.
            dsPorts dsListITeliDev = new dsPorts();
            // Marks a file that exists but could not be read, so the later fallback does not
            // overwrite it with defaults.
            bool readFailed = false;
            string strFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), cPortConfigDir);
            FileInfo fileInfo = new FileInfo(strFile + "\\" + "PortList.xml");
            try
            {
                if (fileInfo.Exists)
                {
                    dsListITeliDev.ReadXml(fileInfo.FullName);
                }
                else
                {
                    // A missing file gets one default row, saved as a new PortList.xml; since the
                    // row is now in the table, the second block returns it as the only device.
                    dsListITeliDev.tblConfig_Port.AddtblConfig_PortRow("3110", "10.1.2.19", @"C:\MyWorkflow.Xoml");
                    dsListITeliDev.WriteXml(fileInfo.FullName);
                    LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), "WARNING: Cannot find ports. Service will not work as expected.");
                }
            }
            catch (Exception ex)
            {
                readFailed = true;
                LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Could not read port file: [{1}]. {2}", this, fileInfo.FullName, ex));
            }

            try
            {
                if (dsListITeliDev != null && dsListITeliDev.tblConfig_Port.Rows.Count > 0)
                {
                    foreach (dsPorts.tblConfig_PortRow dsHandle in dsListITeliDev.tblConfig_Port.Rows)
                    {
                        DeviceID deviceID = new DeviceID(dsHandle.DN, dsHandle.MediaServerIP, dsHandle.ID);
                        devices.Add(deviceID);
                    }
                }
                else
                {
                    // No ports are specified so lets use some defaults
                    dsListITeliDev.tblConfig_Port.AddtblConfig_PortRow("3110", "10.1.2.19", @"C:\MyWorkflow.Xoml");
                    // Reached when the table has no rows, or the read failed; the default row is
                    // added after the loop, so the returned list stays empty, and the file is
                    // rewritten only when the read succeeded.
                    if (!readFailed) dsListITeliDev.WriteXml(fileInfo.FullName);
                    LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), "WARNING: Cannot find ports. Service will not work as expected.");
                }
            }
            catch (Exception) { }
            finally { dsListITeliDev.Dispose(); }
            // Any exception while converting rows is swallowed, so the list holds whatever was
            // built before it.
            return devices;
        }

        /// <summary>
        /// Get callflow assignments from the XML configuration file.
        /// Used to assign callflow workflows to certain ports.
        /// </summary>
        /// <returns>A dictionary assigning callflows to device lists.</returns>
        protected Dictionary<string, List<IDeviceID>> GetCallflows()
        {
            // Groups devices by each row's RootCallflowLocation: rows A and B on one callflow and
            // C on another give two keys, one listing A and B and one listing C. A missing or
            // unreadable file yields an empty dictionary and, unlike GetDevices, writes nothing.
            Dictionary<string, List<IDeviceID>> callflows = new Dictionary<string, List<IDeviceID>>();
            dsPorts dataSetPorts = new dsPorts();
            LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Looking for workflows.", this));
            string strFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), cPortConfigDir);
            FileInfo fileInfo = new FileInfo(strFile + "\\" + "PortList.xml");
            try
            {
                if (fileInfo.Exists)
                {
                    dataSetPorts.ReadXml(fileInfo.FullName);
                }
                else
                {
                    LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Could not find port file: [{1}].", this, fileInfo.FullName));
                }
            }
            catch (Exception ex)
            {
                LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Could not read port file: [{1}]. {2}", this, fileInfo.FullName, ex));
            }

            try
            {
                if (dataSetPorts != null && dataSetPorts.tblConfig_Port.Rows.Count > 0)
                {
                    foreach (dsPorts.tblConfig_PortRow dsHandle in dataSetPorts.tblConfig_Port.Rows)
                    {
                        // The first row naming a callflow creates its list; later rows append to
                        // it.
                        if (!callflows.ContainsKey(dsHandle.RootCallflowLocation))
                        {
                            callflows[dsHandle.RootCallflowLocation] = new List<IDeviceID>();
                        }
                        DeviceID deviceID = new DeviceID(dsHandle.DN, dsHandle.MediaServerIP, dsHandle.ID);
                        callflows[dsHandle.RootCallflowLocation].Add(deviceID);
                    }
                }
            }
            catch (Exception) { }
            finally { dataSetPorts.Dispose(); }
            // Errors during grouping are swallowed, so callflows gathered before the failure are
            // still returned.
            return callflows;
        }
    }
}
