/*
 * Builds the column metadata rows for one SharePoint list. Execute first runs a table query to
 * find the list's internal name and base template. It then runs a column query whose rows
 * CollectColumn gathers into the shared base.h list. BuildColumnMetadata turns each gathered row
 * into an output row and adds an extra _ID row for user, lookup and taxonomy columns. base.h is
 * cleared before each query, so the two result sets never mix.
 */
using System;

namespace SharePointOperations
{
	/// <summary>
	/// GetMetaData implementation.
	/// </summary>
	internal class ColumnMetadataLoader : ListOperationBase, IOperation, IItemCollector
	{
		/// <summary>
		/// Holds the names already emitted in the current build; it is replaced at the start of
		/// BuildColumnMetadata, so names are unique per call only.
		/// </summary>
		private CounterDictionary columnNameCount = new CounterDictionary();
		
		/// <summary>
		/// The first use of a name returns it unchanged. A repeat gets a numeric suffix, starting
		/// from columnNameCount.bs(base), raised at least once and again while base plus suffix is
		/// already a key, so the result never matches a name recorded so far; the suffixed name is
		/// recorded too.
		/// </summary>
		private string generateUniqueName (string stringValue)
		{
			string baseValue;
			int counter;
			string columnNameToReturn;
			
			if (columnNameCount.ContainsKey (stringValue))
			{
				baseValue = stringValue;
				counter = (int) columnNameCount.bs (baseValue);
				do
				{
					counter = counter + 1;
				} while (columnNameCount.ContainsKey (baseValue + counter));
				stringValue = stringValue + counter;
				columnNameCount.bF (baseValue);
				columnNameCount.bL (baseValue, counter);
				columnNameCount.bL (stringValue, 1);
			}
			else
			{
				columnNameCount.bL (stringValue, 1);
			}
			
			columnNameToReturn = stringValue;
			return columnNameToReturn;
		}
		
		/// <summary>
		/// Handles processing for the "GetMetaData" SharePoint web method operation.
		/// </summary>
		/// <param name="cs">Input IValue element.</param>
		public void Execute(RequestContext cs)
		{
			// Handle common input values.
			base.bG(cs);
			
			string tableName = cs.te ("TableName");

			LanguageService languageService = (LanguageService) cs.tW ("language.service");
            PropertyBag connection = languageService.tt("_connection");
			
			cvq.bQ("connectionobject", connection.tZ("connectionobject"));
			cvq.bQ("tablename", cs.te ("tablename"));
			// Cleared before each query because both queries collect into the same list.
			base.h.Clear ();
            ((OperationHost) cs).J (new TableListQuery(), cvq, this);

			// specific code
			string templateId = "";
			// Rows match on tablename case-insensitively and the first match wins. Its
			// internaltablename becomes both list and query:table, and its basetemplate becomes
			// templateId, which drives the DocumentLibrary FileRef handling.
			for(int i = 0; i < base.h.be (); i++)
			{
				PropertyBag resultset = (PropertyBag) base.h.bn(i);
				if(resultset.tZ ("tablename").ToLower().Equals(tableName.ToLower()))
				{
					cvq.bQ("list", resultset.tZ ("internaltablename"));
					cvq.bQ("query:table", resultset.tZ ("internaltablename"));
					templateId = resultset.tZ ("basetemplate");
					break;
				}
			}

			// When CommonHelper.IQ flags the list value, the requested name is used as given for
			// list and query:table; with no matching row, templateId also stays empty.
			if(CommonHelper.IQ(cvq.tZ ("list")))
			{
				cvq.bQ("list", tableName);
				cvq.bQ("query:table", tableName);
			}

			base.h.Clear ();
            ((OperationHost) cs).J (new ColumnQueryHandler(), cvq, this);
			// Must come after the column query, because it reads the rows that query left in
			// base.h.
			this.BuildColumnMetadata(tableName, templateId);
		}

		public void BuildColumnMetadata(string tableName, string templateId)
		{
			columnNameCount = new CounterDictionary ();
			
			LanguageService languageService = (LanguageService) cvp.tW ("language.service");
            PropertyBag connection = languageService.tt("_connection");
			// Each setting goes through CommonHelper.bK with a second argument: false for hidden
			// columns, simple names and display names, and true for predefined columns and lookup
			// fields.
			bool showHiddenColumns = CommonHelper.bK (connection.tZ  ("showhiddencolumns"), false);
			bool showPredefinedColumns = CommonHelper.bK (connection.tZ ("showpredefinedcolumns"), true);
			bool useSimpleNames = CommonHelper.bK (connection.tZ ("usesimplenames"), false);
			bool getLookupFields = CommonHelper.bK (connection.tZ ("getlookupfields"), true);
			bool useDisplayNames = CommonHelper.bK (connection.tZ ("usedisplaynames"), false);

			var calculatedDataType = connection.tZ ("calculateddatatype");
			bool hidden;
			bool frombasetype;
			bool iskey;
			String displayName;

			// Read all collection elements.
			for (int item = 0; item < base.h.be (); item++)
			{
				PropertyBag resultset = (PropertyBag) base.h.bn(item);
				
				iskey = CommonHelper.bK (resultset.tZ("iskey"), false); 
				hidden = CommonHelper.bK (resultset.tZ ("hidden"), false); 
				frombasetype = CommonHelper.bK (resultset.tZ ("frombasetype"), false);
				displayName = resultset.tZ("displayname"); 

				// The name value replaces displayname when display names are off or
				// CommonHelper.IQ flags the display name.
				if (CommonHelper.IQ(displayName) || !useDisplayNames)
					displayName = resultset.tZ("name");
					
				// override for documentlibrary FileRef column name
				if (!iskey && !(templateId.Equals("DocumentLibrary") && displayName.ToLower().Equals("fileref")))
				{
					if (hidden && !showHiddenColumns)
						continue;

					if (frombasetype && !showPredefinedColumns)
						continue;
				}

				// The name goes through CommonHelper.Is or CommonHelper.IF before it is made
				// unique, so uniqueness is checked on the transformed name.
				if (useSimpleNames)
				{
					displayName = generateUniqueName(CommonHelper.Is(displayName));
				}
				else
				{
					displayName = generateUniqueName(CommonHelper.IF(displayName));
				}
				
				String datatype = (resultset.tZ("type")).ToLower();

				// With getlookupfields off, user and lookup columns get no main row, but the _ID
				// row below is still written for them.
				if(!((datatype.Equals("user")
				   || datatype.Equals("lookup")) 
				   && !getLookupFields))
				{
					cvp.tm("hidden", hidden.ToString());
					cvp.tm("frombasetype", frombasetype.ToString());
					cvp.tm("datasourcedatatype", resultset.tZ ("type"));
					cvp.tm("displayname", displayName);
					
					// override for documentlibrary FileRef column name
					if (templateId.Equals("DocumentLibrary") && displayName.ToLower().Equals("fileref"))
					{
						cvp.tm("iskey", "true");
					}
					else
					{
						cvp.tm("iskey", iskey.ToString());
					}
					
					cvp.tm("isreadonly", CommonHelper.bK (resultset.tZ ("readonly"), false).ToString());
					cvp.tm("internalcolumnname", resultset.tZ ("name"));
					cvp.tm("columnname", displayName);
					cvp.tm("description", displayName + " of type " + resultset.tZ("type"));
					
					// calculated column customizations
					if(datatype.StartsWith ("calculated") && !CommonHelper.IQ (calculatedDataType))
					{
						cvp.tm("systemdatatype", calculatedDataType.ToLower());
					}
					else if(datatype.Equals ("number") || datatype.Equals ("calculated(number)") || datatype.Equals ("currency") || datatype.Equals ("calculated(currency)"))
					{
						cvp.tm("systemdatatype", "double");
					}
					else if (datatype.Equals ("integer"))
					{
						cvp.tm("systemdatatype", "int");
					}
					else if (datatype.Equals ("boolean"))
					{
						cvp.tm("systemdatatype", "boolean");
					}
					else if (datatype.Equals ("datetime") || datatype.Equals ("calculated(datetime)"))
					{
						cvp.tm("systemdatatype", "datetime");
					}
					else
					{
						cvp.tm("systemdatatype", "string");
					}
					
					if (tableName.ToLower(). Equals ("pages") && (CommonHelper.Is (displayName).ToLower().Equals ("page_content") || CommonHelper.Is (displayName).ToLower().Equals ("publishingpagecontent")))
					{
						cvp.tm("columnsize", "10000");
					}
					cvp.bQ ();
				}
				
				// Row for the ID field of a lookup, person or taxonomy column.
				if(datatype.Equals ("user") || datatype.Equals ("lookup") || datatype.Equals ("taxonomyfieldtype"))
				{
					displayName = generateUniqueName (displayName = displayName + "_ID");
					
					cvp.tm("hidden", hidden.ToString());
					cvp.tm("frombasetype", frombasetype.ToString());
					cvp.tm("datasourcedatatype", (resultset.tZ ("type") + "_id"));
					cvp.tm("displayname", displayName);
					cvp.tm("iskey", iskey.ToString());
					cvp.tm("isreadonly", CommonHelper.bK (resultset.tZ ("readonly"), false).ToString());
					cvp.tm("internalcolumnname", resultset.tZ ("name"));
					cvp.tm("columnname", displayName);
					cvp.tm("description", "The id value of " + resultset.tZ ("name") + ".");
					cvp.tm("systemdatatype", "string");
					cvp.bQ ();
				}
			}
		}

		/// <summary>
		/// Returns data for the RuntimeInfo attribute of BDK objects that use the SharePoint Endpoint.
		/// </summary>
		/// <returns>An XML string.</returns>
		public string GetDescription()
		{
			// Returns fixed description markup assembled through XmlBuilder, independent of any
			// request.
			var buffer = new XmlBuilder();

			buffer.bs("<rsb:info                     desc='Executes a stored procedure.'>");
			buffer.bs("<input name='*'               desc='Inputs may vary for various operations.' />");
			buffer.bs("<output name='iskey'             desc='Boolean indicating if the column is a key.' />");
			buffer.bs("<output name='isreadonly'        desc='Boolean indicating if the column is read-only.' />");
			buffer.bs("<output name='columnname'        desc='The column name.' />");
			buffer.bs("<output name='description'       desc='Description of the column.' />");
			buffer.bs("<output name='systemdatatype'    desc='Data type of the column.' />");
			buffer.bs("<output name='hidden'            desc='Boolean indicating if the column is hidden.' />");
			buffer.bs("</rsb:info>");

			var c = buffer.bK();
			return c;
		}
		
		/// <summary>
		/// Callback method
		/// </summary>
		/// <param name="resultSet">Row containing the result.</param>
		public void CollectColumn(PropertyBag resultSet)
		{
			// Key rows go to bL at position 0 instead of Add. This changes the order in which
			// BuildColumnMetadata sees rows, and so which duplicate keeps the unsuffixed name.
			if(CommonHelper.bK (resultSet.tZ ("iskey"), false))
				base.h.bL(resultSet, 0);
			else
				base.h.Add(resultSet);
		}
	}
}
