/*
 * Deletes DynamoDB items in one of two ways. In batch mode it reads rows from a temporary table
 * and sends delete requests in groups of 25. Otherwise it builds one key from the column values in
 * resultSet and runs DeleteItemOperation, then returns the rows that come back. Run calls
 * Initialize and then ProcessBatchTable, and only takes the single-item path when that returns
 * false. Both paths pass `this` as the handler to context G calls and read the rows that AddRow
 * collects in `table`. That is why `table` is cleared before each call. dataBag is filled in Run
 * and read in ProcessRows, so that order is required.
 */
using System;

namespace DynamoDbConnector {
  internal class BatchDeleteOperation : DynamoBatchOperation, IConnector, ICommandHandler {
    public void Run(ConnectorContext od) { 
      Initialize(od);
      
      // The single-item path runs only when ProcessBatchTable returns false, meaning the query
      // mode is not BatchDelete. In batch mode all the work, including dropping the temporary
      // table, happens inside ProcessBatchTable.
      if (!ProcessBatchTable()) {
        LanguageService excService = (LanguageService)od.Qw("language.service");
        ColumnInfo con = excService.QU("_connection");
        ColumnInfo mth = excService.QU("_query");     
        
        // The QueryOperation run here returns one row per column of the named table through
        // AddRow. The loop below reads attribute name, type, key flag and alias from those rows.
        resultSet.Lm("query:table", od.Qc("table"));
        resultSet.Lm("connectionobject", con.LQ("connectionobject"));       
        
        table.Clear();
        od.G(new QueryOperation(), resultSet, this);
        
        for (int k = 0 ; k < table.b() ; k++)
        {
          ColumnInfo dto = (ColumnInfo)table.R(k);
          string strDBName = dto.LQ(DescribeTableCommand.AttributeNameTag);
          string strTableName = dto.LQ(DescribeTableCommand.AttributeTypeTag);
          bool bKey = ApiHelper.O(dto.LQ("IsKey"),false);
          string strColumnAlias = dto.LQ("ColumnName");
          
          // A column with a stored attribute name is recorded for ProcessRows as "name_type" ->
          // alias. For example, attribute "id" of type "N" with alias "Id" gives the entry "id_N"
          // -> "Id".
          if (!ApiHelper.yP(strDBName))
          {
            dataBag.q(strDBName + "_" + strTableName, strColumnAlias);
          }          
          else if(bKey)
          {
            // Lower-casing makes the comparisons below case-insensitive, so "BigInt" and "BIGINT"
            // both give N.
            string strDataType = dto.LQ("SystemDataType").ToLower();

            // A key with no stored attribute name takes its type from the system data type: a
            // numeric type gives N, boolean gives B, and anything else gives S.
            if (strDataType.Equals("int") 
             || strDataType.Equals("integer") 
             || strDataType.Equals("double")
             || strDataType.Equals("long") || strDataType.Equals("float") || strDataType.Equals("decimal") || strDataType.Equals("short") || strDataType.Equals("bigint"))
            {
               strTableName = "N"; 
            } else if(strDataType.Equals("boolean"))
            {
              strTableName = "B";
            } else {
              strTableName = "S";
            }           
            // A key with no stored attribute name uses its alias as the attribute name. For
            // example, key column "OrderId" of system type "int" is sent as key_name OrderId with
            // key_valuetype N.
            strDBName = strColumnAlias;
          }
  
          // Only key columns whose alias has a non-empty value in resultSet become part of the
          // key. The three "#" entries are added together, so key_name, key_valuetype and
          // key_value stay aligned entry by entry.
          if(!ApiHelper.yP(resultSet.LQ(strColumnAlias)) && bKey) {
            resultSet.Lm("key_name#", strDBName);
            resultSet.Lm("key_valuetype#", strTableName);
            resultSet.Lm("key_value#", resultSet.LQ(strColumnAlias));
          }
        }
        
        /** Let's handle the expect **/
        string strLock = mth.LQ("DynamoDBDelete");
        // The DynamoDBDelete text is wrapped as the body of an "Expected" JSON member and passed
        // as the "expected" input of the delete.
        if(!ApiHelper.yP(strLock))
        {
          strLock = "  \"Expected\": {\r\n" + strLock + "\r\n  }";
          resultSet.Lm("expected", strLock);
        }
        
        resultSet.Lm("tablename", od.Qc("table"));       
        // Clearing here drops the describe rows, so ProcessRows sees only the rows that
        // DeleteItemOperation hands back.
        table.Clear();
        od.G(new DeleteItemOperation(), resultSet, this);
        
        ProcessRows(od);
      }
    }
    
  /** Process the RecordSet and return each row **/
    private void ProcessRows(ConnectorContext od) {
      
      // Each returned row carries two parallel lists, amz:columnname and amz:columnvalue, read by
      // the same index. Each column name ends in "_type".
      for (int rowx = 0 ; rowx < table.b() ; rowx++)
      {
        ColumnInfo writer = (ColumnInfo)table.R(rowx);
        //Use a hashmap to store the data before returning the row
        ConnectionInfo rsCell = new ConnectionInfo();
        
        int total = writer.LL("amz:columnname");      
        for (int colx = 0 ; colx < total ; colx++)
        {
          string strColName = writer.Lo("amz:columnname", colx);
          // The start index works out to LastIndexOf("_") + 1, because Length - (Length - i - 1) =
          // i + 1. For "tags_SS" that is 5, the position of "SS".
          string strDatatype = StringUtil.v(strColName, strColName.Length - (strColName.Length - strColName.LastIndexOf("_") - 1));
          string value = writer.Lo("amz:columnvalue", colx);

          // When dataBag maps this name, the alias is used. When it doesn't and dataBag.P() is
          // non-zero, the column is dropped. Only when P() is zero is the name cut at its last
          // underscore, so "tags_SS" gives "tags".
          string columnName = (string) dataBag.P(strColName);
          if (columnName == null) {
            if (dataBag.P() != 0) {
              continue;
            }
            columnName = StringUtil.P(strColName, 0, strColName.LastIndexOf('_'));
          }
          
          // A repeated name is allowed only for BS, NS and SS. The stored text loses its last
          // character "]" and gets ", " plus the ApiHelper.yL form of the value plus "]", so the
          // list keeps growing. A repeated scalar name throws instead.
          if (rsCell.ContainsKey(columnName)) {//push
            if (strDatatype.Equals("BS") || strDatatype.Equals("NS") || strDatatype.Equals("SS")) {
              String mixValue = (String) rsCell.P(columnName);
              mixValue = StringUtil.P(mixValue, 0, mixValue.Length-1) + ", " + ApiHelper.yL(value) + "]";
              rsCell.q(columnName, mixValue);
            } else {
              throw ExceptionFactory.j("Delete Exception", "Multiple values returned for a single-value column.");
            }
          } else {
            // The first value of a B, N or S column is stored as it is. Any other type starts a
            // bracketed one-element list, which later values for the same name extend.
            if (strDatatype.Equals("B") || strDatatype.Equals("N") || strDatatype.Equals("S")) {
              rsCell.q(columnName, value);
            } else {
              rsCell.q(columnName, "[" + ApiHelper.yL(value) + "]");
            }
          }
        }
        
        
        // Every column gathered for this row goes out through od.QT with its name passed through
        // ApiHelper.yh. od.LF is then called once per row, after its columns.
        PropertyEnumerator columns = rsCell.y();
        while (columns.LB()) {
          String columnname2 = (String) columns.Lc();
          String value = (String) rsCell.P(columnname2);     
          od.QT(ApiHelper.yh(columnname2), value);
        }

        od.LF();
      } //of for (int rowx = 0 ; rowx < table.b() ; rowx++)
    }
    
    /// <summary>
    /// Returns true only in BatchDelete mode, after the whole batch has been sent. In any other
    /// mode it does nothing and returns false.
    /// </summary>
    private bool ProcessBatchTable() 
    { 
      bool ret = false;
        
      LanguageService excService = (LanguageService)context.Qw("language.service");
      ColumnInfo mth = excService.QU("_query");
      DynamoClient.OperationKind mode = DynamoClient.G(mth);

      if (mode == DynamoClient.OperationKind.BatchDelete)  
      {  
        ColumnInfo con = excService.QU("_connection");

        ColumnInfo req = context.LK();
      
        // This uses the same describe query as Run. Its rows arrive in `table`, so the list is
        // cleared first.
        req.Lm("query:table", context.Qc("table"));
        req.Lm("connectionobject", con.LQ("connectionobject")); 
        
        table.Clear();
        context.G(new QueryOperation(), req, this);

        ConnectionInfo tableSchema = new ConnectionInfo(); 
        ConnectionInfo tableLookup = new ConnectionInfo();
        // tableSchema maps lower-cased alias -> "name_type" and sets the type and real name of
        // temporary-table columns. tableLookup maps "name_type" -> alias for key columns only, and
        // drives both the per-row key values and the output schema.
        for (int i = 0 ; i < table.b() ; i++)
        {
          ColumnInfo dto = (ColumnInfo)table.R(i);
          string strDBName = dto.LQ(DescribeTableCommand.AttributeNameTag);
          string strTableName = dto.LQ(DescribeTableCommand.AttributeTypeTag);
          string strColumnAlias = dto.LQ("ColumnName");

          // Only columns with a stored attribute name are mapped here; others keep their own name.
          if (!ApiHelper.yP(strDBName))
            tableSchema.q(strColumnAlias.ToLower(), strDBName + "_" + strTableName);
	  
          bool bKey = ApiHelper.O(dto.LQ("iskey"),false);
          if (bKey)
            tableLookup.q(strDBName + "_" + strTableName, strColumnAlias);
        }

        ret = true;

        string tempTableName = mth.LQ("TempSelectTable");
        if (ApiHelper.yP(tempTableName))
          throw ExceptionFactory.j("Delete", "Unable to determine the name of the temporary table used to perform the batch operation.");
      
        // Deletes go to the query's "Table" value, while the describe query above used
        // context.Qc("table").
        string tableName = mth.LQ("Table");

        NodeList rowStrings = new NodeList();
        NodeList tableData = new NodeList();
                
        //Query data from the temp table
        table.Clear();

        DynamoClient myResut = new DynamoClient(context);
        // Row order in items sets the index i shared by tableData and rowStrings, so the same i
        // refers to the same source row in both.
        ColumnInfo[] items = myResut.c(tempTableName); //retrieve results

        if(items.Length > 0) //database table exists
        {

          //Column headers
          string[] rvaNames = items[0].LU("*"); //first row to read the header

          //For each rows, extract the record data into hash map
          //The value of the hash map is based on the JSON format used by DynamoDB
          for (int i = 0 ; i < items.Length ; i++) {
            ColumnInfo row = items[i];
            // dataBagObj holds this row's value for each key, keyed by "name_type". It is stored
            // in tableData at index i and passed to ProcessBatchResults.
            ConnectionInfo dataBagObj = new ConnectionInfo();
            PropertyEnumerator lookupKeys = tableLookup.y();
            while (lookupKeys.LB()) {
              string tempColName =  (string) lookupKeys.Lc();
              string tempObjValue = (string) tableLookup.P(tempColName);
              dataBagObj.q(tempColName, row.LQ(tempObjValue)); 
            }//of while (lookupKeys.LB())

            tableData.k(dataBagObj, i);

            //Start processing the row
            JsonBuffer dataBagObjStr = new JsonBuffer();
            for (int j = 0 ; j < rvaNames.Length ; j++) { 
              string strRowName = rvaNames[j];

              // Each column's type is chosen in this order: a tableSchema match, then N when
              // ApiHelper.yr accepts the value, then NS or SS for a bracketed value depending on
              // ValidateJsonInput. S is the default.
              string strDataType = "S";
              string strRealRowName = strRowName;
              string strValue = row.LQ(strRowName);
              if (ApiHelper.yP(strValue)) {
                continue; //skip it if no value - null or empty value
              }

              if(tableSchema.ContainsKey(strRowName.ToLower()))
              {
                string translateColChain = (string)tableSchema.P(strRowName.ToLower());
                // With the same index arithmetic, "id_N" yields type "N", and the part before the
                // last underscore yields the real attribute name "id".
                strDataType = StringUtil.v(translateColChain, translateColChain.Length - (translateColChain.Length - translateColChain.LastIndexOf("_") - 1));
                strRealRowName = StringUtil.P(translateColChain, 0, translateColChain.LastIndexOf("_"));
              } else 
              if (ApiHelper.yr(strValue))
              {
                strDataType = "N";
              } else if(strValue.StartsWith("[") && strValue.EndsWith("]")) { //[1,2,3,4] [someString]
                if (ValidateJsonInput(strRealRowName, strValue)) {
                  strDataType = "NS";
                }else {
                  strDataType = "SS";
                }
              }

              // The separator goes only between members, so the first member of a row has no
              // leading comma.
              if (dataBagObjStr.k() > 0) {
                dataBagObjStr.Lh(",\r\n");
              }

              dataBagObjStr.Lh("            " + ApiHelper.yL(strRealRowName) + ": {\r\n");//Column name   
              if (strDataType.Equals("SS") && strValue.StartsWith("[") && strValue.EndsWith("]")) {
                // ToStringSetJson splits the text inside the brackets on commas that fall outside
                // double quotes. It trims each part, drops empty ones, keeps parts already in
                // quotes, and passes the rest through ApiHelper.yL. For example, [a, "b,c"] gives
                // the parts a and "b,c".
                strValue = BatchAddOperation.ToStringSetJson(strValue);
              }
              // Only N and S values go through ApiHelper.yL. NS, SS and other schema types are
              // inserted as raw text, so their value has to be valid JSON already.
              if (strDataType.Equals("N") || strDataType.Equals("S")) {
                dataBagObjStr.Lh("              " + ApiHelper.yL(strDataType) + ": " + ApiHelper.yL(strValue) + "\r\n");
              } else {
                dataBagObjStr.Lh("              " + ApiHelper.yL(strDataType) + ": " + strValue + "\r\n");
              }
              dataBagObjStr.Lh("            }");
            } //of for (int j = 0 ; j < rvaNames.Length ; j++) { 

            rowStrings.Add(dataBagObjStr.ToString());
          } //of for (int i = 0 ; i < items.Length ; i++) {
        } //of table
        myResut.R("LastResultInfo");


        // Columns 0 to 2 are fixed. The loop below fills index 3 upward with one VARCHAR(255)
        // column per key, named by its alias.
        AttributeDefinition[] schema = new AttributeDefinition[tableLookup.P() + 3];
        schema[0] = new AttributeDefinition("Status", "VARCHAR",2000);  
        schema[1] = new AttributeDefinition("TableName", "VARCHAR",255);  
        schema[2] = new AttributeDefinition("Operation", "VARCHAR",30);  
        

        int idx=3;
        PropertyEnumerator lookupEnumerator = tableLookup.y();
            while (lookupEnumerator.LB()) {
              string keysz =  (string) lookupEnumerator.Lc();
              string valsz = (string) tableLookup.P(keysz);
              schema[idx++] = new AttributeDefinition(valsz, "VARCHAR",255);
          }
          
        AttributeDefinition[] res = myResut.W(schema); //update schema
        
        /** This loops through the servers output columns to determine the column names positions **/
        /** This gets used later to extract values out of the rs from dynamodb **/  
        string[] raw = new string[res.Length];
        string strCol = "";
        
        
        // Each position stays -1 when the returned schema has no column of that name.
        int iPosStatus=-1, iPosTable=-1, iPosOperation=-1, iPosSuccess=-1;
        for (int i = 0 ; i < res.Length ; i++)
        {
          if(res[i].W().Equals("Status"))
          {
            iPosStatus = i;
          }
          else if(res[i].W().Equals("TableName"))
          {
            iPosTable= i;
          } 
          else if(res[i].W().Equals("Operation"))
          {
            iPosOperation= i;
          } 
          else if(res[i].W().Equals("Success")  )
          {
            iPosSuccess = i;
          }
          else  if (!res[i].W().Equals("ErrorDescription")
                 && !res[i].W().Equals("ErrorMessage")
                 && !res[i].W().Equals("ErrorStatusCode"))
          {
            lookupEnumerator = (tableLookup.y());
            while (lookupEnumerator.LB()) {
              string keysz =  (string) lookupEnumerator.Lc();
              string valsz = (string) tableLookup.P(keysz);
              strCol = keysz;
              if (res[i].W().Equals(valsz))
			  {
				  raw[i] = keysz;
				  break;
			  }
            }
          }
        } 

        //Start generating output
        if (!ApiHelper.yP(con.LQ("retrycount")))
        {
          resultSet.Lm("retrycount", con.LQ("retrycount"));
        }
        if (!ApiHelper.yP(con.LQ("retrydelay")))
        {
          resultSet.Lm("retrydelay", con.LQ("retrydelay"));
        }
        resultSet.Lm("tablename", tableName); //replace the table name

        try {
        // Each row's JSON is added as another deleteitem_json entry. The test uses ==, so groups
        // after the first are sent only if the count drops below 25 after each ProcessBatchResults
        // call.
        for (int i = 0 ; i < rowStrings.b() ; i++) {
          string aRowString = (string)rowStrings.l(i);
          resultSet.Lm("deleteitem_json#" , aRowString);

          //Every 25, push out a call
          if(resultSet.LL("deleteitem_json") == 25)
          {
           ProcessBatchResults(mode, myResut, tableName, tableData, res, raw, strCol, iPosStatus, iPosTable, iPosOperation, iPosSuccess);
          }
        }

        //do the last one
        if (resultSet.LL("deleteitem_json") > 0)
        {
          ProcessBatchResults(mode, myResut, tableName, tableData, res, raw, strCol, iPosStatus, iPosTable, iPosOperation, iPosSuccess);
        }

        } finally {
          // The temporary table is dropped once the groups have been sent, or when sending fails.
          myResut.R(tempTableName);
        }
      } //of if (mode == DynamoClient.OperationKind.BatchDelete) 
  
      return ret;
    }
    
    //This will return an XML structure that should be of the following format:
    //|  <rsb:info desc="A stored procedure">
    //|    <input name="parameter1">information about that input</input>
    //|    <input name="parameter2">information about that input</input>
    //|    <output name="tablename">Displayed table name</output>
    //|    <output name="internaltablename">Internal table name</output>
    //|    <output name="basetemplate">Base template for the table</output>
    //|  </rsb:info>
    public string GetDescription()
    { 
      // The same fixed XML text is returned whatever the operation or inputs.
      JsonBuffer sb = new JsonBuffer();
      sb.Lh("<rsb:info                     desc='Executes a stored procedure.'>");
      sb.Lh("<input name='*'               desc='Inputs may vary for various operations.' />");
      sb.Lh("<output name='tablename'           desc='Displayed table name.' />");
      sb.Lh("<output name='internaltablename'   desc='Internal table name.' />");
      sb.Lh("<output name='basetemplate'        desc='Base template for the table.' />");
      sb.Lh("</rsb:info>");
      
      return sb.ToString();
    }
    

    /// <summary>
    /// This is the callback for the context G calls above, which pass `this`. It appends each row
    /// to `table`, which callers clear before every call.
    /// </summary>
    public void AddRow(ColumnInfo row)
    {
      table.Add(row);
    }

    private int iStateAddColumnPos = -1;
    private int columnCount = 0;
    private NodeList table = new NodeList();
    private NodeList inputData = new NodeList();
    /// <summary>
    /// Maps "name_type" -&gt; column alias. It is filled in Run from the describe rows and used by
    /// ProcessRows to rename returned columns.
    /// </summary>
    private ConnectionInfo dataBag = new ConnectionInfo();
  }
}
