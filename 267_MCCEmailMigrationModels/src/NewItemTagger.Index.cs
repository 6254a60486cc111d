using System;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;

namespace MCCEmailMigration.Models
{
    /// <summary>
    /// The monthly message index a tagged item goes to, and whether that index is kept out of the
    /// search alias (as the Elasticsearch migrator's MigratorBase decides it).
    /// </summary>
    public partial class NewItemTagger
    {
        bool ShouldRemoveAlias(string index, DateTime? dateCreated)
        {
            // Only an index of a month before the cutoff that does not exist yet is taken out of the alias.
            if (!dateCreated.HasValue || dateCreated.Value >= mAliasCutoffDate)
            {
                return false;
            }

            try
            {
                return !((IIndexMaintenanceClient)((MessageIndexController)mMessageIndexController).Client).IndexExists(index);
            }
            catch
            {
                return false;
            }
        }

        string GetIndexName(DateTime? dateCreated)
        {
            var date = dateCreated ?? DateTime.UtcNow;
            return $"{mMessageIndexController.IndexPrefix}_{date.Year}_{date.Month}";
        }
    }
}
