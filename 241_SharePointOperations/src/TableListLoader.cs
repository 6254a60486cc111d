/*
 * Lists the lists of a SharePoint site as table rows. Execute clears base.h and runs
 * GetListsAction with this class as collector, so CollectTable appends each result as a DataRow2.
 * BuildTableList then writes one row per list with tablename, internaltablename, basetemplate and
 * defaultviewurl. These are the field names ColumnMetadataLoader reads from its table query.
 */
using System;

namespace SharePointOperations
{
	/// <summary>
	/// GetMetaData implementation.
	/// </summary>
	internal class TableListLoader : ListOperationBase, IOperation, IItemCollector
	{
		private int lastVisibleFieldCount = -1;
		
		/// <summary>
		/// Handles processing for the "GetMetaData" SharePoint web method operation.
		/// </summary>
		/// <param name="cs">Input IValue element.</param>
		public void Execute(RequestContext cs)
		{
			// Handle common input values.
			this.bG(cs);

			base.h.Clear ();
			((OperationHost) cs).J (new GetListsAction(), cvq, this);
			this.BuildTableList();
		}

		public void BuildTableList()
		{
			CounterDictionary tableNameCount = new CounterDictionary ();
			
			LanguageService languageService = (LanguageService) cvp.tW ("language.service");
            PropertyBag connection = languageService.tt("_connection");
			bool useSimpleNames = CommonHelper.bK (connection.tZ("usesimplenames"), false);

			for (int item = 0; item < base.h.be (); item++)
			{
				DataRow2 ows = (DataRow2) base.h.bn (item);

				String tableName = "";
				// tablename is the sps:title passed through CommonHelper.Is or CommonHelper.IF by
				// usesimplenames, while internaltablename keeps the raw title.
				if(useSimpleNames)
				{
					tableName = CommonHelper.Is (ows.bb ("sps:title"));
				}
				else
				{
					tableName = CommonHelper.IF (ows.bb ("sps:title"));
				}

				// A repeat gets a suffix one above tableNameCount.bs(base), with no loop to skip
				// suffixes already taken. Only the base name is stored again; the suffixed name is
				// not added as a key.
				if(tableNameCount.ContainsKey (tableName))
				{
					string baseTableName = tableName;
					int counter = (int) tableNameCount.bs (baseTableName);
					counter = counter + 1;
					tableName = tableName + counter;
					tableNameCount.bF (baseTableName);
					tableNameCount.bL (baseTableName, counter);
				}
				else
				{
					tableNameCount.bL (tableName, 1);
				}

				cvp.tm("tablename", tableName);
				cvp.tm("internaltablename", ows.bb ("sps:title"));
				// A missing basetemplate or defaultviewurl is written as an empty string, so every
				// row carries all four fields.
				if(ows.bb("sps:basetemplate") != null)
				{
					cvp.tm("basetemplate", ows.bb ("sps:basetemplate"));
				}
				else
				{
					cvp.tm("basetemplate", "");
				}
				if(ows.bb("sps:defaultviewurl") != null)
				{
					cvp.tm("defaultviewurl", ows.bb ("sps:defaultviewurl"));
				}
				else
				{
					cvp.tm("defaultviewurl", "");
				}
				
				cvp.bQ ();
			}
		}

		/// <summary>
		/// Returns data for the RuntimeInfo attribute of BDK objects that use the SharePoint Endpoint.
		/// </summary>
		/// <returns>An XML string.</returns>
		public string GetDescription()
		{
			var buffer = new XmlBuilder();

			buffer.bs("<rsb:info                     desc='Executes a stored procedure.'>");
			buffer.bs("<input name='*'               desc='Inputs may vary for various operations.' />");
			buffer.bs("<output name='tablename'           desc='Displayed table name.' />");
			buffer.bs("<output name='internaltablename'   desc='Internal table name.' />");
			buffer.bs("<output name='basetemplate'        desc='Base template for the table.' />");
			buffer.bs("<output name='defaultviewurl'      desc='A URL to the default view for the list or library.' />");
			buffer.bs("</rsb:info>");

			var c = buffer.bK();
			return c;
		}

		/// <summary>
		/// Callback method
		/// </summary>
		/// <param name="resultSet">Row containing the result.</param>
		public void CollectTable(PropertyBag resultSet)
		{
			// Rows must implement IRowProvider; the DataRow2 it yields is what BuildTableList
			// casts back and reads the sps: fields from.
			DataRow2 resultSetOWS = ((IRowProvider) resultSet).bn();
			base.h.Add(resultSetOWS);
		}
	}
}
