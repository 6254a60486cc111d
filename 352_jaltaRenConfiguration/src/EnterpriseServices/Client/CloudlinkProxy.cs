/*
 * Passes the relative path CloudLinkProxy/api/v1/ to ProxyBase and, when constructed, logs at
 * debug level the base address of the inherited HTTP client.
 */
using System;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Framework.Common.Logging;
using System.Net.Http;

namespace jaltaRen.Configuration.EnterpriseServices.Client
{
	public class CloudlinkProxy : ProxyBase, IDisposable
	{
		public CloudlinkProxy() : base("CloudLinkProxy/api/v1/")
		{
			Logger.Log(this, Level.DEBUG, "Created {0} with base URI [{1}]", new object[]
			{
				typeof(CloudlinkProxy),
				mHttpClient.BaseAddress
			});
		}
	}
}
