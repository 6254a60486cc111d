using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Threading.Tasks;
using System.Threading;
using System.IO;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Text.RegularExpressions;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;

namespace jaltaRen.Xml.Utilities.Workflow
{
    /// <summary>
    /// Service class for migrating and processing XML for the Workflow assembly.
    /// </summary>
    public static class WorkflowXmlServices
    {
        /// <summary>
        /// The various Versions of the Workflow Library
        /// </summary>
        public static class Versions 
        {
            /// <summary>
            /// Most current Version
            /// </summary>
            public static Version Current
            {
                // Known is kept in ascending order, so its maximum is also its last entry; adding
                // a newer release to the list changes what every caller treats as current.
                get
                {
                    return Known.Max();
                }
            }

            /// <summary>
            /// Keep this list ascending and free of duplicates: Next() walks the linked list in
            /// order, and the ByVersion dictionary throws on a repeated key.
            /// </summary>
            private static List<Version> mKnownVersions =
                new List<Version>()
                {
                    new Version(6,0,0,0),
                    new Version(6,0,1,0),
                    new Version(6,0,1,1),
                    new Version(6,0,2,0),
                    new Version(6,0,2,1),
                    new Version(6,0,2,2),
                    new Version(6,0,2,3),
                    new Version(7,0,0,5),
                    new Version(7,0,0,6),
                    new Version(7,0,0,7),
                    new Version(7,0,0,8),
                    new Version(7,0,1,0),
                    new Version(7,1,0,0),
                    new Version(7,1,3,1),
                    new Version(8,000,0,0)
                };

            /// <summary>
            /// LinkedList of all known Versions
            /// </summary>
            public static LinkedList<Version> Known = new LinkedList<Version>(mKnownVersions);
        }
        
        /// <summary>
        /// Class for Schemas
        /// </summary>
        public static class Schemas
        {
            /// <summary>
            /// Every non-abstract-looking subclass of PFXmlSchema in this assembly is instantiated
            /// here, so each one needs a public parameterless constructor or the static initializer
            /// of Schemas fails.
            /// </summary>
            private static IDictionary<Type, PFXmlSchema> GetAllSchemas()
            {
                var schemas = new Dictionary<Type, PFXmlSchema>();

                // The schemas share one assembly with the WPF and workflow designer code; where the
                // runtime lacks those libraries (Mono) GetTypes fails on their types, so only the
                // types that loaded, in this library's namespaces, are looked at.
                Type[] types;
                try { types = typeof(WorkflowXmlServices).Assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }

                var schemaTypes = types.Where(t => t.Namespace != null && t.Namespace.StartsWith(typeof(WorkflowXmlServices).Namespace)
                    && t != typeof(PFXmlSchema) && typeof(PFXmlSchema).IsAssignableFrom(t));

                foreach (var schemaType in schemaTypes)
                {
                    // GetConstructor returns null for a type without a public parameterless
                    // constructor, and Invoke on it then throws during type initialization.
                    schemas.Add(schemaType, schemaType.GetConstructor(
                        Type.EmptyTypes).Invoke(null) as PFXmlSchema);
                }

                return schemas;
            }

            private static IDictionary<
                Version,
                IDictionary<
                    Type,
                    PFXmlSchema>>
                        GetAllSchemasByVersion(IDictionary<Type,PFXmlSchema> schemas)
            {
                var schemasByVersions = new Dictionary<Version, IDictionary<Type, PFXmlSchema>>();

                // Every known version gets an entry, even one that no schema supports, so
                // GetSchema(node, version) can index ByVersion without a missing key.
                foreach(var version in Versions.Known)
                {
                    schemasByVersions.Add(version,
                        schemas.Where(kvp => kvp.Value.XmlSupportedVersions.Contains(version))
                        .ToDictionary(kvp => kvp.Key,
                        kvp => kvp.Value));
                }

                return schemasByVersions;
            }

            /// <summary>
            /// All current Schemas in this Assembly
            /// </summary>
            internal static IDictionary<Type, PFXmlSchema> All = GetAllSchemas();

            /// <summary>
            /// All Schemas for each version
            /// </summary>
            internal static IDictionary<Version, IDictionary<Type,PFXmlSchema>> ByVersion = GetAllSchemasByVersion(All);

            /// <summary>
            /// Returns the schema first and then its base-class schemas, stopping at the first base
            /// type that is not a registered schema, e.g. ArraySchema7000 gives [7000, 6000].
            /// </summary>
            internal static IList<PFXmlSchema> GetAncestry(PFXmlSchema schema)
            {
                var ancestry = new List<PFXmlSchema>();

                ancestry.Add(schema);

                var type = schema.GetType().BaseType;

                if (All.ContainsKey(type))
                {
                    ancestry.AddRange(GetAncestry(All[schema.GetType().BaseType]));
                }

                return ancestry;
            }
        }

        /// <summary>
        /// Loads Xml from the given stream
        /// </summary>
        /// <param name="xmlStream"></param>
        /// <returns></returns>
        public static XmlDocument LoadFromStream(System.IO.Stream xmlStream)
        {
            XmlDocument document = new XmlDocument();

            using (var reader = new XmlTextReader(xmlStream))
            {
                // With no resolver, external entities and DTDs referenced by the document are not
                // fetched while loading.
                reader.XmlResolver = null;
                document.Load(reader);
            }
            
            return document;
        }

        /// <summary>
        /// Loads and sets the contents of the document from the string
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static XmlDocument LoadFromXML(string xml)
        {
            XmlDocument document = new XmlDocument();

            using (var stringReader = new StringReader(xml))
            using (var reader = new XmlTextReader(stringReader))
            {
                reader.XmlResolver = null;
                document.Load(reader);
            }
            
            return document;
        }

        /// <summary>
        /// Loads the contents of the document from the file
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static XmlDocument LoadFromFile(string filepath)
        {
            XmlDocument document = null;

            using (var fs = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                document = LoadFromStream(fs);
            }
            
            return document;
        }

        /// <summary>
        /// Gets the string representation of the xml contained in the document
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string GetXML(XmlDocument source)
        {
            StringBuilder builder = new StringBuilder();

            using (StringWriter stringWriter = new StringWriter(builder))
            using (var writer = XmlWriter.Create(stringWriter,
                new XmlWriterSettings() 
                { 
                    Indent = true,
                    OmitXmlDeclaration = true
                }))
            {
                source.WriteTo(writer);
            }
            
            return builder.ToString();
        }

        /// <summary>
        /// Writes the given document ro the given destination stream
        /// </summary>
        /// <param name="document"></param>
        /// <param name="destination"></param>
        public static void WriteXml(XmlDocument document, Stream destination)
        {
            // WriteContentTo writes the children of the document, so the declaration and root go
            // out as nodes the document holds, with default writer settings.
            using (var xmlWriter = XmlWriter.Create(destination))
            {
                document.WriteContentTo(xmlWriter);
            }
        }

        /// <summary>
        /// Writes the given document to the stream using the settings.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="destination"></param>
        /// <param name="settings"></param>
        public static void WriteXml(XmlDocument document, Stream destination, XmlWriterSettings settings)
        {
            using (var xmlWriter = XmlWriter.Create(destination, settings))
            {
                document.WriteContentTo(xmlWriter);
            }
        }

        /// <summary>
        /// Get the latest Xml document using the specified services
        /// </summary>
        /// <param name="document"></param>
        /// <param name="services"></param>
        /// <returns></returns>
        public static XmlDocument GetLatest(
            XmlDocument document, 
            params IXmlContextService[] services)
        {
            // The converter built here is not used; the conversion runs through GetLatestDocument.
            var converter = new XmlDocumentConverter(services);

            // Result blocks until the conversion task finishes and wraps any failure in an
            // AggregateException.
            return GetLatestDocument(document, services).Result;
        }

        /// <summary>
        /// Gets a Task to determine the latest edition of the given document, from the
        /// specified services.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="services"></param>
        /// <param name="tokenSource"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public static Task<XmlDocument> GetLatestDocument(
            XmlDocument document,
            IXmlContextService[] services = null,
            CancellationTokenSource tokenSource = null,
            TaskCreationOptions options = TaskCreationOptions.None)
        {
            return XmlDocumentConverter.Conversion(
                document, 
                services, 
                tokenSource, 
                options);
        }

        /// <summary>
        /// Gets the Task to determine the latest edition of the given Documents,
        /// from the specified services.
        /// </summary>
        /// <param name="documents"></param>
        /// <param name="services"></param>
        /// <param name="tokenSource"></param>
        /// <returns></returns>
        public static Task<IDictionary<string, XmlDocument>> GetLatestDocuments(
            IDictionary<string, XmlDocument> documents,
            IXmlContextService[] services = null,
            CancellationTokenSource tokenSource = null)
        {
            return XmlDocumentConverter.Conversion(
                documents,
                services,
                tokenSource);
        }

        /// <summary>
        /// Determines the Lowest Version contained within the current document
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public static Version GetVersion(XmlDocument document)
        {
            // Elements with the x prefix and those whose local name has a dot or other non-letter,
            // such as property elements like Foo.Bar, are skipped.
            var prefixedElements = document.SelectNodes("//*")
                .OfType<XmlElement>()
                .Where(n => n.Prefix != "x")
                .Where(n => Regex.IsMatch(n.LocalName, "^[a-zA-Z]+$")); 

            // Starts at the newest version, so a document with no matching elements reports as
            // current.
            var version = WorkflowXmlServices.Versions.Current;

            foreach(var element in prefixedElements)
            {
                var next = GetVersion(element);

                if (next < version)
                {
                    version = next;
                }
            }

            return version;
        }

        /// <summary>
        /// Determines the Version of each prefixed element in the document.
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public static Dictionary<XmlNode, Version> GetVersions(XmlDocument document)
        {
            var versions = new Dictionary<XmlNode, Version>();

            // Unlike GetVersion(XmlDocument), x-prefixed elements are included here.
            var prefixedElements = document.SelectNodes("//*")
                .OfType<XmlElement>()
                .Where(n => Regex.IsMatch(n.LocalName, "^[a-zA-Z]+$")); 

            foreach(var element in prefixedElements)
            {
                versions.Add(element, GetVersion(element));
            }

            return versions;
        }

        /// <summary>
        /// Returns the newest known version that the element's schema supports; an element with no
        /// matching schema counts as current.
        /// </summary>
        public static Version GetVersion(XmlNode element)
        {
            var schema = GetSchema(element);

            if (schema != null)
            {
                var commonRange = Versions.Known.DefaultIfEmpty(null)
                    .Where(v => schema.XmlSupportedVersions.Contains(v));

                var schemaVersion = commonRange.Max();

                if (schemaVersion != null)
                {
                    return schemaVersion;
                }

                return Versions.Current;
            }

            return Versions.Current;
        }

        internal static PFXmlSchema GetSchema(this XmlNode node, Version version)
        {
            // verify known version
            if (!Versions.Known.Contains(version))
            {
                throw new Exception("Unknown Version");
            }

            // SingleOrDefault throws if more than one schema of this version matches the node.
            return Schemas.ByVersion[version].Values
                .SingleOrDefault(schema => schema.IsMatch(node));
        }

        internal static PFXmlSchema GetSchema(this XmlNode node)
        {
            // Searches schemas of all versions; if two match the same node, SingleOrDefault
            // throws.
            return Schemas.All.Values
                .SingleOrDefault(schema => schema.IsMatch(node));
        }

        internal static IEnumerable<IGrouping<Type, XmlNode>> GroupBySchemaType(this IEnumerable<XmlNode> nodes)
        {
            return nodes.GroupBy(node => {

                var schema = GetSchema(node);

                if (schema != null)
                {
                    return schema.GetType();
                }
                else
                {
                    // Nodes without a schema are grouped under the PFXmlSchema base type.
                    return typeof(jaltaRen.Xml.Utilities.Workflow.Base.PFXmlSchema);
                }
            });
        }

        internal static Version Next(this Version version)
        {
            var node = Versions.Known.Find(version);

            if (node != null)
            {
                // The newest version and any unknown version both map to the newest version, so
                // repeated calls never go past the end.
                return node.Next == null ? Versions.Known.Max() : node.Next.Value;
            }

            return Versions.Known.Max();
        }

        internal static PFXmlSchema Next(this PFXmlSchema schema)
        {
            // The next schema is the subclass that derives directly from this schema's type; more
            // than one such subclass makes SingleOrDefault throw.
            var next = Schemas.All.SingleOrDefault(kvp => kvp.Key.BaseType == schema.GetType());

            // A default KeyValuePair, with null key and value, means no subclass was found.
            if (next.Equals(default(KeyValuePair<Type, PFXmlSchema>)))
            {
                return null;
            }

            return next.Value;
        }

        internal static PFXmlSchema MadeObsoleteBy(this PFXmlSchema schema)
        {
            var madeObsoleteBy = schema.GetType().GetCustomAttributes(
                typeof(Workflow.Attributes.PFXmlMadeObsoleteBy), false)
                .OfType<Workflow.Attributes.PFXmlMadeObsoleteBy>()
                .DefaultIfEmpty(null)
                .SingleOrDefault();

            // The attribute is honoured only when the schema it names is registered in All.
            if (madeObsoleteBy != null && WorkflowXmlServices.Schemas.All.ContainsKey(madeObsoleteBy.SchemaType))
            {
                return Schemas.All[madeObsoleteBy.SchemaType];
            }

            return null;
        }
    }
}
