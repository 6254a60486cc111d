namespace jaltaRen.Framework.Common
{
    /// <summary>
    /// The names under which report filters stored their comparison operator before 7.0.
    /// </summary>
    public enum RelationalOperatorType
    {
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        Equal,
        NotEqual,
        Between,
        In
    }
}
