/*
 * Holds one XML attribute as local name, namespace uri, prefix and value. It matches itself
 * against plain or prefixed names, treats two attributes as equal when their namespace uri and
 * local name match, and writes itself back out as name=value text.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// An attribute of an XML node.
    /// </summary>
    internal sealed class XmlAttribute : CloneableBase2
    {
        #region Members

        internal string LocalName;
        internal string NamespaceUri;
        internal string Prefix;
        internal string Value;

        #endregion

	    #region Constructors

	    public XmlAttribute( string localName, string namespaceUri, string prefix, string value )
	    {
		    this.LocalName		= localName;
		    this.NamespaceUri	= namespaceUri;
		    this.Prefix = prefix;
		    this.Value	= value;
	    }//public XmlAttribute

	    /// <summary>
	    /// All four fields start as empty strings, so MatchesName, Equals and ToString can call
	    /// methods on them without a null check.
	    /// </summary>
	    public XmlAttribute() 
	    {
		    this.LocalName		= "";
		    this.NamespaceUri	= "";
		    this.Prefix = "";
		    this.Value	= "";
	    }//public XmlAttribute

	    #endregion

	    #region Properties

	    public string GetLocalName() 
	    {
		    string pv;
		    pv = this.LocalName;
            return pv;
	    }//GetLocalName

	    public string GetPrefix()
	    {
            string pv;
		    pv = this.Prefix;
            return pv;
	    }//GetPrefix

	    public string GetValue()
	    {
		    string pv;
		    pv		= this.Value;
            return pv;
        }//GetValue

	    #endregion

        #region Methods

        public bool MatchesName( string name )
        {
	        bool pv;
	        // A colon after the first character marks a prefixed name: "ds:Id" matches only prefix
	        // ds with local name Id, while "Id" matches on the local name whatever the prefix is.
	        // A name with a leading colon falls through to the second branch.
	        if ( name.IndexOf( ":" ) > 0 )
	        {
		        pv = name.Equals( this.Prefix + ":" + this.LocalName );
            }
	        else
	        {
		        pv = name.Equals( this.LocalName );
            }
	        return pv;
        }//MatchesName
        #endregion

        #region Object Methods

	    public override bool Equals( object obj )
	    {
		    bool pv;
		    if ( obj is string )
		    {		
			    pv = MatchesName( (string)obj );
		    }
		    else if ( obj is XmlAttribute )
		    {
			    XmlAttribute other;
			    other = ( XmlAttribute ) obj;
			    // Prefix and value are ignored here, so two attributes with the same namespace uri
			    // and local name are equal even when their values differ.
			    pv = this.NamespaceUri.Equals( other.NamespaceUri ) && this.LocalName.Equals( other.LocalName );
		    }
		    else
			    pv = base.Equals( obj );
            return pv;
	    }//Equals

	    public override int GetHashCode()
	    {
            int pv;
            pv = base.GetHashCode();
            return pv;
	    }//GetHashCode

	    public override string ToString()
	    {
		    BufferBuilder pv;
		    char quote;
		    string text;
		    pv = new BufferBuilder();
		    if ( this.Prefix.Length > 0 )
		    {
			    pv.Append( this.Prefix + ":" );
            }
		    // A value that contains a double quote is wrapped in single quotes: local name Id with
		    // value a"b gives Id='a"b'.
		    quote = (char)( ( this.Value.IndexOf( "\"" ) >= 0 ) ? '\'' : '"' );
		    pv.Append( this.LocalName + "=" + quote + this.Value + quote );
		    text = pv.GetText();
            return text;
	    }//ToString

	    public override object Clone()
	    {
		    object pv;
		    pv = MemberwiseClone();
            return pv;
	    }//Clone
       #endregion
    }//XmlAttribute
}//namespace SqlFunctions
