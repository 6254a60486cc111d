/*
 * Runs a DynamoDB Scan request and returns the scanned items as rows. Execute writes the JSON
 * request body as text from the context inputs and posts it with a DynamoDB_20120810.Scan target
 * header. It then passes the response to a ResponseParser that calls back into StartJsonToken,
 * HandleValue and EndJsonToken. Those callbacks share pathBuffer, the slash-joined path of the
 * current token, plus hasRow and lastEvaluatedKey: values inside /json/Items fill the current
 * row's columns, and tokens inside /json/LastEvaluatedKey are reassembled as JSON text. A row is
 * pushed when the next item starts, and Execute pushes the final one after parsing, along with
 * lastEvaluatedKey.
 */
using System;
namespace DynamoDbConnector
{
	internal class DynamoScan : DynamoDbConfigurator, IConnector, IDataCallbacks, IJsonHandler
	{
		/// <summary>
		/// Returns the operation's XML description built by concatenating literals with
		/// ConnectorInfo.L and ConnectorInfo.r; any edit must keep each fragment's quotes balanced.
		/// </summary>
		public string GetSchema()
		{
			string returnValue;
			returnValue = 
"<rsb:info desc='The Scan operation returns one or more items and item attributes by accessing every item in the table. To have DynamoDB return fewer items, you can provide a ScanFilter.'>"
 + AmazonItemSearch.NamespaceDeclaration + 
"<ns prefix='meta' name='http://www.melmetro.com/ns?meta/' /><input name=secretkey desc='The Amazon Web Services access key.' required=true source=aws_secretkey style='password' /><input name=accesskey desc='The Amazon Web Services secret key.' required=true source=aws_accesskey />"
 + ConnectorInfo.L
 + ConnectorInfo.r
 + 
"<input name=tablename           desc='The name of the table to scan. A minimum of 3 characters and maximum of 255 characters are allowed.' required='true' /><input name=attributestoget     desc='The attributes to return.' /><input name=exclusivestartkey_name#           desc='The primary key of the first item that this operation will evaluate. Use the value that was returned for LastEvaluatedKey in the previous operation.' /><input name=exclusivestartkey_value#          desc='The value of the primary key.' /><input name=exclusivestartkey_valuetype#      desc='The type of the primary key. Required if expected_value is specified. Available values are: B, BS, N, NS, S, SS.' /><input name=limit                     desc='The maximum number of items to evaluate (not necessarily the number of matching items).' /><input name=returnconsumedcapacity          desc='If set to TOTAL, the response includes ConsumedCapacity data for tables and indexes. If set to INDEXES, the response includes ConsumedCapacity for indexes. If set to NONE (the default), ConsumedCapacity is not included in the response.' values='INDEXES,TOTAL,NONE' /><input name=scanfilter                desc='The full filter for the scan.' /><input name=segment                   desc='For a parallel Scan request, Segment identifies an individual segment to be scanned by an application worker.' /><input name=select                    desc='The attributes to be returned in the result. You can retrieve all item attributes, specific item attributes, the count of matching items, or in the case of an index, some or all of the attributes projected into the index.' values='ALL_ATTRIBUTES,ALL_PROJECTED_ATTRIBUTES,SPECIFIC_ATTRIBUTES,COUNT' /><input name=totalsegments             desc='For a parallel Scan request, TotalSegments represents the total number of segments into which the Scan operation will be divided. The value of TotalSegments corresponds to the number of application workers that will perform the parallel scan. For example, if you want to scan a table using four application threads, you would specify a TotalSegments value of 4.' />"
 + "<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=internalconfig#     desc='Sets a configuration setting on component.'/>"
 + 
"<output name=*                  desc='Outputs depend upon the name of the columns in dynamodb.' /></rsb:info>"
;
			return returnValue;
		}
		
		public void Execute(ConnectorContext context)
		{
			// Stored because the parse callbacks write columns and push rows through this context
			// after Execute hands off to the parser.
			requestContext = context;
			HttpClientRequest request = new HttpClientRequest();
			request.A(this);
			if (ApiHelper.P())
			{
				ApiHelper.Vq(context, null);
				request.rw("UsePlatformHTTPClient=true");
			}
			ConfigureRequest(context, request);
			// DynamoDB picks the operation from this header, so the body holds only parameters.
			request.l("x-amz-target: DynamoDB_20120810.Scan\r\n");
			JsonBuffer body = new JsonBuffer();
			// Text assembly rule: every optional member ends with a comma and line break, and
			// TableName, always last and without a comma, closes the object.
			body.Lh("{\r\n");
			if (!ApiHelper.yP(context.Qc("attributestoget")))
			{
				// Pasted raw, so the input must already be valid JSON, such as an array of names.
				body.Lh("  \"AttributesToGet\": " + context.Qc("attributestoget") + ",\r\n");
			}
			if (!ApiHelper.yP(context.Qc("consistentread")))
			{
				// Whatever the input, the ternary writes a JSON boolean literal; false is the
				// default passed to ApiHelper.O.
				body.Lh("  \"ConsistentRead\": " + (ApiHelper.O(context.Qc("consistentread"), false) ? "true" : "false") + ",\r\n");
			}
			if (!ApiHelper.yP(context.Qc("exclusivestartkey")))
			{
				// Takes precedence over the indexed inputs and is inserted verbatim with a comma,
				// so it must be whole member text like "ExclusiveStartKey": {...}.
				body.Lh(context.Qc("exclusivestartkey") + ",\r\n");
			}
			else 
			{
				// Names, values and value types pair by index, so all three counts must be equal;
				// a mismatch throws before the request is sent.
				if (context.QJ("exclusivestartkey_name") != context.QJ("exclusivestartkey_value") || context.QJ("exclusivestartkey_name") != context.QJ("exclusivestartkey_valuetype"))
				{
					throw ExceptionFactory.j("ScanException", "A value and value type must be specified for each input ExclusiveStartKey.", new object[0]);
				}
				// Zero names means no ExclusiveStartKey member at all; the first pass opens it and
				// later passes prepend a comma.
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
					// Upper-cased, so lower-case type codes are accepted.
					string valueType = context.QY("exclusivestartkey_valuetype", i).ToUpper();
					// Set values go between brackets unchanged, so the input must be
					// comma-separated JSON items, for example 1,2 for NS.
					if (valueType.Equals("NS") || valueType.Equals("BS") || valueType.Equals("SS"))
					{
						body.Lh("      " + ApiHelper.yL(valueType) + ": [\r\n");
						body.Lh("        " + context.QY("exclusivestartkey_value", i) + "\r\n");
						body.Lh("      ]\r\n");
					}
					else if (valueType.Equals("B") || valueType.Equals("S"))
					{
						// B and S values go through ApiHelper.yL, as names do.
						body.Lh("      " + ApiHelper.yL(valueType) + ": " + ApiHelper.yL(context.QY("exclusivestartkey_value", i)) + "\r\n");
					}
					else if (valueType.Equals("N"))
					{
						// N values skip ApiHelper.yL, so the number text appears exactly as given.
						body.Lh("      " + ApiHelper.yL(valueType) + ": " + context.QY("exclusivestartkey_value", i) + "\r\n");
					}
					else 
					{
						throw ExceptionFactory.j("ScanException", "The input value type of {0} is invalid. Only the value types of B, BS, S, SS, N, and NS are available.", new object[] { context.QY("exclusivestartkey_valuetype", i) });
					}
					body.Lh("    }");
				}
				// Closes the member only when one was opened, leaving a comma for later members.
				if (context.QJ("exclusivestartkey_name") > 0)
				{
					body.Lh("\r\n  },\r\n");
				}
			}
			if (!ApiHelper.yP(context.Qc("limit")))
			{
				body.Lh("  \"Limit\": " + context.Qc("limit") + ",\r\n");
			}
			if (!ApiHelper.yP(context.Qc("ReturnConsumedCapacity")))
			{
				body.Lh("  \"ReturnConsumedCapacity\": " + ApiHelper.yL(context.Qc("ReturnConsumedCapacity")) + ",\r\n");
			}
			if (!ApiHelper.yP(context.Qc("scanfilter")))
			{
				// Inserted verbatim, so the filter must be a full member such as "ScanFilter":
				// {...}.
				body.Lh(context.Qc("scanfilter") + ",\r\n");
			}
			if (!ApiHelper.yP(context.Qc("Segment")))
			{
				// Segment and TotalSegments both pass through ApiHelper.yL, unlike Limit, which is
				// written raw.
				body.Lh("  \"Segment\": " + ApiHelper.yL(context.Qc("Segment")) + ",\r\n");
			}
			if (!ApiHelper.yP(context.Qc("TotalSegments")))
			{
				body.Lh("  \"TotalSegments\": " + ApiHelper.yL(context.Qc("TotalSegments")) + ",\r\n");
			}
			if (!ApiHelper.yP(context.Qc("Select")))
			{
				body.Lh("  \"Select\": " + ApiHelper.yL(context.Qc("Select")) + ",\r\n");
			}
			body.Lh("  \"TableName\": " + ApiHelper.yL(context.Qc("tablename")) + "\r\n");
			body.Lh("}");
			LogRequest(context, "Executing a scan at " + url, "", logFile);
			// At verbosity 3 or above the request body and the raw response are both logged.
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
				// The failed response body is given to SendJsonMessage first; only an empty result
				// falls back to the exception text from ApiHelper.tn.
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
			// Handing this instance to the parser makes parsing run the callbacks below, which set
			// lastError, hasRow and lastEvaluatedKey.
			parser.R(this);
			parser.v(false);
			parser.W(response);
			// No later item exists to trigger the push of the last one, so it happens here, and
			// only that row carries lastEvaluatedKey. An empty result with no error pushes
			// nothing.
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
				// Failures recorded during parsing are raised only here, after the parse finishes.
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
				// Cuts the "/name" segment: ending N at /json/Items/qty/N (17 characters) leaves
				// 15, /json/Items/qty. Unnamed tokens appended nothing, so nothing is cut.
				int length = pathBuffer.k() - (name.Length + 1);
				pathBuffer.d(length);
			}
			// Runs on the parent path; matching /json with the name LastEvaluatedKey catches the
			// close of the key object itself.
			if (!name.Equals(String.Empty) && (StringUtil.R(pathBuffer, 0).StartsWith("/json/LastEvaluatedKey") || (StringUtil.R(pathBuffer, 0).Equals("/json") && name.Equals("LastEvaluatedKey"))))
			{
				// Last slash at 0 closes LastEvaluatedKey, at 5 closes one attribute, and at 22,
				// the length of /json/LastEvaluatedKey, closes a type token under an attribute.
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
					// Brackets are closed only for the set types that opened one.
					if (name.Equals("NS") || name.Equals("SS") || name.Equals("BS"))
					{
						lastEvaluatedKey += "]";
					}
				}
			}
		}
		
		public void StartJsonToken(string name)
		{
			// Array elements arrive unnamed and leave the path as is, so every item element starts
			// at exactly /json/Items.
			if (!name.Equals(String.Empty))
			{
				pathBuffer.Lh("/" + name);
			}
			// With rowElementName empty, an unnamed element directly under /json/Items marks a new
			// item, and the previous row is pushed only if values were written. A failed push is
			// stored in lastError, which makes HandleValue ignore later values.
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
				// A closing } before this token means an attribute just ended, so a separator is
				// added; an empty buffer gets the starting indent.
				if (lastEvaluatedKey.EndsWith("}"))
				{
					lastEvaluatedKey += ",\r\n    ";
				}
				if (lastEvaluatedKey.Length == 0)
				{
					lastEvaluatedKey += "  ";
				}
				lastEvaluatedKey = lastEvaluatedKey + ApiHelper.yL(name) + ": ";
				// Depth 5 is LastEvaluatedKey itself, opening the outer object; 22 is an attribute
				// name, opening its value object; deeper is a type name, opening a bracket only
				// for sets. For /json/LastEvaluatedKey/pk/S the last slash is at 25.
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
			// After the first recorded error, values are skipped so that error is the one Execute
			// reports.
			if (this.lastError == null)
			{
				try
				{
					// The length test rejects /json/Items itself, so only values nested in an item
					// become columns; each sets one name/value pair and flags a pending row.
					if (pathBuffer.H(itemsPath) > -1 && pathBuffer.k() > itemsPath.Length)
					{
						string value = ApiHelper.tI(data);
						string columnName = GetColumnName();
						requestContext.QT("columnname#", columnName);
						// Quotes are stripped, then ApiHelper.yU is applied.
						requestContext.QT("columnvalue#", ApiHelper.yU(StripQuotes(value)));
						hasRow = true;
					}
					else if (StringUtil.R(pathBuffer, 0).StartsWith("/json/LastEvaluatedKey"))
					{
						// A trailing quote shows a value was just added, so a comma separates the
						// next before the token text is appended unchanged.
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
				// Drops /json/Items plus its slash (12 characters) and joins remaining levels with
				// underscores: /json/Items/tags/SS becomes tags_SS. At /json/Items exactly the
				// result is empty.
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
		/// Empty bodies: these callbacks ignore every event they get.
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
		/// Execute does not reset these fields, so values persist if the same instance runs a
		/// second time.
		/// </summary>
		public DynamoScan()
		{
			pathBuffer = new JsonBuffer();
			itemsPath = "/json/Items";
			rowElementName = String.Empty;
			lastEvaluatedKey = String.Empty;
			hasRow = false;
		}
		
		/// <summary>
		/// Current token path, extended in StartJsonToken and trimmed in EndJsonToken.
		/// </summary>
		private JsonBuffer pathBuffer;
		private string itemsPath;
		/// <summary>
		/// Empty, so it matches the unnamed elements of the Items array.
		/// </summary>
		private string rowElementName;
		/// <summary>
		/// LastEvaluatedKey reassembled as JSON text, sent with the final row.
		/// </summary>
		private string lastEvaluatedKey;
		/// <summary>
		/// Holds the first failure from a callback or row push; Execute raises it after parsing.
		/// </summary>
		internal System.Exception lastError;
		private ConnectorContext requestContext;
		/// <summary>
		/// Set when the current item has a written value not yet pushed.
		/// </summary>
		private bool hasRow;
	}
}
