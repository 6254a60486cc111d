using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    /// <summary>
    /// This is a base class that allows serialize and deserialize classes
    /// that are marked with XML serialization attributes.
    /// </summary>
    public class EntityBase<T>
    {
        /// <summary>Lazy-loaded XmlSerializer object for our type T.</summary>
        private static XmlSerializer serializer ;
        /// <summary>Gets lazy-loaded XmlSerializer object that will deal with our T class.</summary>
        private static XmlSerializer Serializer
        {
            // Not locked, so two threads may each build a serializer on first use; either result
            // works.
            get
            {
                if ( serializer == null )
                {
                    // One serializer per closed type T, shared by all instances of that T.
                    serializer = new XmlSerializer( typeof( T ) ) ;
                }

                return serializer ;
            }
        }


        /// <summary>Serializes the current typed-instance to an XML string.</summary>
        public virtual string Serialize()
        {
            //  convert the current instance to
            //  an XML string:
            StreamReader reader = null ;
            MemoryStream memStream = null ;

            try
            {
                memStream = new MemoryStream() ;

                // Serializes the runtime object as type T; a derived type not known to T's
                // serializer would fail here.
                Serializer.Serialize( memStream, this ) ;

                // Rewinds so the reader starts from the first byte written rather than the end.
                memStream.Seek( 0, SeekOrigin.Begin ) ;
                // The reader owns the stream; disposing both below is harmless because a second
                // dispose does nothing.
                reader = new StreamReader( memStream ) ;

                return reader.ReadToEnd() ;
            }
            finally
            {
                if ( reader != null )
                {
                    reader.Dispose() ;
                }

                if ( memStream != null )
                {
                    memStream.Dispose() ;
                }
            }
        }


        /// <summary>Takes an XML string and converts it back into
        /// an instance of our typed class.</summary>
        public static bool Deserialize( string input , out T obj , out System.Exception exception )
        {
            // Out values are set before the try so they are defined on both the true and false
            // paths.
            exception = null ;
            obj = default( T ) ;

            try
            {
                // Any failure, bad XML or wrong root element included, becomes false with the
                // exception handed back instead of thrown.
                obj = Deserialize( input ) ;
                return true ;
            }
            catch ( System.Exception ex )
            {
                exception = ex ;
                return false ;
            }
        }

        /// <summary>Takes an XML string and converts it back into
        /// an instance of our typed class.</summary>
        public static bool Deserialize( string input , out T obj )
        {
            return Deserialize( input , out obj , out var _ ) ;
        }

        /// <summary>Takes an XML string and converts it back into
        /// an instance of our typed class.</summary>
        public static T Deserialize( string input )
        {
            StringReader stringReader = null ;
            try
            {
                stringReader = new StringReader( input ) ;
                // The XmlReader is not disposed here; only the string reader beneath it is.
                return ( T ) Serializer.Deserialize( XmlReader.Create( stringReader ) ) ;
            }
            finally
            {
                if ( stringReader != null )
                {
                    stringReader.Dispose() ;
                }
            }
        }

        /// <summary>Takes a stream of XML and converts it back to
        /// an instance of our typed class.</summary>
        public static T Deserialize( Stream s )
        {
            // The caller keeps ownership of the stream and its position; it is neither rewound nor
            // closed.
            return ( T ) Serializer.Deserialize( s ) ;
        }


        /// <summary>Saves the current typed-instance to an XML file.</summary>
        public virtual bool SaveToFile( string fileName , out System.Exception exception )
        {
            exception = null ;

            try
            {
                SaveToFile( fileName ) ;
                return true ;
            }
            catch ( System.Exception ex )
            {
                exception = ex ;
                return false ;
            }
        }

        /// <summary>Saves the current typed-instance to an XML file.</summary>
        public virtual void SaveToFile( string fileName )
        {
            StreamWriter sw = null ;

            try
            {
                // Serializing before creating the file means a serialization error leaves an
                // existing file untouched.
                string outXmlString = Serialize() ;
                FileInfo file = new FileInfo( fileName ) ;

                // CreateText overwrites any existing file, using UTF-8.
                sw = file.CreateText() ;
                // WriteLine adds a line break after the XML.
                sw.WriteLine( outXmlString ) ;
                sw.Close() ;
            }
            finally
            {
                if ( sw != null )
                {
                    sw.Dispose() ;
                }
            }
        }


        /// <summary>Loads and returns an instance of the typed-value from an XML file.</summary>
        public static bool LoadFromFile( string fileName , out T obj , out System.Exception exception )
        {
            exception = null ;
            obj = default( T ) ;

            try
            {
                obj = LoadFromFile( fileName ) ;
                return true ;
            }
            catch ( System.Exception ex )
            {
                exception = ex ;
                return false ;
            }
        }

        /// <summary>Loads and returns an instance of the typed-value from an XML file.</summary>
        public static bool LoadFromFile( string fileName , out T obj )
        {
            return LoadFromFile( fileName , out obj , out _ ) ;
        }

        /// <summary>Loads and returns an instance of the typed-value from an XML file.</summary>
        public static T LoadFromFile( string fileName )
        {
            FileStream fs = null ;
            StreamReader sr = null ;

            try
            {
                // Throws if the file is missing; read-only access.
                fs = new FileStream( fileName , FileMode.Open , FileAccess.Read ) ;
                sr = new StreamReader( fs ) ;
                string xmlString = sr.ReadToEnd() ;
                sr.Close() ;
                fs.Close() ;

                // The whole file is read into memory first, then parsed as a string.
                return Deserialize( xmlString ) ;
            }
            finally
            {
                if ( fs != null )
                {
                    fs.Dispose() ;
                }

                if ( sr != null )
                {
                    sr.Dispose() ;
                }
            }
        }
    }
}
