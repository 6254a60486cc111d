/*
 * Forwards extension state change events to an owner callback while managing callback global
 * monitors on the real-time monitor client. Adding uses the one-argument AddCallbackGlobalMonitor,
 * refreshing passes false as well, and removal calls RemoveCallbackGlobalMonitor. The handler
 * listens to ExtensionStateChanged rather than a callback-specific event.
 */
using jaltaRen.RTClient;
using System;
using System.Diagnostics.CodeAnalysis;

namespace jaltaRen.Application.Data.RealTime.StateProviders
{
   [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "MonitorClient")]
   internal class CallbackStateProvider : StateProviderBase, IDisposable
   {
      #region Fields

      /// <summary>
      /// Receives ExtensionStateChanged arguments unchanged.
      /// </summary>
      private readonly Action<ExtensionStateChangedEventArgs> mEventInvoker;

      #endregion Fields

      #region Constructors

      public CallbackStateProvider( RealTimeClientWrapper realTimeClientWrapper, Action<ExtensionStateChangedEventArgs> eventInvoker )
         : base( realTimeClientWrapper )
      {
         mEventInvoker = eventInvoker;
      }

      #endregion Constructors

      #region Public Methods

      public override void RefreshMonitor( Guid devicePKey )
      {
         MonitorClient.AddCallbackGlobalMonitor( devicePKey, false );
      }

      #endregion Public Methods

      #region IDisposable methods

      public void Dispose()
      {
         // Only the handler is detached; registered monitors and MonitorClient are left as they
         // are.
         MonitorClient.ExtensionStateChanged -= OnExtensionStateChanged;
      }

      #endregion IDisposable methods

      #region Protected/Private Methods

      protected override void SendAddMonitorRequest( Guid devicePKey )
      {
         MonitorClient.AddCallbackGlobalMonitor( devicePKey );
      }

      protected override void SendRemoveMonitorRequest( Guid devicePKey )
      {
         MonitorClient.RemoveCallbackGlobalMonitor( devicePKey );
      }

      protected override void ReInitializeRealTimeClientEvents()
      {
         // Removal before addition keeps one subscription across repeated calls.
         MonitorClient.ExtensionStateChanged -= OnExtensionStateChanged;
         MonitorClient.ExtensionStateChanged += OnExtensionStateChanged;
      }

      private void OnExtensionStateChanged( object sender, ExtensionStateChangedEventArgs args )
      {
         mEventInvoker.Invoke( args );
      }

      #endregion Protected/Private Methods
   }
}
