/*
 * Manages one Lync trusted application through Lync Server PowerShell cmdlets: it looks the
 * application up, creates it, changes its port, deletes it and lists its endpoints. Each operation
 * formats a cmdlet string with quoted values, runs it through the inherited
 * ExecutePowerShellCommand and reads rows back from PSScriptResult. The application id, the pool
 * FQDN and the identity built from them are shared state that every query depends on, and each
 * lookup rewrites the registered flag. Register, Save and Remove report outcomes through the
 * OnRegister, OnUpdate and OnRemove events and the logger. The try blocks log cmdlet invocation
 * failures without rethrowing, and rethrow other exceptions.
 */
namespace jaltaRen.UC.PowerShellWrapper.Lync
{
  using System;
  using System.Collections.Generic;
  using jaltaRen.Framework.Common.Logging;
  using System.Management.Automation;
  public class TrustedApplication : LyncPowerShell
  {
    /// <summary>
    /// Kept in step with the server by getTrustedApplication, which overwrites it on every lookup,
    /// including the existence checks inside Register and Save.
    /// </summary>
    private bool registered;
    public event EventHandler<LyncEventArgs> OnRegister;
    public event EventHandler<LyncEventArgs> OnRemove;
    public event EventHandler<LyncEventArgs> OnUpdate;
    /// <summary>
    /// Built by buildIdentity from the pool FQDN and the prefixed application id, and passed as
    /// -Identity to the Get, Set and Remove commands.
    /// </summary>
    private string identity = string.Empty;
    public string Identity
    {
      get { return this.identity; }
      internal set { this.identity = value; }
    }
    /// <summary>
    /// The default id already carries the urn:application: prefix, so buildApplicationId leaves it
    /// unchanged.
    /// </summary>
    private string applicationId = "urn:application:jaltaRen.UCMAConnector";
    private int port = 5062;
    public int Port
    {
      get { return this.port; }
      set { this.port = value; }
    }
    /// <summary>
    /// An empty value makes getTrustedApplication search all trusted applications by ApplicationId
    /// instead of by identity, and makes Remove load the pool from the server before building the
    /// identity.
    /// </summary>
    private string trustedApplicationPoolFqdn = string.Empty;
    public string TrustedApplicationPoolFqdn
    {
      get { return this.trustedApplicationPoolFqdn; }
      set { this.trustedApplicationPoolFqdn = value; }
    }
    public string ApplicationId
    {
      get { return this.applicationId; }
      set { this.applicationId = value; }
    }
    private string serviceGruu = string.Empty;
    private string legacyApplicationName = string.Empty;
    public string LegacyApplicationName
    {
      get { return this.legacyApplicationName; }
      set { this.legacyApplicationName = value; }
    }
    public string ServiceGruu
    {
      get { return this.serviceGruu; }
      internal set { this.serviceGruu = value; }
    }
    public bool Registered
    {
      get { return this.registered; }
      internal set { this.registered = value; }
    }
    /// <summary>
    /// Filled only by loadAssociatedEndpoints, which clears it and keeps just the endpoints whose
    /// registrar pool equals LyncPoolFqdn.
    /// </summary>
    private List<TrustedApplicationEndpoint> trustedApplicationEndpoints = new List<TrustedApplicationEndpoint>();
    public List<TrustedApplicationEndpoint> TrustedApplicationEndpoints
    {
      get { return this.trustedApplicationEndpoints; }
      internal set { this.trustedApplicationEndpoints = value; }
    }
    /// <summary>
    /// Set by getLyncPoolFqdn from the trusted application pool record, then compared with each
    /// endpoint's RegistrarPool.
    /// </summary>
    private string lyncPoolFqdn = string.Empty;
    public string LyncPoolFqdn
    {
      get { return this.lyncPoolFqdn; }
      set { this.lyncPoolFqdn = value; }
    }
    /// <summary>
    /// Leaves every field at its default and runs no initialization or lookup; used to build
    /// detached copies from query results.
    /// </summary>
    protected TrustedApplication() { }
    /// <summary>
    /// Every public constructor assigns the id and the optional pool before
    /// initializeTrustedApplication, so prefixing and identity building see them. The overloads
    /// taking a PowerShell pass that session to the base class.
    /// </summary>
    public TrustedApplication(string ApplicationId, bool TryToLoadTrustedApplication) { this.applicationId = ApplicationId; this.initializeTrustedApplication(TryToLoadTrustedApplication); }
    public TrustedApplication(string ApplicationId, bool TryToLoadTrustedApplication, PowerShell PowerShellConnection) : base(PowerShellConnection) { this.applicationId = ApplicationId; this.initializeTrustedApplication(TryToLoadTrustedApplication); }
    public TrustedApplication(string ApplicationId, string TrustedApplicationPoolFqdn, bool TryToLoadTrustedApplication) { this.applicationId = ApplicationId; this.trustedApplicationPoolFqdn = TrustedApplicationPoolFqdn; this.initializeTrustedApplication(TryToLoadTrustedApplication); }
    public TrustedApplication(string ApplicationId, string TrustedApplicationPoolFqdn, bool TryToLoadTrustedApplication, PowerShell PowerShellConnection) : base(PowerShellConnection) { this.applicationId = ApplicationId; this.trustedApplicationPoolFqdn = TrustedApplicationPoolFqdn; this.initializeTrustedApplication(TryToLoadTrustedApplication); }
    /// <summary>
    /// Creates the application with New-CsTrustedApplication unless a lookup already finds it. When
    /// checkIfExistsEnabled is set, success is confirmed by a second lookup; otherwise running the
    /// command counts as success. Both success paths raise OnRegister without an exception, call
    /// RefreshTopology and set registered. An application that already exists also raises
    /// OnRegister without an exception, but skips the topology refresh.
    /// </summary>
    public override void Register()
    {
      string lyncCommand = string.Format("New-CsTrustedApplication -ApplicationId {0} -TrustedApplicationPoolFqdn {1} -Port {2}", quote(this.applicationId), quote(this.trustedApplicationPoolFqdn), this.port);
      this.eventName = "TrustedApplication:OnRegister";
      if (!this.exists())
      {
        try
        {
          this.ExecutePowerShellCommand(lyncCommand);
          if (this.checkIfExistsEnabled)
          {
            if (this.exists())
            {
              LyncEventArgs e = new LyncEventArgs(lyncCommand, this.eventName);
              this.TriggerEvent<LyncEventArgs>(this.OnRegister, this, e);
              Logger.Log(Level.Info, this.logHeader, string.Format("Successfully registered {0} with {1}.", this.applicationId, this.trustedApplicationPoolFqdn));
              this.RefreshTopology();
              this.registered = true;
            }
            else
            {
              // The failure reaches handlers inside the event args instead of being thrown, so
              // callers learn of it only from the args or from Registered.
              LyncEventArgs e = new LyncEventArgs(lyncCommand, new Exception(string.Format("Failed to register {0} with {1}.", this.applicationId, this.trustedApplicationPoolFqdn)), this.eventName);
              this.TriggerEvent<LyncEventArgs>(this.OnRegister, this, e);
              Logger.Log(Level.Error, this.logHeader, string.Format("Failed to register {0} with {1}.", this.applicationId, this.trustedApplicationPoolFqdn));
              this.registered = false;
            }
          }
          else
          {
            LyncEventArgs e = new LyncEventArgs(lyncCommand, this.eventName);
            this.TriggerEvent<LyncEventArgs>(this.OnRegister, this, e);
            Logger.Log(Level.Info, this.logHeader, string.Format("Successfully registered {0} with {1}.", this.applicationId, this.trustedApplicationPoolFqdn));
            this.RefreshTopology();
            this.registered = true;
          }
        }
        catch (CmdletInvocationException cie)
        {
          // Cmdlet failures are reported and logged but not rethrown, which leaves registered
          // false as the earlier exists() lookup set it.
          LyncEventArgs e = new LyncEventArgs(lyncCommand, cie, this.eventName);
          this.TriggerEvent<LyncEventArgs>(this.OnRegister, this, e);
          Logger.Log(Level.Critical, this.logHeader, string.Format("ComdletInvocationException: Failed to register trusted application with Lync Server. Error: [{0}].", cie.ToString()));
        }
        catch (Exception ex)
        {
          // Any other exception is logged and rethrown to the caller unchanged.
          Logger.Log(Level.Critical, this.logHeader, string.Format("Error registering trusted application with Lync Server. Error: [{0}].", ex.ToString()));
          throw;
        }
      }
      else
      {
        // The exists() lookup has already set registered to true on this path, so the flag needs
        // no change here.
        LyncEventArgs e = new LyncEventArgs(lyncCommand, this.eventName);
        this.TriggerEvent<LyncEventArgs>(this.OnRegister, this, e);
        Logger.Log(Level.Info, this.logHeader, string.Format("Trusted application {0} is already registered with {1}.", this.applicationId, this.trustedApplicationPoolFqdn));
      }
    }
    /// <summary>
    /// When no pool FQDN is set, a reloading lookup by ApplicationId fills it, along with port and
    /// the other fields, before the identity is rebuilt for the -Identity argument.
    /// </summary>
    public override void Remove()
    {
      if (this.trustedApplicationPoolFqdn == string.Empty)
      {
        this.getTrustedApplication(true);
      }
      this.buildIdentity();
      string lyncCommand = string.Format("Remove-CsTrustedApplication -Identity {0} -Force", quote(this.identity));
      this.eventName = "TrustedApplication:OnRemove";
      // Removal uses the identity rebuilt from the current pool. On success it clears registered
      // and raises OnRemove.
      if (this.ExecutePowerShellCommand(lyncCommand))
      {
        this.registered = false;
        this.RaiseOnRemove();
      }
    }
    /// <summary>
    /// Picks update or registration by an existence lookup, which also refreshes registered before
    /// the check further down.
    /// </summary>
    public override void Save()
    {
      this.eventName = "TrustedApplication:OnUpdate";
      try
      {
        if (this.exists())
        {
          this.updateTrustedApplication();
        }
        else
        {
          this.Register();
        }
        // A failed Register reports through OnRegister and does not throw, so Registered is
        // checked. OnUpdate still fires as a success even if the update only logged a cmdlet failure.
        if (!this.registered)
        {
          return;
        }
        LyncEventArgs e = new LyncEventArgs("Save", this.eventName);
        this.TriggerEvent<LyncEventArgs>(this.OnUpdate, this, e);
        Logger.Log(Level.Debug, this.logHeader, string.Format("Successfully updated {0} on {1}.", this.applicationId, this.trustedApplicationPoolFqdn));
      }
      catch (CmdletInvocationException cie)
      {
        LyncEventArgs e = new LyncEventArgs("Save", cie, this.eventName);
        this.TriggerEvent<LyncEventArgs>(this.OnUpdate, this, e);
        Logger.Log(Level.Critical, this.logHeader, string.Format("ComdletInvocationException: Failed to update trusted application. Error: [{0}].", cie.ToString()));
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Critical, this.logHeader, string.Format("Error updating trusted application. Error: [{0}].", ex.ToString()));
        throw;
      }
    }
    /// <summary>
    /// Re-reads port, service GRUU, id, pool FQDN and legacy name from the server into this
    /// instance; the fields stay unchanged if nothing is found.
    /// </summary>
    public override void Reload() { this.getTrustedApplication(true); }

    /// <summary>
    /// Asks the server instead of returning the cached flag, and as a side effect copies the found
    /// properties into this instance.
    /// </summary>
    public override bool IsRegistered()
    {
      this.buildIdentity();
      return this.getTrustedApplication(true);
    }
    /// <summary>
    /// Does nothing unless the application is registered; the result lands in
    /// TrustedApplicationEndpoints.
    /// </summary>
    public virtual void LoadAssociatedEndpoints() { this.loadAssociatedEndpoints(); }

    public override string ToString()
    {
      return string.Format("ApplicationId: {0}, Identity: {1}, Port: {2}, Registered: {3}, ServiceGruu: {4}, TrustedApplicationPoolFqdn: {5}", this.applicationId, this.identity, this.port.ToString(), this.registered.ToString(), this.serviceGruu, this.trustedApplicationPoolFqdn);
    }
    /// <summary>
    /// Fires OnRemove directly with an empty command and event name, unlike the other events, which
    /// go through TriggerEvent.
    /// </summary>
    private void RaiseOnRemove()
    {
      if (null != this.OnRemove)
      {
        this.OnRemove(this, new LyncEventArgs(string.Empty, string.Empty));
      }
    }
    /// <summary>
    /// Wraps a value as a PowerShell single-quoted literal. PowerShell treats the ASCII apostrophe
    /// and the typographic single quotation marks alike as quote characters, so each is doubled to
    /// stay literal: O'Brien becomes 'O''Brien'. Null becomes ''.
    /// </summary>
    private static string quote(string value)
    {
      string text = value ?? string.Empty;
      text = text.Replace("'", "''").Replace("\u2018", "\u2018\u2018").Replace("\u2019", "\u2019\u2019").Replace("\u201A", "\u201A\u201A").Replace("\u201B", "\u201B\u201B");
      return "'" + text + "'";
    }
    /// <summary>
    /// Only the port is sent, addressed by the identity built from the current pool and id.
    /// </summary>
    private void updateTrustedApplication()
    {
      string lyncCommand = string.Empty;
      lyncCommand = string.Format("Set-CsTrustedApplication -Identity {0} -Port {1}", quote(this.identity), this.port);
      try
      {
        this.ExecutePowerShellCommand(lyncCommand);
      }
      catch (CmdletInvocationException cie)
      {
        Logger.Log(Level.Critical, this.logHeader, string.Format("ComdletInvocationException: Failed to uodate trusted application. Error: [{0}].", cie.ToString()));
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Critical, this.logHeader, string.Format("Error updating trusted application. Error: [{0}].", ex.ToString()));
        throw;
      }
    }
    /// <summary>
    /// Normalizes the id first so that the identity and any lookup use the prefixed form.
    /// </summary>
    private void initializeTrustedApplication(bool load)
    {
      this.logHeader = "TrustedApplication";
      this.buildApplicationId();
      if (this.trustedApplicationPoolFqdn != string.Empty)
      {
        this.buildIdentity();
      }
      if (load)
      {
        this.getTrustedApplication(load);
      }
    }
    /// <summary>
    /// The prefix test is a substring check anywhere in the id. Example: pool 'poolA' with id
    /// 'app1' gives 'poolA/urn:application:app1', and id 'urn:application:app1' gives the same
    /// result.
    /// </summary>
    protected void buildIdentity()
    {
      if (this.applicationId.Contains("urn:application:"))
      {
        this.identity = string.Format("{0}/{1}", this.trustedApplicationPoolFqdn, this.applicationId);
      }
      else
      {
        this.identity = string.Format("{0}/urn:application:{1}", this.trustedApplicationPoolFqdn, this.applicationId);
      }
    }
    /// <summary>
    /// Example: 'app1' becomes 'urn:application:app1'; an id that already contains the prefix is
    /// left as is.
    /// </summary>
    private void buildApplicationId()
    {
      if (!this.applicationId.Contains("urn:application:"))
      {
        this.applicationId = string.Format("urn:application:{0}", this.applicationId);
      }
    }
    /// <summary>
    /// A lookup that copies no properties but still rewrites registered.
    /// </summary>
    private bool exists() { return this.getTrustedApplication(false); }

    /// <summary>
    /// Looks the application up by identity when a pool FQDN is known, otherwise by scanning all
    /// trusted applications for a matching ApplicationId. Only the first row counts, and only if it
    /// is non-null. With reload set, that row's Port, ServiceGruu, ApplicationId, pool FQDN and
    /// LegacyApplicationName overwrite the fields. registered is set to the result at the end, so a
    /// swallowed cmdlet failure leaves it false.
    /// </summary>
    private bool getTrustedApplication(bool reload)
    {
      bool fResponse = false;
      string lyncCommand = string.Empty;
      if (this.trustedApplicationPoolFqdn != string.Empty)
      {
        this.buildIdentity();
        lyncCommand = string.Format("Get-CsTrustedApplication -Identity {0}", quote(this.identity));
      }
      else
      {
        // The doubled braces come out of string.Format as the literal braces of the Where-Object
        // script block.
        lyncCommand = string.Format("Get-CsTrustedApplication | Where-Object {{$_.ApplicationId -eq {0}}}", quote(this.applicationId));
      }
      try
      {
        if (this.ExecutePowerShellCommand(lyncCommand))
        {
          if (PSScriptResult.Count > 0)
          {
            PSObject result = PSScriptResult[0];
            if (null != result)
            {
              fResponse = true;
              this.registered = true;
              if (reload)
              {
                // If Port does not parse, TryParse writes 0 into port.
                int.TryParse(result.Properties["Port"].Value.ToString(), out this.port);
                // Convert.ToString turns a null property value into an empty string, where calling
                // ToString on it would throw.
                this.serviceGruu = Convert.ToString(result.Properties["ServiceGruu"].Value);
                this.applicationId = result.Properties["ApplicationId"].Value.ToString();
                this.trustedApplicationPoolFqdn = result.Properties["TrustedApplicationPoolFqdn"].Value.ToString();
                this.legacyApplicationName = Convert.ToString(result.Properties["LegacyApplicationName"].Value);
              }
            }
          }
        }
        else
        {
          this.registered = false;
          fResponse = false;
        }
      }
      catch (CmdletInvocationException cie)
      {
        Logger.Log(Level.Critical, this.logHeader, string.Format("ComdletInvocationException: Failed to retrieve trusted application from Lync Server configuration. Error: [{0}].", cie.ToString()));
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Critical, this.logHeader, string.Format("Error retrieving trusted application from Lync Server configuration. Error: [{0}].", ex.ToString()));
        throw ex;
      }
      this.registered = fResponse;
      return fResponse;
    }
    private TrustedApplication loadTrustedApplicationFromPSObject(PSObject result)
    {
      // Built through the protected constructor, so no prefixing, identity building or lookup runs
      // and the values are copied as the server returned them.
      TrustedApplication app = new TrustedApplication();
      int appPort;
      int.TryParse(result.Properties["Port"].Value.ToString(), out appPort);
      app.ServiceGruu = result.Properties["ServiceGruu"].Value.ToString();
      app.ApplicationId = result.Properties["ApplicationId"].Value.ToString();
      app.TrustedApplicationPoolFqdn = result.Properties["TrustedApplicationPoolFqdn"].Value.ToString();
      app.LegacyApplicationName = result.Properties["LegacyApplicationName"].Value.ToString();
      return app;
    }
    /// <summary>
    /// Runs only for a registered application. The Lync pool FQDN is looked up first so that
    /// endpoints can be filtered by their registrar pool.
    /// </summary>
    private void loadAssociatedEndpoints()
    {
      if (registered)
      {
        string lyncCommand = string.Format("Get-CsTrustedApplicationEndpoint -ApplicationId {0}", quote(this.applicationId));
        this.getLyncPoolFqdn();
        PowerShell ps = null;
        try
        {
          // Endpoints share the base class's static session when one exists. Otherwise they get
          // their own, which is ended once the query completes.
          if (null != PowerShellBase.powerShell)
            ps = PowerShellBase.powerShell;
          else
            ps = PowerShell.Create();
          if (this.ExecutePowerShellCommand(lyncCommand))
          {
            // The list is cleared only after a successful query, so a failed query leaves the
            // earlier entries in place.
            this.trustedApplicationEndpoints.Clear();
            foreach (PSObject result in this.PSScriptResult)
            {
              TrustedApplicationEndpoint endpoint = new TrustedApplicationEndpoint(result.Properties["SipAddress"].Value.ToString(), false, ps);
              endpoint.DisplayName = Convert.ToString(result.Properties["DisplayName"].Value);
              endpoint.DisplayNumber = Convert.ToString(result.Properties["DisplayNumber"].Value);
              // flag is reused, but TryParse resets it to false when a value does not parse, so
              // one field's result never carries into the next.
              bool flag = false;
              bool.TryParse(result.Properties["Enabled"].Value.ToString(), out flag);
              endpoint.Enabled = flag;
              bool.TryParse(result.Properties["EnterpriseVoiceEnabled"].Value.ToString(), out flag);
              endpoint.EnterpriseVoiceEnabled = flag;
              endpoint.HomeServer = result.Properties["HomeServer"].Value.ToString();
              endpoint.Identity = result.Properties["Identity"].Value.ToString();
              endpoint.LineURI = Convert.ToString(result.Properties["LineURI"].Value);
              endpoint.OwnerUrn = result.Properties["OwnerUrn"].Value.ToString();
              endpoint.Registered = true;
              endpoint.RegistrarPool = result.Properties["RegistrarPool"].Value.ToString();
              // Exact, case-sensitive string match. If getLyncPoolFqdn found no registered pool,
              // LyncPoolFqdn keeps its previous value, which is empty on a new instance.
              if (endpoint.RegistrarPool == this.LyncPoolFqdn)
              {
                this.trustedApplicationEndpoints.Add(endpoint);
              }
            }
          }
        }
        catch (CmdletInvocationException cie)
        {
          Logger.Log(Level.Critical, this.logHeader, string.Format("ComdletInvocationException: Failed to retrieve trusted application endpoint from Lync Server configuration. Error: [{0}].", cie.ToString()));
        }
        catch (Exception ex)
        {
          Logger.Log(Level.Critical, this.logHeader, string.Format("Error loading trusted application endpoints associated with {0} from Lync Server configuration. Error: [{1}].", this.applicationId, ex.ToString()));
          throw ex;
        }
        finally
        {
          // Ends the session only when it was created here, judged by comparing instance ids with
          // the shared session.
          if (null != ps && (null == PowerShellBase.powerShell || !ps.InstanceId.Equals(PowerShellBase.powerShell.InstanceId))) { PowerShellBase.EndTransaction(ps); }
        }
      }
    }
    /// <summary>
    /// Loads the pool record using the shared static session; the field is left unchanged when the
    /// pool is not registered.
    /// </summary>
    private void getLyncPoolFqdn()
    {
      TrustedApplicationPool tap = new TrustedApplicationPool(this.trustedApplicationPoolFqdn, true, PowerShellBase.powerShell);
      if (tap.Registered)
      {
        this.lyncPoolFqdn = tap.LyncPoolFqdn;
      }
    }
  }
}
