/*
 * Forwards extension state changes and presence changes from the real-time monitor client to two
 * owner callbacks. Device keys use the extension state monitor calls: one argument to add, false
 * as a second argument to refresh. Presence arrives through the same AgentPresence event that
 * AgentStateProvider uses. Both handlers are attached together in ReInitializeRealTimeClientEvents
 * and detached together in Dispose.
 */
using jaltaRen.RTClient;
using System;
using System.Diagnostics.CodeAnalysis;

namespace jaltaRen.Application.Data.RealTime.StateProviders
{
   [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "MonitorClient")]
   internal class ExtensionStateProvider : StateProviderBase, IDisposable
   {
      #region Fields

      /// <summary>
      /// Receives ExtensionStateChanged arguments unchanged.
      /// </summary>
      private readonly Action<ExtensionStateChangedEventArgs> mEventInvoker;
      /// <summary>
      /// Receives arguments from the AgentPresence event, which has no extension-specific
      /// counterpart here.
      /// </summary>
      private readonly Action<PresenceEventArgs> mPresenceChangeInvoker;

      #endregion Fields

      #region Constructors

      public ExtensionStateProvider( RealTimeClientWrapper realTimeClientWrapper, Action<ExtensionStateChangedEventArgs> eventInvoker, Action<PresenceEventArgs> presenceChangeInvoker )
         : base( realTimeClientWrapper )
      {
         mEventInvoker = eventInvoker;
         mPresenceChangeInvoker = presenceChangeInvoker;
      }

      #endregion Constructors

      #region Public Methods

      public override void RefreshMonitor( Guid devicePKey )
      {
         MonitorClient.AddExtensionStateMonitor( devicePKey, false );
      }

      #endregion Public Methods

      #region IDisposable methods

      public void Dispose()
      {
         // Both handlers are detached; no remove request is sent and MonitorClient is not
         // disposed.
         MonitorClient.ExtensionStateChanged -= OnExtensionStateChanged;
         MonitorClient.AgentPresence -= OnExtensionPresenceChanged;
      }

      #endregion IDisposable methods

      #region Protected/Private Methods

      protected override void SendAddMonitorRequest( Guid devicePKey )
      {
         MonitorClient.AddExtensionStateMonitor( devicePKey );
      }

      protected override void SendRemoveMonitorRequest( Guid devicePKey )
      {
         MonitorClient.RemoveExtensionStateMonitor( devicePKey );
      }

      protected override void ReInitializeRealTimeClientEvents()
      {
         // Each event is removed before it is added, so repeated calls keep one handler per event.
         MonitorClient.ExtensionStateChanged -= OnExtensionStateChanged;
         MonitorClient.ExtensionStateChanged += OnExtensionStateChanged;
         MonitorClient.AgentPresence -= OnExtensionPresenceChanged;
         MonitorClient.AgentPresence += OnExtensionPresenceChanged;
      }

      private void OnExtensionStateChanged( object sender, ExtensionStateChangedEventArgs args )
      {
         mEventInvoker.Invoke( args );
      }

      private void OnExtensionPresenceChanged( object sender, PresenceEventArgs args )
      {
         // Presence arguments pass through unchanged; the sender is dropped.
         mPresenceChangeInvoker.Invoke( args );
      }

      #endregion Protected/Private Methods
   }
}
