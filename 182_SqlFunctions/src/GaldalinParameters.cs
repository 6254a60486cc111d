/*
 * Holds the settings and payload of one operation as private fields behind paired getter and
 * setter methods, with no validation and no logic linking one field to another. Callers fill it
 * through the setters and read it back through the getters. Each setter simply overwrites the
 * previous value, so the last call wins.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Settings and data of a GALDALIN operation.
    /// </summary>
    internal sealed class GaldalinParameters
    {
        #region Members

        /// <summary>
        /// Starts as CryptoConfigBase.EmptyBytes rather than null, so GetData has an array to
        /// return before SetData is ever called.
        /// </summary>
        private byte[] data = CryptoConfigBase.EmptyBytes;
        private int iterations = 0;
        /// <summary>
        /// Every string field starts as an empty string, so its getter returns a non-null value
        /// until a setter stores null; none of the setters checks for null.
        /// </summary>
        private string password = "";
        private string header = "";
        private string footer = "";
        private string prefix = "";
        private string suffix = "";
        private string encoding = "";
        private string marker = "";
        private string separator = "";
        private string terminator = "";
        private string boundary = "";
        private string category = "";
        private string label = "";
        private string locale = "";
        /// <summary>
        /// Stays off until SetEnabled(true) is called.
        /// </summary>
        private bool enabled = false;
        /// <summary>
        /// Created once per instance; SetEntries replaces this reference instead of copying items
        /// into the existing list.
        /// </summary>
        private ObjectList2 entries = new ObjectList2();

        #endregion

	    #region Constructors

	    internal GaldalinParameters()
	    {}

		#endregion

	    #region Properties

	    /// <summary>
	    /// Returns the stored array itself, not a copy, so any change a caller makes to its
	    /// elements is also seen by these parameters.
	    /// </summary>
	    public byte[] GetData()
	    {
            byte[] pv;
            pv		= this.data;
            return pv;
	    }

	    public void SetData( byte[] bodyBytes )
	    {
		    // The result of ByteArrayUtils.od is cast to byte[], so this throws
		    // InvalidCastException if that call returns any other type.
		    this.data	= (byte[]) ByteArrayUtils.od( bodyBytes );
	    }//SetData

	    public string GetPassword()
	    {
            string pv;
            pv		= this.password;
            return pv;
        }

	    /// <summary>
	    /// Stores the password string exactly as given; nothing here trims, checks or clears it.
	    /// </summary>
	    public void SetPassword( string value )
	    {
		    this.password	= value;
	    }//SetPassword

	    public string GetHeader()
	    {
            return this.header;
        }//GetHeader

	    public void SetHeader( string value )
	    {
		    this.header	= value;
	    }//SetHeader

	    /// <summary>
	    /// Hands out the live list, so items added or removed through the result change these
	    /// parameters directly.
	    /// </summary>
	    public ObjectList2 GetEntries()
	    {
            ObjectList2 pv;
            pv		= this.entries;
            return pv;
	    }

	    /// <summary>
	    /// After this call, this object and the caller share the same list; passing null makes
	    /// GetEntries return null.
	    /// </summary>
	    public void SetEntries( ObjectList2 value )
	    {
		    this.entries = value;
	    }//SetEntries

	    public string GetFooter()
	    {
            string pv;
            pv		= this.footer;
            return pv;
        }//GetFooter

	    public void SetFooter( string value )
	    {
		    this.footer	= value;
	    }//SetFooter

        public string GetPrefix()
	    {
            string pv;
            pv		= this.prefix;
            return pv;
        }//GetPrefix

	    public void SetPrefix( string value )
	    {
		    this.prefix	= value;
	    }//SetPrefix

        public string GetSuffix()
	    {
            string pv;
            pv		= this.suffix;
            return pv;
        }//GetSuffix

	    public void SetSuffix( string value )
	    {
		    this.suffix	= value;
	    }//SetSuffix

	    /// <summary>
	    /// Any int is accepted, including zero and negative values.
	    /// </summary>
	    public void SetIterations( int value )
	    {
		    this.iterations = value;
	    }//SetIterations

        public string GetEncoding()
        {
            string pv;
            pv		= this.encoding;
            return pv;
        }//GetEncoding

        public void SetEncoding( string value )
        {
            this.encoding = value;
        }//SetEncoding

        public void SetMarker( string value )
        {
            this.marker = value;
        }//SetMarker

        public string GetSeparator()
        {
            string pv;
            pv		= this.separator;
            return pv;
        }//GetSeparator

        public void SetSeparator( string value )
        {
            this.separator = value;
        }//SetSeparator

        public string GetTerminator()
        {
            string pv;
            pv		= this.terminator;
            return pv;
        }//GetTerminator

        public void SetTerminator( string value )
        {
            this.terminator = value;
        }//SetTerminator

        public string GetBoundary()
        {
            string pv;
            pv		= this.boundary;
            return pv;
        }//GetBoundary

        public void SetBoundary( string value )
        {
            this.boundary = value;
        }//SetBoundary

        public string GetCategory()
        {
            string pv;
            pv		= this.category;
            return pv;
        }//GetCategory

        public void SetCategory( string value )
        {
            this.category = value;
        }//SetCategory

        public string GetLocale()
        {
            string pv;
            pv		= this.locale;
            return pv;
        }//GetLocale

        public void SetLocale( string value )
        {
            this.locale = value;
        }//SetLocale

        public void SetLabel( string value )
        {
            this.label = value;
        }//SetLabel

        public bool IsEnabled()
        {
            bool pv;
            pv		= this.enabled;
            return pv;
        }//IsEnabled

        public void SetEnabled( bool value )
        {
            this.enabled = value;
        }//SetEnabled
	    #endregion
    }//GaldalinParameters
}//namespace SqlFunctions
