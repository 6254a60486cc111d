/*
 * Marker attribute for properties; it carries no data and no behaviour.
 */
using System;

namespace Ignite.Extensibility.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SearchablePropertyAttribute : Attribute
    {
    }
}
