/*
 * Forwards actual event adherence data from the real-time monitor client to two owner-supplied
 * callbacks, one for full snapshots and one for deltas. Device keys are added and removed through
 * the adherence monitor calls. RefreshMonitor repeats the add call with false as the second
 * argument, while the add request uses the one-argument overload. ReInitializeRealTimeClientEvents
 * attaches both handlers and Dispose detaches both, leaving MonitorClient undisposed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using jaltaRen.RTClient;

namespace jaltaRen.Application.Data.RealTime.StateProviders
{
   [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
   [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "MonitorClient")]
   internal class ActualEventAdherenceProvider : StateProviderBase, IDisposable
   {
      #region Fields

      /// <summary>
      /// Receives each snapshot event's arguments unchanged.
      /// </summary>
      private readonly Action<ActualEventAdherenceSnapShotEventArgs> mSnapshotInvoker;
      /// <summary>
      /// Kept apart from the snapshot callback because the client raises snapshots and deltas on
      /// separate events.
      /// </summary>
      private readonly Action<ActualEventAdherenceDeltaEventArgs> mDeltaInvoker;

      #endregion Fields

      #region Constructors

      public ActualEventAdherenceProvider( RealTimeClientWrapper realTimeClientWrapper, Action<ActualEventAdherenceSnapShotEventArgs> snapshotInvoker, Action<ActualEventAdherenceDeltaEventArgs> deltaInvoker )
         : base( realTimeClientWrapper )
      {
         mSnapshotInvoker = snapshotInvoker;
         mDeltaInvoker = deltaInvoker;
      }

      #endregion Constructors

      #region Public Methods

      public override void RefreshMonitor( Guid devicePKey )
      {
         MonitorClient.AddActualEventAdherenceMonitor( devicePKey, false );
      }

      #endregion Public Methods

      #region IDisposable methods

      public void Dispose()
      {
         // Both handlers are detached, but no remove request is sent for monitored devices.
         MonitorClient.ActualEventAdherenceSnapShot -= ActualEventAdherenceSnapShot;
         MonitorClient.ActualEventAdherenceDelta -= ActualEventAdherenceDelta;
      }

      #endregion IDisposable methods

      #region Protected/Private Methods

      protected override void SendAddMonitorRequest( Guid devicePKey )
      {
         MonitorClient.AddActualEventAdherenceMonitor( devicePKey );
      }

      protected override void SendRemoveMonitorRequest( Guid devicePKey )
      {
         MonitorClient.RemoveActualEventAdherenceMonitor( devicePKey );
      }

      protected override void ReInitializeRealTimeClientEvents()
      {
         // Each event is removed before it is added, so repeated calls leave one subscription per
         // event rather than two.
         MonitorClient.ActualEventAdherenceSnapShot -= ActualEventAdherenceSnapShot;
         MonitorClient.ActualEventAdherenceSnapShot += ActualEventAdherenceSnapShot;
         MonitorClient.ActualEventAdherenceDelta -= ActualEventAdherenceDelta;
         MonitorClient.ActualEventAdherenceDelta += ActualEventAdherenceDelta;
      }

      private void ActualEventAdherenceSnapShot( object sender, ActualEventAdherenceSnapShotEventArgs args )
      {
         mSnapshotInvoker.Invoke( args );
      }

      private void ActualEventAdherenceDelta( object sender, ActualEventAdherenceDeltaEventArgs args )
      {
         mDeltaInvoker.Invoke( args );
      }

      #endregion Protected/Private Methods
   }
}
