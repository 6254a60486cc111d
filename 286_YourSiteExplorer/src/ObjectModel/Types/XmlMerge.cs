using System.Xml;
using System.Xml.XPath;

namespace YourSiteExplorer.ObjectModel.Types
{
    /// <summary>
    /// Merges two XML documents of one shape (the default options profile and the user's): the
    /// result has every element of the first; an element that the second also has (same path, same
    /// position among its like-named siblings) takes the second's text and attributes when
    /// <c>preferSecond</c> is set; elements that only the second has are added.
    /// </summary>
    public static class XmlMerge
    {
        public static XmlDocument Merge(XPathDocument first, XPathDocument second, bool preferSecond)
        {
            var result = new XmlDocument();
            result.Load(first.CreateNavigator().ReadSubtree());
            var other = new XmlDocument();
            other.Load(second.CreateNavigator().ReadSubtree());
            if (result.DocumentElement == null) return other;
            if (other.DocumentElement == null || other.DocumentElement.Name != result.DocumentElement.Name) return result;
            MergeElement(result.DocumentElement, other.DocumentElement, preferSecond);
            return result;
        }

        private static void MergeElement(XmlElement target, XmlElement source, bool preferSecond)
        {
            if (preferSecond)
            {
                foreach (XmlAttribute attribute in source.Attributes)
                    target.SetAttribute(attribute.LocalName, attribute.NamespaceURI, attribute.Value);
                if (!HasElements(source) && !HasElements(target))
                    target.InnerText = source.InnerText;
            }

            foreach (XmlNode node in source.ChildNodes)
            {
                var child = node as XmlElement;
                if (child == null) continue;
                var match = Counterpart(target, source, child);
                if (match != null)
                    MergeElement(match, child, preferSecond);
                else
                    target.AppendChild(target.OwnerDocument.ImportNode(child, true));
            }
        }

        // The target's child with the same name at the same position among its like-named siblings.
        private static XmlElement Counterpart(XmlElement target, XmlElement source, XmlElement child)
        {
            int index = 0;
            foreach (XmlNode n in source.ChildNodes)
            {
                if (n == child) break;
                if (n is XmlElement && n.Name == child.Name) index++;
            }
            foreach (XmlNode n in target.ChildNodes)
            {
                if (!(n is XmlElement) || n.Name != child.Name) continue;
                if (index-- == 0) return (XmlElement)n;
            }
            return null;
        }

        private static bool HasElements(XmlElement element)
        {
            foreach (XmlNode n in element.ChildNodes)
                if (n is XmlElement) return true;
            return false;
        }
    }
}
