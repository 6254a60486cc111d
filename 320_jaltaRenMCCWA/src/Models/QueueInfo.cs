/*
 * Describes a queue by name, id, primary email and email list, with data annotations marking all
 * four properties as required.
 */
#region Namespace Imports
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
#endregion
namespace jaltaRen.MCCWA.Models
{
    public class QueueInfo
    {
        [Required]
        public string Name { get; set; }

        [Required]
        public string Id { get; set; }

        [Required]
        public string PrimaryEmail { get; set; }

        [Required]
        public List<string> EmailList { get; set; }
    }
}
