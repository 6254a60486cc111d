/*
 * Wraps the Lync Server trusted application pool cmdlets. Each method builds a PowerShell command
 * string, with single quotes doubled by escapePowerShellString, and runs it through the inherited
 * ExecutePowerShellCommand. It then reads rows back from PSScriptResult into fields, the
 * certificate or related objects. Most public operations set the shared eventName, raise their own
 * event with a LyncEventArgs carrying the command and any CmdletInvocationException, and log; they
 * swallow that exception but rethrow any other. Register looks up a site first and afterwards
 * chains RefreshTopology, EnableReplica and InvokeManagementStoreReplication, while
 * RequestCertificate chains into AssignCertificate; Sites and TrustedApplicationPools are static
 * lists shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Management.Automation;
using System.Collections.ObjectModel;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    /// <summary>
    /// Used to manage the Trusted Application Pool. 
    /// </summary>
    public class TrustedApplicationPool : LyncPowerShell
    {
        /// <summary>
        /// Each event goes through the inherited TriggerEvent with a LyncEventArgs. Failures come
        /// through the same event, with the exception inside the args, so handlers must inspect the
        /// args rather than wait for a separate failure event.
        /// </summary>
        public event EventHandler<LyncEventArgs> OnRegister;
        public event EventHandler<LyncEventArgs> OnRemove;
        public event EventHandler<LyncEventArgs> OnUpdate;
        public event EventHandler<LyncEventArgs> OnRequestCertificate;
        public event EventHandler<LyncEventArgs> OnAssignCertificate;
        public event EventHandler<LyncEventArgs> OnLoadCertificate;
        public event EventHandler<LyncEventArgs> OnEnableReplica;
        public event EventHandler<LyncEventArgs> OnInvokeManagementStoreReplication;

        /// <summary>
        /// Passed as -Identity to Get-, New- and Remove-CsTrustedApplicationPool, and used as the
        /// certificate CN and computer FQDN; the constructors set it equal to
        /// trustedApplicationPoolFqdn.
        /// </summary>
        private string identity = string.Empty;
        /// <summary>
        /// Filled from a loaded pool's Registrar property or by preLoadRegistrationInfoFromSite;
        /// Register treats an empty value as a cue to look the site up again.
        /// </summary>
        private string registrar = string.Empty;
        /// <summary>
        /// Register will not issue New-CsTrustedApplicationPool while this is still null or empty
        /// after the site lookup.
        /// </summary>
        private string siteId = string.Empty;
        private string trustedApplicationPoolFqdn = string.Empty;
        /// <summary>
        /// SetLyncPoolFqdnFromRegistrar derives this by stripping the "Registrar:" prefix, so
        /// Registrar:fe01 gives fe01. loadSite uses it to filter Get-CsSite, and when it is not
        /// empty preLoadRegistrationInfoFromSite builds the registrar from it.
        /// </summary>
        private string lyncPoolFqdn = string.Empty;
        /// <summary>
        /// getTrustedApplicationPool overwrites this with its result on every call that does not
        /// throw, so even a plain exists() check resets it.
        /// </summary>
        private bool registered = false;
        /// <summary>
        /// Static lock taken by the TrustedApplicationPools setter and while
        /// getTrustedApplicationPoolsByApplicationName adds results to the shared list.
        /// </summary>
        private static object synclock = new object();
        /// <summary>
        /// Per-instance lock held while getSiteIdByRegistrarPoolFQDN reads the first result row.
        /// </summary>
        private readonly object getSiteIdByRegistrarPoolFQDNLock = new object();
        /// <summary>
        /// Static site cache shared by all instances; loadSite removes any entry with the same
        /// SiteId before adding, so it never adds a second copy of a site.
        /// </summary>
        private static List<Site> sites = new List<Site>();
        /// <summary>
        /// Filled by populateCertificate from Request-CsCertificate or Get-CsCertificate output;
        /// its Thumbprint is what AssignCertificate passes to Set-CsCertificate.
        /// </summary>
        private CsCertificate certificate = new CsCertificate();
        /// <summary>
        /// Static result list that GetTrustedApplicationPoolsByApplicationName clears and refills
        /// and then returns itself. Unless the setter has replaced it, a later query clears and
        /// refills the very list an earlier caller got back.
        /// </summary>
        private static List<TrustedApplicationPool> trustedApplicationPools = new List<TrustedApplicationPool>();
        /// <summary>
        /// Filled by loadAssociatedApplications, which clears it only when its query succeeds; a
        /// failed query leaves the previous contents in place.
        /// </summary>
        private List<TrustedApplication> trustedApplications = new List<TrustedApplication>();

        /// <summary>
        /// Setting this does not change TrustedApplicationPoolFqdn; the two start equal only
        /// because the constructors assign both.
        /// </summary>
        public string Identity // Identity is the TrustedApplicationPool FQDN
        {
            get { return identity; }
            set { identity = value; }
        }

        public string Registrar
        {
            get { return registrar; }
            set { registrar = value; }
        }

        public string SiteId
        {
            get { return siteId; }
            set { siteId = value; }
        }

        /// <summary>
        /// Used to filter Get-CsTrustedApplication in loadAssociatedApplications and to look for
        /// this pool among cached sites in loadSite.
        /// </summary>
        public string TrustedApplicationPoolFqdn { get { return trustedApplicationPoolFqdn; } set { trustedApplicationPoolFqdn = value; } }

        public string LyncPoolFqdn { get { return lyncPoolFqdn; } set { lyncPoolFqdn = value; } }

        /// <summary>
        /// Setting it changes only the cached flag; the next exists() or IsRegistered call
        /// overwrites it from the server.
        /// </summary>
        public bool Registered
        {
            get { return registered; }
            set { registered = value; }
        }

        public CsCertificate Certificate { get { return certificate; } set { certificate = value; } }
        /// <summary>
        /// The internal setter lets outside code change the list's contents but not replace the
        /// list itself.
        /// </summary>
        public List<TrustedApplication> TrustedApplications { get { return trustedApplications; } internal set { trustedApplications = value; } }

        /// <summary>
        /// Setting this replaces the cache for every instance at once.
        /// </summary>
        public static List<Site> Sites { get { return TrustedApplicationPool.sites; } set { TrustedApplicationPool.sites = value; } }

        /// <summary>
        /// The swap is done under synclock, the same lock held while
        /// getTrustedApplicationPoolsByApplicationName adds pools, so a replacement cannot land in
        /// the middle of that loop.
        /// </summary>
        public static List<TrustedApplicationPool> TrustedApplicationPools { get { return TrustedApplicationPool.trustedApplicationPools; } set { lock (TrustedApplicationPool.synclock) { TrustedApplicationPool.trustedApplicationPools = value; } } }

        /// <summary>
        /// Used by GetTrustedApplicationPoolsByApplicationName to get an instance that runs no
        /// lookup; identity stays empty.
        /// </summary>
        protected TrustedApplicationPool() : base() { }

        /// <summary>
        /// Used by GetSiteByRegistrarPool to run a site query on a caller-supplied connection
        /// without loading any pool.
        /// </summary>
        protected TrustedApplicationPool(PowerShell PowerShellConnection)
            : base(PowerShellConnection)
        {
        }

        /// <summary>
        /// Sets identity and the pool FQDN to the same value, then queries the server at once. If
        /// the pool exists, Registrar, SiteId, LyncPoolFqdn and Registered then reflect it.
        /// </summary>
        public TrustedApplicationPool(string TrustedApplicationPoolFQDN)
        {
            this.identity = this.trustedApplicationPoolFqdn = TrustedApplicationPoolFQDN;
            initializeTrustedApplicationPool(true);
        }
        /// <summary>
        /// Passing false skips the Get-CsTrustedApplicationPool query, as done when building pools
        /// from rows already read in getTrustedApplicationPoolsByApplicationName.
        /// </summary>
        public TrustedApplicationPool(string TrustedApplicationPoolFQDN, bool TryToLoadTrustedApplicationPool)
        {
            this.identity = this.trustedApplicationPoolFqdn = TrustedApplicationPoolFQDN;
            initializeTrustedApplicationPool(TryToLoadTrustedApplicationPool);
        }
        /// <summary>
        /// Same as the single-argument form, but commands run through the given PowerShell
        /// connection.
        /// </summary>
        public TrustedApplicationPool(string TrustedApplicationPoolFQDN, PowerShell PowerShellConnection)
            : base(PowerShellConnection)
        {
            this.identity = this.trustedApplicationPoolFqdn = TrustedApplicationPoolFQDN;
            initializeTrustedApplicationPool(true);
        }

        public TrustedApplicationPool(string TrustedApplicationPoolFQDN, bool TryToLoadTrustedApplicationPool, PowerShell PowerShellConnection)
            : base(PowerShellConnection)
        {
            this.identity = this.trustedApplicationPoolFqdn = TrustedApplicationPoolFQDN;
            initializeTrustedApplicationPool(TryToLoadTrustedApplicationPool);
        }

        /// <summary>
        /// Creates the pool only when it is absent, taking registration info from the site cache if
        /// registrar or siteId is empty. On success it raises OnRegister, refreshes topology and
        /// enables replication, and EnableReplica in turn forces a management store replication.
        /// For a pool that already exists it still raises OnRegister, and registered is left as the
        /// exists() check set it.
        /// </summary>
        public override void Register()
        {
            // Both values are needed by the New- command; the site lookup overwrites both even if
            // only one was missing.
            if (this.registrar == string.Empty || this.siteId == string.Empty)
            {
                preLoadRegistrationInfoFromSite();
            }

            if (!string.IsNullOrEmpty(this.siteId))
            {
                string cmd = String.Format("New-CsTrustedApplicationPool -Identity '{0}' -Registrar '{1}' -Site '{2}'", escapePowerShellString(identity), escapePowerShellString(registrar), escapePowerShellString(siteId));
                eventName = "TrustedApplicationPool:OnRegister";
                // Checking first avoids issuing New- for a pool that already exists; the check
                // also refreshes registered.
                if (!exists())
                {
                    try
                    {
                        ExecutePowerShellCommand(cmd);
                        // When the inherited checkIfExistsEnabled is set, success is confirmed by
                        // querying the pool again; otherwise the command returning is taken as
                        // success.
                        if (checkIfExistsEnabled)
                        {
                            if (exists())
                            {
                                LyncEventArgs e = new LyncEventArgs(cmd, eventName);
                                TriggerEvent<LyncEventArgs>(OnRegister, this, e);
                                Logger.Log(Level.INFO, string.Empty, string.Format("Successfully registered {0} with {1}.", identity, siteId));
                                // RefreshTopology and EnableReplica run before registered is set.
                                // EnableReplica swallows cmdlet errors, so a replication failure
                                // of that kind still ends with registered true.
                                RefreshTopology();
                                EnableReplica();
                                registered = true;
                                return ;
                            }
                            else
                            {
                                // The failure is reported through the same OnRegister event, as an
                                // exception inside the args rather than a thrown one.
                                LyncEventArgs e = new LyncEventArgs(cmd, new Exception(String.Format("Failed to register {0} with {1}.", identity, siteId)), eventName);
                                TriggerEvent<LyncEventArgs>(OnRegister, this, e);
                                Logger.Log(Level.ERROR, string.Empty, string.Format("Failed to register {0} with {1}.", identity, siteId));
                                registered = false;
                                return ;
                            }
                        }
                        else
                        {
                            LyncEventArgs e = new LyncEventArgs(cmd, eventName);
                            TriggerEvent<LyncEventArgs>(OnRegister, this, e);
                            Logger.Log(Level.INFO, string.Empty, string.Format("Successfully registered {0} with {1}.", identity, siteId));
                            RefreshTopology();
                            EnableReplica();
                            registered = true;
                            return;
                        }
                    }
                    catch (System.Management.Automation.CmdletInvocationException ex)
                    {
                        // Cmdlet errors are reported and logged but not rethrown, leaving
                        // registered as the last exists() call set it.
                        LyncEventArgs e = new LyncEventArgs(cmd, ex, eventName);
                        TriggerEvent<LyncEventArgs>(OnRegister, this, e);
                        Logger.Log(Level.FATAL, string.Empty, string.Format("ComdletInvocationException: Failed to register trusted application pool with Lync Server. Error: [{0}].", ex.ToString()));
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.FATAL, string.Empty, string.Format("Error registering trusted application pool with Lync Server. Error: [{0}].", ex.ToString()));
                        throw;
                    }
                }
                else
                {
                    LyncEventArgs e = new LyncEventArgs(cmd, eventName);
                    TriggerEvent<LyncEventArgs>(OnRegister, this, e);
                    Logger.Log(Level.WARN, string.Empty, string.Format("Trusted application pool {0} is already registered with {1}.", identity, registrar));
                    return;
                }
            }
            else
            {
                // Without a site the pool cannot be created, so the method only logs and returns,
                // raising no event and leaving registered unchanged.
                Logger.Log(Level.FATAL, string.Empty, String.Format("Error loading Site information from the topology. Please ensure that your media server has correct Pool Fqdn and that this local computer is a Front-End registered with the following Lync Server 2010 Pool: [{0}]", lyncPoolFqdn));
            }
        }

        /// <summary>
        /// Runs the removal with -Force directly: it sets no eventName, raises no event, leaves
        /// registered unchanged and lets any exception reach the caller.
        /// </summary>
        public override void Remove()
        {
            string cmd = String.Format("Remove-CsTrustedApplicationPool -Identity '{0}' -Force", escapePowerShellString(identity));
            ExecutePowerShellCommand(cmd);
        }
        
        /// <summary>
        /// Save only registers a missing pool and never changes an existing one. OnUpdate is raised
        /// in both cases, unless the registration fails.
        /// </summary>
        public override void Save()
        {
            eventName = "TrustedApplicationPool:OnUpdate";
            try
            {
                if (!exists())
                {
                    Register();
                    // Register reports cmdlet failures only through registered and its own event,
                    // not by throwing, so this flag is the only way to detect them here.
                    if (!registered)
                    {
                        return;
                    }
                    Logger.Log(Level.WARN, logHeader, string.Format("Successfully updated {0} on {1}.", identity, siteId));
                }
                else
                {
                    Logger.Log(Level.WARN, logHeader, string.Format("Trusted application {0} on {1} already exists. Update was cancelled.", identity, siteId));
                }

                LyncEventArgs e = new LyncEventArgs("Save", eventName);
                TriggerEvent<LyncEventArgs>(OnUpdate, this, e);
            }
            catch (System.Management.Automation.CmdletInvocationException ex)
            {
                LyncEventArgs e = new LyncEventArgs("Save", ex, eventName);
                TriggerEvent<LyncEventArgs>(OnUpdate, this, e);
                Logger.Log(Level.FATAL, logHeader, string.Format("ComdletInvocationException: Failed to update trusted application pool. Error: [{0}].", ex.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.FATAL, logHeader, string.Format("Error updating trusted application pool. Error: [{0}].", ex.ToString()));
                throw;
            }
        }

        /// <summary>
        /// Re-queries the pool. When it is found, registrar, siteId and lyncPoolFqdn are
        /// overwritten from the server; when it is not, those fields are kept and only registered
        /// becomes false.
        /// </summary>
        public override void Reload()
        {
            this.getTrustedApplicationPool(true);
        }

        /// <summary>
        /// Requests a new default certificate for the pool FQDN and copies the first result row
        /// into certificate before assigning it. For example, CAFqdn ca01 and CAName RootCA give
        /// -CA 'ca01\RootCA'.
        /// </summary>
        public virtual void RequestCertificate(string CAFqdn, string CAName)
        {
            string cmd = string.Format(@"Request-CsCertificate -New -Type default -CA '{0}\{1}' -Verbose -ComputerFqdn '{2}'", escapePowerShellString(CAFqdn), escapePowerShellString(CAName), escapePowerShellString(identity));
            eventName = "TrustedApplicationPool:OnRequestCertificate";
            try
            {
                if (this.ExecutePowerShellCommand(cmd))
                {
                    // Only the first returned object is used, and populateCertificate ignores a
                    // null row.
                    PSObject result = this.PSScriptResult[0];
                    this.populateCertificate(result);
                    this.certificate.IsRequested = true;
                }
                LyncEventArgs e = new LyncEventArgs(cmd, eventName);
                TriggerEvent<LyncEventArgs>(OnRequestCertificate, this, e);
                Logger.Log(Level.WARN, logHeader, string.Format("Successfully requested certificate {0}.", certificate.SerialNumber));
                // Assignment follows straight away, so requesting also assigns the certificate
                // and, through AssignCertificate, refreshes topology.
                this.AssignCertificate();
            }
            catch (System.Management.Automation.CmdletInvocationException ex)
            {
                LyncEventArgs e = new LyncEventArgs(cmd, ex, eventName);
                TriggerEvent<LyncEventArgs>(OnRequestCertificate, this, e);
                Logger.Log(Level.FATAL, logHeader, string.Format("ComdletInvocationException: Failed to request a certificate. Error: [{0}].", ex.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.FATAL, logHeader, string.Format("Error requesting a certificate. Error: [{0}].", ex.ToString()));
                throw;
            }
        }

        /// <summary>
        /// Binds the certificate whose Thumbprint is held in certificate as the default
        /// certificate, so RequestCertificate or LoadCertificate must have filled it first.
        /// IsAssigned is set once the command returns, without checking its result; only an
        /// exception prevents that.
        /// </summary>
        public virtual void AssignCertificate()
        {
            string cmd = String.Format(@"Set-CsCertificate -Type default -Thumbprint '{0}'", escapePowerShellString(certificate.Thumbprint));
            eventName = "TrustedApplicationPool:OnAssignCertificate";
            try
            {
                this.ExecutePowerShellCommand(cmd);
                certificate.IsAssigned = true;
                LyncEventArgs e = new LyncEventArgs(cmd, eventName);
                TriggerEvent<LyncEventArgs>(OnAssignCertificate, this, e);
                Logger.Log(Level.WARN, logHeader, string.Format("Successfully assigned certificate {0}.", certificate.SerialNumber));
                this.RefreshTopology();
            }
            catch (System.Management.Automation.CmdletInvocationException ex)
            {
                LyncEventArgs e = new LyncEventArgs(cmd, ex, eventName);
                TriggerEvent<LyncEventArgs>(OnAssignCertificate, this, e);
                Logger.Log(Level.FATAL, logHeader, string.Format("ComdletInvocationException: Failed to assign certificate {0}. Error: [{1}]. Please check whether the certificate has been successfully requested.", certificate.SerialNumber, ex.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.FATAL, logHeader, string.Format("Error assigning a certificate. Error: [{0}].", ex.ToString()));
                throw;
            }
        }

        /// <summary>
        /// Finds an installed certificate whose Subject is exactly CN= plus identity, so identity
        /// tap01 gives the filter Subject -eq 'CN=tap01'. A match counts as both requested and
        /// assigned. The doubled braces in the format string produce literal script block braces.
        /// </summary>
        public virtual void LoadCertificate()
        {
            string cmd = string.Format(@"Get-CsCertificate | Where-Object {{$_.Subject -eq 'CN={0}'}}", escapePowerShellString(identity));
            eventName = "TrustedApplicationPool:OnLoadCertificate";
            try
            {
                if (this.ExecutePowerShellCommand(cmd))
                {
                    PSObject result = this.PSScriptResult[0];
                    this.populateCertificate(result);
                    this.certificate.IsRequested = true;
                    this.certificate.IsAssigned = true;
                    LyncEventArgs e = new LyncEventArgs(cmd, eventName);
                    TriggerEvent<LyncEventArgs>(OnLoadCertificate, this, e);
                    Logger.Log(Level.WARN, logHeader, string.Format("Successfully loaded certificate {0} for {1}.", certificate.SerialNumber, identity));
                }
                else
                {
                    // No match clears only IsAssigned; IsRequested and the other certificate
                    // fields keep their previous values, and OnLoadCertificate carries an
                    // exception.
                    this.certificate.IsAssigned = false;
                    LyncEventArgs e = new LyncEventArgs(cmd, new Exception(string.Format("Could not load the certificate for {0}. Please check whether it has been requested and assigned", identity)), eventName);
                    TriggerEvent<LyncEventArgs>(OnLoadCertificate, this, e);
                    Logger.Log(Level.WARN, logHeader, string.Format("Could not load the certificate for {0}.", identity));
                }
            }
            catch (System.Management.Automation.CmdletInvocationException ex)
            {
                LyncEventArgs e = new LyncEventArgs(cmd, ex, eventName);
                TriggerEvent<LyncEventArgs>(OnLoadCertificate, this, e);
                Logger.Log(Level.FATAL, logHeader, string.Format("ComdletInvocationException: Failed to load a certificate. Error: [{0}].", ex.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.FATAL, logHeader, string.Format("Error loading a certificate. Error: [{0}].", ex.ToString()));
                throw ex;
            }
        }

        /// <summary>
        /// Enables the local replica and then forces a management store replication; Register calls
        /// this right after creating the pool.
        /// </summary>
        public virtual void EnableReplica()
        {
            string cmd = String.Format(@"Enable-CsReplica");
            eventName = "TrustedApplicationPool:OnEnableReplica";
            try
            {
                this.ExecutePowerShellCommand(cmd);
                LyncEventArgs e = new LyncEventArgs(cmd, eventName);
                TriggerEvent<LyncEventArgs>(OnEnableReplica, this, e);
                Logger.Log(Level.WARN, logHeader, string.Format("Successfully enabled replication."));
                this.InvokeManagementStoreReplication();
            }
            catch (System.Management.Automation.CmdletInvocationException ex)
            {
                LyncEventArgs e = new LyncEventArgs(cmd, ex, eventName);
                TriggerEvent<LyncEventArgs>(OnEnableReplica, this, e);
                Logger.Log(Level.FATAL, logHeader, string.Format("ComdletInvocationException: Failed to enabled replication. Error: [{0}]. Check if the CentralManagement Store is accessible.", ex.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.FATAL, logHeader, string.Format("Failed to enable replication. Error: [{0}].", ex.ToString()));
                throw ex;
            }
        }

        /// <summary>
        /// Forces management store replication; it runs at the end of EnableReplica and can also be
        /// called on its own.
        /// </summary>
        public virtual void InvokeManagementStoreReplication()
        {
            string cmd = String.Format(@"Invoke-CsManagementStoreReplication ");
            eventName = "TrustedApplicationPool:OnInvokeManagementStoreReplication";
            try
            {
                this.ExecutePowerShellCommand(cmd);
                LyncEventArgs e = new LyncEventArgs(cmd, eventName);
                TriggerEvent<LyncEventArgs>(OnInvokeManagementStoreReplication, this, e);
                Logger.Log(Level.WARN, logHeader, string.Format("Successfully forced replication."));
            }
            catch (System.Management.Automation.CmdletInvocationException ex)
            {
                LyncEventArgs e = new LyncEventArgs(cmd, ex, eventName);
                TriggerEvent<LyncEventArgs>(OnInvokeManagementStoreReplication, this, e);
                Logger.Log(Level.FATAL, logHeader, string.Format("ComdletInvocationException: Failed to force replication. Error: [{0}]. Check if the CentralManagement Store is accessible.", ex.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.FATAL, logHeader, string.Format("Failed to force replication. Error: [{0}].", ex.ToString()));
                throw ex;
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Registered shows the cached flag, not the result of a fresh query.
            sb.Append(string.Format("Identity: {0}, Registered: {1}, Registrar: {2}, SiteId: {3}", identity, registered.ToString(), registrar, siteId));

            return sb.ToString();
        }

        /// <summary>
        /// Does a full reload rather than the lighter exists() check, so a found pool also
        /// overwrites registrar, siteId and lyncPoolFqdn.
        /// </summary>
        public override bool IsRegistered()
        {
            return getTrustedApplicationPool(true);
        }

        /// <summary>
        /// When CascadeLoadDependencies is true, each loaded application also loads its endpoints.
        /// </summary>
        public virtual void LoadAssociatedApplications(bool CascadeLoadDependencies)
        {
            loadAssociatedApplications(CascadeLoadDependencies);
        }

        /// <summary>
        /// When the text contains "Registrar:" anywhere, this drops that many leading characters,
        /// so Registrar:fe01 gives fe01. Without the marker, compared case-sensitively,
        /// lyncPoolFqdn is left unchanged.
        /// </summary>
        public virtual void SetLyncPoolFqdnFromRegistrar(string Registrar)
        {
            if (Registrar.Contains("Registrar:"))
                lyncPoolFqdn = Registrar.Remove(0, "Registrar:".Length);
        }

        /// <summary>
        /// Raises OnRemove directly with an empty command and an empty event name, instead of going
        /// through TriggerEvent.
        /// </summary>
        private void RaiseOnRemove()
        {
            if (OnRemove != null)
            {
                OnRemove(this, new LyncEventArgs(String.Empty, String.Empty));
            }
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside a single-quoted PowerShell string, so a'b
        /// becomes a''b; null becomes an empty string.
        /// </summary>
        private static string escapePowerShellString(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Sets logHeader for the log calls that use it; the pool lookup runs only when load is
        /// true.
        /// </summary>
        private void initializeTrustedApplicationPool(bool load)
        {
            // log heading information
            logHeader = "TrustedApplicationPool";
            if (load)
            {
                this.getTrustedApplicationPool(true);
            }
        }

        /// <summary>
        /// Queries without reload, so of this object's state only registered changes.
        /// </summary>
        private bool exists()
        {
            return getTrustedApplicationPool(false);
        }

        /// <summary>
        /// Runs Get-CsTrustedApplicationPool for identity and returns true when the first result
        /// row is not null; with reload it also copies Registrar and SiteId and derives
        /// lyncPoolFqdn. A CmdletInvocationException is logged and yields false, and other
        /// exceptions are rethrown.
        /// </summary>
        private bool getTrustedApplicationPool(bool reload)
        {
            bool exists = false;
            string cmd = String.Format("Get-CsTrustedApplicationPool -Identity '{0}'", escapePowerShellString(identity));
            try
            {
                if (ExecutePowerShellCommand(cmd))
                {
                    PSObject result = this.PSScriptResult[0];
                    if (result != null)
                    {
                        exists = true;
                        this.registered = true;
                        if (reload)
                        {
                            this.registrar = result.Properties["Registrar"].Value.ToString();
                            this.siteId = result.Properties["SiteId"].Value.ToString();
                            this.SetLyncPoolFqdnFromRegistrar(result.Properties["Registrar"].Value.ToString());
                        }
                    }
                }
                else
                {
                    registered = false;
                }
            }
            catch (System.Management.Automation.CmdletInvocationException ex)
            {
                Logger.Log(Level.FATAL, string.Empty, string.Format("getTrustedApplicationPool: [{0}].", ex.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.FATAL, string.Empty, string.Format("getTrustedApplicationPool: [{0}].", ex.ToString()));
                throw;
            }
            // This assignment makes registered match the result on every path that does not throw,
            // including the cmdlet-error path.
            registered = exists;
            return exists;
        }

        /// <summary>
        /// Convert.ToString turns a null property value into an empty string rather than throwing,
        /// so absent values come through as empty fields.
        /// </summary>
        private void populateCertificate(PSObject result)
        {
            if (result != null)
            {
                this.certificate.Issuer = Convert.ToString(result.Properties["Issuer"].Value);
                this.certificate.NotAfter = Convert.ToString(result.Properties["NotAfter"].Value);
                this.certificate.NotBefore = Convert.ToString(result.Properties["NotBefore"].Value);
                this.certificate.SerialNumber = Convert.ToString(result.Properties["SerialNumber"].Value);
                this.certificate.Subject = Convert.ToString(result.Properties["Subject"].Value);
                this.certificate.Thumbprint = Convert.ToString(result.Properties["Thumbprint"].Value);
                this.certificate.Use = Convert.ToString(result.Properties["Use"].Value);
            }
        }

        /// <summary>
        /// Runs only when the pool exists and rebuilds trustedApplications from the
        /// Get-CsTrustedApplication rows whose TrustedApplicationPoolFqdn matches this pool. Each
        /// TrustedApplication is created without a load on one fresh PowerShell instance that all
        /// of them share, which EndTransaction receives after the loop.
        /// </summary>
        private void loadAssociatedApplications(bool cascadeLoadDependencies)
        {
            if (exists())
            {
                string cmd = String.Format(@"Get-CsTrustedApplication | Where-Object {{$_.TrustedApplicationPoolFqdn -eq '{0}'}}", escapePowerShellString(trustedApplicationPoolFqdn));
                try
                {
                    PowerShell ps = System.Management.Automation.PowerShell.Create();
                    if (ExecutePowerShellCommand(cmd))
                    {
                        trustedApplications.Clear();
                        foreach (PSObject result in this.PSScriptResult)
                        {
                            TrustedApplication t = new TrustedApplication(result.Properties["Identity"].Value.ToString(), false, ps);
                            t.ApplicationId = result.Properties["ApplicationId"].Value.ToString();
                            // int.Parse throws on a non-numeric Port; the general catch logs and
                            // rethrows it, and applications added before that row stay in the
                            // list.
                            t.Port = int.Parse(result.Properties["Port"].Value.ToString());
                            t.Registered = true;
                            t.ServiceGruu = result.Properties["ServiceGruu"].Value.ToString();
                            t.TrustedApplicationPoolFqdn = this.trustedApplicationPoolFqdn;

                            if (cascadeLoadDependencies)
                                t.LoadAssociatedEndpoints();
                            trustedApplications.Add(t);
                        }
                    }
                    EndTransaction(ps);
                }
                catch (System.Management.Automation.CmdletInvocationException ex)
                {
                    Logger.Log(Level.FATAL, string.Empty, string.Format("loadAssociatedApplications: [{0}].", ex.ToString()));
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.FATAL, string.Empty, string.Format("loadAssociatedApplications: [{0}].", ex.ToString()));
                    throw;
                }
            }
        }

        /// <summary>
        /// Skips the query when a cached site already lists this pool's FQDN. Otherwise it reads
        /// every site whose Pools include lyncPoolFqdn into the static cache, replacing any cached
        /// site with the same SiteId.
        /// </summary>
        private void loadSite()
        {
            bool foundsite = false;
            foreach (Site s in sites)
            {
                if (s.Pools.Contains(this.trustedApplicationPoolFqdn))
                    foundsite = true;
            }

            if (!foundsite)
            {
                string cmd = string.Format(@"Get-CsSite | Where-Object {{$_.Pools -eq '{0}'}}", escapePowerShellString(this.lyncPoolFqdn));
                try
                {
                    if (ExecutePowerShellCommand(cmd))
                    {
                        foreach (PSObject result in this.PSScriptResult) // We should only have one object that is returned.
                        {
                            Site site = default(Site);
                            Object pool = new Object();
                            Object service = new Object();
                            site.Identity = result.Properties["Identity"].Value.ToString();
                            site.SiteId = result.Properties["SiteId"].Value.ToString();
                            if (result.Properties["Description"].Value != null)
                                site.Description = result.Properties["Description"].Value.ToString();
                            site.DisplayName = result.Properties["DisplayName"].Value.ToString();
                            site.SiteType = result.Properties["SiteType"].Value.ToString();
                            pool = result.Properties["Pools"].Value as ReadOnlyCollection<string>;
                            service = result.Properties["Services"].Value as ReadOnlyCollection<string>;
                            if (pool != null)
                                site.Pools = ((ReadOnlyCollection<string>)pool).ToList<string>();
                            if (service != null)
                                site.Services = ((ReadOnlyCollection<string>)service).ToList<string>();
                            // Registrars keeps only the service names that contain "Registrar",
                            // such as Registrar:fe01; preLoadRegistrationInfoFromSite can fall
                            // back to the first of these.
                            site.Registrars = site.Services.Where(serviceName => serviceName.Contains("Registrar")).ToList<string>();
                            // Iterates over a copy because entries are removed from sites inside
                            // the loop, which would otherwise invalidate the enumerator.
                            foreach (Site s in sites.ToList<Site>())
                            {
                                if (s.SiteId == site.SiteId)
                                    TrustedApplicationPool.sites.Remove(s);
                            }
                            sites.Add(site);
                        }
                    }
                }
                catch (CmdletInvocationException ex)
                {
                    Logger.Log(Level.FATAL, string.Empty, string.Format("CmdletInvocationException: Failed to retrieve site information from Lync Server configuration. Error: [{0}].", ex.ToString()));
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.FATAL, string.Empty, string.Format("Exception: Failed to retrieve site iformation from Lync Server configuration. Error: [{0}].", ex.ToString()));
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Chooses the site for registration and sets siteId from it. The registrar becomes
        /// "registrar:" plus lyncPoolFqdn when that is known, otherwise the site's first registrar
        /// service.
        /// </summary>
        private void preLoadRegistrationInfoFromSite()
        {
            // This section is to figure out the appropriate Site this trusted application should be registered in.
            this.loadSite();

            Site tempSite;
            // With more than one cached site the one whose SiteId is "1" wins; First throws
            // InvalidOperationException if none has that SiteId.
            if (sites.Count > 1)
                tempSite = sites.Where(site => site.SiteId.Equals("1")).First();
            else
                tempSite = sites.FirstOrDefault();
            this.siteId = tempSite.SiteId;
            if (this.lyncPoolFqdn != string.Empty)
                this.registrar = string.Format("registrar:{0}", this.lyncPoolFqdn);
            else
                this.registrar = tempSite.Registrars.FirstOrDefault();
        }

        /// <summary>
        /// Adds the urn:application: prefix when absent, so myapp becomes urn:application:myapp. It
        /// then clears the static list and refills it with one pool object per matching row, built
        /// from the row's values without further queries.
        /// </summary>
        private void getTrustedApplicationPoolsByApplicationName(string TrustedApplicationName)
        {
            if (!TrustedApplicationName.Contains("urn:application:"))
                TrustedApplicationName = string.Format("urn:application:{0}", TrustedApplicationName);
            string cmd = String.Format(@"Get-CsTrustedApplicationPool | Where-Object {{$_.Applications -eq '{0}'}}", escapePowerShellString(TrustedApplicationName));
            TrustedApplicationPools.Clear();
            try
            {
                if (ExecutePowerShellCommand(cmd))
                {
                    lock (synclock)
                    {
                        foreach (PSObject result in this.PSScriptResult)
                        {
                            TrustedApplicationPool pool = new TrustedApplicationPool(result.Properties["PoolFqdn"].Value.ToString(), false);
                            pool.Identity = result.Properties["Identity"].Value.ToString();
                            pool.Registrar = result.Properties["Registrar"].Value.ToString();
                            pool.SiteId = result.Properties["SiteId"].Value.ToString();
                            pool.TrustedApplicationPoolFqdn = result.Properties["PoolFqdn"].Value.ToString();
                            pool.SetLyncPoolFqdnFromRegistrar(result.Properties["Registrar"].Value.ToString());
                            pool.Registered = true;
                            TrustedApplicationPools.Add(pool);
                        }
                    }
                }
            }
            catch (System.Management.Automation.CmdletInvocationException ex)
            {
                Logger.Log(Level.FATAL, string.Empty, string.Format("Failed to retrieve Trusted Application Pool from Lync Server configuration. Error: [{0}].", ex.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.FATAL, string.Empty, string.Format("Error loading Trusted Application Pool information from Lync Server configuration: [{0}].", ex.ToString()));
                throw;
            }
        }

        /// <summary>
        /// Returns the Identity, not the SiteId, of the first site whose Services match the
        /// registrar pool name. It returns an empty string on empty input, no result or a cmdlet
        /// error. -match treats the name as a regular expression, so a dot in it matches any
        /// character.
        /// </summary>
        private string getSiteIdByRegistrarPoolFQDN(string registrarPoolFQDN)
        {
            string siteId = string.Empty;
            if (!string.IsNullOrEmpty(registrarPoolFQDN))
            {
                string cmd = String.Format("Get-CsSite | Where-Object {{$_.Services -match '{0}'}}", escapePowerShellString(registrarPoolFQDN));
                try
                {
                    if (ExecutePowerShellCommand(cmd))
                    {
                        lock (getSiteIdByRegistrarPoolFQDNLock)
                        {
                            siteId = this.PSScriptResult[0].Properties["Identity"].Value.ToString();
                        }
                    }
                }
                catch (System.Management.Automation.CmdletInvocationException ex)
                {
                    Logger.Log(Level.FATAL, string.Empty, string.Format("getSiteIdByRegistrarPoolFQDN: [{0}].", ex.ToString()));
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.FATAL, string.Empty, string.Format("getSiteIdByRegistrarPoolFQDN: [{0}].", ex.ToString()));
                    throw;
                }
            }
            else
            {
                Logger.Log(Level.FATAL, string.Empty, string.Format("Site Id passed is either null or empty. Can't run Get-CsSite command."));
            }

            return siteId;
        }

        // Static methods
        public static List<TrustedApplicationPool> GetTrustedApplicationPoolsByApplicationName(string TrustedApplicationName)
        {
            // A bare instance serves only to run the query; the caller gets the shared static
            // list, not a copy.
            TrustedApplicationPool pool = new TrustedApplicationPool();
            pool.getTrustedApplicationPoolsByApplicationName(TrustedApplicationName);
            return TrustedApplicationPool.trustedApplicationPools;
        }

        public static string GetSiteByRegistrarPool(string RegistrarPoolFQDN, PowerShell PowerShellConnection)
        {
            // A throwaway instance on the given connection runs the site query; the returned value
            // is the site Identity.
            TrustedApplicationPool t = new TrustedApplicationPool(PowerShellConnection);
            return t.getSiteIdByRegistrarPoolFQDN(RegistrarPoolFQDN);
        }
    }


}
