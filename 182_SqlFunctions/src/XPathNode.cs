using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// A node of an XML tree with path based selection.
    /// </summary>
    internal sealed class XPathNode : CloneableBase2
    {
        #region Members

        private XPathNode parent;
        private XPathNode previousSibling;
        private XPathNode nextSibling;
        private XPathNode firstChild;
        private XPathNode lastChild;
        internal ObjectList2 Namespaces;
        internal ObjectList2 Attributes;
        internal int Position;
        internal int Index;
        internal int Depth;
        internal int Extent;
        private int childCount;
        private bool isRoot;
        private NodeName name;
        internal BufferBuilder TextBuffer = new BufferBuilder( 16 );

        #endregion

	    #region Constructors

	    public XPathNode()
	    {
		    this.Namespaces		= new ObjectList2();
		    this.Attributes = new ObjectList2();
		    this.name	= new NodeName();
		    this.isRoot	= true;
	    } // public XPathNode

        // parent: This node's parent (if any)
        // name: The name of this node
        // attributes:  The attribute collection for this node (excluding xmlns: attributes)
        // namespaces:  The collection of xmlns: attributes appearing in this node.
        // position: The position of this node
        // depth: The depth of this node

        internal	XPathNode( XPathNode parent, NodeName name, ObjectList2 attributes, ObjectList2 namespaces, int position, int depth )
	    {
		    this.parent			= parent;
		    this.name		= name;
		    this.isRoot		= false;
		    this.Attributes	= attributes;
		    this.Namespaces		= namespaces;
		    this.Position	= position;
		    this.Depth		= depth;
	    }//internal XPathNode

	    #endregion

	    #region Properties

	    public string GetLocalName()
	    {
		    string pv;
            pv		= this.name.FullName;
            return pv;
	    }//GetLocalName

	    public string GetPrefix()
	    {
            string pv;
		    pv		= this.name.Prefix;
            return pv;
	    }//GetPrefix

	    public string GetPath()
	    {
		    string pv;
		    pv		= "";
		    if ( this.parent != null )
		    {
			    pv		= this.parent.GetPath();
            }
		    pv		+= "/" + this.GetLocalName();
            return pv;
	    }//GetPath

	    public XPathNode GetParent()
	    {
            XPathNode pv;
            pv		= this.parent;
            return pv;
	    }//GetParent

	    public int GetChildCount()
	    {
            int pv;
            pv		= this.childCount;
            return pv;
	    }//GetChildCount

	    //*		Property		-		Collection-		GetChildren
	    //********************************************************************
	    //		Name-		Collection
	    //		Desc	-		Returns a collection of all of the children, in order, of this node.
	    //		Entry-	-		N/A
	    //		Exit	-	void	Returns a collection of all of the children, in order, of this node.
	    //		Notes	-		N/A
	    //*
	    public ObjectList2 GetChildren()
	    {
		    ObjectList2 children;
            XPathNode child;
		    children		= new ObjectList2(this.childCount);
		    child		= this.firstChild;
		    while (	child != null )
		    {
                children.Add(child);
                child		= child.nextSibling;
            }
            return children;
	    }//GetChildren


	    #endregion

	    #region Methods
	    //*		Method		-		/		FindNamespace
	    //********************************************************************
	    //		Name-		/
	    //		Desc	-		This method looks for an xmlns mapping for prefix, either in this node or in any nodes above it.
	    //		Entry-	-		<i>prefix</i> is the prefix
	    //		Exit	-	string		The namespace for <i>prefix</i>
	    //		Notes	-		N/A
	    //*
	    public string FindNamespace( string prefix )
	    {
		    int index;
            string pv;
		    for ( index = 0; index < this.Namespaces.CountItems(); index++ )
		    {
			    NamespaceDeclaration2 declaration;
			    declaration = (NamespaceDeclaration2)this.Namespaces.ElementAt( index );

                if ( declaration.GetPrefix().Equals( prefix ) || declaration.GetUri().Equals( prefix ) )
			    {
				    pv = declaration.GetUri();
				    goto EndOfFunction;
			    }
		    }

		    pv = this.parent != null ? this.parent.FindNamespace( prefix ) : "";

		    EndOfFunction:

            return pv;
	    }//FindNamespace

	    public XPathNode Select( StringTokenizer path, bool matchSelf )
	    {
		    XPathNode constructChildSpecifiedPath;
		    XPathNode pv;
		    string step;
		    pv = null;
		    step = path.NextToken();
		    int skip;

            if ( step.Equals( "." ) )
		    {//'this'
			    pv = this;
		    }
		    else if ( step.Equals( ".." ) )
		    {//'parent'
			    pv = this.parent;
		    }
		    else
		    {
			    int	position;
                int end;
			    end = 0;
			    skip = 0;
			    string predicate;
			    predicate = "";

			    if ( ( position = step.IndexOf( "[" ) ) > -1 )//operator exists
			    {
				    end		= step.IndexOf( "]", position );
				    predicate	= ByteArrayUtils.lE( step, position + 1, end ).Trim();
				    step			= ByteArrayUtils.lE( step, 0, position ).Trim();
			    }

			    if ( ( position = step.IndexOf( ":" ) ) != -1 )//namespace exists
			    {
				    string ns;
				    ns = this.FindNamespace( ByteArrayUtils.lE( step, 0, position ).Trim() );
				    if ( ns.Length == 0 )
				    {
					    return null;
				    }
				    if ( !ns.EndsWith( "/" ) )
				    {
					    ns += '/';
                    }
				    step = ns + ByteArrayUtils.sw( step, position + 1 ).Trim();
			    }

			    if ( step.Length <= 0 || !matchSelf || this.MatchesNodeName( step ) )
			    {
				    if ( predicate.Length > 0 && this.firstChild != null )
				    {
					    if ( IsNumber( predicate ) )
					    {
						    position = ParseNumber( predicate );
						    if ( position < 1 || position > this.childCount )
						    {
							    return null;
						    }
						    if ( !matchSelf )
						    {
							    //
							    // position is 1 based
							    //
							    pv	= this.firstChild;
							    while ( pv != null )
							    {
								    if ( pv.MatchesNodeName( step ) )
									    position--;
							    
								    if ( position == 0 )
								    {
									    break;
								    }
								    pv = pv.nextSibling;
							    }
						    }
						    else
						    {
							    if ( position != 1 )
							    {
								    return null;
							    }
						    }
					    }
					    else if ( predicate.StartsWith( "@" ) )
					    {
						    string attr_value;
						    string constraint;
						    attr_value			= "";
						    constraint		= "";
						    position	= predicate.IndexOf( "=", 1 );
						    if ( position > 1 )//attribute value pair exists
						    {
                                int last;
                                char quote;
							    attr_value			= ByteArrayUtils.lE( predicate, 1, position ).Trim();
							    position++;
							    last	= predicate.Length - 1;
							    quote = predicate[last];
							    if ( quote == '\"' || quote == '\'')
							    {
                                    while (predicate[position] == quote)
								    {
									    position++;
                                    }
							    }
							    quote	= predicate[last];
							    if ( quote == '\"' || quote == '\'')
							    {
                                    while (predicate[--last] == quote)
								    {
									    //NOP
								    }
							    }
							    constraint	= ByteArrayUtils.lE( predicate, position, last + 1 ).Trim();
						    }
						    else
						    {
							    attr_value			= ByteArrayUtils.sw( predicate, 1 ).Trim();
						    }

						    if ( !matchSelf )
						    {
							    pv = this.firstChild;
							    while ( pv != null  )
							    {
								    if ( pv.MatchesNodeName( step )	&& pv.HasAttribute( attr_value, constraint ) )
								    {
									    break;
								    }
								    pv = pv.nextSibling;
							    }
						    }
						    else
						    {
							    if ( !this.HasAttribute( attr_value, constraint ) )
							    {
								    return null;
							    }
						    }
					    }
					    else if ( predicate.StartsWith("last()") )
					    {
						    skip = 0;
						    if ( ( position = predicate.IndexOf( '-' ) ) > -1 )
						    {
							    string numberText;
							    numberText		= ByteArrayUtils.sw( predicate, position + 1 ).Trim();
							    if ( IsNumber(numberText) )
							    {
								    skip = ParseNumber(numberText);
							    }
							    else
							    {
								    return null;
							    }
						    }
						    pv = this.lastChild;
						    while( pv != null	)
						    {
							    if ( pv.MatchesNodeName(step) )
							    {
								    if ( skip == 0 )
								    {
									    break;
                                    }
								    skip--;
							    }
							    pv = pv.previousSibling;
						    }
					    }
					    else
					    {
						    return null;
					    }
				    }
				    else
				    {
					    if ( !matchSelf )
					    {
						    pv = this.firstChild;
						    while ( pv != null )
						    {
							    if ( pv.MatchesNodeName(step) )
							    {
								    break;
							    }
							    pv		= pv.nextSibling;
						    }
					    }
				    }
			    }
			    else
			    {
				    return null;
			    }
		    }

            if ( matchSelf )
		    { 
			    pv		= this;
		    }

		    if ( path.HasMoreTokens() && pv != null )
		    {
			    constructChildSpecifiedPath = pv.Select(path, false );
		    }
		    else
		    {
			    constructChildSpecifiedPath = pv;
		    }

            return constructChildSpecifiedPath;
        }//Select

        //*		Method		-		/		MatchesNodeName
	    //********************************************************************
	    //		Name-		/
	    //		Desc	-		Returns <b>true</b> if <i>name</i> is empty, "*" or matches the name of this node.
	    //		Entry-	-		<i>name</i> is a string representing the key we are looking for.
	    //		Exit	-	bool
	    //		Notes	-		N/A
	    //*
	    public bool MatchesNodeName( string name )
	    {
            bool pv;
		    if ( name.Length == 0 || name.Equals("*") )
		    {
			    pv = true;
		    }
		    else
		    {
			    pv = this.name.Matches( name );
		    }
            return pv;
	    }//MatchesNodeName

	    //*		Method		(Private)	-		/		IsNumber
	    //********************************************************************
	    //		Name-		/
	    //		Desc	-		Verifies <i>text</i> is a number and not a string.
	    //		Entry-	-		<i>text</i> is the potential decimal.
	    //		Exit	-	bool
	    //		Notes	-		N/A
	    //*
	    private static bool IsNumber( string text )
	    {
		    int index;
            bool pv;
		    for ( index = 0; index < text.Length; index++ )
		    {
			    if ( !Char.IsDigit( text[index] ) )
			    {
				    pv = false;
				    goto EndOfFunction;
			    }
		    }
            
		    pv = true;

            EndOfFunction:

		    return pv;
	    }//IsNumber

	    private static int ParseNumber( string text )
	    {
		    int number;
		    int index;
		    int pv;
		    number	= 0;
		    for ( index = 0; index < text.Length; index++ )
		    {
			    number	= ( number * 10 ) + ( text[index] - '0' );
		    }
		    pv = number;
            return pv;
	    }//ParseNumber

	    //*		Method		-		/		HasAttribute
	    //********************************************************************
	    //		Name-		/
	    //		Desc	-		Returns true if an attribute named <i>name</i> (optionally with a prefix) has the value <i>value</i>
	    //		Entry-	-		<i>name</i> is the attribute name, <i>value</i> the value we are looking for.
	    //		Exit	-	bool	
	    //		Notes	-		N/A
	    //*
	    public bool HasAttribute( string name, string value )
	    {
		    string prefix;
		    prefix = "";

		    int position;
		    position	= name.IndexOf(":");
		    if ( position >= 0 )
		    {
			    prefix	= ByteArrayUtils.lE( name, 0, position);
			    name			= ByteArrayUtils.sw( name, position + 1 ); 
		    }

		    int index;
            index = 0;

            XmlAttribute attribute;
            for ( ;
			    index < this.Attributes.CountItems();
			    index++ )
		    {
			    attribute	= (XmlAttribute)this.Attributes.ItemAt( index );
			    if ( prefix.Length > 0 && !attribute.GetPrefix().Equals( prefix ) )
			    {
				    continue;//wrong namespace for this att
			    }
			    else if ( attribute.GetLocalName().Equals( name ) )
			    {
				    if ( attribute.GetValue().Equals( value ) )
				    {
					    return true;	
				    }
			    }
		    }
		    return false;
	    }//HasAttribute
        //*		Method		-		/		AppendChild
	    //********************************************************************
	    //		Name-		/
	    //		Desc	-		Adds <i>child</i> as the last node under <i>this</i> node
	    //		Entry-	-		<i>child</i> is the node to append to this list
	    //		Exit	-	void	
	    //		Notes	-		N/A
	    //*
	    public void AppendChild( XPathNode child )
	    {
            child.parent		= this;
            this.InsertAfter( this.lastChild, child );
	    }//AppendChild

	    //*		Method		(Private)	-		/		InsertAfter
	    //********************************************************************
	    //		Name-		/
	    //		Desc	-		Adds <i>child</i> as the child of this node. Inserts <i>child</i> just after <i>previous</i> in the set of children. <i>previous</i> can be null but must otherwise refer to a child of this node.
	    //		Entry-	-		<i>previous</i> is the child after which the node is positioned.
	    //		Entry2-	-		<i>child</i> is the node to be inserted as a child of <b>this</b> node.
	    //		Exit	-	void	
	    //		Notes	-		N/A
	    //*
	    private void InsertAfter( XPathNode previous, XPathNode child )
	    {
		    this.childCount++; // Increment the child count

		    XPathNode next;
		    if ( this.firstChild != null && this.lastChild != null && previous != null )
		    {
			    next		= previous.nextSibling;
			    previous.nextSibling		= child;
			    child.previousSibling = previous;
			    child.nextSibling = next;
			    if ( next == null )
			    {
				    this.lastChild = child;
			    }
		    }
		    else
		    {
			    this.Prepend(child);
		    }
	    }//InsertAfter

	    //*		Method		(Private)	-		/		Prepend
	    //********************************************************************
	    //		Name-		/
	    //		Desc	-		Puts the given <i>child</i> in front of this node's list of children
	    //		Entry-	-		<i>child</i> is the node to add.	
	    //		Exit	-	void
	    //		Notes	-		N/A
	    //*
	    private void Prepend( XPathNode child )
	    {
		    XPathNode first;
		    first		= this.firstChild;
		    if ( first == null )
		    {
			    this.firstChild	= this.lastChild = child;
                child.nextSibling = null;
                child.previousSibling		= null;
		    }
		    else
		    {
			    child.nextSibling		= this.firstChild;
                this.firstChild.previousSibling = child;
                this.firstChild	= child;
		    }
	    }//Prepend

	    //*		Method		-		/		FindChild
	    //********************************************************************
	    //		Name-		/
	    //		Desc	-		Looks for the first child of this node who has name <i>name</i>
	    //		Entry-	-		<i>name</i> is a string name we have to find
	    //		Exit	-	XPathNode	
	    //		Notes	-		N/A
	    //*
	    public XPathNode FindChild( string name )
	    {
            XPathNode pv;
		    pv		= this.firstChild;
		    while ( pv != null )
		    {
			    if ( pv.MatchesNodeName( name ) )
			    {
				    return pv;
			    }
			    pv		= pv.nextSibling;
		    }
            return null;
	    }//FindChild

        //*
        //********************************************************************
        //		Method		-		/		GetChildAt
        //		Name-		/
        //		Desc	-		Returns the child node at <i>index</i> counted from the 0th child.
        //		Entry-	-		<i>index</i> is an int for where we want to cycle to.
        //		Exit	-	XPathNode		
        //		Notes	-		N/A
        //*
        public XPathNode GetChildAt(int index)
        {
            XPathNode pv;
            pv = this.firstChild;
            // Loop through each node until we get the node at index
            while (index-- > 0 && pv != null)
            {
                pv = pv.nextSibling;
            }
            return pv;
        }//GetChildAt

        public string GetText()
	    {
             string pv;
            pv		= this.TextBuffer.GetText();
            return pv;
	    }//GetText

        #endregion

        #region Object Methods

	    public override object Clone()
	    {
		    object pv;
		    pv		= MemberwiseClone();
            return pv;
	    }//Clone

        #endregion
    }//XPathNode
}//namespace SqlFunctions
