/*
 * Describes x:Array for versions 7.X and 8.X, whose Type attribute holds a bare "prefix:Name"
 * instead of the 6.X markup extension. The constructor registers ConvertType for the Type
 * property. ConvertType reads the old 6.X value and resolves the namespace that its prefix stood
 * for in the original document. It then finds the prefix that the current document uses for that
 * namespace, which lets the value be rewritten to match the converted document's declarations.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas
{
    [PFXmlVersion("7.X-8.X")]
    [PFXmlName("Array", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ArraySchema7000 : ArraySchema6000
    {
        public ArraySchema7000()
        {
            Add<ArraySchema7000>();

            // Whenever the Type property is converted, its new value comes from
            // GetConvertedArrayType.
            Update<ArraySchema7000>(Type, ConvertType);
        }

        public override bool IsMatch(XmlNode node)
        {
            return XmlName.IsMatch(node) &&
                Regex.IsMatch(node.Attributes["Type"].Value, isMatchRgx);
        }

        /// <summary>
        /// The prefix and colon are both optional and ".+" can absorb the whole string, so this
        /// pattern accepts any non-empty value.
        /// </summary>
        private static string isMatchRgx = @"^(([^:]+)?:?(.+))$";

        /// <summary>
        /// Nodes from another XmlDocument cannot be appended directly. Each child is therefore
        /// deep-imported into the current document first, which keeps the array's items and their
        /// subtrees.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            foreach (XmlNode childNode in original.ChildNodes.OfType<XmlNode>())
            {
                converted.AppendChild(context.CurrentDocument.ImportNode(childNode, true));
            }
        }

        public static string GetConvertedArrayType(XmlNode arrayNode, XmlConversionContext context)
        {
            var nsService = context.GetService<XmlNamespaceService>();

            var oldType = ArraySchema6000.GetTypeString(arrayNode);

            // "s:String" splits into two parts and "String" into one. Any other part count leaves
            // the prefix empty and uses only the last part as the local name.
            var oldTypeNameParts = oldType.Split(':');

            string oldPrefix = oldTypeNameParts.Count() == 2 ? oldTypeNameParts.First() : string.Empty;

            if (oldTypeNameParts.Count() != 2)
            {

                var oldXaml = nsService[context.OriginalDocument].DefaultNamespace;

            }
            else
            {
                nsService[context.OriginalDocument].LookupNamespace(oldPrefix);
            }

            string newPrefix = string.Empty;

            // An unprefixed type lived in the original document's default namespace, so the prefix
            // comes from whatever the current document maps that namespace to.
            if (string.IsNullOrEmpty(oldPrefix))
            {
                newPrefix = nsService[context.CurrentDocument].LookupPrefix(nsService[context.OriginalDocument].DefaultNamespace);
                nsService[context.CurrentDocument].LookupNamespace(newPrefix);
            }
            else if (oldTypeNameParts.Count() == 2)
            {
                

                var oldNamespace = string.Empty;

                // A declaration on the array element itself takes priority. Only the text before
                // the first comma is kept, or the whole value when there is no comma.
                if((arrayNode as XmlElement).HasAttribute(string.Format("xmlns:{0}", oldPrefix)))
                {
                    oldNamespace = arrayNode.Attributes[
                        string.Format("xmlns:{0}",oldPrefix)]
                        .Value.Split(',').First();
                }
                else
                {
                    // Otherwise the first element in the original document whose qualified name
                    // equals the type string, such as "s:String", supplies the namespace.
                    oldNamespace = TryGetNamespace(context.OriginalDocument,oldType);

                    if (string.IsNullOrEmpty(oldNamespace))
                    {
                        // As a last resort, a schema is chosen whose local name matches the type's
                        // and that supports the next version. SingleOrDefault throws if more than
                        // one schema qualifies, and the code throws below if none does.
                        var schema = WorkflowXmlServices.Schemas.All.Values
                            .Where(s => s.XmlName.LocalName == oldType.Split(':').Last())
                            .DefaultIfEmpty(null)
                            .SingleOrDefault(s => s != null && s.XmlSupportedVersions.Contains(context.NextVersion));

                        if (schema != null)
                        {
                            oldNamespace = schema.XmlName.NamespaceUri;
                        }
                        else
                        {
                            throw new System.InvalidOperationException(string.Format("Cannot map Node Type '{0}'", oldType));
                        } 
                    }
                    else
                    {
                        oldNamespace = oldNamespace.Split(',').First();
                    }
                }

                // First, we grab all of the Namespaces currently defined in the XML
                // It is possible that a namespace in the original workflow XML actually does exist in the new workflow. 
                // This will result in iterating through and using the appropriate prefix. 
                var workflowNamespaces = nsService[context.CurrentDocument].GetNamespacesInScope(XmlNamespaceScope.All);

                // If this is a namespace that is mapped in the current document, look it up.
                if (workflowNamespaces.Values.Contains(oldNamespace))
                {
                    // A namespace already declared in the current document reuses its existing
                    // prefix, e.g. "sys" for the same URI turns "s:String" into "sys:String".
                    newPrefix = workflowNamespaces.Keys.First(k => workflowNamespaces[k] == oldNamespace);
                }
                // Look up the next name space using the Version Paradigm
                // if in the rare case that it did not exist in the previous version
                // then we throw a crash and burn exception.
                else if (oldNamespace != null)
                {
                    // This element is created only so its schema can be looked up; it is never
                    // inserted into the document.
                    var element = context.OriginalDocument
                        .CreateElement(oldTypeNameParts[0], oldTypeNameParts[1], oldNamespace);

                    var nextSchema = WorkflowXmlServices.GetSchema(element);

                    // When the type's schema does not support the next version, the element is
                    // converted with the following schema, and the prefix comes from the converted
                    // node.
                    if (nextSchema != null && !nextSchema.XmlSupportedVersions.Contains(context.NextVersion))
                    {
                        var updatedSchema = nextSchema.Next();

                        var updated = context.CurrentDocument.ImportNode(updatedSchema.Convert(element, context), true);

                        newPrefix = updated.Prefix;
                        var newns = updated.NamespaceURI;
                    }
                    else if (nsService[context.CurrentDocument].HasNamespace(element.NamespaceURI))
                    {
                        newPrefix = nsService[context.CurrentDocument].LookupPrefix(element.NamespaceURI);
                        var newns = element.NamespaceURI;
                    }
                    else
                    {
                        throw new System.Exception(string.Format("Namespace '{0}' not found", element.NamespaceURI));
                    }
                }
            }
            

            // An empty prefix returns the bare local name.
            if (!string.IsNullOrEmpty(newPrefix))
            {
                return string.Format("{0}:{1}", newPrefix, oldTypeNameParts.Last());
            }
            else
            {
                return oldTypeNameParts.Last();
            }
        }

        private static string TryGetNamespace(XmlDocument document, string name)
        {
            // The search covers every node from the root down but compares qualified names, so
            // "s:String" matches only elements written with that exact prefix. The method returns
            // null when nothing matches.
            var nodes = document.SelectNodes("/descendant-or-self::node()").OfType<XmlElement>().Where(xe => xe.Name == name);

            if(nodes.Count() == 0)
            {
                return null;
            }

            return nodes.First().NamespaceURI;
        }
        

        private static System.Func<XmlNode, XmlNode, XmlConversionContext, string> ConvertType
        {
            get
            {
                // The lambda hands its first argument to GetConvertedArrayType as the array node
                // and ignores the second.
                return (oldProp, newProp, context) =>
                {
                    return GetConvertedArrayType(oldProp, context);
                };
            }
        }
    }
}
