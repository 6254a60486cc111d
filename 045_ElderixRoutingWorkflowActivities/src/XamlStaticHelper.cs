using System;
using System.Xaml;

namespace XamlStaticHelperNamespace
{
    /// <summary>
    /// The schema context that the XAML-compiled activities (the *.xaml.cs InitializeComponent
    /// bodies) read their embedded .g.xaml with: one context over the assemblies loaded in the
    /// domain, made on first use and shared.
    /// </summary>
    internal static class _XamlStaticHelper
    {
        private static XamlSchemaContext schemaContext;

        internal static XamlSchemaContext SchemaContext
        {
            get
            {
                if (schemaContext == null)
                    schemaContext = new XamlSchemaContext(AppDomain.CurrentDomain.GetAssemblies());
                return schemaContext;
            }
        }
    }
}
