/*
 * Adds one item to a SharePoint list from the parallel name#, value# and optional format# inputs.
 * Execute keeps the request in csx for the UploadFile callback and configures a ListItemsClient
 * with this class as its handler. It writes each converted value into the client, submits, and
 * returns the new item's ows_ID. Client failures are logged with the exchange and rethrown as
 * ActionException.
 */
using nsoftware.InSP;
using System;

namespace SharePointOperations
{
	/// <summary>
	/// Adds an item to a SharePoint list.
	/// </summary>
	internal class ListItemAdder : IOperation, IItemsHandler
	{
		private RequestContext csx;

		public void Execute(RequestContext cs)
		{
			csx = cs;
			ListItemsClient itemApi = new ListItemsClient (this);
			SharePointConnectorConfig.PopulateOptionsX (cs, itemApi);

			if (CommonHelper.bC())
			{
				CommonHelper.Is(cs, null);
				itemApi.Fp("UsePlatformHTTPClient=true");
			}

			try
			{
				itemApi.FL (cs.te ("list"));
			}
			catch (System.Exception ex)
			{
				SharePointConnectorConfig.LogExchangeAndErrorX (cs, itemApi, ex);
				throw new ActionException (ex);
			}

			int nameCount = cs.tG("name");
			int valueCount = cs.tG("value");

			// Checked before La, so mismatched name and value counts fail before any item is
			// built.
			if (nameCount != valueCount)
			{
				throw ErrorFactory.p("SharePoint Exception", "Your parameter names and values must contain the same number of entries.", new object[0]);
			}

			try 
			{
				itemApi.La ();

				// Every column set below is written at this index.
				int listIndex = itemApi.LZ() - 1;
				itemApi.QF (listIndex, valueCount);

				if (CommonHelper.IQ (cs.te ("subfolder")) != true)
				{
					itemApi.Fp("Subfolder=" + cs.te ("subfolder"));
				}

				// Conversion by format, per index: datetime goes through DateTimeValue to
				// yyyy-MM-dd HH:mm:ss, boolean becomes 1 or 0, and any other format leaves the
				// value as it is.
				for (int i = 0; i < valueCount; i++) {
					string colValue = CommonHelper.IJ (cs.tF ("value", i));

					string colFormat = cs.tF("format", i);
					if(CommonHelper.IQ (colFormat) != true)
					{
						colFormat = colFormat.ToLower();
						if(colFormat.Equals("datetime"))
						{
							colValue = DateTimeValue.bG (colValue).ba ("yyyy-MM-dd HH:mm:ss");
						}
						else if(colFormat.Equals("boolean"))
						{
							colValue = CommonHelper.bK (colValue, false) ? "1" : "0";
						}
					}

					itemApi.Qm(listIndex, i);
					itemApi.QJ (listIndex, cs.tF("name", i));
					itemApi.Qn(listIndex, colValue);
				}

				// Set before st(), after which the id output is read from row 0, column ows_ID.
				itemApi.Fp("ReturnItems=True");
				itemApi.st ();
			} 			
			catch (System.Exception ex)
			{
				SharePointConnectorConfig.LogExchangeAndErrorX (cs, itemApi, ex);
				throw new ActionException (ex);
			}

			SharePointConnectorConfig.LogExchange (cs, itemApi);
			
			cs.tm ("id", itemApi.QG (0, "ows_ID"));
			cs.tm ("result", "true");
			cs.tJ("Successfully added items to " + cs.te ("list"), null);
		}

		/// <summary>
		/// Gets interface info associated with this operation.
		/// </summary>
		/// <returns>An XML string containing an info element.</returns>
		public string GetDescription()
		{
			String info =
			"<rsb:info desc='Adds an item to a list on a SharePoint site.'>" +
			ResourceStrings.bG (SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription + SharePointConnectorConfig.ListInputDescription +
			ResourceStrings.W + ResourceStrings.m + 
			"<input name=name#              desc='The names of the columns to add to the list item.' />" +
			"<input name=value#             desc='The values of the columns to add to the list item.' />" +
			"<input name=format#            desc='The format of the field.' def='String'/>" +
			"<input name=subfolder          desc='The subfolder url of the specified list. This must contain the path to the folder which will include the List value. For instance \"/Lists/List1/SubFolder1\".'/>" +
			"<output name=id                desc='ID of the item added.' />" +
			"<output name=result            desc='Boolean value indicating whether the operation was successful.' />" +
			"</rsb:info>";
			
			return info;
		}

		public void SetListName(String st)
		{
		}

		public void SetColumnValue(int max, string stringx)
		{
		}

		public void Execute(int row, String name, String ext, String value)
		{
		}
		
		/// <summary>
		/// Works through csx, so it relies on Execute having stored the request first; the result
		/// comes back through the first element of readDynamic.
		/// </summary>
		public void UploadFile(Byte[] value, String name, String ext, String stringx, Boolean[] readDynamic)
		{
			try
			{
				readDynamic [0] = FileContentHandler.r (csx, value, readDynamic [0]);
			}
			catch (System.Exception)
			{
			}
		}
		
		public void SetDocumentName(String de)
		{
		}
	}
}
