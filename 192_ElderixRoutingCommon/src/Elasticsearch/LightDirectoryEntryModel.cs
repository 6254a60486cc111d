namespace Elderix.Routing.Common.Elasticsearch
{
    /// <summary>
    /// A contact or directory entry as a conversation record in the search index lists it
    /// (ElasticsearchConversation.Contacts and .Directory): the contact's own fields, its
    /// extension, and for a directory entry its type; an employee's entry names its agent (AgentId),
    /// whom an outbound call to it is for.
    /// </summary>
    public class LightDirectoryEntryModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string MobilePhone { get; set; }
        public string Email { get; set; }
        public string Extension { get; set; }
        public string Type { get; set; }
        public string AgentId { get; set; }
    }
}
