/*
 * Builds a WSE policy holding one compression assertion. Default mode, level and threshold are
 * read from application settings once, when the class is first used. A missing or unparsable
 * setting leaves the built-in GZip, Fast and 800000. The parameterless constructor uses those
 * defaults, and both constructors end by adding a single CompressionAssertion.
 */
using System;
using Microsoft.Web.Services3.Design;
using jaltaRen.EnterpriseServices.Properties;
using jaltaRen.EnterpriseServices.WSCompression;

namespace jaltaRen.EnterpriseServices.WSCompression
{
	/// <summary>
	/// Represents a compression policy.
	/// </summary>
	public class CompressionPolicy : Policy
	{
		static private CompressionMode defaultMode = CompressionMode.GZip;
		static private CompressionLevel defaultLevel = CompressionLevel.Fast;
		static private int defaultThreshold = 800000;

		static CompressionPolicy()
		{
			// A failure stops the remaining steps: values parsed before it are kept, later ones
			// stay at their built-in defaults. For example, a bad level string keeps the
			// configured mode but leaves Fast and 800000.
			try
			{
				string defaultString = Settings.Default.CompressionMode;
				string defaultLevelString = Settings.Default.CompressionLevel;
				string defaultThresholdString = Settings.Default.CompressionThresholdBytes;
				defaultMode = (CompressionMode)Enum.Parse(typeof(CompressionMode), defaultString, true);
				defaultLevel = (CompressionLevel)Enum.Parse(typeof(CompressionLevel), defaultLevelString, true);
				// The output filter compares this threshold with the character length of the
				// body's inner XML.
				defaultThreshold = Convert.ToInt32(defaultThresholdString, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Initializes a new instance of the CompressionPolicy class.
		/// </summary>
		public CompressionPolicy()
			: this(defaultMode, defaultLevel, defaultThreshold)
		{
		}

		/// <summary>
		/// Initializes a new instance of the CompressionPolicy class.
		/// </summary>
		/// <param name="compressionMode"></param>
		/// <param name="compressionLevel"></param>
		public CompressionPolicy(CompressionMode compressionMode, CompressionLevel compressionLevel, int threshold)
			: base(new PolicyAssertion[0])	
		{
			CompressionAssertion assertion = new CompressionAssertion(compressionMode, compressionLevel, threshold);
			Assertions.Add(assertion);
		}
	}
}
