/*
 * DocumentXmlReader applies the XPath-to-row logic of ConfigurableXmlReader to a
 * ConnectionStringBuilder cursor. The constructor stores the context and the cursor. Each
 * overridden accessor casts Cursor to ConnectionStringBuilder and forwards to the call of the same
 * purpose, so the base class's path expansion and row building work unchanged. Sub-document
 * accessors report none: null names and segments and a count of zero.
 */
namespace DynamoDbConnector
{
	internal class DocumentXmlReader : ConfigurableXmlReader {

		// Reads the given document cursor into the given map model
		public DocumentXmlReader(ConnectorContext context, ConnectionStringBuilder cursor) {
            // Both are needed before any query, since every accessor casts and calls Cursor and
            // GetValues reads entries from Source.
            Source = context;
			Cursor = cursor;
		}

		// number of attributes
		public override int CursorCount() {
            // Counts the attributes of the node last selected with SetXPath.
            return ((ConnectionStringBuilder)Cursor).GetAttrCount();
		}

		// attribute name
		public override string GetNodeName(int index) {
            return ((ConnectionStringBuilder)Cursor).GetAttrLocalName(index);
		}

		public override string GetNodeValue(int index) {
            // Reports GetAttrName, whereas GetNodeName reports GetAttrLocalName.
            return ((ConnectionStringBuilder)Cursor).GetAttrName(index);
		}
		
		// attribute namespace
		public override string GetNodeNamespace(int index) {
            return ((ConnectionStringBuilder)Cursor).GetAttrNamespace(index);
		}

		// attribute value
		public override string GetNodeContent(int index) {
            return ((ConnectionStringBuilder)Cursor).GetAttrValue(index);
		}

		// number of children
		public override int GetXPathCount() {
            // Reports how many children the current node has; the base class uses this count to
            // expand paths and to decide whether a child is a leaf.
            return ((ConnectionStringBuilder)Cursor).GetChildCount();
		}

		// child name
		public override string GetNodeQualifiedName(int index) {
            return ((ConnectionStringBuilder)Cursor).GetChildName(index);
		}

		// child namespace
		public override string GetNodeUri(int index) {
            return ((ConnectionStringBuilder)Cursor).GetChildNamespaceUri(index);
		}

		// child prefix
		public override string GetNodePrefix(int index) {
            return ((ConnectionStringBuilder)Cursor).GetChildPrefix(index);
		}

		public override string GetNodeLocalName(int index) {
            return ((ConnectionStringBuilder)Cursor).GetChildLocalName(index);
		}

		// current element name
		public override string GetCurrentName() {
            return ((ConnectionStringBuilder)Cursor).GetName();
		}

		public override string GetCurrentValue() {
            return ((ConnectionStringBuilder)Cursor).GetValue();
		}

		public override string GetCurrentBase() {
            return ((ConnectionStringBuilder)Cursor).GetNamespace();		
		}
		
		// path of the current node
		public override string GetCurrentNode() {
            // FindNodePaths returns this path as is when asked for the root.
            return ((ConnectionStringBuilder)Cursor).GetPath();
		}

		// moves to the given path
		public override void SetXPath(string path) {
            ((ConnectionStringBuilder)Cursor).SetXPath(path);
		}

		public override string GetResponseHeader() {
			return ((ConnectionStringBuilder)Cursor).GetHeader();		
		}

		public override string GetAttributeValue() {
			return ((ConnectionStringBuilder)Cursor).GetInnerXml();
		}

		// text of the current element
		public override string GetTextValue() {
			return ((ConnectionStringBuilder)Cursor).GetText();			
		}

		internal string LookupKey(string key) {
			// Forwards a key lookup to the cursor; the base reader has no matching accessor.
			return ((ConnectionStringBuilder)Cursor).Lookup(key);
		}

        // sub-documents are not supported
		public override string GetAttributeName(int index) {
			// Returning null here, and 0 and null below, makes every caller see no sub-documents.
			string result = null;
			return result;
		}

		public override int GetAttributeCount() {
			int result = 0;
			return result;
		}

		public override string GetSegment(int index) {
			string result = null;
			return result;
		}
	}
}
