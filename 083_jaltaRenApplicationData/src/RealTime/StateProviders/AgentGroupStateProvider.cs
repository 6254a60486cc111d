/*
 * Bridges agent group events from the real-time monitor client to an owner-supplied callback.
 * SendAddMonitorRequest and RefreshMonitor both call AddAgentGroupMonitor for the device key and
 * differ only in the boolean: true to add, false to refresh. Removal calls
 * RemoveAgentGroupMonitor. ReInitializeRealTimeClientEvents attaches the handler and Dispose
 * detaches it.
 */
using jaltaRen.RTClient;
using System;
using System.Diagnostics.CodeAnalysis;

namespace jaltaRen.Application.Data.RealTime.StateProviders
{
   [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "MonitorClient")]
   internal class AgentGroupStateProvider : StateProviderBase, IDisposable
   {
      #region Fields

      private readonly Action<AgentGroupEventArgs> mEventInvoker;

      #endregion Fields

      #region Constructors

      public AgentGroupStateProvider( RealTimeClientWrapper realTimeClientWrapper, Action<AgentGroupEventArgs> eventInvoker )
         : base( realTimeClientWrapper )
      {
         mEventInvoker = eventInvoker;
      }

      #endregion Constructors

      #region Public Methods

      public override void RefreshMonitor( Guid devicePKey )
      {
         MonitorClient.AddAgentGroupMonitor( devicePKey, false );
      }

      #endregion Public Methods

      #region IDisposable methods

      public void Dispose()
      {
         // Only unsubscribes; MonitorClient is not disposed, as the suppression on the class
         // notes.
         MonitorClient.AgentGroup -= OnAgentGroupChanged;
      }

      #endregion IDisposable methods

      #region Protected/Private Methods

      protected override void SendAddMonitorRequest( Guid devicePKey )
      {
         MonitorClient.AddAgentGroupMonitor( devicePKey, true );
      }

      protected override void SendRemoveMonitorRequest( Guid devicePKey )
      {
         MonitorClient.RemoveAgentGroupMonitor( devicePKey );
      }

      protected override void ReInitializeRealTimeClientEvents()
      {
         // Removal first keeps a single subscription when this is called repeatedly.
         MonitorClient.AgentGroup -= OnAgentGroupChanged;
         MonitorClient.AgentGroup += OnAgentGroupChanged;
      }

      private void OnAgentGroupChanged( object sender, AgentGroupEventArgs args )
      {
         // Arguments go through unchanged; the sender is dropped.
         mEventInvoker.Invoke( args );
      }

      #endregion Protected/Private Methods
   }
}
