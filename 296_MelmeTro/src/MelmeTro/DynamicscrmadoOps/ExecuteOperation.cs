/*
 * Dispatches a named Dynamics CRM operation. Exec reads the operation input and runs CommonSetup,
 * passing true only for mscrmv2GenerateDeviceCredential. It then prepares _input according to the
 * operation and finally calls that operation with _input and no callback. Device credential
 * generation, ListEntities, ExecuteFetch, GetRALRANORUrl and DescribeOrganization skip all
 * preparation. MultipleAdd and MultipleUpdate build numbered requests from table:N style inputs.
 * Every other operation needs a table input, and on ListMember or CampaignItem a delete or add is
 * renamed to a member operation before the call. ModifyMemberIdValues copies primarykey and id
 * pairs into indexed property attributes.
 */
using System;
using System.Collections;
using System.Data.Common;
using System.Text;
using CertificateValidation;
namespace MelmeTro.DynamicscrmadoOps
{
	public class ExecuteOperation : Core, RSBOperation
	{
		/*<rsb:info has static info about operation, inputs and outputs
		The return value is the XML of the operation
			*/
		public string Info()
		{
			StringBuilder optxt = new StringBuilder();
			optxt.Append("<rsb:info                     desc='Executes a stored procedure.'>");
			optxt.Append("<input name='operation'       desc='The name of the operation being executed.' required='true' />");
			optxt.Append("<input name='callerid'        desc='Caller Id.' />");
			optxt.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
			optxt.Append("<output name='id'             desc='Id of the returned entity.' />");
			optxt.Append("<output name='*'              desc='Entities may be returned with many values.' />");
			optxt.Append("</rsb:info>");
			return optxt.ToString();
		}
        public void Exec(RSBContext ctx)
        {
            // The connection item is read only for its usedisplaynames attribute, which decides
            // which inputs supply the ids when a ListMember row is added.
            RSBLanguageService langService = (RSBLanguageService)ctx.GetService("language.service");
            RSBItem connectAttr = langService.GetItem("_connection");

			bool createDeviceCredential = false;
            string operation = ctx.GetInput("operation");

            if (operation.Equals("mscrmv2GenerateDeviceCredential"))
			{
				createDeviceCredential = true;
			}

			CommonSetup(ctx, createDeviceCredential);

			if(!createDeviceCredential &&
                !operation.Equals("mscrmv2ListEntities") &&
                !operation.Equals("mscrmv2ExecuteFetch") &&
                !operation.Equals("mscrmv2GetRALRANORUrl") &&
                !operation.Equals("mscrmv2DescribeOrganization"))
			{
				if(operation.Equals("mscrmv2MultipleAdd") || operation.Equals("mscrmv2MultipleUpdate"))
				{
                    // The text after "table:" is the ordinal that ties a table to its id:,
                    // columnName: and columnValue: inputs. For example, table:1 pairs with id:1,
                    // columnName:1 and columnValue:1.
                    string[] inputTables = ctx.GetInputItem().ListAttrs("table:*");
					
					if(inputTables.Length == 0)
					{
                        throw new ConnectorException("No table found in this operation.");
					}
					for(int r=0; r < inputTables.Length; r++)
					{
                        string tableOrdinal = inputTables[r].Replace("table:", "");
						string tableName = ctx.GetInput(inputTables[r]);
						
						string myId = ctx.GetInput("id:" + tableOrdinal);
						string[] myColumns = StringHelper.Hr(ctx.GetInput("columnName:" + tableOrdinal), ",");
						string[] myValues = StringHelper.Hr(ctx.GetInput("columnValue:" + tableOrdinal), ",");

						// The column list and the value list must have the same length, because
						// column s is paired with value s below.
						if(myColumns.Length != myValues.Length)
						{
							throw new ConnectorException("The values do not match to the columns.");
						}

                        // A new list is created for each table; one type is appended per found
                        // column, so index s lines up with column s.
                        ArrayList typenameArr = new ArrayList();

						_input.SetAttr("query:table",tableName);
                        // The column metadata is fetched from dynamicscrmadoGetTableColumns
                        // through query:table; a table that returns no columns aborts the whole
                        // operation.
                        RSBItem[] columnCollections = ctx.GetFeed("dynamicscrmadoGetTableColumns", _input);	

						if(columnCollections.Length == 0)
						{
                            throw new ConnectorException("Cannot find the columns in the table " + tableName + ".");
						}

						// Request numbers come from the loop position r+1, not from the table
						// ordinal, so the first table listed becomes request1 whatever its N.
						_input.SetAttr("multiplerequestname#" + (r+1), "request" + (r+1));
						_input.SetAttr("entityset:request" + (r+1), tableName);
						if(!StringHelper.Hc(myId))
						{
							_input.SetAttr("entityid:request" + (r+1), myId);
						}
						
						for(int s=0;s<myColumns.Length;s++)
						{
							bool isFound = false;
							bool isKey = false;
							for(int t=0;t<columnCollections.Length;t++)
							{
								string unprocessedColName = columnCollections[t].GetAttr("columnname");
                                // A column is matched through TextHelper.UT against the metadata
                                // columnname, and its name is then replaced by originalname for
                                // the request.
                                if (TextHelper.UT(unprocessedColName, myColumns[s]))
                                {
								isKey = StringHelper.Hc(columnCollections[t].GetAttr("iskey"), false);

								myColumns[s] = columnCollections[t].GetAttr("originalname");
								typenameArr.Add(columnCollections[t].GetAttr("systemdatatype"));
								isFound = true;
								break;
							}
							}

							if(isFound)
							{
								// The value of a key column goes to newid:requestN. Every other
								// value goes to propertyname, propertyvalue and propertytype keyed
								// requestN#(s+1), so the slot numbers skip the key's position.
								if(isKey)
								{	
									_input.SetAttr("newid:request" + (r+1), myValues[s]);
								}
								else
								{
									_input.SetAttr("propertyname:request" + (r+1) + "#" + (s+1), myColumns[s]);
									_input.SetAttr("propertyvalue:request" + (r+1) + "#" + (s+1), myValues[s]);
									_input.SetAttr("propertytype:request" + (r+1) + "#" + (s+1), (string)typenameArr[s]);
								}
							}
							else
							{	
								// Any requested column missing from the table's metadata aborts
								// the operation before the call is made.
								throw new ConnectorException("Cannot find the column " + myColumns[s] + " in the table " + tableName + ".");
							}
						}
					}					
				}
				else
				{
					string tableName = ctx.GetInput("table");

					if (StringHelper.Hc(tableName))
					{
						throw new ConnectorException("Please specify the table name.");
					}
					// On ListMember, DeleteRow becomes RemoveMemberList and Add becomes
					// AddMemberList. For an add, when StringHelper.Hc(usedisplaynames, true) is
					// true, entityid and listid come from new:entity and new:marketing_list;
					// otherwise they come from the _id inputs. Other operations keep their names.
					if (tableName.ToLower().Equals("listmember"))
					{
						if (operation.Equals("mscrmv2DeleteRow"))
						{
							operation = "mscrmv2RemoveMemberList";
						}
						else if(operation.Equals("mscrmv2Add"))
						{
							operation = "mscrmv2AddMemberList";
							if(StringHelper.Hc(connectAttr.GetAttr("usedisplaynames"), true))
							{
                                _input.SetAttr("entityid", ctx.GetInput("new:entity"));
								_input.SetAttr("listid", ctx.GetInput("new:marketing_list"));
							}
							else
							{							
                                _input.SetAttr("entityid", ctx.GetInput("new:entityid_id"));
                                _input.SetAttr("listid", ctx.GetInput("new:listid_id"));
							}
						}
						// Runs for every operation on these two tables, not only for the renamed
						// ones.
						this.ModifyMemberIdValues(ctx, _input);
					}
					else if(tableName.ToLower().Equals("campaignitem"))
					{
						if (operation.Equals("mscrmv2DeleteRow"))
						{
							operation = "mscrmv2RemoveCampaignItem";
						}
						else if(operation.Equals("mscrmv2Add"))
						{	
							operation = "mscrmv2AddCampaignItem";	
							
							_input.SetAttr("entityid", ctx.GetInput("new:entityid_id"));
							_input.SetAttr("campaignid", ctx.GetInput("new:campaignid_id"));
						}
						this.ModifyMemberIdValues(ctx, _input);
					}
                   
					// entityset is set for every single-table operation, including the ListMember
					// and CampaignItem cases.
					_input.SetAttr("entityset",GetTableName(tableName));
				}
			}
            // operation may differ from the input here because of the member-table renaming above.
            ctx.Call(operation, _input);
        }
        

		/// <summary>
		/// When StringHelper.Hc is false for the id input, StringHelper.Hr is applied to primarykey
		/// and id with the Core splitters. The two result counts must match, and pair t goes to
		/// propertyname and propertyvalue slot t. For example, two keys with two ids fill slots 0
		/// and 1, while two keys with one id throws.
		/// </summary>
		private void ModifyMemberIdValues(RSBContext ctx, RSBItem item2)
		{
			string keyValues = ctx.GetInput("primarykey");
			string idValues = ctx.GetInput("id");
			
			if(!StringHelper.Hc(idValues))
			{
				string[] keyValueArr = StringHelper.Hr(keyValues, Core.MultiPrimaryKeySplitter);
				string[] idValueArr = StringHelper.Hr(idValues, Core.MultiPrimaryKeyValueSplitter);

				if(keyValueArr.Length != idValueArr.Length)
				{
					throw new ConnectorException("The number of inputs for Id and PrimaryKey must match.");
				}

				for(int t=0;t<keyValueArr.Length;t++)
				{					
					item2.SetAttr("propertyname",keyValueArr[t],t);
					item2.SetAttr("propertyvalue",idValueArr[t],t);
				}
			}
		}
	}
}
