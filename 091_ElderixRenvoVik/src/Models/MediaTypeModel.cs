/*
 * Wraps a media type name as a string, marked as the entity key.
 */
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
    public class MediaTypeModel : Resource
    {
        [Key] public string MediaType { get; set; }
    }
}
