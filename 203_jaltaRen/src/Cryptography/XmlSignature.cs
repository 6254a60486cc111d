/*
 * Checks whether an XML document carries a valid XML-DSig signature against an RSA public key read
 * from an embedded resource. The file overload returns false when the file cannot be loaded and
 * otherwise passes the parsed document to the document overload.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace jaltaRen.Cryptography
{
	public class XmlSignature
	{
		public XmlSignature()
		{
		}

		public bool CheckSignature(string fileLocation)
		{
			// Load an Xml file
			XmlDocument xmldoc = new XmlDocument();
			// A null resolver stops the loader from fetching external DTDs or entities named in
			// the file.
			xmldoc.XmlResolver = null;

			try
			{
				xmldoc.Load(fileLocation);
			}
			catch 
			{
				return false;
			}

			return this.CheckSignature(xmldoc);
		}

		public bool CheckSignature(XmlDocument xmldoc)
		{
			Stream publicKeyStream = null;
			string publicKey = string.Empty;

			try
			{
				// public key here
				publicKeyStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("jaltaRen.Cryptography.jaltaren.xml.signature.publickey.xml");
				StreamReader sr = new StreamReader(publicKeyStream);
				publicKey = sr.ReadToEnd();
				sr.Close();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			// The RSA key comes from the XML key text read from the resource; a missing resource
			// makes the earlier read throw, which is rethrown to the caller.
			RSACryptoServiceProvider Key = new RSACryptoServiceProvider();
			Key.FromXmlString(publicKey);

			SignedXml signedXml = new SignedXml(xmldoc);

			// Load the signature node.
			try
			{
				// Takes the first Signature element in the XML-DSig namespace; if there is none
				// the index gives null, LoadXml throws, and the method returns false.
				XmlNode nodelist = xmldoc.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#")[0];
				signedXml.LoadXml((XmlElement)nodelist);
			}
			catch (Exception)
			{
				return false;
			}
			// Check the signature and return the result.
			if (signedXml.CheckSignature(Key))
			{
				return true;
			}
			return false;     
		}

	}
}
