using System;
using System.Collections.Generic;
using System.Xml;

namespace jaltaRen.Configuration.EnterpriseServices.Compression
{
	/// <summary>
	/// The ReferenceList of a compression header: the references to the CompressedData elements it
	/// covers, written as DataReference URIs. A new reference is "#" and an id; the CompressedData
	/// element carries it whole as its Id, and a list read back holds the id without the "#", which
	/// is how Compression.Decompress matches the two.
	/// </summary>
	internal class ReferenceList
	{
		private const string cNamespace = "http://compression.example/2006/02";
		private readonly List<string> _references = new List<string>();

		public ReferenceList()
		{
		}

		public ReferenceList(XmlElement element)
		{
			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child != null && child.LocalName == "DataReference" && child.NamespaceURI == cNamespace)
				{
					string uri = child.GetAttribute("URI");
					_references.Add(uri.StartsWith("#") ? uri.Substring(1) : uri);
				}
			}
		}

		public int Count
		{
			get { return _references.Count; }
		}

		public string this[int index]
		{
			get { return _references[index]; }
		}

		public static bool IsValidElement(XmlElement element)
		{
			return element.LocalName == "ReferenceList" && element.NamespaceURI == cNamespace;
		}

		public static string GenerateNewReference()
		{
			return "#Id-" + Guid.NewGuid().ToString();
		}

		public void AddReference(string reference)
		{
			_references.Add(reference);
		}

		public XmlElement GetXml(XmlDocument document)
		{
			XmlElement root = document.CreateElement("sc", "ReferenceList", cNamespace);
			foreach (string reference in _references)
			{
				XmlElement dataReference = document.CreateElement("sc", "DataReference", cNamespace);
				dataReference.SetAttribute("URI", reference);
				root.AppendChild(dataReference);
			}
			return root;
		}
	}
}
