/*
 * Base response for object-model messages: an error flag with an optional exception. Static
 * helpers convert any response to and from XML with XmlSerializer, using the runtime type on the
 * way out. They also turn a failed response into an exception.
 */
using System;
using System.IO;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.ObjectModel.Messages
{
	public class Response
	{
		private bool m_hasErrors;


        private YSEException m_error;

        public Response()
        {
        }

        public static Response Empty
        {
            get { return new Response(); }
        }

        public bool ShowFeedbackOptionForError { get; set; }

		public bool HasErrors
		{
			get { return m_hasErrors; }
			set { m_hasErrors = value; }
		}

		public YSEException Error
		{
			get { return m_error; }
			set { m_error = value; }
		}

		public void CheckErrorsAndThrow() { CheckErrorsAndThrow(this); }

		public static string ToXML(object serializableResponse)
		{
			XmlSerializer serializer = new XmlSerializer(serializableResponse.GetType());

			MemoryStream ms = new MemoryStream();
			XmlTextWriter writer = new XmlTextWriter(ms, null);
			serializer.Serialize(writer, serializableResponse);
			string xmlString = Encoding.UTF8.GetString(ms.ToArray());
			return xmlString;
		}

		public static object FromXML(string xmlString, Type responseType)
		{
			XmlSerializer serializer = new XmlSerializer(responseType);
			MemoryStream memstream = new MemoryStream(Encoding.UTF8.GetBytes(xmlString));
			return serializer.Deserialize(memstream);
		}

		/// <summary>
		/// A null response throws ArgumentNullException. If HasErrors is set, it throws an
		/// Exception carrying Error.ToString(), or a generic message when Error is null. HasErrors
		/// alone decides: an Error set without the flag throws nothing.
		/// </summary>
		public static void CheckErrorsAndThrow(Response response)
		{
			if (response == null)
			{
				throw new ArgumentNullException("This is not a valid response");
			}

			if (response.HasErrors)
			{
				if (response.Error != null) throw new Exception(response.Error.ToString());

				throw new Exception("Uknown Error");
			}
		}
	}
}
