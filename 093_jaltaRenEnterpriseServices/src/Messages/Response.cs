using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.IO;

using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Security;

namespace jaltaRen.Configuration.EnterpriseServices.Messages
{
    /// <summary>
    /// Base for every service reply. Errors travel as data (HasErrors plus Error) rather than as
    /// thrown exceptions, so callers must check them with CheckErrorsAndThrow.
    /// </summary>
    [Serializable]
        [DataContract]
		[KnownType(typeof(RestoreResponse))]
		[KnownType(typeof(BackupResponse))]
    [XmlType("response", Namespace = "http://www.jaltaren.com/es/2005/07/messages/")] 
	[XmlInclude(typeof(RestoreResponse))]
    public class Response
    { 
        private bool m_hasErrors;        
        private ESException m_error;

        //Create an empty instance of the Response class
        public Response() {}

		// An empty Response for use by objects
		public static Response Empty
		{
			// Returns a new instance on each read, so callers can change the result without
			// affecting anyone else.
			get{return new Response();}
		}
				

		/// <summary>
		/// When true the HasErrors flag in a Response object will be
		/// set to true.
		/// </summary>
        [DataMember]
        public bool HasErrors
        {
            get { return m_hasErrors; }
            set { m_hasErrors = value; }
        }

        /// <summary>
        /// Error returned in the response.
        /// </summary>		
        [DataMember]
        public ESException Error
        {
            get { return m_error; }
            set { m_error = value; }
        }

        /// <summary>
        /// Assists the messageing client in determining
        /// if the response returned any errors
        /// </summary>		
        public void CheckErrorsAndThrow()
        {
            CheckErrorsAndThrow(this);
        }

		/// <summary>
		/// Serializes with the runtime type of the argument, not the declared type, so subclass
		/// fields are included. A null argument throws at GetType.
		/// </summary>
		public static string ToXML( Object serializableResponse )
		{
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(serializableResponse.GetType());
			MemoryStream stream = new MemoryStream();
			// A null encoding makes XmlTextWriter write UTF-8, which matches the UTF8 decode
			// below.
			System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(stream, null);
			
			serializer.Serialize(xmlTextWriter, serializableResponse);
			
			string response = System.Text.Encoding.UTF8.GetString(stream.ToArray());			
			return response;
		}

		/// <summary>
		/// The string is re-encoded as UTF-8 before parsing. Parse errors propagate unwrapped here,
		/// unlike Request.FromXML.
		/// </summary>
		public static Object FromXML( string xmlString, Type responseType )
		{
			System.Xml.Serialization.XmlSerializer serializer = 
				new System.Xml.Serialization.XmlSerializer(responseType);

			MemoryStream memStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xmlString));

			return serializer.Deserialize(memStream);
		}

        /// <summary>
        /// A null response is treated as a caller error. Only HasErrors triggers a throw, so an
        /// Error set without the flag is ignored.
        /// </summary>
        public static void CheckErrorsAndThrow( Response response )
        {
            if (response == null)
            {
                throw new System.ArgumentNullException("response");
            }

            if (response.HasErrors)
            {
                // Serialization throws away the inner exceptions so the best we can do
                // is reconstruct the exception to some level;                
                if (response.Error != null)
                {
                    // Only the text of the error survives, so callers receive a plain Exception
                    // rather than the original type.
                    throw new System.Exception(response.Error.ToString());
                }
                else
                {
                    throw new System.Exception("Unknown Error");
                }
            }
            
        }

        /// <summary>
        /// Sets both fields together so that HasErrors and Error stay consistent.
        /// </summary>
        public void SetError(Exception aException)
        {
            HasErrors = true;
            Error = ESException.FromException(aException);
        }


		
    }    
}
