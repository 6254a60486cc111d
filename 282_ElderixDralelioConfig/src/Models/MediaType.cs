/*
 * Media kinds; Voice is zero, and Unknown is not first.
 */
namespace Elderix.DralelioConfig.Models
{
    public enum MediaType
    {
        Voice = 0,
        Email,
        Chat,
        Sms,
        OpenMedia,
        Unknown,
        WorkItem
    }
}
