/*
 * Comparison operators for a single filter term; None is declared first, so it is the default
 * value.
 */
namespace jaltaRen.EnterpriseServices.Client
{
    public enum FilterTermComparisonOperator
    {
        None,
        Equals,
        NotEqual,
        LessThan,
        GreaterThan,
        Contains,
        StartsWith,
        EndsWith
    }
}
