using System;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Xml;

namespace jaltaRen.Configuration.EnterpriseServices.Compression
{
	/// <summary>
	/// Provides functionality for compressing and decompressing SOAP messages
	/// </summary>
	internal sealed class Compression : SoapHeader
	{
		private CompressionMode _compressionMode;
		private CompressionLevel _compressionLevel;
		private CompressionMethod _compressionMethod;
		private ReferenceList _referenceList;

		/// <summary>
		/// Initializes a new instance of the Compression class.
		/// </summary>
		/// <param name="compressionMode"></param>
		/// <param name="compressionLevel"></param>
		public Compression(CompressionMode compressionMode, CompressionLevel compressionLevel)
			: base()
		{
			this._compressionMode = compressionMode;
			this._compressionLevel = compressionLevel;
			this._compressionMethod = new CompressionMethod(compressionMode, compressionLevel);
			this.MustUnderstand = true;
		}

		/// <summary>
		/// Initializes a new instance of the Compression class with a element.
		/// </summary>
		/// <param name="element"></param>
		public Compression(XmlElement element)
			: base()
		{
			this._compressionMode = CompressionMode.None;
			this._compressionLevel = CompressionLevel.NoCompression;
			LoadXml(element);
		}

		/// <summary>
		/// Gets the method used for compression.
		/// </summary>
		public CompressionMethod Method
		{
			get
			{
				return _compressionMethod;
			}
		}

		/// <summary>
		/// Gets the mode used for compression.
		/// </summary>
		public CompressionMode Mode
		{
			get
			{
				return _compressionMode;
			}
		}

		/// <summary>
		/// Gets the level used for compression.
		/// </summary>
		public CompressionLevel Level
		{
			get
			{
				return _compressionLevel;
			}
		}

		/// <summary>
		/// Gets the list of references that point to compressed data.
		/// </summary>
		public ReferenceList ReferenceList
		{
			get
			{
				if (_referenceList == null)
				{
					_referenceList = new ReferenceList();
				}
				return _referenceList;
			}
		}

		/// <summary>
		/// Indicates whether the element is a valid Compression element.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public static bool IsValidElement(XmlElement element)
		{
			return element.LocalName == "Compression" && element.NamespaceURI == "http://compression.example/2006/02";
		}

		/// <summary>
		/// Gets the XML representation of this object.
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		public XmlElement GetXml(XmlDocument document)
		{
			Soap12 versionHelper = new Soap12();
			XmlElement root = document.CreateElement("sc", "Compression", "http://compression.example/2006/02");
			if (!string.IsNullOrEmpty(this.Actor))
			{
				versionHelper.SetActorAttribute(document, root, this.Actor);
			}
			if (this.MustUnderstand)
			{
				versionHelper.SetMustUnderstand(document, root, true);
			}
			if (this.Method != null)
			{
				root.AppendChild(this.Method.GetXml(document));
			}
			if (_referenceList != null)
			{
				root.AppendChild(_referenceList.GetXml(document));
			}
			return root;
		}

		/// <summary>
		/// Loads the Compression instance from XML.
		/// </summary>
		/// <param name="element"></param>
		public void LoadXml(XmlElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (!IsValidElement(element))
			{
				throw new ArgumentException("Invalid compression header", "element");
			}

			Soap12 versionHelper = new Soap12();

			string actor = versionHelper.GetActorAttribute(element);
			if (!String.IsNullOrEmpty(actor))
			{
				this.Actor = actor;
			}
			this.MustUnderstand = versionHelper.GetMustUnderstand(element);

			_compressionMethod = null;
			_referenceList = null;

			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child != null)
				{
					if (ReferenceList.IsValidElement(child))
					{
						_referenceList = new ReferenceList(child);
					}
					else if (CompressionMethod.IsValidElement(child))
					{
						_compressionMethod = new CompressionMethod(child);
					}
					else
					{
						// We don't know this element.
						throw new CompressionFault(CompressionFault.InvalidCompressionMessage, CompressionFault.InvalidCompressionCode);
					}
				}
			}

			if (_referenceList == null || _compressionMethod == null)
			{
				throw new CompressionFault(CompressionFault.InvalidCompressionMessage, CompressionFault.InvalidCompressionCode);
			}
			try
			{
				_compressionMode = CompressionMethod.GetCompressionMode(this.Method.Algorithm);
				_compressionLevel = CompressionMethod.GetCompressionLevel(this.Method.Level);
			}
			catch (ArgumentOutOfRangeException)
			{
				throw new CompressionFault(CompressionFault.UnsupportedAlgorithmMessage, CompressionFault.UnsupportedAlgorithmCode);
			}
			if (this.ReferenceList.Count != 1)
			{
				throw new CompressionFault(CompressionFault.InvalidCompressionMessage, CompressionFault.InvalidCompressionCode);
			}
		}

		/// <summary>
		/// Compress the SOAP body of the envelope (without using the object's properties)
		/// and add the Compression header block.
		/// </summary>
		/// <param name="document"></param>
		public void Compress(SoapEnvelope document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			string reference = ReferenceList.GenerateNewReference();
			ReferenceList.AddReference(reference);
			XmlElement el = GetXml(document);
			XmlElement body = document.Body;

			CompressedData compressedData = new CompressedData(Mode, Level, reference);
			XmlElement compressedDataElement = compressedData.GetCompressedXml(document, body);

			// Remove existing elements from the body.
			// (we don't use RemoveAll as it would remove all of the namespace declarations)
			for (XmlNode childNode = body.FirstChild, nextChildNode; childNode != null; childNode = nextChildNode)
			{
				nextChildNode = childNode.NextSibling;
				if (childNode is XmlElement)
				{
					body.RemoveChild(childNode);
				}
			}
			body.AppendChild(compressedDataElement);
			document.CreateHeader().AppendChild(el);
		}

		/// <summary>
		/// Decompress a compressed element contained in the document,
		/// according to the information contained in the current object.
		/// Both the header and the CompressedData element are removed.
		/// </summary>
		/// <param name="compressionElement"></param>
		public static void Decompress(XmlElement compressionElement)
		{
			SoapEnvelope document = compressionElement.OwnerDocument as SoapEnvelope;
			if (document == null)
			{
				throw new ArgumentException("Requires a SoapEnvelope document", "compressionElement");
			}

			Compression compression = new Compression(compressionElement);

			string reference = compression.ReferenceList[0];
			XmlElement compressedDataElement = null;

			for (int index = 0; index < document.Body.ChildNodes.Count; index++)
			{
				XmlElement el = document.Body.ChildNodes[index] as XmlElement;
				if (el != null && CompressedData.IsValidElement(el))
				{
					if (compressedDataElement != null)
					{
						throw new CompressionFault(CompressionFault.InvalidCompressionMessage, CompressionFault.InvalidCompressionCode);
					}

					string xmlid = el.GetAttribute("Id");
					if (xmlid != "#" + reference)
					{
						throw new CompressionFault(CompressionFault.ReferencedDataNotFoundMessage, CompressionFault.ReferencedDataNotFoundCode);
					}
					compressedDataElement = el;
				}
			}

			if (compressedDataElement == null)
			{
				throw new CompressionFault(CompressionFault.ReferencedDataNotFoundMessage, CompressionFault.ReferencedDataNotFoundCode);
			}

			CompressedData compressedData = new CompressedData(compression.Mode, compression.Level, compressedDataElement);
			compressedDataElement.ParentNode.InnerXml = compressedData.Decompress(compressedDataElement);
			document.Header.RemoveChild(compressionElement);
		}
	}
}
