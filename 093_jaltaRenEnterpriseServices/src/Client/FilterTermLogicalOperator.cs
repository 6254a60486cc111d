/*
 * Logical operators that join filter terms; None is declared first, so it is the default value.
 */
namespace jaltaRen.EnterpriseServices.Client
{
    public enum FilterTermLogicalOperator
    {
        None,
        And,
        Or
    }
}
