/*
 * Lists RFC functions by calling RFC_FUNCTION_SEARCH with the filter input as FUNCNAME. The first
 * result table is then read row by row. FUNCNAME and GROUPNAME columns become the name and group
 * outputs, and any other column is output under its own trimmed name. Each row is pushed as one
 * item together with its function name.
 */
using System;
using System.Data.RsbCommon;
using Lookups;

namespace MelmeTro.SapOps {
  public class FunctionSearch : SapClientBase, RSBOperation {
    public string Info() {
      return "<rsb:info desc='Lists available RFC functions.'>" + 
        SapClientBase.NS + SapClientBase.CONNECTION + SapClientBase.IN_PROXY + SapClientBase.IN_FIREWALL + SapClientBase.COMMON_INPUTS + InputNameConstants.KeepConnect +
        "<input name='filter' desc='Use this attribute for filtering out the output (for example &apos;RFC*&apos; will list only the RFC functions on the server).' default='RFC*'/>" + 
        "<output name=name desc='The name of the function in the current entry.'/>" +
        "<output name=group desc='The group name for the function.'/>" +
        "<output name=sap:* desc='The attribute names will be determined by SAP.'/></rsb:info>";
    }

    public void Exec(RSBContext ctx) {
      string curName;
      string curColName;
      string curColValue;
      int i;
      int j;
      try {
        try {
          Connect(ctx);

          SapClient1.setFunction("RFC_FUNCTION_SEARCH");
          SapClient1.create();
          // The filter input, which Info gives a default of 'RFC*', is passed unchanged as the
          // FUNCNAME parameter.
          SapClient1.setValue("FUNCNAME",ctx.GetInput("filter"));
          SapClient1.callFunction();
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
      // Only table 0 of the result is read.
      SapClient1.setTable(0);
      // curName keeps its value between rows, so a row without a FUNCNAME column is pushed with
      // the previous row's name.
      curName = ""; curColName = ""; curColValue = "";
      for(i = 0; i < SapClient1.getRowCount(); i++) {
        SapClient1.setRowIndex(i);
        for(j = 0; j < SapClient1.getColumnCount(); j++) {
          // Column names and values are trimmed before they are compared and output.
          curColName = SapClient1.getColumnName(j).Trim();
          if(!Conversions.IsNullOrEmpty(charset)) {
            curColValue = Conversions.ParseString(SapClient1.getTableValue(j),charset).Trim();
          }
          else {
            curColValue = Conversions.ParseString(SapClient1.getTableValue(j)).Trim();
          }
          if(curColName.Equals("FUNCNAME")) {
            curName = curColValue;
            ctx.SetOutput("name", curColValue);
          }
          else if(curColName.Equals("GROUPNAME")) {
            ctx.SetOutput("group", curColValue);
          }
          else {
            ctx.SetOutput(curColName, curColValue);
          }
        }
        ctx.PushItem(curName, null);
      }
    }
  }
}
