namespace CloudLinkProxy.Models.Cloudlink.Workflow
{
    /// <summary>
    /// CloudLink workflow model, written from its callers: only the members they use.
    /// </summary>
    public class ActivityPutRequest
    {
        public string Id { get; set; }

        public bool? Active { get; set; }

        public object Branchings { get; set; }

        public object Connectors { get; set; }

        public string DisplayName { get; set; }

        public object Lock { get; set; }

        public System.Collections.Generic.List<string> Tags { get; set; }

        public object Trigger { get; set; }

        public string Type { get; set; }

        public object Variables { get; set; }

        public int? Version { get; set; }
    }
}
