namespace Elderix.Routing.Workflow.Common.Variable
{
    public enum DataType
    {
        /// <summary>
        /// Values are explicit, so stored numbers stay the same if members are reordered.
        /// </summary>
        String = 0,
        Integer = 1,
        Lookup = 2,        
        Boolean = 3,
        Timespan = 4,
        // the runtime variables' types that the list lacks
        Decimal = 5,
        Guid = 6,
        Currency = 7,
        Number = 8,
        Hash = 9,
    }
}
