/*
 * Describes an RFC function's interface without calling it: Exec connects, loads the function
 * definition with create, and then emits metadata items. It first emits one REQUEST item per
 * parameter and then one RESPONSE item per response entry. Last comes one item per column of every
 * table. Such an item is tagged REQUESTCOLUMN when its table name was recorded among the Table or
 * Structure request parameters, and RESPONSECOLUMN otherwise.
 */
using System;
using System.Data.RsbCommon;
using Lookups;

namespace MelmeTro.SapOps {
  public class FunctionInfo : SapClientBase, RSBOperation {
    public string Info() {
      return "<rsb:info desc='Retrieves information about the request and response parameters for the specified RFC function.'>" + 
        SapClientBase.NS + SapClientBase.CONNECTION + SapClientBase.IN_PROXY + SapClientBase.IN_FIREWALL + SapClientBase.COMMON_INPUTS + InputNameConstants.KeepConnect +
        "<input name='function' desc='The RFC function to retrieve information.' required='true'/>" + 
        "<output name='paramType' desc='The type of function parameter.' values='REQUEST,RESPONSE,RESPONSECOLUMN'/>" + 
        "<output name='paramName' desc='The function parameter name.'/>" +
        "<output name='colType'   desc='The type of column.'/>" +
        "<output name='colLength' desc='The length of the column in bytes.'/></rsb:info>";
    }

    public void Exec(RSBContext ctx) {
      try {
        try {
          Connect(ctx);
          
          SapClient1.setFunction(ctx.GetInput("function"));
          SapClient1.create();
        }
        catch(RSBException ex) {
          if(hasError && !Conversions.IsNullOrEmpty(ctx.GetInput("rfcurl")) ) {
            throw new OperationException("ERROR[" + errorCode + "]" + errorMsg);
          }
          else {
            throw ex; 
          }
        }        
      }
      finally {
        SapClient1.releaseResources();
      }
      // Request parameters:
      ColumnList requestTableNames = new ColumnList();
      int i;
      string name;
      string tableType;
      int j;
      string tableName;
      string colName;
      int colType;
      int colLength;
      
      for(i = 0; i < SapClient1.getParameterCount(); i++) {
        name = SapClient1.getParameterName(i);
        ctx.SetOutput("paramType", "REQUEST");
        ctx.SetOutput("paramName", name);
        ctx.SetOutput("colLength", ""+SapClient1.getParameterLength(i));
        // GetStringColumnType, from the base class, turns the numeric parameter type into the name
        // compared below.
        tableType = GetStringColumnType(SapClient1.getParameterType(i));
        if(tableType.Equals("Table") || tableType.Equals("Structure")) {
          requestTableNames.Add(name);
        }
        ctx.PushItem(name, null);
      }
      // Response parameters:
      for(i = 0; i < SapClient1.getResponseCount(); i++) {
        name = SapClient1.getTableName(i);
        ctx.SetOutput("paramType", "RESPONSE");
        ctx.SetOutput("paramName", name);
        ctx.SetOutput("colLength", ""+SapClient1.getTableLength(i));
        ctx.PushItem(name, null);
      }
      // Every table the client reports is listed; membership in requestTableNames decides the
      // paramType of its columns.
      for(i = 0; i < SapClient1.getTableCount(); i++) {
        SapClient1.setTable(i);
        tableName = SapClient1.getTableName();
        for(j = 0; j < SapClient1.getColumnCount(); j++) {
          colName   = SapClient1.getColumnName(j);
          colType   = SapClient1.getColumnType(j);
          colLength = SapClient1.getColumnLength(j);
          
          ctx.SetOutput("tableName", tableName);
          // The lookup is by exact table name, as returned by getParameterName and getTableName.
          ctx.SetOutput("paramType", (requestTableNames.Contains(tableName) ? "REQUESTCOLUMN" : "RESPONSECOLUMN") );
          ctx.SetOutput("paramName", colName);
          ctx.SetOutput("coltype", GetStringColumnType(colType));
          ctx.SetOutput("collength", ""+colLength);
          ctx.PushItem();
        }
      }
    }
  }
}
