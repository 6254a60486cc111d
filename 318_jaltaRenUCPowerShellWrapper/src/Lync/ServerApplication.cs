using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using System.Management.Automation;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    /// <summary>
    /// Wraps the Lync server-application cmdlets for one application on one pool. Identity is
    /// rebuilt from the pool FQDN and name whenever either changes, so callers set those rather
    /// than Identity.
    /// </summary>
    public class ServerApplication : LyncPowerShell
    {

        public const string SERVICENAME = "Elderix-";


        private string identity;
        private string lyncPoolFqdn;
        private string frontEndFqdn;
        private string name = string.Empty;
        /// <summary>
        /// Default Uri sent by Register when the caller sets none; a Reload or a load at
        /// construction replaces it with the value stored on the server.
        /// </summary>
        private string uri = "http://www.microsoft.com/LC/SDK/";
        private bool enabled = true;
        private bool critical = false;
        private List<string> frontEnds = new List<string>();
        private bool registered = false;

        public event EventHandler<LyncEventArgs> OnRemove;

        public event EventHandler<LyncEventArgs> OnRegister;

        public event EventHandler<LyncEventArgs> OnUpdate;

        public event EventHandler<ServerApplicationRegisteredEventArgs> OnIsRegistered;

        #region Public Properties

        public string Identity
        {
            get
            {
                return identity;
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                buildIdentity();
            }
        }

        public string Uri
        {
            get { return uri; }
            set { uri = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public bool Critical
        {
            get { return critical; }
            set { critical = value; }
        }

        public string PoolFQDN
        {
            get { return lyncPoolFqdn; }
            set
            {
                lyncPoolFqdn = value;
                buildIdentity();
            }
        }

        public string FrontEndFqdn
        {
            get { return frontEndFqdn; }
        }

        public bool Registered
        {
            get
            {
                // Each read sends a Get-CsServerApplication query and refreshes the cached flag,
                // so this getter costs a PowerShell round trip.
                registered = exists();
                return registered;
            }
        }

        #endregion


        /// <summary>
        /// Used only by the static pool lookup, which needs the instance method but no pool,
        /// identity or connection set up.
        /// </summary>
        protected ServerApplication() { }

        /// <summary>
        /// Constructor taking a Lync front-end Fqdn.  A connection and server will automatically 
        /// be made to the corresponding pool the front-end is a part of.
        /// </summary>

        public ServerApplication(string FrontEndFqdn) : this(FrontEndFqdn, string.Empty, false, PowerShell.Create()) { }

        public ServerApplication(string FrontEndFqdn, PowerShell PowerShellConnection) : this(FrontEndFqdn, string.Empty, false, PowerShellConnection) { }


        protected ServerApplication(string FrontEndFqdn, bool TryToLoadServerApplication) : this(FrontEndFqdn, string.Empty, TryToLoadServerApplication, PowerShell.Create()) { }


        /// <summary>
        /// Constructor taking a Lync front-end Fqdn and a server application name.  A connection
        /// and server will automatically be made to the corresponding pool that the front-end is
        /// a part of.
        /// </summary>
        /// <param name="FrontEndFqdn">A front-end part of the pool this ServerApplication belongs to.</param>
        /// <param name="ServerApplicationName">The name of the server application.</param>
        /// <param name="TryToLoadServerApplication">Try to load the server application from the Lync configuration.</param>
        public ServerApplication(string FrontEndFqdn, string ServerApplicationName, bool TryToLoadServerApplication)
            : this(FrontEndFqdn, ServerApplicationName, TryToLoadServerApplication, PowerShell.Create())
        {
            // Runs after the chained constructor has already stored the name, so this assignment
            // only rebuilds the identity again.
            Name = ServerApplicationName;
        }

        /// <summary>
        /// Constructor taking a Lync front-end Fqdn and a server application name.  A connection
        /// and server will automatically be made to the corresponding pool that the front-end is
        /// a part of.
        /// </summary>
        /// <param name="FrontEndFqdn">A front-end part of the pool this ServerApplication belongs to.</param>
        /// <param name="ServerApplicationName">The name of the server application.</param>
        /// <param name="PowerShellConnection">The connection to PowerShell we want to use instead of creating a
        /// new one.</param>
        /// <param name="TryToLoadServerApplication">Try to load the server application from the Lync configuration.</param>
        public ServerApplication(string FrontEndFqdn, string ServerApplicationName, PowerShell PowerShellConnection, bool TryToLoadServerApplication)
            : this(FrontEndFqdn, ServerApplicationName, TryToLoadServerApplication, PowerShellConnection)
        {
            Name = ServerApplicationName;
        }

        public ServerApplication(string FrontEndFqdn, string Name, bool TryToLoadServerApplication, PowerShell PowerShellConnection)
            : base(PowerShellConnection)
        {

            this.frontEndFqdn = FrontEndFqdn;
            // The pool is resolved before anything else, because the identity and every later
            // command are built from it.
            lyncPoolFqdn = this.getLyncPoolFromFrontEndFqdn(FrontEndFqdn);
            name = Name;
            // With no pool found, identity and logHeader stay unset and nothing is loaded; only
            // the error is logged.
            if (!string.IsNullOrEmpty(lyncPoolFqdn))
            {
                initializeServerApplication(TryToLoadServerApplication);
            }
            else
                Logger.Log(Level.Error, logHeader, string.Format("Failed to retrive Lync Pool Fqdn from the front-end {0}", frontEndFqdn));
        }

        /// <summary>
        /// Does nothing when the application is absent. Success is judged by querying again
        /// afterwards, not by the result of the remove command.
        /// </summary>
        public override void Remove()
        {

            string psCommand = String.Format("Remove-CsServerApplication -Identity {0}", quote(this.identity));
            eventName = "ServerApplication:OnRemove";
            try
            {
                if (exists())
                {
                    this.ExecutePowerShellCommand(psCommand);
                    if (!exists())
                    {
                        LyncEventArgs args = new LyncEventArgs(psCommand, eventName);
                        this.TriggerEvent<LyncEventArgs>(this.OnRemove, this, args);
                        Logger.Log(Level.Informational, logHeader, string.Format("Successfully removed {0} from {1}.", name, lyncPoolFqdn));
                        registered = false;
                    }
                    else
                    {
                        LyncEventArgs args = new LyncEventArgs(psCommand, new Exception(string.Format("Failed removing {0} from {1}.", name, lyncPoolFqdn)), eventName);
                        this.TriggerEvent<LyncEventArgs>(this.OnRemove, this, args);
                        Logger.Log(Level.Error, logHeader, string.Format("Failed removing {0} from {1}.", name, lyncPoolFqdn));
                        registered = true;
                    }
                }
            }
            catch (System.Management.Automation.CmdletInvocationException cie)
            {
                LyncEventArgs args = new LyncEventArgs(psCommand, cie, eventName);
                this.TriggerEvent<LyncEventArgs>(this.OnRemove, this, args);
                Logger.Log(Level.Error, logHeader, string.Format("ComdletInvocationException: Failed to remove server application from Lync Server. Error: [{0}].", cie.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logHeader, string.Format("Error removing server application from Lync Server. Error: [{0}].", ex.ToString()));
                // Rethrowing with "throw ex" resets the stack trace to this line.
                throw ex;
            }
        }

        /// <summary>
        /// Does nothing if the application already exists, so changed settings are not applied
        /// here; Save removes it first for that.
        /// </summary>
        public override void Register()
        {
            // The flags are written as $True or $False, because bool.ToString gives "True" or
            // "False" and the $ prefix makes them PowerShell booleans.
            string psCommand = String.Format("New-CsServerApplication -Uri {0} -Identity {1} -Critical ${2} -Enabled ${3}", quote(uri), quote(identity), critical.ToString(), enabled.ToString());
            eventName = "ServerApplication:OnRegister";

            if (exists() == false)
            {
                try
                {
                    ExecutePowerShellCommand(psCommand);
                    // Success is confirmed by querying again after the command runs.
                    if (exists())
                    {
                        LyncEventArgs args = new LyncEventArgs(psCommand, eventName);
                        this.TriggerEvent<LyncEventArgs>(this.OnRegister, this, args);
                        Logger.Log(Level.Informational, logHeader, string.Format("POWER::Successfully registered {0} with {1}.", name, lyncPoolFqdn));
                        registered = true;
                    }
                    else
                    {
                        LyncEventArgs args = new LyncEventArgs(psCommand, new Exception(string.Format("POWER::Failed to register {0} with {1}.", name, lyncPoolFqdn)), eventName);
                        this.TriggerEvent<LyncEventArgs>(this.OnRegister, this, args);
                        Logger.Log(Level.Error, logHeader, string.Format("POWER::Failed to register {0} with {1}.", name, lyncPoolFqdn));
                        registered = false;
                    }
                }
                catch (System.Management.Automation.CmdletInvocationException cie)
                {
                    LyncEventArgs args = new LyncEventArgs(psCommand, cie, eventName);
                    this.TriggerEvent<LyncEventArgs>(this.OnRegister, this, args);
                    Logger.Log(Level.Error, logHeader, string.Format("ComdletInvocationException: Failed to register server application with Lync Server. Error: [{0}].", cie.ToString()));
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, logHeader, string.Format("Error registering server application with Lync Server. Error: [{0}].", ex.ToString()));
                    throw ex;
                }
            }
        }

        /// <summary>
        /// An update is done by removing and registering again, because Register skips an
        /// application that already exists. OnUpdate is raised as a failure when the application
        /// is not registered afterwards.
        /// </summary>
        public override void Save()
        {
            eventName = "ServerApplication:OnUpdate";
            try
            {
                if (exists())
                    Remove();
                Register();

                if (!registered)
                {
                    LyncEventArgs failArgs = new LyncEventArgs("Save", new Exception(string.Format("Failed to update {0} on {1}.", name, lyncPoolFqdn)), eventName);
                    this.TriggerEvent<LyncEventArgs>(this.OnUpdate, this, failArgs);
                    Logger.Log(Level.Error, logHeader, string.Format("Failed to update {0} on {1}.", name, lyncPoolFqdn));
                    return;
                }

                LyncEventArgs args = new LyncEventArgs("Save", eventName);
                this.TriggerEvent<LyncEventArgs>(this.OnUpdate, this, args);
                Logger.Log(Level.Informational, logHeader, string.Format("Successfully updated {0} on {1}.", name, lyncPoolFqdn));
            }
            catch (System.Management.Automation.CmdletInvocationException cie)
            {
                LyncEventArgs args = new LyncEventArgs("Save", cie, eventName);
                this.TriggerEvent<LyncEventArgs>(this.OnUpdate, this, args);
                Logger.Log(Level.Error, logHeader, string.Format("ComdletInvocationException: Failed to update server application. Error: [{0}].", cie.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logHeader, string.Format("Error updating server application. Error: [{0}].", ex.ToString()));
                throw ex;
            }
        }

        public override bool IsRegistered()
        {
            // The identity is rebuilt first so that a pool or name change made since construction
            // is used in the query.
            buildIdentity();
            return getServerApplication(true);
        }

        public override void Reload()
        {
            buildIdentity();
            getServerApplication(true);
        }

        /// <summary>
        /// This method will return the list of Lync front-end fqdns in the pool.
        /// </summary>
        /// <returns>List of Lync servers as strings</returns>
        public List<string> GetAllFrontEnds()
        {
            getFrontEndsFromSchema();
            return frontEnds;
        }

        public override String ToString()
        {
            return string.Format("Identity: {0}, PoolFQDN: {1}, Name: {2}, Uri: {3}, Enabled: {4}, Critical: {5}, Registered: {6} ",
                identity, lyncPoolFqdn, name, uri, enabled.ToString(), critical.ToString(), registered.ToString());
        }

        #region Private Methods

        /// <summary>
        /// Load a new server application in our schema.
        /// </summary>
        /// <param name="load">Determines if we want to send a request to the Lync configuration and retrieve
        /// the information for this server application.</param>
        private void initializeServerApplication(bool load)
        {
            logHeader = "ServerApplication";
            buildIdentity();
            if (load)
            {
                getServerApplication(true);
            }
        }

        private void buildIdentity()
        {
            // For example, pool "pool01.contoso.com" and name "App" give
            // "Service:Registrar:pool01.contoso.com/App".
            identity = string.Format("Service:Registrar:{0}/{1}", lyncPoolFqdn, name);
        }

        /// <summary>
        /// Wraps a value in a PowerShell single-quoted literal so it cannot be run as script.
        /// </summary>
        private static string quote(string value)
        {
            string text = value ?? string.Empty;
            // Doubling each single quote, including the typographic forms PowerShell also treats
            // as quotes, keeps the value literal inside the quotes. For example, O'Neil becomes
            // 'O''Neil'.
            foreach (char q in new[] { '\'', '\u2018', '\u2019', '\u201A', '\u201B' })
                text = text.Replace(q.ToString(), new string(q, 2));
            return "'" + text + "'";
        }

        /// <summary>
        /// Determine if the server application exists on the PoolServer connected to.
        /// </summary>
        /// <returns></returns>
        private bool exists()
        {
            return getServerApplication(false);
        }

        /// <summary>
        /// Connect and retrieve information about the server application (identity property).
        /// </summary>
        /// <param name="reload">True to get the latest information from the PoolServer.</param>
        /// <returns></returns>
        private bool getServerApplication(bool reload)
        {
            bool applicationExists = false;
            string psCommand = string.Format("Get-CsServerApplication -Identity {0}", quote(this.identity));
            string eventName = "ServerApplication:OnIsRegistered";

            try
            {
                if (ExecutePowerShellCommand(psCommand))
                {
                    // Only the first result is read; the identity names a single application.
                    PSObject result = this.PSScriptResult[0] as PSObject;
                    if (result != null)
                    {
                        applicationExists = true;
                        if (reload)
                        {
                            uri = result.Properties["Uri"].Value.ToString();
                            // If parsing fails, TryParse still writes false to the field through
                            // the out argument.
                            Boolean.TryParse(result.Properties["Enabled"].Value.ToString(), out enabled);
                            Boolean.TryParse(result.Properties["Critical"].Value.ToString(), out critical);
                            // A reload replaces the local name with the server's value, but the
                            // identity is not rebuilt from it.
                            name = result.Properties["Name"].Value.ToString();
                        }
                    }
                }
                ServerApplicationRegisteredEventArgs args = new ServerApplicationRegisteredEventArgs(applicationExists, psCommand, eventName);
                this.TriggerEvent<ServerApplicationRegisteredEventArgs>(this.OnIsRegistered, this, args);
            }
            catch (System.Management.Automation.CmdletInvocationException cie)
            {
                ServerApplicationRegisteredEventArgs args = new ServerApplicationRegisteredEventArgs(psCommand, cie, eventName);
                this.TriggerEvent<ServerApplicationRegisteredEventArgs>(this.OnIsRegistered, this, args);
                Logger.Log(Level.Error, logHeader, string.Format("ComdletInvocationException: Failed to retrieve server application from Lync Server configuration. Error: [{0}].", cie.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logHeader, string.Format("Error retrieving server application from Lync Server configuration. Error: [{0}].", ex.ToString()));
                throw;
            }
            registered = applicationExists;
            return applicationExists;
        }

        /// <summary>
        /// Get all servers currently associated with the object Pool.
        /// </summary>
        private void getFrontEndsFromSchema()
        {
            string psCommand = string.Format("Get-CsComputer -Pool {0}", quote(lyncPoolFqdn));
            try
            {
                if (this.ExecutePowerShellCommand(psCommand))
                {
                    frontEnds.Clear();
                    foreach (var item in PSScriptResult)
                    {
                        if (item != null)
                        {
                            // Null items in the result are skipped.
                            frontEnds.Add(item.Members["Fqdn"].Value.ToString());
                        }
                    }
                }
            }
            catch (System.Management.Automation.CmdletInvocationException cie)
            {
                Logger.Log(Level.Error, logHeader, string.Format("ComdletInvocationException: Failed to retrieve list of front-ends from Lync Server configuration. Error: [{0}].", cie.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logHeader, string.Format("Error retrieving the list of front-ends from Lync Server configuration. Error: [{0}].", ex.ToString()));
                throw;
            }
        }

        /// <summary>
        /// This method will try to find a Lync pool for the provided Lync front-end Fqdn.
        /// </summary>
        /// <param name="lFrontEndFqdn">The Lync front-end Fqdn in which we are looking for.</param>
        /// <returns>The Lync pool Fqdn or string.Empty if the pool has not been found..</returns>
        private string getLyncPoolFromFrontEndFqdn(string lFrontEndFqdn)
        {
            string result = string.Empty;
            //accept machines with the computers list containing the front-end or named as a pool
            string psCommand = String.Format("Get-CsPool | Where-Object {{$_.Computers -eq {0} -or $_.Fqdn -eq {0}}}", quote(lFrontEndFqdn));

            try
            {
                if (this.ExecutePowerShellCommand(psCommand))
                {
                    // Uses the static lock, so this loop is serialized across all instances.
                    lock (synclock)
                    {
                        foreach (var poolsFound in PSScriptResult)
                        {
                            // When several pools match, the last one listed wins; with none, the
                            // result stays empty.
                            result = poolsFound.Properties["Fqdn"].Value.ToString();
                        }
                    }
                }
            }
            catch (System.Management.Automation.CmdletInvocationException cie)
            {
                Logger.Log(Level.Error, logHeader, string.Format("ComdletInvocationException: Failed to retrieve Pool from Lync Server configuration. Error: [{0}].", cie.ToString()));
            }
            catch (Exception ex)
            {
                // Unlike the other lookups, this one swallows every exception and returns an empty
                // string, so the constructor only logs the missing pool.
                Logger.Log(Level.Error, logHeader, string.Format("Error loading Pool information from Lync Server configuration. Error: [{0}].", ex.ToString()));
            }
            return result;
        }

        #endregion

        #region Static Methods

        // critical section for load balancing
        static object synclock = new object();

        /// <summary>
        /// This method will attempt to return the Lync Pool Fqdn for a particular Lync front-end.
        /// </summary>
        /// <param name="FrontEndFqdn">The Lync front-end that belongs to a pool.</param>
        /// <returns>The Lync pool Fqdn or string.Empty if the pool has not been found..</returns>
        public static string GetLyncPoolFromFrontEndFqdn(string FrontEndFqdn)
        {
            string result = string.Empty;
            string logHeader = "ServerApplication";

            // A null or empty FQDN returns an empty string without running a query.
            if (string.IsNullOrEmpty(FrontEndFqdn))
            {
                Logger.Log(Level.Error, logHeader, string.Format("Error: Front-end Fqdn is empty."));
                return result;
            }

            ServerApplication sApp = new ServerApplication();
            result = sApp.getLyncPoolFromFrontEndFqdn(FrontEndFqdn);
            return result;
        }

        #endregion
    }
}
