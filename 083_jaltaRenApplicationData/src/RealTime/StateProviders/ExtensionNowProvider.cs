/*
 * Passes extension "now" events from the real-time monitor client to the owner's callback. A
 * device key is added with the one-argument AddExtensionNowMonitor, refreshed with the same call
 * plus false, and removed with RemoveExtensionNowMonitor. The handler is attached by
 * ReInitializeRealTimeClientEvents and detached by Dispose.
 */
using jaltaRen.RTClient;
using System;
using System.Diagnostics.CodeAnalysis;

namespace jaltaRen.Application.Data.RealTime.StateProviders
{
   [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "MonitorClient")]
   internal class ExtensionNowProvider : StateProviderBase, IDisposable
   {
      #region Fields

      /// <summary>
      /// Receives each ExtensionNowChanged argument; it is invoked without a null check.
      /// </summary>
      private readonly Action<ExtensionNowEventArgs> mExtensionNowInvoker;

      #endregion Fields

      #region Constructors

      public ExtensionNowProvider( RealTimeClientWrapper realTimeClientWrapper, Action<ExtensionNowEventArgs> extensionNowInvoker )
         : base( realTimeClientWrapper )
      {
         mExtensionNowInvoker = extensionNowInvoker;
      }

      #endregion Constructors

      #region Public Methods

      public override void RefreshMonitor( Guid devicePKey )
      {
         MonitorClient.AddExtensionNowMonitor( devicePKey, false );
      }

      #endregion Public Methods

      #region IDisposable methods

      public void Dispose()
      {
         // Detaches the handler only; MonitorClient and its monitors are left in place.
         MonitorClient.ExtensionNowChanged -= OnExtensionNowChanged;
      }

      #endregion IDisposable methods

      #region Protected/Private Methods

      protected override void SendAddMonitorRequest( Guid devicePKey )
      {
         MonitorClient.AddExtensionNowMonitor( devicePKey );
      }

      protected override void SendRemoveMonitorRequest( Guid devicePKey )
      {
         MonitorClient.RemoveExtensionNowMonitor( devicePKey );
      }

      protected override void ReInitializeRealTimeClientEvents()
      {
         // Removing before adding keeps exactly one subscription if this runs more than once.
         MonitorClient.ExtensionNowChanged -= OnExtensionNowChanged;
         MonitorClient.ExtensionNowChanged += OnExtensionNowChanged;
      }

      private void OnExtensionNowChanged( object sender, ExtensionNowEventArgs args )
      {
         mExtensionNowInvoker.Invoke( args );
      }

      #endregion Protected/Private Methods
   }
}
