/*
 * Tracks file presence: ExistsOnDisk is settable and IsFileOnHardDrive is read-only.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
    public interface IFileCheck
    {
        bool ExistsOnDisk { get; set; }
        bool IsFileOnHardDrive { get; }
    }
}
