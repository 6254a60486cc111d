using System;

namespace jaltaRen.Framework.Common
{
    /// <summary>
    /// The string an enum member stands for, e.g. the Windows time zone ID of a TimeZoneRegion.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string aValue)
        {
            Value = aValue;
        }

        public string Value { get; private set; }
    }
}
