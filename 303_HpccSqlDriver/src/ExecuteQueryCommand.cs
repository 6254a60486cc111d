using System;

namespace HpccSqlDriver
{
    /// <summary>
    /// This class is used to execute query through HPCC service. 
    /// </summary>
    internal class ExecuteQueryCommand : SqlMetadataHelper, ICommand
    {

        /// <summary>
        /// Information of Parameters on Result schema(Table).
        /// key is evdefenSparameterName, value is original apiParameterName.
        /// For HPCC parameter style is '@+number' style.
        /// It passes map information into the schema writing method.
        /// </summary>
        private XPathMap parameterJsonNameMap = new XPathMap();

        private string logfile = null;
        /// <summary>
        /// This class is used to describe request parameter of procedure.
        /// </summary>
        /// <returns>Metadata string with this format:
        ///<rsb:info desc='Execute Query'>
        ///	 <input name='query' desc='The query we want to execute.' required='true'/>
        ///	 <input name='Cluster' desc='The name of target cluster.' required='true'/>
        ///	 <input name='parameterValues' desc='The values of prepare query parameter.'/>
        ///  <output name=* desc='The query result.'/>
        ///</rsb:info>
        ///   Here name in the <input> element corresponds to a definition in the spec class.
        /// </returns>
        public string GetInfo()
        {
            return
                "<rsb:info desc='Execute Query'>" +
                  "<input name='query' desc='The query we want to execute.' required='true'/>" +
                  "<input name='Cluster' desc='The name of target cluster.' required='true'/>" +
                   "<input name='parameterValues' desc='The values of prepare query parameter.'/>" +
                    "<output name=* desc='The query result.'/>" +
                 "</rsb:info>";
        }

        /// <summary>
        /// This method use the parameters to execute Query operation. 
        /// The result will be used to create ResultSet dynamically in connector.
        /// It means that no pre-defined view creation will be needed anymore.
        /// </summary>
        /// <param name="language"> a RequestContext of action .</param>
        public void Execute(RequestContext language)
        {
            string query = language.SQL("query");
            this.logfile = language.SQL("logfile");
            string prepareParameter = language.SQL("parameterValues");
            bool hasPrepareParameter = false;
            if (!StringUtil.ST_IsNullOrEmpty(prepareParameter))
            {
                hasPrepareParameter = true;
            }
            try
            {
                QueryParser statement = QueryParser.parse(query);
                string preQuery = getPreQueryString(statement, hasPrepareParameter);
                if (preQuery != null)
                {
                    // real query string.
                    query = preQuery;
                }
            
                if (statement.tableBody == null)
                {
                    throw new ServiceException("get Statment error");
                }
                ///Gets table name.
                string tableName = statement.tableBody.tableName;
                if (StringUtil.ST_IsNullOrEmpty(tableName))
                {
                    throw new ServiceException("get tableName error");
                }
                if (StringUtil.ST_IsNullOrEmpty(query))
                {
                    throw new ServiceException("get query error");
                }
                string cluster = language.SQL("cluster");
                
                
                string resultSoupMessage = null;
                string serviceResponseKey = null;
                if (!hasPrepareParameter)
                {
                    resultSoupMessage = createQueryMessageContent(query, cluster);
                    serviceResponseKey = "ExecuteSQLResponse";
                }
                else
                {
                    // gets WUID.
                    string wuId = getWuid(language, query, cluster);
                    // creates a soap message.
                    resultSoupMessage = createPreviewMessage(wuId, prepareParameter, cluster);
                    serviceResponseKey = "ExecutePreparedSQLResponse";
                }

                string result = SqlMetadataHelper.PostSoapRequest(language, "ExecuteSQL", resultSoupMessage);

                string received = ExtractResult(language, serviceResponseKey, result);
                String[] schemaAnddata = this.SplitResult(received);
                String schemaResult = schemaAnddata[0];
                String dataResult = schemaAnddata[1];
                if (StringUtil.ST_IsNullOrEmpty(schemaResult))
                {
                    throw new ServiceException("get schemaResult error");
                }
                if (StringUtil.ST_IsNullOrEmpty(dataResult))
                {
                    throw new ServiceException("get dataResult error");
                }

                WriteSchemaColumns(language, schemaResult, tableName, parameterJsonNameMap);
                // paging all data message.
                WriteDataRows(language, dataResult);
            }
            catch (Exception e)
            {
                throw new QueryException("query", ExceptionFormatter.GetMessage(e));
            }

        }

        /// <summary>
        /// Splits prepare SQL to schemaResult and data result. 
        /// </summary>
        /// <param name="message"> SQL Result string.</param>
        /// <returns>Returns schemaResult and data result.</returns>
        protected internal string[] SplitResult(string message)
        {
            string[] schemaAnddata = new string[2];
            int dataSetStartIndex = message.IndexOf("<Dataset");
            schemaAnddata[0] = TextSlicer.Substring(message, 0, dataSetStartIndex);
            schemaAnddata[1] = TextSlicer.Substring(message, dataSetStartIndex);
            return schemaAnddata;
        }

        /// <summary>
        // <para>
        // for HPCC, the prepared query statement must like below format :
        //</para>
        // select * from TableName where ColumnName = @1 or ColumnName2 = @2
        // And to complete that statement, the web service call must like below format :
        // GET  http://hostip:8010/WsSQL/?rev=SQLStatement_1&ver_=3.11&user_=&ws_requestStatement_=  select ComulnName from TableName where ColumnName = 'abc')
        // The parameterized query will return schemas like below format element name :
        // 
        // <xs:element name="Result_2">
        // -<xs:complexType>
        // -<xs:sequence>
        // <xs:element type="xs:string" name="Column1" minOccurs="0"/>
        // <xs:element type="xs:string" name="Column2" minOccurs="0"/>
        ///  ..
        // <xs:element type="xs:string" name="ColumnN" minOccurs="0"/>
        // </xs:sequence>
        // </xs:complexType>
        // </xs:element>
        //  For example, 
        // If there is a view definition like this
        // create view view_test
        //(@ss  string partition by (@ss),
        //thisrole  string,
        //   params  string)
        // and statement is 'select * from main.view_test where @ss = @2'
        // then the result schema name is @2out1, @2out2 and @2out3
        // but this driver only supports identifier or non paramterized schemas 
        // So  the original parameters name mapping should be return on getresultschema meta data result as param infomation.
        /// </summary>
        ///  <param name="statement"> parsed SQL .</param>
        ///  <param name="hasPrepareParameter">boolean value is used show that we whether have a parameter in SQL. </param>
        /// <returns>The regenerated SQL, or null if it could not be built.</returns>
        private string getPreQueryString(QueryParser statement, bool hasPrepareParameter)
        {
            if (statement == null)
            {
                return null;
            }
            try
            {
                StatementBody tableBody = statement.tableBody;
                RowSet<ColumnReference> columns = tableBody.columns;
                RowSet<SelectItem> columnNames = tableBody.selectItems;
                RowSet<ExpressionItem> expressions = tableBody.expressions;

                if (hasPrepareParameter)
                {
                    // for replace parameters.
                    // first  initialize paramater, some parameter may already have a value, we must replace that value to '@'
                    RowSet<ExpressionItem> paramaterls = tableBody.constparameters();

                    for (int i = 0; i < paramaterls.count(); ++i)
                    {
                        ExpressionItem p = paramaterls.get(i);
                        p.value = "@";
                    }
                }
                //for get metadata.building the Identifier or Nonparameterized name by parameterholder :'@+index number'
                //describing in above comment
                for (int i = 0; i < columns.count(); i++)
                {

                    ColumnReference element = columns.get(i);


                    string orgColumnName = element.value;
                    string columnName = element.RQterm;
                    ParameterDirection type = element.eType;
                    if (type == ParameterDirection.PARAMETER)
                    {
                        element.value = getOutputFiledName(columnName, i);
                        parameterJsonNameMap.put(element.value, orgColumnName);
                    }
                    else
                    {
                        //remove table name for Identifier or Nonparameterized name
                        string preColumnName = element.qualifier + "." + orgColumnName;
                        if (!(orgColumnName.Equals(columnName) && preColumnName.Equals(columnName)))
                        {
                            int dotIndex = columnName.IndexOf(".");
                            if (dotIndex > -1)
                            {
                                columnName = TextSlicer.Substring(columnName, dotIndex + 1);
                            }
                            parameterJsonNameMap.put(columnName, orgColumnName);
                            element.value = columnName;
                        }

                    }

                    // process the tableAlias fileds.
                    if (columnNames != null && columnNames.count() > 0)
                    {
                        for (int j = 0; j < columnNames.count(); j++)
                        {
                            SelectItem item = columnNames.get(j);
                            string name = item.name;
                            if (!StringUtil.ST_IsNullOrEmpty(name) && name.Equals(orgColumnName))
                            {
                                if (type == ParameterDirection.PARAMETER)
                                {
                                    item.name = getOutputFiledName(columnName, i);
                                }
                                else
                                {
                                    item.name = columnName;
                                }
                            }
                        }
                    }
                    //process the expression fileds.
                    if (expressions != null && expressions.count() > 0)
                    {
                        for (int j = 0; j < expressions.count(); j++)
                        {
                            ExpressionItem arrange = expressions.get(j);
                            string arrangeString = arrange.ToString();
                            if (arrangeString.Equals(orgColumnName))
                            {
                                arrange.value = columnName;
                            }

                        }
                    }
                }
                
                //<here will generate the SQL>
                //this sql will use the object generated above.
                string query = statement.genSQLString(new PlaceholderFormat("{0}", "?", true, false, true, false, false));
                return query;
            }
            catch (Exception e)
            {
                if (!StringUtil.ST_IsNullOrEmpty(this.logfile))
                {
                    LogManager.Get(this.logfile).put(1, "Warning:" + ExceptionFormatter.GetMessage(e));
                }
            }
            return null;
        }

        protected internal static void WriteSchemaColumns(RequestContext language, string schemaResult, string tableName, XPathMap schemaParameterMap)
        {
            XmlResultReader parser = new XmlResultReader(language);
            parser.setSelectionXPath(null, "/XmlSchema/schema/element/complexType/sequence/element", true);
            parser.setXMLDataXPath(schemaResult);
            RowSet<ResultRow> nodes = parser.SchemaFromDataStreamString();
            if (nodes != null)
            {
                RowEnumerator<ResultRow> it = nodes.GetEnumerator();
                try
                {
                    //loop "Row".
                    while (it.MoveNext())
                    {
                        ResultRow node = it.Current;
                        if ("Row".Equals(node.SQL("_@name")))
                        {
                            // get fields info.
                            string[] elements = node.MultiSQL("complextype_sequence_element*@name");
                            for (int i = 0; i < elements.Length; i++)
                            {
                                string columnNameKey = node.SQL("xml:repeatelementorder", i) + "@name";
                                string columnTypeKey = node.SQL("xml:repeatelementorder", i) + "@type";
                                string columnType = SqlMetadataHelper.MapSqlType(node.SQL(columnTypeKey));
                                if (StringUtil.ST_IsNullOrEmpty(columnType))
                                {
                                    throw new ServiceException("system type error");
                                }
                                language.AddSysCell("@isschema", "true");
                                string tableColumnName = node.SQL(columnNameKey);
                                if (schemaParameterMap != null && schemaParameterMap.size() > 0)
                                {
                                    if (schemaParameterMap.ContainsKey(tableColumnName))
                                    {
                                        tableColumnName = (string)schemaParameterMap.get(tableColumnName);
                                    }
                                }
                                language.AddSysCell("columnname", tableColumnName);
                                language.AddSysCell("systemdatatype", columnType);
                                language.AddSysCell("iskey", "false");
                                language.AddSysCell("columnsize", "2000");
                                language.AddSysCell("description", "This field is dynamic and maps to the table column with the same name");
                                language.AddSysCell("IsAutoIncrement", "false");
                                language.AddSysCell("tablename", tableName);
                                language.NextRow();
                            }
                        }
                    }
                }
                finally
                {
                    if (it != null)
                    {
                        ((IDisposable)it).Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// <para>
        /// 
        /// gets real output filed name base on index number.
        /// ex: the input field name is @+number and the index number is 1
        /// it will return @2out1
        ///</para>
        /// </summary>
        /// <param name="key"> </param>
        /// <param name="index"> </param>
        /// <returns> the real output filed name. </returns>
        private string getOutputFiledName(string key, int index)
        {
            int i = index + 1;
            string realkeyName = key.ToLower() + "out" + i;
            return realkeyName;
        }



        /// <summary>
        /// create data.
        /// </summary>
        /// <param name="language"> request context. </param>
        /// <param name="datasetResult"> for  get row value. </param>
        protected internal static void WriteDataRows(RequestContext language, string datasetResult)
        {
            XmlResultReader parser = new XmlResultReader(language);
            parser.setSelectionXPath(null, "/Dataset/Row", true);
            //Does not use event parser.
            parser.setUseTemplates(false);
            parser.setXMLDataXPath(datasetResult);
            RowSet<ResultRow> nodes = parser.SchemaFromDataStreamString();
            ResultRow hpccnode = language.CreateNode();
            int row_num = nodes.get(0).MultiCount("xml:repeatelementorder");
            hpccnode.SetAttr(true);
            XPathMap nodeattrs = new XPathMap();
            for (int i = 0; i < row_num; i++)
                nodeattrs.put(i + "", i);
            for (int i = 0; i < nodes.count(); i++)
            {

                RowList row_data = new RowList();

                ResultRow node = nodes.get(i);

                for (int j = 0; j < row_num; j++)
                {
                    string colname = node.SQL("xml:repeatelementorder", j);
                    string value = node.SQL(colname);
                    row_data.Add(value);
                }
                hpccnode.AddAttrs(nodeattrs);
                hpccnode.SetTree(row_data);
                language.NextRow();
            }
        }

        /// <summary>
        ///<para>
        ///wrap result.
        ///eturn a string format like this:
        ///     first  string : the meta data information.
        ///     second string : the data result.
        ///</para>
        /// </summary>
        /// <param name="language">ation , current RequestContext.</param>
        /// <param name="serviceResponseKey"> key of response of SOAP.</param>
        /// <param name="response">A XML String response.</param>
        /// <returns> result.</returns>
        protected internal static string ExtractResult(RequestContext language, string serviceResponseKey, string response)
        {
            XmlResultReader parser = new XmlResultReader(language);
            XPathMap paths = new XPathMap();
            paths.put("/Envelope/Body/" + serviceResponseKey + "/Result", "result");
            paths.put("/Envelope/Body/" + serviceResponseKey + "/Exceptions/Exception/Message", "exception");
            paths.put("/Envelope/Body/" + serviceResponseKey + "/Workunit/Exceptions/ECLException/Message", "eclexception");
            paths.put("/Envelope/Body/" + serviceResponseKey + "/Response", "connect");
            parser.setSelectionXPath(paths, "/", false);
            parser.setXMLDataXPath(response);
            RowSet<ResultRow> nodes = parser.SchemaFromDataStreamString();

            TextBuilder sb = new TextBuilder();
            string resultStr = null;
            if (nodes.count() > 0)
            {
                ResultRow nnode = nodes.get(0);
                resultStr = nnode.SQL("result");
                string exceptionStr = nnode.SQL("exception");
                string eclexceptionStr = nnode.SQL("eclexception");
                string connect = nnode.SQL("connect");
                //connection accessed
                if (!StringUtil.ST_IsNullOrEmpty(connect))
                {
                    return connect;
                }
                // If exception not is null  log message.
                if (!StringUtil.ST_IsNullOrEmpty(exceptionStr))
                {
                    sb.append(exceptionStr);
                }

                // If eclexceptionStr not is null log message.
                if (!StringUtil.ST_IsNullOrEmpty(eclexceptionStr))
                {
                    sb.append(eclexceptionStr);
                }
            }
            //If log's size > 0 indicate some exception have occurred on HPCC server
            if (sb.length() > 0)
            {
                throw new ServiceException(sb.ToString());
            }
            if (StringUtil.ST_IsNullOrEmpty(resultStr))
            {
                throw new ServiceException("Unable to get data from HPCC server.");
            }
            return resultStr;
        }

        /// <summary>
        /// <para>
        /// 
        /// get wuid
        /// </para>
        /// </summary>
        /// <param name="language"> a RequestContext of action .</param>
        /// <param name="query"> The query we want to execute.</param>
        /// <param name="cluster"> cluster the name of target cluster.</param> 
        /// <returns> wuid.</returns>
        private static string getWuid(RequestContext language, string query, string cluster)
        {
            string requestMessageTemplate = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns=\"urn:hpccsystems:ws:ws_sql\">\n" +
                " <soap:Body>\n" +
                "  <PrepareSQLRequest>\n" +
                "   <SqlText>{0}</SqlText>\n" +
                "   <TargetCluster>{1}</TargetCluster>\n" +
                "  </PrepareSQLRequest>\n" +
                " </soap:Body>\n" +
                "</soap:Envelope>";
            string requestMessageContent = StringUtil.ST_Format(requestMessageTemplate, new string[] { StringUtil.Encoding(query), cluster });
            string xmlString = SqlMetadataHelper.PostSoapRequest(language, "PrepareSQL", requestMessageContent);
            XmlResultReader parser = new XmlResultReader(language);
            XPathMap paths = new XPathMap();
            paths.put("/Envelope/Body/PrepareSQLResponse/Workunit/Wuid", "wuid");
            parser.setSelectionXPath(paths, "", false);
            parser.setXMLDataXPath(xmlString);
            RowSet<ResultRow> nodes = parser.SchemaFromDataStreamString();
            string wuid = null;
            if (nodes.count() > 0)
            {
                ResultRow nnode = nodes.get(0);
                wuid = nnode.SQL("wuid");

            }
            if (StringUtil.ST_IsNullOrEmpty(wuid))
            {
                throw new ServiceException("Unable to get WuId from HPCC server.");
            }
            return wuid;
        }

        /// <summary>
        /// get soup message value.
        /// </summary>
        /// <param name="query"> query we want to execute.</param> 
        /// <param name="cluster"> cluster the name of target cluster.</param>
        /// <returns> result soup message.</returns>
        private static string createQueryMessageContent(string query, string cluster)
        {
            string requestMessageTemplate = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns=\"urn:hpccsystems:ws:ws_sql\">\n" +
                " <soap:Body>\n" +
                "  <ExecuteSQLRequest>\n" +
                "   <SqlText>{0}</SqlText>\n" +
                "   <TargetCluster>{1}</TargetCluster>\n" +
                "  </ExecuteSQLRequest>\n" +
                " </soap:Body>\n" +
                "</soap:Envelope>";
            string requestMessageContent = StringUtil.ST_Format(requestMessageTemplate, new string[] { StringUtil.Encoding(query), cluster });
            return requestMessageContent;


        }

        ///<summary>
        ///Create SQL for prepare SQL which replace parameterized char(?) to value .
        ///</summary>
        ///<param name="wuId">An identifier the work unit.</param>
        ///<param name="prepareParameters">A values of parameters split by ",".</param>
        /// <param name="cluster"> cluster the name of target cluster.</param>
        /// <returns>SQL of prepare SQL which split to a Table of SQL.</returns>
        private static string createPreviewMessage(string wuId, string prepareParameters, string cluster)
        {
            //build variable string split to <NameValue></NameValue> XML.
            string[] parameterValues = TextSlicer.Split(prepareParameters, ",");
            TextBuilder sb = new TextBuilder();

            for (int i = 0; i < parameterValues.Length; i++)
            {
                sb.append("<NameValue><Value>");
                sb.append(StringUtil.Encoding(parameterValues[i]));
                sb.append("</Value></NameValue>");
            }
            string previewSoupMesTemplate = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns=\"urn:hpccsystems:ws:ws_sql\">\n" +
                " <soap:Body>\n" +
                "  <ExecutePreparedSQLRequest>\n" +
                "   <WuId>{0}</WuId>\n" +
                "   <TargetCluster>{2}</TargetCluster>\n" +
                "   <Variables>{1}</Variables>\n" +
                "  </ExecutePreparedSQLRequest>\n" +
                " </soap:Body>\n" +
                "</soap:Envelope>";
            string resultSoupMessageContent = StringUtil.ST_Format(previewSoupMesTemplate, new string[] { wuId, sb.ToString(), cluster });
            return resultSoupMessageContent;
        }
    }
}
