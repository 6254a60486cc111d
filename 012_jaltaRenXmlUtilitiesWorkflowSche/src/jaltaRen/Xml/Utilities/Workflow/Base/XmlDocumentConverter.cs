/*
 * Upgrades workflow XML one version step at a time, then tidies its namespace declarations.
 * Conversion runs on a task, and each step walks the document with a context that targets the next
 * version. Process swaps each node whose schema lacks that target for the output of a successor or
 * obsoleting schema, and returns the children still to visit. Afterwards the root gains the
 * presentation and debugger declarations and an Ignorable list, empty x:Name attributes are
 * removed, and lower declarations are dropped.
 */
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
namespace jaltaRen.Xml.Utilities.Workflow.Base
{
    public class XmlDocumentConverter
        : XmlDocumentProcessor<XmlConversionContext>
    {
        /// <summary>
        /// Every context this converter builds receives these after its three built-in services, so
        /// a service whose type matches a built-in one makes the context constructor throw.
        /// </summary>
        public List<IXmlContextService> Services { get; private set; }
        
        public XmlDocumentConverter(IEnumerable<IXmlContextService> services)
        {
            Services = new List<IXmlContextService>(services);
        }

        public static Task<XmlDocument> Conversion(XmlDocument toConvert, IEnumerable<IXmlContextService> services = null, CancellationTokenSource tokenSource = null, TaskCreationOptions options = TaskCreationOptions.None)
        {
            Version initialVersion = WorkflowXmlServices.GetVersion(toConvert);
            return Task.Factory.StartNew(
                () =>
                {                    
                    if (tokenSource != null)
                        tokenSource.Token.ThrowIfCancellationRequested();                       
                    XmlDocumentConverter converter = new XmlDocumentConverter(services??new List<IXmlContextService>());
                    // If the document is already at the current version, no pass runs and the
                    // cleanup below edits the caller's document itself; otherwise each pass
                    // returns a new working copy.
                    XmlDocument result = toConvert;
                    // Each pass is given the working version v and its context targets Next(v);
                    // the loop stops once the working version is no longer below Versions.Current.
                    for (Version workingVersion = initialVersion;
                        workingVersion < WorkflowXmlServices.Versions.Current;
                        workingVersion = WorkflowXmlServices.Next(workingVersion))
                    {
                        if (tokenSource != null)
                            tokenSource.Token.ThrowIfCancellationRequested();                       
                        // The same converter, and so the same service instances, serves every
                        // pass, but each pass gets a fresh context.
                        result = converter.Process(result, new object[] { workingVersion }, tokenSource);
                    }
                    EnforceIgnorable(result);
                    StripEmptyXNames(result);
                    StripNamespaces(result);
                    return result;
                }, tokenSource != null ? tokenSource.Token : CancellationToken.None, options, TaskScheduler.Default);
        }

        /// <summary>
        /// Each document gets its own task, created inside the outer task with AttachedToParent and
        /// LongRunning. Task.WaitAll rethrows any failure as an AggregateException, and the results
        /// come back under the same keys.
        /// </summary>
        public static Task<IDictionary<string, XmlDocument>> Conversion(IDictionary<string, XmlDocument> toConvert, IEnumerable<IXmlContextService> services = null, CancellationTokenSource tokenSource = null)
        {
            TaskCreationOptions conversionTaskOptions = TaskCreationOptions.AttachedToParent;
            conversionTaskOptions |= TaskCreationOptions.LongRunning;            
            return Task.Factory.StartNew<IDictionary<string, XmlDocument>>(
                () =>
                {
                    Dictionary<string, Task<XmlDocument>> batch = new Dictionary<string, Task<XmlDocument>>();
                    Parallel.ForEach(toConvert, kvp =>
                    {
                        // The Select is lazy, so Clone runs only when the inner converter copies
                        // the list inside that document's task, which gives every document its own
                        // service instances.
                        IEnumerable<IXmlContextService> inputServices = services == null? new List<IXmlContextService>() : services.ToList().Select(s => s.Clone() as IXmlContextService);
                        // Dictionary is not thread-safe, so additions from the parallel loop are
                        // serialized; the loop only starts the tasks, and the waiting happens
                        // after it.
                        lock (batch)
                            batch.Add(kvp.Key, Conversion(kvp.Value, inputServices, tokenSource, conversionTaskOptions));
                    });
                    Task[] tasks = batch.Values.ToArray();
                    Task.WaitAll(tasks);
                    
                    return batch.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Result);
                }, tokenSource != null ? tokenSource.Token : CancellationToken.None);                
        }

        protected override XmlConversionContext GetContext(XmlDocument toProcess, object[] args)
        {
            // args holds a single element, the working version set by Conversion.
            return new XmlConversionContext(toProcess, args.First() as Version, Services.ToArray());
        }

        protected override IEnumerable<XmlNode> Process(XmlConversionContext context)
        {
            XmlNode node = null;
            IEnumerable<XmlNode> processRequired = new List<XmlNode>();
            XamlXReferenceService xReferenceService = context.GetService<XamlXReferenceService>();
            // The x-reference service belongs to the context, so references are loaded from the
            // pass's original document on the first node visited in each pass.
            if (!xReferenceService.IsLoaded)
                xReferenceService.LoadXReferences(context.OriginalDocument);
            
            PFXmlSchema schema = context.CurrentNode.GetSchema();
            // A node is converted only if it has a schema, that schema does not list the target
            // version, and the target lies beyond the schema's StartsAt. For example, a target at
            // or below StartsAt leaves the node unchanged.
            if (schema != null && !schema.XmlSupportedVersions.Contains(context.NextVersion) && context.NextVersion > schema.XmlSupportedVersions.StartsAt)
            {
                // The successor schema is tried first, and MadeObsoleteBy is consulted only when
                // there is no successor.
                PFXmlSchema next = schema.Next();
                if (next != null)
                {
                    if (!next.XmlSupportedVersions.Contains(context.NextVersion))
                    {
                        throw new InvalidOperationException(string.Format("Conversion Failed on Schema [{0}] - it does not support the target Version", next.GetType().FullName));
                    }
                    else
                    {
                        //perform la conversion
                        node = next.Convert(context.CurrentNode, context);
                        if (node == null)
                            throw new InvalidOperationException(string.Format("Conversion Failed on Schema [{0}]", next.GetType().FullName));
                        // PreProcess sees the converted node and the old node before the swap,
                        // while the old node is still in the tree.
                        next.PreProcess(node, context.CurrentNode, context);
                        // ReplaceChild needs a node owned by the current document, and
                        // ProceedToNode rejects nodes from other documents, so the result is
                        // imported first; the imported copy is the node whose children are
                        // returned.
                        node = context.CurrentDocument.ImportNode(node, true);
                        context.CurrentNode.ParentNode.ReplaceChild(node, context.CurrentNode);
                        // The match check runs after the node is placed in the tree, so a failure
                        // throws with the working copy already changed.
                        if (!next.IsMatch(node))
                            throw new Exception(string.Format("Conversion Failed on Schema [{0}]", next.GetType().FullName));
                        processRequired = next.ChildrenToProcess(node, context);
                    }
                }
                else
                {
                    PFXmlSchema obsoleteSchema = schema.MadeObsoleteBy();
                    if (obsoleteSchema != null)
                    {
                        node = (obsoleteSchema as IMakeObsolete).ConvertObsolete(context.CurrentNode, schema, context);
                        obsoleteSchema.PreProcess(node, context.CurrentNode, context);
                        node = context.CurrentDocument.ImportNode(node, true);
                        context.CurrentNode.ParentNode.ReplaceChild(node, context.CurrentNode);
                        if (!obsoleteSchema.IsMatch(node))
                            throw new Exception(string.Format("Obsolesence Conversion Failed from Schema [{0}] to Schema [{1}]", schema.GetType().FullName, obsoleteSchema.GetType().FullName));
                        processRequired = obsoleteSchema.ChildrenToProcess(node, context);
                    }
                    else
                    {
                        throw new InvalidOperationException("No migration path found to latest version");
                    }
                }
            }
            else
            {
                // A node that is not converted is passed over and its children are queued: the
                // schema chooses which ones, and a node without a schema yields all its child
                // elements.
                processRequired = schema == null? context.CurrentNode.ChildNodes.OfType<XmlElement>() : schema.ChildrenToProcess(context.CurrentNode, context);
            }
            // Null entries are dropped because the walk would fail when proceeding to them.
            return processRequired.Where(n => n != null);
        }

        /// <summary>
        /// Declares the sap, sap2010 and sads prefixes on the root when they are missing, and lists
        /// each of them in the markup-compatibility Ignorable attribute.
        /// </summary>
        protected static void EnforceIgnorable(XmlDocument document)
        {
            XmlNamespaceManager namespaces = new XmlNamespaceManager(document.NameTable);
            if (!document.DocumentElement.HasAttribute("xmlns:sap"))
            {
                namespaces.AddNamespace("sap", "http://schemas.microsoft.com/netfx/2009/xaml/activities/presentation");
                document.DocumentElement.SetAttribute("xmlns:sap", "http://schemas.microsoft.com/netfx/2009/xaml/activities/presentation");
            }

            if (!document.DocumentElement.HasAttribute("xmlns:sap2010"))
            {
                namespaces.AddNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation");
                document.DocumentElement.SetAttribute("xmlns:sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation");
            }

            if (!document.DocumentElement.HasAttribute("xmlns:sads"))
            {
                namespaces.AddNamespace("sads", "http://schemas.microsoft.com/netfx/2010/xaml/activities/debugger");
                document.DocumentElement.SetAttribute("xmlns:sads", "http://schemas.microsoft.com/netfx/2010/xaml/activities/debugger");
            }

            // The manager is created in this method and never binds pfIgnorable, so this block
            // runs on every call.
            if (!namespaces.HasNamespace("pfIgnorable"))
            {
                namespaces.AddNamespace("pfIgnorable", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                // Prefixes already listed are kept; each prefix added carries a trailing space.
                string ignorable = document.DocumentElement.GetAttribute("Ignorable", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                // GetAttribute gives an empty string when the attribute is absent, and a null
                // separator splits on whitespace. For example, "x" becomes "x sap sap2010 sads ",
                // and "sap" becomes "sap sap2010 sads ".
                string[] listed = ignorable.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                foreach (string prefix in new[] { "sap", "sap2010", "sads" })
                    if (!listed.Contains(prefix))
                        ignorable += (ignorable.Length == 0 || char.IsWhiteSpace(ignorable[ignorable.Length - 1]) ? "" : " ") + prefix + " ";
                document.DocumentElement.SetAttribute("Ignorable", "http://schemas.openxmlformats.org/markup-compatibility/2006", ignorable);
            }
        }
        protected static void StripEmptyXNames(XmlDocument document)
        {
            if (document.HasChildNodes)
            {
                // The matches are copied to a list before any attribute is removed, and OfType
                // drops the document node and the other non-element nodes.
                foreach (XmlElement element in document.SelectNodes("/descendant-or-self::node()").OfType<XmlElement>().ToList())
                {
                    if (element.HasAttribute("Name", "http://schemas.microsoft.com/winfx/2006/xaml") && element.GetAttributeNode("Name", "http://schemas.microsoft.com/winfx/2006/xaml").Value == string.Empty)                    
                        element.Attributes.RemoveNamedItem("Name", "http://schemas.microsoft.com/winfx/2006/xaml");                    
                }
            }
        }
        /// <summary>
        /// Removes xmlns and xmlns:prefix declarations from every element except the root. The root
        /// keeps those EnforceIgnorable added, and element namespace URIs are not changed by this.
        /// </summary>
        protected static void StripNamespaces(XmlDocument document)
        {
            if (document.HasChildNodes)
            {
                foreach (XmlElement element in document.SelectNodes("/descendant-or-self::node()").OfType<XmlElement>().ToList())
                    if (element != document.DocumentElement)
                        foreach (string attributeID in GetXMLNSAttributes(element))
                            element.Attributes.RemoveNamedItem(attributeID);
            }
        }
        /// <summary>
        /// Returns the names of an element's namespace declarations, such as "xmlns" or "xmlns:x",
        /// and an empty list for the root.
        /// </summary>
        protected static List<string> GetXMLNSAttributes(XmlElement node)
        {
            if (node != node.OwnerDocument.DocumentElement)
                return node.Attributes.OfType<XmlNode>().Where(x => x.Prefix == "xmlns" || x.Name == "xmlns").Select(x => x.Name).ToList();
            return new List<string>();
        }
    }
}
