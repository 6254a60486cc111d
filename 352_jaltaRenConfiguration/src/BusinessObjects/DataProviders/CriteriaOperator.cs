/*
 * Operators that the Where overloads of IEntityCollection accept, including BeginGroup and
 * EndGroup members.
 */
namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
    public enum CriteriaOperator
    {
        Equals,
        NotEquals,
        Contains,
        In,
        NotIn,
        IsNull,
        IsNotNull,
        BeginGroup,
        EndGroup,
        StartsWith,
        GreaterThan,
        LessThan,
        Like,
        /// <summary>
        /// Implicit values run from Equals = 0 to Like = 12, so the explicit values continue at 13
        /// with no gap. NotEquals (1), NotEqual (15) and NotEqualTo (16) are three separate values.
        /// </summary>
        GreaterThanOrEqual = 13,
        LessThanOrEqual = 14,
        NotEqual = 15,
        NotEqualTo = 16,
        ILike = 17,
        EqualIgnoreCase = 18,
    }
}
