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

        /// <summary>
        /// What the generated InitializeComponent of a XAML-compiled activity does: reads the
        /// type's embedded &lt;Name&gt;.g.xaml into the instance (as CollectDigits does inline).
        /// </summary>
        internal static void LoadComponent(Type type, object instance)
        {
            string resourceName = null;
            foreach (string name in type.Assembly.GetManifestResourceNames())
            {
                if (name.Contains("." + type.Name + ".g.xaml") || name.Equals(type.Name + ".g.xaml"))
                {
                    resourceName = name;
                    break;
                }
            }
            if (resourceName == null)
                throw new InvalidOperationException("Resource not found.");
            using (var reader = System.Xml.XmlReader.Create(type.Assembly.GetManifestResourceStream(resourceName)))
            using (var xamlReader = new XamlXmlReader(reader, SchemaContext, new XamlXmlReaderSettings { LocalAssembly = type.Assembly, AllowProtectedMembersOnRoot = true }))
            using (var objectWriter = new XamlObjectWriter(SchemaContext, new XamlObjectWriterSettings { RootObjectInstance = instance, AccessLevel = System.Xaml.Permissions.XamlAccessLevel.PrivateAccessTo(type) }))
            {
                XamlServices.Transform(xamlReader, objectWriter);
            }
        }
    }
}
