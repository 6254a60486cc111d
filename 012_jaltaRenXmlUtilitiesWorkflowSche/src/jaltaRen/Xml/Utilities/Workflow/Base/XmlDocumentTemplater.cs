/*
 * Produces a copy of a template document with refreshed identifiers and references, imported into
 * a target document.
 */
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Base
{
    public class XmlDocumentTemplater
        : XmlDocumentProcessor<XmlTemplateContext>
    {
        public readonly Version TemplateVersion;
        public readonly XmlDocument Template;
        public XmlDocumentTemplater(XmlDocument template)
        {
            Template = template;
            TemplateVersion = WorkflowXmlServices.GetVersion(template);
        }
        public XmlElement GenerateTemplate(XmlDocument owner)
        {
            // Each call walks a new clone of Template, so the template itself stays unchanged and
            // repeated calls give separate copies.
            return owner.ImportNode(Process(Template, new object[] { TemplateVersion }).DocumentElement, true) as XmlElement;
        }
        protected override XmlTemplateContext GetContext(XmlDocument template, object[] args)
        {
            return new XmlTemplateContext(template);
        }
        protected override IEnumerable<XmlNode> Process(XmlTemplateContext context)
        {
            PFXmlSchema schema = context.CurrentNode.GetSchema(TemplateVersion);
            if (schema != null)
            {               
                // Identifiers on a node are refreshed before its references are updated.
                schema.RefreshUniqueIdentifiers(context.CurrentNode, context);
                schema.UpdateReferences(context.CurrentNode, context);
            }
            // Every child node is visited, not only elements, and schemas are looked up by the
            // template's own version.
            return context.CurrentNode.ChildNodes.OfType<XmlNode>();
        }
    }
}
