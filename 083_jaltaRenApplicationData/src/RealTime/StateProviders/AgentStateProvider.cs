/*
 * Carries agent state changes and agent presence changes from the real-time monitor client to two
 * separate owner callbacks. A device key is monitored with AddAgentStateMonitor: true when added,
 * false when refreshed. It is dropped with RemoveAgentStateMonitor. Both handlers are attached
 * together in ReInitializeRealTimeClientEvents and detached together in Dispose, so the two
 * callbacks share one subscription lifetime.
 */
#region Using

using System;
using jaltaRen.RTClient;
using System.Diagnostics.CodeAnalysis;

#endregion Using

namespace jaltaRen.Application.Data.RealTime.StateProviders
{
   [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "MonitorClient")]
   internal class AgentStateProvider : StateProviderBase, IDisposable
   {
      #region Fields

      /// <summary>
      /// Receives AgentStateChanged arguments.
      /// </summary>
      private readonly Action<AgentStateChangedEventArgs> mAgentStateChangeInvoker;
      /// <summary>
      /// Receives AgentPresence arguments, a separate event from state changes.
      /// </summary>
      private readonly Action<PresenceEventArgs> mAgentPresenceChangeInvoker;

      #endregion Fields

      #region Constructors

      public AgentStateProvider( RealTimeClientWrapper realTimeClientWrapper, Action<AgentStateChangedEventArgs> agentStateChangeInvoker, Action<PresenceEventArgs> agentPresenceChangeInvoker )
       : base( realTimeClientWrapper )
      {
         mAgentStateChangeInvoker = agentStateChangeInvoker;
         mAgentPresenceChangeInvoker = agentPresenceChangeInvoker;
      }

      #endregion Constructors

      #region Public Methods

      public override void RefreshMonitor( Guid devicePKey )
      {
         MonitorClient.AddAgentStateMonitor( devicePKey, false );
      }

      #endregion Public Methods

      #region IDisposable methods

      public void Dispose()
      {
         // Detaches both handlers; no monitors are removed and MonitorClient is not disposed.
         MonitorClient.AgentStateChanged -= OnAgentStateChanged;
         MonitorClient.AgentPresence -= OnAgentPresenceChanged;
      }

      #endregion IDisposable methods

      #region Private Methods

      protected override void SendAddMonitorRequest( Guid devicePKey )
      {
         MonitorClient.AddAgentStateMonitor( devicePKey, true );
      }
      
      protected override void SendRemoveMonitorRequest( Guid devicePKey )
      {
         MonitorClient.RemoveAgentStateMonitor( devicePKey );
      }

      protected override void ReInitializeRealTimeClientEvents()
      {
         // Each event is removed before it is added, so a repeated call still leaves one handler
         // per event.
         MonitorClient.AgentStateChanged -= OnAgentStateChanged;
         MonitorClient.AgentStateChanged += OnAgentStateChanged;
         MonitorClient.AgentPresence -= OnAgentPresenceChanged;
         MonitorClient.AgentPresence += OnAgentPresenceChanged;
      }

      private void OnAgentStateChanged( object sender, AgentStateChangedEventArgs args )
      {
         mAgentStateChangeInvoker.Invoke( args );
      }

      private void OnAgentPresenceChanged( object sender, PresenceEventArgs args )
      {
         mAgentPresenceChangeInvoker.Invoke( args );
      }

      #endregion Private Methods
   }
}
