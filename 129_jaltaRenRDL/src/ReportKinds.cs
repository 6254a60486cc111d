namespace jaltaRen.RDL
{
    /// <summary>
    /// The kinds of report a tblReport_Base row records in ReportType: a standard report (its own
    /// report class and procedure; 0, no type set), a flexible report and an RDL report, the values
    /// ReportBase compares the column with.
    /// </summary>
    public static class ReportTypes
    {
        public enum ReportType
        {
            standard = 0,
            flexible = 1,
            rdl = 2
        }

        public const int Standard = (int)ReportType.standard;
        public const int Flexible = (int)ReportType.flexible;
        // the RDL kinds 122's 5.6 upgrade gives converted standard reports
        public const int RDLDefault = (int)ReportType.rdl;
        public const int RDLNodeAggregate = 3;
    }
}
