/*
 * Database a request targets; IRaiConnection methods default to MainDatabase.
 */
namespace BrariTo.RAI
{
    public enum RaiDatabaseToSearch
    {
        MainDatabase = 0x0,
        ArchiveDrive1 = 0x1,
        ArchiveDrive2 = 0x2
    }
}
