/*
 * Gives prompts their own type, with every member coming from ModelBase.
 */
namespace Elderix.DralelioConfig.Models
{
    public class PromptModel : ModelBase
    {
    }
}
