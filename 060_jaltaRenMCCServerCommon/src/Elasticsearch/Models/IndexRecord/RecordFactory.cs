namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    /// <summary>
    /// Flattens a stored document into the RecordBase the Elasticsearch manager deletes and
    /// archives by (written for this build from FrmMain.LoadAndMediaTypeButtons, its caller; the fields each kind keeps
    /// are those the manager's older document reader kept). Null for any other kind.
    /// </summary>
    public static class RecordFactory
    {
        public static RecordBase GetRecord(object data)
        {
            switch (data)
            {
                case VoiceRecord d:
                    return new RecordBase(d.Id, d.DateCreated, d.Media, d.Case);
                case MsgRecord d:
                    return new RecordBase(d.Id, d.DateCreated, d.Media, d.Case, d.SiteKey, d.ArchivePath);
                case CaseRecord d:
                    return new RecordBase(d.Id, d.DateCreated);
                case PopularityRecord d:
                    return new RecordBase(d.Id, d.DateCreated, null, d.CaseId, d.SiteKey, null, d.InteractionId, d.Liked, d.Reuses);
                default:
                    return null;
            }
        }
    }
}
