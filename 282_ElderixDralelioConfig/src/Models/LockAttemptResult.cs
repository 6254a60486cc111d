/*
 * Reports whether a lock attempt succeeded, together with an employee's name and id.
 */
namespace Elderix.DralelioConfig.Models
{
    public class LockAttemptResult
    {
        public bool Result { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeId { get; set; }
    }
}
