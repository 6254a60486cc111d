/*
 * Progress event data for media sync, sent through DataContract. It carries the phase, the step,
 * the status, any failure and an optional compressed set of YourSite dataset changes.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Framework.Common.SerializationServices;

namespace jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync
{
    [Serializable]
    [DataContract]
    public class ProgressUpdateEventArgs : ReceivedEventArgs
    {
        [DataMember] public Phase Phase { get; set; }

        [DataMember] public SubPhase SubPhase { get; set; }

        [DataMember] public ProgressStatus Status { get; set; }

        [DataMember] public ESException FailedException { get; set; }


        [DataMember] public Byte[] DataSetChangeData { get; set; }

        public DSYourSite GetYourSiteDelta()
        {
            // Returns null when no change data is attached; otherwise the bytes are decompressed
            // back into a DSYourSite.
            if (DataSetChangeData == null) return null;

            return
                (DSYourSite)Serializer.DecompressFromBytes(DataSetChangeData);
        }

        public void SetYourSiteDelta(DSYourSite aYourSite)
        {
            if (aYourSite == null) return;
            // Only pending changes are sent. Nothing is stored when the dataset is null or
            // GetChanges finds none, and in that case DataSetChangeData keeps any earlier value.
            var ds = aYourSite.GetChanges();
            if (ds == null) return;

            ds.RemotingFormat = System.Data.SerializationFormat.Binary;
            DataSetChangeData = Serializer.CompressToBytes(ds);
        }
    }
}
