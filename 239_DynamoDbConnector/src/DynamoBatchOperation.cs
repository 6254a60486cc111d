/*
 * Reports per-item results of a batch write to a table. Initialize must run first. It keeps the
 * request context and creates the result set that ProcessBatchResults hands to a
 * BatchWriteCommand. After the command runs, items the response lists as unprocessed become
 * Unprocessed rows and drop out of the pending items. The rest of the current batch gets the
 * status: "Processed", or the error text if the command threw.
 */
using System;
using System.Data.Common;

namespace DynamoDbConnector {
		internal class DynamoBatchOperation {


		/// <summary>
		/// Both fields stay null until this runs, so it must precede ProcessBatchResults.
		/// </summary>
		protected internal void Initialize(RequestContext requestContext) {
			context = requestContext;
			resultSet = requestContext.LK();
			ConnectorUtils.H(requestContext.LU(), resultSet, false);
			ConnectionParameters.AddConnectionParameters(requestContext, resultSet);

		}

		
		//Run through JSONPath
		protected internal bool ValidateJsonInput(string column , string json) {
			// Array elements are addressed 1-based ("/json/[1]"), hence index+1, and the reader
			// goes back to /json after each element so the loop bound is read for the array again.
			// A nested element, or any other error, ends in the same exception naming the column;
			// a value failing yr only makes the result false while the loop continues.
			bool  valid = true;
			JsonPathReader reader = new JsonPathReader();
			try {
				reader.W(json);
				reader.j("/json");
				int index = 0;
				while (index < reader.u()) {
					reader.j("/json" + "/[" + (index+1) + "]");
					if (reader.u() > 0) {
						throw ErrorFactory.j("Core ADO Exception","Invalid JSON input for the column {0}. Input the array in JSON format with no child elements." , new object[] { column });
					}
					string value = reader.M();
					value = ConnectorUtils.yU(this.UnquoteJson(value));
					if (!ConnectorUtils.yr(value)) {
						valid = false;
					}
					reader.j("/json");
					index++;
				}
				
			} catch (System.Exception) {
					throw ErrorFactory.j("Core ADO Exception","Invalid JSON input for the column {0}. Input the array in JSON format with no child elements." , new object[] { column }); 
			}
			return valid;
		}
		
		
		protected internal void ProcessBatchResults (DynamoClient.OperationKind kind , DynamoClient client, string tableName , ItemCollection items , AttributeDefinition[] columns , string[] columnNames  , string keyName , int statusIndex , int tableIndex , int operationIndex , int flagIndex) {
			string status = "Processed";
			string jsonKey = "";
			string prefix = "";
			string operation = "";
			ColumnInfo[] results = null ;
			// Only Insert and Delete pick a key and prefix; any other kind leaves both empty.
			if (kind == DynamoClient.OperationKind.Insert) {
				jsonKey = "putitem_json";
				prefix = "UnprocessedItems_" + tableName + "_PutRequest_Item_";
				operation = "Insert";
			}else if (kind == DynamoClient.OperationKind.Delete) {
				jsonKey = "deleteitem_json";
				prefix = "UnprocessedItems_" + tableName + "_DeleteRequest_Key_";
				operation = "Delete";
			}
			try {
				results = context.QD(new BatchWriteCommand(), resultSet );
			} catch (System.Exception ex) {
				status = ConnectorUtils.tn(ex);
			}
			resultSet.Lo(jsonKey);
			// Only allowed 25 Items Per Req.  Client Side Limitation
			int remaining = 25;
			
			// At most 25 items are reported per call: with 30 pending, remaining starts at 25;
			// with 3 pending, at 3.
			if (items.b() < remaining){
				remaining  = items.b();
			}
			
			if (results != null && results.Length > 0) {
				ColumnInfo result = results[0];
				for ( int m = 0 ; m < result.LL(prefix + keyName) ; m++) {
					string[] row = new String[ columns.Length];
					row[statusIndex] = "Unprocessed";
					row[tableIndex] = tableName;
					row[operationIndex] = operation;
					row[flagIndex] = "True";
					for(int p = 0;p<columnNames.Length;p++){
						if (!ConnectorUtils.IsNullOrEmpty(columnNames[p])) {
							row[p] = result.Lo(prefix + columnNames[p], m);
						}
					}
					// Each unprocessed entry is matched to the first pending item whose every
					// attribute equals the response value; that item goes to d and remaining
					// drops, so it is not reported again as processed.
					for(int q =0;q < remaining;q++) {
						CategoryMap item = (CategoryMap)items.R(q);
						KeyEnumerator keys =  item.y();
						bool matches = true;
						while (keys.LB()) {

							string attribute = (string)keys.Lc();
							string value = (string)item.P(attribute);
							if (!result.Lo(prefix + attribute , m).Equals(value)){
								matches = false;
								break;
							}
						}
						if (matches) {
							items.d(q);
							remaining--;
							break;
						}
					}
					client.N("LastResultInfo", columns, row);
				}
			}
			//Accounting for Processed
			for(int h=0;h < remaining;) {
				CategoryMap item = (CategoryMap)items.R(h);
				string[] row = new String[ columnNames.Length];
				row[statusIndex] = status;
				row[tableIndex] = tableName;
				row[operationIndex] = operation;
				row[flagIndex] = "True";
				for(int m=0;m<columnNames.Length;m++){
					if (!ConnectorUtils.IsNullOrEmpty(columnNames[m]) && item.ContainsKey(columnNames[m])) {
						row[m] = (string) item.P(columnNames[m]);
					}
				}
				items.d(h); 
				remaining--;
				client.N("LastResultInfo", columns, row);
			}

		}

		
		protected internal string UnquoteJson(string text) {
			// The length check leaves a single quote character as it is; for "\"ab\"" (length 4),
			// P receives 1 and 3.
			if (text.StartsWith("\"") && text.EndsWith("\"") && text.Length > 1) {
				return StringHelper.P(text,1,text.Length -1);
			}
			return text;
		}
		
		
		
		protected internal RequestContext context = null;
		protected internal ColumnInfo resultSet = null;
	}
}
