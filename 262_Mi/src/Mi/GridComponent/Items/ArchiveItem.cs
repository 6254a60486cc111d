using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;

namespace Mi.GridComponent.Items
{
    /// <summary>
    /// One row of the index archive wizard's list: an index with its document count and size
    /// (written for this build from its caller, FormIndexArchiveWizard.LoadIndices).
    /// </summary>
    public class ArchiveItem
    {
        public string Name { get; set; }

        public double Docs { get; set; }

        public double Size { get; set; }

        /// <summary>
        /// The row's texts in column order: the check box column (blank), name, docs, size.
        /// </summary>
        public string[] ToArray()
        {
            return new string[] { string.Empty, Name, Docs.ToString("N0"), Size.FormatSize() };
        }
    }
}
