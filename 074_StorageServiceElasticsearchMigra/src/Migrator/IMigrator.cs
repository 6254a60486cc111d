/*
 * Contract for one migration run and its exception-failure flag.
 */
namespace StorageService.ElasticsearchMigration.Migrator
{
    internal interface IMigrator
    {
        bool Migrate();
        bool HasFailedWithException { get; }
    }
}
