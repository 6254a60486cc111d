/*
 * Wraps one driver phone port. Static members start and stop the shared driver. Each instance
 * opens a port identified by the mID struct and forwards hook, button, prompt, recording,
 * audio-routing and buffer calls to MiAudioInterface, logging each return code. Initialize must
 * succeed before OpenPhone will open a port. OpenPhone starts a background thread that polls the
 * driver for events, sorts them by message kind and raises the public events, caching status,
 * prime-line state and RX/TX flags for the getters. ClosePhone stops that thread, halts playback
 * or recording tracked in mCurrentOperation, then closes the port. Most methods catch and log
 * their own exceptions.
 */
namespace jaltaRen.MiAudioLib
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.Net;
    using jaltaRen.IQFramework;
    using jaltaRen.IQInterfaces;

    /// <summary>
    /// MiAudio Driver
    /// </summary>
    public class MiAudioPhone
    {
        #region Constants
        /// <summary>
        /// Max Stack Size - per web team request.
        /// </summary>
        private static int mbMaxStackSize = 512;
        
        /// <summary>
        /// Poll Timeout - 500 ms
        /// </summary>
        protected const int mPollTimeout = 500;

        /// <summary>
        /// Value handed to the TimeSpanTimeout constructor that builds mStatusUpdateTimeout.
        /// </summary>
        private const double cSTATUS_UPDATE_TIMEOUT = 1000;
        #endregion
        
        #region members
        
        /// <summary>
        /// Indicates if the Phone was initialized
        /// </summary>
        private static bool mIsInit = false;

        /// <summary>
        /// Phone Tracing Token
        /// </summary>
        private Token mToken;

        /// <summary>
        /// Phone Thread 
        /// </summary>
        private Thread mThread;

        /// <summary>
        /// Phone Hook Wait
        /// </summary>
        private AutoResetEvent mPhoneHookWait;
        
        /// <summary>
        /// Current Operation
        /// </summary>
        private enum eDriverState { Idle = 0, Playing = 1, Recording = 16 };

        /// <summary>
        /// Current Phone Operation
        /// </summary>
        private eDriverState mCurrentOperation;
        #endregion

        #region event declarations
        /// <summary>
        /// Event raised when a DTMF is received.
        /// </summary>
        private event EventHandler<MiAUDIOEventArgs> mDTMFReceived;

        /// <summary>
        /// Event raised when the Audio Status has changed on the phone.
        /// </summary>
        private event EventHandler<AudioStatusChangedArgs> mAudioStatusChanged;

        /// <summary>
        /// Event raised when the Phone status has changed on the phone.
        /// </summary>
        private event EventHandler<MiAUDIOPhoneStatusEventArgs> mPhoneStatusChanged;

        /// <summary>
        /// Event raised when the PrimeLine status has changed on the phone.
        /// </summary>
        private event EventHandler<MiAUDIOPrimeLineStateEventArgs> mPrimeLineStateChanged;

        /// <summary>
        /// Event raised when the MiAUDIO sent a fatalerror.
        /// </summary>
        private event EventHandler<MiAUDIOFatalErrorEventArgs> mMiAUDIOFatalEventReceived;

        /// <summary>
        /// Backing delegate for ConnectionStateChanged; ProcessConnectionMsg invokes it on the
        /// phone thread with the raw message kind.
        /// </summary>
        private event EventHandler<MinetChannelConnectionStateArgs> mConnectionStateChanged;

        #endregion

        #region Public Properties
        /// <summary>
        /// Determines if the Phone class was properly Initialized.
        /// </summary>
        public static bool IsInitialized
        {
            // mIsInit is static, so it reports one driver state for every instance: Initialize
            // sets it only after a successful Init, and Shutdown clears it only after a successful
            // Destroy.
            get { return mIsInit; }
        }

        /// <summary>
        /// Returns true/false if the phone is off-hook.
        /// </summary>
        public bool IsOffHook
        {
            // Reads the cached mPhoneStatus, not the driver, so the answer is only as fresh as the
            // last phone-status event or GetStatus(true) call.
            get
            {
                bool retVal = false;
                
                PF_BOOL_TYPE bRC = mPhoneStatus.m_bHandsetOffHook;
                // Only the exact TRUE value counts as off-hook; FALSE or any other value yields
                // false.
                if (bRC != PF_BOOL_TYPE.FALSE && bRC == PF_BOOL_TYPE.TRUE)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Get the DN
        /// </summary>
        public string DN
        {
            // mID is the struct filled in the constructor and passed by ref to every driver call,
            // so this returns the DN as that struct currently holds it.
            get { return this.mID.m_strDN; }
        }
        
        /// <summary>
        /// Set on RX_AUDIO_OPEN and cleared on RX_AUDIO_CLOSE by ProcessAudioMsg; written on the
        /// phone thread and read from the caller's thread.
        /// </summary>
        protected bool mRxOpened;
        
        /// <summary>
        /// Set on TX_AUDIO_OPEN and cleared on TX_AUDIO_CLOSE by ProcessAudioMsg, the same way as
        /// mRxOpened.
        /// </summary>
        protected bool mTxOpened;

        /// <summary>
        /// Set only after the driver Open succeeds and cleared only after Close succeeds.
        /// PhoneThread polls the driver only while it is true, and OpenPhone refuses a second open
        /// while it is set.
        /// </summary>
        protected bool mIsOpened;

        /// <summary>
        /// Determines if the phone is opened.
        /// </summary>
        public bool IsOpened
        {
            get { return mIsOpened; }
        }

        /// <summary>
        /// Determines if the Microphone channel is open.
        /// </summary>
        public bool IsTXOpened
        {
            get { return mTxOpened; }
        }

        /// <summary>
        /// Determines if the Speakers channel is opened.
        /// </summary>
        public bool IsRXOpened
        {
            get { return mRxOpened; }
        }

        /// <summary>
        /// Loop flag for PhoneThread: set just before the thread starts, cleared by
        /// TerminateEventThread or by the thread itself when it is aborted.
        /// </summary>
        protected bool mRunning;

        /// <summary>
        /// Gets the PrimeLine State
        /// </summary>
        protected PF_MiAUDIO_LINE_STATE mPrimeLineState = PF_MiAUDIO_LINE_STATE.UNKNOWN;

        /// <summary>
        /// Gets the current primeline state
        /// </summary>
        public PF_MiAUDIO_LINE_STATE PrimeLineState
        {
            // Starts at UNKNOWN and changes only in ProcessPhoneStatusMsg, when a fetched status
            // carries a different prime-line LED value.
            get { return mPrimeLineState; }
        }

        /// <summary>
        /// Gets an instance of the current Phone Status Structure.
        /// </summary>
        protected PF_MiAUDIO_STATUS mPhoneStatus;

        /// <summary>
        /// Its native handle is handed to the driver in OpenPhone; PhoneThread waits on it between
        /// empty polls, and TerminateEventThread sets it to cut that wait short.
        /// </summary>
        protected AutoResetEvent mEvent;

        /// <summary>
        /// Timeout used to determine if the last update was too old.
        /// </summary>
        protected TimeSpanTimeout mStatusUpdateTimeout = new TimeSpanTimeout(cSTATUS_UPDATE_TIMEOUT);

        /// <summary>
        /// Gets the current Phone Status.
        /// </summary>
        public PF_MiAUDIO_STATUS Status
        {
            // Returns the cached copy with no driver call, the same result as GetStatus(false).
            get { return this.mPhoneStatus; }    
        }

        /// <summary>
        /// Identity struct for this port. Every driver call takes it by ref, so any change a call
        /// makes lands in this field and shows through the ID and address getters below.
        /// </summary>
        protected PF_MiAUDIO_ID mID;
        
        /// <summary>
        /// This is the portID given to the constructor, read back from mID.
        /// </summary>
        public int PFPhoneID
        {
            get { return this.mID.m_iPhoneID; }
        }

        /// <summary>
        /// The constructor does not assign m_iMinetID, so this returns whatever value mID holds for
        /// it.
        /// </summary>
        public int MiNETID
        {
            get { return this.mID.m_iMinetID; }
        }

        public string IPGateway
        {
            get { return this.mID.m_strSwitchIP; }
        }

        /// <summary>
        /// The constructor assigns only the first switch IP; m_strSwitchIP2 returns whatever value
        /// mID holds for it.
        /// </summary>
        public string IPGateway2
        {
            get { return this.mID.m_strSwitchIP2; }
        }

        public string RegistrationAccessCode
        {
            get { return this.mID.m_strRegistrationCode; }
        }

        public string ReplacementAccessCode
        {
            get { return this.mID.m_strReplacementCode; }
        }
        #endregion

        #region events
        /// <summary>
        /// Event delegate to report DTMFs
        /// </summary>
        public event EventHandler<MiAUDIOEventArgs> DTMFReceived
        {
            // The public events wrap private delegates so the Process*Msg methods can null-check
            // and invoke them directly; every handler runs on the phone thread, not the
            // subscriber's thread.
            add { this.mDTMFReceived += value; }
            remove { this.mDTMFReceived -= value; }
        }

        /// <summary>
        /// Reports Audio Status Changes.
        /// </summary>
        public event EventHandler<AudioStatusChangedArgs> AudioStatusChanged
        {
            // Raised for every audio message, including SILENCE_DETECTED, not only for open/close
            // changes.
            add { this.mAudioStatusChanged += value; }
            remove { this.mAudioStatusChanged -= value; }
        }

        /// <summary>
        /// Reports PrimeLine Changes.
        /// </summary>
        public event EventHandler<MiAUDIOPrimeLineStateEventArgs> PrimeLineStateChanged
        {
            // Raised only when a fetched status shows a prime-line LED value different from the
            // cached one.
            add { this.mPrimeLineStateChanged += value; }
            remove { this.mPrimeLineStateChanged -= value; }
        }

        /// <summary>
        /// Reports Phone Status Changes.
        /// </summary>
        public event EventHandler<MiAUDIOPhoneStatusEventArgs> PhoneStatusChanged
        {
            // Raised for every phone-status message whose status fetch succeeds, whether or not
            // anything changed.
            add { this.mPhoneStatusChanged += value; }
            remove { this.mPhoneStatusChanged -= value; }
        }

        /// <summary>
        /// Reports MiAUDIO-MiNET Channel Connection State Changes.
        /// </summary>
        public event EventHandler<MinetChannelConnectionStateArgs> ConnectionStateChanged
        {
            add { this.mConnectionStateChanged += value; }
            remove { this.mConnectionStateChanged -= value; }
        }

        /// <summary>
        /// Reports MiAUDIO Fatal Errors.
        /// </summary>
        public event EventHandler<MiAUDIOFatalErrorEventArgs> MiAudioFatalEventReceived
        {
            // Raised on driver fatal-error messages; nothing in this class closes the port in
            // response.
            add { this.mMiAUDIOFatalEventReceived += value; }
            remove { this.mMiAUDIOFatalEventReceived -= value; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Instanciate new MiAudio phone and associate it with the currently open
        /// Then create a thread to monitor events occuring on this phone.
        /// </summary>
        /// <param name="portID">port to associate with DN-IP</param>
        /// <param name="DN">phone DN</param>
        /// <param name="ipGateway">this port IP Address.</param>
        /// <param name="registrationCode"></param>
        /// <param name="replacementCode"></param>
        public MiAudioPhone(int portID, string DN, string ipGateway, string registrationCode, string replacementCode, string NicIP)
        {
            // Build the DN/IP pair...
            this.mID.m_iPhoneID = portID;
            this.mID.m_strDN = DN;
            this.mID.m_strSwitchIP = ipGateway;
            this.mID.m_strRegistrationCode = registrationCode;
            this.mID.m_strReplacementCode = replacementCode;
            // NicIP is not stored as given: NetworkAddressUtil chooses the address from the local
            // network adapters, with NicIP as its input.
            this.mID.m_strNICIP = NetworkAddressUtil.GetPreferredIpAddressFromNetworkAdapters(NicIP); 
            
            // this Phone's NIC
            this.mID.m_strMacAdress = string.Empty;
            
            //create the token
            DeviceID _deviceID = new DeviceID(DN, ipGateway);
            // Every log line for this phone carries this token, built from the DN and gateway, so
            // entries for different ports can be told apart.
            this.mToken = new Token(_deviceID.ToRedirectToken());

            // Create a thread event...
            this.mEvent = new AutoResetEvent(false);
            // Both events start unsignalled, so the first WaitOne on either blocks until it is set
            // or times out.
            this.mPhoneHookWait = new AutoResetEvent(false);

            // Clear the status...
            this.mPhoneStatus = new PF_MiAUDIO_STATUS();
        }
        #endregion

        #region public methods

        #region Driver Methods
        /// <summary>
        /// Initialize the Phone Driver and set important information to the Logging file.
        /// </summary>
        /// <param name="logFilePath">File to store Logs.</param>
        /// <param name="appName">My Application/Web Application</param>
        /// <returns></returns>
        public static bool Initialize(PF_MiAUDIO_APP_TYPE initializationType, string logFilePath, string appName, int maxSize)
        {
            // success stays false unless the driver Init call below succeeds; a call made while
            // already initialized also returns false.
            bool success = false;
            try
            {
                // The app type is stored on MiAudioInterface even when the driver is already
                // initialized and the rest of the method is skipped.
                MiAudioInterface.AppType = initializationType;

                // This switch only logs; a type outside the three listed cases gets no message.
                switch (initializationType)
                {
                    case PF_MiAUDIO_APP_TYPE.PF_DESKTOP_APP:
                        Logger.Log(Level.Info, "Attempting to initialize MiAUDIO as Desktop App.");
                        break;
                    case PF_MiAUDIO_APP_TYPE.PF_SERVER_APP:
                        Logger.Log(Level.Info, "Attempting to initialize MiAUDIO as Server App.");
                        break;
                    case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                        Logger.Log(Level.Info, "Attempting to initialize MiAUDIO as Monitor App.");
                        break;
                    default:
                        break;
                }

                // A second Initialize while mIsInit is true logs a warning and leaves the running
                // driver untouched.
                if (!mIsInit)
                {
                    PF_MiAUDIO_RC rc = PF_MiAUDIO_RC.FAILED;

                    // Logging and trusted-app setup sit in their own try, so any failure there,
                    // including the exception thrown for a failed trusted-app call, is logged and
                    // the driver Init below still runs.
                    try
                    {
                        PF_MiAUDIO_FILENAME filename = new PF_MiAUDIO_FILENAME();
                        filename.m_strFILENAME = logFilePath;

                        // Initialize the Log File...
                        rc = MiAudioInterface.InitializeLogging(ref filename);
                        // A logging setup failure only warns; the method carries on to the
                        // trusted-app step.
                        if (rc != PF_MiAUDIO_RC.SUCCESS)
                        {
                            Logger.Log(Level.Warning, "Failed Setting MiAUDIO Logs to [{0}].", filename.m_strFILENAME);
                        }

                        // A null or empty appName skips trusted-app registration, so the driver is
                        // initialized as a non-trusted app.
                        if (!string.IsNullOrEmpty(appName))
                        {
                            rc = MiAudioInterface.InitTrustedAppParam(
                                new PF_MiAUDIO_TRUSTEDAPP_PARAMS { m_strApplicationName = appName });
                            if (rc != PF_MiAUDIO_RC.SUCCESS)
                            {
                                // Caught by the inner catch below, so this failure is logged but
                                // does not stop the driver Init.
                                throw new InvalidOperationException("MiAudio InitTrustedAppParam has failed with code " + rc);
                            }
                            Logger.Log(Level.Info, "Successfully set MiAUDIO Trusted appName: [{0}]", appName);
                        }
                        else
                        {
                            Logger.Log(Level.Debug, "MiAudio will be initialized as a NON-Trusted app because appName.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Do not break the Driver Initialization.
                        Logger.Log(ex);
                    }

                    // Initialize the driver with the application name
                    rc = MiAudioInterface.Init(initializationType);
                    if (rc == PF_MiAUDIO_RC.SUCCESS)
                    {
                        // mIsInit and success are set together here; nothing earlier marks the
                        // driver initialized.
                        mIsInit = success = true;

                        // maxSize replaces the shared stack size only within 1 to 1024. For
                        // example, 2048 or 0 leave the current value, 512 by default, in place.
                        // The value is static and is read when each phone's event thread is
                        // created, so it only affects threads started after this call.
                        if (maxSize > 0 && maxSize <= 1024)
                        {
                            mbMaxStackSize = maxSize;
                        }

                        Logger.Log(Level.Info, "Successfully Initialized MiAUDIO.");
                        Logger.Log(Level.Info, "Setting MiAUDIO Thread[MaxStackSize] to [{0}] Mb.", maxSize);
                    }
                    else
                    {
                        success = false;
                        Logger.Log(Level.Warning, "Failed to initialize the MiAUDIO: {0}", rc);
                    }
                }
                else
                {
                    Logger.Log(Level.Warning, "Failed to initialize MiAUDIO - Already initialized.");
                }
            }
            catch (Exception ex)
            {
                // Any exception reaching this outer catch is logged, and the current value of
                // success is returned.
                Logger.Log(ex);
            }
            return success;
        }

        /// <summary>
        /// Sets the driver logging level.
        /// LOGGING_CONTROL_ONLY = 0, LOGGING_NOTIFICATION_ONLY, LOGGING_EVENT_ONLY, LOGGING_ERROR_ONLY, LOGGING_MESSAGE_ONLY, LOGGING_ALL
        /// </summary>
        /// <param name="logLevel"></param>
        public static void SetLoggingLevel(PF_MiAUDIO_LOGGING_LEVEL logLevel)
        {
            try
            {
                // Runs whether or not Initialize has succeeded. The driver's return code only
                // decides which message is logged; nothing is returned to the caller.
                PF_MiAUDIO_RC rc = MiAudioInterface.InitLoggingLevel(logLevel);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, "Successfully Set MiAUDIO Logging Level to {0}.", logLevel.ToString());
                }
                else
                {
                    Logger.Log(Level.Debug, "Failed to Set MiAUDIO Logging Level -rc = {0}", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        //  Close the servers and Driver.
        /// </summary>
        public static bool Shutdown()
        {
            bool success = false;
            try
            {
                Logger.Log(Level.Info, "Attempting to shutdown MiAUDIO.");
                // Without a prior successful Initialize no driver call is made and false is
                // returned.
                if (mIsInit)
                {
                    PF_MiAUDIO_RC rc = PF_MiAUDIO_RC.FAILED;
                    // Destroy the driver...
                    rc = MiAudioInterface.Destroy();
                    // mIsInit stays true when Destroy fails, so a later Shutdown retries Destroy
                    // and OpenPhone still sees the driver as initialized.
                    if (rc == PF_MiAUDIO_RC.SUCCESS)
                    {
                        mIsInit = false;
                        success = true;

                        Logger.Log(Level.Info, "Successfully shutdown MiAUDIO.");
                    }
                    else
                    {
                        Logger.Log(Level.Debug, string.Format("Failed to shutdown MiAUDIO.: {0}", rc));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return success;
        }

        /// <summary>
        /// Open the Phone and Start the Thread that monitor this phone events.
        /// </summary>
        public bool OpenPhone()
        {
            bool success = false;
            try
            {
                // The checks run in order: driver initialized, then port not yet open. Each
                // failing check logs and returns false without calling the driver.
                if (mIsInit)
                {
                    if (!mIsOpened)
                    {
                        // The native handle of mEvent goes to the driver Open as an int.
                        // PhoneThread waits on this same event, so when that handle is signalled
                        // the wait ends before mPollTimeout.
                        int hEvent = this.mEvent.SafeWaitHandle.DangerousGetHandle().ToInt32();

                        // Start the event thread...
                        this.InitializeEventThread();

                        //Log the event.
                        Logger.Log(Level.Info, mToken, "Attempting to open MiAUDIO Phone [{0}], NiCIP [{1}] RegistrationCode [{2}], ReplacementCode [{3}]", mID.m_iPhoneID, this.mID.m_strNICIP, this.mID.m_strRegistrationCode, this.mID.m_strReplacementCode);
       
                        PF_MiAUDIO_RC rc = PF_MiAUDIO_RC.FAILED;
                        // mID goes by ref, so the driver can fill in port fields on open. The
                        // thread started above begins polling the driver only once mIsOpened is
                        // set below.
                        rc = MiAudioInterface.Open(ref mID, hEvent);

                        if (rc == PF_MiAUDIO_RC.SUCCESS)
                        {
                            success = true;
                            mIsOpened = true;
                            Logger.Log(Level.Info, mToken, "Successfully opened MiAUDIO PhoneID {0}", mID.m_iPhoneID);
                        }
                        else
                        {
                            success = false;
                            // A failed open leaves mIsOpened false; ClosePhone stops the event
                            // thread whether or not the open succeeded.
                            Logger.Log(Level.Warning, mToken, "Failed to open MiAUDIO Phone - rc = [{0}]", rc);
                        }
                    }
                    else
                    {
                        success = false;
                        Logger.Log(Level.Debug, mToken, "Failed to open MiAUDIO Phone. Port is already opened.");
                    }
                }
                else
                {
                    success = false;
                    Logger.Log(Level.Warning, mToken, "Failed to open MiAUDIO Phone. Driver not initialized.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return success;
        }

        /// <summary>
        /// Closes a phone port.
        /// </summary>
        public bool ClosePhone()
        {
            // The steps run in a fixed order: stop the event thread so no event handling runs
            // during the close, stop any tracked playback and recording, then close the port. None
            // of them checks mIsInit or mIsOpened first.
            bool success = false;
            try
            {
                // Stop the event Thread...
                this.TerminateEventThread();

                // Stop any existing operation...
                PF_MiAUDIO_RC rc = PF_MiAUDIO_RC.NO_EVENTS;

                // Failures from the two stop calls are logged here, so the port close below still
                // happens.
                try
                {
                    this.StopPlayback();
                    this.StopRecording();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }

                Logger.Log(Level.Info, mToken, "Attempting to close port.");

                // Close the Audio Phone...
                rc = MiAudioInterface.Close(ref mID);

                // mIsOpened is cleared only on success; after a failed Close the port still counts
                // as open, and OpenPhone will refuse to reopen it.
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    success = true;
                    mIsOpened = false;

                    Logger.Log(Level.Info, mToken, "Successfully closed the MiAUDIO Phone.");
                }
                else
                {
                    success = false;
                    Logger.Log(Level.Warning, mToken, "Failed to close the MiAUDIO Phone - rc = [{0}]", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return success;
        }

        /// <summary>
        /// Returns the cached status without a driver call.
        /// </summary>
        public PF_MiAUDIO_STATUS GetStatus()
        {
            return GetStatus(false);
        }

        /// <summary>
        /// Gets the Phone Status.
        /// </summary>
        /// <returns></returns>
        public PF_MiAUDIO_STATUS GetStatus(bool forceGetStatus)
        {
            try
            {
                // Only a forced call queries the driver. On success the result replaces the cache;
                // otherwise a warning is logged and the previous cached status is returned.
                if (forceGetStatus)
                {
                    PF_MiAUDIO_STATUS ph = new PF_MiAUDIO_STATUS();
                    if (MiAudioAppInterface.GetStatus(ref mID, ref ph) == PF_MiAUDIO_RC.SUCCESS)
                    {
                        this.mPhoneStatus = ph;
                    }
                    else
                    {
                        Logger.Log(Level.Warning, "Failed to GetStatus, using cached status.");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception also falls back to returning the cached status.
                Logger.Log(this.mToken, ex);
            }

            return this.mPhoneStatus;
        }
        #endregion

        #region Phone Display 5220 Methods
        /// <summary>
        /// Turns on the Phone's 5220
        /// </summary>
        public bool Show5220Phone()
        {
            bool success = false;
            try
            {
                // Callers get only true or false; the driver's return code appears only in the
                // log.
                PF_MiAUDIO_RC rc = MiAudioInterface.Show_5220_Display(ref this.mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken ,"Successfully displayed 5220.");
                    success = true;
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to display 5220 [{0}].", rc);
                }      
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
            return success;
        }

        /// <summary>
        /// Turns off the display on the phone.
        /// </summary>
        public bool Hide5220Phone()
        {
            // Non-forced variant that passes forceClose as false.
            return this.Hide5220Phone(false);
        }

        /// <summary>
        /// Turns off the display on the phone.
        /// </summary>
        public bool Hide5220Phone(bool forceClose)
        {
            bool success = false;
            try
            {
                // forceClose is passed straight to the driver, which decides what it does.
                PF_MiAUDIO_RC rc = MiAudioInterface.Hide_5220_Display(ref mID, forceClose);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully hid 5220.");
                    success = true;
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to hide 5220 [{0}].", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
            return success;
        }
        #endregion

        #region Prompt related
        /// <summary>
        /// Play a wave file.
        /// </summary>
        /// <param name="filename">full wave path.</param>
        /// <param name="isMasked">determines if it should play masked.</param>
        /// <returns>PF_MiAUDIO_RC</returns>
        public PF_MiAUDIO_RC PlayPrompt(string filename, bool isMasked = false)
        {
            string maskExt = string.Empty;
            // A masked prompt is signalled to the private overload by the mask text "*"; unmasked
            // passes an empty string, which that overload treats as no mask.
            if (isMasked)
            {
                maskExt = "*";
            }

            return PlayPrompt(filename, maskExt);
        }

        public PF_MiAUDIO_RC PlayPromptFromBuffer(byte[] bufferWave)
        {
            // Delegates to PlayPromptBuffer, which sets the Playing bit on success.
            return this.PlayPromptBuffer(bufferWave);
        }

        /// <summary>
        /// Stop the current operation (playing or recording)
        /// </summary>
        public void StopPlayback()
        {
            // mCurrentOperation is a bit set: Playing is 1 and Recording is 16, so both can be set
            // at once (17). The test below looks only at the Playing bit.
            try
            {
                // Check if we are playing a wave file...
                if ((this.mCurrentOperation & eDriverState.Playing) == eDriverState.Playing)
                {
                    // Stop the Operation...
                    PF_MiAUDIO_RC rc = MiAudioInterface.StopPlayPrompt(ref mID);
                    if (rc == PF_MiAUDIO_RC.SUCCESS)
                    {
                        Logger.Log(Level.Info, mToken, "Stopped playback.");
                        // Only the Playing bit is cleared, e.g. 17 becomes 16, so a recording
                        // stays tracked. On driver failure the bit stays set, so a later call
                        // tries the stop again.
                        this.mCurrentOperation &= ~eDriverState.Playing;
                    }
                    else
                    {
                        Logger.Log(Level.Warning, this.mToken, "Cannot stop playback - rc = [{0}].", rc);
                    }
                }
                else // Exit...
                {
                    // With the Playing bit clear the driver is not called. The bit is set only by
                    // a successful play call made through this class.
                    Logger.Log(Level.Trace, mToken, "Not stopping playback CurrentOperation = [{0}].", mCurrentOperation.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        public void Record(string filename)
        {
            try 
            {
                // Names longer than 256 characters are refused with only a warning. A null
                // filename throws here and is caught and logged below.
                if (filename.Length <= 256)
                {
                    // Any recording this class started is stopped first, so only one recording is
                    // tracked at a time.
                    this.StopRecording();

                    PF_MiAUDIO_FILENAME file = new PF_MiAUDIO_FILENAME();
                    file.m_strFILENAME = filename;

                    PF_MiAUDIO_RC rc = MiAudioInterface.RecordConversation(ref mID, ref file);
                    if (rc == PF_MiAUDIO_RC.SUCCESS)
                    {
                        Logger.Log(Level.Info, this.mToken, "Recording [{0}].", filename);
                        // Sets the Recording bit and leaves the Playing bit untouched.
                        this.mCurrentOperation |= eDriverState.Recording;

                    }
                    else
                    {
                        Logger.Log(Level.Warning, this.mToken, "Cannot record - rc = [{0}].", rc);
                        // Make sure we are not recording...
                        this.mCurrentOperation &= ~eDriverState.Recording;
                    }
                }
                else
                {
                    Logger.Log(Level.Warning, this.mToken, "Cannot record. The filename is too long.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        public void StopRecording()
        {
            try
            {
                // Same bit test as StopPlayback, against the Recording bit (16).
                if ((this.mCurrentOperation & eDriverState.Recording) == eDriverState.Recording)
                {
                    // Stop the Operation...
                    PF_MiAUDIO_RC rc = MiAudioInterface.StopRecord(ref mID);
                    // On driver failure the Recording bit stays set, so the next StopRecording or
                    // Record call tries again.
                    if (rc == PF_MiAUDIO_RC.SUCCESS)
                    {
                        // Make sure...
                        this.mCurrentOperation &= ~eDriverState.Recording;
                        Logger.Log(Level.Info, mToken, "Stopping Recording.");
                    }
                    else
                    {
                        Logger.Log(Level.Warning, this.mToken, "Cannot stop recording - rc = [{0}].", rc);
                    }
                }
                else // Exit...
                {
                    Logger.Log(Level.Trace, mToken, "Not stopping recording CurrentOperation = [{0}].", mCurrentOperation.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }
        #endregion
        
        #region Phone Methods
        /// <summary>
        /// Takes a phone off hook.
        /// </summary>
        public bool GoOffHook()
        {
            bool success = false;
            try 
            {
                // Calls the driver hook function directly. IsOffHook does not reflect the change
                // until the cached status is refreshed by an event or by GetStatus(true).
                PF_MiAUDIO_RC rc = MiAudioInterface.GoOffHook(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    success = true;
                    Logger.Log(Level.Info, mToken, "Successfully went off hook.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to go off hook - rc = [{0}]", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
            return success;
        }

        /// <summary>
        /// Takes a phone on hook.
        /// </summary>
        public bool GoOnHook()
        {
            bool success = false;
            try
            {
                // Same pattern as GoOffHook; the cached status is not updated here.
                PF_MiAUDIO_RC rc = MiAudioInterface.GoOnHook(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    success = true;
                    Logger.Log(Level.Info, mToken, "Successfully went on hook.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to go on hook - rc = [{0}]", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
            return success;
        }

        /// <summary>
        /// Performs the steps required to go off-hook, wait an amount of time and go on-hook.
        /// </summary>
        /// <param name="timeout"></param>
        public void GoOffHookOnHook(int timeout)
        {
            try
            {
                // Uses the prime-line and cancel buttons rather than GoOffHook and GoOnHook.
                // mPhoneHookWait is only waited on in this class, so the pause lasts the full
                // timeout; for example, 3000 blocks the caller for about 3 s between the two
                // presses.
                Logger.Log(Level.Debug, mToken, "Phone going OFF hook for [{0} ms] and back ON hook.", timeout);
                this.PressPrimeLineButton();
                // Blocks the calling thread. -1 (Timeout.Infinite) waits with no limit, and a
                // negative value other than -1 makes WaitOne throw; that exception is caught below
                // and the cancel press is skipped.
                this.mPhoneHookWait.WaitOne(timeout, false);
                this.PressCancelButton();
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Emulate a prime-line button press.
        /// </summary>
        public void PressPrimeLineButton()
        {
            try
            {
                // As with every button method below, the result is logged but not returned, so
                // callers cannot tell from the call whether the press succeeded.
                PF_MiAUDIO_RC rc = MiAudioInterface.PressPrimeLineButton(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Debug, mToken, "Pressed PrimeLine Button.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to press PrimeLine Button - rc = [{0}].", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Emulate the phone's cancel button.
        /// </summary>
        public void PressCancelButton()
        {
            try
            {
                PF_MiAUDIO_RC rc = MiAudioInterface.PressCancelButton(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Debug, mToken, "Pressed Cancel Button.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to press Cancel Button - rc = [{0}].", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Emulates a phone's transfer key press.
        /// </summary>
        public void PressTransferConfButton()
        {
            try
            {
                PF_MiAUDIO_RC rc = MiAudioInterface.PressTransConfButton(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully pressed TransConf Button.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to press TransConf Button - rc = [{0}].", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Emulates a phone's Microphone key press.
        /// </summary>
        public void PressMicrophoneButton()
        {
            try
            {
                PF_MiAUDIO_RC rc = MiAudioInterface.PressMicrophoneButton(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully pressed Microphone Button.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to press Microphone Button - rc = [{0}].", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Emulates a phone's Speaker key press.
        /// </summary>
        public void PressSpeakerButton()
        {
            try
            {
                PF_MiAUDIO_RC rc = MiAudioInterface.PressSpeakerButton(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully pressed Speaker Button.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to press Speaker Button - rc = [{0}].", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Emulates a phone's redial key press.
        /// </summary>
        public void PressRedialButton()
        {
            try
            {
                PF_MiAUDIO_RC rc = MiAudioInterface.PressRedialButton(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully pressed Redial Button.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to press Redial Button - rc = [{0}].", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Emulates a phone's Hold key press.
        /// </summary>
        public void PressHoldButton()
        {
            try
            {
                PF_MiAUDIO_RC rc = MiAudioInterface.PressHoldButton(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully pressed Hold Button.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to press Hold Button - rc = [{0}].", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Emulates a phone's Message key.
        /// </summary>
        public void PressMessageButton()
        {
            try
            {
                PF_MiAUDIO_RC rc = MiAudioInterface.PressMessageButton(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully pressed Message Button.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to press Message Button - rc = [{0}].", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Emulates a phone's Super Key key press.
        /// </summary>
        public void PressSuperKey()
        {
            try
            {
                PF_MiAUDIO_RC rc = MiAudioInterface.PressSuperkeyButton(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully pressed SuperKey.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to press SuperKey - rc = [{0}].", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Emulates a phone's SoftButton key press.
        /// </summary>
        public void PressLineButton(PF_5220_KEYS line)
        {
            try
            {
                // line is a PF_5220_KEYS value passed unchanged to the driver.
                PF_MiAUDIO_RC rc = MiAudioInterface.PressLineButton(ref mID, line);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully pressed Line [{0}].", line);
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to press Line [{0}] - rc = [{1}].", line, rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Simulate a SoftButton Press.
        /// </summary>
        public void PressSoftButton(PF_5220_SOFTBUTTON button)
        {
            try
            {
                // button is a PF_5220_SOFTBUTTON value passed unchanged to the driver.
                PF_MiAUDIO_RC rc = MiAudioInterface.PressSoftButton(ref mID, button);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully pressed Softbutton [{0}].", button);
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to press Softbutton [{0}] - rc = [{1}].", button, rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Simulates a Dial Pad button press.
        /// </summary>
        /// <param name="cDigit">Dial Pad Button.</param>
        public void PressDialButton(char cDigit)
        {
            try
            {
                // Sends one dial-pad press; PressDigit is the separate call that sends DTMF.
                PF_MiAUDIO_RC rc = MiAudioInterface.PressDialButton(ref mID, cDigit);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully pressed Digit Button [{0}]", cDigit);
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Could not press Digit Button [{0}] - rc = [{1}]", cDigit, rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Simulates dialing a string.
        /// </summary>
        /// <param name="dialable">string to dial.</param>
        public void PressDialButton(string dialable)
        {
            try
            {
                // A null dialable throws here and is caught below; an empty string presses
                // nothing.
                char[] chars = dialable.ToCharArray();
                for (int index = 0; index < chars.Length; index++)
                {
                    // A failed digit is logged, and the loop goes on with the next one.
                    PF_MiAUDIO_RC rc = MiAudioInterface.PressDialButton(ref mID, chars[index]);
                    if (rc == PF_MiAUDIO_RC.SUCCESS)
                    {
                        Logger.Log(Level.Info, mToken, "Successfully pressed Digit Button [{0}]", chars[index]);
                    }
                    else
                    {
                        Logger.Log(Level.Warning, mToken, "Could not press Digit Button [{0}] - rc = [{1}]", chars[index], rc);
                    }

                    // There is a 50 ms pause after every digit, including the last, so "555" takes
                    // at least 150 ms.
                    Thread.Sleep(50);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Oficially sends DTMF on the Driver.
        /// </summary>
        /// <param name="cDigit"></param>
        public void PressDigit(char cDigit)
        {
            try
            {
                // Sends the digit as DTMF through the driver, unlike PressDialButton, which
                // emulates the keypad.
                PF_MiAUDIO_RC rc = MiAudioInterface.PressDTMF(ref mID, cDigit);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully sent Digit [{0}]", cDigit);
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Could not send Digit [{0}] - rc = [{1}]", cDigit, rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }


        #endregion

        #region Microphone and Speaker Methods
        /// <summary>
        /// Connects the Speakers and Microphone to a wavout and wavein devices.
        /// </summary>
        /// <param name="speakerWaveID"></param>
        /// <param name="microphoneWaveID"></param>
        public void ConnectToSpeakersAndMicrophone(int speakerWaveID, int microphoneWaveID)
        {
            try
            {
                // The driver takes the speaker ID first; the log message lists the microphone
                // first.
                PF_MiAUDIO_RC rc = MiAudioInterface.ConnectToSpeakerAndMicrophone(ref mID, speakerWaveID, microphoneWaveID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully connected to microphone[{0}] and speakers[{1}]", microphoneWaveID, speakerWaveID);
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Could not connect microphone and speakers - rc = [{0}]", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Disconnect the Microphone and Speakers.
        /// </summary>
        public void DisconnectFromSpeakerAndMicrophone()
        {
            try
            {
                // Undoes ConnectToSpeakersAndMicrophone for both devices; the outcome is only
                // logged.
                PF_MiAUDIO_RC rc = MiAudioInterface.DisconnectFromSpeakerAndMicrophone(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully disconnected microphone and speakers.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Could not disconnect microphone and speakers - rc = [{0}]", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Reconnect the microphone.
        /// </summary>
        public void ReconnectToMicrophone()
        {
            try
            {
                // Counterpart of DisconnectFromMicrophone; the driver's return code is only
                // logged.
                PF_MiAUDIO_RC rc = MiAudioInterface.ReconnectToMicrophone(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully reconnected to microphone.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Could not reconnect to microphone - rc = [{0}]", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Disconnect the microphone.
        /// </summary>
        public void DisconnectFromMicrophone()
        {
            try
            {
                PF_MiAUDIO_RC rc = MiAudioInterface.DisconnectFromMicrophone(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully disconnected from microphone.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Could not disconnect from microphone - rc = [{0}]", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }
        #endregion

        #region silent packet detector
        /// <summary>
        /// Set the number of secs the driver will monitor for silence on the microphone channel.
        /// 
        /// If Secs becomes 0: SingleRxBuffSize will be 512.
        /// 
        /// if Secs != 0: SingleRxBuffSize->128
        /// </summary>
        /// <param name="secs">Secs the driver will wait with silence.</param>
        public void EnableSilentPacketDetector(int secs)
        {
            try
            {
                // There is no range check here: any int, including a negative one, is passed on,
                // and the driver's return code decides success.
                PF_MiAUDIO_RC rc = MiAudioInterface.EnableSilentPacketDetector(ref mID, secs);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully Set EnableSilentPacketDetector - Secs:[{0}].", secs);
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to Set EnableSilentPacketDetector - Secs:[{0}] ReturnCode:[{1}]", secs, rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }
        #endregion

        #region Audio buffer
        /// <summary>
        /// Replaced by each StartAudioBuffer and disposed by StopAudioBuffer; the private setter
        /// means only this class changes it.
        /// </summary>
        public MiAudioBufferedStream AudioStream { get; private set; }

        /// <summary>
        /// Starts the driver buffer.
        /// 
        /// The driver will wait for 3 different wave interrupts before the Start call returns.
        /// One of the 3 interrupts occurs only after the audio is delivered at the speaker.
        /// </summary>
        public void StartAudioBuffer()
        {
            try
            {
                // A stream left over from an earlier start is disposed before the driver is asked
                // for a new buffer, even if the new start then fails.
                if (this.AudioStream != null)
                {
                    this.AudioStream.Dispose();
                }
                Logger.Log(Level.Info, mToken, "Atempting to start AudioBuffer...");
                
                // The buffer struct comes from its factory and is passed by ref, so the driver can
                // fill m_BufferSize and the data that GetBuffer returns.
                PF_MiAUDIO_AUDIO_BUFFER audioBuffer = PF_MiAUDIO_AUDIO_BUFFER.CreatePF_MiAUDIO_AUDIO_BUFFER();

                PF_MiAUDIO_RC rc = MiAudioInterface.StartAudioBuffer(ref mID, ref audioBuffer);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully started AudioBuffer - Size [{0}].", audioBuffer.m_BufferSize);

                    // The new stream is sized to the driver's buffer and seeded with its full
                    // contents; for example, a 4096-byte buffer gives a stream created with 4096
                    // and one Write of 4096 bytes.
                    this.AudioStream = new MiAudioBufferedStream(this.mToken, this.mID, audioBuffer.m_BufferSize);
                    this.AudioStream.Write(audioBuffer.GetBuffer(), 0, audioBuffer.m_BufferSize);
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to start AudioBuffer - ReturnCode:[{0}]", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Stop the buffering driver.
        ///
        /// The driver will wait for 3 different wave interrupts before Stop call returns.
        /// One of the 3 interrupts occurs only after utterances are delivered at the speaker.
        /// </summary>
        public void StopAudioBuffer()
        {
            try
            {
                Logger.Log(Level.Info, mToken, "Attempting to stop AudioBuffer...");

                // The driver result only decides the log message; the stream is released in
                // finally either way.
                PF_MiAUDIO_RC rc = MiAudioInterface.StopAudioBuffer(ref mID);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Info, mToken, "Successfully stopped AudioBuffer.");
                }
                else
                {
                    Logger.Log(Level.Warning, mToken, "Failed to stop AudioBuffer - ReturnCode:[{0}]", rc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
            finally
            {
                // Disposed even when the driver stop fails or throws; afterwards the property
                // still refers to the disposed stream.
                if (this.AudioStream != null)
                {
                    this.AudioStream.Dispose();
                }
            }
        }
        #endregion

        #endregion
        
        /// <summary>
        /// Driver/Phone Monitoring Thread.
        /// </summary>
        protected virtual void PhoneThread()
        {
            // Runs until mRunning is cleared, taking at most one event per pass. After an event
            // the loop polls again at once; only an empty or failed poll waits on mEvent for up to
            // mPollTimeout (500 ms), so a burst of events is handled back to back.
            while (this.mRunning)
            {
                try
                {
                    if (mIsOpened)
                    {
                        PF_MiAUDIO_EVENT evt = new PF_MiAUDIO_EVENT();

                        // NO_MSG counts as no event even when GetEvent reports success.
                        if (MiAudioInterface.GetEvent(ref mID, ref evt) == PF_MiAUDIO_RC.SUCCESS && evt.m_MSG != PF_MiAUDIO_MSG.NO_MSG)
                        {
                            // Kinds are tested in this order, and only the first match is handled;
                            // a message matching none of them is dropped without logging.
                            if (MiAUDIOEventArgs.IsPhoneStatusMessage(evt.m_MSG))
                            {
                                ProcessPhoneStatusMsg(evt);
                            }
                            else if (MiAUDIOEventArgs.IsDTMFMessage(evt.m_MSG))
                            {
                                ProcessDTMFMsg(evt);
                            }
                            else if (MiAUDIOEventArgs.IsAudioMessage(evt.m_MSG))
                            {
                                ProcessAudioMsg(evt);
                            }
                            else if (MiAUDIOEventArgs.IsConnectionMessage(evt.m_MSG))
                            {
                                ProcessConnectionMsg(evt);
                            }
                            else if (MiAUDIOEventArgs.IsFatalErrorMessage(evt.m_MSG))
                            {
                                ProcessFatalErrorMsg(evt);
                            }
                        }
                        else
                        {
                            // wait...
                            mEvent.WaitOne(mPollTimeout, false);
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    // An abort from TerminateEventThread lands here, and clearing mRunning ends
                    // the loop.
                    mRunning = false;
                    Logger.Log(Level.Debug, this.mToken, "Phone Thread failed to stop in a timely fashion.");
                }
                catch (Exception e)
                {
                    // Any other exception is logged and the loop keeps polling; the thread ends
                    // only when mRunning becomes false.
                    Logger.Log(Level.Warning, this.mToken, "Phone Thread died!: {0}", e.Message);
                }
            }
        }

        #region privates
        /// <summary>
        /// Initialize the thread that will handle this Audio Phone events.
        /// </summary>
        private void InitializeEventThread()
        {
            try
            {
                Logger.Log(Level.Info, mToken, "Attempting to Initialize Phone Thread.");
                // If a thread already exists nothing happens. TerminateEventThread nulls the
                // field, so a later open can start a fresh thread.
                if (mThread == null)
                {
                    // mbMaxStackSize is passed as the Thread maxStackSize argument; it is the
                    // shared static value, 512 unless Initialize changed it.
                    mThread = new Thread(this.PhoneThread, mbMaxStackSize);
                    // As a background thread it does not keep the process alive if ClosePhone is
                    // never called.
                    mThread.IsBackground = true;
                    mThread.Name = string.Format("MiAUDIO Phone Event Thread");
                    // mRunning is set before Start, so the loop's first check sees true.
                    mRunning = true;
                    mThread.Start();

                    Logger.Log(Level.Info, mToken, "Phone Thread started.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Terminate the thread that monitor events on this device.
        /// </summary>
        private void TerminateEventThread()
        {
            try
            {
                // The loop flag is cleared first, then mEvent is set, so a thread parked in
                // WaitOne wakes at once and sees the flag instead of sleeping out up to 500 ms.
                mRunning = false;
                mEvent.Set();

                Logger.Log(Level.Debug, mToken, "Attempting to stop Phone thread.");

                // Waits up to 2 s for the loop to exit, and only then uses Thread.Abort.
                if (mThread != null && !mThread.Join(TimeSpan.FromSeconds(2)))
                {
                    Logger.Log(Level.Debug, mToken, "Phone thread did not terminate in a timely fashion, aborting thread.");
                    mThread.Abort();
                }

                Logger.Log(Level.Debug, mToken, "Successfully stopped Phone thread.");
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            finally
            {
                // Cleared even after an exception, so InitializeEventThread can create a new
                // thread next time.
                mThread = null;
            }
        }

        /// <summary>
        /// Process an incoming a phone status message.
        /// </summary>
        /// <param name="evt">PF_MiAUDIO_EVENT</param>
        private void ProcessPhoneStatusMsg(PF_MiAUDIO_EVENT evt)
        {
            try
            {
                //Get the status.
                PF_MiAUDIO_STATUS phoneStatus = new PF_MiAUDIO_STATUS();

                // The event itself is not parsed for status: a fresh status is fetched from the
                // driver, and if that fails the cache stays as it was and no event is raised.
                if (MiAudioInterface.GetStatus(ref mID, ref phoneStatus) == PF_MiAUDIO_RC.SUCCESS)
                {
                    //update the status
                    mPhoneStatus = phoneStatus;

                    // Report...                
                    if (mPhoneStatusChanged != null)
                    {
                        // Handlers receive the freshly fetched status plus the triggering event.
                        // If a handler throws, the exception is caught below and the prime-line
                        // check that follows is skipped for this message.
                        mPhoneStatusChanged(this, new MiAUDIOPhoneStatusEventArgs(mID, phoneStatus, evt));
                    }

                    // report the PrimeLine state may have changed too...
                    if (this.mPrimeLineState != phoneStatus.m_ePrimeLineLED)
                    {
                        // The cached prime-line state changes even with no subscriber; the log
                        // line and event follow only if a handler exists. Because the start value
                        // is UNKNOWN, the first status with any other LED value raises the event.
                        this.mPrimeLineState = phoneStatus.m_ePrimeLineLED;
                        if (this.mPrimeLineStateChanged != null)
                        {
                            Logger.Log(Level.Info, mToken, "MiAUDIO - PrimeLine State: {0}", mPrimeLineState.ToString());
                            this.mPrimeLineStateChanged(this, new MiAUDIOPrimeLineStateEventArgs(mID, mPrimeLineState, evt));
                        }
                    }

                }
            }
            catch (Exception ex) 
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Process a DTMF message.
        /// </summary>
        /// <param name="evt">PF_MiAUDIO_EVENT</param>
        private void ProcessDTMFMsg(PF_MiAUDIO_EVENT evt)
        {
            try
            {
                //Report if any one is listening.
                if (this.mDTMFReceived != null)
                {
                    Logger.Log(Level.Info, mToken, "MiAUDIO - DTMF EVENT Received.");
                    // Handlers get mID and the raw event; with no subscriber the DTMF message is
                    // neither logged nor kept.
                    this.mDTMFReceived(this, new MiAUDIOEventArgs(mID, evt));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Process an audio event.
        /// </summary>
        /// <param name="evt">PF_MiAUDIO_EVENT</param>
        private void ProcessAudioMsg(PF_MiAUDIO_EVENT evt)
        {
            try
            {
                // Only the four open/close messages change the flags; SILENCE_DETECTED and any
                // other audio message leave them as they are and still raise AudioStatusChanged.
                switch (evt.m_MSG)
                {
                    case PF_MiAUDIO_MSG.RX_AUDIO_OPEN:
                        mRxOpened = true;
                        break;
                    case PF_MiAUDIO_MSG.RX_AUDIO_CLOSE:
                        mRxOpened = false;
                        break;
                    case PF_MiAUDIO_MSG.TX_AUDIO_OPEN:
                        mTxOpened = true;
                        break;
                    case PF_MiAUDIO_MSG.TX_AUDIO_CLOSE:
                        mTxOpened = false;
                        break;
                    case PF_MiAUDIO_MSG.SILENCE_DETECTED:

                        break;
                }

                if (mAudioStatusChanged != null)
                {
                    Logger.Log(Level.Trace, this.mToken, "MiAUDIO - Audio EVENT Received: {0}.", evt.m_MSG.ToString());
                    // The args carry both flags after the update, so a handler for TX_AUDIO_OPEN
                    // already sees the TX flag as true.
                    this.mAudioStatusChanged(this, new AudioStatusChangedArgs(mID, evt, this.mTxOpened, this.mRxOpened));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        private void ProcessConnectionMsg(PF_MiAUDIO_EVENT evt)
        {
            try
            {
                if (this.mConnectionStateChanged != null)
                {
                    Logger.Log(Level.Info, this.mToken, "MiAUDIO - ConnectionState EVENT Received: {0}.", evt.m_MSG.ToString());
                    // Only the message kind is passed on; mID is not part of these args.
                    this.mConnectionStateChanged(this, new MinetChannelConnectionStateArgs(evt.m_MSG));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        /// <summary>
        /// Process a MiAUDIO Event that indicates a driver issue
        /// </summary>
        /// <param name="evt"></param>
        private void ProcessFatalErrorMsg(PF_MiAUDIO_EVENT evt)
        {
            try
            {
                if (this.mMiAUDIOFatalEventReceived != null)
                {
                    Logger.Log(Level.Warning, this.mToken, "MiAUDIO - FatalError EVENT Received: {0}.", evt.m_MSG.ToString());
                    // The message is logged only when a handler exists, and the port state is not
                    // changed here.
                    this.mMiAUDIOFatalEventReceived(this, new MiAUDIOFatalErrorEventArgs(evt.m_MSG));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
        }

        private PF_MiAUDIO_RC PlayPrompt(string filename, string maskFileName)
        {
            PF_MiAUDIO_RC rc = PF_MiAUDIO_RC.FAILED;
            try
            {
                // The limit is 256 characters: a 257-character path returns FAILED_READING_FILE
                // without a driver call, and a null filename throws and returns FAILED through the
                // catch.
                if (filename.Length <= 256)
                {
                    PF_MiAUDIO_FILENAME msgFile = new PF_MiAUDIO_FILENAME();
                    msgFile.m_strFILENAME = filename;

                    // finalFilenameToPlay feeds the log line: for C:\p\a.wav it becomes C:\p* when
                    // masked and C:\p\a.wav otherwise. msgFile above, holding filename unchanged,
                    // is what goes to the driver.
                    FileInfo fileInfo = new FileInfo(filename);
                  
                    String finalFilenameToPlay = fileInfo.DirectoryName;
                    
                    if (!string.IsNullOrEmpty(maskFileName))
                    {
                        finalFilenameToPlay += maskFileName;
                    }
                    else
                    {
                        finalFilenameToPlay = fileInfo.FullName;
                    }

                    Logger.Log(Level.Info, mToken, "Playing [{0}] - TXOpened [{1}] - RXOpened [{2}].", finalFilenameToPlay, mTxOpened.ToString(), mRxOpened.ToString());

                    rc = MiAudioInterface.PlayPrompt(ref mID, ref msgFile);
                    if (rc == PF_MiAUDIO_RC.SUCCESS)
                    {
                        // Sets the Playing bit so StopPlayback, and through it ClosePhone, will
                        // issue a driver stop.
                        this.mCurrentOperation |= eDriverState.Playing;
                    }
                    else
                    {
                        Logger.Log(Level.Warning, this.mToken, "Cannot play wave file - rc = [{0}].", rc);

                        // Make sure we are not playing...
                        this.mCurrentOperation &= ~eDriverState.Playing;
                    }
                }
                else
                {
                    rc = PF_MiAUDIO_RC.FAILED_READING_FILE;
                    Logger.Log(Level.Warning, this.mToken, "Cannot play wave file. The filename is too long.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }
            return rc;
        }

        private PF_MiAUDIO_RC PlayPromptBuffer(byte[] bufferWave)
        {
            // NO_EVENTS is returned when an exception occurs before the driver answers, for
            // example a null buffer, whose Length access throws.
            PF_MiAUDIO_RC rc = PF_MiAUDIO_RC.NO_EVENTS;
            try
            {
                // Goes through MiAudioAppInterface, passing the whole array and its length; on
                // success the Playing bit is set as for file prompts.
                rc = MiAudioAppInterface.PlayPromptFromBuffer(ref this.mID, bufferWave, bufferWave.Length);
                if (rc == PF_MiAUDIO_RC.SUCCESS)
                {
                    Logger.Log(Level.Trace, this.mToken, "Playing Wave Buffer Size [{0}].", bufferWave.Length);
                    this.mCurrentOperation |= eDriverState.Playing;
                }
                else
                {
                    Logger.Log(Level.Warning, this.mToken, "Cannot play Wave Buffer Size [{0}] : {1}.", bufferWave.Length, rc);

                    // Make sure we are not playing...
                    mCurrentOperation &= ~eDriverState.Playing;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mToken, ex);
            }

            return rc;
        }
        #endregion
    }
}
