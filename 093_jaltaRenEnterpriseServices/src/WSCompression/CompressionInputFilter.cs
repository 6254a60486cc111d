using System;
using Microsoft.Web.Services3;
using System.Xml;

namespace jaltaRen.EnterpriseServices.WSCompression
{
	/// <summary>
	/// Performs automatic decompression of SOAP messages transmitted by the client.
	/// </summary>
	public sealed class CompressionInputFilter : SoapFilter
	{
		/// <summary>
		/// Performs automatic decompression of SOAP messages transmitted by the client.
		/// </summary>
		/// <param name="envelope"></param>
		/// <returns></returns>
		public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
		{
			if (envelope == null)
			{
				throw new ArgumentNullException("envelope");
			}
			if (envelope.Header == null)
			{
				return SoapFilterResult.Continue;
			}
			XmlElement compressionElement = null;
			for (int index = 0; index < envelope.Header.ChildNodes.Count; index++)
			{
				XmlElement el = envelope.Header.ChildNodes[index] as XmlElement;
				if (el != null && Compression.IsValidElement(el))
				{
					if (compressionElement != null)
					{
						throw new CompressionFault(CompressionFault.InvalidCompressionMessage, CompressionFault.InvalidCompressionCode);
					}
					compressionElement = el;
				}
			}
			if (compressionElement == null)
			{
				return SoapFilterResult.Continue;
			}

			Compression.Decompress(compressionElement);

			return SoapFilterResult.Continue;
		}
	}
}
