/*
 * Incoming SOAP filter that finds the compression element among the header's direct children and
 * decompresses it through Compression.Decompress. Messages with no header or no matching element
 * pass through unchanged, and more than one matching element raises a CompressionFault.
 */
using Microsoft.Web.Services3;
using System;
using System.Xml;

namespace jaltaRen.Configuration.EnterpriseServices.Compression {
	/// <summary>
	/// InputFilter utilizado para manejar el input de messages que vienen de servicios.
	/// </summary>
	public sealed class CompressionInputFilter: SoapFilter	{
		public override SoapFilterResult ProcessMessage(SoapEnvelope envelope) {
			if (envelope == null) {
				throw new ArgumentNullException("envelope");
			}

            if (envelope.Header == null) {
                return (SoapFilterResult.Continue);
            }

			// </Compression> in the Webservice
			XmlElement element = null;
			// Scans every child rather than stopping at the first match, so a duplicate
			// compression element can be detected.
			for (int i = 0; i < envelope.Header.ChildNodes.Count; i++) {
				XmlElement child = envelope.Header.ChildNodes[i] as XmlElement;

				if (child != null && (Compression.IsValidElement(child))) {
					// A second match means two compression headers, which is rejected as invalid
					// before any decompression happens.
					if (element != null) {
						throw new CompressionFault(
							CompressionFault.InvalidCompressionMessage,
							CompressionFault.InvalidCompressionCode);
					}

					element = child;
				}
			}

			if (element == null) {
				return SoapFilterResult.Continue;
			}

			Compression.Decompress(element);
			return SoapFilterResult.Continue;
		}
	}
}
