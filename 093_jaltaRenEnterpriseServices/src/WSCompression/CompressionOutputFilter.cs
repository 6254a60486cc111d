using System;
using Microsoft.Web.Services3;

namespace jaltaRen.EnterpriseServices.WSCompression
{
	/// <summary>
	/// Performs automatic compression of SOAP messages that the service transmits.
	/// </summary>
	public sealed class CompressionOutputFilter : SoapFilter
	{
		private CompressionMode _compressionMode;
		private CompressionLevel _compressionLevel;
		private int _threshold;

		/// <summary>
		/// Initializes a new instance of the CompressionOutputFilter class.
		/// </summary>
		/// <param name="compressionMode"></param>
		/// <param name="compressionLevel"></param>
		public CompressionOutputFilter(CompressionMode compressionMode, CompressionLevel compressionLevel, int threshold)
		{
			_compressionMode = compressionMode;
			_compressionLevel = compressionLevel;
			_threshold = threshold;
		}

		/// <summary>
		/// Performs automatic compression of SOAP messages that the service transmits.
		/// </summary>
		/// <param name="envelope"></param>
		/// <returns></returns>
		public override SoapFilterResult ProcessMessage(Microsoft.Web.Services3.SoapEnvelope envelope)
		{
			if (envelope == null)
			{
				throw new ArgumentNullException("envelope");
			}
			if (_compressionMode == CompressionMode.None)
			{
				return SoapFilterResult.Continue;
			}

			// Verifico el tamaño del body para decidir si comprimo o no
			int size = envelope.Body.InnerXml.Length;
			if (size >= _threshold)
			{
				Compression comp = new Compression(_compressionMode, _compressionLevel);
				comp.Compress(envelope);
			}

			return SoapFilterResult.Continue;
		}
	}
}
