/*
 * Deletes a view, identified by the viewid and list inputs, through an OptionWriterW client that
 * takes this object as its IViewHost, so content the client passes back comes through HandleData.
 * On restricted platforms the platform HTTP client is switched on first. The delete call, the
 * exchange logging and the outputs sit in one try block that catches every exception, logs it with
 * the exchange and rethrows it as ActionException.
 */
using System;

namespace SharePointOperations
{
	internal class DeleteView : OperationBase, IViewHost
	{
		public void Execute(ActionContext context)
		{
			this.context = context;
			OptionWriterW client = new OptionWriterW(this);
			SharePointConnectorConfig.PopulateOptionsW(context, client);
			bool flag = CommonHelper.IsRestrictedPlatform();
			if (flag)
			{
				CommonHelper.ConfigurePlatform(context, null);
				client.Config("UsePlatformHTTPClient=true");
			}
			// These setters run outside the try block, so a failure here is neither logged with
			// the exchange nor wrapped.
			client.SetList(context.GetInput("list"));
			client.SetViewId(context.GetInput("viewid"));
			try
			{
				client.DeleteView();
				SharePointConnectorConfig.LogExchangeW(context, client);
				// The result output is set only when both DeleteView and the exchange log
				// succeeded; otherwise the catch block runs.
				context.SetOutput("result", "true");
				context.PushItem("Successfully deleted the view.", null);
			}
			catch (Exception ex)
			{
				SharePointConnectorConfig.LogExchangeAndErrorW(context, client, ex);
				throw new ActionException(ex);
			}
		}

		public string BuildDescription()
		{
			string result = string.Concat(new string[]
			{
				"<rsb:info description='Updates a specified view.' >",
				ResourceStrings.FormatHeader(SharePointConnectorConfig.ConnectorPrefix),
				SharePointConnectorConfig.AllInputsDescription,
				ResourceStrings.CommonInputs,
				ResourceStrings.CommonOutputs,
				"<input name=viewid           desc='The id of the view you wish to delete.' required='true'/><input name=list             desc='The list to add the view to.'/><output name=result          desc='Boolean value indicating whether the operation was successful.' /><output name=viewid          desc='The id of the view.'/><output name=name            desc='The name of the view.' required='true'/><output name=list            desc='The list to add the view to.' required='true'/><output name=fields          desc='Fields the view exposes.'/><output name=isdefault       desc='Boolean indicating if the view is the default view.' default='false'/><output name=query           desc='A query for the view.'/><output name=type            desc='The type view.'/></rsb:info>"
			});
			return result;
		}

		public void OnMessage(int code, string message)
		{
		}

		public void HandleData(byte[] data, string first, string second, string third, bool[] flags)
		{
			try
			{
				// Any exception from the handler is discarded, leaving flags[0] unchanged for the
				// client.
				flags[0] = FileContentHandler.Write(this.context, data, flags[0]);
			}
			catch (Exception)
			{
			}
		}

		public void OnWarning(string message)
		{
		}

		public void OnOption(string name, string value, string type, string detail, bool enabled)
		{
		}

		private ActionContext context;
	}
}
