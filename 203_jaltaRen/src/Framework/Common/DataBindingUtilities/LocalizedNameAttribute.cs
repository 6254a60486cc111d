using System;

namespace jaltaRen.Framework.Common.DataBindingUtilities
{
    /// <summary>
    /// Names the resource that holds an enum member's display text: EnumName is the key, ValueType
    /// the generated resource class (jaltaRen.Ivr.Common.Properties.Resource and the like).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class LocalizedNameAttribute : Attribute
    {
        public string EnumName { get; set; }

        public Type ValueType { get; set; }
    }
}
