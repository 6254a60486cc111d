/*
 * Deployment stage; Production is zero, so it is the default.
 */
namespace Elderix.DralelioConfig.Models
{
    public enum StagingType
    {
        Production = 0,
        Development,
    }
}
