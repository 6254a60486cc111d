/*
 * Lazily builds one shared DataSetSyncController under a lock. It creates a config service on the
 * current transport, registers the DSYourSite data set with the server's sync stamp, and runs a
 * first sync before publishing the controller. When the process is registered for remote messages
 * and is not in client proxy mode, it subscribes to restore-start and restore-complete events that
 * suspend and resume syncing. Refetching sends an empty request through the config service and
 * turns the response into ForceUpdateData.
 */
using System;
using System.Data;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.SyncServices
{
    public static class DataSetSyncFactory
    {
        /// <summary>
        /// Set in GetInstance before registration; RefetchYourSite uses it, so refetches only work
        /// after GetInstance has run.
        /// </summary>
        private static EnterpriseConfigService mConfigService;
        private static DataSetSyncController mSyncController;

        public static DataSetSyncController GetInstance()
        {
            lock( mLockObject )
            {
                if( mSyncController == null )
                {
                    mConfigService = new EnterpriseConfigService( ProxyHelper.GetCurrentTransport() );
                    // Passing true in client proxy mode makes the controller skip storing
                    // compressed snapshots.
                    var localController = new DataSetSyncController( ProxyHelper.GetCurrentProxyMode() == ProxyMode.Client );
                    var syncStamp = mConfigService.GetSyncStamp();
                    InitializeDataSetSyncing<DSYourSite>( localController,
                                                          GetYourSiteSyncStamp,
                                                          DSYourSite.DeleteTrackingTableName,
                                                          RefetchYourSite,
                                                          syncStamp );
                    // The controller is published only after the first sync succeeds. An exception
                    // before this point leaves the field null, so the next call runs the setup
                    // again.
                    mSyncController = localController;
                    // Subscribed after assignment, so the restore handlers always find a non-null
                    // controller.
                    if( Authentication.Instance.IsRegisteredForRemoteMessages && ProxyHelper.GetCurrentProxyMode() != ProxyMode.Client )
                    {
                        RemoteEvent.SubscribeTo( "http://www.jaltaren.com/events/restorestarted.evt", OnRestoreStarted );

                        RemoteEvent.SubscribeTo( "http://www.jaltaren.com/events/restorecomplete.evt", OnRestoreComplete );
                    }
                }
                return mSyncController;
            }
        }

        private static readonly object mLockObject = new object();

        /// <summary>
        /// Registration must come before SyncDataSet, which throws for unregistered types. The sync
        /// result is discarded, since the first sync only fills the agent and its snapshot.
        /// </summary>
        private static void InitializeDataSetSyncing<T>( DataSetSyncController controller, Func<DataSet, Guid> syncStampExtractor, string deleteingTrackingTableName, Func<ForceUpdateData> refetchAction, Guid serverSyncStamp ) where T : DataSet, new()
        {
            RegisterDataSet<T>( controller, syncStampExtractor, deleteingTrackingTableName, refetchAction );
            controller.SyncDataSet<T>( serverSyncStamp );
        }

        /// <summary>
        /// Throws ArgumentException, through GetValueFrom, when given any data set other than
        /// DSYourSite.
        /// </summary>
        private static Guid GetYourSiteSyncStamp( DataSet dataSet )
        {
            return GetValueFrom<DSYourSite, Guid>( dataSet, ( yourSite ) => yourSite.tblEnterpriseConfig_Enterprise.SyncStamp );
        }

        private static TValue GetValueFrom<TDataSet, TValue>( DataSet dataSet, Func<TDataSet, TValue> valueFetcher ) where TDataSet : DataSet
        {
            var targetDataSet = dataSet as TDataSet;
            if( targetDataSet != null )
            {
                return valueFetcher( targetDataSet );
            }
            throw new ArgumentException( "aDataSet must be of type " + typeof(TDataSet) );
        }
        
        private static ForceUpdateData RefetchYourSite()
        {
            return RefetchDataSet<SyncYourSiteRequest, SyncYourSiteResponse, DSYourSite>( mConfigService.SyncYourSite );
        }

        /// <summary>
        /// CheckErrorsAndThrow lets an error response escape as an exception, which the
        /// controller's ForceUpdate logs and turns into null.
        /// </summary>
        private static ForceUpdateData RefetchDataSet<REQ, RES, DS>( Func<REQ, RES> syncDataHandler ) where REQ : SyncRequest, new() where RES : SyncResponse<DS> where DS : DataSet, new()
        {
            var response = syncDataHandler( new REQ() );
            response.CheckErrorsAndThrow();
            return new ForceUpdateData( response.Data, response.TimeStamp );
        }

        private static void LogComment( string message )
        {
            Logger.Log( Level.Info, message );
        }

        private static void OnRestoreStarted( object sender, ReceivedEventArgs args )
        {
            LogComment( "Restore started, suspening sync" );
            mSyncController.SuspendSync( true );
        }

        private static void OnRestoreComplete( object sender, ReceivedEventArgs args )
        {
            LogComment( "Restore completed, resuming sync" );
            mSyncController.SuspendSync( false );
        }

        /// <summary>
        /// On a direct transport no refetch delegate is registered, so a forced update clears the
        /// cache and the next sync downloads everything instead of calling the config service.
        /// </summary>
        private static void RegisterDataSet<T>( DataSetSyncController controller, Func<DataSet, Guid> syncStampExtractor,
                                                string deleteTrackingTableName, Func<ForceUpdateData> refetchAction ) where T : DataSet, new()
        {
            if( ProxyHelper.GetCurrentTransport() == ProxyTransport.None )
            {
                controller.RegisterDataSet<T>( syncStampExtractor, deleteTrackingTableName );
                return;
            }
            controller.RegisterDataSet<T>( syncStampExtractor, deleteTrackingTableName, refetchAction );
        }
    }
}
