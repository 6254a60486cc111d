/*
 * Sends a DynamoDB BatchWriteItem request built from the deleteitem_json and putitem_json inputs
 * and turns the reply into output values. Execute assembles the JSON body as text and passes the
 * request through the inherited ConfigureRequest. It resends while the reply still lists
 * unprocessed items, up to retrycount extra times. The last reply goes to a ResponseParser built
 * with this instance; EndElement, RemoveSuffix and WriteData, the only handlers with bodies, track
 * the element path in pathBuffer and write values found below /json under columns named from that
 * path. Execute and the handlers share context, hasValues and lastException, so Execute sets
 * context before parsing and checks the other two once parsing returns.
 */
using System.Data.SqlTypes;
using System.Data.Common;
using System;
namespace DynamoDbConnector
{
	internal class BatchWriteCommand:DynamoDbConfigurator,IConnector,IDataCallbacks,IJsonHandler
	{
		// Method used to provide XML description to query processor.
		public string GetDescription()
		{
		    // The defaults declared for retrycount (1) and retrydelay (5000) match the fallbacks
		    // Execute passes to ApiHelper.q, so a change to one needs the same change in the
		    // other.
		    return "<rsb:info desc='Writes multiple items to a table. Items may either be deleted from or put into a table in this manner.'>" + 
				   AmazonItemSearch.NamespaceDeclaration +
				   "<ns prefix='meta' name='http://www.melmetro.com/ns?meta/' />" +
				   "<input name=secretkey desc='The Amazon Web Services access key.' required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' required=true source=aws_accesskey />" +
				   ConnectorInfo.L +
				   ConnectorInfo.r +
				   "<input name=tablename      desc='The name of the table to batch write items to. Items may be inserted or deleted in this manner.' required='true' />" +
				   "<input name=deleteitem_json#                desc='The full json for a given item to delete from DynamoDB.' />" +
				   "<input name=putitem_json#                   desc='The full json for a given item to insert into DynamoDB.' />" +
				   "<input name=returnconsumedcapacity          desc='If set to TOTAL, the response includes ConsumedCapacity data for tables and indexes. If set to INDEXES, the response includes ConsumedCapacity for indexes. If set to NONE (the default), ConsumedCapacity is not included in the response.' values='INDEXES,TOTAL,NONE' />" +
				   "<input name=returnitemcollectionmetrics     desc='If set to SIZE, statistics about item collections, if any, that were modified during the operation are returned in the response. If set to NONE (the default), no statistics are returned.' values='SIZE,NONE' />" +
				   "<input name=retrycount                      desc='The number of times to retry writing to the DynamoDB.' default=1/>" +
				   "<input name=retrydelay                      desc='The amount of delay in miliseconds to wait before resubmitting failed items.' default=5000/>" +
				   "<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />" +
				   "<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />" +
			       "<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
				   "<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />" +
				   "<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />" +
				   "<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />" +
				   "<input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
				   "<input name='proxy_authtoken'   desc='The proxy authentication token.' />" +
				   "<input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>" +
				   "<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />" +
				   "<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />" +
				   "<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />" +
				   "<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />" +
				   "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>" +
				   "<input name=internalconfig#     desc='Sets a configuration setting on component.'/>" +
                   "<output name=*                  desc='Output varies depending on which return* inputs are specified.' />" +
				   "</rsb:info>"; 
		}

        /// <summary>
        /// Builds the body, sends it with retries, parses the last reply and raises a
        /// ServiceException for a send failure or for a failure the parse handlers recorded.
        /// </summary>
        public void Execute(ConnectorContext ctx)
        {
            // Keep the context for the callbacks.
            context = ctx;

            // Create a new request and install this class as
		    // the event sink for the HTTP Transport.
			HttpClientRequest request = new HttpClientRequest();
			request.A(this);
			
		    // The block below runs only when ApiHelper.P() returns true; it passes ctx to Vq and
		    // sets UsePlatformHTTPClient before ConfigureRequest applies the remaining settings.
		    bool flag;
			flag = !ApiHelper.P();
			if (!flag)
			{
				ApiHelper.Vq(ctx,null);
				request.rw("UsePlatformHTTPClient=true");
			}
		    // Setup the HTTP Transport parameters.  
			ConfigureRequest(ctx,request);
			
			//create custom headers, we want to do the POST of batchWriteItem
			request.l("x-amz-target: DynamoDB_20120810.BatchWriteItem\r\n");
			
			// The literal fragments give the shape {"RequestItems": {<table>: [requests]},
			// optional Return* fields, "TableName": <table>}, with the table name run through
			// ApiHelper.yL in both places.
			JsonBuffer out1 = new JsonBuffer();
			out1.Lh("{\r\n");
			out1.Lh("  \"RequestItems\": {\r\n");
			out1.Lh("    " + ApiHelper.yL(ctx.Qc("tablename")) + ": [\r\n");
			
			// Create the delete items
			for (int i = 0; i < ctx.QJ("deleteitem_json"); i++)
			{
				// A comma precedes every delete request after the first, so two deletes are
				// written as D0, a comma, then D1.
				flag = i > 0;
				if (flag)
				{
					out1.Lh(",\r\n");
				}
				out1.Lh("      {\r\n");
				out1.Lh("        \"DeleteRequest\": {\r\n");
				out1.Lh("          \"Key\": {\r\n");
				// Each deleteitem_json value is placed as is between the braces of the Key object,
				// so the value has to supply the members of that object; putitem_json values are
				// placed inside Item the same way.
				out1.Lh(ctx.QY("deleteitem_json",i));
				out1.Lh("\r\n          }\r\n");
				out1.Lh("        }\r\n");
				out1.Lh("      }");
			}
			
			// Create the put items
			for (int i = 0; i < ctx.QJ("putitem_json"); i++)
			{
				// Puts share the array with deletes, so the first put also needs a leading comma
				// when any delete was written: two deletes and one put give D0, D1, P0 joined by
				// two commas.
				flag = i > 0 || (i == 0 && ctx.QJ("deleteitem_json") > 0);
				if (flag)
				{
					out1.Lh(",\r\n");
				}
				out1.Lh("      {\r\n");
				out1.Lh("        \"PutRequest\": {\r\n");
				out1.Lh("          \"Item\": {\r\n");
				
				out1.Lh(ctx.QY("putitem_json",i));
				
				out1.Lh("\r\n          }\r\n");
				out1.Lh("        }\r\n");
				out1.Lh("      }");
			}
			
			// RequestItems is closed with a trailing comma because TableName is always written
			// after it; each optional field below ends with a comma for the same reason.
			out1.Lh("\r\n    ]\r\n");
			out1.Lh("  },\r\n");
			
			// Create the optional inputs
			flag = ApiHelper.yP(ctx.Qc("ReturnConsumedCapacity"));
			// Each optional field is written only when ApiHelper.yP returns false for its input,
			// and its value goes through yL like the table name.
			if (!flag)
			{
				out1.Lh("  \"ReturnConsumedCapacity\": " + ApiHelper.yL(ctx.Qc("ReturnConsumedCapacity")) + ",\r\n");
			}
			flag = ApiHelper.yP(ctx.Qc("ReturnItemCollectionMetrics"));
			if (!flag)
			{
				out1.Lh("  \"ReturnItemCollectionMetrics\": " + ApiHelper.yL(ctx.Qc("ReturnItemCollectionMetrics")) + ",\r\n");
			}
			flag = ApiHelper.yP(ctx.Qc("ReturnValues"));
			if (!flag)
			{
				out1.Lh("  \"ReturnValues\": " + ApiHelper.yL(ctx.Qc("ReturnValues")) + ",\r\n");
			}
				
			// Create the standard inputs
			out1.Lh("  \"TableName\": " + ApiHelper.yL(ctx.Qc("tablename")) + "\r\n");
			
			out1.Lh("}");
			
			// Log data to log file.
			LogRequest(ctx, "Executing a batch write to " + url, "", logFile);
			
			// Read the retrycount
			int retries = ApiHelper.q(ctx.Qc("retrycount"), 1);
			flag = retries < 0;
			if (flag)
			{
				retries = 0;
			}
			
			// Read the retry delay, in miliseconds
			int delayMs = ApiHelper.q(ctx.Qc("retrydelay"), 5000);
			
			// Request and response byte arrays
			byte [] inBytes = null;  
			string inStr = null;
			
			// Pass 0 sends the full body; each later pass sleeps delayMs first and then resends.
			int retryNumber = 0;
			
			// While there are rejected items, retry retrycount times
			while (retryNumber <= retries)
			{  
				// Any exception thrown in this block, including one from the sleep or from
				// logging, becomes a ServiceException below, which ends the loop and Execute.
				try
				{
					flag = retryNumber == 0;
					if (flag)
					{
						flag = verbosity >= 3;
						if (flag)
						{
							// Request and response text is logged only at verbosity 3 or higher.
							LogRequest(ctx,"REQUEST","\r\n" + out1.ToString(),logFile);
						}
						request.d(out1.ToString());
					}
					else
					{
						// Sleep for the retry delay, in miliseconds
						System.Threading.Thread.Sleep(delayMs);
						
						// Log data to log file.
						flag = verbosity >= 3; 
						if (flag)
						{
							LogRequest(ctx,"RETRYING REQUEST " + retryNumber,"\r\n" + "{\"RequestItems" + StringUtil.v(inStr, 18),logFile); 
						}
						
						// A resend body is built from the last response, not the original body:
						// "{\"RequestItems" joined to StringUtil.v(inStr, 18); the prefix tested
						// below, {"UnprocessedItems, is 18 characters long. The log entry above
						// uses the same string.
						request.d("{\"RequestItems" + StringUtil.v(inStr, 18));
					}
					request.rT(url);
				}
				catch (System.Exception ex)
				{
					// The message is read from the response bytes; when ApiHelper.yP returns false
					// for it, it becomes the exception text, otherwise ApiHelper.tn(ex) supplies
					// the text.
					string more = SendJsonMessage(ApiHelper.tI(request.b()));
					flag = ApiHelper.yP(more);
					if (!flag)
					{
						throw new ServiceException(more);
					}
					throw new ServiceException(ApiHelper.tn(ex));
				}
				
				// Log data to log file.
				inBytes = request.b();
				// inStr keeps the latest response: it is both the text parsed after the loop and
				// the source of the next resend body.
				inStr = ApiHelper.tI(inBytes);
				flag = verbosity >= 3; 
				if (flag)
				{
					LogRequest(ctx,"RESPONSE","\r\n" + inStr,logFile);
				}
				//also look for {"UnprocessedItems":{}} as a success or check to see if there are any
				flag = !inStr.Equals("{\"UnprocessedItems\":{}}");
				if (flag)
				{
					flag = inStr.StartsWith("{\"UnprocessedItems");  
					if (flag)
					{  
						retryNumber++;
						continue;
					}
				} 
				
				break;
			}

			// Create  a JSON reader, and install 'this'  as the event sink.
			ResponseParser reader = new ResponseParser(this); 

			reader.R(this);   
			reader.v(false); 
			reader.W(inStr); 

			// context.LF() runs here only when no failure was recorded and values gathered since
			// the last root end remain; a recorded exception is rethrown as a ServiceException,
			// and with neither Execute returns normally.
			flag = lastException != null || !hasValues;
			if (!flag){
				try
				{
					context.LF();
				}
				catch (CallbackException ex)
				{
					lastException = ex;
					throw new ServiceException(ApiHelper.tn(ex));
				}
			}
			else {
				flag = lastException == null;
				if (!flag)
					throw new ServiceException(ApiHelper.tn(lastException));
			}
		}

		/// <summary>
		/// Subtracts name.Length + 1, the size of the "/" + name segment EndElement appends, and
		/// passes the result to pathBuffer.d; an empty name leaves the path unchanged, matching
		/// EndElement, which appends nothing for it.
		/// </summary>
		public void RemoveSuffix(string name)
		{
			// Remove the name added for this element from the path.
			int currLen;
			bool flag = name.Equals("");
			if (!flag)
			{
				currLen = pathBuffer.k() - (name.Length + 1);
				pathBuffer.d(currLen);
			}
		    
		}

		/// <summary>
		/// Appends "/" + name, then, when the whole path equals rootPath, name equals rootName and
		/// values were gathered, calls context.LF() and clears hasValues so Execute does not call
		/// it again for the same values. A CallbackException is stored in lastException rather than
		/// thrown, leaving Execute to report it after the parse.
		/// </summary>
		public void EndElement(string name)
		{
			bool flag = name.Equals("");
			if (!flag)
			{
				// Add the name with a separator char.
				pathBuffer.Lh("/" + name);
			}
			
			flag = !StringUtil.R(pathBuffer,0).Equals(rootPath) || !name.Equals(rootName) || !hasValues;
			if (!flag){
				try
				{
					context.LF();
				}
				catch (CallbackException ex)
				{
					lastException = ex;
				}
				hasValues = false;
			}
		}


		/// <summary>
		/// Does nothing once lastException is set. Otherwise a value is written only when
		/// pathBuffer.H(rootPath) is not below zero and pathBuffer.k() exceeds rootPath.Length. The
		/// text from tI loses one pair of outer quotes in StripQuotes, goes through yU and is
		/// stored under the column name plus "#"; hasValues then tells EndElement and Execute that
		/// LF is due. Any exception is kept in lastException.
		/// </summary>
		public void WriteData(byte[] data)
		{
			bool flag = lastException != null;
			if (!flag){
				try
				{

					flag = pathBuffer.H(rootPath) <= -1 || !(pathBuffer.k() > rootPath.Length);
					
					if (!flag)
					{
						//convert to a clr string
						string text = ApiHelper.tI(data);
						
						string column = GetColumnName();
						
						context.QT(column + "#",ApiHelper.yU(StripQuotes(text)));
						
						hasValues = true;
					}
				}
				catch (System.Exception ex)
				{
					lastException = ex;
				}
			}
		}

		/// <summary>
		/// Returns "" when the path is no longer than rootPath. Otherwise it reads from offset
		/// rootPath.Length + 1, just past "/json/", and when that text contains "/" joins the
		/// pieces StringUtil.P returns with "_": pieces Attributes and Name give Attributes_Name.
		/// </summary>
		private string GetColumnName()
		{     
			string retval = "";

			bool flag = pathBuffer.k() <= rootPath.Length;
			if (!flag)
			{
				retval = StringUtil.R(pathBuffer,rootPath.Length+1);
				flag = retval.IndexOf('/') == -1;
				if (!flag)
				{
					string[] arrPath = StringUtil.P(retval,"/");
					retval = arrPath[0];
					for (int i=1; i<arrPath.Length; i++) {
						retval = retval + "_" + arrPath[i];
					}
				}
			}
		    

			return retval;
		}

		/// <summary>
		/// This and the following empty handlers exist for the implemented interfaces; none of them
		/// reads or changes the shared state.
		/// </summary>
		public void OnStartElement(string name)
		{
		}
		
		public void OnIndexedValue(int index, string value)
		{}

		public void OnNamedIndex(string name, int index, string value)
		{}

		public void OnItemValue(int index, string value)
		{}

		public void OnAttribute(string name, string nameSpace, string value, bool flag)
		{}

		public void OnTextEnd(string text)
		{}

		public void OnCount(int count, string value)
		{}

		public void OnArrayValues(string name, string[] values)
		{}

		public void OnPair(string name, string value)
		{}

		public void OnComment(string text)
		{}

		public void OnWarning(string message)
		{}

		public void OnError(string message)
		{}

		public void OnFlags(string name, bool[] flags)
		{}

		public void OnBinaryBlock(byte[] data, string name, string type, string text, bool[] flags)
		{}

		public void OnDone(string text)
		{}

		public void OnRecord(string name, string prefix, string nameSpace, string value, string type, bool flag)
		{}

		public void OnBeginPair(string name, string value)
		{}

		public void OnFlagged(string name, string nameSpace, string value, bool flag)
		{}

		public void OnRowPair(string name, string value)
		{}

		public void OnIndexedPair(string name, int index, string value) 
		{}
		
		/// <summary>
		/// Assigned at the start of Execute; the handlers and the final check in Execute use it.
		/// </summary>
		private ConnectorContext context;

		//private members for the SAX handlers.
		JsonBuffer pathBuffer = new JsonBuffer();
		/// <summary>
		/// rootPath and rootName must name the same element: WriteData and GetColumnName compare
		/// against rootPath, and EndElement against both.
		/// </summary>
		string rootPath = "/json";
		string rootName = "json";
		/// <summary>
		/// Set by WriteData and cleared by EndElement at the root end; Execute reads it after the
		/// parse.
		/// </summary>
		bool hasValues = false;
		
		/// <summary>
		/// Holds a failure seen during the parse; once it is set, WriteData skips further values.
		/// </summary>
		internal System.Exception lastException = null;
	}
}
