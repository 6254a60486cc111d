/*
 * Five employee license types. None comes first, has the value zero and is the default.
 */
namespace BackupRestorer.Transformations
{
    public enum Pre8EmployeeLicenseType
    {
        None,
        Standard,
        Advanced,
        Premium,
        Basic
    }
}
