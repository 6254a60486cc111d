using jaltaRen.ZENVAFEN;

namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// How an upgrade moves the old Elasticsearch indexes (the migration page's or the silent
    /// command line's choice) and whether the old snapshots are kept, for MigrateIndexes.
    /// Written from its callers: the class was in no file.
    /// </summary>
    public class ElasticsearchData : BaseData
    {
        public MigrationOption MigrationOption { get; set; }
        public bool KeepOldSnapshots { get; set; }

        public override string ToString()
        {
            return string.Format("MigrationOption: [{0}], KeepOldSnapshots: [{1}]", MigrationOption, KeepOldSnapshots);
        }
    }
}
