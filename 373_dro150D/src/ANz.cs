/*
 * Runs accounting requests on a dedicated worker thread and hands back the text of each response.
 * A public call (M for the Remote Connector, U for the local request processor, P(string, string)
 * for a plain web post) copies its arguments into fields, starts the worker if needed, sets
 * pendingAction, and polls until the worker sets it back to zero. The worker loop xg reads
 * pendingAction and routes it to the right handler, which writes the response field. Both threads
 * share syncRoot and these fields. A non-empty ticket marks an open company-file session, and
 * while it stays open, later U calls reuse the same worker and processor.
 */
using dro150D;
using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Net.Mail;
using System.Net.Sockets;
using System.Security;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Resources;
using System.Transactions;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using System.Management;
namespace dro150D
{
    /// <summary>
    /// Holds connection settings, the current processor object and the session ticket for one
    /// caller; errors come back as strings starting with "Error: ", with transport details left in
    /// bpp.
    /// </summary>
    internal sealed class ANz : ANC
    {
        
        /// <summary>
        /// Request text for the next action; the worker reads it after the public method returns
        /// control to it.
        /// </summary>
        private string requestXml;
        private string appId;
        private string appName;
        private string companyFile;
        private string response;
        private string remoteUrl;
        private string user;
        private string password;
        private bool aborted;
        private int timeout;
        /// <summary>
        /// Request code: 0 posts XML, 1 uses CH with companyFile cleared, 101 opens a session, 102
        /// closes it, 103 reports the processor version, 104 uses Cb; M passes it to the remote
        /// side as a header.
        /// </summary>
        private int requestType;
        private int connectionMode;
        private int delayAfterClose;
        private ARz owner;
        /// <summary>
        /// Byte pattern set only by M and compared against incoming data in G.
        /// </summary>
        private byte[] expectedData;
        /// <summary>
        /// Lock object shared by the calling thread and the worker thread; both take it around
        /// their waiting loops.
        /// </summary>
        private object syncRoot;
        private System.Threading.Thread workerThread;
        /// <summary>
        /// Detail text of the last remote or web failure, kept because those handlers only return
        /// "Error: -4".
        /// </summary>
        internal string bpp = "";
        private string qbxmlVersion = "";
        private string recordFile = "";
        private string webUrl = "";
        /// <summary>
        /// Command code the worker runs next: 0 idle, 1 local request, 2 remote request, 3 open
        /// session, 4 close session, 5 web post; the worker resets it to 0 when finished.
        /// </summary>
        private int pendingAction = 0;
        private int authFlags = 0;
        private bool connectFlag = false;
        /// <summary>
        /// Stored as 1 (required) or 2 (optional) and passed as a number to the processor's Cp.
        /// </summary>
        private int authPreference = 2;
        /// <summary>
        /// Stored as 1 (required), 2 (optional) or 3 (not needed) and passed as a number to CG.
        /// </summary>
        private int companyFilePreference = 2;
        private bool isPos = false;
        private string posVersion = "11";
        private string posCompanyName = "";
        private bool posPractice = false;
        private int delayAfterOpen = 0;
        private bool workerRunning = false;
        /// <summary>
        /// Current processor; EnsureProcessor ranks null as level 0, ASS as 1 and ASM as 2, and in
        /// POS mode always puts in a new ASI.
        /// </summary>
        private ASf processor = null;
        /// <summary>
        /// Session ticket from Hn; an empty string means no session is open, and every path that
        /// opens or closes sessions tests this.
        /// </summary>
        private string ticket = "";
        private string lastError = "";
        /// <summary>
        /// Milliseconds a session may stay open after a request; at 0 or less, one-shot sessions
        /// close right after the request.
        /// </summary>
        private int idleTimeout = 0;
        private int idleDeadline = 0;
        
        public ANz()
        {
        }
        
        public void I(int value)
        {
            this.authFlags = value;
        }
        
        public int g()
        {
            int value = this.authFlags;
            return value;
        }
        
        public void P(bool value)
        {
            this.connectFlag = value;
        }
        
        public bool w()
        {
            bool value = this.connectFlag;
            return value;
        }
        
        /// <summary>
        /// Matches case-insensitively, so "UMPRequired" sets 1; any other text, null included,
        /// leaves the stored value as it is.
        /// </summary>
        public void B(string value)
        {
            value = ((value == null) ? "" : value.ToLower());
            if (value.Equals("umpoptional"))
            {
                this.authPreference = 2;
            }
            else if (value.Equals("umprequired"))
            {
                this.authPreference = 1;
            }
        }
        
        /// <summary>
        /// Gives back the canonical mixed-case spelling; an unknown stored number falls back to
        /// "umpOptional".
        /// </summary>
        public string Q()
        {
            string value;
            switch (this.authPreference)
            {
                case 2:
                    value = "umpOptional";
                    break;
                case 1:
                    value = "umpRequired";
                    break;
                default:
                    value = "umpOptional";
                    break;
            }
            return value;
        }
        
        /// <summary>
        /// Same matching rules as B: case-insensitive, and any other text leaves the value
        /// unchanged.
        /// </summary>
        public void X(string value)
        {
            value = ((value == null) ? "" : value.ToLower());
            if (value.Equals("pdpnotneeded"))
            {
                this.companyFilePreference = 3;
            }
            else if (value.Equals("pdpoptional"))
            {
                this.companyFilePreference = 2;
            }
            else if (value.Equals("pdprequired"))
            {
                this.companyFilePreference = 1;
            }
        }
        
        public string I()
        {
            string value;
            switch (this.companyFilePreference)
            {
                case 3:
                    value = "pdpNotNeeded";
                    break;
                case 2:
                    value = "pdpOptional";
                    break;
                case 1:
                    value = "pdpRequired";
                    break;
                default:
                    value = "pdpOptional";
                    break;
            }
            return value;
        }
        
        public void Q(bool value)
        {
            this.isPos = value;
        }
        
        public bool S()
        {
            bool value = this.isPos;
            return value;
        }
        
        public void w(string value)
        {
            this.posVersion = value;
        }
        
        public string D()
        {
            string value = this.posVersion;
            return value;
        }
        
        public void k(bool value)
        {
            this.posPractice = value;
        }
        
        public bool o()
        {
            bool value = this.posPractice;
            return value;
        }
        
        public int R()
        {
            int value = this.delayAfterOpen;
            return value;
        }
        
        public void R(int value)
        {
            this.delayAfterOpen = value;
        }
        
        public void c(string value)
        {
            this.recordFile = value;
        }
        
        public string N()
        {
            string value = this.recordFile;
            return value;
        }
        
        /// <summary>
        /// Only an ARz owner is kept; any other object becomes null, which turns off logging,
        /// verbose dumps and the copying of proxy and firewall settings.
        /// </summary>
        public ANz(object syncRoot, object owner)
        {
            this.syncRoot = syncRoot;
            this.SetOwner(owner);
        }
        
        /// <summary>
        /// Non-empty while a session opened by U stays open.
        /// </summary>
        public string P()
        {
            string value = this.ticket;
            return value;
        }
        
        /// <summary>
        /// pendingAction is cleared before the thread starts so the new loop does not run a stale
        /// command; callers set the real command only after this returns.
        /// </summary>
        private void StartWorker()
        {
            this.pendingAction = 0;
            this.workerRunning = true;
            this.workerThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.xg));
            // The apartment must be set before Start; processor objects are then created and used
            // only on this STA thread.
            this.workerThread.ApartmentState = System.Threading.ApartmentState.STA;
            this.workerThread.Start();
        }
        
        /// <summary>
        /// Blocks the caller until the worker has reset pendingAction to 0, checking again through
        /// owner.VG(100) on each pass.
        /// </summary>
        private string WaitForWorker()
        {
            string result;
            object lockObject = this.syncRoot;
            System.Threading.Monitor.Enter(lockObject);
            try
            {
                AuV.P(this.syncRoot);
                while (this.pendingAction != 0)
                {
                    this.owner.VG(100);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObject);
            }
            // After an abort through xY, an error string is returned in place of the response.
            if (this.aborted)
            {
                result = "Error: " + 12345;
            }
            else
            {
                result = this.response;
            }
            return result;
        }
        
        private void SetOwner(object owner)
        {
            if (owner is ARz)
            {
                this.owner = (ARz) owner;
            }
            else
            {
                this.owner = null;
            }
        }
        
        /// <summary>
        /// Messages are written only when the owner is an AND; otherwise they are dropped.
        /// </summary>
        private void Log(string message)
        {
            if (this.owner != null)
            {
                if (this.owner is AND)
                {
                    ((AND) this.owner).Sx(message);
                }
            }
        }
        
        /// <summary>
        /// Gates the logging of full request and response text; false when there is no AND owner.
        /// </summary>
        private bool IsVerbose()
        {
            bool result;
            if (this.owner != null && this.owner is AND)
            {
                result = ((AND) this.owner).e();
            }
            else
            {
                result = false;
            }
            return result;
        }
        
        /// <summary>
        /// Sends request to url through PostWebRequest on a fresh worker, then stops that worker by
        /// clearing workerRunning once the response is in.
        /// </summary>
        public string P(string request, string url)
        {
            this.aborted = false;
            this.requestXml = request;
            this.webUrl = url;
            this.StartWorker();
            // Set after StartWorker, so the new loop picks it up on one of its next passes.
            this.pendingAction = 5;
            this.WaitForWorker();
            // Clearing this makes the worker loop exit; each remote or web call uses a fresh
            // thread.
            this.workerRunning = false;
            string result = this.response;
            return result;
        }
        
        /// <summary>
        /// Remote Connector path: every parameter is stored for ProcessRemoteRequest, which runs on
        /// a fresh worker that is stopped once the call ends.
        /// </summary>
        public string M(string request, int requestType, string remoteUrl, string user, string password, int timeout, string appId, string appName, string companyFile, int connectionMode, int delayAfterClose, string qbxmlVersion, byte[] expectedData)
        {
            this.aborted = false;
            this.requestXml = request;
            this.requestType = requestType;
            this.remoteUrl = remoteUrl;
            this.user = user;
            this.password = password;
            this.timeout = timeout;
            this.appId = appId;
            this.appName = appName;
            this.companyFile = companyFile;
            this.connectionMode = connectionMode;
            this.delayAfterClose = delayAfterClose;
            this.qbxmlVersion = qbxmlVersion;
            this.expectedData = expectedData;
            this.StartWorker();
            this.pendingAction = 2;
            this.WaitForWorker();
            this.workerRunning = false;
            string result = this.response;
            return result;
        }
        
        /// <summary>
        /// Local processor path; the worker and its session may outlive this call when a ticket
        /// stays open, so later calls can reuse them.
        /// </summary>
        public string U(string request, int requestType, string appId, string appName, string companyFile, int connectionMode, bool userInteraction, int delayAfterClose, string qbxmlVersion)
        {
            this.aborted = false;
            // An open session made for another application, company file, connection mode or
            // processor level is closed before the new settings overwrite the fields that xK and
            // xT read.
            if (this.NeedsReconnect(requestType, appId, appName, companyFile, connectionMode, qbxmlVersion))
            {
                this.Log("Need to close old persistent connection.");
                this.xK();
            }
            this.requestXml = request;
            this.requestType = requestType;
            this.appId = appId;
            this.appName = appName;
            this.companyFile = companyFile;
            this.connectionMode = connectionMode;
            this.delayAfterClose = delayAfterClose;
            this.qbxmlVersion = qbxmlVersion;
            this.userInteraction = userInteraction;
            // With a session already open, the worker from the earlier call is still looping, so
            // only a new command is posted to it.
            if (this.ticket.Equals(""))
            {
                this.StartWorker();
            }
            // 101 only opens a session and 102 only closes one; every other code goes through
            // ProcessLocalRequest, which opens and closes as needed.
            if (requestType == 101)
            {
                this.pendingAction = 3;
            }
            else if (requestType == 102)
            {
                this.pendingAction = 4;
            }
            else
            {
                this.pendingAction = 1;
            }
            this.WaitForWorker();
            // The worker is kept alive only while a session is open; with no ticket it is told to
            // exit.
            if (this.ticket.Equals(""))
            {
                this.workerRunning = false;
            }
            string result = this.response;
            return result;
        }
        
        private bool userInteraction = false;
        
        /// <summary>
        /// Interrupt wakes the worker if it is blocked in a wait or sleep.
        /// </summary>
        public void xY()
        {
            // Called to signal our asynchronous worker thread to shutdown.
            this.aborted = true;
            this.workerThread.Interrupt();
        }
        
        public void xg()
        {
            // This is the main loop of our asynchronous worker thread. We sit in a loop
            // waiting for requests from our parent thread. When we get one, we execute it.
            object lockObject;
            System.Threading.Monitor.Enter(lockObject = this.syncRoot);
            try
            {
                // Runs until a public method clears workerRunning; each pass runs at most one
                // command and then calls AuV.P on syncRoot.
                while (this.workerRunning)
                {
                    if (this.pendingAction != 0)
                    {
                        switch (this.pendingAction)
                        {
                            case 1:
                                this.response = this.ProcessLocalRequest();
                                break;
                            case 2:
                                this.response = this.ProcessRemoteRequest();
                                break;
                            case 3:
                                this.response = this.xT();
                                break;
                            case 4:
                                this.xK();
                                break;
                            case 5:
                                this.response = this.PostWebRequest();
                                break;
                        }
                        // Resetting to 0 is what releases the caller's polling loop in
                        // WaitForWorker.
                        this.pendingAction = 0;
                    }
                    AuV.P(this.syncRoot);
                    AuV.P(this.syncRoot, 100);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObject);
            }
        }
        
        /// <summary>
        /// Makes sure a processor of at least the needed level exists. It never downgrades: with an
        /// ASM in place and level 1 needed, the ASM stays.
        /// </summary>
        private void EnsureProcessor()
        {
            if (!this.isPos)
            {
                int currentLevel = 0;
                if (this.processor == null)
                {
                    currentLevel = 0;
                }
                else if (this.processor is ASS)
                {
                    currentLevel = 1;
                }
                else if (this.processor is ASM)
                {
                    currentLevel = 2;
                }
                // Level 2 is needed when AND.o is true for the stored version and "3.0", or when
                // no version is given. For example, an ASS with an empty version gives 1 < 2, so
                // its session is closed and an ASM is created.
                int requiredLevel = 1;
                if (AND.o(this.qbxmlVersion, "3.0"))
                {
                    requiredLevel = 2;
                }
                if (this.qbxmlVersion.Length == 0)
                {
                    requiredLevel = 2;
                }
                if (currentLevel < requiredLevel)
                {
                    // Any open session on the old processor is closed first, since the ticket
                    // belongs to that object.
                    if (this.processor != null)
                    {
                        this.xK();
                    }
                    if (requiredLevel == 1)
                    {
                        this.processor = new ASS();
                    }
                    else if (requiredLevel == 2)
                    {
                        this.processor = new ASM();
                    }
                }
            }
            else
            {
                // In POS mode every call closes any session on the old processor and puts in a new
                // ASI.
                if (this.processor != null)
                {
                    this.xK();
                }
                this.processor = new ASI();
            }
        }
        
        /// <summary>
        /// Decides whether an open session must be closed before a new request. With no ticket, or
        /// for a close request (102), there is nothing to close.
        /// </summary>
        private bool NeedsReconnect(int requestType, string appId, string appName, string companyFile, int connectionMode, string qbxmlVersion)
        {
            bool result;
            if (this.ticket.Length == 0)
            {
                result = false;
            }
            else if (requestType == 102)
            {
                result = false;
            }
            else if (!appId.Equals(this.appId))
            {
                result = true;
            }
            else if (!appName.Equals(this.appName))
            {
                result = true;
            }
            else if (!companyFile.Equals(this.companyFile))
            {
                result = true;
            }
            else if (connectionMode != this.connectionMode)
            {
                result = true;
            }
            else if (this.isPos)
            {
                result = false;
            }
            else
            {
                // Same level ranking as EnsureProcessor; true only when the current processor
                // ranks below the level the stored version needs.
                int currentLevel = 0;
                if (this.processor == null)
                {
                    currentLevel = 0;
                }
                else if (this.processor is ASS)
                {
                    currentLevel = 1;
                }
                else if (this.processor is ASM)
                {
                    currentLevel = 2;
                }
                int requiredLevel = 1;
                if (AND.o(this.qbxmlVersion, "3.0"))
                {
                    requiredLevel = 2;
                }
                if (this.qbxmlVersion.Length == 0)
                {
                    requiredLevel = 2;
                }
                result = currentLevel < requiredLevel;
            }
            return result;
        }
        
        /// <summary>
        /// Deadline in Environment.TickCount milliseconds, for example 1000 + 5000 = 6000; 0 means
        /// no deadline is set.
        /// </summary>
        private void ResetIdleDeadline()
        {
            if (this.idleTimeout <= 0)
            {
                this.idleDeadline = 0;
            }
            else
            {
                // TickCount and this sum can wrap past int.MaxValue, so any comparison with the
                // deadline has to allow for wraparound.
                this.idleDeadline = System.Environment.TickCount + this.idleTimeout;
            }
        }
        
        /// <summary>
        /// Opens the connection and then the company-file session in that order, returning "" on
        /// success or an error string that is also kept in lastError; ProcessLocalRequest treats
        /// any non-empty result as failure.
        /// </summary>
        public string xT()
        {
            this.EnsureProcessor();
            this.lastError = "";
            // All preferences are pushed to the processor before Hi, since the connection is
            // opened with them.
            this.processor.CV(this.authFlags);
            this.processor.CC(this.connectFlag);
            this.processor.Cp(this.authPreference);
            this.processor.CG(this.companyFilePreference);
            this.processor.CO(this.userInteraction);
            if (this.isPos)
            {
                this.processor.Cs(this.posVersion);
                this.processor.CW(this.posPractice);
                if (this.posCompanyName.Length > 0)
                {
                    this.processor.CE(this.posCompanyName);
                }
            }
            string applicationId = this.appId;
            // POS connections get a default application id when none is given.
            if (this.isPos && applicationId.Length == 0)
            {
                applicationId = "POSAppID";
            }
            this.processor.Hi(applicationId, this.appName);
            if (this.processor.Ci() != 0)
            {
                // A nonzero Ci() means failure; in POS mode the text from Cq() is appended after
                // the code.
                if (!this.S())
                {
                    this.lastError = "Error: " + this.processor.Ci();
                }
                else
                {
                    this.lastError = "Error: " + this.processor.Ci() + " " + this.processor.Cq();
                }
                // The processor is dropped after a failed open, so the next EnsureProcessor builds
                // a new one.
                this.processor = null;
                return this.lastError;
            }
            this.Log("Connection to QuickBooks opened.");
            // The ticket returned here is passed to every later request and to Cd when closing.
            this.ticket = this.processor.Hn(this.companyFile, this.connectionMode);
            if (this.processor.Ci() != 0)
            {
                if (!this.S())
                {
                    this.lastError = "Error: " + this.processor.Ci();
                }
                else
                {
                    this.lastError = "Error: " + this.processor.Ci() + " " + this.processor.Cq();
                }
                // The connection opened above is closed before the processor is dropped, because
                // no session ticket exists to close it through xK.
                this.processor.Cx();
                this.processor = null;
                return this.lastError;
            }
            if (this.delayAfterOpen > 0)
            {
                System.Threading.Thread.Sleep(this.delayAfterOpen);
            }
            this.Log("Session with company file opened.");
            return "";
        }
        
        /// <summary>
        /// Does nothing when no ticket is held, so calling it twice is harmless.
        /// </summary>
        public void xK()
        {
            // Close the session with QuickBooks POS company file if necessary.
            if (!this.ticket.Equals(""))
            {
                this.lastError = "";
                this.processor.Cd(this.ticket);
                this.Log("Session with company file closed.");
                this.processor.Cx();
                this.Log("Connection to QuickBooks closed.");
                // The ticket is cleared before the delay so that no other path treats the closed
                // session as open.
                this.ticket = "";
                this.idleDeadline = 0;
                if (this.delayAfterClose > 0)
                {
                    System.Threading.Thread.Sleep(this.delayAfterClose);
                }
                this.processor.CO();
            }
        }
        
        /// <summary>
        /// Runs one local request, opening a session first if none is open. A session opened here
        /// is closed afterwards unless idleTimeout keeps it alive.
        /// </summary>
        private string ProcessLocalRequest()
        {
            string result = "";
            // True when this call has to open its own session, so it should also close it.
            bool closeAfter = this.ticket.Equals("");
            int major;
            int minor;
            // Request type 1 clears the company file, so the session opened for it names no file.
            if (this.requestType == 1)
            {
                this.companyFile = "";
            }
            this.EnsureProcessor();
            // Close requests (102) never open a session; a failed open returns lastError at once.
            if (this.ticket.Equals("") && this.requestType != 102)
            {
                if (!this.xT().Equals(""))
                {
                    return this.lastError;
                }
            }
            this.Log("Posting data to QuickBooks request processor.");
            switch (this.requestType)
            {
                case 0:
                    if (this.IsVerbose())
                    {
                        this.Log(this.requestXml);
                    }
                    result = this.processor.HL(this.ticket, this.requestXml);
                    this.ResetIdleDeadline();
                    // A positive idle timeout keeps the one-shot session open for later requests.
                    if (closeAfter && this.idleTimeout > 0)
                    {
                        closeAfter = false;
                    }
                    break;
                case 1:
                    result = this.processor.CH(this.ticket);
                    this.ResetIdleDeadline();
                    if (closeAfter && this.idleTimeout > 0)
                    {
                        closeAfter = false;
                    }
                    break;
                case 103:
                    // Each part is -1 when it cannot be read; otherwise, for example, 13 and 0
                    // give "13.0".
                    major = this.processor.Cn();
                    minor = this.processor.CL();
                    if (minor == -1 || major == -1)
                    {
                        result = "Unable to determine Request Processor DLL version.";
                    }
                    else
                    {
                        result = major + "." + minor;
                    }
                    this.ResetIdleDeadline();
                    if (closeAfter && this.idleTimeout > 0)
                    {
                        closeAfter = false;
                    }
                    break;
                case 104:
                    result = this.processor.Cb(this.ticket);
                    this.ResetIdleDeadline();
                    if (closeAfter && this.idleTimeout > 0)
                    {
                        closeAfter = false;
                    }
                    break;
                default:
                    result = "";
                    break;
            }
            this.Log("Response received from QuickBooks request processor.");
            // A nonzero Ci() after the request replaces whatever result was produced with "Error:
            // " and the code.
            if (this.processor.Ci() != 0)
            {
                result = "Error: " + this.processor.Ci();
            }
            if (closeAfter)
            {
                this.xK();
            }
            if (this.IsVerbose())
            {
                this.Log(result);
            }
            return result;
        }
        
        /// <summary>
        /// Builds an AJP connector, sends the request XML to remoteUrl with X-AcctSync headers
        /// describing the session, and returns the response decoded as text. Any exception gives
        /// "Error: -4", with details in bpp.
        /// </summary>
        private string ProcessRemoteRequest()
        {
            AJP connector;
            string headers;
            byte[] responseBytes;
            try
            {
                connector = new AJP(this, new object());
                // An ANR thrown by VM("*") is ignored so the request still goes ahead.
                try
                {
                    connector.VM("*");
                }
                catch (ANR)
                {
                }
                connector.Nq(this.user);
                connector.Nb(this.password);
                // A timeout of 0 falls back to 30.
                connector.Vp(this.timeout != 0 ? this.timeout : 30);
                headers = "";
                // Each header ends in CR LF, except the MIC header and the optional auth-flags
                // header, which carries its separator in front so the block has no trailing CR LF.
                headers = headers + "X-AcctSyncVersion: 1.0.2\r\n";
                headers = headers + "X-AcctSyncInteractionType: " + this.requestType + "\r\n";
                if (this.appId != null && !this.appId.Equals(""))
                {
                    headers = headers + "X-AcctSyncApplicationId: " + this.appId + "\r\n";
                }
                headers = headers + "X-AcctSyncApplicationName: " + this.appName + "\r\n";
                if (this.companyFile != null && !this.companyFile.Equals(""))
                {
                    headers = headers + "X-AcctSyncCompanyFile: " + this.companyFile + "\r\n";
                }
                headers = headers + "X-AcctSyncConnectionMode: " + this.connectionMode + "\r\n";
                headers = headers + "X-QBXMLVersion: " + this.qbxmlVersion + "\r\n";
                headers = headers + "X-QBPOS: " + (this.S() ? "True" : "False") + "\r\n";
                if (this.S())
                {
                    headers = headers + "X-QBPOSPractice: " + (this.o() ? "True" : "False") + "\r\n";
                    headers = headers + "X-QBPOSVersion: " + this.D() + "\r\n";
                }
                if (this.R() > 0)
                {
                    headers = headers + "X-DelayAfterOpen: " + this.R() + "\r\n";
                }
                // The MIC value comes from ANV.o applied to the exact request text sent below.
                headers = headers + "X-AcctSyncMIC: " + ANV.o(this.requestXml);
                if (this.authFlags != 0)
                {
                    headers = headers + "\r\nX-AcctSyncAuthFlags: " + this.authFlags;
                }
                connector.NZ(headers);
                if (this.recordFile != null && !this.recordFile.Equals(""))
                {
                    connector.c("RecordToFile=\"" + this.recordFile + "\"");
                }
                // Proxy and firewall settings are copied from an AND owner; with any other owner
                // the connector keeps its defaults.
                if (this.owner != null && this.owner is AND)
                {
                    AND settings = (AND) this.owner;
                    connector.xK().y(settings.bls);
                    connector.xK().U(settings.blt);
                    connector.xK().Q(settings.blu);
                    connector.xK().P(settings.blv);
                    connector.xK().f(settings.H);
                    connector.m().J(settings.blw);
                    connector.m().g(settings.blx);
                    connector.m().D(settings.bly);
                    connector.m().m(settings.blz);
                    connector.m().h(settings.n);
                    connector.m().e(settings.V);
                    connector.GN(settings.j);
                    connector.Gu(settings.bma);
                }
                // The body is the request text converted by AuH.AV; Sr is given 0 before CL starts
                // the exchange.
                connector.NW(AuH.AV(this.requestXml));
                connector.Sr(0L);
                this.Log("Posting data to Remote Connector.");
                if (this.IsVerbose())
                {
                    this.Log(this.requestXml);
                }
                connector.CL(this.remoteUrl);
                this.Log("Response received from Remote Connector.");
                responseBytes = connector.UY();
                if (this.IsVerbose())
                {
                    // POS responses are decoded with AB and g, others with AH and f, both in this
                    // log and in the return paths below.
                    this.Log(this.S() ? AuH.AB(responseBytes) : AuH.AH(responseBytes));
                }
                // A trailing CR LF is removed before the response is returned.
                if (responseBytes.Length > 1 && responseBytes[responseBytes.Length - 1] == 10 && responseBytes[responseBytes.Length - 2] == 13)
                {
                    if (!this.S())
                    {
                        return AuH.f(responseBytes, 0, responseBytes.Length - 2);
                    }
                    return AuH.g(responseBytes, 0, responseBytes.Length - 2);
                }
                if (!this.S())
                {
                    return AuH.AH(responseBytes);
                }
                return AuH.AB(responseBytes);
            }
            catch (System.Exception ex)
            {
                // Text matching "517 Server Error: " is taken out of the message before it is
                // stored in bpp.
                string message = ANR.v(ex);
                string serverErrorPrefix = "517 Server Error: ";
                int index = message.IndexOf(serverErrorPrefix);
                if (index != -1)
                {
                    message = AuH.l(message, 0, index) + AuH.nn(message, index + serverErrorPrefix.Length);
                }
                this.bpp = message;
            }
            return "Error: -4";
        }
        
        /// <summary>
        /// Posts the request text to webUrl with an AMX client and returns the response as text. On
        /// an ANR the error text and part of the reply go to bpp, and "Error: -4" is returned.
        /// </summary>
        private string PostWebRequest()
        {
            AMX webClient = null;
            string result;
            try
            {
                if (this.IsVerbose())
                {
                    this.Log("Posting Data.");
                    this.Log(this.requestXml);
                }
                webClient = new AMX(this, new object());
                webClient.NW(AuH.AV(this.requestXml));
                webClient.Sr(0L);
                // The timeout is read from the owner through a cast, so this path expects the
                // owner to be an AND; 0 falls back to 30.
                int ownerTimeout = ((ARz)(AND) this.owner).S;
                webClient.Vp(ownerTimeout != 0 ? ownerTimeout : 30);
                // Ng is passed an empty string before sending.
                webClient.Ng("");
                if (this.recordFile != null && !this.recordFile.Equals(""))
                {
                    webClient.c("RecordToFile=\"" + this.recordFile + "\"");
                }
                if (this.owner != null && this.owner is AND)
                {
                    AND settings = (AND) this.owner;
                    webClient.xK().y(settings.bls);
                    webClient.xK().U(settings.blt);
                    webClient.xK().Q(settings.blu);
                    webClient.xK().P(settings.blv);
                    webClient.xK().f(settings.H);
                    webClient.m().J(settings.blw);
                    webClient.m().g(settings.blx);
                    webClient.m().D(settings.bly);
                    webClient.m().m(settings.blz);
                    webClient.m().h(settings.n);
                    webClient.m().e(settings.V);
                }
                webClient.CL(this.webUrl);
                if (this.IsVerbose())
                {
                    this.Log("Received Response.");
                    this.Log(AuH.AH(webClient.UY()));
                }
                result = AuH.AH(webClient.UY());
            }
            catch (ANR ex)
            {
                // Send back the (possibly) partial results along with the error description.
                string partial = AuH.AH(webClient.UY());
                // Longer text is cut down with AuH.l(partial, 0, 500) so bpp stays short.
                if (partial.Length > 500)
                {
                    partial = AuH.l(partial, 0, 500);
                }
                this.bpp = ex.X() + ": " + partial;
                result = "Error: -4";
            }
            return result;
        }
        
        /// <summary>
        /// Callback with an empty body; responses are read through UY instead.
        /// </summary>
        public void VF(string response)
        {
        }
        
        /// <summary>
        /// Callback that sets flags[0] to true when AuH.f reports a match between data and
        /// expectedData; with no expected data set, flags are left as they were.
        /// </summary>
        public void G(byte[] data, string first, string second, string third, bool[] flags)
        {
            if (this.expectedData != null)
            {
                if (AuH.f(data, this.expectedData))
                {
                    flags[0] = true;
                }
            }
        }
    }
}
