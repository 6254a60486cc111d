namespace jaltaRen.Lookup
{
    /// <summary>
    /// The comparison operator ids that the RDL reports read (ParameterProperties.ReconcileLookupWithRDL).
    /// The numbers are those that 044's Reports.ReconcileLookupWithRDL, the same mapping written with
    /// plain numbers, gives for each operator.
    /// </summary>
    public enum ReportComparisonOperators2
    {
        Equal = 0,
        LessThanOrEqual = 1,
        Between = 2,
        LessThan = 3,
        GreaterThan = 4,
        GreaterThanOrEqual = 5
    }
}
