/*
 * Holds a GZip-compressed serialised DataSet and its timestamp for ForceUpdate. PopulateDataSet
 * unpacks the bytes into the caller's DataSet, and TimeStamp becomes every table's anchor.
 */
using System;
using System.Data;
using jaltaRen.Framework.Common.SerializationServices;

namespace jaltaRen.Configuration.EnterpriseServices.SyncServices
{
	public class ForceUpdateData
	{
		private readonly byte[] mDataSetBytes;

		public ForceUpdateData(byte[] aDataSetBytes, DateTime aTimeStamp)
		{
			mDataSetBytes = aDataSetBytes;
			TimeStamp = aTimeStamp;
		}

		public DateTime TimeStamp { get; private set; }

		public void PopulateDataSet(DataSet aDataSet)
		{
			mDataSetBytes.ReadCompressedBytesInto(CompressionType.GZipStream, aDataSet);
		}
	}
}
