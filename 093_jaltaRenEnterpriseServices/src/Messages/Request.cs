/*
 * Base for service requests that records the sender's identity, process and machine. It also
 * converts any serializable request to and from an XML string with XmlSerializer.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Messages
{
    [Serializable]
    [XmlType("request", Namespace = "http://www.jaltaren.com/es/2005/07/messages/")] 
    public class Request
    {       
		private Identity m_requestIdentity;

        public Request() { }

        public virtual Identity RequestIdentity
		{
            get { return m_requestIdentity; }
			set { m_requestIdentity = value; }
		}

		/// <summary>
		/// The process and computer the request comes from, so the server can tell whose change it
		/// records.
		/// </summary>
		public string RequestProcessName { get; set; } = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

		/// <summary>
		/// Like the process and computer names, this is filled in for every new instance, including
		/// ones the deserializer builds, before any value read from XML overwrites it.
		/// </summary>
		public int RequestProcessId { get; set; } = System.Diagnostics.Process.GetCurrentProcess().Id;

		public string RequestComputerName { get; set; } = Environment.MachineName;

		// An empty Request for use by objects 
		public static Request Empty
		{
			// Returns a fresh instance on each read, so changes to one empty request never reach
			// another.
			get{return new Request();}
		}

		public static string ToXML( Object serializableRequest )
		{
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(serializableRequest.GetType());
			MemoryStream stream = new MemoryStream();
			// A null encoding makes the writer emit UTF-8, which matches the UTF-8 decoding below.
			System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(stream, null);

			serializer.Serialize(xmlTextWriter, serializableRequest);
			string request = System.Text.Encoding.UTF8.GetString(stream.ToArray());			
			return request;
		}

		public static Object FromXML( string xmlString, Type requestType )
		{
			Object request = null;
			
			System.Xml.Serialization.XmlSerializer serializer = 
				new System.Xml.Serialization.XmlSerializer(requestType);

			MemoryStream memStream = 
				new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xmlString));

			try
			{
				request = serializer.Deserialize(memStream);				
			}
			catch(Exception e)
			{
				// Rethrows any failure with the whole XML text in the message and the original
				// error kept as the inner exception.
				Exception newE = new Exception("Error trying to deserialize XML - " + xmlString, e);
				throw newE;
			}

			return request;
		}


    }
    
}
