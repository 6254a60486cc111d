/*
 * Defines the SOAP header fault raised when a Compression header cannot be processed, pairing each
 * readable message with a qualified fault code.
 */
using System.Xml;
using System.Web.Services.Protocols;

namespace jaltaRen.Configuration.EnterpriseServices.Compression {
	/// <summary>
	/// Errores m嫳 comunes de compression.
	/// </summary>
	internal sealed class CompressionFault: SoapHeaderException {

		public const string ReferencedDataNotFoundMessage = "Referenced element not found in document";
		public const string InvalidCompressionMessage = "An error was discovered processing the <Compression> header";
		public const string UnsupportedAlgorithmMessage = "An unsupported compression algorithm was used";

		/// <summary>
		/// All three codes share one namespace and differ only by local name; callers pass a
		/// message with its matching code, as CompressionInputFilter does with the
		/// InvalidCompression pair.
		/// </summary>
		public static readonly XmlQualifiedName ReferencedDataNotFoundCode = new XmlQualifiedName("ReferencedDataNotFound", "http://compression.example/compression/2006/02");
		public static readonly XmlQualifiedName InvalidCompressionCode = new XmlQualifiedName("InvalidCompression", "http://compression.example/compression/2006/02");
		public static readonly XmlQualifiedName UnsupportedAlgorithmCode = new XmlQualifiedName("UnsupportedAlgorithm", "http://compression.example/compression/2006/02");

		/// <summary>
		/// Hands message and code straight to SoapHeaderException.
		/// </summary>
		public CompressionFault(string message, XmlQualifiedName code)
		: base(message, code){
		}
	}
}
