/*
 * Relays employee state changes from the real-time monitor client to an owner callback. A device
 * key is added with the one-argument AddEmployeeStateMonitor and refreshed with false as a second
 * argument. Removal is sent only when MonitorClient is not null. ReInitializeRealTimeClientEvents
 * attaches the handler and Dispose detaches it.
 */
#region Using

using System;
using jaltaRen.RTClient;
using System.Diagnostics.CodeAnalysis;

#endregion Using

namespace jaltaRen.Application.Data.RealTime.StateProviders
{
   [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "MonitorClient")]
   internal class EmployeeStateProvider : StateProviderBase, IDisposable
   {
      #region Fields

      /// <summary>
      /// Receives EmployeeStateChanged arguments unchanged.
      /// </summary>
      private readonly Action<EmployeeStateChangedEventArgs> mEventInvoker;

      #endregion Fields

      #region Constructors

      public EmployeeStateProvider( RealTimeClientWrapper realTimeClientWrapper, Action<EmployeeStateChangedEventArgs> eventInvoker ) : base( realTimeClientWrapper )
      {
         mEventInvoker = eventInvoker;
      }

      #endregion Constructors

      #region Public Methods

      public override void RefreshMonitor( Guid devicePKey )
      {
         MonitorClient.AddEmployeeStateMonitor( devicePKey, false );
      }

      #endregion Public Methods

      #region IDisposable methods

      public void Dispose()
      {
         // Only unsubscribes; registered monitors remain with the client.
         MonitorClient.EmployeeStateChanged -= OnEmployeeStateChanged;
      }

      #endregion IDisposable methods

      #region Private Methods

      protected override void SendAddMonitorRequest( Guid devicePKey )
      {
         MonitorClient.AddEmployeeStateMonitor( devicePKey );
      }

      protected override void SendRemoveMonitorRequest( Guid devicePKey )
      {
         // A null MonitorClient makes this a no-op instead of sending the remove request.
         if ( MonitorClient != null )
         {
            MonitorClient.RemoveEmployeeStateMonitor( devicePKey );
         }
      }

      protected override void ReInitializeRealTimeClientEvents()
      {
         // Unsubscribing first prevents a duplicate handler when this is called again.
         MonitorClient.EmployeeStateChanged -= OnEmployeeStateChanged;
         MonitorClient.EmployeeStateChanged += OnEmployeeStateChanged;
      }

      private void OnEmployeeStateChanged( object sender, EmployeeStateChangedEventArgs args )
      {
         mEventInvoker.Invoke( args );
      }

      #endregion Private Methods
   }
}
