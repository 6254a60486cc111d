using System;

namespace Elderix.DralelioConfig.Models
{
    /// <summary>Marks a model property that the API document leaves out.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SwaggerExcludeAttribute : Attribute
    {
    }
}
