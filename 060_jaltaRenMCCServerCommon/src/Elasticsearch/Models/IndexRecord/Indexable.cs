namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    // The stored (indexable) form of each record kind, which the Elasticsearch manager's document
    // reader turns into its record (written for this build from FrmMain.LoadAndMediaTypeButtons, the one caller). The
    // record classes are their own stored form here, so each gives itself back (as object: the reader
    // casts it to its type parameter).
    public interface IndexableMsg { object ToRecord(); }
    public interface IndexableVoice { object ToRecord(); }
    public interface IndexableCase { object ToRecord(); }
    public interface IndexableReplyTemplate { object ToRecord(); }
    public interface IndexablePopularity { object ToRecord(); }
    public interface IndexableContact { object ToRecord(); }
}
