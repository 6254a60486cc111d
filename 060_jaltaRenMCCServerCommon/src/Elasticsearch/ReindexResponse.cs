/*
 * Reports whether an index was reindexed, how many documents were reindexed and how long it took.
 */
using System;

namespace jaltaRen.MCC.Server.Common.Elasticsearch
{
    public class ReindexResponse
    {
        #region Properties

        public bool IndexWasReindexed { get; set; }
        public long NumberReindexedDocuments { get; set; }
        public TimeSpan TimeToReindex { get; set; }

        #endregion
    }
}
