/*
 * Creates DataSetSyncProvider instances through a static delegate that can be replaced, e.g. with
 * one that builds a derived provider; Create always calls the current Generator.
 */
using System;
using System.Data;

namespace jaltaRen.Configuration.EnterpriseServices.SyncServices
{
	public static class DataSetSyncProviderFactory
	{
		#region Fields

		#region Generator
		public static Func<DataSet, string, DataSetSyncProvider> Generator =
			(aDataSet, aDeleteTrackingTableName) => new DataSetSyncProvider(aDataSet, aDeleteTrackingTableName);
		#endregion Generator
		#endregion Fields

		public static DataSetSyncProvider Create(DataSet aDataSet, string aDeleteTrackingTableName)
		{
			return Generator(aDataSet, aDeleteTrackingTableName);
		}
	}
}
