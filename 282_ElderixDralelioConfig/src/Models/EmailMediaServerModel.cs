/*
 * Gives email media servers their own type, with every member inherited from MediaServerModel.
 */
namespace Elderix.DralelioConfig.Models
{
    public class EmailMediaServerModel : MediaServerModel
    {
    }

}
