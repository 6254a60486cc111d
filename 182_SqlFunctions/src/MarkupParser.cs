using System;

namespace SqlFunctions
{
	/// <summary>
	/// SAX Parser for HTML streams
	/// </summary>
	internal sealed class MarkupParser : ConfigurableBase
	{

		/// <summary>
		/// Default (empty) prefix, URI pair
		/// </summary>
		private NamespaceDeclaration3 emptyNamespace = new NamespaceDeclaration3("","");

		/// <summary>
		/// Current lexer state
		/// </summary>
		private int state = 0;

		/// <summary>
		/// Last char read
		/// </summary>
		private char lastChar = '\0';

		/// <summary>
		/// Char read previous to the last
		/// </summary>
		private char previousChar = '\0';

		/// <summary>
		/// Text content buffer
		/// </summary>
		private TextBuilder text = null;

		/// <summary>
		/// Entity reference name buffer
		/// </summary>
		private TextBuilder entityName = null;


		/// <summary>
		/// Name buffer
		/// </summary>
		private TextBuilder nameBuffer = null;

		/// <summary>
		/// Resolved entity value buffer
		/// </summary>
		private TextBuilder valueBuffer = null;

		/// <summary>
		/// Copy of the whole parsed input
		/// </summary>
		protected internal TextBuilder copyBuffer = null;


		/// <summary>
		/// Name read for the current element
		/// </summary>
		private string elementName = null;

		/// <summary>
		/// Name read for the current attribute
		/// </summary>
		private string attributeName = null;

		/// <summary>
		/// Indicates if we are processing namespaces
		/// </summary>
		private bool processNamespaces = false;

		/// <summary>
		/// Indicates if we are building a DOM tree
		/// </summary>
		private bool buildDom = false;

		/// <summary>
		/// Indicates if HTML comments are recognized as comments
		/// </summary>
		private bool htmlComments = false;

		/// <summary>
		/// Element nesting information
		/// </summary>
		protected internal ObjectList openElements = null;
		
		/// <summary>
		/// Namespace operating scopes information
		/// </summary>
		protected internal ObjectList namespaceScopes = null;
		
		/// <summary>
		/// Namespace declarations for current element
		/// </summary>
		protected internal ObjectList nodeList = null;

		/// <summary>
		/// Table of pooled qualified names
		/// </summary>
		protected internal NameTable nameCache = new NameTable();

		/// <summary>
		/// Indicates if namespace declarations are collected for the current element
		/// </summary>
		private bool collectNamespaceDeclarations = true;
		
		/// <summary>
		/// Current xpath (as analyzed when ResolveXPathOnSet == true)
		/// </summary>
		private string currentXPath = "";
		
		/// <summary>
		/// Resolve XPath on query specification
		/// </summary>
		private bool resolveXPathOnSet = true;


		/// <summary>
		/// Attributes for current tag
		/// </summary>
		protected internal ObjectList attributeEntries = null;
		
		/// <summary>
		/// Current DOM node (the last opened element)
		/// </summary>
		protected internal ElementNode rootNode = null;
		
		/// <summary>
		/// DOM tree node matching current XPath
		/// </summary>
		protected internal ElementNode contextNode = null;

		/// <summary>
		/// xmlns prefix inside current element
		/// </summary>
		private NamespaceDeclaration3 currentNamespace = null;



		private string extraNameChars = "";
		private string extraWhitespaceChars = "";
		private int prefixFlags = 0;
		private static bool SelfClosing = true;
		private static bool NotSelfClosing = false;
		private bool flushOnNewLine = true;
		private bool insideScript = false;
		/// <summary>
		/// Current offset in UTF16 code units inside parsed text
		/// </summary>
		internal int charPosition = 0;
		/// <summary>
		/// Offset in UTF16 code units of the '&lt;' that opened the current tag
		/// </summary>
		private int tagStartPosition = 0;
		private static RegexFactory attributePattern = new RegexFactory("(\\w*)=(\"|')?((?:(?<=')[^']*)|(?:(?<=\")[^\"]*)|[\\w]*)\\2?");
		/// <summary>
		/// Receiver of the parse events
		/// </summary>
		private IMarkupHandler handler = null;

		internal int lineNumber = 1;

		internal int unusedCounter = 0;

		internal int tagEndPosition = 0;

		internal string dataTypeName = "string-data";

		internal string defaultPrefix = "";

		/// <summary>
		/// Only names starting with this prefix are treated as tags
		/// </summary>
		private string namespaceFilter = null;

		/// <summary>
		/// Constructor object
		/// </summary>
		/// <param name="eventHandler">Receiver of the parse events</param>
		/// <param name="configuration">Passed to the base class</param>
		public MarkupParser( object eventHandler, object configuration ) : base( configuration )
		{
			if ( eventHandler is IMarkupHandler ) handler = ( IMarkupHandler ) eventHandler;
			this.Initialize( );
		}

		
		/// <summary>
		/// Set/Get properties specific to this parser
		/// </summary>
		/// <param name="option">property to set or get</param>
		/// <returns> May be success/failure code</returns>
		protected internal override string ApplyProperty( CommandLineOption option )
		{
			// IgnoreBadAttributePrefixes, IgnoreBadElementPrefixes, CacheContent, HTMLComments

			if ( option.MatchesName("IgnoreBadAttributePrefixes") ) 
			{
				// A flag-only option returns the current value as a string. Otherwise the value is
				// set and the empty string is returned.
				if ( option.IsFlag() ) return "" + this.GetCharset();
				this.SetIgnoreAttributePrefixes( option.GetBoolValue() );
			}
			else if ( option.MatchesName("IgnoreBadElementPrefixes") ) 
			{
				if ( option.IsFlag() ) return "" + this.ThrowPendingException();
				this.SetIgnoreElementPrefixes( option.GetBoolValue() );
			}
			else if ( option.MatchesName("CacheContent") ) 
			{
				if ( option.IsFlag() ) return "" + this.IsCachingContent();
				this.SetCacheContent( option.GetBoolValue() );
			}
			else if ( option.MatchesName("HTMLComments") ) 
			{
				if ( option.IsFlag() ) return "" + this.htmlComments;
				this.htmlComments = option.GetBoolValue();
			}
			else if ( option.MatchesName("ResolveXPathOnSet"))
			{
				if (option.IsFlag()) return "" + this.resolveXPathOnSet;
				this.resolveXPathOnSet = option.GetBoolValue();
			}
			else return base.ApplyProperty( option );

			return "";
		}

		/// <summary>
		/// Bit 1 of prefixFlags governs attribute prefix errors and bit 2 governs element prefix
		/// errors; see ResolveAttributeNamespace and ResolveElementNamespace.
		/// </summary>
		public void SetIgnoreAttributePrefixes( bool value )	{ this.prefixFlags = value   ? ( this.prefixFlags | 1 ) : ( this.prefixFlags & ~1 ); }
		public bool GetCharset( )							{ return ( this.prefixFlags & 1 ) != 0; }
		public void SetIgnoreElementPrefixes( bool value )	{ this.prefixFlags = value   ? ( this.prefixFlags & ~2 ) : ( this.prefixFlags | 2 ); }
		public bool ThrowPendingException( )				{ return ( this.prefixFlags & 2 ) == 0; }

		/// <summary>
		/// Parser's main initializer
		/// </summary>
		private void Initialize( )
		{
			this.text  = new TextBuilder( );
			this.entityName  = new TextBuilder( 16 );
			this.nameBuffer	   = new TextBuilder( 16 );
			this.valueBuffer    = new TextBuilder( 16 );
			this.openElements  = new ObjectList( );
			this.namespaceScopes  = new ObjectList( );
			this.attributeEntries = new ObjectList( );
			this.nodeList  = new ObjectList( );
			this.ResetState( );
		}

		/// <summary>
		/// Initializes parser for new processing
		/// </summary>
		private void ResetState( )
		{
			this.state = 0;
			// lastChar starts as a space, so the first character is never mistaken for following
			// '<', '/', '?' or ']'.
			this.lastChar = ' ';
			this.previousChar = ' ';
			this.insideScript = false;
			this.text.SetLength( 0 );
			this.entityName.SetLength( 0 );
			this.nameBuffer.SetLength( 0 );
			this.valueBuffer.SetLength( 0 );
			this.elementName = "";
			this.attributeName = "";
			this.charPosition = 0;
			this.lineNumber = 1;
			this.tagStartPosition = 0;
			this.openElements.Clear( );
			this.namespaceScopes.Clear( );
			this.rootNode  = null;
			this.contextNode = null;
			this.attributeEntries.Clear( );
			this.nodeList.Clear( );
			this.currentNamespace = this.emptyNamespace;
			if ( this.copyBuffer != null ) this.copyBuffer.SetLength( 0 );
            this.SetCharset("utf-8");
		}

		/// <summary>
		/// Number of current tag's attributes found (Internal Use Only)
		/// </summary>
		/// <returns></returns>
		internal int GetAttributeCount( )	
			{ return this.attributeEntries.ItemCount( ); }

		/// <summary>
		/// The name of an attribute for current element (Internal Use Only)
		/// </summary>
		/// <param name="index">attribute index</param>
		/// <returns></returns>
		internal string GetAttributeNameAt( int index ) 	
		{ QualifiedAttribute attribute = ( QualifiedAttribute ) this.attributeEntries.ItemAt( index ); return attribute.GetLocalName( );  }

		/// <summary>
		/// The value of an attribute for current element (Internal Use Only)
		/// </summary>
		/// <param name="index">attribute index</param>
		/// <returns></returns>
		internal string GetAttributeValueAt( int index ) 	
		{ QualifiedAttribute attribute = ( QualifiedAttribute ) this.attributeEntries.ItemAt( index ); return attribute.GetValue( ); }

		/// <summary>
		/// Parses the given text
		/// </summary>
		/// <param name="input">text to parse</param>
		public void GetConfigProperty( string input )	
			{ this.WriteString( input ); }

		/// <summary>
		/// Specify whether parser should cache input content (used by IsCachingContent())
		/// </summary>
		/// <param name="value">true or false</param>
		public void SetCacheContent( bool value )	
			{ this.copyBuffer = value ? new TextBuilder( 65536 ) : null; }

		/// <summary>
		/// Indicates whether parser caches input content
		/// </summary>
		/// <returns>True or False</returns>
		public bool IsCachingContent( )				
			{ return this.copyBuffer != null; }

		/// <summary>
		/// Add info about the current attribute for current element
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="namespaceUri">Namespace</param>
		/// <param name="prefix">NS prefix</param>
		/// <param name="value">Value</param>
		internal void AddAttributeEntry( string name, string namespaceUri, string prefix, string value )
		{
			this.attributeEntries.Add( new QualifiedAttribute( name, namespaceUri, prefix, value ) );
		}

		/// <summary>
		/// Returns current element's namespace declaration count (Internal Use Only)
		/// </summary>
		/// <returns></returns>
		public int GetNodeListCount( )
			{ return nodeList.ItemCount( ); }

		/// <summary>
		/// Specify whether parser should build a DOM tree (this also turns on namespace processing)
		/// </summary>
		/// <param name="value">true or false</param>
		public void SetBuildDom( bool value )	
		{ 
			this.buildDom = value; 
			// DOM building needs resolved names, so it also turns on namespace processing, which
			// is never turned off here.
			if ( value ) this.processNamespaces = true; 
		}

		/// <summary>
		///  Returns current offset in UTF16 code units inside parsed text
		/// </summary>
		/// <returns></returns>
		public int GetCharPosition( )
		{
            return charPosition;
		}

		/// <summary>
		/// Lexer method
		/// </summary>
		/// <param name="input">Input stream to parse</param>
		public void WriteString( string input )
		{
			int length = input.Length;
			for ( int i = 0; i < length; ++i )
				this.ReadChar( input[ i ] );
		}

		/// <summary>
		/// Function caller for EOF events
		/// </summary>
		public void Reset( )
		{
			// Pending text is reported before the state is cleared, so trailing text at end of
			// input is not lost.
			this.FlushText( 0 );
			this.ResetState( );
			this.currentXPath = "";
			this.SetPendingException( null );
		}
		
		/// <summary>
		/// Retrieves the string based on the tag that is currently processed.
		/// </summary>
		/// <returns>The string based on the tag that is currently processed, otherwise return "" if don't find the current element</returns>
		public string GetContextText()
		{
			if (this.contextNode == null)
			{
				return "";
			}
			return this.contextNode.GetLocalName();
		}

        public string GetContextContent()
        {
            if (this.contextNode == null)
            {
                return "";
            }
            return this.contextNode.Content.ToString();
        }

		/// <summary>
		/// Locates a tag node from the current node, or from <see cref="rootNode"/> when the path starts with "/"
		/// </summary>
		/// <param name="path">the path to recursively walk</param>
		/// <returns>the locate tag node, otherwise return null if don't find the tag node</returns>
		public ElementNode SelectNode( string path )
		{
			bool fromRoot = false;

			// A leading '/' searches from rootNode. Otherwise the search starts at the current
			// context node when one is set.
			if ( path.StartsWith("/") )
			{
				fromRoot = true;
				path = StringUtil.Substring( path, 1 );
			}

			ElementNode startFrom = null;

			if ( !fromRoot && this.contextNode != null )
				startFrom = this.contextNode;
			else
				startFrom = this.rootNode;

			NodeSelector st = new NodeSelector( path, "/" );
			
			// A path with no segments returns the start node itself.
			if ( st.HasMoreTokens( ) && startFrom != null )
				startFrom = startFrom.SelectNodes( st, fromRoot );

			return startFrom;
		}
		
		/// <summary>
		/// Verifies the specified XPath and throws an exception if the xpath is invalid.
		/// </summary>
		/// <param name="path">the XPath to verify</param>
		public void SetXPath( string path )
		{
			if ( !this.TrySetXPath( path ) )
				throw new CodedException( 207, "Invalid XPath." );
		}

		/// <summary>
		/// Specifies the query as an XPath
		/// </summary>
		/// <param name="path">XPath query specification</param>
		/// <returns> true or false</returns>
		public bool TrySetXPath( string path )
		{
			// An empty path or "." is rejected without touching the tree. A tree is required for
			// anything else.
			if ( path == null || path.Equals("") || path.Equals(".") ) return false;			
			if ( this.rootNode == null )		throw new CodedException( 210, "DOM tree unavailable (set BuildDOM to true and reparse).");
		
			ElementNode newLocate = this.SelectNode( path );
			if (newLocate != null)
			{
				this.contextNode = newLocate;
				// After a match, the attribute and namespace accessors read from the selected node
				// rather than the last parsed tag.
				this.attributeEntries		= this.contextNode.Attributes;
				this.nodeList	= this.contextNode.NamespaceDeclarations;
				// With resolveXPathOnSet, the stored path is the node's own full path instead of
				// the one given.
				if ( this.resolveXPathOnSet ) path = newLocate.GetXPath();
				this.currentXPath  = path;
			}
			return newLocate != null;
		}

		public void SetNamespaceFilter( string filter ) 	{ this.namespaceFilter = filter; }


		/// <summary>
		/// Indicates whether char is whitespace.
		/// </summary>
		/// <param name="ch">The ch.</param>
		/// <returns>True if char is whitespace, otherwise false.</returns>
		private bool IsWhitespace( char ch )
		{
			return ( ch == ' ' || ch == '\t' || ch == '\n' || ch == '\r' || ch == 12 || ( this.extraWhitespaceChars.IndexOf( ch ) != -1 ) );
		}

		private bool IsNameChar( char ch )
		{
			return ( ( ch >= 'A' && ch <= 'Z' ) || ( ch >= 'a' && ch <= 'z' ) || ( ch >= '0' && ch <= '9' ) || ( ch == '.' || ch == '-' || ch == '_' || ch == ':' ) || ( this.extraNameChars.IndexOf( ch ) != -1 ) );
		}

		/// <summary>
		/// Determines whether the specified buffer is wanted.
		/// </summary>
		/// <param name="buffer"></param>
		/// <returns>
		/// <c>true</c> if the specified buffer is wanted; otherwise, <c>false</c>.
		/// </returns>
		private bool IsWantedName( TextBuilder buffer )
		{
			if ( namespaceFilter == null || buffer.ToString().StartsWith(namespaceFilter)  ) 
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Appends to text, the character.
		/// </summary>
		/// <param name="ch">Character to append.</param>
		private void AppendText( char ch )
		{
			this.text.Append( ch );
		}

		/// <summary>
		/// Appends to text, the str.
		/// </summary>
		/// <param name="str">Characters to append.</param>
		private void AppendText( string str )
		{
			this.text.Append( str );
		}

		/// <summary>
		/// Reports the buffered text to the handler and then clears the buffer.
		/// </summary>
		/// <param name="mode">
		/// The processing code that identifies which reporting method will be 
		/// used with this characters flush.
		/// The codes are:
		/// <list type="">
		///    <item>0 = text</item>
		///    <item>1 = whitespace</item>
		///    <item>2 = text, trailing whitespace reported separately</item>
		///    <item>3 = text, trailing whitespace kept in the buffer</item>
		/// </list>
		/// </param>
		private void FlushText( int mode )
		{
			if ( this.text.GetLength() == 0 ) return;
			switch ( mode )
			{
				case 0:
				{ 
					string content = this.text.ToString();
					this.NotifyText( content );
                    // Text goes to the innermost open node, so each node's Content holds only its
                    // direct text.
                    if (buildDom && rootNode != null) rootNode.Content.Append(content);
					break;
				}
				case 1:
				{	this.NotifyWhitespace( this.text.ToString() );
					break;
				}
				case 2:
				{
					int end = this.text.GetLength();
					while ( end > 0 && IsWhitespace( ConversionHelper.CharAt(text, end - 1))) --end;
					if ( end > 0 )
					{
						String str = ConversionHelper.SubstringOf(text, 0 , end );
						this.NotifyText( str );
                        if (buildDom && rootNode != null) rootNode.Content.Append(str);
					}

					if ( end < this.text.GetLength() ) this.NotifyWhitespace( ConversionHelper.SubstringFrom(text, end));
					break;
				}
				case 3:
				{
					int end = this.text.GetLength();
					while ( end > 0 && IsWhitespace( ConversionHelper.CharAt(text, end - 1))) --end;
					if ( end > 0 ) 
					{
						String str = ConversionHelper.SubstringOf(text, 0 , end);
						this.NotifyText( str );
                        if (buildDom && rootNode != null) rootNode.Content.Append(str);
					}
					// Trailing whitespace stays in a fresh buffer and is not reported. It can then
					// join whatever follows on the next line. The return skips the buffer clear
					// below, which would drop it.
					text = new TextBuilder(ConversionHelper.SubstringFrom(text, end));
					return;
				}

			}
			this.text.SetLength( 0 );
		}

		/// <summary>
		/// Resolves the buffered entity reference into the value buffer
		/// </summary>
		/// <param name="terminator">Character that ended the reference</param>
		private void ResolveEntity( char terminator )
		{
			this.FlushText( 0 );
			this.valueBuffer.SetLength( 0 );
			string name = this.entityName.ToString();
			if ( this.buildDom )
			{
				if ( name.Equals("lt") ) this.valueBuffer.Append( "<" );
				else if ( name.Equals("gt") ) this.valueBuffer.Append( ">" );
				else if ( name.Equals("amp") ) this.valueBuffer.Append( "&" );
				else if ( name.Equals("apos") ) this.valueBuffer.Append( "'" );
				else if ( name.Equals("quot") ) this.valueBuffer.Append( "\"" );
				else
				if ( name.StartsWith( "#" ) )
				{
					try
					{
						// Only decimal numeric references resolve here; for example, "&#65;" gives
						// 'A'. "&#x41;" fails to parse, the exception is swallowed, and the
						// literal fallback below is used.
						char num = ( char ) int.Parse(StringUtil.Substring( name, 1 ));
						this.valueBuffer.Append( num );
					}
					catch ( System.Exception ) {}
				}
			}
			if ( this.valueBuffer.GetLength() == 0 )
			{
				// An unresolved reference is kept literally, with ';' added only if ';' ended it.
				// For example, "&nbsp;" stays "&nbsp;" and "&x " becomes "&x". Without DOM
				// building, no reference is resolved here.
				this.valueBuffer.Append( '&' );// &
				this.valueBuffer.Append( name );
				if ( terminator == ';' ) this.valueBuffer.Append( terminator );
			}
			this.NotifyEntityReference( name, this.valueBuffer );
			this.entityName.SetLength( 0 );
		}

		private void StartElement( )
		{
			this.FlushText( 0 );
			this.elementName = this.nameBuffer.ToString();
			this.nameBuffer.SetLength( 0 );
			this.attributeName = "";			
			// Each start tag pushes one scope, even an empty one. CloseElement pops exactly one.
			this.PushNamespaceScope( );
			// Open element names are tracked only with namespaces on, which is the only case where
			// the balance check runs.
			if ( this.processNamespaces )
				this.openElements.Append( this.elementName );
		}


		private void EndAttributeName( )
		{
			this.attributeName	= this.nameBuffer.ToString();
			this.nameBuffer.SetLength( 0 );
		}


		private void EndAttribute( )
		{
			// Attributes starting with "xmlns" become namespace declarations, not attributes, when
			// namespaces are processed.
			if ( this.processNamespaces && this.attributeName.StartsWith("xmlns") )
			{
				string prefix = "";
				int colon	  = this.attributeName.IndexOf(":");
				// colon > 0 skips a leading colon. A plain "xmlns" declares the empty prefix.
				if ( colon > 0 )
				{
					prefix = StringUtil.Substring( this.attributeName, colon + 1);
				}
				string nsValue = this.nameBuffer.ToString();
				NamespaceDeclaration3 declaration = new NamespaceDeclaration3( nsValue, prefix );
				if ( prefix.Equals("xmlns") ) this.currentNamespace = declaration;
				if ( this.collectNamespaceDeclarations ) this.nodeList.Add( declaration );
				this.AddNamespace( declaration );
				this.CompareStrings( prefix, nsValue );
			}
			else
			{
				RoutePattern at = null;
				try
				{
					at = this.ResolveAttributeName( this.attributeName );
				}
				catch ( CodedException )
				{
					// An unresolvable attribute name is stored as given rather than aborting the
					// tag.
					at = new RoutePattern( this.attributeName );
				}
				this.AddAttributeEntry( at.Name, at.BasePath, at.Alias, this.nameBuffer.ToString() );
			}
			this.attributeName = "";
			this.nameBuffer.SetLength( 0 );
		}

		private void EndEmptyElement( )
		{
			this.nameBuffer.SetLength( 0 );
			// CloseElement reads the tag name from nameBuffer, so the element name is loaded there
			// first.
			this.nameBuffer.Append( this.elementName );
			this.OpenElement( MarkupParser.SelfClosing );
			this.CloseElement( MarkupParser.SelfClosing );
		}
			
		private void OpenElement( bool isEmpty )
		{
			RoutePattern name = null;
			if ( this.processNamespaces ) name = this.ResolveElementName( this.elementName );
			else			name = new RoutePattern( this.elementName );
			if ( StringUtil.EqualsIgnoreCase( this.elementName, "SCRIPT" ) ) 
			{
				this.insideScript = true;
			}
			this.NotifyStartElement( name.BasePath, name.Name, this.elementName, isEmpty );
			if (this.buildDom)
			{
				// rootNode is the innermost open element. The new node records the previous one as
				// its parent and is linked to it only when it closes.
				this.rootNode = new ElementNode( this.rootNode, name, 
					this.attributeEntries, this.nodeList, this.tagStartPosition, this.charPosition, this, this.lineNumber );
			}
			// Separate the attributes and namespace declarations of each tag
			this.attributeEntries = new ObjectList( );
			this.nodeList = new ObjectList( );
			this.elementName = "";
		}

		private void CloseElement( bool isEmpty )
		{
			this.FlushText( 0 );
			string tagName = this.nameBuffer.ToString();
			RoutePattern name = null;
			if ( this.processNamespaces ) name = this.ResolveElementName( tagName );
			else 			name = new RoutePattern( tagName );
			if ( this.insideScript && StringUtil.EqualsIgnoreCase( tagName, "SCRIPT" ) ) 
			{
				this.insideScript = false;
			}
			this.NotifyEndElement( name.BasePath, name.Name, tagName, isEmpty );
			// DOM construction
			if (this.buildDom && rootNode != null)
			{
				rootNode.CharOffset = charPosition;
				if (isEmpty)
					rootNode.OrdinalIndex = rootNode.LinePosition;
				else
					rootNode.OrdinalIndex = tagStartPosition;
				// The outermost element has no parent and is not replaced, so after the document
				// ends rootNode holds the top of the tree.
				if (rootNode.GetParent() != null)
				{
					rootNode.GetParent().AppendChild( rootNode );
					rootNode = rootNode.GetParent( );
				}
			}
			if ( this.processNamespaces )
			{
				// With namespaces on, every close tag must match the innermost open element. A
				// mismatched or extra close tag throws code 201.
				if( this.openElements.IsEmpty() || !tagName.Equals(this.openElements.PeekLast()) )
				{
					throw new CodedException( 201, "Unbalanced element tag: " + tagName );
				}
				this.openElements.Resize( this.openElements.ItemCount() - 1 );
				// Namespace end events for declarations made on this element are sent before its
				// scope is popped.
				ObjectList nsi = ( ObjectList ) this.namespaceScopes.GetItem( this.namespaceScopes.ItemCount() - 1 );
				if (nsi != null)
				{
					for (int i=0; i<nsi.ItemCount(); i++)
					{
						NamespaceDeclaration3 declaration = ( NamespaceDeclaration3 ) nsi.GetItem( i );
						this.NotifyNamespaceUri( declaration.GetValue() );
					}
				}
			}
			// The scope is always popped, so start and close tags must stay paired with
			// PushNamespaceScope in StartElement.
			this.PopNamespaceScope( );
			// The default namespace reverts to whatever the enclosing scopes declare, or null if
			// none do.
			currentNamespace = this.FindNamespace( "" );
			this.nameBuffer.SetLength( 0 );
		}

		private void EndComment( )
		{
			this.FlushText( 0 );
			this.NotifyComment( this.nameBuffer.ToString() );
			this.nameBuffer.SetLength( 0 );
		}

		private void EndXmlDeclaration( )
		{
			this.FlushText( 0 );
			string declaration = this.nameBuffer.ToString();
			// The declaration text after the first space is read as name=value pairs. An
			// "encoding" pair changes the charset used for text events.
			int i = declaration.IndexOf(" ");
			if ( i > -1 )
			{
				string att = StringUtil.Substring( declaration, i + 1 );
				MatchEnumerator match = MarkupParser.attributePattern.Matches( att );
				if ( match.HasMatch( ) )
				{
					do
					{
						string attName = match.GetGroupValue( 1 );
						string attValue = match.GetGroupValue( 3 );
						if ( StringUtil.EqualsIgnoreCase( attName, "encoding" ) )
						{
							this.SetCharset( attValue );
						}
						this.attributeEntries.Add( new QualifiedAttribute( attName, "", "", attValue ) );
					} 
					while ( match.MoveNext( ) );
				}
			}
			this.NotifyXmlDeclaration( declaration );
			// The declaration's pairs are only collected temporarily and are cleared so the next
			// element does not inherit them.
			this.attributeEntries.Clear( );
			this.nameBuffer.SetLength( 0 );
		}

		private void EndDeclaration( )
		{
			this.FlushText( 0 );
			this.NotifyDeclaration( this.nameBuffer.ToString() );
			this.nameBuffer.SetLength( 0 );		
		}

		private void EndCData( )
		{
			this.NotifyProcessingInstruction( this.nameBuffer.ToString().Trim(), this.text.ToString() );
			// Only a section named CDATA adds its content to the current DOM node.
			if ( this.buildDom && this.nameBuffer.ToString().Equals("CDATA") && rootNode != null )
				rootNode.Content.Append( this.text );
			this.nameBuffer.SetLength( 0 );
			this.text.SetLength( 0 );
		}

		private RoutePattern ResolveElementName( string qualifiedName )
		{
			RoutePattern name = this.LookupName( qualifiedName );
			if ( name != null )
			{
				string nsUri = this.ResolveElementNamespace( name.Alias );
				// A cached name can carry the URI of a scope that no longer applies. A differing
				// URI fetches or creates the matching entry.
				if ( nsUri != name.BasePath ) 
					name = this.GetOrAddName( qualifiedName, name.Alias, name.Name, nsUri );
			}
			else
			{
				string p = qualifiedName;
				int colon = p.IndexOf(':');
				string str2 = StringUtil.Substring( p, colon + 1 );
				string str3 = "";
				if ( colon > 0 )
				{
					str3 = StringUtil.Substring( p, 0, colon );
				}
				string nsUri = this.ResolveElementNamespace( str3 );
				name = this.GetOrAddName( qualifiedName, str3, str2, nsUri );
			}
			return name;
		}

		private string ResolveElementNamespace( string prefix )
		{
			NamespaceDeclaration3 declaration = this.FindNamespace( prefix );
			if ( declaration == null ) 
			{
				// Unknown element prefix
				CodedException error = new CodedException( 202, "Unknown element prefix (can't find namespace)." );
				// Bit 2 of prefixFlags turns an unknown element prefix into an exception.
				// Otherwise it is reported, and the empty URI is used.
				if ( ( this.prefixFlags & 2 ) != 0 ) throw error;
				this.ReportResult( error );
				return "";
			}
			return declaration.GetValue();
		}

		private string ResolveAttributeNamespace( string prefix )
		{
			// An attribute with no prefix has no namespace; the default namespace does not apply
			// to it.
			if ( prefix == null || prefix.Length == 0 )
				return "";
			NamespaceDeclaration3 declaration = this.FindNamespace( prefix );
			if ( declaration == null ) 
			{
				// Unknown attribute prefix
				CodedException error = new CodedException( 203, "Unknown attribute prefix (can't find namespace)." );
				// Bit 1 of prefixFlags does the same for attribute prefixes.
				if ( ( this.prefixFlags & 1 ) != 0 ) throw error;
				this.ReportResult( error );
				return "";
			}
			return declaration.GetValue();
		}

		private RoutePattern LookupName( string qualifiedName )
		{
			RoutePattern name = ( RoutePattern ) RuntimeHelper.GetDictionaryValue( this.nameCache, qualifiedName );
			return name;
		}

		internal RoutePattern GetOrAddName( string qualifiedName, string prefix, string localName, string namespaceUri )
		{
			string key = qualifiedName;
			// Names are cached under "qname:uri" and also under the bare qname, so LookupName can
			// find them. For example, "a:b" with URI "u" is stored as "a:b:u" and as "a:b".
			if ( namespaceUri != null && namespaceUri.Length > 0 )
				key += ":" + namespaceUri;
			RoutePattern name = ( RoutePattern ) RuntimeHelper.GetDictionaryValue( this.nameCache, key );
			if ( name == null ) 
			{
				name = new RoutePattern( prefix, localName, namespaceUri, qualifiedName );
				RuntimeHelper.SetDictionaryValue( this.nameCache, key, name );
				if ( namespaceUri != null && namespaceUri.Length > 0 )
				{
					RuntimeHelper.SetDictionaryValue( this.nameCache, qualifiedName, name );
				}
			}
			return name;
		}

		private void PopNamespaceScope( )
		{
			if ( this.namespaceScopes.ItemCount() > 0 )
				this.namespaceScopes.Resize( this.namespaceScopes.ItemCount() - 1);
		}


		private void PushNamespaceScope( )
		{
				// null marks a scope with no declarations. AddNamespace creates the list only on
				// the first declaration.
				this.namespaceScopes.Add( null );
		}

		private void AddNamespace( NamespaceDeclaration3 declaration )
		{
			int last = this.namespaceScopes.ItemCount() - 1;
			ObjectList nsi = ( ObjectList ) this.namespaceScopes.GetItem( last );
			if ( nsi == null )
			{
				nsi = new ObjectList( );
				this.namespaceScopes.SetItem( nsi, last );
			}
			nsi.Add( declaration );
		}

		private NamespaceDeclaration3 FindNamespace( string prefix )
		{
			prefix = prefix == null ? "" : prefix;
			// Scopes are searched from the innermost outward, so a nearer declaration hides an
			// outer one with the same prefix.
			for ( int scope = this.namespaceScopes.ItemCount() - 1; scope >= 0; scope-- )
			{
				ObjectList nsi = ( ObjectList ) this.namespaceScopes.GetItem( scope );
				if ( nsi == null ) continue;
				for ( int i = 0; i < nsi.ItemCount(); i++ )
				{
					NamespaceDeclaration3 declaration = ( NamespaceDeclaration3 ) nsi.GetItem( i );
					if ( prefix.Equals( declaration.GetPrefix() ) ) return declaration;
				}
			}
			return null;
		}

		private RoutePattern ResolveAttributeName( string qualifiedName )
		{
			RoutePattern name = this.LookupName( qualifiedName );
			if ( name != null )
			{
				string nsUri = this.ResolveAttributeNamespace( name.Alias );
				if ( nsUri != name.BasePath ) 
					name = this.GetOrAddName( qualifiedName, name.Alias, name.Name, nsUri );
			}
			else
			{
				string p = qualifiedName;
				string str3 = "";
				string str4 = "";
				int colon = qualifiedName.IndexOf(':');
				if ( colon > 0 )
				{
					str4 = StringUtil.Substring( qualifiedName, 0, colon );
					if ( str4.Equals( "xml" ) ) 
					{
						// The "xml" prefix is bound to its fixed namespace without any
						// declaration.
						str3 = "http://www.w3.org/XML/1998/namespace";
					}
					p = StringUtil.Substring( qualifiedName, colon+1 );
				}
				if ( str3.Length == 0 ) str3 = this.ResolveAttributeNamespace( str4 );
				name = this.GetOrAddName( qualifiedName, str4, p, str3 );
			}
			return name;
		}

		/// <summary>
		/// Sets the location of the passed character in the 
		/// parsed text UTF16 code units
		/// </summary>
		/// <param name="ch">Character</param>
		protected internal void ReadChar( char ch )
		{
			// save XML char
			if ( this.copyBuffer != null ) this.copyBuffer.Append( ch );
			if ( ch == '\n' ) ++this.lineNumber;
			++this.charPosition;

			this.ProcessChar( ch );
		}

		/// <summary>
		/// Processes the passed character according to the current 
		/// state of the parser.
		/// </summary>
		/// <param name="ch">Character</param>
		private void ProcessChar( char ch ) 
		{
			switch ( this.state )
			{
				case 8:
				case 0:
					if ( this.state == 8 )
					{
						// After tag: collect whitespace
						if ( this.IsWhitespace( ch ) )
						{
							this.AppendText( ch );
							break;
						}
						// Whitespace collected right after a tag is reported as whitespace, not
						// text, once a non-whitespace character arrives.
						this.FlushText( 1 );
						this.state = 0;
					}
					// Reading text
					switch ( ch )
					{
						case '&':
							// Begin reference
							this.entityName.SetLength( 0 );
							this.state = 14;
							break;
						case '<':
							// ReadChar has already advanced charPosition past the '<', so one is
							// subtracted. For example, a '<' that is the fifth character leaves
							// charPosition at 5 and records offset 4.
							this.tagStartPosition = this.charPosition - 1;
							// Text before a tag is split: its content goes out as text and its
							// trailing whitespace as whitespace.
							this.FlushText( 2 );
							this.nameBuffer.SetLength( 0 );
							this.state = 2;
							break;
						case '\n':
							this.AppendText( ch );
							// With flushOnNewLine, text is reported line by line, and the trailing
							// whitespace is kept for the next flush.
							if ( this.flushOnNewLine ) this.FlushText( 3 );
							break;
						default:
							this.AppendText( ch );
							break;
					}
					break;

				case 14:
					// Reference inside text
					if ( this.IsNameChar( ch ) || ch == '#' )
					{
						this.entityName.Append( ch );
					}
					else
					{
						this.ResolveEntity( ch );
						// The resolved value, or the literal reference, becomes part of the
						// surrounding text.
						this.AppendText( this.valueBuffer.ToString() );
						this.state = 0;
						if ( ch != ';' )
						{
							// The character that ended the reference is processed again in the
							// restored state. The early return matters because the nested call has
							// already updated lastChar and previousChar, and they must not be
							// overwritten a second time.
							this.ProcessChar( ch );
							return;
						}
					}
					break;

				case 15:
					// Reference inside attribute w/o quotes
					if ( this.IsNameChar( ch ) || ch == '#' )
					{
						this.entityName.Append( ch );
					}
					else
					{
						this.ResolveEntity( ch );
						this.nameBuffer.Append( this.valueBuffer.ToString() );
						this.state = 7;
						if ( ch != ';' )
						{
							this.ProcessChar( ch );
							return;
						}
					}
					break;

				case 16:
					// Reference inside attribute with '
					if ( this.IsNameChar( ch ) || ch == '#' )
					{
						this.entityName.Append( ch );
					}
					else
					{
						this.ResolveEntity( ch );
						this.nameBuffer.Append( this.valueBuffer.ToString() );
						this.state = 11;
						if ( ch != ';' )
						{
							this.ProcessChar( ch );
							return;
						}
					}
					break;

				case 17:
					// Reference inside attribute with "
					if ( this.IsNameChar( ch ) || ch == '#' )
					{
						this.entityName.Append( ch );
					}
					else
					{
						this.ResolveEntity( ch );
						this.nameBuffer.Append( this.valueBuffer.ToString() );
						this.state = 12;
						if ( ch != ';' )
						{
							this.ProcessChar( ch );
							return;
						}
					}
					break;

				case 2:
				case 1:
					if ( this.state == 2 )
					{
						// Begin of tag
						if ( this.processNamespaces && !this.IsNameChar( ch ) && ch != '/' && ch != '?' && ch != '!' )
						{
							// Not expected '<' char -- keep it as text
							this.AppendText('<');
							this.state = 0;
							this.ProcessChar( ch );
							return;
						}
						this.state = 1;
					}
                    // Reading element name...
					if ( this.IsNameChar( ch ) )
					{
						// ...buffer char
						this.nameBuffer.Append( ch );
					}
					else if ( ch == '!' )
					{
						// Special declaration element ( <!-- comment | <!DOCTYPE )
						this.nameBuffer.SetLength( 0 );
						// Text before "<!" is reported before the declaration is collected.
						this.FlushText( 0 );
						this.state = 22;
					}
					else if ( ch == '?' )
					{
						// Start special element ( <? )
						this.nameBuffer.SetLength( 0 );
						this.FlushText( 0 );
						this.state = 21;
					}
					else if ( ch == '/' && this.lastChar == '<' )
					{
						// End of tag ( </ )
						this.state = 13;
					}
					else if ( this.insideScript )
					{
						// Inside <SCRIPT>
						this.AppendText('<');
						this.AppendText( this.nameBuffer.ToString() );
						this.state = 0;
						this.ProcessChar( ch );
						return;
					}
					else if ( !this.IsWantedName( this.nameBuffer ) )
					{
						// Names outside namespaceFilter are not tags. The '<' and the name go back
						// into the text stream.
						this.AppendText('<');
						this.AppendText( this.nameBuffer.ToString() );
						this.state = 0;
						this.ProcessChar( ch );
						return;
					}
					else
					{
						// Start tag ( < )
						this.StartElement( );
						// lastChar is '/' only for the "<name/>" form, which gives a start and an
						// end event together.
						if ( ch == '>' )
						{
							// tag without attributes
							if ( this.lastChar == '/' ) this.EndEmptyElement( );
							else this.OpenElement( MarkupParser.NotSelfClosing );
							this.state = 8;
						}
						else
						{
							// attributes start
							this.state = 3;
						}
					}
					break;

				case 21:
					// Read XML declaration
					if ( ch == '>' && lastChar == '?' )
					{
						// Remove last '?'
						this.nameBuffer.SetLength( this.nameBuffer.GetLength() - 1 );
						this.EndXmlDeclaration( );
						this.state = 8;
					}
					else
					{
						this.nameBuffer.Append( ch );
					}
					break;

				case 22:
					// Read special
					if ( ch == '[' ) 
					{
						state = 25;				// Maybe <![CDATA[
					}
					else if ( ch == '-' )
					{
						// Maybe comment
						this.nameBuffer.Append( ch );
						state = 19;
					}
					else if ( ch == '>' )
					{
						state = 8;
					}
					else
					{
						// DOCYTPE
                        this.state = 23;
						this.nameBuffer.Append( ch );
					}
					break;

				case 19:
					// After "<!-"
					if ( ch == '-' )
					{
						// Comment start
						this.nameBuffer.SetLength( 0 );
						state = 20;
					}
					else
					{
						this.state = 23;
						this.nameBuffer.Append( ch );
					}
					break;

				case 20:
					// Comment
					if ( ch == '-' )
					{
						state = 30;
					}
					else
					{
						this.nameBuffer.Append( ch );
					}
					break;
				case 30:
					// Comment, after '-'
					if ( ch == '-' )
					{
						this.EndComment( );
						state = 31;
					}
					else
					{
						// Not the end of the comment, keep looking for it.
						this.nameBuffer.Append( this.lastChar );
						this.nameBuffer.Append( ch );
						state = 20;
					}
					break;
				case 31:
					// Comment, after "--"
					if ( this.htmlComments )
					{
						if ( ch == '-' )
						{
							// start another comment
                            state = 19;
							break;
						}
						// With HTML comments on, whitespace or another "--" may follow the "--".
						// Otherwise, only '>' is accepted.
						if ( char.IsWhiteSpace(ch) ) break;
					}
					if ( ch != '>' )
					{
						throw new CodedException( 204, "Invalid XML: extra characters in comment declaration." );
					}
					state = 8;
					break;

                case 25:
                    // Read CDATA
					if ( ch == '[' )
					{
                        // Read CDATA
						this.state = 24;
					}
					else if ( ch == '>' && lastChar == ']' )
					{
						// <![ CDATA [ ]]>
						this.nameBuffer.SetLength( this.nameBuffer.GetLength() - 1 );
						this.EndCData( );
						state = 0;
					}
					else
					{
						// Only CDATA is valid
						this.nameBuffer.Append( ch );
					}
					break;

				case 24:
					// Read CDATA
					if ( ch == '>' && this.lastChar == ']' && this.previousChar == ']' )
					{
						// Remove "]]" from end
						text.SetLength( text.GetLength() - 2 );
						this.EndCData( );
						state = 0;
					} 
					else 
					{
						text.Append( ch );
					}
					break;

				case 23:
					// Read DOCTYPE BEGIN
					if ( ch == '>' ) 
					{
						state = 8;
						this.EndDeclaration( );
					}
					else if (ch == '[' ) 
						{
                            // Inside '[' ']' or a quoted string, a '>' does not end the DOCTYPE.
                            state = 28;
                        } else if (ch == '"') {
                            state = 27;
                        } else if (ch == '\'') {
                            state = 26;
                        }
						this.nameBuffer.Append(ch);
					break;
				case 28:
					if (ch == ']') 
					{
						state = 23;
					}
					this.nameBuffer.Append(ch);
					break;
				case 26:
					if (ch == '\'') 
					{
						state = 23;
					}
					this.nameBuffer.Append(ch);
					break;
				case 27:
					if (ch == '"') 
					{
						state = 23;
					}
					this.nameBuffer.Append(ch);
					break;

				case 3:
					// Inside tag
					if ( this.IsWhitespace( ch ) || ch == '/' )
						// Ignoring spaces inside tag
						break;
					else if ( ch == '>' ) 
					{
						if ( this.lastChar == '/' )  	this.EndEmptyElement( );
						else 						this.OpenElement( MarkupParser.NotSelfClosing );
						this.state = 8;
					} 
					else
					{
						// Catch the attribute in <attrName =  "value">
						this.nameBuffer.Append( ch );
						this.state = 4;
					}
					break;

				case 4:
					// Reading attribute name
					if ( this.IsWhitespace( ch ) || ch == '>' || ch == '=' || ch == '/' ) 
					{
						this.EndAttributeName( );
						// Whitespace after a name may still be followed by '=', so the attribute
						// stays open in state 5.
						if ( this.IsWhitespace( ch ) )
						{
							this.state = 5;
							break;
						} 
						else 
							if ( ch != '=' ) this.EndAttribute( );
						if ( ch == '>' ) 
						{
							if ( this.lastChar == '/' )	this.EndEmptyElement( );
							else					this.OpenElement( MarkupParser.NotSelfClosing );
							this.state = 8;
						}
						else
							this.state = ( ch == '=' ) ? 6 : 3;
					}
					else
					{
						// Mutibyte name handling
						this.nameBuffer.Append( ch );
					}
					break;

				case 5:
					// After attribute 
					if ( this.IsWhitespace( ch ) ) 
						// Waiting for '=' jump spaces
						break;
					else if ( ch == '>' )
					{
						this.EndAttribute( );
						if ( this.lastChar == '/' ) this.EndEmptyElement( );
						else				   this.OpenElement( MarkupParser.NotSelfClosing );
						this.state = 8;
					} 
					else
						if ( ch == '=' ) 
						{
							// Waiting for attribute value
							this.state = 6;
						} 
						else
						{
							// Continue with the current tag
							this.EndAttribute( );
							this.nameBuffer.Append( ch );
							this.state = 4;	// Next attribute
						}
					break;

				case 6:
					if ( this.IsWhitespace( ch ) ) 
						// Waiting for '=' jump spaces
						break;
					else if ( ch == '>' )
					{
						// XML mode rejects an '=' without a value. HTML mode completes the
						// attribute with an empty value.
						if ( this.processNamespaces ) throw new CodedException( 204, "Invalid XML markup." );
						this.EndAttribute( );
						if ( this.lastChar == '/' ) this.EndEmptyElement( );
						else				   this.OpenElement( MarkupParser.NotSelfClosing );
						this.state = 8;
					} 
					else
						if ( ch == '\'' ) 	this.state = 11;
						else if ( ch == '"' ) this.state = 12;
						else if ( ch == '&' ) {
							this.entityName.SetLength( 0 );
							this.state = 15;
						} 
						else 
						{
							this.nameBuffer.Append( ch );
							this.state = 7;		//HTML: No quoted value
						}
					break;

				case 7:
					// Attribute w/o quotes ( HTML )
					if ( ch == '&' ) 
					{
						this.entityName.SetLength( 0 );
						this.state = 15;			//check the reference
					} 
					else if ( this.IsWhitespace( ch ) || ch == '>' )
					{
						// In an unquoted value ending in "/>", the '/' was buffered as value; it
						// is removed so the element can be treated as self-closing.
						if ( ch == '>' && this.lastChar == '/' )	this.nameBuffer.SetLength( this.nameBuffer.GetLength() - 1 );
						this.EndAttribute( );
						if ( ch == '>' ) 
						{
							if ( this.lastChar == '/' ) 	this.EndEmptyElement( );
							else 					this.OpenElement( MarkupParser.NotSelfClosing );
							this.state = 8;
						}
						else
							this.state = 3;
					} 
					else
					{
						this.nameBuffer.Append( ch );
					}
					break;

				case 11:
					// Attribute with '
					switch ( ch )
					{
						case '&' :
							// Begin reference
							this.entityName.SetLength( 0 );
							this.state = 16;
							break;
						case '\'':
							this.EndAttribute( );
							this.state = 3;
							break;
						default:
							// Buffer ref chars
							this.nameBuffer.Append( ch );
							break;
					}
					break;

				case 12:
					// Attribute with "
					switch ( ch )
					{
						case '&' :
							// Begin reference
							this.entityName.SetLength( 0 );
							this.state = 17;
							break;
						case '"':
							this.EndAttribute( );
							this.state = 3;
							break;
						default:
							// Buffer ref chars
							this.nameBuffer.Append( ch );
							break;
					}
					break;
                    
				case 13:
					// Reading close tag
					if ( this.IsNameChar( ch ) ) 
					{
						this.nameBuffer.Append( ch );
					}
					else
					{
						// The close tag name ended on this character, so state 29 handles the same
						// character.
						this.state = 29;
						this.ProcessChar( ch );
					}
					break;

				case 29:
					// End tag ( </ )
					if ( this.IsWhitespace( ch ) == false )
					{
						if ( this.IsWantedName( this.nameBuffer ) == false )
						{
							// Not a wanted tag: keep it as text
							this.AppendText( "</" );
							this.AppendText( this.nameBuffer.ToString() );
							this.state = 0;
							this.ProcessChar( ch );
							return;
						}
						else
						{
							this.CloseElement( MarkupParser.NotSelfClosing );				
							// Anything after the closing name other than '>' (for example, "</p
							// foo>") moves to state 18, which skips to the '>'.
							this.state = ( ch == '>' ) ? 8 : 18;				
						}
					}
					break;

				case 18:
					// End tag ( </ ...)
					if ( this.processNamespaces ) 
						throw new CodedException( 204, "Invalid XML markup." );
					if ( ch == '>' ) this.state = 0;
					break;
				default:
					break;
			}
			// lastChar and previousChar are updated only after the character is handled, so every
			// state that checks lastChar (the '/' before '>', the ']' before '>', the '-' of a
			// comment) sees the character before the current one.
			this.previousChar = this.lastChar;
			this.lastChar = ch;
			// Any exception recorded during this character is raised after the state and last
			// characters are updated.
			base.ThrowPendingException( );
		}

		/// <summary>
		/// Reports text content to the handler.
		/// </summary>
		/// <param name="content">Text content</param>
		public void NotifyText( string content )
		{
			// Text is encoded with the current charset, which an XML declaration can change
			// partway through.
			if ( this.handler != null ) this.handler.OnText( ConversionHelper.EncodeWithEncoding( content, base.GetCharset() ) );
		}

		/// <summary>
		/// Reports a namespace declaration to the handler.
		/// </summary>
		/// <param name="prefix">Namespace prefix</param>
		/// <param name="namespaceUri">Namespace URI</param>
		public void CompareStrings( string prefix, string namespaceUri )
		{
			if ( this.handler != null )	this.handler.OnNamespaceDeclaration( prefix, namespaceUri );
		}

		/// <summary>
		/// Reports the end of a namespace scope to the handler.
		/// </summary>
		/// <param name="namespaceUri">Namespace URI</param>
		public void NotifyNamespaceUri( string namespaceUri )
		{
			if ( this.handler != null )	this.handler.OnNamespaceEnd( namespaceUri );
		}

		/// <summary>
		/// Reports whitespace content to the handler.
		/// </summary>
		/// <param name="content">Content string.</param>
		public void NotifyWhitespace( string content )
		{
			if ( this.handler != null ) this.handler.OnWhitespace( content );
		}

		/// <summary>
		/// Lets the handler replace the value of an entity reference.
		/// </summary>
		/// <param name="name">Entity name</param>
		/// <param name="value">Entity value, updated with the handler's result</param>
		public void NotifyEntityReference( string name, TextBuilder value )
		{
			string[] result;
			if ( this.handler != null )
			{
				result = new string[1];
				result[0] = value.ToString();
				this.handler.OnEntityReference( name, result );
				// The handler may change result[0]. Whatever it leaves there replaces the entity
				// value used by the caller.
				value.SetLength( 0 );
				value.Append( result[ 0 ] );
			}
		}

		public void NotifyStartElement( string namespaceUri, string localName, string qualifiedName, bool isEmpty )
		{
			if ( this.handler != null ) this.handler.OnStartElement( namespaceUri, localName, qualifiedName, isEmpty );
		}

		/// <summary>
		/// Reports the end of an element to the handler.
		/// </summary>
		/// <param name="namespaceUri"></param>
		/// <param name="localName"></param>
		/// <param name="qualifiedName"></param>
		/// <param name="isEmpty"></param>
		public void NotifyEndElement( string namespaceUri, string localName, string qualifiedName, bool isEmpty )
		{
			if ( this.handler != null ) this.handler.OnEndElement( namespaceUri, localName, qualifiedName, isEmpty );
		}

		/// <summary>
		/// Reports an XML declaration ( &lt;? ... ?&gt; ) to the handler.
		/// </summary>
		/// <param name="declaration"></param>
		public void NotifyXmlDeclaration( string declaration )
		{
			if ( this.handler != null )	this.handler.OnXmlDeclaration( declaration );
		}

		/// <summary>
		/// Reports a comment to the handler.
		/// </summary>
		/// <param name="comment"></param>
		public void NotifyComment( string comment )
		{
			if ( this.handler != null )	this.handler.OnComment( comment );
		}

		/// <summary>
		/// Reports a marked section ( &lt;![NAME[ ... ]]&gt; ) to the handler.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="content"></param>
		public void NotifyProcessingInstruction( string name, string content )
		{
			if ( this.handler != null )	this.handler.OnSection( name, content );
		}

		/// <summary>
		/// Reports a declaration ( &lt;!DOCTYPE ... &gt; ) to the handler.
		/// </summary>
		/// <param name="declaration"></param>
		public void NotifyDeclaration( string declaration )
		{
			if ( this.handler != null ) this.handler.OnDeclaration( declaration );
		}

		/// <summary>
		/// Forwards a result code and its description to the handler.
		/// </summary>
		/// <param name="code">Result code</param>
		/// <param name="description">Description</param>
		public override void OnResult( int code, string description )
		{
			if ( this.handler != null )	this.handler.OnResult( code, description );
		}


	}


}
