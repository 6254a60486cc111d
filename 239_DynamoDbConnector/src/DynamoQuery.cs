/*
 * Runs a DynamoDB Query request and returns the items it finds as rows. Execute builds the JSON
 * request body as text from the context inputs and posts it with a DynamoDB_20120810.Query target
 * header. It then hands the response to a ResponseParser that calls back into StartJsonToken,
 * HandleValue and EndJsonToken. Those callbacks share pathBuffer, the slash-joined path of the
 * current JSON token, along with hasRow and lastEvaluatedKey. Values under /json/Items become
 * column name and value pairs of the current row, and tokens under /json/LastEvaluatedKey are
 * rebuilt into JSON text. Each row is pushed when the next item begins, and Execute pushes the
 * last one after parsing, together with lastEvaluatedKey.
 */
using System;
namespace DynamoDbConnector
{
	internal class DynamoQuery : DynamoDbConfigurator, IConnector, IDataCallbacks, IJsonHandler
	{
		/// <summary>
		/// Returns the operation's input and output description as one XML string, concatenated
		/// from literals plus ConnectorInfo.L and ConnectorInfo.r, so an edited attribute must keep
		/// its fragment's quoting intact.
		/// </summary>
		public string GetSchema()
		{
			string returnValue;
			returnValue = 
"<rsb:info desc='A Query operation directly accesses items from a table using the table primary key, or from an index using the index key. You must provide a specific hash key value. You can narrow the scope of the query by using comparison operators on the range key value, or on the index key.'>"
 + AmazonItemSearch.NamespaceDeclaration + 
"<ns prefix='meta' name='http://www.melmetro.com/ns?meta/' /><input name=secretkey desc='The Amazon Web Services access key.' required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' required=true source=aws_accesskey />"
 + ConnectorInfo.L
 + ConnectorInfo.r
 + 
"<input name=tablename           desc='The name of the table to query. A minimum of 3 characters and maximum of 255 characters are allowed.' required='true' /><input name=attributestoget     desc='The attributes to return.' /><input name=consistentread      desc='If set to true, then the operation uses strongly consistent reads; otherwise, eventually consistent reads are used. False by default.' /><input name=exclusivestartkey                 desc='The full json for the exclusivestartkey. Enter this value to just set the full json for paging.' /><input name=exclusivestartkey_name#           desc='The primary key of the first item that this operation will evaluate. Use the value that was returned for LastEvaluatedKey in the previous operation.' /><input name=exclusivestartkey_value#          desc='The value of the primary key.' /><input name=exclusivestartkey_valuetype#      desc='The type of the primary key. Required if expected_value is specified. Available values are: B, BS, N, NS, S, SS.' /><input name=keyconditions             desc='The full criteria section in json format.' /><input name=limit                     desc='The maximum number of items to evaluate (not necessarily the number of matching items).' /><input name=returnconsumedcapacity    desc='If set to TOTAL, the response includes ConsumedCapacity data for tables and indexes. If set to INDEXES, the response includes ConsumedCapacity for indexes. If set to NONE (the default), ConsumedCapacity is not included in the response.' values='INDEXES,TOTAL,NONE' /><input name=scanindexforward          desc='Specifies ascending (true) or descending (false) traversal of the index.' /><input name=select                    desc='The attributes to be returned in the result. You can retrieve all item attributes, specific item attributes, the count of matching items, or in the case of an index, some or all of the attributes projected into the index.' values='ALL_ATTRIBUTES,ALL_PROJECTED_ATTRIBUTES,SPECIFIC_ATTRIBUTES,COUNT' />"
 + "<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/>"
 + 
"<output name=*                  desc='Outputs depend upon the names of the columns in dynamodb.' /></rsb:info>"
;
			return returnValue;
		}
		
		public void Execute(ConnectorContext context)
		{
			// Kept in a field because the parse callbacks, not Execute, write columns and push
			// rows into the context.
			requestContext = context;
			HttpClientRequest request = new HttpClientRequest();
			request.A(this);
			if (ApiHelper.P())
			{
				ApiHelper.Vq(context, null);
				request.rw("UsePlatformHTTPClient=true");
			}
			ConfigureRequest(context, request);
			// DynamoDB selects the operation from this target header; the body below carries only
			// its parameters.
			request.l("x-amz-target: DynamoDB_20120810.Query\r\n");
			JsonBuffer body = new JsonBuffer();
			// The body is plain text: each optional member ends with a comma and line break, and
			// TableName, written last without a comma, closes the object so no comma dangles.
			body.Lh("{\r\n");
			if (!ApiHelper.yP(context.Qc("attributestoget")))
			{
				// Inserted raw, so the input must already be JSON text such as an array of names.
				body.Lh("  \"AttributesToGet\": " + context.Qc("attributestoget") + ",\r\n");
			}
			if (!ApiHelper.yP(context.Qc("consistentread")))
			{
				// The ternary guarantees a JSON boolean literal whatever the input; false is the
				// default handed to ApiHelper.O.
				body.Lh("  \"ConsistentRead\": " + (ApiHelper.O(context.Qc("consistentread"), false) ? "true" : "false") + ",\r\n");
			}
			if (!ApiHelper.yP(context.Qc("exclusivestartkey")))
			{
				// The full-JSON form takes precedence over the indexed inputs and is pasted
				// verbatim with a trailing comma, so it must be a complete member such as
				// "ExclusiveStartKey": {...}, not a bare object.
				body.Lh(context.Qc("exclusivestartkey") + ",\r\n");
			}
			else 
			{
				// The three indexed inputs are matched by position, so their counts must agree;
				// two names with one value type throws before anything is sent.
				if (context.QJ("exclusivestartkey_name") != context.QJ("exclusivestartkey_value") || context.QJ("exclusivestartkey_name") != context.QJ("exclusivestartkey_valuetype"))
				{
					throw ExceptionFactory.j("QueryException", "A value and value type must be specified for each input ExclusiveStartKey.", new object[0]);
				}
				// With zero names the loop never runs and no ExclusiveStartKey member is written;
				// the first entry opens the member and each later one is preceded by a comma.
				for (int i = 0;i < context.QJ("exclusivestartkey_name"); ++i)
				{
					if (i == 0)
					{
						body.Lh("  \"ExclusiveStartKey\": {\r\n");
					}
					else 
					{
						body.Lh(",\r\n");
					}
					body.Lh("    " + ApiHelper.yL(context.QY("exclusivestartkey_name", i)) + ": {\r\n");
					// Upper-casing lets s and S both pass the checks below.
					string valueType = context.QY("exclusivestartkey_valuetype", i).ToUpper();
					// Set types wrap the raw value in brackets, so the value input must already be
					// comma-separated JSON items, for example "a","b" for SS.
					if (valueType.Equals("NS") || valueType.Equals("BS") || valueType.Equals("SS"))
					{
						body.Lh("      " + ApiHelper.yL(valueType) + ": [\r\n");
						body.Lh("        " + context.QY("exclusivestartkey_value", i) + "\r\n");
						body.Lh("      ]\r\n");
					}
					else if (valueType.Equals("B") || valueType.Equals("S"))
					{
						// B and S values pass through ApiHelper.yL, the same call applied to names
						// and TableName.
						body.Lh("      " + ApiHelper.yL(valueType) + ": " + ApiHelper.yL(context.QY("exclusivestartkey_value", i)) + "\r\n");
					}
					else if (valueType.Equals("N"))
					{
						// N values are not passed through ApiHelper.yL; a value of 42 lands in the
						// body exactly as entered.
						body.Lh("      " + ApiHelper.yL(valueType) + ": " + context.QY("exclusivestartkey_value", i) + "\r\n");
					}
					else 
					{
						throw ExceptionFactory.j("QueryException", "The input value type of {0} is invalid. Only the value types of B, BS, S, SS, N, and NS are available.", new object[] { context.QY("exclusivestartkey_valuetype", i) });
					}
					body.Lh("    }");
				}
				// The member is closed only if it was opened, and the trailing comma keeps room
				// for the members that follow.
				if (context.QJ("exclusivestartkey_name") > 0)
				{
					body.Lh("\r\n  },\r\n");
				}
			}
			if (!ApiHelper.yP(context.Qc("keyconditions")))
			{
				// Pasted verbatim like exclusivestartkey, so it must be complete member text.
				body.Lh(context.Qc("keyconditions") + ",\r\n");
			}
			if (!ApiHelper.yP(context.Qc("limit")))
			{
				body.Lh("  \"Limit\": " + context.Qc("limit") + ",\r\n");
			}
			if (!ApiHelper.yP(context.Qc("ReturnConsumedCapacity")))
			{
				body.Lh("  \"ReturnConsumedCapacity\": " + ApiHelper.yL(context.Qc("ReturnConsumedCapacity")) + ",\r\n");
			}
			if (!ApiHelper.yP(context.Qc("ScanIndexForward")))
			{
				// Unlike ConsistentRead, the result of ApiHelper.O is concatenated directly, with
				// true as the default handed in.
				body.Lh("  \"ScanIndexForward\": " + ApiHelper.O(context.Qc("ScanIndexForward"), true) + ",\r\n");
			}
			if (!ApiHelper.yP(context.Qc("Select")))
			{
				body.Lh("  \"Select\": " + ApiHelper.yL(context.Qc("Select")) + ",\r\n");
			}
			body.Lh("  \"TableName\": " + ApiHelper.yL(context.Qc("tablename")) + "\r\n");
			body.Lh("}");
			LogRequest(context, "Executing a query at " + url, "", logFile);
			// At verbosity 3 or higher both the full request body and the raw response are logged.
			if (verbosity >= 3)
			{
				LogRequest(context, "REQUEST", "\r\n" + body.ToString(), logFile);
			}
			request.d(body.ToString());
			try
			{
				request.rT(url);
			}
			catch (System.Exception ex)
			{
				// On failure, any response body is passed to SendJsonMessage; a non-empty result
				// becomes the error text, otherwise the exception's own text from ApiHelper.tn is
				// used.
				string message = this.SendJsonMessage(ApiHelper.tI(request.b()));
				if (!ApiHelper.yP(message))
				{
					throw new ServiceException(message);
				}
				else 
				{
					throw new ServiceException(ApiHelper.tn(ex));
				}
			}
			byte[] responseBytes = request.b();
			string response = ApiHelper.tI(responseBytes);
			if (verbosity >= 3)
			{
				LogRequest(context, "RESPONSE", "\r\n" + response, logFile);
			}
			ResponseParser parser = new ResponseParser(this);
			// The parser is given this instance, so parsing drives the callbacks below, which fill
			// lastError, hasRow and lastEvaluatedKey.
			parser.R(this);
			parser.v(false);
			parser.W(response);
			// The final item has no following item to trigger its push, so it is pushed here;
			// lastEvaluatedKey is set just before, so it travels with that last row only. With no
			// rows and no error nothing is pushed.
			if (this.lastError == null && hasRow)
			{
				try
				{
					requestContext.QT("lastEvaluatedKey", lastEvaluatedKey);
					requestContext.LF();
				}
				catch (CallbackException ex)
				{
					lastError = ex;
					throw new ServiceException(ApiHelper.tn(lastError));
				}
			}
			else 
			{
				// Errors captured during parsing, including a failed row push, surface here rather
				// than inside the callbacks.
				if (lastError != null)
				{
					throw new ServiceException(ApiHelper.tn(lastError));
				}
			}
		}
		
		public void EndJsonToken(string name)
		{
			if (!name.Equals(String.Empty))
			{
				// Removing name.Length + 1 characters drops the "/name" segment: ending S at
				// /json/Items/id/S (16 characters) truncates to 14, leaving /json/Items/id.
				// Unnamed tokens added nothing, so nothing is removed.
				int length = pathBuffer.k() - (name.Length + 1);
				pathBuffer.d(length);
			}
			// Checked after truncation, so the path is the parent; the /json case catches the
			// close of LastEvaluatedKey itself, whose parent no longer has the prefix.
			if (!name.Equals(String.Empty) && (StringUtil.R(pathBuffer, 0).StartsWith("/json/LastEvaluatedKey") || (StringUtil.R(pathBuffer, 0).Equals("/json") && name.Equals("LastEvaluatedKey"))))
			{
				// The last slash gives the depth: 0 means LastEvaluatedKey itself closed; 5 means
				// one key attribute closed; 22, the length of /json/LastEvaluatedKey, means a type
				// token under an attribute closed.
				if (StringUtil.R(pathBuffer, 0).LastIndexOf("/") == 0)
				{
					lastEvaluatedKey += "\r\n  }";
				}
				else if (StringUtil.R(pathBuffer, 0).LastIndexOf("/") == 5)
				{
					lastEvaluatedKey += "}";
				}
				else if (StringUtil.R(pathBuffer, 0).LastIndexOf("/") == 22)
				{
					// Only set types opened a bracket in StartJsonToken, so only they close one.
					if (name.Equals("NS") || name.Equals("SS") || name.Equals("BS"))
					{
						lastEvaluatedKey += "]";
					}
				}
			}
		}
		
		public void StartJsonToken(string name)
		{
			// Unnamed tokens such as array elements leave the path unchanged, which is why each
			// item element opens at exactly /json/Items.
			if (!name.Equals(String.Empty))
			{
				pathBuffer.Lh("/" + name);
			}
			// rowElementName is empty, so this fires when an unnamed element starts directly under
			// /json/Items, marking a new item; the pending row is pushed only if it holds values.
			// A push failure goes to lastError, which stops HandleValue from taking more values.
			if (StringUtil.R(pathBuffer, 0).Equals(itemsPath) && name.Equals(rowElementName) && hasRow)
			{
				try
				{
					requestContext.LF();
				}
				catch (CallbackException ex)
				{
					lastError = ex;
				}
				hasRow = false;
			}
			if (StringUtil.R(pathBuffer, 0).StartsWith("/json/LastEvaluatedKey") && !name.Equals(String.Empty))
			{
				// A trailing } means an earlier attribute closed, so a separator goes before the
				// next; an empty buffer gets its first indent instead.
				if (lastEvaluatedKey.EndsWith("}"))
				{
					lastEvaluatedKey += ",\r\n    ";
				}
				if (lastEvaluatedKey.Length == 0)
				{
					lastEvaluatedKey += "  ";
				}
				lastEvaluatedKey = lastEvaluatedKey + ApiHelper.yL(name) + ": ";
				// Same depth rule as EndJsonToken: at 5 the token is LastEvaluatedKey and opens
				// the outer object, at 22 an attribute name opens its value object, and deeper a
				// type name opens a bracket only for sets. For
				// {"LastEvaluatedKey":{"id":{"S":"a"}}} the tokens LastEvaluatedKey, id and S land
				// at 5, 22 and 25.
				if (StringUtil.R(pathBuffer, 0).LastIndexOf("/") == 5)
				{
					lastEvaluatedKey += "{\r\n    ";
				}
				else if (StringUtil.R(pathBuffer, 0).LastIndexOf("/") == 22)
				{
					lastEvaluatedKey += " {";
				}
				else if (StringUtil.R(pathBuffer, 0).LastIndexOf("/") > 22)
				{
					if (name.Equals("NS") || name.Equals("SS") || name.Equals("BS"))
					{
						lastEvaluatedKey += "[";
					}
				}
			}
		}
		
		public void HandleValue(byte[] data)
		{
			// Once an error is recorded every later value is ignored, so Execute reports the first
			// failure.
			if (this.lastError == null)
			{
				try
				{
					// The length check excludes /json/Items itself, so only values inside an item
					// count; each one writes a column name and value into the context and marks
					// the row as pending.
					if (pathBuffer.H(itemsPath) > -1 && pathBuffer.k() > itemsPath.Length)
					{
						string value = ApiHelper.tI(data);
						string columnName = GetColumnName();
						requestContext.QT("columnname#", columnName);
						// Surrounding quotes are stripped before ApiHelper.yU is applied.
						requestContext.QT("columnvalue#", ApiHelper.yU(StripQuotes(value)));
						hasRow = true;
					}
					else if (StringUtil.R(pathBuffer, 0).StartsWith("/json/LastEvaluatedKey"))
					{
						// A buffer ending in a quote means a value was just written, so a comma
						// separates the next one before the token text is appended as is.
						if (lastEvaluatedKey.EndsWith("\""))
						{
							lastEvaluatedKey += ",";
						}
						lastEvaluatedKey += ApiHelper.tI(data);
					}
				}
				catch (System.Exception ex)
				{
					lastError = ex;
				}
			}
		}
		
		private string GetColumnName()
		{
			string columnName = String.Empty;
			if (pathBuffer.k() > itemsPath.Length)
			{
				// Skips /json/Items and its following slash (offset 12) and joins deeper levels
				// with underscores: /json/Items/name/S gives name/S, then name_S. At exactly
				// /json/Items the name stays empty.
				columnName = StringUtil.R(pathBuffer, itemsPath.Length + 1);
				if (columnName.IndexOf('/') != -1)
				{
					string[] parts = StringUtil.P(columnName, "/");
					columnName = parts[0];
					for (int i = 1;i < parts.Length; ++i)
					{
						columnName = columnName + "_" + parts[i];
					}
				}
			}
			return columnName;
		}
		
		/// <summary>
		/// These callbacks have empty bodies, so the events they receive produce no output.
		/// </summary>
		public void OnStringValue(string value)
		{
		}
		public void OnIntValue(int index, string value)
		{
		}
		public void OnNestedValue(string name, int index, string value)
		{
		}
		public void OnIndexedName(int index, string name)
		{
		}
		public void OnTypedValue(string name, string type, string value, bool flag)
		{
		}
		public void OnEndName(string name)
		{
		}
		public void OnIndexedValue(int index, string value)
		{
		}
		public void OnStringArray(string name, string[] values)
		{
		}
		public void OnPairValue(string name, string value)
		{
		}
		public void OnBeginName(string name)
		{
		}
		public void OnEndValue(string name)
		{
		}
		public void OnRawName(string name)
		{
		}
		public void OnBoolArray(string name, bool[] flags)
		{
		}
		public void OnBinaryData(byte[] data, string name, string type, string value, bool[] flags)
		{
		}
		public void OnTextOnly(string text)
		{
		}
		public void OnFullEntry(string name, string prefix, string type, string value, string text, bool flag)
		{
		}
		public void OnNamedPair(string name, string value)
		{
		}
		public void OnFlaggedEntry(string name, string value, string type, bool flag)
		{
		}
		public void OnNamedText(string name, string text)
		{
		}
		public void OnCountedEntry(string name, int count, string value)
		{
		}
		/// <summary>
		/// Execute never resets these fields, so their values carry over if the same instance runs
		/// again.
		/// </summary>
		public DynamoQuery()
		{
			pathBuffer = new JsonBuffer();
			itemsPath = "/json/Items";
			rowElementName = String.Empty;
			lastEvaluatedKey = String.Empty;
			hasRow = false;
		}
		
		/// <summary>
		/// Set by a failing callback or row push and checked by Execute after parsing.
		/// </summary>
		internal System.Exception lastError;
		/// <summary>
		/// Path of the current token, grown by StartJsonToken and cut back by EndJsonToken.
		/// </summary>
		private JsonBuffer pathBuffer;
		private string itemsPath;
		/// <summary>
		/// Empty, matching the unnamed elements of the Items array.
		/// </summary>
		private string rowElementName;
		/// <summary>
		/// JSON text of LastEvaluatedKey rebuilt token by token, handed to the context with the
		/// last row.
		/// </summary>
		private string lastEvaluatedKey;
		private ConnectorContext requestContext;
		/// <summary>
		/// True once a value of the current item has been written and not yet pushed.
		/// </summary>
		private bool hasRow;
	}
}
