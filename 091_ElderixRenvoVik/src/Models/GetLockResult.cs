/*
 * Carries an Exists flag plus an employee id and name as strings.
 */
namespace Elderix.RenvoVik.Models
{
    public class GetLockResult
    {
        public bool Exists { get; set; }
        public string EmployeeId { get; set; }
        public string EmployeeName { get; set; }
    }
}
