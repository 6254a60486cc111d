/*
 * Create passes its arguments to the public static Generator, which can be replaced to change how
 * providers are built. By default Generator constructs a DataSetSyncProvider from the data set and
 * the delete tracking table name.
 */
using System;
using System.Data;

namespace jaltaRen.EnterpriseServices.SyncServices
{
    public static class DataSetSyncProviderFactory
    {
        public static DataSetSyncProvider Create(DataSet aDataSet, string aDeleteTrackingTableName)
        {
            return Generator.Invoke(aDataSet, aDeleteTrackingTableName);
        }

        public static Func<DataSet, string, DataSetSyncProvider> Generator =
            (aDataSet, aDeleteTrackingTableName) => new DataSetSyncProvider(aDataSet, aDeleteTrackingTableName);
    }
}
