/*
 * Turns an XML string into one delimited string. The attribute value is parsed as a document, and
 * the XPath in the first argument selects nodes under the root. The inner text of each selected
 * node goes to CoreHelpers.BuildCsv with the separator from the second argument, or a comma. Any
 * parse or XPath failure is rethrown as a ToolkitException that names the XPath.
 */
using System;
using System.Xml;

namespace SqlFunctions
{
    internal class FlattenXmlFormatter : RequiredValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "([xpath[, separator]])]' desc='Flattens an XML string using the XPath to flatten with. A comma is used to separate the outputs by default, but this can be changed by specifying the third parameter.'>"

                 + "<input name='xpath' desc='The XPath used to select the nodes. The value of the nodes selected will be output in a token-separated list.' required='true'/>"
                 + "<input name='separator' desc='The token used to separate the items in the flattened response. If this is not specified it will be a comma.' default=','/>"
                 + "<output desc='Result of adding the specified parameter value to the attribute value.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Takes the attribute value of xml is string form and splits it up via the xpath specified by the attrvalue or by the first format parameter. 
         * The tokens are applied by the second parameter or the comma. */
        public override string Evaluate(string original, string[] args)
        {
            ObjectList nodeValues = new ObjectList();
            // Holds the separator, not a file name; it is a comma unless a second argument is
            // given.
            string file = ",";
            string val;

            // With empty input or no XPath argument, nothing is parsed and BuildCsv receives an
            // empty value list.
            if( !CoreHelpers.IsNullOrEmpty(original) && args.Length > 0 )
            {
                if( args.Length > 1 ) file = args[1];

                try
                {
                    XmlDocument doc = new XmlDocument();
                    // Clearing the resolver stops LoadXml from fetching external DTDs or entities
                    // that the input refers to.
                    doc.XmlResolver = null;
                    doc.LoadXml(original);

                    XmlNode root = doc.DocumentElement;

                    // Example: for "<r><a>1</a><a>2</a></r>" with XPath "a", the selected nodes
                    // give the values "1" and "2".
                    XmlNodeList nodes = root.SelectNodes(args[0]);

                    foreach( XmlNode node in nodes )
                    {
                        nodeValues.Add(node.InnerText);
                    }
                }
                catch (Exception e)
                {
                    throw new ToolkitException(CoreHelpers.GetExceptionMessage(e) + " For xpath = " + args[0]);
                }
            }
            
            ObjectList separator = new ObjectList();
            separator.Add(nodeValues);            
            string flatten = CoreHelpers.BuildCsv(separator, file, false);
            val = flatten;

            return val;
        }
    }
}
