/*
 * Forwards stream statistics changes from the network client, not the monitor client, to an owner
 * callback. It keeps its own list of monitored device keys, so each key is added or removed at
 * most once. Every newly added key also re-attaches the event handler. Dispose detaches the
 * handler but leaves the list and the network monitors in place.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using jaltaRen.RTClient;

namespace jaltaRen.Application.Data.RealTime.StateProviders
{
   [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "NetworkClient")]
   internal class DataStreamProvider : StateProviderBase, IDisposable
   {
      #region Fields

      private readonly Action<StreamStatsChangedEventArgs> mEventInvoker;
      /// <summary>
      /// Device keys with an active stream monitor request; it guards add and remove against
      /// duplicates.
      /// </summary>
      private readonly List<Guid> mMonitoredList = new List<Guid>();

      #endregion Fields

      #region Constructors

      public DataStreamProvider( RealTimeClientWrapper realTimeClientWrapper, Action<StreamStatsChangedEventArgs> eventInvoker ) 
         : base( realTimeClientWrapper )
      {
         mEventInvoker = eventInvoker;
      }

      #endregion Constructors

      #region Public Methods

      public override void RefreshMonitor( Guid devicePKey )
      {
         // Bypasses mMonitoredList, so a refresh is sent even for keys never added.
         NetworkClient.AddStreamStatusMonitor( devicePKey, false );
      }

      #endregion Public Methods

      #region IDisposable methods

      public void Dispose()
      {
         NetworkClient.StreamStatsChanged -= OnStreamStatsChanged;
      }

      #endregion IDisposable methods

      #region Private Methods

      protected override void SendAddMonitorRequest( Guid devicePKey )
      {
         // Example: adding key A twice sends one AddStreamStatusMonitor request; the second call
         // finds A in the list and does nothing.
         if ( !mMonitoredList.Contains( devicePKey ) )
         {
            mMonitoredList.Add( devicePKey );
            NetworkClient.AddStreamStatusMonitor( devicePKey );
            // Runs after every new key, relying on the remove-then-add pattern so the handler
            // stays attached exactly once.
            ReInitializeRealTimeClientEvents();
         }
      }

      protected override void SendRemoveMonitorRequest( Guid devicePKey )
      {
         // A key that was never added, or was already removed, sends no remove request.
         if ( mMonitoredList.Contains( devicePKey ) )
         {
            mMonitoredList.Remove( devicePKey );
            NetworkClient.RemoveStreamStatusMonitor( devicePKey );
         }
      }

      protected override void ReInitializeRealTimeClientEvents()
      {
         //Prevent 2 callback, unsubscribe event before subscribing it again
         NetworkClient.StreamStatsChanged -= OnStreamStatsChanged;
         NetworkClient.StreamStatsChanged += OnStreamStatsChanged;
      }

      private void OnStreamStatsChanged( object sender, StreamStatsChangedEventArgs args )
      {
         mEventInvoker.Invoke( args );
      }

      #endregion Private Methods
   }
}
