/*
 * Permanently deletes one list item by adding a single criterion to a ListItemsClient and then
 * calling DeleteItems. The criterion matches the ID field to the itemid input or, when fileref is
 * given, the FileRef field to that value. The client is built with this object as its host, so any
 * content it passes back arrives in HandleData and goes to FileContentHandler. Library failures
 * are logged together with the HTTP exchange and rethrown as ActionException. On success the
 * exchange is logged and id, result and a message item are pushed.
 */
using System;
using nsoftware.InSP;

namespace SharePointOperations
{
	internal class DeleteListItem : OperationBase, IOperationHost
	{
		public void Execute(ActionContext context)
		{
			this.context = context;
			ListItemsClient client = new ListItemsClient(this);
			SharePointConnectorConfig.PopulateOptionsX(context, client);
			bool flag = CommonHelper.IsRestrictedPlatform();
			if (flag)
			{
				CommonHelper.ConfigurePlatform(context, null);
				client.Config("UsePlatformHTTPClient=true");
			}
			try
			{
				client.SetListTitle(context.GetInput("list"));
				client.AddCriteria();
				// The criterion just added is the last one, so when the count is 1 the index is 0.
				int index = client.GetCriteriaCount() - 1;
				client.SetCriteriaMode(index, 1);
				client.SetCriteriaPosition(index, 0);
				client.SetCriteriaField(index, "ID");
				client.SetCriteriaValue(index, context.GetInput("itemid"));
				flag = CommonHelper.IsEmpty(context.GetInput("fileref"));
				if (!flag)
				{
					// This reuses the same index, so the FileRef settings overwrite the mode,
					// position, field and value set for ID instead of adding a second criterion.
					client.SetCriteriaMode(index, 2);
					client.SetCriteriaPosition(index, 1);
					client.SetCriteriaField(index, "FileRef");
					client.SetCriteriaValue(index, context.GetInput("fileref"));
				}
				client.DeleteItems();
			}
			catch (InSPException ex)
			{
				SharePointConnectorConfig.LogExchangeAndErrorX(context, client, ex);
				throw new ActionException(ex);
			}
			SharePointConnectorConfig.LogExchange(context, client);
			// The id output echoes the itemid input, not a value returned by the server.
			context.SetOutput("id", context.GetInput("itemid"));
			context.SetOutput("result", "true");
			context.PushItem("Successfully removed items from " + context.GetInput("list"), null);
		}

		public string BuildDescription()
		{
			string result = string.Concat(new string[]
			{
				"<rsb:info desc='Permanently deletes an item from a list on a SharePoint site.'>",
				ResourceStrings.FormatHeader(SharePointConnectorConfig.ConnectorPrefix),
				SharePointConnectorConfig.AllInputsDescription,
				SharePointConnectorConfig.ListInputDescription,
				ResourceStrings.CommonInputs,
				ResourceStrings.CommonOutputs,
				"<input name=itemid" + '\t' + '\t' + '\t' + "desc='The ID of the item to remove from the SharePoint list. This can be obtained by a previous call to the &apos;ListItems&apos; operation.' required=true /><input name=fileref" + '\t' + '\t' + '\t' + "desc='The reference to the file. Required for deleting files from a document library.'/><output name=id         desc='ID of the item removed.'/><output name=result     desc='Boolean value indicating whether the operation was successful.' /></rsb:info>"
			});
			return result;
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
				// The handler's return value replaces flags[0] for the client; any exception is
				// swallowed so it does not reach the client callback.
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
