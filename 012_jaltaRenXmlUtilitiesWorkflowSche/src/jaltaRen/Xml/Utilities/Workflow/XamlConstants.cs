using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow
{
    public static class XamlConstants
    {
        /// <summary>
        /// Markup extension text that XAML reads as a null value.
        /// </summary>
        public static string Null = "{x:Null}";

        /// <summary>
        /// The XAML language namespace, its usual prefix, and the x:Static markup element's name.
        /// </summary>
        public static string Namespace = XamlValues.Namespaces.XamlNamespace;
        public static string Prefix = "x";
        public static string StaticKeyword = "Static";
    }

    /// <summary>
    /// Namespace URIs that the schema classes name in their PFXmlNamespace attributes.
    /// </summary>
    public static class XamlValues
    {
        public static class Namespaces
        {
            public const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
            public const string ActivitiesNamespace = "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation";
            public const string SystemNamespace = "clr-namespace:System;assembly=mscorlib";
        }
    }
}
