/*
 * Passes employee adherence changes from the real-time monitor client to an owner callback. A
 * device key is added with the one-argument AddEmployeeAdherenceMonitor, refreshed with the same
 * call plus false, and removed with RemoveEmployeeAdherenceMonitor.
 * ReInitializeRealTimeClientEvents attaches the handler and Dispose detaches it.
 */
#region Using

using System;
using jaltaRen.RTClient;
using System.Diagnostics.CodeAnalysis;

#endregion Using

namespace jaltaRen.Application.Data.RealTime.StateProviders
{
   [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "MonitorClient")]
   internal class EmployeeAdherenceProvider : StateProviderBase, IDisposable
   {
      #region Fields

      /// <summary>
      /// Receives each EmployeeAdherenceChanged argument unchanged; it is invoked without a null
      /// check.
      /// </summary>
      private readonly Action<EmployeeAdherenceChangedEventArgs> mEventInvoker;

      #endregion Fields

      #region Constructors

      public EmployeeAdherenceProvider( RealTimeClientWrapper realTimeClientWrapper, Action<EmployeeAdherenceChangedEventArgs> eventInvoker ) : base( realTimeClientWrapper )
      {
         mEventInvoker = eventInvoker;
      }

      #endregion Constructors

      #region Public Methods

      public override void RefreshMonitor( Guid devicePKey )
      {
         MonitorClient.AddEmployeeAdherenceMonitor( devicePKey, false );
      }

      #endregion Public Methods

      #region IDisposable methods

      public void Dispose()
      {
         // Only unsubscribes; monitors and MonitorClient are untouched.
         MonitorClient.EmployeeAdherenceChanged -= EmployeeAdherenceChanged;
      }

      #endregion IDisposable methods

      #region Private Methods

      protected override void SendAddMonitorRequest( Guid devicePKey )
      {
         MonitorClient.AddEmployeeAdherenceMonitor( devicePKey );
      }
      
      protected override void SendRemoveMonitorRequest(Guid devicePKey)
      {
         MonitorClient.RemoveEmployeeAdherenceMonitor( devicePKey );
      }

      protected override void ReInitializeRealTimeClientEvents()
      {
         // Removing first means a repeated call leaves one handler, so the callback is not invoked
         // twice per event.
         MonitorClient.EmployeeAdherenceChanged -= EmployeeAdherenceChanged;
         MonitorClient.EmployeeAdherenceChanged += EmployeeAdherenceChanged;
      }
      
      private void EmployeeAdherenceChanged( object sender, EmployeeAdherenceChangedEventArgs args )
      {
         mEventInvoker.Invoke( args );
      }

      #endregion Private Methods
   }
}
