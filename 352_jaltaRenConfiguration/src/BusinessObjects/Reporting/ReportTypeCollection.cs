using System;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.Reporting
{
    /// <summary>
    /// The report types of tblLookup_ReportType, filtered and loaded as any entity collection.
    /// </summary>
    [Serializable]
    public class ReportTypeCollection : EntityCollection<ReportTypeCollection, ReportType>
    {
        protected override string TableName
        {
            get { return Entity<ReportType>.TableName; }
        }
    }
}
