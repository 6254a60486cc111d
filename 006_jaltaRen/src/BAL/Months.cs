namespace jaltaRen.BAL
{
    /// <summary>
    /// Defines the months of the year
    /// </summary>
    public enum Months
    {
        /// <summary>
        /// Values start at 1 so that each member equals its month number, as DateTime.Month does.
        /// </summary>
        Jan = 1,
        Feb = 2,
        Mar = 3,
        Apr = 4,
        May = 5,
        Jun = 6,
        Jul = 7,
        Aug = 8,
        Sep = 9,
        Oct = 10,
        Nov = 11,
        Dec = 12
    }
}
