/*
 * Reports a failed upgrade and carries the document, its version and the nodes involved.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
namespace jaltaRen.Xml.Utilities.Workflow.Base
{
    public class XmlConversionException
        : Exception
    {
        public Version XmlVersion { get; private set; }
        public XmlDocument Document { get; private set; }
        public List<XmlNode> ImplicatedNodes { get; private set; }
        
        /// <summary>
        /// The message gives only the count of implicated nodes, not the nodes themselves, and
        /// badNodes is enumerated twice: once for the count and once for the copied list.
        /// </summary>
        public XmlConversionException(XmlDocument document, Version version, IEnumerable<XmlNode> badNodes) 
            : 
            base(string.Format("Conversion was unable to upgrade from {0}\r\nImplicated Nodes:\r\n{1}", version.ToString(), badNodes.Count().ToString())) 
        { 
            Document = document;
            XmlVersion = version;
            ImplicatedNodes = new List<XmlNode>(badNodes);
        }
    }
}
