/*
 * Deletes the role named by the name input through a SharePointClient configured from the action
 * context, switching to the platform HTTP client on restricted platforms. A library failure is
 * logged with the exchange and rethrown as ActionException, so no output is pushed. On success the
 * name is echoed and pushed before the exchange is logged.
 */
using nsoftware.InSP;

namespace SharePointOperations
{
	internal class DeleteRole : OperationBase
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
				this.client.DeleteRole(context.GetInput("name"));
			}
			catch (InSPException ex)
			{
				SharePointConnectorConfig.LogExchangeAndErrorG(context, this.client, ex);
				throw new ActionException(ex);
			}
			context.SetOutput("name", context.GetInput("name"));
			context.Push();
			// Logging comes after Push, so an exception while logging is raised only after the
			// output has already been pushed.
			SharePointConnectorConfig.LogExchangeG(context, this.client);
		}

		public string BuildDescription()
		{
			string result = string.Concat(new string[]
			{
				"<rsb:info desc='Deletes the specified role.'>",
				ResourceStrings.FormatHeader(SharePointConnectorConfig.ConnectorPrefix),
				SharePointConnectorConfig.AllInputsDescription,
				"<input name=name                desc='The name of the role to be deleted.' required='true'/>",
				ResourceStrings.CommonInputs,
				ResourceStrings.CommonOutputs,
				"<output name=name \t            desc='The name of the role that was deleted.' /></rsb:info>"
			});
			return result;
		}

		private SharePointClient client;

		private ActionContext context;
	}
}
