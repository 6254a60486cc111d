using System;

namespace Ignite.Extensibility.Enterprise
{
    /// <summary>
    /// Marks a metadata member that list views may show, with hints for how it can be used.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayableMetadata : Attribute
    {
        [Flags]
        public enum DisplayHints
        {
            None = 0,
            AnyFilter = 1,
            Sortable = 2
        }

        public DisplayHints Hints { get; set; }
    }
}
