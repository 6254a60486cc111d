namespace Elderix.Routing.Common.MediaProviders
{
    /// <summary>
    /// The IVR application media provider's names that the voice providers share (written for this
    /// build from the FreeSWITCH provider, which reads the call's current flow from this tag).
    /// </summary>
    public class IVRAMediaProvider
    {
        /// <summary>The call tag that holds the ID of the flow the call runs in.</summary>
        public const string CurrentFlowTag = "CurrentFlow";
    }
}
