namespace CloudLinkProxy.Models.Cloudlink.Workflow
{
    /// <summary>
    /// CloudLink workflow request of CloudlinkWorkflowWrapper, written from its callers: only the members they use.
    /// </summary>
    public class UpdateActivityAttributesByIdRequest
    {
        public string activityId { get; set; }

        public ActivityPatchRequest body { get; set; }
    }
}
