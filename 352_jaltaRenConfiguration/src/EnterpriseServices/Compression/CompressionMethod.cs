using System;
using System.Xml;
using Microsoft.Web.Services3.Xml;

namespace jaltaRen.Configuration.EnterpriseServices.Compression {
	/// <summary>
	/// CompressionMethod contiene los par嫎etros para realizar una compression. 
	/// Solamente por compatibilidad, al ser una interface no nos sirve para mucho
	/// ya que no puede establecerse o recuperarse algo a trav像 de sus propiedades.
	/// </summary>
	internal class CompressionMethod: IXmlElement {
		/// <summary>
		/// Both fields hold algorithm and level URIs, not enum names, and round-trip through GetXml
		/// and LoadXml as attributes.
		/// </summary>
		private string _algorithm;
		private string _level;

		/// <summary>
		/// Constructor de la clase. Permite instanciar la clase utilizando el algoritmo
		/// y el nivel de compression.
		/// </summary>
		/// <param name="compressionMode">Tipo de algoritmo de compression utilizado.</param>
		/// <param name="compressionLevel">Nivel de compression utilizado.</param>
		public CompressionMethod(CompressionMode compressionMode,
			CompressionLevel compressionLevel) {
			_algorithm = GetAlgorithm(compressionMode);
			_level = GetLevel(compressionLevel);
		}

		/// <summary>
		/// Constructor de la clase. Permite instanciar la clase a trav像 de un XmlElement
		/// ya existente.
		/// </summary>
		/// <param name="element"></param>
		public CompressionMethod(XmlElement element) {
			// Loading keeps the attribute strings as read. GetCompressionMode and
			// GetCompressionLevel are what map them back to enum values, and they throw on unknown
			// strings.
			LoadXml(element);
		}

		/// <summary>
		/// Valida si el elemento enviado como par嫎etro es un CompressionMethod.
		/// </summary>
		/// <param name="element">XmlElement.</param>
		/// <returns>bool</returns>
		public static bool IsValidElement(XmlElement element) {
			// Both the local name and the namespace must match, so a CompressionMethod element in
			// any other namespace is not accepted.
			return ( element.LocalName == "CompressionMethod" &&
				element.NamespaceURI == "http://compression.example/compression/2006/02" );
		}

		public string Algorithm { get { return _algorithm; } }

		/// <summary>
		/// Recupera el algoritmo utilizado a partir de un MethodCompression.
		/// </summary>
		/// <param name="compressionMode">MethodCompression con el algoritmo.</param>
		/// <returns>string</returns>
		public static string GetAlgorithm(CompressionMode compressionMode) {
			// Each URI here must stay identical to its case in GetCompressionMode, since the
			// receiver maps it back by exact string comparison. CompressionMode.None, like any
			// unlisted value, throws.
			switch (compressionMode) {
				case CompressionMode.GZip:
					return ( "http://compression.example/compression/2006/02/gzip" );
				case CompressionMode.Deflate:
					return ( "http://compression.example/soap/compression/2006/02/deflate" );
				default:
					throw new ArgumentOutOfRangeException("compressionMode");
			}
		}

		/// <summary>
		/// Recupera un MethodCompression a partir de un string que contenga el algoritmo.
		/// </summary>
		/// <param name="algorithm">string con el algoritmo.</param>
		/// <returns>CompressionMode</returns>
		public static CompressionMode GetCompressionMode(string algorithm) {
			// Matching is exact and case-sensitive; any other string, null included, falls to the
			// default case and throws.
			switch (algorithm) {
				case "http://compression.example/compression/2006/02/gzip":
					return ( CompressionMode.GZip );
				case "http://compression.example/soap/compression/2006/02/deflate":
					return ( CompressionMode.Deflate );
				default:
					throw new ArgumentOutOfRangeException("compressionMode");
			}
		}

		public string Level { get { return _level; } }

		/// <summary>
		/// Recupera el nivel de compression a partir de un CompressionLevel.
		/// </summary>
		/// <param name="compressionLevel">CompressionLevel con el level.</param>
		/// <returns>string</returns>
		public static string GetLevel(CompressionLevel compressionLevel) {
			// Every CompressionLevel value has its own URI, and each must stay identical to its
			// case in GetCompressionLevel.
			switch (compressionLevel) {
				case CompressionLevel.Fast:
					return ( "http://compression.example/compression/2006/02/fast" );
				case CompressionLevel.Maximum:
					return ( "http://compression.example/soap/compression/2006/02/maximun" );
				case CompressionLevel.NoCompression:
					return ( "http://compression.example/soap/compression/2006/02/nocompressionlevel" );
				case CompressionLevel.Normal:
					return ( "http://compression.example/compression/2006/02/normal" );
				default:
					throw new ArgumentOutOfRangeException("compressionLevel");
			}
		}

		/// <summary>
		/// Recupera un CompressionLevel a partir del nivel de compression.
		/// </summary>
		/// <param name="level">string con el nivel de compression.</param>
		/// <returns>CompressionLevel</returns>
		public static CompressionLevel GetCompressionLevel(string level) {
			// This is the inverse of GetLevel; a string not listed here throws.
			switch (level) {
				case "http://compression.example/compression/2006/02/fast":
					return ( CompressionLevel.Fast );
				case "http://compression.example/soap/compression/2006/02/maximun":
					return ( CompressionLevel.Maximum );
				case "http://compression.example/soap/compression/2006/02/nocompressionlevel":
					return ( CompressionLevel.NoCompression );
				case "http://compression.example/compression/2006/02/normal":
					return ( CompressionLevel.Normal );
				default:
					throw new ArgumentOutOfRangeException("level");
			}
		}

		/// <param name="element">XmlElement desde donde se leen los datos.</param>
		public void LoadXml(XmlElement element) {
			if (element == null) {
				// la excepci嫕 debe de ser del tipo ArgumentNull
				throw new ArgumentNullException("element");
			}

			if (!IsValidElement(element)) {
				// la excepci嫕 debe de ser del tipo ArgumentInvalid
				throw new ArgumentException("element");
			}

			// obtenemos cada uno de los atributos del XmlElement
			_algorithm = element.GetAttribute("Algorithm");
			// GetAttribute returns an empty string for a missing attribute, so an element without
			// Level still loads but throws once passed to GetCompressionLevel.
			_level = element.GetAttribute("Level");
		}

		/// <summary>
		/// Genera un XmlElement a partir de un XmlDocument.
		/// </summary>
		/// <param name="document">XmlDocument.</param>
		/// <returns>XmlElement</returns>
		public XmlElement GetXml(XmlDocument document) {
			if (document == null) {
				throw new ArgumentNullException("document");
			}

			// Readers recognise the element by local name and namespace through IsValidElement,
			// not by the "sc" prefix.
			XmlElement element = document.CreateElement("sc", "CompressionMethod", "http://compression.example/compression/2006/02");
			element.SetAttribute("Algorithm", this.Algorithm);
			element.SetAttribute("Level", this.Level);

			return element;
		}
	}
}
