/*
 * Holds GZip-compressed DataSet bytes together with a timestamp for a forced update.
 * PopulateDataSet decompresses those bytes into a DataSet the caller supplies instead of creating
 * a new one.
 */
using System;
using System.Data;
using jaltaRen.Framework.Common.SerializationServices;

namespace jaltaRen.EnterpriseServices.SyncServices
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
            Serializer.ReadCompressedBytesInto(mDataSetBytes, CompressionType.GZipStream, aDataSet);
        }
    }
}
