/*
 * Adds no members to ModelBase, so it is just Id and Name.
 */
namespace Elderix.RenvoVik.Models
{
    public class PromptModel : ModelBase
    {
    }
}
