/*
 * Lazily builds one shared DataSetSyncController, registers the DSYourSite data set on it with
 * delegates that read its sync stamp and delete-tracking expiry and can refetch it through the
 * config service, then syncs it against the server's current stamp. Creation happens once under a
 * lock, and later calls return the same controller. When registered for remote messages and not in
 * client proxy mode, restore-started and restore-complete events suspend and resume syncing on
 * that controller. mConfigService is set during creation and is used later by the refetch
 * delegate.
 */
namespace jaltaRen.EnterpriseServices.SyncServices
{
    using jaltaRen.EnterpriseServices.Client;
    using jaltaRen.EnterpriseServices.Client.Communications;
    using jaltaRen.EnterpriseServices.Client.Configuration;
    using jaltaRen.EnterpriseServices.Configuration.Messages;
    using jaltaRen.EnterpriseServices.Configuration.Types;
    using jaltaRen.Framework.Common.Logging;
    using System;
    using System.Data;
    using System.Threading;

    public static class DataSetSyncFactory
    {
        public static DataSetSyncController GetInstance()
        {
            DataSetSyncController result;
            object lockObject;
            // This is the expanded form of a lock statement. The null check and the whole build
            // run inside it, so concurrent first calls create only one controller and one pair of
            // event subscriptions.
            Monitor.Enter(lockObject = mLockObject);
            try
            {
                if (mSyncController == null)
                {
                    mConfigService = new EnterpriseConfigService(ProxyHelper.GetCurrentTransport());
                    DataSetSyncController controller = new DataSetSyncController();
                    Guid serverSyncStamp = mConfigService.GetSyncStamp();
                    // The data set is registered and synced before the field is assigned. If this
                    // throws, mSyncController stays null and the next call tries creation again.
                    InitializeDataSetSyncing<DSYourSite>(controller, new Func<DataSet, Guid>(DataSetSyncFactory.GetYourSiteSyncStamp), DSYourSite.DeleteTrackingTableName, new Func<DataSet, TimeSpan>(DataSetSyncFactory.GetYourSiteDeleteDataExpiry), new Func<ForceUpdateData>(DataSetSyncFactory.RefetchYourSite), serverSyncStamp);
                    mSyncController = controller;
                    // The field is assigned before subscribing, so the restore handlers, which
                    // read it without the lock, never see null.
                    if (Authentication.Instance.IsRegisteredForRemoteMessages && (ProxyHelper.GetCurrentProxyMode() != ProxyMode.Client))
                    {
                        RemoteEvent.SubscribeTo("http://www.jaltaren.com/events/restorestarted.evt", new RemoteEventReceivedDelegate(DataSetSyncFactory.OnRestoreStarted));
                        RemoteEvent.SubscribeTo("http://www.jaltaren.com/events/restorecomplete.evt", new RemoteEventReceivedDelegate(DataSetSyncFactory.OnRestoreComplete));
                    }
                }
                result = mSyncController;
            }
            finally
            {
                Monitor.Exit(lockObject);
            }
            return result;
        }

        /// <summary>
        /// Registration comes first, and then the data set is synced immediately against the stamp
        /// the server returned.
        /// </summary>
        private static void InitializeDataSetSyncing<T>(DataSetSyncController aController, Func<DataSet, Guid> aSyncStampExtractor, string aDeleteingTrackingTableName, Func<DataSet, TimeSpan> aDeleteDataExpiryExtractor, Func<ForceUpdateData> aRefetchAction, Guid aServerSyncStamp) where T: DataSet, new()
        {
            RegisterDataSet<T>(aController, aSyncStampExtractor, aDeleteingTrackingTableName,
                aDeleteDataExpiryExtractor, aRefetchAction);
            aController.SyncDataSet<T>(aServerSyncStamp);
        }

        private static Guid GetYourSiteSyncStamp(DataSet aDataSet)
        {
            // Only the first row of the enterprise table is read. An empty table gives Guid.Empty.
            return GetValueFrom<DSYourSite, Guid>(aDataSet, aYourSite => (aYourSite.tblEnterpriseConfig_Enterprise.Rows.Count > 0) ? ((DSYourSite.tblEnterpriseConfig_EnterpriseRow)aYourSite.tblEnterpriseConfig_Enterprise.Rows[0]).SyncStamp : Guid.Empty);
        }

        /// <summary>
        /// The "as" cast yields null both for a null argument and for a data set of another type,
        /// so both cases end in ArgumentException rather than a call to the fetcher.
        /// </summary>
        private static TValue GetValueFrom<TDataSet, TValue>(DataSet aDataSet, Func<TDataSet, TValue> aValueFetcher) where TDataSet : DataSet
        {
            TDataSet ds = aDataSet as TDataSet;
            if (ds != null)
            {
                return aValueFetcher(ds);
            }
            throw new ArgumentException("aDataSet must be of type " + typeof(TDataSet));
        }

        private static ForceUpdateData RefetchYourSite()
        {
            return RefetchDataSet<SyncYourSiteRequest, SyncYourSiteResponse, DSYourSite>(mConfigService.SyncYourSite);
        }

        /// <summary>
        /// A default request is built and passed to the service call. CheckErrorsAndThrow runs
        /// before the data is wrapped, so a failed response raises an exception instead of becoming
        /// update data.
        /// </summary>
        private static ForceUpdateData RefetchDataSet<REQ, RES, DS>(Func<REQ, RES> aSyncDataHandler)
            where REQ: SyncRequest, new()
            where RES: SyncResponse<DS>
            where DS: DataSet, new()
        {
            RES response = aSyncDataHandler(new REQ());
            response.CheckErrorsAndThrow();
            return new ForceUpdateData(response.Data, response.TimeStamp);
        }

        private static void LogComment(string aMessage)
        {
            Logger.Log(Level.Comment, aMessage, new object[0]);
        }

        private static void OnRestoreStarted(object aSender, ReceivedEventArgs e)
        {
            LogComment("Restore started, suspening sync");
            // Passing true suspends syncing, and the restore-complete handler passes false to
            // resume it.
            mSyncController.SuspendSync(true);
        }

        private static void OnRestoreComplete(object aSender, ReceivedEventArgs e)
        {
            LogComment("Restore completed, resuming sync");
            mSyncController.SuspendSync(false);
        }

        private static void RegisterDataSet<T>(DataSetSyncController aController, Func<DataSet, Guid> aSyncStampExtractor, string aDeleteTrackingTableName, Func<DataSet, TimeSpan> aDeleteDataExpiryExtractor, Func<ForceUpdateData> aRefetchAction) where T: DataSet, new()
        {
            // Over HTTP the data set is registered without a refetch delegate. Every other
            // transport also gets RefetchYourSite.
            if (ProxyHelper.GetCurrentTransport() == CommunicationsTransportType.HTTP)
            {
                aController.RegisterDataSet<T>(aSyncStampExtractor, aDeleteTrackingTableName, aDeleteDataExpiryExtractor);
            }
            else
            {
                aController.RegisterDataSet<T>(aSyncStampExtractor, aDeleteTrackingTableName, aDeleteDataExpiryExtractor, aRefetchAction);
            }
        }

        private static TimeSpan GetYourSiteDeleteDataExpiry(DataSet aDataSet)
        {
            return GetValueFrom<DSYourSite, TimeSpan>(
                aDataSet, delegate (DSYourSite aYourSite)
                {
                    DSYourSite.tblEnterpriseConfig_EnterpriseRow rowEnterprise = aYourSite.Enterprise;
                    // For example, DeleteTrackingCleanupInDays of 30 gives a 30-day TimeSpan, and
                    // a missing Enterprise row gives TimeSpan.Zero.
                    return (rowEnterprise != null) ? TimeSpan.FromDays(rowEnterprise.DeleteTrackingCleanupInDays) : TimeSpan.Zero;
                 });
        }

        // Fields
        private static EnterpriseConfigService mConfigService;
        /// <summary>
        /// A private readonly lock object guards creation in GetInstance.
        /// </summary>
        private static readonly object mLockObject = new object();
        private static DataSetSyncController mSyncController;
    }
}
