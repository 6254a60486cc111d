namespace CloudLinkProxy.Models.Cloudlink.Workflow
{
    /// <summary>
    /// CloudLink workflow model, written from its callers: only the members they use.
    /// </summary>
    public class ActivityCollection
    {
    }
}
