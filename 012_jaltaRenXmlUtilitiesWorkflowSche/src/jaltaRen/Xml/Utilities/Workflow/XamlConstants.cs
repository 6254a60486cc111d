using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow
{
    public static class XamlConstants
    {
        /// <summary>
        /// Markup extension text that XAML reads as a null value.
        /// </summary>
        public static string Null = "{x:Null}";
    }
}
