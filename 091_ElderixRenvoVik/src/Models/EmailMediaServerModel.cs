/*
 * Adds no members, so it carries exactly the fields of MediaServerModel.
 */
namespace Elderix.RenvoVik.Models
{
    public class EmailMediaServerModel : MediaServerModel
    {
    }
}
