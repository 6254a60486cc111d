using System;

namespace Elderix.Routing.Common.Annotations
{
    /// <summary>
    /// Marks a parameter, field or result that is never null (code-inspection hint only).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Delegate | AttributeTargets.Field)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
