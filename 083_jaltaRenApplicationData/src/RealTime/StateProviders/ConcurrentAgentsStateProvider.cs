/*
 * Relays concurrent agent counts from the real-time monitor client to an owner callback. The
 * monitor is not tied to a device, so every override ignores the Guid it receives. Adding calls
 * AddConcurrentAgentsMonitor(true), refreshing calls it with false, and removal calls
 * RemoveConcurrentAgentsMonitor with no key.
 */
using jaltaRen.RTClient;
using System;
using System.Diagnostics.CodeAnalysis;

namespace jaltaRen.Application.Data.RealTime.StateProviders
{
   [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "MonitorClient")]
   internal class ConcurrentAgentsStateProvider : StateProviderBase, IDisposable
   {
      #region Fields

      private readonly Action<ConcurrentAgentsEventArgs> mEventInvoker;

      #endregion Fields

      #region Constructors

      public ConcurrentAgentsStateProvider( RealTimeClientWrapper realTimeClientWrapper, Action<ConcurrentAgentsEventArgs> eventInvoker )
         : base( realTimeClientWrapper )
      {
         mEventInvoker = eventInvoker;
      }

      #endregion Constructors

      #region Public Methods

      public override void RefreshMonitor( Guid devicePKey )
      {
         // devicePKey is unused, so any value refreshes the same single monitor.
         MonitorClient.AddConcurrentAgentsMonitor( false );
      }

      #endregion Public Methods

      #region IDisposable methods

      public void Dispose()
      {
         MonitorClient.ConcurrentAgentsChanged -= OnConcurrentAgentsChanged;
      }

      #endregion IDisposable methods

      #region Protected/Private Methods

      /// <summary>
      /// Two add requests with different Guids both target the same monitor.
      /// </summary>
      protected override void SendAddMonitorRequest( Guid guid )
      {
         MonitorClient.AddConcurrentAgentsMonitor( true );
      }

      protected override void SendRemoveMonitorRequest( Guid guid )
      {
         // Removes the one concurrent agents monitor whatever key was passed.
         MonitorClient.RemoveConcurrentAgentsMonitor( );
      }

      protected override void ReInitializeRealTimeClientEvents()
      {
         // Unsubscribing first keeps a single handler when this runs again.
         MonitorClient.ConcurrentAgentsChanged -= OnConcurrentAgentsChanged;
         MonitorClient.ConcurrentAgentsChanged += OnConcurrentAgentsChanged;
      }

      private void OnConcurrentAgentsChanged( object sender, ConcurrentAgentsEventArgs args )
      {
         mEventInvoker.Invoke( args );
      }

      #endregion Protected/Private Methods
   }
}
