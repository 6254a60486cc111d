/*
 * Shows a progress dialog while a BackgroundWorker tries to bring the softphone connector up,
 * first against the SCR media servers listed for the ICP address and then against the PBX at that
 * address. Load subscribes to the connector's ServiceStateChanged event, starts the progress timer
 * and then the worker. The event handler writes the shared m_bIsConnected flag, and the worker
 * polls that flag once per second until the connection comes up, the timeout runs out or a cancel
 * is requested. RunWorkerCompleted unsubscribes, drops the connector and turns the worker's result
 * into the form's DialogResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.Framework.ContactCenterManagement.Util;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Net;
using jaltaRen.Framework.Common.Collections;
using CollectionUtil = jaltaRen.Framework.Common.Collections.CollectionUtil;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// Connects to the Soft phone and displays a progress bar while the connection is attempted.
    /// </summary>
    public class frmConnectProgress : Form
    {
        #region Constants

        private const int MAX_WAIT_TIME = 5000;

        #endregion

        #region Construction

        /// <summary>
        /// Builds only the controls, so the connector and all connection settings keep their
        /// default values.
        /// </summary>
        public frmConnectProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the connection settings and derives the MAC address from the DN with the
        /// PerNICAndConfiguration algorithm. strNICAddressUsed seeds the preferred NIC that
        /// getPreferredNICAddress moves to the front of the NIC list. The SCR entries are copied
        /// into this form's own list.
        /// </summary>
        public frmConnectProgress(SoftPhoneConnector connector, List<SCRInfo> scrInfoData, string ICPIP, string nicIp, string DN, string strRegCode, string strReplacementCode, bool bUseQoS, string strNICAddressUsed)
            : this()
        {
            m_connector = connector;
            m_strICPIP = ICPIP;
            m_strDefaultNicIPToUse = nicIp;
            m_strDN = DN;
            m_strRegCode = strRegCode;
            m_strReplacementCode = strReplacementCode;
            m_bUseQoS = bUseQoS;
            m_bNiCAddressUsed = strNICAddressUsed;
            m_sMACAddress = NetworkInterfaceUtility.GetMacAddress( DN, NetworkInterfaceUtility.Algorithm.PerNICAndConfiguration );
            PopulateSCRInfo(scrInfoData);
        }

        #endregion

        /// <summary>
        /// Returns the NIC address passed to the constructor until a Connect call succeeds; after
        /// that it returns the NIC address that worked.
        /// </summary>
        public string NiCAddressUsed
        {
            get { return m_bNiCAddressUsed; }
        }
        #region Methods

        /// <summary>
        /// Runs every 1000 ms and advances the bar one step toward its Maximum of 60, so the bar
        /// fills after about a minute no matter how long the attempts run.
        /// </summary>
        private void tmrProgress_Tick(object sender, EventArgs e)
        {
            pbProgress.PerformStep();
        }

        /// <summary>
        /// The worker is started only after the event subscription succeeds. If subscribing throws,
        /// DialogResult is set to Cancel and the method returns, so no connection is tried.
        /// </summary>
        private void frmConnectProgress_Load(object sender, EventArgs e)
        {
            tmrProgress.Start();

            try
            {
                if (m_connector != null)
                {
                    // Removing the handler before adding it keeps a single subscription if Load
                    // runs more than once.
                    m_connector.ServiceStateChanged -= new EventHandler<PhoneStateChangedEventArgs>(m_connector_ServiceStateChanged);
                    m_connector.ServiceStateChanged += new EventHandler<PhoneStateChangedEventArgs>(m_connector_ServiceStateChanged);
                }
            }
            catch (SoftPhoneException spEx)
            {
                Logger.Log(Level.Error, "frmConnectProgress::frmConnectProgress_Load -> Softphone exception occured {0} {1}",
                    spEx.Message, spEx.StackTrace);
                DialogResult = DialogResult.Cancel;
                return;  
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "frmConnectProgress::frmConnectProgress_Load {0} {1}",
                    ex.Message, ex.StackTrace);
                // Any exception other than SoftPhoneException is reported to the user as a missing
                // runtime redistributable before the dialog cancels.
                MessageBox.Show(MyResources.ErrorMustInstallCPPRedist, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Cancel;
                return;          
            }

            softPhoneStarter.RunWorkerAsync();
        }

        /// <summary>
        /// FailingToSecondary and HomingBack count as connected, just like Connected. Any other
        /// state leaves m_bIsConnected unchanged. The worker thread reads this flag in
        /// waitForSoftphoneToConnect.
        /// </summary>
        void m_connector_ServiceStateChanged(object sender, PhoneStateChangedEventArgs e)
        {
            switch (e.State)
            {
                case ePhoneState.NotConnected:
                    m_bIsConnected = false;
                    Logger.Log(Level.Debug, "m_connector_ServiceStateChanged - PhoneState is NotConnected.");
                    break;

                case ePhoneState.Connected:
                    m_bIsConnected = true;
                    Logger.Log(Level.Debug, "m_connector_ServiceStateChanged - PhoneState is Connected.");
                    break;

                case ePhoneState.FailingToSecondary:
                    m_bIsConnected = true;
                    Logger.Log(Level.Debug, "m_connector_ServiceStateChanged -PhoneState is failing to secondary.");
                    break;

                case ePhoneState.HomingBack:
                    m_bIsConnected = true;
                    Logger.Log(Level.Debug, "m_connector_ServiceStateChanged -PhoneState is homing back.");
                    break;
            }
        }

        /// <summary>
        /// Disconnects before requesting cancellation. The worker checks CancellationPending
        /// between attempts and once per second while waiting, so it stops within about a second of
        /// the click.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (m_connector != null)
            {
                m_connector.Disconnect();
            }

            tmrProgress.Stop();
            softPhoneStarter.CancelAsync();
            Close();
        }

        /// <summary>
        /// Builds the NIC list, runs the SCR attempts and then the PBX attempt only if still
        /// unconnected, and passes OK or Cancel back through e.Result.
        /// </summary>
        private void softPhoneStarter_DoWork(object sender, DoWorkEventArgs e)
        {
            IPAddress[] addressList = Dns.GetHostAddresses(Dns.GetHostName()); // Get all IP addresses for the local machine
            List<string> ipAddrList = new List<string>();

            if (m_strDefaultNicIPToUse != string.Empty)           
                ipAddrList.Add(m_strDefaultNicIPToUse);
            // Keeps only IPv4 addresses and skips duplicates, so the default NIC is never listed
            // twice.
            foreach (IPAddress ip in addressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork && !ipAddrList.Contains(ip.ToString()))
                    ipAddrList.Add(ip.ToString()); 
            }
            // if first ip is a 169.x.x.x address place the second elemnt as the first
            // modification for PF-49540
            if (ipAddrList.Count > 1 && ipAddrList[0].StartsWith("169"))
            {
                string tempIP = ipAddrList[0];
                ipAddrList[0] = ipAddrList[1];
                ipAddrList[1] = tempIP;
            }

            List<String> srcAddrList = new List<string>();

            // Determine which SCR IP should be attempted first.
            if(!CollectionUtil.IsNullOrEmpty(this.scrInfoCollection))
            {
                // Keeps each distinct scr_ip whose mediaIp equals the ICP address, in collection
                // order.
                foreach(SCRInfo scr in this.scrInfoCollection.Where(scr => scr.mediaIp == m_strICPIP))
                {
                    if(srcAddrList != null && !srcAddrList.Contains(scr.scr_ip))
                    {
                        srcAddrList.Add(scr.scr_ip);
                    }
                }
            }

            // The default of 15 seconds holds when the setting is missing or cannot be parsed.
            int secondsToWaitForMiAudioToConnectSRC;
            if (!int.TryParse(jaltaRen.WinForm_Applications.ClientShell.Properties.Settings.Default.WaitForMiaudioTimeoutSRC, out secondsToWaitForMiAudioToConnectSRC))
                secondsToWaitForMiAudioToConnectSRC = 15;

            // Attempt to connect to the Media Servers(SRC) first for supporting CUG functionality
            // if we find the the list of media servers to which we could connect in the database 
            // then we attempt connecting to the normal PBX - will not check the IP provided by the customer in config file
            if (!CollectionUtil.IsNullOrEmpty(srcAddrList))
            {
                 //Attempt to Connect to Media server only when we find the Media Servers(SRC) in the scrInfoData
                if (softPhoneStarter.CancellationPending)
                    return;
                else
                {
                    Logger.Log(Level.Debug, "Attempting to Connect to SRCs");
                    // Tries every NIC and SCR pair until one connects. If none does, the warning
                    // lists all candidate SCRs and control falls through to the PBX attempt.
                    attemptConnectSoftphonetoSRC(ipAddrList, srcAddrList, secondsToWaitForMiAudioToConnectSRC);
                }

                //Throw only poping up a message box if none of the SRC in the collection were successful
                if (m_bIsConnected == false && srcAddrList.Count > 0)
                    PopMsgBoxOnFailToConnectToSCR(srcAddrList, m_strICPIP);
            }

            // Same rule as above: 90 seconds is kept when the setting does not
            // parse.
            int secondsToWaitForMiAudioToConnect;
            if (!int.TryParse(jaltaRen.WinForm_Applications.ClientShell.Properties.Settings.Default.WaitForMiaudioTimeoutPBX, out secondsToWaitForMiAudioToConnect))
                secondsToWaitForMiAudioToConnect = 90;
          
            // Attempt to connect to the PBX
            if (!m_bIsConnected)
            {
                // The PBX is tried both when there were no matching SCRs and when every SCR
                // attempt failed.
                if (softPhoneStarter.CancellationPending)
                    return;
                else
                {
                    Logger.Log(Level.Debug, "Attempting to connect to Primary PBX IP");
                    attemptConnectSoftphone(ipAddrList, m_strICPIP, secondsToWaitForMiAudioToConnect);
                }
            }

            // Report result
            e.Result = m_bIsConnected ? DialogResult.OK : DialogResult.Cancel;
           
            // The error box is shown while the worker is still running. PopMsgBoxOnFailToConnect
            // suppresses it when a cancel is pending.
            if (!m_bIsConnected)
                PopMsgBoxOnFailToConnect();
        }

        /// <summary>
        /// pops up a messagebox indicating the connection of softphone to the PBX failed
        /// only executed when all attempts to connect to the PBX fail
        /// </summary>
        private void PopMsgBoxOnFailToConnect()
        {
            // Runs on the worker thread, so Invoke marshals the box to the UI thread and blocks
            // the worker until it is dismissed. RunWorkerCompleted therefore fires only after the
            // user closes the box.
            if (softPhoneStarter.CancellationPending == false)
            {
                if (InvokeRequired == true)
                {
                    this.Invoke(new MethodInvoker(() => MessageBox.Show(this, MyResources.MessageCantConnectSoftphone, Text, MessageBoxButtons.OK, MessageBoxIcon.Error)));
                }
                else
                {
                    MessageBox.Show(this, MyResources.MessageCantConnectSoftphone, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// PopMsgBoxOnFailToConnectToSCR pops up a warning message upon failing to connect to Media Servers
        /// </summary>
        private void PopMsgBoxOnFailToConnectToSCR(List<String> scrListForCurrentMedia, String mediaServer)
        {
            // Exceptions are logged and swallowed, so a failure to show the warning does not stop
            // the PBX attempt that follows.
            String warningMsg;
            try
            {
                if(!softPhoneStarter.CancellationPending)
                {
                    string scrIPList = string.Empty;
                    foreach(String scrip in scrListForCurrentMedia)
                    {
                        scrIPList += string.Format("{0} -> {1}", Environment.NewLine, scrip);
                    }

                    warningMsg = string.Format(MyResources.MessageCantConnectToSCR, scrIPList, mediaServer);

                    if(this.InvokeRequired == true)
                    {
                        this.Invoke(new MethodInvoker(() => MessageBox.Show(this, warningMsg, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                    }
                    else
                    {
                        MessageBox.Show(this, warningMsg, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "frmConnectProgress::PopMsgBoxOnFailToConnectToSCR {0} {1}",
                    ex.Message, ex.StackTrace);
                return;                
            }
        }

        /// <summary>
        /// waitForSoftphoneToConnect waits for the connector to connect until timeOut or until the task manager cancels the task
        /// the timeRemaining is decremented once per second while waiting
        /// </summary>
        private void waitForSoftphoneToConnect()
        {
            // Exits on the first of three conditions: connected, time used up, or cancel
            // requested. The resolution is one second, so a 15-second timeout means at most 15
            // sleeps.
            while ( m_bIsConnected == false && m_timeRemaining > 0 && softPhoneStarter.CancellationPending == false)
            {
                System.Threading.Thread.Sleep(1000);
                m_timeRemaining -= 1;
            }
        }

        private void softPhoneStarter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Unsubscribes only while the connector still has a phone connection. The connector
            // reference is cleared afterward in either case.
            if (m_connector != null && m_connector.m_phoneConnection != null) 
            {
                m_connector.ServiceStateChanged -= new EventHandler<PhoneStateChangedEventArgs>(m_connector_ServiceStateChanged);
            }

            m_connector = null;
            // A worker exception or a missing result maps to Cancel. Assigning DialogResult closes
            // the dialog when it is shown modally.
            DialogResult = e.Error == null && e.Result != null ? (DialogResult)e.Result : DialogResult.Cancel;
        }

        // Attempt to connect to the ICP using the specified nicIpAddr.
        private void attemptConnectSoftphone( List<string> ipAddrList, string strICPIP , int timeoutSecs)
        {
            // Re-order the nic list if the MediaService doesn't use the first nic in the list. (PF-49973)
            ipAddrList = getPreferredNICAddress(ipAddrList);

            // Walks the NICs in preferred order and stops at the first NIC whose Connect sets
            // m_bIsConnected.
            foreach (string nicIP in ipAddrList)
            {
                if (softPhoneStarter.CancellationPending)
                    return;

                Connect(nicIP, strICPIP , timeoutSecs);
                
                // Only connect using the first working nic
                if (m_bIsConnected)
                    return;          
            }
        }

        // Attempt to connect to the SCR using the specified nicIpAddr.
        private void attemptConnectSoftphonetoSRC(List<string> ipAddrList, List<string> srcAddrList, int timeoutSecs)
        {
            // Re-order the nic list if the MediaService doesn't use the first nic in the list. (PF-49973)
            ipAddrList = getPreferredNICAddress(ipAddrList);

            // The NIC loop is outer and the SCR loop inner. With NICs A and B and SCRs X and Y,
            // the order is A→X, A→Y, B→X, B→Y. The worst case waits NICs × SCRs × timeoutSecs
            // seconds.
            foreach (string strNic in ipAddrList)
            {
                foreach(string src in srcAddrList)
                {
                    if (softPhoneStarter.CancellationPending)
                        return;

                    Connect(strNic, src, timeoutSecs);
                
                    // Only connect using the first working SCR
                    if(m_bIsConnected)
                        return;          
                }                
            }
        }

        private List<string> getPreferredNICAddress(List<string> ipAddrList)
        {
            List<string> sNICList = ipAddrList;

            // Re-order the NiC list if requested by the Media Service (PF-49973)
            if (sNICList.Count > 1 && !string.IsNullOrEmpty(m_bNiCAddressUsed))
            {
                for (int position = 1; position < sNICList.Count; position++)
                {
                    if (sNICList[position].Equals(m_bNiCAddressUsed))
                    {
                        string tempAddress = sNICList[0];
                        sNICList[0] = sNICList[position];
                        sNICList[position] = tempAddress;
                    }
                }
            }

            return sNICList;
        }
        /// <summary>
        /// Makes one attempt for a single NIC and target pair. On failure it disconnects so the
        /// next pair starts fresh. A SoftPhoneException is logged and swallowed, so the caller
        /// moves on to the next pair; other exceptions leave DoWork and become e.Error, which ends
        /// as Cancel.
        /// </summary>
        private void Connect( string nicIP, string strICPIP , int timeoutSecs)
        {
            try
            {
                ShouldStartMiAudioEmulationService();
                Logger.Log(Level.Debug, "Attempting to connect to softphone with the following settings:");
                Logger.Log(Level.Debug, "Softphone extension = [{0}]", m_strDN);
                Logger.Log(Level.Debug, "NiC ip address = [{0}]", nicIP);
                Logger.Log(Level.Debug, "PBX ip address = [{0}]", strICPIP);
                Logger.Log( Level.Debug , m_bUseQoS ? "QoS turned ON" : "QoS turned OFF");
                Logger.Log(Level.Debug, "MAC address = [{0}]", m_sMACAddress );
                if ( m_connector != null )
                {
                    // Resets the countdown on every attempt so each NIC and target pair gets the
                    // full timeoutSecs.
                    m_timeRemaining = timeoutSecs;

                    Logger.Log( Level.Debug , "Waiting {0} seconds for MiAudioEmulationServer to connect to IP {1}" , m_timeRemaining , strICPIP);
                    m_connector.Connect(nicIP, strICPIP, m_strDN, m_strRegCode, m_strReplacementCode, m_bUseQoS, timeoutSecs , m_sMACAddress);
                }

                waitForSoftphoneToConnect();  // wait for above connect call to connect to the media

                if (m_bIsConnected)
                {
                    // Records the working NIC, which NiCAddressUsed then returns to the caller.
                    m_bNiCAddressUsed = nicIP;
                    Logger.Log(Level.Debug, "Successfully connected to softphone using {0}", nicIP);
                }
                else
                {
                    if (m_connector != null)
                    {
                        m_connector.Disconnect();
                    }
                    Logger.Log(Level.Error, "frmConnectProgress::attemptConnectSoftphone - IsConnected still false after call to connect");
                    Logger.Log(Level.Error, "Failed to connect to softphone using {0}", nicIP);
                }
            }
            catch (SoftPhoneException spEx)
            {
                Logger.Log(Level.Error, "frmConnectProgress::attemptConnectSoftphone {0} {1}", 
                    spEx.Message, spEx.StackTrace);
                return;
            }
        }

        /// <summary>
        /// Starts the MiAudio service only if it is not running and the user is an administrator.
        /// Otherwise the user is told that administrator rights are needed and the attempt goes on
        /// anyway. Exceptions are logged and swallowed.
        /// </summary>
        private void ShouldStartMiAudioEmulationService()
        {
            try
            {
                if (SoftPhoneConnector.MiAudioServiceManager.isMiAudioServiceRunning == false)
                {
                    Logger.Log(Level.Debug, "frmConnectProgress::IsMiAudioEmulationServiceRunning - MiAudio Service is not running, attempting to start it.");
                    if (IsUserAdministrator() == true)
                    {
                        SoftPhoneConnector.MiAudioServiceManager.StartMiAudioService();
                    }
                    else
                    {
                        MessageBox.Show(jaltaRen.WinForm_Applications.ClientShell.Winforms.Strings.RequiresAdministratorCredentials);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "frmConnectProgress::IsMiAudioEmulationServiceRunning {0} {1}",
                    ex.Message, ex.StackTrace);
                return;
            }
         
        }

        /// <summary>
        /// A null or empty list leaves scrInfoCollection empty, which skips the SCR phase in
        /// DoWork.
        /// </summary>
        private void PopulateSCRInfo(List<SCRInfo> data)
        {
            if (!CollectionUtil.IsNullOrEmpty(data))
            {
                scrInfoCollection.AddRange(data);
            }            
        }

        /// <summary>
        /// Checks whether the current Windows identity is in the built-in Administrators role. Any
        /// exception during the check gives false.
        /// </summary>
        private bool IsUserAdministrator() 
        { 
            bool isAdmin = false; 
            try 
            { 
                WindowsIdentity user = WindowsIdentity.GetCurrent(); 
                WindowsPrincipal principal = new WindowsPrincipal(user); 
                isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
            } 
            catch 
            { 
                isAdmin = false; 
            }
            return isAdmin; 
        }

        #endregion

        #region Initialization and Disposal

        /// <summary>
        /// The components container holds the progress timer, so disposing the container disposes
        /// the timer too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A 1000 ms timer with Step 1 and Maximum 60 sets the progress pace.
        /// WorkerSupportsCancellation must stay true for CancelAsync in btnCancel_Click to work.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConnectProgress));
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tmrProgress = new System.Windows.Forms.Timer(this.components);
            this.softPhoneStarter = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // pbProgress
            // 
            resources.ApplyResources(this.pbProgress, "pbProgress");
            this.pbProgress.Maximum = 60;
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Step = 1;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tmrProgress
            // 
            this.tmrProgress.Interval = 1000;
            this.tmrProgress.Tick += new System.EventHandler(this.tmrProgress_Tick);
            // 
            // softPhoneStarter
            // 
            this.softPhoneStarter.WorkerSupportsCancellation = true;
            this.softPhoneStarter.DoWork += new System.ComponentModel.DoWorkEventHandler(this.softPhoneStarter_DoWork);
            this.softPhoneStarter.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.softPhoneStarter_RunWorkerCompleted);
            // 
            // frmConnectProgress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConnectProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmConnectProgress_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Controls

        private ProgressBar pbProgress;
        private Label label1;
        private Button btnCancel;
        private System.Windows.Forms.Timer tmrProgress;
        private System.ComponentModel.BackgroundWorker softPhoneStarter;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Member Variables       

        /// <summary>
        /// Set to null by RunWorkerCompleted, so the form cannot reconnect after the worker
        /// finishes.
        /// </summary>
        private SoftPhoneConnector m_connector;
        private readonly string m_strICPIP;
        private readonly string m_strDN;
        private readonly string m_strRegCode;
        private readonly string m_strReplacementCode;
        private readonly bool m_bUseQoS;
        private readonly string m_strDefaultNicIPToUse;
        private readonly string m_sMACAddress;
        /// <summary>
        /// Seconds left for the current attempt. Connect sets it and waitForSoftphoneToConnect
        /// counts it down, both on the worker thread.
        /// </summary>
        private int m_timeRemaining;
        /// <summary>
        /// Written by the ServiceStateChanged handler and read by the worker while it waits and
        /// between attempts.
        /// </summary>
        private bool m_bIsConnected;
        /// <summary>
        /// The preferred NIC address, which getPreferredNICAddress moves to the front. Connect
        /// overwrites it with the NIC that succeeded.
        /// </summary>
        private string m_bNiCAddressUsed = string.Empty;
        /// <summary>
        /// The SCR entries from the constructor. DoWork filters them by the ICP address to build
        /// the SCR targets.
        /// </summary>
        private readonly List<SCRInfo> scrInfoCollection = new List<SCRInfo>();
        
        #endregion
    }
}
