/*
 * Holds media server settings, kept under a MediaServers key or a child of it, and builds the
 * media server web service address. The second constructor joins MediaServers, a backslash and the
 * given subkey, so subclasses such as Mitai reach a deeper key with the same accessors. Enterprise
 * site values are read with an empty-string default and then converted.
 */
using System;

using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.Server.Registry
{
	public class MediaServerBase : V46110ZENVAFENBase
	{
		protected const string c_MEDIA_SERVERS = "MediaServers";
		protected const string c_MEDIA_SERVER_KEY_BASE = "MediaServer_";
		protected const string c_ENTERPRISE_SITE_ID = "EnterpriseSiteID";
		protected const string c_ENTERPRISESITEIPADDRESS = "EnterpriseIPAddress";
		protected const string c_ENTERPRISESITEPORT = "EnterprisePort";
		protected const string c_ENTERPRISECOMPUTERNAME = "EnterpriseComputerName";

		public MediaServerBase () :base (c_MEDIA_SERVERS)
		{
		}

		/// <summary>
		/// Passing "X" gives the key name "MediaServers\X". Names that contain further backslashes
		/// are passed through unchanged, so they nest deeper.
		/// </summary>
		public MediaServerBase (string sSubKey) :base (String.Concat(c_MEDIA_SERVERS , "\\" , sSubKey))
		{
		}
		public string ComputerName
		{
			get
			{
				return Convert.ToString(GetValue(c_ENTERPRISECOMPUTERNAME , ""));
			}
			set
			{
				SetValue(c_ENTERPRISECOMPUTERNAME , value);
			}
		}

	#region "Server Information"
		public int EnterpriseSiteID
		{
			get
			{
				return Convert.ToInt32(GetValue(c_ENTERPRISE_SITE_ID , ""));
			}
			set
			{
				SetValue(c_ENTERPRISE_SITE_ID , value);
			}
		}
		public string EnterpriseSiteIPAddress
		{
			get
			{
				return Convert.ToString(GetValue(c_ENTERPRISESITEIPADDRESS , ""));
			}
			set
			{
				SetValue(c_ENTERPRISESITEIPADDRESS , value);
			}
		}
		public int EnterpriseSitePort
		{
			get
			{
				// An absent port returns 0.
				string sPort = Convert.ToString(GetValue(c_ENTERPRISESITEPORT , ""));
				// A stored port such as 8080 is read as an object, turned into the string "8080"
				// and parsed back to 8080. An empty string skips Convert.ToInt32, which would
				// reject it.
				return sPort.Length == 0 ? 0 : Convert.ToInt32(sPort);
			}
			set
			{
				SetValue(c_ENTERPRISESITEPORT , value);
			}
		}
	#endregion

		public string WebServiceURL
		{
			get
			{
				System.Text.StringBuilder MyBuilder = new System.Text.StringBuilder();
				V46110ZENVAFENCommon MyZENVAFENCommon = new V46110ZENVAFENCommon();
				
				// The layout matches ExchangeDiagnostics.WebServiceURL but ends in
				// MediaServerService.asmx. It is http, or https when SSL is true, then
				// EnterpriseIPAddress, Utility.WebSiteLead and Utility.WebServices, joined by
				// slashes.
				MyBuilder.Append("http");
				if (MyZENVAFENCommon.SSL == true)
				{
					MyBuilder.Append("s");
				}
				
				MyBuilder.Append("://");
				MyBuilder.Append(MyZENVAFENCommon.EnterpriseIPAddress);
				MyBuilder.Append("/");
				MyBuilder.Append(Utility.WebSiteLead);
				MyBuilder.Append("/");
				MyBuilder.Append(Utility.WebServices);
				MyBuilder.Append("/");
				MyBuilder.Append("MediaServerService.asmx");
				
				return MyBuilder.ToString();
			}
		}

	}
}
