namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    /// <summary>
    /// What the data set sync reads from DSYourSite: the table that tracks deleted rows, and the
    /// enterprise's sync stamp (its one row's; empty while the cache holds no enterprise).
    /// </summary>
    public partial class DSYourSite
    {
        public const string DeleteTrackingTableName = "tblConfig_DeleteTracking";

        public partial class tblEnterpriseConfig_EnterpriseDataTable
        {
            public System.Guid SyncStamp
            {
                get { return Rows.Count == 0 || Rows[0].IsNull(SyncStampColumn) ? System.Guid.Empty : ((tblEnterpriseConfig_EnterpriseRow)Rows[0]).SyncStamp; }
            }
        }
    }
}
