/*
 * Open media actions with fixed values, named OpenMediaActionType on the help page.
 */
using Elderix.DralelioConfig.Areas.HelpPage.ModelDescriptions;

namespace Elderix.DralelioConfig.Models.OpenMedia
{
    [ModelName("OpenMediaActionType")]
    public enum ActionType
    {
        Complete = 0,
        Reroute = 1,
    }
}
