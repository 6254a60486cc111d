/*
 * Plain data holder for the recording settings of a queue. The constructor sets all six values,
 * and each property can still be changed afterwards.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Validation;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    public class QueueRecordingData
    {
        /// <summary>
        /// Stores each argument exactly as given, without validation, so null strings and a
        /// negative or zero StartDelay pass through unchanged.
        /// </summary>
        public QueueRecordingData(string aDialable, TimeSpan aStartDelay, int aInterflowDialingList, bool aReleaseDigitReceiverAfterRecording, 
            int aEmbeddedMusicSource, string aAlternativeDialable)
        {
            this.Dialable = aDialable;
            this.StartDelay = aStartDelay;
            this.InterflowDialingList = aInterflowDialingList;
            this.ReleaseDigitReceiverAfterRecording = aReleaseDigitReceiverAfterRecording;
            this.EmbeddedMusicSource = aEmbeddedMusicSource;
            this.AlternativeDialable = aAlternativeDialable;
        }

        public string Dialable { get; set; }

        public TimeSpan StartDelay { get; set; }

        public int InterflowDialingList { get; set; }

        public bool ReleaseDigitReceiverAfterRecording { get; set; }

        public int EmbeddedMusicSource { get; set; }

        public string AlternativeDialable { get; set; }
    }
}
