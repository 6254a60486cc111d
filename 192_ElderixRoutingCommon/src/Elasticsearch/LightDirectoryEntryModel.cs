namespace Elderix.Routing.Common.Elasticsearch
{
    /// <summary>
    /// A contact or directory entry as a conversation record in the search index lists it
    /// (ElasticsearchConversation.Contacts and .Directory); nothing reads its fields here.
    /// </summary>
    public class LightDirectoryEntryModel
    {
    }
}
