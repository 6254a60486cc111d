/*
 * Obtains SharePoint Online security cookies by configuring a ListItemsClient for online
 * authentication, optionally with single sign-on and system SSPI. The value of its
 * SPOnlineSecurityCookies setting is returned as the cookie output. Credentials are checked before
 * any client is created. A finally block writes the sign-on request and response to the log file
 * when verbosity is 3 or more, masking the password, so the log is written even if fetching the
 * cookie throws. The item is pushed only on success.
 */
using nsoftware.InSP;
using System;

namespace SharePointOperations
{
	internal class GetSharePointCookie : OperationBase, IOperationHost
	{
		public string BuildDescription()
		{
			string result = "<rsb:info desc='Get SharePoint Online Cookie.'>" + ResourceStrings.FormatHeader(SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.ConnectionInputsDescription + "</rsb:info>";
			return result;
		}

		public void Execute(ActionContext context)
		{
			this.context = context;
			string user = context.GetInput("user");
			string password = context.GetInput("password");
			string siteUrl = context.GetInput("siteurl");
			string ralranorUrl = context.GetInput("ralranorURL");
			bool useSso = CommonHelper.ParseBool(context.GetInput("usesso"), false);
			bool useSystemSspi = CommonHelper.ParseBool(context.GetInput("usesystemsspi"), false);
			string authScheme = context.GetInput("").ToLower();
			// Without SSO, user, password and site URL are all required; with SSO only the site
			// URL is checked.
			bool flag3 = !useSso && (CommonHelper.IsEmpty(user) || CommonHelper.IsEmpty(password) || CommonHelper.IsEmpty(siteUrl));
			if (flag3)
			{
				throw ErrorFactory.Create("SharePoint Exception", "The user, password, or site URL cannot be empty.", new object[0]);
			}
			bool flag4 = useSso && CommonHelper.IsEmpty(siteUrl);
			if (flag4)
			{
				throw ErrorFactory.Create("SharePoint Exception", "The site URL cannot be empty.", new object[0]);
			}
			ListItemsClient client = new ListItemsClient(this);
			SharePointConnectorConfig.PopulateOptionsX(context, client);
			client.SetUser(user);
			client.SetUrl(siteUrl);
			client.Config("SPOnlineAuth=true");
			client.Config("LogSPOnline=true");
			client.SetPassword(password);
			bool flag5 = CommonHelper.IsEmpty(ralranorUrl);
			if (!flag5)
			{
				client.Config("SPOnlineRALRANOR=" + ralranorUrl);
			}
			if (useSso)
			{
				client.Config("SPOnlineSSO=true");
				client.Config("FollowRedirects=1");
				// Only negotiate or kerberos select scheme 5; any other value selects 4.
				bool flag7 = authScheme.Equals("negotiate") || authScheme.Equals("kerberos");
				if (flag7)
				{
					client.Config("SPOnlineADFSAuthScheme=5");
				}
				else
				{
					client.Config("SPOnlineADFSAuthScheme=4");
				}
			}
			if (useSystemSspi)
			{
				client.Config("UseSystemSSPI=True");
			}
			try
			{
				context.SetOutput("cookie", client.Config("SPOnlineSecurityCookies"));
			}
			finally
			{
				// Logging errors are swallowed here so they cannot replace an exception raised by
				// the cookie request.
				try
				{
					string logFile = context.GetInput("logfile");
					// The fallback value 1 is below the threshold of 3, so this log needs an
					// explicit verbosity of at least 3.
					int verbosity = CommonHelper.ParseInt(context.GetInput("verbosity"), 1);
					bool flag9 = verbosity >= 3 && !CommonHelper.IsEmpty(logFile);
					if (flag9)
					{
						string request = client.Config("SPOnlineRequest");
						if (request != null && !CommonHelper.IsEmpty(password))
						{
							// Every occurrence of the password in the logged request is replaced
							// by ****; the response is logged unmasked.
							request = request.Replace(password, "****");
						}
						LogFactory.Get(logFile).Write(3, "\r\nSPOnlineSSORequest:\r\n" + request);
						LogFactory.Get(logFile).Write(3, "\r\nSPOnlineSSOResponse:\r\n" + client.Config("SPOnlineResponse"));
					}
				}
				catch (Exception)
				{
				}
			}
			context.Push();
		}

		public void OnStatus(string message)
		{
		}

		public void OnProgress(int code, string message)
		{
		}

		public void OnNotify(int code, string name, string value, string detail)
		{
		}

		public void HandleData(byte[] data, string first, string second, string third, bool[] flags)
		{
			try
			{
				flags[0] = FileContentHandler.Write(this.context, data, flags[0]);
			}
			catch (Exception)
			{
			}
		}

		public void OnMessage(string message)
		{
		}

		private ActionContext context;
	}
}
