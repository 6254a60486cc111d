using System.Collections.Generic;

namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// What an uninstall removes besides the product (the uninstall selection page's boxes, or
    /// the silent command line's list of UninstallItems). Written from its callers: the class was
    /// in no file.
    /// </summary>
    public class UninstallSelectionData : BaseData
    {
        public enum UninstallItems
        {
            Backups,
            Logs,
            IVR,
            Templates,
            Elastic
        }

        public bool RemoveBackups { get; set; }
        public bool RemoveLogs { get; set; }
        public bool RemoveIVR { get; set; }
        public bool RemoveTemplates { get; set; }
        public bool RemoveElastic { get; set; }

        /// <summary>
        /// Selects each of the items given; the others keep their values.
        /// </summary>
        public void ToggleBasedOnItems(IEnumerable<UninstallItems> items)
        {
            foreach (var item in items)
            {
                switch (item)
                {
                    case UninstallItems.Backups: RemoveBackups = true; break;
                    case UninstallItems.Logs: RemoveLogs = true; break;
                    case UninstallItems.IVR: RemoveIVR = true; break;
                    case UninstallItems.Templates: RemoveTemplates = true; break;
                    case UninstallItems.Elastic: RemoveElastic = true; break;
                }
            }
        }

        public override string ToString()
        {
            return string.Format("Remove backups: {0}, logs: {1}, IVR: {2}, templates: {3}, Elasticsearch: {4}",
                RemoveBackups, RemoveLogs, RemoveIVR, RemoveTemplates, RemoveElastic);
        }
    }
}
