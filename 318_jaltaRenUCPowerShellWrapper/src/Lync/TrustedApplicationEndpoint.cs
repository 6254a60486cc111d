namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    using System;
    using System.Text;
    using System.Linq;
    using System.Collections.Generic;
    using System.Management.Automation;

    using jaltaRen.Framework.Common.Logging;

    /// <summary>
    /// Wraps the Cs*TrustedApplicationEndpoint cmdlets for one endpoint, keyed by its SIP address.
    /// State such as Registered mirrors the most recent server lookup.
    /// </summary>
    public class TrustedApplicationEndpoint : LyncPowerShell
    {
        #region Properties

        /// <summary>
        /// Identity of contact in Active Directory.
        /// </summary>
        private string identity = string.Empty;

        /// <summary>
        /// Identity of contact in Active Directory.
        /// </summary>
        public string Identity
        {
            get { return identity; }
            internal set { identity = value; }
        }

        /// <summary>
        /// Registrar profile assigned to contact.
        /// </summary>
        private string registrarPool = string.Empty;

        /// <summary>
        /// Registrar profile assigned to contact.
        /// </summary>
        public string RegistrarPool
        {
            get { return registrarPool; }
            internal set { registrarPool = value; }
        }

        /// <summary>
        /// The application Id assigned to the endpoint.
        /// </summary>
        private string applicationId = "urn:application:jaltaRen.UCMAConnector";

        /// <summary>
        /// The application Id assigned to the endpoint.
        /// </summary>
        public string ApplicationId
        {
            get { return applicationId; }
            set { applicationId = value; }
        }

        /// <summary>
        /// The trusted application pool FQDN.
        /// </summary>
        private string trustedApplicationPoolFqdn = string.Empty;

        /// <summary>
        /// The trusted application pool FQDN.
        /// </summary>
        public string TrustedApplicationPoolFqdn
        {
            get { return trustedApplicationPoolFqdn; }
            set { trustedApplicationPoolFqdn = value; }
        }

        /// <summary>
        /// SIP Address assigned to endpoint.
        /// </summary>
        private string sipAddress = string.Empty;

        /// <summary>
        /// SIP Address assigned to endpoint.
        /// </summary>
        public string SipAddress
        {
            get { return sipAddress; }
            set { sipAddress = value; }
        }

        /// <summary>
        /// Server that owns the endpoint.
        /// </summary>
        private string homeServer = string.Empty;

        /// <summary>
        /// Server that owns the endpoint.
        /// </summary>
        public string HomeServer
        {
            get { return homeServer; }
            set { homeServer = value; }
        }

        /// <summary>
        /// Owner Urn assigned to endpoint.
        /// </summary>
        private string ownerUrn = string.Empty;

        /// <summary>
        /// Owner Urn assigned to endpoint
        /// </summary>
        public string OwnerUrn
        {
            get { return ownerUrn; }
            internal set { ownerUrn = value; }
        }

        /// <summary>
        /// Display name assigned to endpoint.
        /// </summary>
        private string displayName = string.Empty;

        /// <summary>
        /// Display name assigned to endpoint.
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            set
            {
                // A trailing-whitespace trim is applied on every assignment, and a null value
                // throws here because TrimEnd is called on it.
                displayName = value.TrimEnd();
            }
        }

        /// <summary>
        /// Number to display to endpoint.
        /// </summary>
        private string displayNumber = string.Empty;

        /// <summary>
        /// Number to display to endpoint.
        /// </summary>
        public string DisplayNumber
        {
            get { return displayNumber; }
            set { displayNumber = value; }
        }

        /// <summary>
        /// Phone number assigned to endpoint.
        /// </summary>
        private string lineURI = string.Empty;

        /// <summary>
        /// Phone number assigned to endpoint.
        /// </summary>
        public string LineURI
        {
            get { return lineURI; }
            set { lineURI = value; }
        }

        /// <summary>
        /// Indicates whether the endpoint is Voice Enabled.
        /// </summary>
        private bool enterpriseVoiceEnabled = true;

        /// <summary>
        /// Indicates whether the endpoint is Voice Enabled.
        /// </summary>
        public bool EnterpriseVoiceEnabled
        {
            get { return enterpriseVoiceEnabled; }
            set { enterpriseVoiceEnabled = value; }
        }

        /// <summary>
        /// Indicates whether the endpoint is Federated.
        /// </summary>
        private bool enabledForFederation = false;

        /// <summary>
        /// Indicates whether the endpoint is Federated.
        /// </summary>
        public bool EnabledForFederation
        {
            get { return enabledForFederation; }
            set { enabledForFederation = value; }
        }

        /// <summary>
        /// Attribute that indicates whether the endpoint is Enabled.
        /// </summary>
        private bool enabled = true;

        /// <summary>
        /// Attribute that indicates whether the endpoint is Enabled.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Indicates whether the endpoint has been registered to Lync.
        /// </summary>
        private bool registered = false;

        /// <summary>
        /// Indicates whether the endpoint has been registered to Lync.
        /// </summary>
        public bool Registered
        {
            get { return registered; }
            internal set { registered = value; }
        }

        /// <summary>
        /// Property that indicates whether to chec kif the endpoint exists after being removed or added.
        /// </summary>
        private bool checkIfExistsEnabled = false;

        /// <summary>
        /// Property that indicates whether to chec kif the endpoint exists after being removed or added.
        /// </summary>
        public bool CheckIfExistsEnabled
        {
            get { return checkIfExistsEnabled; }
            set { checkIfExistsEnabled = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Event to notify a consuming application that the trusted application endpoint has been registered successfully.
        /// </summary>
        public event EventHandler<LyncEventArgs> OnRegister;

        /// <summary>
        /// Event to notify a consuming application that the trusted application endpoint has been deleted.
        /// </summary>
        public event EventHandler<LyncEventArgs> OnRemove;

        /// <summary>
        /// Event to notify a consuming application that the trusted application endpoint has been updated.
        /// </summary>
        public event EventHandler<LyncEventArgs> OnUpdate;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TrustedApplicationEndpoint"/> class.
        /// </summary>
        protected TrustedApplicationEndpoint()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrustedApplicationEndpoint"/> class.
        /// </summary>
        /// <param name="PowerShellConnection">PowerShell Connection.</param>
        public TrustedApplicationEndpoint(PowerShell PowerShellConnection)
            : base(PowerShellConnection)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrustedApplicationEndpoint"/> class.
        /// </summary>
        /// <param name="TrustedApplicationEndpointSip">The trusted application endpoint sip.</param>
        /// <param name="TryToLoadTrustedApplicationEndpoint">If set to <c>true</c> [try to load trusted application endpoint].</param>
        public TrustedApplicationEndpoint(string TrustedApplicationEndpointSip, bool TryToLoadTrustedApplicationEndpoint)
        {
            // sipAddress must be set before initialization, because the optional load looks the
            // endpoint up by it.
            this.sipAddress = TrustedApplicationEndpointSip;
            this.initializeTrustedApplicationEndpoint(TryToLoadTrustedApplicationEndpoint);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrustedApplicationEndpoint"/> class.
        /// </summary>
        /// <param name="TrustedApplicationEndpointSip">The trusted application endpoint sip.</param>
        /// <param name="TryToLoadTrustedApplicationEndpoint">If set to <c>true</c> [try to load trusted application endpoint].</param>
        /// <param name="PowerShellConnection">PowerShell Connection.</param>
        public TrustedApplicationEndpoint(string TrustedApplicationEndpointSip, bool TryToLoadTrustedApplicationEndpoint, PowerShell PowerShellConnection)
            : base(PowerShellConnection)
        {
            this.sipAddress = TrustedApplicationEndpointSip;
            this.initializeTrustedApplicationEndpoint(TryToLoadTrustedApplicationEndpoint);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrustedApplicationEndpoint"/> class.
        /// </summary>
        /// <param name="TrustedApplicationEndpointSip">The trusted application endpoint sip.</param>
        /// <param name="TryToLoadTrustedApplicationEndpoint">If set to <c>true</c> [try to load trusted application endpoint].</param>
        public TrustedApplicationEndpoint(string TrustedApplicationPoolFqdn, string ApplicationId, string TrustedApplicationEndpointSip, bool TryToLoadTrustedApplicationEndpoint)
        {
            // All identifying fields are assigned before the optional load. Unlike the
            // two-argument constructors, this replaces the default ApplicationId.
            this.sipAddress = TrustedApplicationEndpointSip;
            this.trustedApplicationPoolFqdn = TrustedApplicationPoolFqdn;
            this.applicationId = ApplicationId;

            this.initializeTrustedApplicationEndpoint(TryToLoadTrustedApplicationEndpoint);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrustedApplicationEndpoint"/> class.
        /// </summary>
        /// <param name="TrustedApplicationEndpointSip">The trusted application endpoint sip.</param>
        /// <param name="TryToLoadTrustedApplicationEndpoint">If set to <c>true</c> [try to load trusted application endpoint].</param>
        /// <param name="PowerShellConnection">PowerShell Connection.</param>
        public TrustedApplicationEndpoint(string TrustedApplicationPoolFqdn, string ApplicationId, string TrustedApplicationEndpointSip, bool TryToLoadTrustedApplicationEndpoint, PowerShell PowerShellConnection)
            : base(PowerShellConnection)
        {
            this.sipAddress = TrustedApplicationEndpointSip;
            this.trustedApplicationPoolFqdn = TrustedApplicationPoolFqdn;
            this.applicationId = ApplicationId;

            this.initializeTrustedApplicationEndpoint(TryToLoadTrustedApplicationEndpoint);
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// Registration of trusted application endpoint.
        /// </summary>
        public override void Register()
        {
            StringBuilder command = new StringBuilder();
            // Every value passes through quoteParameter, so a SIP address or pool name containing
            // spaces or quotes reaches the server as one literal argument.
            command.Append(string.Format("New-CsTrustedApplicationEndpoint -ApplicationId {0} -TrustedApplicationPoolFqdn {1} -SipAddress {2} ", quoteParameter(applicationId), quoteParameter(trustedApplicationPoolFqdn), quoteParameter(sipAddress)));

            // Display name and line URI are optional for the cmdlet. They are appended only when
            // set, so an empty string means the parameter is left out rather than sent as ''.
            if (!String.IsNullOrEmpty(this.displayName))
            {
                command.Append(string.Format(" -DisplayName {0} ", quoteParameter(this.displayName.TrimEnd())));
            }

            if (!String.IsNullOrEmpty(this.lineURI))
            {
                command.Append(string.Format(" -LineURI {0} ", quoteParameter(this.lineURI)));
            }

            string PowerShellRegisterCommand = command.ToString();

            // eventName is shared state on the base class. It is set before any path that builds
            // LyncEventArgs so the event and the log carry this operation's name.
            eventName = "TrustedApplicationEndpoint:OnRegister";

            try
            {
                // The existence check runs first. Calling New-CsTrustedApplicationEndpoint for an
                // endpoint that is already present is never attempted; that case goes to the
                // already-registered branch instead.
                if (!this.exists())
                {
                    ExecutePowerShellCommand(PowerShellRegisterCommand);

                    // When CheckIfExistsEnabled is false, success is assumed as soon as the
                    // command returns without throwing. That avoids a second server round-trip.
                    if (this.checkIfExistsEnabled)
                    {
                        if (this.exists())
                        {
                            LyncEventArgs args = new LyncEventArgs(PowerShellRegisterCommand, eventName);
                            TriggerEvent(this.OnRegister, this, args);

                            Logger.Log(Level.Trace, logHeader, string.Format("Successfully registered {0} with {1}.", displayName, trustedApplicationPoolFqdn));
                            // registered is already true here, because the exists() call just
                            // above sets it from the lookup result.
                            this.registered = true;
                        }
                        else
                        {
                            // Exception to represent failure
                            Exception exceptionThrown = new Exception(string.Format("Failed to register {0} with {1}.", displayName, trustedApplicationPoolFqdn));

                            // Trigger update event and log
                            LyncEventArgs args = new LyncEventArgs(PowerShellRegisterCommand, exceptionThrown, eventName);
                            TriggerEvent(this.OnRegister, this, args);

                            Logger.Log(Level.Error, logHeader, string.Format("Failed to register {0} with {1}.", displayName, trustedApplicationPoolFqdn));
                            // The failure is reported through OnRegister with an exception
                            // attached but is not thrown. Callers learn of it only from the event
                            // args, the log or Registered.
                            this.registered = false;
                        }
                    }
                    else
                    {
                        LyncEventArgs args = new LyncEventArgs(PowerShellRegisterCommand, eventName);
                        TriggerEvent(this.OnRegister, this, args);

                        Logger.Log(Level.Trace, logHeader, string.Format("Successfully registered {0} with {1}.", displayName, trustedApplicationPoolFqdn));
                        this.registered = true;
                    }

                }
                else
                {
                    // An existing endpoint still raises OnRegister without an exception.
                    // Subscribers therefore cannot tell "created now" from "already there" by the
                    // event alone.
                    LyncEventArgs args = new LyncEventArgs(PowerShellRegisterCommand, eventName);
                    TriggerEvent(this.OnRegister, this, args);

                    Logger.Log(Level.Trace, logHeader, string.Format("Trusted application endpoint {0} is already registered with {1}.", displayName, trustedApplicationPoolFqdn));
                }

            }
            catch (CmdletInvocationException cmdlletinvex)
            {
                // Trigger update event and log
                LyncEventArgs args = new LyncEventArgs(PowerShellRegisterCommand, cmdlletinvex, eventName);
                // Cmdlet failures are reported through the event and then swallowed. Any other
                // exception is logged and rethrown from the catch below.
                TriggerEvent(this.OnRegister, this, args);

                Logger.Log(Level.Error, logHeader, string.Format("ComdletInvocationException: Failed to register trusted application with Lync Server. Error: [{0}].", cmdlletinvex.ToString()));
                return;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, logHeader, string.Format("Error registering trusted application with Lync Server. Error: [{0}].", e.ToString()));
                // "throw e" restarts the stack trace at this line. Callers see this method as the
                // origin of the exception.
                throw e;
            }
        }

        /// <summary>
        /// Removes an existing trusted application endpoint.
        /// </summary>
        public override void Remove()
        {
            // The endpoint is addressed by its SIP address, not by Identity, so sipAddress must be
            // set before Remove is called.
            string PowerShellRemoveCommand = string.Format("Remove-CsTrustedApplicationEndpoint -Identity {0}", quoteParameter(sipAddress));

            eventName = "TrustedApplicationEndpoint:OnRemove";

            try
            {
                // If the endpoint does not exist, nothing runs, no event is raised and nothing is
                // logged.
                if (this.exists())
                {
                    ExecutePowerShellCommand(PowerShellRemoveCommand);

                    // Check if the endpoint was removed
                    if (!this.exists())
                    {
                        // Trigger update event and log
                        LyncEventArgs args = new LyncEventArgs(PowerShellRemoveCommand, eventName);
                        TriggerEvent(this.OnRemove, this, args);

                        Logger.Log(Level.Trace, logHeader, string.Format("Successfully removed {0} from {1}.", displayName, registrarPool));

                        // The topology is refreshed only after a confirmed removal.
                        this.RefreshTopology();

                        this.registered = false;
                    }
                    else
                    {
                        Exception exceptionThrown = new Exception(string.Format("Failed removing {0} from {1}.", displayName, trustedApplicationPoolFqdn));

                        // Trigger update event and log
                        LyncEventArgs args = new LyncEventArgs(PowerShellRemoveCommand, exceptionThrown, eventName);
                        TriggerEvent(this.OnRemove, this, args);

                        Logger.Log(Level.Error, logHeader, string.Format("Failed removing {0} from {1}.", displayName, registrarPool));
                        // registered stays true because the lookup just found the endpoint still
                        // present.
                        this.registered = true;
                    }
                }
            }
            catch (CmdletInvocationException cmdlletinvex)
            {
                // Trigger update event and log
                LyncEventArgs args = new LyncEventArgs(PowerShellRemoveCommand, cmdlletinvex, eventName);
                TriggerEvent(this.OnRemove, this, args);

                Logger.Log(Level.Error, logHeader, string.Format("ComdletInvocationException: Failed to remove trusted application endpoint from Lync Server. Error: [{0}].", cmdlletinvex.ToString()));
                // Same contract as Register: cmdlet failures go to OnRemove and the log, and all
                // other exceptions propagate.
                return;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, logHeader, string.Format("Error removing trusted application endpoint from Lync Server. Error: [{0}].", e.ToString()));
                throw;
            }
        }

        /// <summary>
        /// Updates an existing taccount endpoint. If account is not registered then it will attempt to register it.
        /// </summary>
        public override void Save()
        {
            eventName = "TrustedApplicationEndpoint:OnUpdate";

            try
            {
                // Save updates an existing endpoint and otherwise delegates to Register. The
                // Register branch raises OnRegister as well as the OnUpdate below.
                if (this.exists())
                {
                    // Concatenate Lync PowerShell command
                    string PowerShellUpdateCommand = string.Format("Set-CsTrustedApplicationEndpoint -Identity {0}", quoteParameter(sipAddress));

                    StringBuilder command = new StringBuilder();
                    command.Append(PowerShellUpdateCommand);
                    // bool.ToString() yields "True" or "False", so the parameter becomes $True or
                    // $False, which PowerShell reads as its boolean variables. For example,
                    // enabled = false gives " -Enabled $False".
                    command.Append(string.Format(" -Enabled ${0}", enabled.ToString()));
                    command.Append(string.Format(" -EnterpriseVoiceEnabled ${0}", enterpriseVoiceEnabled.ToString()));
                    command.Append(string.Format(" -EnabledForFederation ${0}", enabledForFederation.ToString()));

                    // Empty strings skip the parameter, so a blank value cannot clear the field on
                    // the server; the existing server value is kept.
                    if (displayName != string.Empty)
                    {
                        command.Append(string.Format(" -DisplayName {0}", quoteParameter(displayName.TrimEnd())));
                    }

                    if (displayNumber != string.Empty)
                    {
                        command.Append(string.Format(" -DisplayNumber {0}", quoteParameter(displayNumber)));
                    }

                    if (lineURI != string.Empty)
                    {
                        command.Append(string.Format(" -LineURI {0}", quoteParameter(lineURI)));
                    }

                    ExecutePowerShellCommand(command.ToString());
                }
                else
                {
                    Register();
                }

                // OnUpdate is raised once either branch succeeds. A failed Register reports
                // through OnRegister and does not throw, so Registered is checked instead.
                if (!this.registered)
                {
                    return;
                }

                LyncEventArgs args = new LyncEventArgs("Save", eventName);
                TriggerEvent(this.OnUpdate, this, args);

                Logger.Log(Level.Trace, logHeader, string.Format("Successfully updated {0} on {1}.", displayName, trustedApplicationPoolFqdn));

            }
            catch (CmdletInvocationException cmdlletinvex)
            {
                // Trigger update event and log
                LyncEventArgs args = new LyncEventArgs("Save", cmdlletinvex, eventName);
                TriggerEvent(this.OnUpdate, this, args);

                Logger.Log(Level.Error, logHeader, string.Format("ComdletInvocationException: Failed to update trusted application endpoint. Error: [{0}].", cmdlletinvex.ToString()));
                return;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, logHeader, string.Format("Error updating trusted application endpoint. Error: [{0}].", e.ToString()));
                throw e;
            }
        }

        /// <summary>
        /// Refresh attributes from the Lync Server configuration.
        /// </summary>
        public override void Reload()
        {
            // Reload and IsRegistered make the same call. Both refresh every cached field from the
            // server and update Registered.
            this.getTrustedApplicationEndpoint(true);
        }

        /// <summary>
        /// Checks if an endpoint is registered.
        /// </summary>
        /// <returns>Boolean if registered or unregistered.</returns>
        public override bool IsRegistered()
        {
            return this.getTrustedApplicationEndpoint(true);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the trusted application endpoints.
        /// </summary>
        /// <param name="trustedApplicationId">The owner URN the endpoints must contain.</param>
        public List<TrustedApplicationEndpoint> GetTrustedApplicationEndpoints(string trustedApplicationId)
        {
            // With no id, every endpoint is returned. Otherwise results are filtered by OwnerUrn.
            // The doubled braces are literal { } for the script block, because string.Format
            // treats single braces as placeholders. For example, "urn:x" gives
            // Get-CsTrustedApplicationEndpoint | Where-Object {$_.OwnerUrn -contains 'urn:x'}.
            string PowerShellQueryTrustedApplicationPool = string.IsNullOrEmpty(trustedApplicationId) ?
                string.Format("Get-CsTrustedApplicationEndpoint") : string.Format(@"Get-CsTrustedApplicationEndpoint | Where-Object {{$_.OwnerUrn -contains {0}}}", quoteParameter(trustedApplicationId));

            List<TrustedApplicationEndpoint> lTrustedApplicationEndpoint = new List<TrustedApplicationEndpoint>();

            try
            {
                // The list is filled only when the command succeeds and returns rows. Otherwise an
                // empty list, never null, is returned.
                if (ExecutePowerShellCommand(PowerShellQueryTrustedApplicationPool) && PSScriptResult != null && PSScriptResult.Count > 0)
                {
                    // Null entries from the mapper are dropped, so the list holds only populated
                    // objects. Those objects are built through the protected constructor and carry
                    // no PowerShell connection of their own.
                    lTrustedApplicationEndpoint.AddRange(PSScriptResult.Select(this.GetTrustedApplicationEndpoint).Where(csUser => csUser != null));
                }
            }
            catch (CmdletInvocationException cmdlletinvex)
            {
                // A cmdlet failure is logged and an empty or partial list is returned instead of
                // throwing.
                Logger.Log(Level.Error, logHeader, string.Format("ComdletInvocationException: Failed to retrieve CsUser from Lync Server configuration. Error: [{0}].", cmdlletinvex.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logHeader, string.Format("Error retrieving user from Lync Server configuration. Error: [{0}].", ex.ToString()));
                throw;
            }

            return lTrustedApplicationEndpoint;
        }

        /// <summary>
        /// All thirteen fields are listed in a fixed order. Keep the format indexes {0}–{12}
        /// aligned with the argument list when adding a field.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ApplicationId: {0}, DisplayName: {1}, DisplayNumber: {2}, Enabled: {3}, EnterpriseVoiceEnabled: {4}," +
                " HomeServer: {5}, Identity: {6}, LineURI: {7}, OwnerUrn: {8}, Registered: {9}, RegistrarPool: {10}, SipAddress: {11}, TrustedApplicationPoolFqdn: {12}",
                this.applicationId, this.displayName, this.displayNumber, this.enabled.ToString(), this.enterpriseVoiceEnabled.ToString(), this.homeServer, this.identity, this.lineURI, this.ownerUrn, this.registered.ToString(),
                this.registrarPool, this.sipAddress, this.trustedApplicationPoolFqdn);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes the trusted application endpoint.
        /// </summary>
        /// <param name="Load">if set to <c>true</c> [load].</param>
        private void initializeTrustedApplicationEndpoint(bool Load)
        {
            // logHeader must be set before the optional load, because the lookup logs with it.
            logHeader = "TrustedApplicationEndpoint";

            if (Load)
            {
                // Loading needs sipAddress, which every constructor assigns before calling this
                // method.
                this.getTrustedApplicationEndpoint(true); // Retrieve TrustedApplicationEndpoint from Lync Server configuration
            }
        }

        /// <summary>
        /// Wraps a value as a single-quoted PowerShell literal.
        /// </summary>
        /// <param name="value">The value to quote.</param>
        /// <returns>The quoted value.</returns>
        private static string quoteParameter(string value)
        {
            // The value is wrapped in single quotes so PowerShell performs no variable expansion
            // or parsing inside it. A null value becomes '' (an empty literal).
            StringBuilder quoted = new StringBuilder("'");

            foreach (char c in value ?? string.Empty)
            {
                quoted.Append(c);

                // Inside a single-quoted PowerShell string, the straight apostrophe and the
                // typographic single quotes U+2018, U+2019, U+201A and U+201B all act as quote
                // characters. Each one is doubled so it stays literal. For example, O'Brien
                // becomes 'O''Brien'.
                if (c == '\'' || c == '\u2018' || c == '\u2019' || c == '\u201A' || c == '\u201B')
                {
                    quoted.Append(c);
                }
            }

            quoted.Append('\'');

            return quoted.ToString();
        }

        /// <summary>
        /// Checks to see if the trusted application endpoint is already registered.
        /// </summary>
        /// <returns>Boolean detremining if it's registered or not.</returns>
        private bool exists()
        {
            // This is a lookup without reload. It changes Registered but leaves the other cached
            // fields as they are.
            return this.getTrustedApplicationEndpoint(false);
        }

        /// <summary>
        /// Retrieves the trusted application endpoint.
        /// </summary>
        /// <returns>Boolean determining whether the contact exists or not.</returns>
        private bool getTrustedApplicationEndpoint(bool reload)
        {
            // result stays false if a cmdlet exception is caught, so a failed lookup counts as
            // "not registered".
            bool result = false;

            // Concatenate Lync PowerShell command
            string PowerShellGetUserCommand = string.Format("Get-CsTrustedApplicationEndpoint -Identity {0}", quoteParameter(sipAddress));

            try
            {
                // Store result returned
                if (ExecutePowerShellCommand(PowerShellGetUserCommand))
                {
                    // Only the first returned object is used. The lookup is by a single identity,
                    // so at most one match is read.
                    PSObject psobjTrustedApplicationEndpoint = PSScriptResult[0];

                    if (psobjTrustedApplicationEndpoint != null)
                    {
                        result = true;
                        this.registered = true;

                        if (reload)
                        {
                            // Convert.ToString turns a null text value into string.Empty. ToString() on a
                            // null flag value throws, which is logged and rethrown by the general catch below.
                            this.registrarPool = Convert.ToString(psobjTrustedApplicationEndpoint.Properties["RegistrarPool"].Value);
                            this.homeServer = Convert.ToString(psobjTrustedApplicationEndpoint.Properties["HomeServer"].Value);
                            this.ownerUrn = Convert.ToString(psobjTrustedApplicationEndpoint.Properties["OwnerUrn"].Value);
                            // The field is written directly, so the TrimEnd applied by the
                            // DisplayName setter is not applied to values loaded from the server.
                            this.displayName = Convert.ToString(psobjTrustedApplicationEndpoint.Properties["DisplayName"].Value);
                            this.displayNumber = Convert.ToString(psobjTrustedApplicationEndpoint.Properties["DisplayNumber"].Value);
                            this.lineURI = Convert.ToString(psobjTrustedApplicationEndpoint.Properties["LineURI"].Value);
                            // If a value does not parse, TryParse writes false into the field, so
                            // an unreadable flag becomes false rather than keeping its previous
                            // value.
                            bool.TryParse(psobjTrustedApplicationEndpoint.Properties["EnterpriseVoiceEnabled"].Value.ToString(), out this.enterpriseVoiceEnabled);
                            bool.TryParse(psobjTrustedApplicationEndpoint.Properties["Enabled"].Value.ToString(), out this.enabled);
                            bool.TryParse(psobjTrustedApplicationEndpoint.Properties["EnabledForFederation"].Value.ToString(), out this.enabledForFederation);
                        }
                    }
                }
                else
                {
                    this.registered = false;
                    result = false;
                }
            }
            catch (CmdletInvocationException cmdlletinvex)
            {
                Logger.Log(Level.Error, logHeader, string.Format("ComdletInvocationException: Failed to retrieve trusted application endpoint from Lync Server configuration. Error: [{0}].", cmdlletinvex.ToString()));
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, logHeader, string.Format("Error retrieving trusted application endpoint from Lync Server configuration. Error: [{0}].", e.ToString()));
                throw e;
            }

            // Registered always ends equal to the return value, whichever branch ran.
            this.registered = result;

            return result;
        }

        /// <summary>
        /// This maps one result row to a new instance. A null row gives null, which the caller
        /// filters out.
        /// </summary>
        private TrustedApplicationEndpoint GetTrustedApplicationEndpoint(PSObject psTrustedApplicationEndpoint)
        {
            try
            {
                if (psTrustedApplicationEndpoint != null)
                {
                    // The protected constructor skips the load and the connection, so the instance
                    // holds only what is copied from this row.
                    TrustedApplicationEndpoint tae = new TrustedApplicationEndpoint();
                    // Each ternary yields either the property text or string.Empty, and both are
                    // the same for a non-null value. A property whose Value is null gives
                    // string.Empty.
                    tae.SipAddress = !String.IsNullOrEmpty(Convert.ToString(psTrustedApplicationEndpoint.Properties["SipAddress"].Value))
                                         ? psTrustedApplicationEndpoint.Properties["SipAddress"].Value.ToString()
                                         : string.Empty;

                    tae.Identity = !String.IsNullOrEmpty(Convert.ToString(psTrustedApplicationEndpoint.Properties["Identity"].Value))
                                       ? psTrustedApplicationEndpoint.Properties["Identity"].Value.ToString()
                                       : string.Empty;

                    // These are private fields of the same class, so they can be written directly
                    // even though their setters are internal or absent.
                    tae.registrarPool = !String.IsNullOrEmpty(Convert.ToString(psTrustedApplicationEndpoint.Properties["RegistrarPool"].Value))
                                            ? psTrustedApplicationEndpoint.Properties["RegistrarPool"].Value.ToString()
                                            : string.Empty;

                    tae.homeServer = !String.IsNullOrEmpty(Convert.ToString(psTrustedApplicationEndpoint.Properties["HomeServer"].Value))
                                         ? psTrustedApplicationEndpoint.Properties["HomeServer"].Value.ToString()
                                         : string.Empty;

                    tae.ownerUrn = !String.IsNullOrEmpty(Convert.ToString(psTrustedApplicationEndpoint.Properties["OwnerUrn"].Value))
                                       ? psTrustedApplicationEndpoint.Properties["OwnerUrn"].Value.ToString()
                                       : string.Empty;

                    tae.displayName = !String.IsNullOrEmpty(Convert.ToString(psTrustedApplicationEndpoint.Properties["DisplayName"].Value))
                                          ? psTrustedApplicationEndpoint.Properties["DisplayName"].Value.ToString()
                                          : string.Empty;

                    tae.displayNumber = !String.IsNullOrEmpty(Convert.ToString(psTrustedApplicationEndpoint.Properties["DisplayNumber"].Value))
                                            ? psTrustedApplicationEndpoint.Properties["DisplayNumber"].Value.ToString()
                                            : string.Empty;

                    tae.lineURI = !String.IsNullOrEmpty(Convert.ToString(psTrustedApplicationEndpoint.Properties["LineURI"].Value))
                                      ? psTrustedApplicationEndpoint.Properties["LineURI"].Value.ToString()
                                      : string.Empty;

                    // As in the reload path, a flag that does not parse is stored as false,
                    // overriding the field defaults (true for voice and Enabled).
                    bool.TryParse(psTrustedApplicationEndpoint.Properties["EnterpriseVoiceEnabled"].Value.ToString(), out tae.enterpriseVoiceEnabled);

                    bool.TryParse(psTrustedApplicationEndpoint.Properties["Enabled"].Value.ToString(), out tae.enabled);
                    bool.TryParse(psTrustedApplicationEndpoint.Properties["EnabledForFederation"].Value.ToString(), out tae.enabledForFederation);

                    return tae;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logHeader, string.Format("Error populating TrustedApplicationEndpoint. Error: [{0}].", ex.ToString()));
                // Rethrowing aborts the whole LINQ projection in GetTrustedApplicationEndpoints.
                // One bad row means no list is returned.
                throw;
            }

            return null;
        }

        #endregion
    }
}
