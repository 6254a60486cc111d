using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// The name of an XML node.
    /// </summary>
    internal sealed class NodeName
	{
		#region Constructors

        public NodeName()
        {
            this.LocalName		= "";
            this.Prefix	= "";
            this.BasePath = "";
            this.FullName = "";
        }//public NodeName

        public NodeName( string name ) 
		{
			this.LocalName		= name;
			this.Prefix	= "";
			this.BasePath = "";
			this.FullName	= name;
		}//public NodeName

        public NodeName( string prefix, string localName, string basePath, string fullName )
		{
			this.LocalName		= localName;
			this.Prefix	= prefix;
			this.BasePath = basePath;
			this.FullName = fullName;
		}//public NodeName

		#endregion

		#region Properties

        /// <summary>
        /// Name
        /// </summary>
        public  string	LocalName; 
        /// <summary>
        /// Prefix
        /// </summary>
        public  string	Prefix;
        /// <summary>
        /// Namespace path
        /// </summary>
        public  string	BasePath;
        /// <summary>
        /// Full name
        /// </summary>
        public  string	FullName;

        public string GetPath()
		{
			string pv;
			pv = this.LocalName;
			if ( this.BasePath.Length > 0 && !this.BasePath.EndsWith("/") )
			{
				pv = '/' + pv;
			}
			pv = this.BasePath + pv;
            return pv;
		}//GetPath
		#endregion
		
		#region Methods
        //*		Method		-		/		Matches
		//********************************************************************
		//		Name-		/
		//		Desc	-		Returns true if any of the three representations match <i>name</i>
		//		Entry-	-		<i>name</i> is where we get match information.	
		//		Exit	-	bool
		//		Notes	-		N/A
		//*
		public bool Matches( string name )
		{
            bool pv = ByteArrayUtils.sa( this.FullName, name ) || ByteArrayUtils.sa( this.LocalName, name ) || ByteArrayUtils.sa( name, this.GetPath() );
            return pv;
		}//Matches
		#endregion
    }//NodeName
}//namespace SqlFunctions
