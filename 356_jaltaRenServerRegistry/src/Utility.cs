/*
 * Static helpers: fixed web path segments used to build service addresses, and a path helper. The
 * private constructor prevents instances.
 */
using System;

namespace jaltaRen.Server.Registry
{
	public class Utility
	{

		private const string S_WEBSITE_LEAD = "ZENVAFENWeb";
		private const string S_WEBSERVICES = "WebServices";

	#region "Constructors"
		private Utility ()
		{
		}
	#endregion
		
		public static string WebSiteLead
		{
			get
			{
				return S_WEBSITE_LEAD;
			}
		}
		public static string WebServices
		{
			get
			{
				return S_WEBSERVICES;
			}
		}

	#region "String Handling"
		public static string ForwardSlashDir(string MyString)
		{
			// A backslash is appended only when missing: "C:\Reports" becomes "C:\Reports\", while
			// "C:\Reports\" stays as is.
			if (!(MyString.EndsWith(@"\")))
			{
				MyString += @"\";
			}
			return MyString;
		}
	#endregion
	}
}
