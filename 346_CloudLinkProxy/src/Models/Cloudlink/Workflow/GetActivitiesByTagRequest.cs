namespace CloudLinkProxy.Models.Cloudlink.Workflow
{
    /// <summary>
    /// CloudLink workflow request of CloudlinkWorkflowWrapper, written from its callers: only the members they use.
    /// </summary>
    public class GetActivitiesByTagRequest
    {
        public string tagId { get; set; }
    }
}
