/*
 * Carries a boolean Result with an employee's name and id.
 */
namespace Elderix.RenvoVik.Models
{
    public class LockAttemptResult
    {
        public bool Result { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeId { get; set; }
    }
}
