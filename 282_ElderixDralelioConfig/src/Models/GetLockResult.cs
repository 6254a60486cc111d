/*
 * Reports whether a lock exists, along with the id and name of an employee tied to it.
 */
namespace Elderix.DralelioConfig.Models
{
    public class GetLockResult
    {
        public bool Exists { get; set; }
        public string EmployeeId { get; set; }
        public string EmployeeName { get; set; }
    }
}
