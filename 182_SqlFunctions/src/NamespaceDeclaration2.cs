/*
 * Stores one namespace declaration as a uri and prefix pair. It compares itself against plain
 * strings by its uri, renders itself as attribute text and copies itself shallowly.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// An xmlns declaration: namespace uri and prefix.
    /// </summary>
    internal sealed class NamespaceDeclaration2 : CloneableBase2
    {
        #region Members

        private string uri;
        private string prefix;

        #endregion

	    #region Constructors
	
	    /// <summary>
	    /// Chains to the two-argument constructor with empty strings, so neither field is null.
	    /// </summary>
	    public NamespaceDeclaration2() : this ( "", "" ) {}

	    public NamespaceDeclaration2( string uri, string prefix )
	    {
		    this.uri	= uri;
		    this.prefix		= prefix;
	    }//public NamespaceDeclaration2

	    #endregion

	    #region Properties

	    public string GetUri() 
	    {
		    string pv;
            pv = this.uri;
            return pv;
	    }//GetUri

	    public string GetPrefix()
	    {
            string pv;		
            pv = this.prefix;
            return pv;
	    }//GetPrefix

	    #endregion

	    #region Object Methods

	    public override bool Equals( object obj )
	    {
		    bool pv;
		    // For a string argument, both branches are true only when the string equals the stored
		    // uri, because the same prefix and colon are added to each side of the comparison.
		    if ( obj is string )
		    {
			    string name;
			    name = (string)obj;
			    if ( name.IndexOf( ":" ) > 0 )
			    {
				    pv = ( this.prefix + ":" + name ).Equals( this.prefix + ":" + this.uri );
                }
			    else	// no check for ":" in this.uri, since it would be invalid (XML attribute names cannot contain a ":")
			    {
				    pv = name.Equals( this.uri );
                }
		    }
		    else
			    pv = base.Equals( obj );
            return pv;
	    }//Equals

	    public override int GetHashCode()
	    {
		    int pv;
		    pv		= base.GetHashCode();
            return pv;
	    }//GetHashCode

	    public override string ToString()
	    {
		    BufferBuilder pv;
		    string text;
		    pv	= new BufferBuilder();
		    pv.Append( "" );
		    // Trace: prefix "ds" with uri "u" gives :ds="u", while prefix "xmlns" gives ="u" with
		    // no prefix part.
		    if ( !this.prefix.Equals( "xmlns" ) )
		    {
			    pv.Append( ":" + this.prefix );
            }
		    pv.Append( "=\"" + this.uri + "\"" );
		    text = pv.GetText();
            return text;
	    }//ToString

	    public override object Clone()
	    {
		    object pv;
		    // MemberwiseClone copies both string references; strings are immutable, so the copy
		    // cannot change the original.
		    pv = MemberwiseClone();
            return pv;
	    }//Clone
        #endregion
    }//NamespaceDeclaration2
}//namespace SqlFunctions
