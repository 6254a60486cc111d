namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    /// <summary>
    /// What the data set sync reads from DSYourSite: the table that tracks deleted rows, and the
    /// enterprise's sync stamp (its one row's; empty while the cache holds no enterprise), and its
    /// authentication type (the enterprise table's AuthenticationType column).
    /// </summary>
    public partial class DSYourSite
    {
        public const string DeleteTrackingTableName = "tblConfig_DeleteTracking";

        public partial class tblEnterpriseConfig_EnterpriseDataTable
        {
            private System.Data.DataColumn columnAuthenticationType;

            public System.Data.DataColumn AuthenticationTypeColumn => this.columnAuthenticationType;

            public System.Guid SyncStamp
            {
                get { return Rows.Count == 0 || Rows[0].IsNull(SyncStampColumn) ? System.Guid.Empty : ((tblEnterpriseConfig_EnterpriseRow)Rows[0]).SyncStamp; }
            }
        }

        public partial class tblEnterpriseConfig_EnterpriseRow
        {
            /// <summary>How the enterprise signs its users in (a jaltaRen.Common.AuthenticationType).</summary>
            public int AuthenticationType
            {
                get { return (int)this[((tblEnterpriseConfig_EnterpriseDataTable)Table).AuthenticationTypeColumn]; }
                set { this[((tblEnterpriseConfig_EnterpriseDataTable)Table).AuthenticationTypeColumn] = value; }
            }
        }
    }
}
