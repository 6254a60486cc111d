using System;
using System.Collections.Generic;
using Microsoft.Web.Services3.Design;
using System.Xml;
using Microsoft.Web.Services3;
using jaltaRen.EnterpriseServices.Properties;
using System.Globalization;

namespace jaltaRen.EnterpriseServices.WSCompression
{
	/// <summary>
	/// Represents a Policy Assertion for automatic
	/// compression/decompression of SOAP Messages
	/// </summary>
	/// <example>
	/// To use compression in your Web Service.
	/// 1. Add this line to Web.Config
	/// 		 &lt;add type="System.Configuration.DictionarySectionHandler,System,Version=1.0.5000.0,Culture=neutral, PublicKeyToken=b77a5c561934e089" name="compression"/>
	/// 2. Add this configuration section to Web.Config
	/// 	&lt;compression enabled="true">
	///			&lt;policy>
	///				&lt;optIn wildcard="*" />
	///			&lt;/policy>
	///		&lt;/compression>
	/// 3. Add this line to Web.Config
	///			&lt;microsoft.web.services3>
	///			   &lt;policy fileName="CompressionPolicy.config"/>
	///		&lt;/microsoft.web.services3>
	/// 4. Create the file CompressionPolicy.config
	///		&lt;policy
	///			xmlns="http://schemas.microsoft.com/wse/2005/06/policy">
	///			&lt;extensions>
	///				&lt;extension name="compressionAssertion" type="jaltaRen.EnterpriseServices.WSCompression.CompressionAssertion, jaltaRen.EnterpriseServices"/>
	///			&lt;/extensions>
	///			&lt;policies>
	///				&lt;policy name="UseCompression">
	///					&lt;compressionAssertion name="compressionAssertion" 
	///								 compressionMode="None" 
	///								 compressionLevel="Default"
	///								 threshold="800000" />
	///				&lt;/policy>
	///			&lt;/policies>
	///		&lt;/policy>
	/// </example>
	public class CompressionAssertion : PolicyAssertion
	{
		private CompressionMode _compressionMode;
		private CompressionLevel _compressionLevel;
		private int _threshold;

		/// <summary>
		/// Initializes a new instance of the CompressionAssertion class.
		/// </summary>
		public CompressionAssertion()
			:
			base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the CompressionAssertion class.
		/// </summary>
		/// <param name="compressionMode"></param>
		/// <param name="compressionLevel"></param>
		public CompressionAssertion(CompressionMode compressionMode, CompressionLevel compressionLevel, int threshold)
			:
			base()
		{
			_compressionMode = compressionMode;
			_compressionLevel = compressionLevel;
			_threshold = threshold;
		}

		/// <summary>
		/// Read XML from reader and populate the extensions.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="extensions"></param>
		public override void ReadXml(XmlReader reader, IDictionary<string, Type> extensions)
		{
			string compressionMode = reader.GetAttribute("compressionMode");

			if (String.IsNullOrEmpty(compressionMode))
			{
				throw new Exception("'compressionMode' attribute expected on the CompressionAssertion in Policy");
			}
			_compressionMode = (CompressionMode)Enum.Parse(typeof(CompressionMode), compressionMode, true);

			string compressionLevel = reader.GetAttribute("compressionLevel");

			if (String.IsNullOrEmpty(compressionLevel))
			{
				throw new Exception("'compressionLevel' attribute expected on the CompressionAssertion in Policy");
			}
			_compressionLevel = (CompressionLevel)Enum.Parse(typeof(CompressionLevel), compressionLevel, true);

			string threshold = reader.GetAttribute("threshold");

			if (String.IsNullOrEmpty(threshold))
			{
				throw new Exception("'threshold' attribute expected on the CompressionAssertion in Policy");
			}
			_threshold = Convert.ToInt32(threshold, System.Globalization.CultureInfo.InvariantCulture);

			reader.Read();
		}

		public override SoapFilter CreateClientInputFilter(FilterCreationContext context)
		{
			return new CompressionInputFilter();
		}

		public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
		{
			return new CompressionOutputFilter(this._compressionMode, this._compressionLevel, this._threshold);
		}

		public override SoapFilter CreateServiceInputFilter(FilterCreationContext context)
		{
			return new CompressionInputFilter();
		}

		public override SoapFilter CreateServiceOutputFilter(FilterCreationContext context)
		{
			return new CompressionOutputFilter(this._compressionMode, this._compressionLevel, this._threshold);
		}
	}
}
