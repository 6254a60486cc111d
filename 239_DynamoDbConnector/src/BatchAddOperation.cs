using System;

namespace DynamoDbConnector
{
  /// <summary>
  /// Batch add handler. A batch-table request sends rows from a temporary table as JSON; otherwise
  /// one put-item is built from the current query.
  /// </summary>
  internal class BatchAddOperation : DynamoBatchOperation, IConnector, ICommandHandler	
  {
    public void Run(ConnectorContext od)
    {
      Initialize(od);
	  
	  // The single put-item path runs only when the request is not a batch-table operation.
	  if (!ProcessBatchTable()) {
        LanguageService exc = (LanguageService)od.Qw("language.service");
        ColumnInfo con = exc.QU("_connection"); //the access to the client object
        ColumnInfo mth = exc.QU("_query");
    
        string strTableOrig = mth.LQ("DynamoDBAdd");

        if (!ApiHelper.yP(strTableOrig))
        {
          // Wraps the caller's attribute text as an "Item" member so it can be spliced straight
          // into the request body; an empty value leaves "item" unset.
          strTableOrig = "  \"Item\": {\r\n" + strTableOrig + "\r\n  }";
          resultSet.Lm("item", strTableOrig);
        }

        resultSet.Lm("tablename", od.Qc("table")); 
        // Clears rows gathered by earlier calls, since AddRow appends every returned row to this
        // list.
        table.Clear();
        od.G(new DynamoDbPutItemCommand(), resultSet, this); 
      }
    }
    
    /// <summary>
    /// Returns false, doing nothing, unless the mode is BatchTable; every other mode falls back to
    /// the single put in Run.
    /// </summary>
    private bool ProcessBatchTable()
    { 
      bool ret = false;
        
      LanguageService excService = (LanguageService)context.Qw("language.service");
      ColumnInfo mth = excService.QU("_query");
      DynamoClient.OperationKind mode = DynamoClient.G(mth);

      if (mode == DynamoClient.OperationKind.BatchTable) 
      {  
        ColumnInfo con = excService.QU("_connection");

        ColumnInfo req = context.LK();
      
        string extableName = mth.LQ("table");
        req.Lm("query:table", extableName);
        req.Lm("connectionobject", con.LQ("connectionobject"));
        
        table.Clear();
        // Fills the table list with column metadata through AddRow; the loop below reads that
        // metadata.
        context.G(new QueryOperation(), req, this);

        ConnectionInfo tableSchema = new ConnectionInfo(); 
        ConnectionInfo tableLookup = new ConnectionInfo();
        for (int i = 0 ; i < table.b() ; i++)
        {
          ColumnInfo dto = (ColumnInfo)table.R(i);
          string strDBName = dto.LQ(DescribeTableCommand.AttributeNameTag);
          string strTableName = dto.LQ(DescribeTableCommand.AttributeTypeTag);
          string strColumnAlias = dto.LQ("ColumnName");

          if (!ApiHelper.yP(strDBName))
            tableSchema.q(strColumnAlias.ToLower(), strDBName + "_" + strTableName); 
	  
          bool bKey = ApiHelper.O(dto.LQ("iskey"),false);
          if (bKey)
            tableLookup.q(strDBName + "_" + strTableName, strColumnAlias); 
        }
             
        // From here on the batch path is taken and Run will skip the single put, even if the later
        // steps throw.
        ret = true;

        string tempTableName = mth.LQ("TempSelectTable");
        if (ApiHelper.yP(tempTableName))
          throw ExceptionFactory.j("Add Exception", "Unable to determine the name of the temporary table used to perform the batch operation.");

        //to capture the data and column names of the temporary table
        NodeList rowStrings = new NodeList();
        NodeList tableData = new NodeList();

        //Query data from the temp table. Load it into the table tableData
        table.Clear(); 
        DynamoClient myResut = new DynamoClient(context);
        ColumnInfo[] items = myResut.c(tempTableName); //retrieve results
        if (items.Length > 0) //database table exists
        { 
          //Column headers
          string[] rvaNames = items[0].LU("*"); //first row to read the header

          //For each row, extract the record data into hash map
          //The value of the hash map is based on the JSON format used by DynamoDB
		  /*
		   * {"ColumnName1": {"S":"QueryString"}, "ColumnName2": {"N":123}}
		   * */
		  for (int i = 0; i < items.Length; i++) {
			  ColumnInfo row = items[i];
			  ConnectionInfo dataBagObj = new ConnectionInfo();
			  // Keeps each row's key values at index i, so status rows can be paired with the rows
			  // that were sent.
			  PropertyEnumerator lookupKeys = tableLookup.y();
			  while (lookupKeys.LB()) {
				  string tempColName = (string)lookupKeys.Lc();
				  string tempObjValue = (string)tableLookup.P(tempColName);
				  dataBagObj.q(tempColName, row.LQ(tempObjValue));
			  }//of while (lookupKeys.LB())

			  tableData.k(dataBagObj, i);

			  //start to put in the actual value - begin
			  JsonBuffer dataBagObjStr = new JsonBuffer();
			  for (int j = 0; j < rvaNames.Length; j++) {
				  string strRowName = rvaNames[j];

				  string strDataType = "S";
				  string strRealRowName = strRowName;
				  string strValue = row.LQ(strRowName);
				  // Empty values are left out of the item entirely, so no empty attribute is sent.
				  if (ApiHelper.yP(strValue)) {
					  continue; //skip it if no value - null or empty value
				  }

				  // A known schema column takes its type and real attribute name from the mapping;
				  // only unknown columns are typed by guessing from their value.
				  if (tableSchema.ContainsKey(strRowName.ToLower())) {
					  string translateColChain = (string)tableSchema.P(strRowName.ToLower());
					  // Keeps the text after the last underscore, e.g. "id_N" gives "N".
					  strDataType = StringUtil.v(translateColChain, translateColChain.Length - (translateColChain.Length - translateColChain.LastIndexOf("_") - 1));
					  strRealRowName = StringUtil.P(translateColChain, 0, translateColChain.LastIndexOf("_"));
				  }
				  else if (ApiHelper.yr(strValue)) {
					  strDataType = "N";
				  }
				  else if (strValue.StartsWith("[") && strValue.EndsWith("]"))
				  { //[1,2,3,4] [someString]
					  // A bracketed list becomes a number set when it passes ValidateJsonInput,
					  // and a string set otherwise.
					  if (ValidateJsonInput(strRealRowName, strValue)) {
						  strDataType = "NS";
					  }
					  else {
						  strDataType = "SS";
					  }
				  }
				  
				  //start of the row
				  if (dataBagObjStr.k() > 0) {
					  dataBagObjStr.Lh(",\r\n");
				  }
				  dataBagObjStr.Lh("            " + ApiHelper.yL(strRealRowName) + ": {\r\n");

				  // Scalar values are written as quoted strings; bracketed string sets have each
				  // element quoted, and other set values are inserted as raw JSON text.
				  if (strDataType.Equals("SS") && strValue.StartsWith("[") && strValue.EndsWith("]")) {
					  strValue = ToStringSetJson(strValue);
				  }
				  if (strDataType.Equals("N") || strDataType.Equals("S")) {
					  dataBagObjStr.Lh("              " + ApiHelper.yL(strDataType) + ": " + ApiHelper.yL(strValue) + "\r\n");
				  }
				  else {
					  dataBagObjStr.Lh("              " + ApiHelper.yL(strDataType) + ": " + strValue + "\r\n");
				  }
				  dataBagObjStr.Lh("            }"); //end of row
			  }//of for (int j = 0; j < rvaNames.Length; j++) {

			  //the column name in order with the associated query value
			  rowStrings.Add(dataBagObjStr.ToString());
		  }//of for
        } //of >0

        myResut.R("LastResultInfo");

        // Status columns are three fixed columns plus one per key column, in tableLookup order,
        // which the idx loop below relies on.
        AttributeDefinition[] schema = new AttributeDefinition[tableLookup.P() + 3];
        schema[0] = new AttributeDefinition("Status", "VARCHAR", 2000);
        schema[1] = new AttributeDefinition("TableName", "VARCHAR", 255);
        schema[2] = new AttributeDefinition("Operation", "VARCHAR", 30);

        int idx = 3;
        PropertyEnumerator lookupEnumerator = tableLookup.y();
        while (lookupEnumerator.LB()) 
		{
			string keysz = (string)lookupEnumerator.Lc();
			string valsz = (string)tableLookup.P(keysz);
			schema[idx++] = new AttributeDefinition(valsz, "VARCHAR",255);
	    }
            
        AttributeDefinition[] res = myResut.W(schema); 
        string[] raw = new string[res.Length];
        string strKey = "";

        int iPosStatus=-1, iPosTable=-1, iPosOperation=-1, iPosSuccess=-1;
        // Records where each known column sits in the server's result schema. Every other column
        // that is not an error column is matched back to its key's "name_type" through raw.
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
            while (lookupEnumerator.LB()) 
				{
					string keysz = (string)lookupEnumerator.Lc();
					string valsz = (string)tableLookup.P(keysz);
					// strKey ends up holding the last key visited, not necessarily the one that
					// matched.
					strKey = keysz;

					if (res[i].W().Equals(valsz))
					{
						raw[i] = keysz;
						break;
					}
				}
          }
        }

        // Overwrites the table name set by Initialize with the one from the query's "table" value.
        resultSet.Lm("tablename", extableName); //replace the table name
        if (!ApiHelper.yP(con.LQ("retrycount")))
        {
          resultSet.Lm("retrycount", con.LQ("retrycount"));
        }
        if (!ApiHelper.yP(con.LQ("retrydelay")))
        {
          resultSet.Lm("retrydelay", con.LQ("retrydelay"));
        }

        try {
        for (int i = 0 ; i < rowStrings.b() ; i++) { 
          string aRowString = (string)rowStrings.l(i);
          resultSet.Lm("putitem_json#", aRowString);
          //Every 25, push out a call
          if(resultSet.LL("putitem_json") == 25)
          {
            ProcessBatchResults(mode, myResut, extableName, tableData, res, raw, strKey, iPosStatus, iPosTable, iPosOperation, iPosSuccess);  
          }
        } //of for (int i = 0 ; i < rowStrings.b() ; i++ 

        //do the last one
        if (resultSet.LL("putitem_json") > 0)
        {
          ProcessBatchResults(mode, myResut, extableName, tableData, res, raw, strKey, iPosStatus, iPosTable, iPosOperation, iPosSuccess); 
        }
        
        } finally {
          // The temporary table is dropped once the batches have been sent, or when sending fails.
          myResut.R(tempTableName); 
        }
      }
  
      return ret;
    }

    /// <summary>
    /// Turns a bracketed list into a JSON array of quoted strings; quoted elements are kept as written.
    /// </summary>
    internal static string ToStringSetJson(string strList)
    {
      string inner = strList.Substring(1, strList.Length - 2);
      System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>();
      System.Text.StringBuilder cur = new System.Text.StringBuilder();
      bool inQuotes = false;
      for (int k = 0; k < inner.Length; k++)
      {
        char c = inner[k];
        if (inQuotes && c == '\\' && k + 1 < inner.Length) { cur.Append(c).Append(inner[++k]); continue; }
        if (c == '"') inQuotes = !inQuotes;
        if (c == ',' && !inQuotes) { parts.Add(cur.ToString()); cur.Length = 0; continue; }
        cur.Append(c);
      }
      parts.Add(cur.ToString());
      System.Text.StringBuilder sb = new System.Text.StringBuilder("[");
      foreach (string part in parts)
      {
        string p = part.Trim();
        if (p.Length == 0) continue;
        if (sb.Length > 1) sb.Append(",");
        if (p.Length >= 2 && p[0] == '"' && p[p.Length - 1] == '"')
          sb.Append(p);
        else
          sb.Append(ApiHelper.yL(p));
      }
      sb.Append("]");
      return sb.ToString();
    }

//////////////////// PRIVATE VARIABLES

    private int iStateAddColumnPos = -1;
    private int columnCount = 0;
    
    private NodeList table = new NodeList();
    private NodeList inputData = new NodeList();
    private ConnectionInfo nameMapping = new ConnectionInfo();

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
    /// Called back by each command run through context.G; it collects the rows that are returned.
    /// </summary>
    public void AddRow(ColumnInfo row)
    {
      table.Add(row);
    }
  }
}
