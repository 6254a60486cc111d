namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    /// <summary>
    /// A message or voice record in the one shape that conversation lists sort and show.
    /// </summary>
    public interface IConversationRecord : IMediaRecordBase
    {
    }
}
