/*
 * Creates roles on a SharePoint site from the name#, description# and permissions# inputs, matched
 * by index, logging the exchange once the client call succeeds.
 */
using System;
using nsoftware.InSP;

namespace SharePointOperations
{
	/// <summary>
	/// Adds roles to a SharePoint site.
	/// </summary>
	internal class RoleCreator : IOperation
	{
		private SharePointClient roleapi;
		private RequestContext cs;

		public void Execute(RequestContext cs)
		{
			this.cs = cs;
			roleapi = new SharePointClient ();
			SharePointConnectorConfig.PopulateOptionsG (cs, roleapi);

			if (CommonHelper.bC())
			{
				CommonHelper.Is(cs, null);
				roleapi.Fv("UsePlatformHTTPClient=true");
			}

			try
			{
				roleapi.La ();
				// Runs once per name. Description and permissions are optional per index and are
				// skipped when missing. Permissions go through CommonHelper.bZ before being set.
				for (int i = 0; i < cs.tG("name"); i++) {
					if (cs.tG("name") > i)
						roleapi.Qm (i, cs.tF("name", i));
					if (cs.tG("description") > i)
						roleapi.QF (i, cs.tF("description", i));
					if (cs.tG("permissions") > i)
						roleapi.Qn (i, CommonHelper.bZ (cs.tF("permissions", i)));
				}
				// Called once, after every role has been set on the client.
				roleapi.sh();
			} 			
			catch (InSPException ex)
			{
				// Only an InSPException is logged and wrapped here; other exceptions pass through
				// unlogged.
				SharePointConnectorConfig.LogExchangeAndErrorG (cs, roleapi, ex);
				throw new ActionException (ex);
			}

			SharePointConnectorConfig.LogExchangeG (cs, roleapi);
		}
		
		/// <summary>
		/// Gets interface info associated with this operation.
		/// </summary>
		/// <returns>An XML string containing an info element.</returns>
		public string GetDescription()
		{	
			String info =
			"<rsb:info desc='Lists all the domains on a SharePoint site or the domains associated with a specified user.'>" +
			ResourceStrings.bG (SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription +
			"<input name=name#               desc='The name of the role to be added.' required='true'/>" +
			"<input name=description#        desc='A description for the role.' />" +
			"<input name=permissions#        desc='A long representing the permissions for the role.' />" + 
			ResourceStrings.W + ResourceStrings.m + 
			"<output name=name \t            desc='The name of the role that was added.' />" +
			"<output name=description        desc='A description for the role.' />" +
			"<output name=permissions        desc='A long representing the permissions for the role.' />" +
			"</rsb:info>";
			
			return info;
		}
	}
}
