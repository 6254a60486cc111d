/*
 * Outgoing SOAP filter that hands the envelope to Compression.Compress when compression is enabled
 * and the body is large enough, using the mode, level and threshold fixed at construction. It
 * returns Continue on every path, so the message is sent whether or not it was compressed.
 */
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Xml;
using Microsoft.Web.Services3.Design;
using System;

namespace jaltaRen.Configuration.EnterpriseServices.Compression {
	/// <summary>
	/// Summary description for CompressionOutputFilter.
	/// </summary>
	public sealed class CompressionOutputFilter : SoapFilter {
		private CompressionMode _compressionMode;
		private CompressionLevel _compressionLevel;
		private int _threshold;

		public CompressionOutputFilter(CompressionMode compressionMode, CompressionLevel compressionLevel, int threshold) {
			_compressionMode = compressionMode;
			_compressionLevel = compressionLevel;
			_threshold = threshold;
		}

		public override SoapFilterResult ProcessMessage(SoapEnvelope envelope) {
			if (envelope == null) {
				throw new ArgumentNullException("envelope");
			}

            // With CompressionMode.None, both the size check and compression are skipped.
            if (_compressionMode == CompressionMode.None) {
                return SoapFilterResult.Continue;
            }

			// The threshold counts characters of the body's inner XML: with CompressionPolicy's
			// default of 800000, a body of 799999 characters goes out uncompressed while one of
			// 800000 is compressed.
			if (envelope.Body.InnerXml.Length < _threshold) {
				return SoapFilterResult.Continue;
			}

			Compression compression = new Compression(_compressionMode, _compressionLevel);
			compression.Compress(envelope);

			return SoapFilterResult.Continue;
		}
	}
}
