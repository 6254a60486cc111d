/*
 * Manages one MiTAI link to a PBX node through a MitaiAdaptor: it creates a native PBX handle,
 * opens the link, sets and activates callbacks, and optionally sets a feature monitor on all ACD
 * devices. Connect and Disconnect serialise on connectionLock. A failure partway through opening
 * is undone step by step, guided by the callbacksSet and callbackActivated flags, before the
 * handle is destroyed. pbxHandle is the shared state: zero means no handle, so Connect creates
 * one, and every close, rollback or idle Disconnect destroys and zeroes it. Two auto-reset events
 * are handed to the native open as its data and fault signals.
 */
using System;
using System.Data.SqlClient;
using jaltaRen.Framework.Common.Logging;
using System.Threading;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Monitoring.Client.Alarms;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiPbxConnection
    {
        static Token loggingToken = new Token("MitaiPbxConnection");

        Guid id;
        /// <summary>
        /// Native handle from PF_MiTAICreate; 0 means none exists yet or it has been destroyed.
        /// </summary>
        uint pbxHandle = 0;
        /// <summary>
        /// Handle of the all-ACD-devices feature monitor; nonzero means it is set, and ClosePbx
        /// zeroes it.
        /// </summary>
        uint featureMonitorHandle = 0;
        string address;
        int keepAliveTimeout = 30;
        /// <summary>
        /// Passed to the native open call, and it also gates both setting and stopping the global
        /// feature monitor.
        /// </summary>
        bool setFeatureMonitors = true;
        int mediaID;
        MitaiAdaptor mitaiConnection;
        bool isInFailover = false;
        bool isConnected = false;
        bool isConnecting = false;
        bool wasEverConnected = false;
        /// <summary>
        /// These record how far EstablishConnection got, so RollbackFailedConnection undoes only
        /// the callback steps that actually succeeded.
        /// </summary>
        bool callbacksSet = false;
        bool callbackActivated = false;
        private AutoResetEvent newEventResetEvent = new AutoResetEvent(false);
        private AutoResetEvent commErrorResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Guards handle creation, opening and closing so concurrent Connect and Disconnect calls
        /// do not interleave on one native handle.
        /// </summary>
        private object connectionLock = new object();

        private readonly string mUserName = string.Empty;
        private readonly string mPassword = string.Empty;

        /// <summary>
        /// Uses empty credentials, which are passed unchanged to PF_SXOpenPBX.
        /// </summary>
        public MitaiPbxConnection(Guid id, string address, MitaiAdaptor mitaiAdaptor, int mediaID)
            : this(id, address, mitaiAdaptor, mediaID, string.Empty, string.Empty)
        {
        }

        public MitaiPbxConnection(Guid id, string address, MitaiAdaptor mitaiAdaptor, int mediaID,
            string userName, string password)
        {
            this.id = id;
            this.MediaID = mediaID;
            this.mitaiConnection = mitaiAdaptor;
            this.address = address;
            // Both default to true, so a new connection tries the global feature monitor unless a
            // caller turns it off.
            this.SetGlobalFeatureMonitor = true;
            this.QueryPresenceAfterCommand = true;

            this.mUserName = userName;
            this.mPassword = password;
        }

        private event MiTAIEngine.ConnectionOpenedHandler connectionOpened;
        public event MiTAIEngine.ConnectionOpenedHandler ConnectionOpened
        {
            add
            {
                connectionOpened += value;
            }
            remove
            {
                connectionOpened -= value;
            }
        }


        private event MiTAIEngine.ConnectionFailedOverHandler connectionFailedOver;
        public event MiTAIEngine.ConnectionFailedOverHandler ConnectionFailedOver
        {
            add
            {
                connectionFailedOver += value;
            }
            remove
            {
                connectionFailedOver -= value;
            }
        }

        public void InvokeConnectionFailedOver(object sender, EventArgs e)
        {
            if (connectionFailedOver != null)
            {
                connectionFailedOver(sender, e);
            }
        }

        private event MiTAIEngine.ConnectionHomedBackHandler connectionHomedBack;
        public event MiTAIEngine.ConnectionHomedBackHandler ConnectionHomedBack
        {
            add
            {
                connectionHomedBack += value;
            }
            remove
            {
                connectionHomedBack -= value;
            }
        }

        public void InvokeConnectionHomedBack(object sender, EventArgs e)
        {
            if (connectionHomedBack != null)
            {
                connectionHomedBack(sender, e);
            }
        }

        public Guid Id
        {
            get
            {
                return id;
            }
        }

        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        // This is the local ip address that the MiTAI connection is bound to. It is used to overcome issues whereby the MiTAI library will bind to a differet network interface
        // to the one that is currently 'in-focus'. This really only seems to affect heavily loaded multi-node servers. The non-monitor connection seems to be binding to the
        // correct network interface, so this member will be polulated using what that connection has bound itself to.
        public string LocalIPAddress { get; set; }

        public MitaiAdaptor MitaiConnection
        {
            get
            {
                return mitaiConnection;
            }
        }

        public uint PbxHandle
        {
            get
            {
                return pbxHandle;
            }
            set
            {
                pbxHandle = value;
            }
        }

        public bool SetFeatureMonitors
        {
            get { return setFeatureMonitors; }
            set { setFeatureMonitors = value; }
        }

        public bool SetGlobalFeatureMonitor { get; set; }

        public bool IsInFailover
        {
            get
            {
                return isInFailover;
            }
            set
            {
                isInFailover = value;
            }
        }

        public bool IsConnected
        {
            get
            {
                return isConnected;
            }
            set
            {
                isConnected = value;
            }
        }

        public uint FeatureMonitorHandle
        {
            get
            {
                return featureMonitorHandle;
            }
        }

        /// <summary>
        /// Derived only from featureMonitorHandle, so it turns false as soon as ClosePbx zeroes
        /// that handle.
        /// </summary>
        public bool IsGlobalFeatureMonitorSet
        {
            get
            {
                return featureMonitorHandle != 0;
            }
        }

        public int MediaID
        {
            get
            {
                return mediaID;
            }
            set
            {
                mediaID = value;
            }
        }

        public bool WasEverConnected
        {
            get
            {
                return wasEverConnected;
            }
            // Set by EstablishConnection after a full open, and nothing in this class clears it,
            // so it stays true across later disconnects.
            protected set
            {
                wasEverConnected = value;
            }
        }

        public int KeepAliveTimeout
        {
            get
            {
                return keepAliveTimeout;
            }
            set
            {
                keepAliveTimeout = value;
            }
        }


        public AutoResetEvent NewDataEvent
        {
            get
            {
                return newEventResetEvent;
            }
        }

        public AutoResetEvent CommErrorEvent
        {
            get
            {
                return commErrorResetEvent;
            }
        }
        public bool IsConnecting
        {
            get { return isConnecting; }
            internal set { isConnecting = value; }
        }

        /// <summary>
        /// Returns SX_OK when already connected or fully opened. Otherwise it returns the failing
        /// step's MiTAI code, NOT_INITIALIZED when there is no adaptor, or SXERR_FAIL for
        /// unexpected exceptions. An AccessViolationException is rethrown after rollback. A
        /// completed open can still return a non-OK code when only the global feature monitor
        /// failed.
        /// </summary>
        public MITAI_RETURN_CODE Connect()
        {
            if (MitaiConnection == null)
            {
                return MITAI_RETURN_CODE.SXERR_NOT_INITIALIZED;
            }

            lock (connectionLock)
            {
                // An existing handle is reused, for example after SignalServerDisconnected, which
                // clears IsConnected but keeps the handle.
                if (PbxHandle == 0)
                {
                    MITAI_RETURN_CODE result = MitaiConnection.PF_MiTAICreate(ref pbxHandle);
                    // pbxHandle is unsigned, so the <= 0 test only catches a zero handle returned
                    // together with SX_OK.
                    if (result != MITAI_RETURN_CODE.SX_OK || pbxHandle <= 0)
                    {
                        return result;
                    }

                    Logger.Log(Level.Verbose, loggingToken, "Obtained PBX handle {0} for {1}", pbxHandle, this);
                }
                else
                {
                    Logger.Log(Level.Verbose, loggingToken, "Found existing PBX handle {0} for {1}", pbxHandle, this);
                }
            }

            lock (connectionLock)
            {
                if (IsConnected)
                {
                    return MITAI_RETURN_CODE.SX_OK;
                }

                try
                {
                    return EstablishConnection();
                }
                catch (AccessViolationException ex)
                {
                    // Rolled back first so the handle is destroyed before the exception escapes;
                    // the next Connect then starts from a fresh handle.
                    RollbackFailedConnection(ex);
                    throw;
                }
                catch (MitaiException ex)
                {
                    RollbackFailedConnection(ex);
                    return ex.MitaiReturnCode;
                }
                catch (Exception ex)
                {
                    RollbackFailedConnection(ex);
                    return MITAI_RETURN_CODE.SXERR_FAIL;
                }
            }
        }

        /// <summary>
        /// Only clears the flag and keeps the native handle. A later Disconnect then takes the
        /// short path, and a later Connect reopens on the same handle.
        /// </summary>
        public void SignalServerDisconnected()
        {
            IsConnected = false;
        }

        public MITAI_RETURN_CODE Disconnect()
        {
            // When not connected nothing is open, so the handle is only destroyed and SX_OK is
            // returned; this path also runs when PbxHandle is already 0.
            if (!IsConnected)
            {
                ClearPbxHandle();
                return MITAI_RETURN_CODE.SX_OK;
            }

            lock (connectionLock)
            {
                // Tears down in this order: clear callback, deactivate callbacks, close. Only the
                // close result is returned; failures of the first two are just logged. ClosePbx
                // also destroys the handle.
                ClearCallback();
                DeactivateCallbacks();
                return ClosePbx();
            }
        }

        private void ClearPbxHandle()
        {
            // The adaptor receives a local copy by ref, so anything it writes back is discarded;
            // the field is zeroed afterwards whatever the result.
            uint pbxHandle = PbxHandle;
            MITAI_RETURN_CODE destroyConnectionResult = MitaiConnection.PF_MiTAIDestroy(ref pbxHandle);
            Logger.Log(Level.Verbose, loggingToken, "Destroying PBX connection with handle " + PbxHandle.ToString() + ", result: " + destroyConnectionResult.ToString());
            PbxHandle = 0;
        }

        public override string ToString()
        {
            return string.Format("{0} (Node {1} @ {2})", GetType().Name, MediaID, Address);
        }

        private MITAI_RETURN_CODE ClosePbx()
        {
            MITAI_RETURN_CODE result = MitaiConnection.PF_SXClosePBX(PbxHandle);
            if (result == MITAI_RETURN_CODE.SX_OK)
            {
                Logger.Log(Level.Info, loggingToken, "PBX Connection closed successfully - Media:[{0}]", MediaID);
            }
            else
            {
                Logger.Log(Level.Error, loggingToken, "Exception when close PBX connection - Media:[{0}] Error: {1}", MediaID, result);
            }
            // State is reset even when the close call failed, leaving the object ready for a fresh
            // Connect.
            IsConnected = false;
            ClearPbxHandle();
            featureMonitorHandle = 0;
            return result;
        }

        private void DeactivateCallbacks()
        {
            MITAI_RETURN_CODE result = MitaiConnection.PF_SXDeactivateCallbacks(PbxHandle);
            if (result == MITAI_RETURN_CODE.SX_OK)
            {
                Logger.Log(Level.Verbose, loggingToken, "Callbacks deactivated - Media:[{0}]", MediaID);
            }
            else
            {
                Logger.Log(Level.Error, loggingToken, "Unable to deactivate callbacks- Media:[{0}] Error:[{1}]", MediaID, result);
            }
        }

        private void ClearCallback()
        {
            MITAI_RETURN_CODE result = MitaiConnection.PF_SXClearCallback(PbxHandle);
            if (result == MITAI_RETURN_CODE.SX_OK)
            {
                Logger.Log(Level.Verbose, loggingToken, "Callbacks cleared - Media:[{0}]", MediaID);
            }
            else
            {
                Logger.Log(Level.Error, loggingToken, "Unable to clear callbacks - Media:[{0}] Error:[{1}]", MediaID, result);
            }
        }

        private void RollbackFailedConnection(Exception ex)
        {
            Logger.Log(Level.Error, loggingToken, "FAILED TO OPEN PBX CONNECTION: {0}", ex.Message);

            // Native cleanup runs only when PF_SXOpenPBX had succeeded. Steps are undone in
            // reverse order of EstablishConnection, and their return codes are ignored.
            if (IsConnected)
            {
                if (IsGlobalFeatureMonitorSet && SetFeatureMonitors)
                {
                    MitaiConnection.PF_SXStopMonitorDeviceFeatures(PbxHandle, "", featureMonitorHandle);
                }
                if (callbackActivated)
                {
                    MitaiConnection.PF_SXDeactivateCallbacks(PbxHandle);
                }
                if (callbacksSet)
                {
                    MitaiConnection.PF_SXClearCallback(PbxHandle);
                }
                if (IsConnected)
                {
                    MitaiConnection.PF_SXClosePBX(PbxHandle);
                }
            }

            // The handle is destroyed in every case, including a failed open, so Connect creates a
            // new one next time.
            ClearPbxHandle();
            IsConnected = false;
        }

        private MITAI_RETURN_CODE EstablishConnection()
        {
            MiTAIEngine.SetMitaiLocalIPAddress();

            // Each step below throws MitaiException on failure, and these flags then show the
            // rollback in Connect which callback steps completed.
            callbacksSet = false;
            callbackActivated = false;
            EstablishBasicConnection();
            SetCallbacks();
            ActivateCallbacks();
            // A failed feature monitor does not abort the open: the link stays up,
            // ConnectionOpened still fires, and the failure code becomes Connect's result.
            MITAI_RETURN_CODE featureMonitorResult = TrySetGlobalFeatureMonitor();

            InvokeConnectionOpened(new EventArgs());

            WasEverConnected = true;
            return featureMonitorResult;
        }

        public bool QueryPresenceAfterCommand { get; set; }

        private void ActivateCallbacks()
        {
            MITAI_RETURN_CODE result = MitaiConnection.PF_SXActivateCallback(PbxHandle);
            if (result != MITAI_RETURN_CODE.SX_OK)
            {
                throw new MitaiException(String.Format("Unable to activate call back for media: {0}; Error: {1}", MediaID, result), result);
            }

            callbackActivated = true;
        }

        private void SetCallbacks()
        {
            MITAI_RETURN_CODE result = MitaiConnection.PF_SXSetCallBack(PbxHandle);
            if (result != MITAI_RETURN_CODE.SX_OK)
            {
                throw new MitaiException(String.Format("Unable to set call back for media: {0}; Error: {1}", MediaID, result), result);
            }

            callbacksSet = true;
        }

        private void EstablishBasicConnection()
        {
            MITAI_RETURN_CODE result;

                // The raw OS handles of the two reset events go to the native open as its event
                // and fault handle arguments.
                var eventHandle = BuildEventHandle(this.NewDataEvent);
                var faultHandle = BuildEventHandle(this.CommErrorEvent);

                result =
                    MitaiConnection.PF_SXOpenPBX(PbxHandle, this.Address, this.mUserName, this.mPassword,
                        this.KeepAliveTimeout, eventHandle,
                        faultHandle,
                        this.SetFeatureMonitors);
            if (result != MITAI_RETURN_CODE.SX_OK)
            {
                throw new MitaiException(string.Format("Unable to open MiTAI connection to IP: {0}; Error: {1}", Address, result), result);
            }

            // Marked connected right after the open succeeds and before callbacks are set, so a
            // later failure makes RollbackFailedConnection close the PBX too.
            IsConnected = true;
            Logger.Log(Level.Info, loggingToken, "OPENED MiTAI CONNECTION TO IP: {0}\r\nMiTAI VERSION: <???>", this.Address);

            // Posts MiTAILinkDown with false under the process, machine and PBX classifier, which
            // keeps alarms from different processes on one PBX distinct.
            AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.MiTAILinkDown,
                 MiTAIEngineLibHelper.GetMiTAILinkAlarmClassifier(this.Address), false, null);
        }

        private MITAI_RETURN_CODE TrySetGlobalFeatureMonitor()
        {
            MITAI_RETURN_CODE result = MITAI_RETURN_CODE.SX_OK;
            // Skipped when feature monitors are off for the link or the global monitor is
            // disabled; the result then stays SX_OK.
            if (SetFeatureMonitors && SetGlobalFeatureMonitor)
            {
                uint monitorHandle = 0;
                result = MitaiConnection.PF_SXSetFeatureMonitorAllACDDevices(PbxHandle, ref monitorHandle);
                if (result == MITAI_RETURN_CODE.SX_OK)
                {
                    featureMonitorHandle = monitorHandle;
                    Logger.Log(Level.Info, loggingToken, "Media {0}: Feature monitor {1} set", MediaID, monitorHandle);
                }
                else
                {
                    // Note that this is really a significant issue - it means that the DND status of ALL queues will be incorrectly
                    // reported. I've seen links go down, and when they come back up, it seems that the MiTAI server remembers that a feature monitor is
                    // already set, even though it isn't, so an error is returned. This doesn't seem to be recoverable - MiTAIEngine will try to set a feature
                    // monitor for each queue, whereas if we set a global feature monitor we only need to set one.
                    Logger.Log(Level.Warning, loggingToken, "Media {0}: Unable to set feature monitor: {1} - QUEUE DND STATUS WILL NOT BE REPORTED FOR THIS MEDIA", MediaID, result);
                }
            }
            return result;
        }

        private static int BuildEventHandle(System.Threading.WaitHandle resetEvent)
        {
            // ToInt32 throws OverflowException if the handle value does not fit in 32 bits;
            // Connect rolls that back and returns SXERR_FAIL.
            return resetEvent.SafeWaitHandle.DangerousGetHandle().ToInt32();
        }

        private void InvokeConnectionOpened(EventArgs e)
        {
            // Copied to a local first, so an unsubscribe on another thread between the null check
            // and the call cannot leave a null delegate.
            MiTAIEngine.ConnectionOpenedHandler handler = connectionOpened;
            if (handler != null)
            {
                handler(this, e);
            }
        }    
    }
}
