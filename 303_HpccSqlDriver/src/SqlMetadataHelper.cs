using System;

namespace HpccSqlDriver
{

	///<summary>
	///This class is used to get the metadata of HPCC. The methods in class are executed and return result data when Table's SchemaTable and Procedure's SchemaTable and GetMetadata method are called.
	///</summary>
	///
	internal class SqlMetadataHelper
	{

		/// <summary>
		/// Caches tables.
		/// key is connectionIdentity.
		/// value is KeyedStore
		///  key is tableName.toUpperCase().
		///  value is row list.
		///   Each item is a row with
		///    tablename
		///    columnname
		///    columntype
		/// </summary>
		private static KeyedStore<string, KeyedStore<string, RowList>> tablesMap = null;

		/// <summary>
		/// Locking object.
		/// </summary>
		private static Object lockObject = new Object();

		/// <summary>
		/// Gets tables structure. Try to get it from cache first.
		/// </summary>
		/// <param name="language">RequestContext contains connect infomation.</param>
		/// <returns>KeyedStore key is tablename, value is Table schema.</returns>
		private static KeyedStore<string, RowList> getTables(RequestContext language)
		{
            String connectionIdentity = language.SQL("connectionid");
            if (tablesMap == null || !tablesMap.ContainsKey(connectionIdentity))
            {
                if (tablesMap == null)
                {
                    tablesMap = new KeyedStore<string, KeyedStore<string, RowList>>();
                }
                String requestMessage = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns=\"urn:hpccsystems:ws:ws_sql\">\n" +
                    " <soap:Body>\n" +
                    "  <GetDBMetaDataRequest>\n" +
                    "   <IncludeTables>1</IncludeTables>\n" +
                    "   <IncludeStoredProcedures>1</IncludeStoredProcedures>\n" +
                    "   <IncludeTargetClusters>1</IncludeTargetClusters>\n" +
                    "  </GetDBMetaDataRequest>\n" +
                    " </soap:Body>\n" +
                    "</soap:Envelope>";
                string response = SqlMetadataHelper.PostSoapRequest(language, "GetDBMetaData", requestMessage);

                XmlResultReader path = new XmlResultReader(language);
                KeyedStore<string, RowList> currentTable = new KeyedStore<string, RowList>();
                path.SetRowHandler(new ColumnsRowReader(currentTable));
                path.setSelectionXPath(null, "/Envelope/Body/GetDBMetaDataResponse/Tables/Table", true);
                path.setUseTemplates(false);
                path.setXMLDataXPath(response);
                path.Parse();
                tablesMap.put(connectionIdentity, currentTable);
            }
            if (tablesMap.ContainsKey(connectionIdentity))
            {
                KeyedStore<string, RowList> currentTable = tablesMap.get(connectionIdentity);
                return currentTable;
            }
            else
            {
                return null;
            }
		}

		/// <summary>
		/// This method allows the connection object to release resources after the DataSource is closed.
		/// </summary>
		/// <param name=" connectionIdentity"> an identify of data source.</param>
		protected internal static void ClearConnectionCache(String connectionIdentity)
		{
			lock (lockObject)
			{
                if ((tablesMap != null) && tablesMap.ContainsKey(connectionIdentity))
                {
                    tablesMap.remove(connectionIdentity);
                }
			}
		}

		/// <summary>
		/// This method is used to get the metadata of HPCC.
		/// </summary>
		/// <param name="language">RequestContext which contains the executing language(user and EVDEFEN) information .</param>
		protected internal static void ListTables(RequestContext language)
		{
			lock (lockObject)
			{
				KeyedStore<string, RowList> tables = SqlMetadataHelper.getTables(language);
                if (tables != null)
                {
                    DictionaryEnumerator tableEnumerator = tables.entries();
                    while (tableEnumerator.moveNext())
                    {
                        RowList currentTableColumns = tables.get((string)tableEnumerator.key());
                        if ((currentTableColumns != null) && (currentTableColumns.size() > 0))
                        {
                            ResultRow currentColumn0 = (ResultRow)currentTableColumns.get(0);
                            if (currentColumn0 != null)
                            {
                                language.AddSysCell("TableName", currentColumn0.SQL("tablename"));
                                language.NextRow();
                            }
                        }
                    }
                }
			}
		}


		/// <summary>
		/// This method is used to get the metadata of columns in HPCC.
		/// </summary>
		/// <param name="language">Language which contains the executing language(user and EVDEFEN) information .</param>
		/// <param name="iTableName">The table name we want to get metadata information of columns.</param>
		protected internal static void ListColumns(RequestContext language, String iTableName)
		{
			lock (lockObject)
			{
				KeyedStore<string, RowList> tables = SqlMetadataHelper.getTables(language);
				if(tables != null && !StringUtil.ST_IsNullOrEmpty(iTableName) && tables.ContainsKey(iTableName.ToUpper()))
				{
					RowList columns = tables.get(iTableName.ToUpper());
					for(int j = 0; j < columns.size(); j++)
					{
						ResultRow currentColumn = (ResultRow)columns.get(j);
						String columnType = currentColumn.SQL("columntype");
						String systemDBType = MapSqlType(columnType);
						language.AddSysCell("TableName", currentColumn.SQL("tablename"));
						language.AddSysCell("ColumnName", currentColumn.SQL("columnname"));
						language.AddSysCell("DataSourceDataType", columnType);
						language.AddSysCell("SystemDataType", systemDBType);
						language.NextRow();
					}
				}
			}
		}


		/// <summary>
		/// This method communicates with HPCC, and then we get the response.
		/// </summary>
		/// <param name="language"> a RequestContext of action .</param>
		/// <param name="methodName"> This is the message information we want to send.</param>
		/// <param name="message"> the content of  message</param>
		/// <returns> If messgae is sent and get response successfully, then it returns the content of the response. </returns>
		protected internal static string PostSoapRequest(RequestContext language, string methodName, string message)
		{
			var url = language.SQL("url");
			var version = language.SQL("version");
			var userName = language.SQL("user");
			var password = language.SQL("password");
			var authToken = language.SQL("");
			string authorizationVal = null;
			string endPoint = getServiceEndPoint(url, methodName, version);
			if (!"LDAP".Equals(""))
			{
				authorizationVal = "Basic " + StringUtil.Base64Encode(userName + ":" + password);
			}
			ResultRow httpDataInfo = language.NewNode();
			StringUtil.CopyAttributes(language.GetConnection(), httpDataInfo, false);
			if(!StringUtil.ST_IsNullOrEmpty(authToken))
			{
				httpDataInfo.SetAttr("Authorization", authToken);
			}
			httpDataInfo.SetAttr("", endPoint);
			HttpSoapClient gxpost = new HttpSoapClient(httpDataInfo);
			//post message.
			try
			{
				gxpost.setContentType("text/xml; chartset=UTF-8");
				gxpost.setRequestHeader("SOAPAction", getServcieSOAPAction(methodName, version));
				gxpost.SetUserAndPassword(authorizationVal);
				gxpost.SendData(message);
				gxpost.Receive();
			}
			finally
			{
				gxpost.close();
			}
			return gxpost.GetResponseString();
		}

		/// <summary>
		/// 	get soap action of service.
		/// </summary>
		/// <param name="serviceName">currenet service's name.</param>
		/// <param name="version">version number.</param>
		/// <returns> return soap action.</returns>
		private static string getServcieSOAPAction(string serviceName, string version)
		{
            return StringUtil.ST_Format("{0}?ver_={1}", new string[] { serviceName, version });
		}

		/// <summary>
		/// 	get service endpoint.
		/// </summary>
		/// <param name="endpoint">current HPCC enpoint.</param>
		/// <param name="serviceName">currenet service's name.</param>
		/// <param name="version">version number.</param>
		/// <returns> return service endPoint.</returns>
		private static string getServiceEndPoint(string endpoint, string serviceName, string version)
		{
			return StringUtil.ST_Format("{0}/ws_sql/{1}", new string[] { endpoint, getServcieSOAPAction(serviceName, version) });

		}




		/// <summary>
		/// This method transform  HPCC metadata to the EVDEFEN types. 
		/// </summary>
		/// <param name="type"> This we want  to transform .</param>
		/// <returns> a EVDEFEN types. </returns>
		protected internal static String MapSqlType(String type)
		{
			String returnType;
			if (!StringUtil.ST_IsNullOrEmpty(type))
			{
				type = type.ToLower();
				if (type.Equals("xs:string") || type.StartsWith("string") || type.StartsWith("varstring") || type.StartsWith("qstring"))
				{
					type = "string";
					returnType = type;
					return returnType;
				}
                if (type.Equals("xs:int") || type.Equals("xs:integer") || type.StartsWith("unsigned") || type.StartsWith("integer") ||
					type.Equals("xs:unsignedint") || type.Equals("xs:unsignedshort") || type.Equals("xs:nonnegativeinteger") ||
					type.Equals("xs:negativeinteger") || type.Equals("xs:nonpositiveinteger"))
				{
					type = "int";
                    returnType = type;
                    return returnType;
				}
                if (type.Equals("xs:double") || type.Equals("real8"))
				{
					type = "double";
                    returnType = type;
                    return returnType;
				}
                if (type.Equals("xs:float") || type.Equals("real4"))
				{
					type = "float";
                    returnType = type;
                    return returnType;
				}
                if (type.Equals("xs:unsignedlong") || type.Equals("xs:long"))
				{
					type = "long";
                    returnType = type;
                    return returnType;
				}
                if (type.Equals("xs:boolean") || type.Equals("boolean"))
				{
					type = "boolean";
                    returnType = type;
                    return returnType;
				}
                if (type.Equals("xs:decimal") || type.StartsWith("decimal"))
				{
					type = "decimal";
                    returnType = type;
                    return returnType;
				}
				type = "string";
			}
            returnType = type;
			return returnType;
		}
	}
}
