/*
 * Extends EmployeeModel with a single extra Password string property.
 */
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
    public class EmployeeUpdateModel : EmployeeModel
    {
        public string Password { get; set; }
    }
}
