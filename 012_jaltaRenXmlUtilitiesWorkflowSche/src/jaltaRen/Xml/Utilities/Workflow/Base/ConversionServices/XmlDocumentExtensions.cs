/*
 * Visits every node of a document depth-first, each node before its children. The walk starts from
 * the document's children rather than the document itself. Nothing happens when the document or
 * the visitor is null.
 */
using System;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices
{
    public static class XmlDocumentExtensions
    {
        public static void IterateThroughAllNodes(this XmlDocument doc, Action<XmlNode> elementVisitor)
        {
            if (doc != null &&
                elementVisitor != null)
            {
                foreach (XmlNode node in doc.ChildNodes)
                    doIterateNode(node, elementVisitor);
            }
        }

        private static void doIterateNode(XmlNode node, Action<XmlNode> elementVisitor)
        {
            elementVisitor(node);
            foreach (XmlNode child in node.ChildNodes)
                doIterateNode(child, elementVisitor);
        }
    }
}
