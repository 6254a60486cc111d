namespace JalreNo.Presence
{

    /// <summary>
    /// The enum member names double as the resource type text, since reading by name is
    /// case-insensitive and by number uses 0 to 2.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Gets or Sets ResourceTypes
        /// </summary>
        public enum ResourceTypes
        {

            /// <summary>
            /// Enum presentities for value: presentities
            /// </summary>
            presentities = 0,

            /// <summary>
            /// Enum categories for value: categories
            /// </summary>
            categories = 1,

            /// <summary>
            /// Enum phones for value: phones
            /// </summary>
            phones = 2
        }

    }
}
