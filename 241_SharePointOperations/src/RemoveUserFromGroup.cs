/*
 * Removes the user named by loginname from the group named by group through a SharePointClient
 * configured from the action context, switching to the platform HTTP client on restricted
 * platforms. A library failure is logged with the HTTP exchange and rethrown as ActionException,
 * so nothing is pushed. On success the login name is echoed and pushed, and then the exchange is
 * logged.
 */
using nsoftware.InSP;

namespace SharePointOperations
{
	internal class RemoveUserFromGroup : OperationBase
	{
		public void Execute(ActionContext context)
		{
			this.context = context;
			this.client = new SharePointClient();
			SharePointConnectorConfig.PopulateOptionsG(context, this.client);
			bool flag = CommonHelper.IsRestrictedPlatform();
			if (flag)
			{
				CommonHelper.ConfigurePlatform(context, null);
				this.client.Config("UsePlatformHTTPClient=true");
			}
			try
			{
				// The client takes the group first and the login name second.
				this.client.RemoveUserFromGroup(context.GetInput("group"), context.GetInput("loginname"));
			}
			catch (InSPException ex)
			{
				SharePointConnectorConfig.LogExchangeAndErrorG(context, this.client, ex);
				throw new ActionException(ex);
			}
			context.SetOutput("loginname", context.GetInput("loginname"));
			context.Push();
			SharePointConnectorConfig.LogExchangeG(context, this.client);
		}

		public string BuildDescription()
		{
			string result = string.Concat(new string[]
			{
				"<rsb:info desc='Deletes the specified user from the specified group.'>",
				ResourceStrings.FormatHeader(SharePointConnectorConfig.ConnectorPrefix),
				SharePointConnectorConfig.AllInputsDescription,
				"<input name=loginname           desc='The name of the user to be removed from a group.' required='true'/><input name=group               desc='The name of the group to remove a user from.' required='true'/>",
				ResourceStrings.CommonInputs,
				ResourceStrings.CommonOutputs,
				"<output name=name \t            desc='The name of the user that was deleted.' /></rsb:info>"
			});
			return result;
		}

		private SharePointClient client;

		private ActionContext context;
	}
}
