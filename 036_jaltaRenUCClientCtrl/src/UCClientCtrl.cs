/*
 * Tracks a running Lync client and reports the signed-in user's connection and availability to
 * subscribers. A background audit thread sleeps five seconds between passes. On each pass it
 * obtains the client through LyncClient.GetClient when none is held, and drops the client once its
 * state turns Invalid. Initialize connects directly when the client is signed in; otherwise it
 * starts a five-second timer whose ticks call Initialize again. Connecting attaches state and
 * self-contact handlers, rebuilds the contact list, raises ClientConnected and then reports
 * availability through PresenceChangedEventHandler. The held client is shared by the audit thread,
 * timer ticks and Lync callbacks, and static helpers locate the Lync process and install path and
 * start an instant-message conversation.
 */
namespace jaltaRen.UC.ClientCtrl
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Timers;

    using Microsoft.Lync.Model;
    using Microsoft.Lync.Model.Extensibility;
    using Microsoft.Lync.Model.Group;

    using Microsoft.Win32;

    using jaltaRen.Framework.Common.Logging;

    using Timer = System.Timers.Timer;

    #endregion Using Directives

    public class UCClientCtrl : IDisposable
    {
        /// <summary>
        /// Signature for PresenceChangedEventHandler; args.presence holds the availability text or
        /// "Offline".
        /// </summary>
        public delegate void PresenceEventHandler(object sender, PresenceEventArgs args);

        #region Fields

        /// <summary>
        /// Replaced in one assignment by CreateListOfContacts rather than edited in place, so a
        /// list a caller already holds is not changed by a reconnect.
        /// </summary>
        private volatile List<Contact> mMycontacts = new List<Contact>();

        #region Flags

        /// <summary>
        /// Loop condition of the audit thread; Dispose sets it false so no further pass starts.
        /// </summary>
        private volatile bool mAuditlyncclient = true;

        private bool mInitilized;

        #endregion Flags

        #region Lync Variables

        /// <summary>
        /// Null means no client is held, and the audit thread will call GetClient on its next pass;
        /// volatile because several threads read and replace it.
        /// </summary>
        private volatile LyncClient mTheclient;

        /// <summary>
        /// Static, so it is shared by all instances and overwritten by each StartInstantMessage
        /// call; StartConversationCallback reads it to finish the asynchronous start.
        /// </summary>
        private static Automation mAutomation;

        #endregion Lync Variables

        #region Thread

        private Thread mAuditlyncclientthread;

        /// <summary>
        /// Created lazily with a 5000 ms interval; System.Timers.Timer raises Elapsed on a
        /// thread-pool thread, so Initialize can run alongside the audit thread.
        /// </summary>
        private Timer mInitializeLyncTimer;

        #endregion Thread

        #region Contact

        private ContactManager mContactManager;

        private Dictionary<string, ContactSubscription> mContactSubscriptions;

        #endregion Contact

        #region Constants

        private const string mLogHeader = "UCClientCtrl";

        private const string mCommunicatorexe = "Communicator.exe";

        private const string mLyncexe = "Lync.exe";

        /// <summary>
        /// Registry value name read under each App Paths key; its data is treated as a folder to
        /// which the executable name is appended.
        /// </summary>
        private const string mLyncRegKeyPath = "Path";

        /// <summary>
        /// GetLyncPath tries the Lync.exe key first and falls back to this Communicator.exe key.
        /// </summary>
        private const string mLyncRegKeyAppPath2010 = @"Software\Microsoft\Windows\CurrentVersion\App Paths\Communicator.exe";

        private const string mLyncRegKeyAppPath2013 = @"Software\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";

        #endregion Constants

        #endregion Fields

        /// <summary>
        /// Raised from ConnectToLyncClient on whichever thread performed the connect, either the
        /// audit thread or a timer thread.
        /// </summary>
        public event EventHandler ClientConnected;

        /// <summary>
        /// Can fire on the audit thread, a timer thread or a Lync callback thread, so handlers must
        /// not assume one thread.
        /// </summary>
        public event PresenceEventHandler PresenceChangedEventHandler;

        /// <summary>
        ///  Must be called for init.
        /// </summary>
        public void Initialize()
        {
            #region Thread to keep track of the client as it exits.

            // Starts the audit thread at most once per instance; as a background thread it does
            // not keep the process alive.
            if (mAuditlyncclientthread == null)
            {
                mAuditlyncclientthread = new Thread(AuditLyncClientThread) { IsBackground = true };
                mAuditlyncclientthread.Start();
            }

            #endregion

            #region Setup the client property and check the state of the client.

            // With no client yet, the timer keeps calling Initialize every five seconds until the
            // audit thread has obtained a client that reaches SignedIn.
            if (mTheclient == null)
            {
                StartSetUpTimer();
            }

            else if (mTheclient.State != ClientState.SignedIn)
            {
                StartSetUpTimer();
                Logger.Log(Level.Debug, mLogHeader, new object[] { "Waiting for lync client to sign in." });
            }

            else
            {
                // Disabling the timer here ends the repeated Initialize calls once the client is
                // signed in.
                StopSetupTimer();
                // The audit thread may already have connected this client; subscribing detaches
                // any earlier handlers first.
                ConnectToLyncClient();
                mInitilized = true;
            }

            #endregion
        }

        /// <summary>
        /// Does nothing unless a client is already assigned; callers set the client first.
        /// </summary>
        private void ConnectToLyncClient()
        {
            if (mTheclient != null)
            {
                #region Subscribe to client

                try
                {
                    // Order matters: handlers are attached and contacts loaded before
                    // ClientConnected fires, so ClientConnected handlers can read
                    // GetListOfContacts.
                    SubscribeToEvents();
                    CreateListOfContacts();

                    FireClientConnected();

                    // SubscribeToEvents has already forced one presence report, so subscribers can
                    // receive the same availability twice during a connect.
                    if (mTheclient.Self != null && mTheclient.Self.Contact != null
                        && mTheclient.Self.Contact.GetContactInformation(ContactInformationType.Availability) != null)
                    {
                        FirePresenceChanged(mTheclient.Self.Contact.GetContactInformation(ContactInformationType.Availability).ToString());
                    }
                }
                catch (Exception ex)
                {
                    // Any failure drops the client, so the audit thread calls GetClient again on
                    // its next pass.
                    ClearLyncClient();

                    Logger.Log(Level.Error, mLogHeader, "ConnectToLyncClient()", ex.ToString());
                }

                #endregion
            }
        }

        /// <summary>
        /// Handlers are detached while the reference still exists; the audit thread then treats the
        /// null as a cue to reconnect.
        /// </summary>
        public void ClearLyncClient()
        {
            UnSubscribeEvents();
            mTheclient = null;
        }

        /// <summary>
        /// Returns the current list, not a copy; the next reconnect replaces it with a new list.
        /// </summary>
        public List<Contact> GetListOfContacts()
        {
            return mMycontacts;
        }

        /// <summary>
        /// Independent of the tracked client: it fetches the Automation object on each call and
        /// asynchronously starts an IM conversation with one participant.
        /// </summary>
        public static void StartInstantMessage(string uri)
        {
            mAutomation = LyncClient.GetAutomation();
            var participant = new[] { uri };
            // SendFirstInstantMessageImmediately is false, so the preset first message is not sent
            // automatically.
            var toptions = new Dictionary<AutomationModalitySettings, object>
            {
                { AutomationModalitySettings.SendFirstInstantMessageImmediately, false },
                { AutomationModalitySettings.FirstInstantMessage, "Contoso message" }
            };
            try
            {
                // Only exceptions thrown while starting the call are caught here; errors reported
                // on completion are handled in StartConversationCallback.
                mAutomation.BeginStartConversation(AutomationModalities.InstantMessage, participant, toptions, StartConversationCallback, null);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "StartInstantMessage", ex.ToString());
            }
        }
        /// <summary>
        /// Stops and releases the timer, stops the audit thread and detaches the client's event
        /// handlers.
        /// </summary>
        public void Dispose()
        {
            // The timer is disabled before its handler is detached so that no further tick starts
            // Initialize.
            StopSetupTimer();

            if (mInitializeLyncTimer != null)
            {
                mInitializeLyncTimer.Elapsed -= OnSetupTimerEvent;
                mInitializeLyncTimer.Dispose();
                mInitializeLyncTimer = null;
            }

            if (mAuditlyncclientthread != null)
            {
                // Abort raises ThreadAbortException inside the audit loop, whose catch clears the
                // client; the runtime then rethrows the exception when the catch ends, so the loop
                // exits.
                mAuditlyncclientthread.Abort();
            }

            // The loop flag and the held client are cleared here as well, detaching handlers from
            // any client still referenced.
            mAuditlyncclient = false;
            ClearLyncClient();
        }

        /// <summary>
        /// Returns the first matching process or null; names are passed without the .exe suffix, as
        /// GetProcessesByName expects.
        /// </summary>
        public static Process GetLyncProcess()
        {
            // the lync.exe will be found on 2013 or later platform while communicator.exe will be found on 2007/2010 platforms.
            var processesByName = Process.GetProcessesByName(mLyncexe.Replace(".exe", ""));
            if (processesByName.Any()) return processesByName[0];

            // Retries with the lowercased name before falling back to the Communicator process.
            processesByName = Process.GetProcessesByName(mLyncexe.ToLower().Replace(".exe", ""));
            if (processesByName.Any()) return processesByName[0];

            processesByName = Process.GetProcessesByName(mCommunicatorexe.Replace(".exe", ""));
            return !processesByName.Any() ? null : processesByName[0];
        }

        #region Lync Process
        /// <summary>
        /// Can be used to verifiy if the Lync client is installed.
        /// </summary>
        /// <returns>True if Lync client and false if not.</returns>
        public static bool IsLyncClientInstalled()
        {
            // True only when a registry App Paths entry gives a path whose file exists; a missing
            // entry yields null and thus false.
            return !string.IsNullOrEmpty(GetLyncPath());
        }

        #endregion

        /// <summary>
        /// Thread to keep track of the lync client.
        /// </summary>
        private void AuditLyncClientThread()
        {
            // Each pass obtains and connects a client when none is held, then drops it if it has
            // become Invalid, so it is picked up again on a later pass.
            while (mAuditlyncclient)
            {
                try
                {
                    // try to get the client if none is assigned.
                    if (mTheclient == null)
                    {
                        Logger.Log(Level.Debug, mLogHeader, new object[] { "Attempting to get client." });
                        // GetClient is expected to throw ClientNotFoundException when no client is
                        // running; the catch below clears the client and the loop retries after
                        // the sleep.
                        mTheclient = LyncClient.GetClient();
                        ConnectToLyncClient();
                    }

                    // Check to see if the process has been terminated.
                    if (mTheclient != null)
                    {
                        // Invalid is treated as the client process having exited; clearing here
                        // makes the next pass call GetClient again.
                        if (mTheclient.State == ClientState.Invalid)
                        {
                            ClearLyncClient();
                            Logger.Log(Level.Debug, mLogHeader, new object[] { "Client was exited." });
                        }
                    }
                }
                catch (ClientNotFoundException ex)
                {
                    ClearLyncClient();
                    Logger.Log(Level.Debug, mLogHeader, new object[] { "ClientNotFound", ex.Message });
                }
                catch (ThreadAbortException ex)
                {
                    ClearLyncClient();
                    Logger.Log(Level.Debug, mLogHeader, new object[] { "AuditLyncClientThread is exiting.", ex.Message });
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, mLogHeader, "AuditLyncClientThread()", ex.ToString());
                    ClearLyncClient();
                }

                // The sleep also runs after errors, which caps retries at one per five seconds.
                Thread.Sleep(5000);
            }
        }

        private void SubscribeToEvents()
        {
            try
            {
                // Removing a handler that is not attached has no effect, so detaching first is
                // harmless on a new client.
                mTheclient.StateChanged -= My_StateChanged;
                mTheclient.StateChanged += My_StateChanged;

                if (mTheclient.Self != null && mTheclient.Self.Contact != null)
                {
                    mTheclient.Self.Contact.ContactInformationChanged -= My_PrecesenceChanged;
                    // A null event-args value makes My_PrecesenceChanged skip its changed-field
                    // filter; the forced first load relies on this.
                    mTheclient.Self.Contact.ContactInformationChanged += My_PrecesenceChanged;

                    // force first load of presence.
                    My_PrecesenceChanged(this, null);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, mLogHeader, "SubscribeToEvents()", ex.ToString());
                // Rethrown so that the catch in ConnectToLyncClient clears the client and the
                // audit thread retries.
                throw;
            }
        }

        private void UnSubscribeEvents()
        {
            // Errors are only logged, so ClearLyncClient still drops the client even when
            // detaching fails.
            try
            {
                if (mTheclient != null)
                {
                    mTheclient.StateChanged -= My_StateChanged;

                    if (mTheclient.Self != null && mTheclient.Self.Contact != null)
                    {
                        mTheclient.Self.Contact.ContactInformationChanged -= My_PrecesenceChanged;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, mLogHeader, "UnSubscribeEvents()", ex.ToString());
            }
        }

        private void CreateListOfContacts()
        {
            // Built in a local list and published in one assignment, so GetListOfContacts never
            // returns a partly filled list.
            var contacts = new List<Contact>();

            // always add required fields.
            contacts.Add(mTheclient.Self.Contact);

            // The user's own contact is placed first, at index 0, ahead of all group members.
            if (mTheclient.ContactManager != null)
            {
                // Entries are not de-duplicated, so a contact in two groups appears twice.
                foreach (var group in mTheclient.ContactManager.Groups)
                {
                    // A group that fails midway is logged and skipped; contacts already added from
                    // it before the failure stay in the list.
                    try
                    {
                        foreach (var contact in group)
                        {
                            contacts.Add(contact);
                        }
                    }
                    catch(Exception e)
                    {
                        Logger.Log(Level.Error, mLogHeader, string.Format("This group [{0}] could not be added into the contact list. Skipped. Error - {1}", group.Name, e.ToString()));
                    }
                }
            }

            mMycontacts = contacts;

            Logger.Log(Level.Debug, mLogHeader, new object[] { string.Format("Loaded [{0}] contacts.", contacts.Count) });
        }

        private static void StartConversationCallback(IAsyncResult result)
        {
            try
            {
                // EndStartConversation completes the asynchronous start and surfaces its error;
                // such errors are logged at Debug level only.
                mAutomation.EndStartConversation(result);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Debug, "StartConversationCallback", new object[] { ex.ToString() });
            }
        }

        private void StartSetUpTimer()
        {
            // The Elapsed handler is attached only when the timer is created, so repeated calls do
            // not stack handlers.
            if (mInitializeLyncTimer == null)
            {
                Logger.Log(Level.Debug, mLogHeader, new object[] { "StartSetUpTimer()" });

                mInitializeLyncTimer = new Timer(5000);
                mInitializeLyncTimer.Elapsed += OnSetupTimerEvent;
            }

            // AutoReset defaults to true, so ticks repeat every 5000 ms until StopSetupTimer or
            // Dispose disables the timer.
            mInitializeLyncTimer.Enabled = true;
        }

        private void OnSetupTimerEvent(object source, ElapsedEventArgs e)
        {
            // Each tick rechecks the client; Initialize disables the timer once the client is
            // signed in.
            Initialize();
        }

        private void StopSetupTimer()
        {
            // Disabling keeps the timer and its handler, so StartSetUpTimer can re-enable it
            // later.
            if (mInitializeLyncTimer != null)
            {
                mInitializeLyncTimer.Enabled = false;
            }
        }

        private void FirePresenceChanged(string presence)
        {
            // Handlers run synchronously on the calling thread.
            if (PresenceChangedEventHandler != null)
            {
                PresenceChangedEventHandler.Invoke(this, new PresenceEventArgs(presence));
            }
        }

        private void FireClientConnected()
        {
            // Copying to a local ensures that an unsubscribe between the null check and the call
            // cannot leave a null delegate to invoke.
            var handlers = ClientConnected;

            if (handlers != null)
            {
                handlers(this, EventArgs.Empty);
            }

            if (mTheclient.Self != null && mTheclient.Self.Contact != null
                && mTheclient.Self.Contact.GetContactInformation(ContactInformationType.Availability) != null)
            {
                Logger.Log(Level.Debug, mLogHeader, new object[] { "Client is connected", mTheclient.Self.Contact.GetContactInformation(ContactInformationType.Availability).ToString() });
            }
        }

        #region Callbacks

        private void My_StateChanged(object sender, ClientStateChangedEventArgs e)
        {
            try
            {
                // SigningOut reports "Offline" at once and restarts the setup timer so Initialize
                // reconnects after the next sign-in; SignedOut only detaches the self-contact
                // handler.
                switch (e.NewState)
                {
                    case ClientState.SignedIn:

                        // The handler is detached before it is attached again on sign-in, so only
                        // one copy stays attached.
                        if (mTheclient != null && mTheclient.Self != null && mTheclient.Self.Contact != null)
                        {                            
                            mTheclient.Self.Contact.ContactInformationChanged -= My_PrecesenceChanged;
                            mTheclient.Self.Contact.ContactInformationChanged += My_PrecesenceChanged;
                        }

                        break;


                    case ClientState.SigningOut:

                        FirePresenceChanged("Offline");
                        StartSetUpTimer();
                        break;

                    case ClientState.SignedOut:

                        if (mTheclient != null && mTheclient.Self != null && mTheclient.Self.Contact != null)
                        {
                            mTheclient.Self.Contact.ContactInformationChanged -= My_PrecesenceChanged;
                        }

                        break;
                }

                Logger.Log(Level.Debug, mLogHeader, new object[] { "My_StateChanged", e.NewState.ToString() });
            }
            catch (Exception ex)
            {
                // Errors are logged and not passed back to the Lync event source.
                Logger.Log(Level.Debug, mLogHeader, "My_StateChanged", ex.ToString());
            }
        }

        private void My_PrecesenceChanged(object sender, ContactInformationChangedEventArgs e)
        {
            try
            {
                if (mTheclient != null)
                {
                    // Null args come from the forced load in SubscribeToEvents; otherwise a change
                    // passes only if it includes Availability, so a change to the display name
                    // alone is ignored.
                    if (e == null || (e != null && e.ChangedContactInformation != null && e.ChangedContactInformation.Contains(ContactInformationType.Availability)))
                    {
                        // SignedIn reports the availability value as text and SignedOut reports
                        // "Offline"; any other state, such as SigningIn, reports nothing.
                        if (mTheclient.State == ClientState.SignedIn)
                        {
                            if (mTheclient.Self != null && mTheclient.Self.Contact != null
                                && mTheclient.Self.Contact.GetContactInformation(ContactInformationType.Availability) != null)
                            {
                                FirePresenceChanged(mTheclient.Self.Contact.GetContactInformation(ContactInformationType.Availability).ToString());
                            }
                        }
                        
                        else if (mTheclient.State == ClientState.SignedOut)
                        {
                            FirePresenceChanged("Offline");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, mLogHeader, "My_PrecesenceChanged", ex.ToString());
            }
        }

        #endregion Callbacks

        #region Contact Subscription

        private void SubscribeToGroupEvents()
        {
            mContactManager = mTheclient.ContactManager;

            // Groups that are null or have an empty name are skipped.
            foreach (Group g in mContactManager.Groups)
            {
                if (g != null && !string.IsNullOrEmpty(g.Name))
                {
                    SubscribeToGroup(g);
                }
            }
        }

        private void SubscribeToGroup(Group group)
        {
            // Each group gets a subscription that asks for DisplayName and Availability at the
            // High refresh rate and is stored under the group name.
            ContactSubscription subscription = mContactManager.CreateSubscription();
            mContactSubscriptions = new Dictionary<string, ContactSubscription>();
            var contactInformationType = new List<ContactInformationType>
                                                {
                                                    ContactInformationType.DisplayName,
                                                    ContactInformationType.Availability
                                                };
            subscription.Subscribe(ContactSubscriptionRefreshRate.High, contactInformationType);

            mContactSubscriptions.Add(group.Name, subscription);

            // create subscription per group.
            foreach (Contact contact in group)
            {
                Logger.Log(Level.Debug, mLogHeader, new object[] { "Subscribe to events for ", contact.Uri });
                // Each contact in the group gets the change handler, which only logs availability
                // updates.
                contact.ContactInformationChanged += Contact_ContactInformationChanged;
            }
        }

        private void Contact_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            // Logs only while a client is held and the change includes Availability; the contact's
            // display name forms the log header.
            if (mTheclient != null && e.ChangedContactInformation.Contains(ContactInformationType.Availability))
            {
                Logger.Log(Level.Debug, string.Format("Updated presence for {0}", (sender as Contact).GetContactInformation(ContactInformationType.DisplayName)),
                           new object[] { (sender as Contact).GetContactInformation(ContactInformationType.Availability).ToString() });
            }
        }

        #endregion Contact Subscription

        #region Client Process
        private static string GetLyncPath()
        {
            // try to get the path from the registry.
            string path = GetLyncInstallFolder(mLyncRegKeyAppPath2013, mLyncexe) ?? GetLyncInstallFolder(mLyncRegKeyAppPath2010, mCommunicatorexe);

            // Validation turns a registered path whose file is missing into null, while a null
            // path passes through unchanged.
            if (!ValidateThePath(path))
            {
                path = null;
            }

            return path;
        }
        private static string GetLyncInstallFolder(string keypath, string clientname)
        {
            string path = null;

            try
            {
                // Opened read-only from HKLM; any registry error is swallowed and yields null.
                RegistryKey lyncKey = Registry.LocalMachine.OpenSubKey(@keypath, false);

                if (lyncKey != null)
                {
                    // A non-string value makes the cast throw, and the empty catch turns that into
                    // a null result.
                    path = (string)lyncKey.GetValue(mLyncRegKeyPath);

                    lyncKey.Close();

                    if (path != null)
                    {
                        // Plain concatenation, so the Path value must end with a separator:
                        // "C:\Lync\" plus "Lync.exe" gives "C:\Lync\Lync.exe".
                        path += clientname;
                    }
                }
            }
            catch (Exception)
            {
            }

            return path;
        }

        private static bool ValidateThePath(string path)
        {
            // Only a non-null path whose file is absent fails; null counts as valid, so
            // GetLyncPath still returns null.
            if (path != null && !File.Exists(path))
            {
                Logger.Log(Level.Error, "Lync client cannot be found in the path it was installed in.Please reinstall Lync.  The expected path is \n\n" + path,
                    new object[] { "Lync application cannot be found" });

                return false;
            }

            return true;
        }

        #endregion Client Process
    }
}
