/*
 * Model whose validation requires a non-empty To, while Cc and Bcc must be non-null but may be
 * empty strings.
 */
using System.ComponentModel.DataAnnotations;

namespace jaltaRen.MCCWA.Models
{
    public class ValidateEmailRequest
    {
        [Required]
        public string To { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string Cc { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string Bcc { get; set; }
    }
}
