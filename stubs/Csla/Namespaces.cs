// Stand-in for CSLA .NET: namespaces that the program imports without using any of their types
// here (Csla.Serialization, Csla.Rules, Csla.Reflection, ...); each holds one internal marker so
// that the namespace exists. Also the LINQ index attribute Csla.Indexable.
using System;

namespace Csla
{
    public enum IndexModeEnum { IndexModeNever, IndexModeOnDemand, IndexModeAlways }

    /// <summary>Marks a property that a LINQ query over a Csla list may index.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IndexableAttribute : Attribute
    {
        public IndexableAttribute() : this(IndexModeEnum.IndexModeOnDemand) { }
        public IndexableAttribute(IndexModeEnum indexMode) { IndexMode = indexMode; }
        public IndexModeEnum IndexMode { get; }
    }
}

namespace Csla.Serialization { internal static class NamespaceMarker { } }
namespace Csla.Serialization.Mobile { internal static class NamespaceMarker { } }
namespace Csla.Rules { internal static class NamespaceMarker { } }
namespace Csla.Rules.CommonRules { internal static class NamespaceMarker { } }
namespace Csla.Reflection { internal static class NamespaceMarker { } }
namespace Csla.Security { internal static class NamespaceMarker { } }
namespace Csla.Silverlight { internal static class NamespaceMarker { } }
namespace Csla.Properties { internal static class NamespaceMarker { } }
namespace Csla.Configuration { internal static class NamespaceMarker { } }
