/*
 * Passes agent shift events from the real-time monitor client to the callback given at
 * construction. A device key is added with the one-argument AddAgentShiftMonitor, refreshed with
 * the same call plus false, and removed with RemoveAgentShiftMonitor. The handler is attached by
 * ReInitializeRealTimeClientEvents and detached by Dispose.
 */
using jaltaRen.RTClient;
using System;
using System.Diagnostics.CodeAnalysis;

namespace jaltaRen.Application.Data.RealTime.StateProviders
{
   [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "MonitorClient")]
   internal class AgentShiftStateProvider : StateProviderBase, IDisposable
   {
      #region Fields

      /// <summary>
      /// Receives each shift event's arguments; it is called without a null check.
      /// </summary>
      private readonly Action<AgentShiftEventArgs> mAgentShiftChangedInvoker;

      #endregion Fields

      #region Constructors

      public AgentShiftStateProvider( RealTimeClientWrapper realTimeClientWrapper, Action<AgentShiftEventArgs> agentShiftChangedInvoker )
         : base( realTimeClientWrapper )
      {
         mAgentShiftChangedInvoker = agentShiftChangedInvoker;
      }

      #endregion Constructors

      #region Public Methods

      public override void RefreshMonitor( Guid devicePKey )
      {
         MonitorClient.AddAgentShiftMonitor( devicePKey, false );
      }

      #endregion Public Methods

      #region IDisposable methods

      public void Dispose()
      {
         // Detaches the handler only; monitors stay registered with the client.
         MonitorClient.AgentShift -= OnAgentShiftChanged;
      }

      #endregion IDisposable methods

      #region Protected/Private Methods

      protected override void SendAddMonitorRequest( Guid devicePKey )
      {
         MonitorClient.AddAgentShiftMonitor( devicePKey );
      }

      protected override void SendRemoveMonitorRequest( Guid devicePKey )
      {
         MonitorClient.RemoveAgentShiftMonitor( devicePKey );
      }

      protected override void ReInitializeRealTimeClientEvents()
      {
         // Unsubscribing before subscribing prevents a second handler when this runs again.
         MonitorClient.AgentShift -= OnAgentShiftChanged;
         MonitorClient.AgentShift += OnAgentShiftChanged;
      }

      private void OnAgentShiftChanged( object sender, AgentShiftEventArgs args )
      {
         mAgentShiftChangedInvoker.Invoke( args );
      }

      #endregion Protected/Private Methods
   }
}
