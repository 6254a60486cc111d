/*
 * Defines the SOAP header fault raised when a compression header or its referenced compressed body
 * is missing, malformed or uses an unsupported algorithm. Each case pairs a fixed message string
 * with a qualified fault code in the compression namespace, and the constructor passes both to
 * SoapHeaderException.
 */
using System.Web.Services.Protocols;
using System.Xml;

namespace jaltaRen.EnterpriseServices.WSCompression
{
	/// <summary>
	/// Represents a compression-related fault.
	/// </summary>
	internal sealed class CompressionFault : SoapHeaderException
	{
		public const string ReferencedDataNotFoundMessage = "Referenced element not found in document";
		public const string InvalidCompressionMessage = "An error was discovered processing the <Compression> header";
		public const string UnsupportedAlgorithmMessage = "An unsupported compression algorithm was used";

		/// <summary>
		/// Static readonly rather than const because XmlQualifiedName is a reference type built at
		/// run time.
		/// </summary>
		public static readonly XmlQualifiedName ReferencedDataNotFoundCode = new XmlQualifiedName("ReferencedDataNotFound", "http://compression.example/2006/02");
		public static readonly XmlQualifiedName InvalidCompressionCode = new XmlQualifiedName("InvalidCompression", "http://compression.example/2006/02");
		public static readonly XmlQualifiedName UnsupportedAlgorithmCode = new XmlQualifiedName("UnsupportedAlgorithm", "http://compression.example/2006/02");

		public CompressionFault(string message, XmlQualifiedName code)
			: base(message, code)
		{
		}
	}
}
