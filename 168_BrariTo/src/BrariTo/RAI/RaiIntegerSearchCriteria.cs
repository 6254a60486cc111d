namespace BrariTo.RAI
{
    internal sealed partial class RaiIntegerSearchCriteria
    {
        /// <summary>
        /// The constructor RaiSearchCriteria's integer, direction and bool factories call. Integer
        /// criteria carry no wildcard, and a Specific one no second value.
        /// </summary>
        internal RaiIntegerSearchCriteria(RaiDatabaseField field, RaiSearchCriteraType type, uint value1, uint? value2)
            : base(field, type, default(char), value1, value2.GetValueOrDefault())
        {
        }
    }
}
