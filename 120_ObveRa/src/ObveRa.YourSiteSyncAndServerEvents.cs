/*
 * Keeps the adapter's copy of YourSite configuration and its Enterprise Server session in step
 * with the servers. When YourSite data changes, the sync handler reloads DSYourSite, rereads the
 * device node's dialing options into the YSE fields and the UI, and refreshes the code lists
 * matching each changed entity type. CleanStaleCodes drops kept make busy, account and wrap-up
 * codes that no longer have rows in DSYourSite and reports each one to m_EventSink. On the server
 * side, a connection ack starts the login and the login reply releases m_LoginSignal, then adds
 * agent state monitors. Disconnect and recovery events toggle a reconnecting flag, and agent state
 * events for the logged-in agent are forwarded with a reason code taken from the make busy or DND
 * table.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Configuration;

using CTIAdapterSharpLib;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Realtime;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;

namespace ObveRa
{
  public partial class ObveRa : IObveRa
  {
    #region YourSite
    // Reads the dialing options of the agent's device node from YourSite Explorer
    private void ReadDialingOptionsFromYSE()
    {
      // Start with assuming default values; YSE config may overwrite these
      int minLengthLocalUSFormat = 10;
      // Both limits start at 10, so with no app.config keys and no usable node values the UI
      // receives 10 and 10.
      int maxLengthLocalUSFormat = 10;
      // Check for defaults in app.config
      string appConfigValue = ConfigurationManager.AppSettings["DefaultMinLengthLocalPhone"];
      // Only a non-empty setting overrides the default; a missing or empty key keeps the value set
      // above.
      if (string.IsNullOrEmpty(appConfigValue) == false)
      {
        minLengthLocalUSFormat = appConfigValue.ToInt32();
        LogLocal(string.Format("[{0}] Read app.config '{1}' = '{2}'", MethodBase.GetCurrentMethod().Name,
                                                                      "DefaultMinLengthLocalPhone",
                                                                      minLengthLocalUSFormat));
      }
      appConfigValue = ConfigurationManager.AppSettings["DefaultMaxLengthLocalPhone"];
      if (string.IsNullOrEmpty(appConfigValue) == false)
      {
        maxLengthLocalUSFormat = appConfigValue.ToInt32();
        LogLocal(string.Format("[{0}] Read app.config '{1}' = '{2}'", MethodBase.GetCurrentMethod().Name,
                                                                      "DefaultMaxLengthLocalPhone",
                                                                      maxLengthLocalUSFormat));
      }
      // Start and End are read back from the range rather than from the raw ints, and they become
      // the fallbacks for zero columns in the node query below.
      IRange<int> digitsRange = new Range<int>(minLengthLocalUSFormat, maxLengthLocalUSFormat);

      YSEMinimumDigits = digitsRange.Start;
      YSEMaximumDigits = digitsRange.End;
      // The prefix is cleared on every call because this method runs again after each YourSite
      // data change, so a node row that has gone away leaves an empty prefix rather than the
      // previous value.
      YSEOutboundDialingPrefix = string.Empty;

      // Matches the row for DeviceNodeID whose FKNodeType is 16; a zero digit column means use the
      // fallback and a null prefix becomes empty. For example, with defaults 10 and 10 and a row
      // holding MinimumDigits 0 and MaximumDigits 11, the result is 10 and 11.
      var deviceDialOptions = from r in DSYourSite.tblEnterpriseConfig_Node.AsEnumerable()
                                where r.Field<int>("NodeID") == DeviceNodeID &&
                                      r.Field<int?>("FKNodeType") == 16

                                select new
                                {
                                  MinimumDigits = r.Field<int>("MinimumDigits") == 0 ? digitsRange.Start : r.Field<int>("MinimumDigits"),
                                  MaximumDigits = r.Field<int>("MaximumDigits") == 0 ? digitsRange.End : r.Field<int>("MaximumDigits"),
                                  OutboundDialingPrefix = r.Field<string>("OutboundDialingPrefix") == null ? string.Empty : r.Field<string>("OutboundDialingPrefix")
                                };
      // The query is deferred, so Count() and each First() enumerate the node table again; when
      // several rows match, only the first is used, and the Count() check keeps First() from
      // throwing when none match.
      if (deviceDialOptions != null && deviceDialOptions.Count() > 0)
      {
        YSEMaximumDigits = deviceDialOptions.First().MaximumDigits;
        YSEMinimumDigits = deviceDialOptions.First().MinimumDigits;
        YSEOutboundDialingPrefix = deviceDialOptions.First().OutboundDialingPrefix;
      }
      // Do some anti-corruption checking to correct YSEMinimumDigits and YSEMaximumDigits as needed
      digitsRange = new Range<int>(YSEMinimumDigits, YSEMaximumDigits);
      YSEMinimumDigits = digitsRange.Start;
      YSEMaximumDigits = digitsRange.End;
      // The UI gets the same limits as the YSE fields, so both apply one set of values.
      m_UI.MinimumLengthLocalPhoneDigits = YSEMinimumDigits;
      m_UI.MaximumLengthLocalPhoneDigits = YSEMaximumDigits;
      LogLocal(string.Format("[{0}] For DeviceNodeID: '{4}' (YSE values may have been overridden by defaults) -- YSEMinimumDigits: '{1}'  YSEMaximumDigits: '{2}'  YSEOutboundDialingPrefix: '{3}'",
                                    MethodBase.GetCurrentMethod().Name,
                                    YSEMinimumDigits,
                                    YSEMaximumDigits,
                                    YSEOutboundDialingPrefix,
                                    DeviceNodeID));
    }

    # endregion

    #region YSE Synchronization methods & event handlers
    /// <summary>
    /// This method is called when Enterprise raises a EntityDataChanged event
    /// </summary>
    private void Enterprise_EntityDataChanged(object sender, EntityDataChangedEventArgs e)
    {
      // GetDSYourSite must run before ReadDialingOptionsFromYSE, because the latter reads the
      // reloaded DSYourSite; if either step fails, the handler returns before the code lists are
      // refreshed.
      try
      {
        m_EventSink.LogAdded(false, string.Format("[{0}] YourSite Data Changed", MethodBase.GetCurrentMethod().Name));
        GetDSYourSite();
        ReadDialingOptionsFromYSE();
      }
      catch (Exception ex)
      {
        LogLocal(string.Format("ObveRa::Enterprise_EntityDataChanged(..) exception {0}", ex.ToString()));
        m_EventSink.LogAdded(false, string.Format("[{0}] Failed to get updates using the synchronization routine: [{1}]", MethodBase.GetCurrentMethod().Name, ex.Message));
        return;
      }

      try
      {
        // An exception while handling one change stops the rest of the list, and that error is
        // logged separately from a reload failure.
        foreach (EntityDataChange change in e.ChangeList)
        {
          m_EventSink.LogAdded(false, string.Format("[{0}] {1}(s) changed [{2}]", MethodBase.GetCurrentMethod().Name, change.DeviceType, DateTime.Now.TimeOfDay.ToString()));

          // Employee and AccountCode changes both refresh the ACCOUNT codes and MakeBusyReason
          // refreshes MKB; any other device type is only logged.
          if (change.DeviceType == typeof(Employee).Name)
            GetCodes(CodeType.ACCOUNT);
          else if (change.DeviceType == typeof(AccountCode).Name)
            GetCodes(CodeType.ACCOUNT);
          else if (change.DeviceType == typeof(MakeBusyReason).Name)
            GetCodes(CodeType.MKB);
        }
      }
      catch (Exception ex)
      {
        LogLocal(string.Format("ObveRa::Enterprise_EntityDataChanged(..) exception {0}", ex.ToString()));
        m_EventSink.LogAdded(false, string.Format("[{0}] Error processing synchronized data: [{1}]", MethodBase.GetCurrentMethod().Name, ex.Message));
      }
    }

    /// <summary>
    /// This method removes stale entries from the account codes, wrap-up codes and/or make busy codes kept by the CTI Adapter
    /// For example, somebody deletes an account code from YSE thick client, when it's removed from all agents' account codes this method will
    /// ensure that it's removed from the CTI Adapter's AccountCodes too
    /// </summary>
    private void CleanStaleCodes(CodeType codeType)
    {
      try
      {
        // A code type other than MKB or ACCOUNT passes through without changing anything.
        switch (codeType)
        {
          case CodeType.MKB:
            {
              // Make busy codes are checked only when AgentPKey is set.
              if (AgentPKey != Guid.Empty) // Are we logged in & previously got codes?
              {
                List<string> stale = new List<string>(); // collection for the stale mkb codes to be deleted

                foreach (var MKBCode in MKBCodes) // for each code we've kept
                {
                  // Make busy codes are matched on Reporting alone across the whole table, with no
                  // employee filter, unlike the account code checks below.
                  int count = (from r in DSYourSite.tblConfig_MakeBusyReasonCode.AsEnumerable()
                              where r.Field<string>("Reporting").StringIsEqual(MKBCode.Key)
                              select true).ToList().Count;

                  if (count == 0) // it's been deleted (from YSE)
                  {
                    // Stale keys are gathered first and removed after the loop, so MKBCodes is not
                    // changed while it is being enumerated.
                    stale.Add(MKBCode.Key);
                    m_EventSink.StaleMKBCodeFound(MKBCode.Key);
                    m_EventSink.LogAdded(false, string.Format("[{0}] Existing make busy code removed: reporting={1}, label={2}",
                                    MethodBase.GetCurrentMethod().Name, MKBCode.Key, MKBCode.Value));
                  }
                }

                foreach (string cr in stale) // For each stale code we previously discovered
                  MKBCodes.Remove(cr); // Remove it from our list
              }
            }
            break;

          // Account codes are checked whether or not AgentPKey is set, and they match only rows
          // whose FKEmployee equals EmployeePKey; a row with a null FKEmployee never matches.
          case CodeType.ACCOUNT:
            {
              List<string> stale = new List<string>(); // Collection of the stale account codes to be deleted

              foreach (var accountCode in AccountCodes) // For each code we've kept
              {
                // A kept code counts as present if at least one row for this employee has the same
                // Reporting value; when no row matches, the code is stale.
                int count = (from r in DSYourSite.tblConfig_AccountCode.AsEnumerable()
                            where r.Field<Guid?>("FKEmployee") == EmployeePKey
                                 && r.Field<string>("Reporting").StringIsEqual(accountCode.Key)
                            select true).ToList().Count;

                if (count == 0) // it's been deleted (from YSE)
                {
                  stale.Add(accountCode.Key);
                  m_EventSink.StaleAccountCodeFound(accountCode.Key);
                  m_EventSink.LogAdded(false, string.Format("[{0}] Existing account code removed: reporting={1}, label={2}",
                                  MethodBase.GetCurrentMethod().Name, accountCode.Key, accountCode.Value));
                }
              }

              foreach (string cr in stale) // for each stale code we previously discovered
                AccountCodes.Remove(cr); // Remove it from our list

              // Wrap-up codes come from the same account code table but also require
              // IsClassificationCodeEnabled. A code whose flag was switched off is therefore
              // removed as a wrap-up code while it stays in AccountCodes.
              if (AgentPKey != Guid.Empty) // Are we logged in & previously got codes?
              {
                List<string> staleWrapDalsalor = new List<string>(); // collection the the stale wrap up codes to be deleted

                foreach (var wrapUpCode in WrapUpCodes) // For each code we've kept
                {
                  int count = (from r in DSYourSite.tblConfig_AccountCode.AsEnumerable()
                              where r.Field<Guid?>("FKEmployee") == EmployeePKey
                                   && r.Field<bool>("IsClassificationCodeEnabled")
                                   && r.Field<string>("Reporting").StringIsEqual(wrapUpCode.Key)
                              select true).ToList().Count;

                  if (count == 0) // it's been deleted (from YSE)
                  {
                    staleWrapDalsalor.Add(wrapUpCode.Key);
                    m_EventSink.StaleWrapUpCodeFound(wrapUpCode.Key);
                    m_EventSink.LogAdded(false, string.Format("[{0}] Existing wrap up code removed: reporting={1}, label={2}",
                                    MethodBase.GetCurrentMethod().Name, wrapUpCode.Key, wrapUpCode.Value));
                  }
                }

                foreach (string cr in staleWrapDalsalor) // For each stale code we previously discovered
                  WrapUpCodes.Remove(cr); // Remove it from our list
              }
            }
            break;
        }
      }
      catch (Exception ex)
      {
        // Failures here are reported to the sink with the error flag set to true, unlike the sync
        // handler's reports.
        LogLocal(string.Format("ObveRa::CleanStaleCodes(codeType:'{0}') exception {1}", codeType, ex.ToString()));
        m_EventSink.LogAdded(true, string.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
      }
    }
    #endregion //YourSite

    #region Enterprise Server event handlers
    /// <summary>
    /// The login is sent whatever args.Accepted holds; Accepted is only written to the log.
    /// </summary>
    private void RTClient_ConnectionAck(object sender, SrvrConnectionAckEventArgs args)
    {
      try
      {
        LogLocal(string.Format("[{0}] EnterpriseServerClient ConnectionAck event handler (sender, SrvrLoginAckEventArgs) called:  e.Accepted:'{1}'", MethodBase.GetCurrentMethod().Name, args.Accepted));

        // The password is masked in the log line, while the real Password is passed to Login.
        LogLocal(string.Format("[{0}] EnterpriseServerClient.Monitors.Login(Username: '{1}', Password: '{2}', ClientType.eSalesForce)", MethodBase.GetCurrentMethod().Name, Username, "********"));
        EnterpriseServerClient.Login(Username, Password, ClientType.eSalesForce);
      }
      catch (Exception ex)
      {
        LogLocal(string.Format("ObveRa::RTClient_ConnectionAck(..) exception {0}", ex.ToString()));
        m_EventSink.LogAdded(true, string.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
      }
    }

    /// <summary>
    /// Does nothing beyond logging unless the client reports it is logged in.
    /// </summary>
    private void RTClient_LoginRC(object sender, SrvrLoginAckEventArgs e)
    {
      LogLocal(string.Format("[{0}] EnterpriseServerClient LoginRC event handler (sender, SrvrLoginAckEventArgs) called: e.RC:'{1}'", MethodBase.GetCurrentMethod().Name, e.RC));

      if (EnterpriseServerClient.IsLoggedIn)
      {
        // The signal is set before the monitors are added, so the waiting login thread is released
        // even if adding a monitor later throws.
        m_LoginSignal.Set(); // Tell the login thread that the login was a success

        try
        {
          // AgentState is reset to -1 on each successful login, before any state event for the new
          // session arrives.
          AgentState = -1;

          // The logged-in agent's monitor is added first, then one for every other key in
          // m_YSAgentEmployees; skipping AgentPKey in the loop avoids a second monitor for the
          // same agent. An exception stops the remaining monitors and skips the success message.
          if (AgentPKey != Guid.Empty) // Don't try to get state for an agent without a YSE entry
          {
            LogLocal(string.Format("[{0}] EnterpriseServerClient.Monitors.AddAgentStateMonitor(AgentPKey: '{1}', true)", MethodBase.GetCurrentMethod().Name, AgentPKey));
            EnterpriseServerClient.Monitors.AddAgentStateMonitor(AgentPKey, true);

            foreach (var kvp in m_YSAgentEmployees)
            {
              if (kvp.Key != AgentPKey)
              {
                LogLocal(string.Format("[{0}] EnterpriseServerClient.Monitors.AddAgentStateMonitor(kvp.Key: '{1}', true)", MethodBase.GetCurrentMethod().Name, kvp.Key));
                EnterpriseServerClient.Monitors.AddAgentStateMonitor(kvp.Key, true);
              }
            }
            m_EventSink.LogAdded(false, "Successfully added agent state monitors");
          }
        }
        catch (Exception ex)
        {
          LogLocal(string.Format("ObveRa::RTClient_LoginRC(..) exception {0}", ex.ToString()));
          m_EventSink.LogAdded(true, string.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
        }
      }
    }

    private void RTClient_DisconnectEvent(object sender, EventArgs e)
    {
      try
      {
        LogLocal(string.Format("[{0}] EnterpriseServerClient DisconnectEvent event handler (sender, EventArgs) called", MethodBase.GetCurrentMethod().Name));

        // The reconnecting state is entered only when the client's recovery is enabled and
        // m_GeneralConnectionState is 1; otherwise the disconnect is only logged.
        if (EnterpriseServerClient.IsRecoveryEnabled && m_GeneralConnectionState == 1)
        {
          m_IsACDControlClientReconnecting = true;
          m_EventSink.ConnectionStatusChanged("ACDControlClientReconnecting", "Unknown");
        }
      }
      catch(Exception ex)
      {
        LogLocal(string.Format("ObveRa::RTClient_DisconnectEvent(..) exception {0}", ex.ToString()));
        m_EventSink.LogAdded(true, string.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
      }
    }
    /// <summary>
    /// Has no try/catch of its own, unlike the other server handlers.
    /// </summary>
    private void RTClient_RecoveryComplete(object sender, EventArgs e)
    {
      LogLocal(string.Format("[{0}] EnterpriseServerClient RecoveryComplete event handler (sender, EventArgs) called", MethodBase.GetCurrentMethod().Name));

      // Now, reset the m_IsACDControlClientReconnecting back to false and tell the UI that we successfully reconnected
      if (m_IsACDControlClientReconnecting && m_GeneralConnectionState == 1) // was the CTI Adapter reconnecting, and were we still connected?
      {
        m_IsACDControlClientReconnecting = false; // Yes, we successfully reconnected, so now pass the word to the UI
        m_EventSink.ConnectionStatusChanged("ACDControlClientReconnected", "Unknown");
      }
    }

    /// <summary>
    /// Only acks whose originating message is a Login are handled; every other ack is ignored.
    /// </summary>
    private void RTClient_Ack(object sender, SrvrAckEventArgs e)
    {
      try
      {
        if (e.Msg.OriginatingMessage != null)
        {
          switch (e.Msg.OriginatingMessage.MsgType)
          {
            case ClientMsgType.Login:
              {
                RTClient client = sender as RTClient;
                // If the sender is not an RTClient, neither IsLicensed nor the signal changes.
                if (client != null)
                {
                  // Return codes 210 and 211 mark the adapter unlicensed and still release the
                  // waiting thread, although the client is not logged in. Any other return code
                  // sets IsLicensed to true, even when the login did not succeed.
                  if (e.Msg.RC == 210 || e.Msg.RC == 211)
                  {
                    IsLicensed = false;
                    m_LoginSignal.Set();
                  }
                  else
                    IsLicensed = true;

                  // On a successful login the signal may also be set by RTClient_LoginRC, so it
                  // can be set twice for one login.
                  if (client.IsLoggedIn)
                    m_LoginSignal.Set(); // Tell the initiating thread that the login was a success
                }
                break;
              }
          }
        }
      }
      catch(Exception ex)
      {
        LogLocal(string.Format("ObveRa::RTClient_Ack(..) exception {0}", ex.ToString()));
        m_EventSink.LogAdded(true, string.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
      }
    }

    // Monitors_AgentStateChanged raised when a member of m_YSAgentEmployees has a change to state, login, or available state.
    private void Monitors_AgentStateChanged(object sender, AgentStateChangedEventArgs e)
    {
      LogLocal(string.Format("[{0}] Enterprise Server Monitors_AgentStateChanged event handler (sender, AgentStateChangedEventArgs) called: DevicePKey: '{1}', Stats.AvailableState: '{2}', Stats.EventState: '{3}', Stats.ReasonCodeIfMakeBusyOrDnd: '{4}', Stats.Extension: '{5}'", MethodBase.GetCurrentMethod().Name, e.DevicePKey, e.Stats.AvailableState, e.Stats.EventState, e.Stats.ReasonCodeIfMakeBusyOrDnd, e.Stats.Extension));
      try
      {
        // Events that arrive while there is no server client are dropped without being logged to
        // the sink.
        if (null == EnterpriseServerClient)
          return;
        Guid DevicePKey = e.DevicePKey;
        sbyte AvailableState = e.Stats.AvailableState;
        sbyte EventState = e.Stats.EventState;

        // A device key with no agent row makes the Reporting read throw; the catch below logs it,
        // and the event is neither forwarded nor logged to the sink.
        var agentDeviceInfo = DSYourSite.tblConfig_Agent.FindByPkey(DevicePKey);
        string agent = agentDeviceInfo.Reporting;

        // Only the logged-in agent's changes reach CurrentAgentStateChanged; other monitored
        // agents are only logged, with the raw sbyte values cast to the two enums.
        if (DevicePKey == AgentPKey) // is it us
        {
          CurrentAgentStateChanged(AvailableState, EventState, GetReasonCode(e.Stats));
        }
        m_EventSink.LogAdded(false, string.Format("[{0}] Agent '{1}': available state changed to '{2}', event state changed to '{3}'", MethodBase.GetCurrentMethod().Name, agent, (AgentAvailableState)AvailableState, (AgentStates)EventState));
      }
      catch (Exception ex)
      {
        LogLocal(string.Format("ObveRa::Monitors_AgentStateChanged(..) exception {0}", ex.ToString()));
        m_EventSink.LogAdded(true, string.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
      }
    }

    /// <summary>
    /// The key is looked up in the make busy table when ReasonCodeIsMkb is set and in the DND table
    /// otherwise; the row's Reporting text is then parsed by the string overload, and a missing row
    /// passes null.
    /// </summary>
    private sbyte GetReasonCode(AgentStateData stats)
    {
      if (stats.ReasonCodeIsMkb)
      {
        DSYourSite.tblConfig_MakeBusyReasonCodeRow mkbRow = DSYourSite.tblConfig_MakeBusyReasonCode.FindByPkey(stats.ReasonCodeIfMakeBusyOrDnd);
        return GetReasonCode(mkbRow == null ? null : mkbRow.Reporting);
      }
      DSYourSite.tblConfig_DNDReasonCodeRow dndRow = DSYourSite.tblConfig_DNDReasonCode.FindByPkey(stats.ReasonCodeIfMakeBusyOrDnd);
      return GetReasonCode(dndRow == null ? null : dndRow.Reporting);
    }

    /// <summary>
    /// Returns -99 for null, non-numeric or out-of-range text. For example, "42" gives 42, while
    /// "200" is outside -128 to 127 and gives -99, as a missing row does. A Reporting value of
    /// "-99" cannot be told apart from a failed parse.
    /// </summary>
    private static sbyte GetReasonCode(string reasonString)
    {
      sbyte res;
      if (false == sbyte.TryParse(reasonString, out res))
        return -99;
      return res;
    }

    #endregion Enterprise Server event handlers
  }
}
