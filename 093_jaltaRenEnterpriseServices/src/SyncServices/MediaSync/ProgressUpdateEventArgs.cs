/*
 * Message body for a media sync progress update: phase, sub-phase, status, an optional error in
 * serializable form, and optionally the pending changes of a DSYourSite set as compressed bytes.
 * SetYourSiteDelta fills those bytes from the set's changes, and GetYourSiteDelta turns them back
 * into a DSYourSite for the receiver.
 */
using System;
using System.Data;
using jaltaRen.EnterpriseServices.Client.Communications;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.SerializationServices;

namespace jaltaRen.EnterpriseServices.SyncServices.MediaSync
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ProgressUpdateEventArgs : ReceivedEventArgs
    {
        [System.Runtime.Serialization.DataMember]
        public Phase Phase
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public SubPhase SubPhase
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public ProgressStatus Status
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public Types.ESException FailedException
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public byte[] DataSetChangeData
        {
            get;
            set;
        }

        /// <summary>
        /// Returns null when no changes were attached.
        /// </summary>
        public DSYourSite GetYourSiteDelta()
        {
            if (DataSetChangeData == null)
            {
                return null;
            }
            return (DSYourSite)Serializer.DecompressFromBytes(DataSetChangeData);
        }

        /// <summary>
        /// Leaves DataSetChangeData unchanged when the site is null or has no changes. Otherwise
        /// the changes are switched to binary remoting format before they are compressed.
        /// </summary>
        public void SetYourSiteDelta(DSYourSite aYourSite)
        {
            if (aYourSite != null)
            {
                DataSet changes = aYourSite.GetChanges();
                if(changes != null)
                {
                    changes.RemotingFormat = SerializationFormat.Binary;
                    DataSetChangeData = Serializer.CompressToBytes(changes);
                }
            }
        }
    }
}
