/*
 * Adds the users given by loginname# and the optional name#, email# and notes# inputs to the group
 * named by group, then returns the first user's values as one output row. The exchange is logged
 * after success. An InSPException is logged and rethrown as ActionException.
 */
using System;
using nsoftware.InSP;

namespace SharePointOperations
{
	/// <summary>
	/// Adds users to a group on a SharePoint site.
	/// </summary>
	internal class UserGroupAdder : IOperation
	{
		private SharePointClient site;
		private RequestContext cs;

		public void Execute(RequestContext cs)
		{
			this.cs = cs;
			site = new SharePointClient ();
			SharePointConnectorConfig.PopulateOptionsG (cs, site);

			if (CommonHelper.bC())
			{
				CommonHelper.Is(cs, null);
				site.Fv("UsePlatformHTTPClient=true");
			}

			try
			{
				int counter = 0;
				// The loop count comes from loginname, so name, email or notes entries beyond it
				// are ignored and missing ones are skipped. LZ() is called once per user before
				// that user's fields are set by index.
				while (counter < cs.tG ("loginname")){
					site.LZ ();
					if (cs.tG("name") > counter)
						site.QX (counter, cs.tF("name", counter));
					if (cs.tG("loginname") > counter)
						site.Qe (counter, cs.tF("loginname", counter));
					if (cs.tG("email") > counter)
						site.QG (counter, cs.tF("email", counter));
					if (cs.tG("notes") > counter)
						site.QU (counter, cs.tF("notes", counter));
					counter++;
				}
				// Called once, after every user has been set, with the group name.
				site.FC(cs.te ("group"));
			} 			
			catch (InSPException ex)
			{
				SharePointConnectorConfig.LogExchangeAndErrorG (cs, site, ex);
				throw new ActionException (ex);
			}

			// Only index 0 is reported, so with several users the output describes the first. A
			// null email, notes or group becomes an empty string.
			cs.tm ("name", site.FK (0));
			cs.tm ("loginname", site.FW (0));
			cs.tm ("email", site.FU (0) == null ? "" : site.FU (0));
			cs.tm ("notes", site.Fp (0) == null ? "" : site.Fp (0));
			cs.tm ("group", cs.te ("group") == null ? "" : cs.te ("group"));
			cs.bQ ();

			SharePointConnectorConfig.LogExchangeG (cs, site);
		}
		
		/// <summary>
		/// Gets interface info associated with this operation.
		/// </summary>
		/// <returns>An XML string containing an info element.</returns>
		public string GetDescription()
		{	
			String info =
			"<rsb:info desc='Adds usres to a group on the SharePoint site.'>" +
			ResourceStrings.bG (SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription +
			"<input name=loginname#          desc='The login name of the user.' required='true' />" +
			"<input name=name#              desc='The name of the role to be added.'/>" +
			"<input name=email#             desc='The email address of the user.' />" + 
			"<input name=notes#             desc='Optional notes concerning the user.' />" + 
			"<input name=group              desc='The name of the group to add users to.' required='true' />" + 
			ResourceStrings.W + ResourceStrings.m +
			"<output name=name              desc='The name of the role to be added.'/>" +
			"<output name=loginname         desc='The login name of the user.' />" +
			"<output name=email             desc='The email address of the user.' />" + 
			"<output name=notes             desc='Optional notes concerning the user.' />" + 
			"<output name=group             desc='The name of the group to add users to.' />" + 
			"</rsb:info>";
			
			return info;
		}
	}
}
