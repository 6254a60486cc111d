/*
 * Forwards employee shift-day changes from the real-time monitor client to an owner callback.
 * AddEmployeeShiftdayMonitor is called with true to add a device key and with false to refresh it.
 * Removal calls RemoveEmployeeShiftDayMonitor only when MonitorClient is present. The handler is
 * attached by ReInitializeRealTimeClientEvents and detached by Dispose.
 */
using jaltaRen.RTClient;
using System;
using System.Diagnostics.CodeAnalysis;

namespace jaltaRen.Application.Data.RealTime.StateProviders
{
   [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "MonitorClient")]
   internal class EmployeeShiftProvider : StateProviderBase, IDisposable
   {
      #region Fields

      /// <summary>
      /// Receives each shift-day change's arguments unchanged.
      /// </summary>
      private readonly Action<EmployeeShiftDayChangedEventArgs> mEventInvoker;

      #endregion Fields

      #region Constructors

      public EmployeeShiftProvider( RealTimeClientWrapper realTimeClientWrapper, Action<EmployeeShiftDayChangedEventArgs> eventInvoker )
         : base( realTimeClientWrapper )
      {
         mEventInvoker = eventInvoker;
      }

      #endregion Constructors

      #region Public Methods

      public override void RefreshMonitor( Guid devicePKey )
      {
         MonitorClient.AddEmployeeShiftdayMonitor( devicePKey, false );
      }

      #endregion Public Methods

      #region IDisposable methods

      public void Dispose()
      {
         // Detaches the handler only; MonitorClient is not disposed here.
         MonitorClient.EmployeeShiftDayChanged -= OnEmployeeShiftDayChanged;
      }

      #endregion IDisposable methods

      #region Protected/Private Methods

      protected override void SendAddMonitorRequest( Guid devicePKey )
      {
         MonitorClient.AddEmployeeShiftdayMonitor( devicePKey, true );
      }

      protected override void SendRemoveMonitorRequest( Guid devicePKey )
      {
         // When MonitorClient is null the removal is skipped silently rather than sent.
         if ( MonitorClient != null ) MonitorClient.RemoveEmployeeShiftDayMonitor( devicePKey );
      }

      protected override void ReInitializeRealTimeClientEvents()
      {
         // Removal before addition keeps a single subscription across repeated calls.
         MonitorClient.EmployeeShiftDayChanged -= OnEmployeeShiftDayChanged;
         MonitorClient.EmployeeShiftDayChanged += OnEmployeeShiftDayChanged;
      }

      private void OnEmployeeShiftDayChanged( object sender, EmployeeShiftDayChangedEventArgs args )
      {
         mEventInvoker.Invoke( args );
      }

      #endregion Protected/Private Methods
   }
}
