/*
 * Builds and reads the CompressedData body element. On compression it creates an element with an
 * Id attribute whose text is the body's inner XML, compressed by Compressor with the given mode
 * and level, then Base64-encoded. On decompression it Base64-decodes the element text and
 * decompresses it back to an XML string. Mode and level come from the caller, not from this
 * element, so both sides must agree on them through the accompanying header.
 */
using System;
using System.Xml;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Xml;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace jaltaRen.Configuration.EnterpriseServices.Compression
{
	/// <summary>
	/// Represents <CompressedData> elements.
	/// </summary>
	internal class CompressedData : IXmlElement
	{
		private string _id;
		private CompressionMode _compressionMode;
		private CompressionLevel _compressionLevel;

		public CompressedData(CompressionMode compressionMode, CompressionLevel compressionLevel, string id)
		{
			_compressionMode = compressionMode;
			_compressionLevel = compressionLevel;
			_id = id;
		}

		/// <summary>
		/// Level and mode are set before LoadXml, so they hold even if loading throws on an invalid
		/// element.
		/// </summary>
		public CompressedData(CompressionMode compressionMode, CompressionLevel compressionLevel, XmlElement element)
		{
			_compressionLevel = compressionLevel;
			_compressionMode = compressionMode;
			LoadXml(element);
		}

		public static bool IsValidElement(XmlElement element)
		{
			// Matches on local name and namespace only, so any prefix is accepted.
			return element.LocalName == "CompressedData" && element.NamespaceURI == "http://compression.example/2006/02";
		}

		public XmlElement GetCompressedXml(XmlDocument document, XmlElement body)
		{
			// The element returned is not attached to the body; the caller places it there after
			// clearing the original content.
			XmlElement el = GetXml(document);
			el.InnerText = CompressAndBase64Encode(body.InnerXml, _compressionMode, _compressionLevel);

			return el;
		}

		public string Decompress(XmlElement compressedElement)
		{
			return Base64DecodeAndDecompress(compressedElement.InnerText, _compressionMode, _compressionLevel);
		}

		/// <summary>
		/// Performs compression of a string and returns it encoded in base 64.
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static string CompressAndBase64Encode(string data, CompressionMode compressionMode, CompressionLevel compressionLevel)
		{
			Compressor compressor = new Compressor(compressionMode, compressionLevel);
			return Convert.ToBase64String(compressor.CompressString(data));
		}

		/// <summary>
		/// Performs Base64 decoding of a string and its decompression.
		/// </summary>
		/// <param name="compressedData"></param>
		/// <returns></returns>
		private static string Base64DecodeAndDecompress(string compressedData, CompressionMode compressionMode, CompressionLevel compressionLevel)
		{
			Compressor compressor = new Compressor(compressionMode, compressionLevel);
			// Convert.FromBase64String throws FormatException if the element text is not valid
			// Base64.
			return compressor.DecompressString(Convert.FromBase64String(compressedData));
		}

		public void LoadXml(XmlElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (!IsValidElement(element))
			{
				throw new ArgumentException("element");
			}
			// Without an Id attribute, _id keeps its prior value, which is null when built through
			// the element constructor.
			if (element.HasAttribute("Id"))
			{
				_id = element.GetAttribute("Id");
			}
		}

		public XmlElement GetXml(XmlDocument document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			XmlElement root = document.CreateElement("sc", "CompressedData", "http://compression.example/2006/02");
			root.SetAttribute("Id", _id);
			return root;
		}
	}
}
