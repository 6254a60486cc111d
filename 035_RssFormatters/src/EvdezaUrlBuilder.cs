/*
 * Builds the request URL for one CRM table and web method. A named table must match an entry from
 * the table list, which is fetched once through ListTablesOperation and cached. The method comes
 * from the operation argument or from the query's Operation attribute. The authtoken follows, and
 * for SELECT the query's Filter, Criteria and Index attributes are appended, which are the same
 * names as the keys EvdezaQueryBuilder supplies.
 */
using System;
using MelmeTro;
	
	namespace RssFormatters {
		internal class EvdezaUrlBuilder {
	         /// <summary>
	         /// Static, so the first table list fetched is reused by every later call in the
	         /// process.
	         /// </summary>
	         public static MelmeTro.RSBItem[] TableDefinitions;
      
			 /******************************************************
			 *	Retrieve TableList from remote system if necessary
			 *	and return url For the requested webmethod
			 *	
			 *******************************************************/
			 public static string BuildUrl(MelmeTro.RSBContext ctx, string tableName, string operation) {
			 	//retrieve connection and query items for parsing
				 MelmeTro.RSBLanguageService optimus=(MelmeTro.RSBLanguageService)ctx.GetService("language.service");
				 MelmeTro.RSBItem connection = (MelmeTro.RSBItem) optimus.GetItem("_connection");
				 MelmeTro.RSBItem query = (MelmeTro.RSBItem) optimus.GetItem("_query");
			
				//if no table name is given, set to Info
				if (tableName==null) {
					// A null name skips the table-list check. ListTablesOperation relies on this,
					// so filling the cache does not call back into itself.
					tableName="Info";
				} else {
					if (TableDefinitions==null) {
						TableDefinitions=ctx.GetFeed(new RssFormatters.ListTablesOperation(), null);
					}
					
					bool tableFound=false;

					// There is no break, so the last matching entry wins, and its spelling
					// replaces the name that was passed in.
					foreach (MelmeTro.RSBItem di in TableDefinitions) {
						string moduleTableName = di.GetAttr("TableName");
						if (StringHelper.vG(moduleTableName, tableName)) {
							tableName = moduleTableName;
							tableFound=true;
						}
					}
					
					if (!tableFound) {
						throw new MelmeTro.RSBException(EvdezaErrorCodes.InvalidInputError[0], "Table name is not valid for Evdeza.");
					}
				}
				
			 	TextBuilder urlString = new TextBuilder ("https://crm.evdeza.com/crm/private/xml/" + tableName + "/");
				
				//append operation
				if (StringHelper.vG(operation, "listcolumns")) {
					urlString.vf("getFields");
				} else if (StringHelper.vG(operation, "listtables")) {
					urlString.vf("getModules");
				} else {
					urlString.vf(query.GetAttr("Operation"));
				}
				
				 string authtoken = connection.GetAttr("authtoken");
				
				 //append auth token to url string
				 urlString.vf("?authtoken="+authtoken+"&scope=crmapi");
				
				 //append select request parts, if select
				 if (StringHelper.vG(operation, "SELECT")) {
					 string filter = query.GetAttr("Filter");
					 
					 if (!FormatterHelpers.Ve(filter)) {
					 	urlString.vf(filter);
					 }
					 
					 string criteria = query.GetAttr("Criteria");
					 if (!FormatterHelpers.Ve(criteria)) {
					 	urlString.vf(criteria);
					 }
					
					 string index = query.GetAttr("Index");
					 
					 if (!FormatterHelpers.Ve(index)) {
					 	urlString.vf(index);
					 }
				 }
				 
				 string urlStr = urlString.ToString ();
				 return urlStr;
	         }
			
		}
	}
