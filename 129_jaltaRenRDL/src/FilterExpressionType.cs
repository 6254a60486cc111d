/*
 * Two filter stages: preFilter is 0 and postFilter is 1.
 */
namespace jaltaRen.RDL
{
    public enum FilterExpressionType
    {
        preFilter,
        postFilter
    }
}
