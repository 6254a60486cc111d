/*
 * Exposes a media type name as a Resource, with that name marked as the key.
 */
using System.ComponentModel.DataAnnotations;

namespace Elderix.DralelioConfig.Models
{
    public class MediaTypeModel : Resource
    {
        [Key]
        public string MediaType { get; set; }
    }
}
