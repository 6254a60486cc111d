/*
 * Invokes a named RFC function through the inherited client component and returns every resulting
 * table cell. Scalar parameters come from inputs prefixed 'param:' and are matched to function
 * parameters by name. Table parameters are filled from four parallel numbered inputs that name the
 * table, column, value and row. After callFunction, tables whose names match the optional filter
 * are walked row by row. Each row produces one item carrying the table name, the row index, and
 * numbered column, name and value outputs.
 */
using System;
using System.Data.RsbCommon;
using Lookups;

namespace MelmeTro.SapOps {
  public class FunctionCall : SapClientBase, RSBOperation {
    /// <summary>
    /// Prefix for per-parameter input names; its length is stripped from each attribute name to get
    /// the function parameter name.
    /// </summary>
    private string paramNS = "param";

    public string Info() {
      return "<rsb:info desc='Calls the specified RFC function.'>" + 
        SapClientBase.NS + SapClientBase.CONNECTION + SapClientBase.IN_PROXY + SapClientBase.IN_FIREWALL + SapClientBase.COMMON_INPUTS + InputNameConstants.KeepConnect +
        "<input name='function' desc='The RFC function to invoke.' required='true'/>" + 
        "<input name='filter' desc='Use this attribute for filtering the tables in the output.' default=''/>" +
        "<input name=" + paramNS + ":* desc='The parameters to pass to the function.' default=''/>" +
        "<input name='inputtablename#'   desc='The name of a table for a given input if inserting on a table parameter.' default=''/>" +
        "<input name='inputtablecolumn#' desc='The name of a column on a table for a given input if inserting on a table parameter.' default=''/>" +
        "<input name='inputtablevalue#'  desc='The value to insert into a given table if inserting on a table.' default=''/>" +
        "<input name='inputtablerow#'    desc='The row number to insert a value to a given table on.' default=''/>" +
        "<output name='table' desc='The table name of the current output.'/>" +
        "<output name='row' desc='The row index of the current output.'/>" +
        "<output name='column' desc='The column index of the current output.'/>" +
        "<output name='name' desc='The name of the current output column.'/>" +
        "<output name='value' desc='The value of the current output item in the table.'/></rsb:info>";
    }

    public void Exec(RSBContext ctx) {
      string[] paramInputNames;
      int i;
      string paramName;
      string paramValue;
      int j;
      string inputTableName;
      string inputTableColName;
      int k;
      int l;
      string filter;
      int m;
      try {
        try {
          Connect(ctx);

          SapClient1.setFunction(ctx.GetInput("function"));
          SapClient1.create();
          // ListAttrs returns the names of the input attributes matching param:*, each still
          // carrying the prefix.
          paramInputNames = ctx.GetInputItem().ListAttrs("param:" + "*");
          if(paramInputNames != null && paramInputNames.Length > 0) {
            for(i = 0; i < paramInputNames.Length; i++) {
              // For 'param:NAME', skipping the six characters of 'param:' leaves 'NAME'.
              paramName = paramInputNames[i].Substring((paramNS + ":").Length);
              paramValue = ctx.GetInput(paramInputNames[i]);
              for(j = 0; j < SapClient1.getParameterCount(); j++) {
                // Parameter names and the input name are both lower-cased before the comparison,
                // so NAME matches regardless of case. Unmatched names are ignored without an
                // error.
                if(SapClient1.getParameterName(j).ToLower().Equals(paramName.ToLower())) {
                  // The inner loop does not stop at the first match, so every parameter whose name
                  // matches is set.
                  SapClient1.setValue(j, paramValue);
                }
              }
            }
          }
          if(ctx.GetInputCount("inputtablename") > 0) {
            // The four numbered lists are read in step, so their counts must match; otherwise the
            // operation fails before any table value is written.
            if(ctx.GetInputCount("inputtablename") == ctx.GetInputCount("inputtablecolumn") &&
              ctx.GetInputCount("inputtablename") == ctx.GetInputCount("inputtablevalue") &&
              ctx.GetInputCount("inputtablename") == ctx.GetInputCount("inputtablerow")) {
            }
            else {
              throw new OperationException("An equal number of input values for the tablenames, tablecolumns, tablevalues, and tablerows must be specified!");
            }
            for(i = 0; i < ctx.GetInputCount("inputtablename"); i++) {
              // Table and column names are upper-cased here, then compared exactly with the names
              // the client reports.
              inputTableName = ctx.GetInput("inputtablename", i).ToUpper();
              inputTableColName = ctx.GetInput("inputtablecolumn", i).ToUpper();
              paramValue = ctx.GetInput("inputtablevalue", i);
              // inputtablerow is used as a zero-based row index.
              j = Conversions.ParseInt(ctx.GetInput("inputtablerow", i));

              for(k = 0; k < SapClient1.getTableCount(); k++) {
                SapClient1.setTable(k);
                if(inputTableName.Equals(SapClient1.getTableName())) {
                  for(l = 0; l < SapClient1.getColumnCount(); l++) {
                    if(inputTableColName.Equals(SapClient1.getColumnName(l))) {
                      // For j = 2 on a table holding one row, getRowCount() is 1, which is less
                      // than 3, so addRow(3) runs before row 2 is selected and written.
                      if(SapClient1.getRowCount() < (j+1)) {
                        SapClient1.addRow(j+1);
                      }
                      SapClient1.setRowIndex(j);
                      SapClient1.setTableValue(l, paramValue);
                      break;
                    }
                  }
                  // Only the first table with a matching name is tried; if none of its columns
                  // matches, the value is dropped without an error.
                  break;
                }
              }
            }
          }
          // All scalar and table inputs are set before this single call.
          SapClient1.callFunction();
        }
        catch(RSBException ex) {
          // When hasError is set and rfcurl is given, the RSBException is replaced by an error
          // built from the base class's errorCode and errorMsg; otherwise the original exception
          // is rethrown.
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
      // An empty filter keeps every table; otherwise the table name is matched against the filter
      // pattern by PatternMatcher.IsLike.
      filter = ctx.GetInput("filter");
      for(i = 0; i < SapClient1.getTableCount(); i++) {
        SapClient1.setTable(i);
        if(filter.Length == 0 || PatternMatcher.IsLike(SapClient1.getTableName(), filter)) {
          for(j = 0; j < SapClient1.getRowCount(); j++) {
            SapClient1.setRowIndex(j);
            ctx.SetOutput("table", SapClient1.getTableName());
            // The row index is zero-based and is written as text.
            ctx.SetOutput("row", ""+j);
            for(m = 0; m < SapClient1.getColumnCount(); m++) {
              // Outputs ending in '#' are numbered, so a row with three columns carries three
              // column#, three name# and three value# entries.
              ctx.SetOutput("column#", ""+m);
              ctx.SetOutput("name#", SapClient1.getColumnName(m));
              if(!Conversions.IsNullOrEmpty(charset)) {
                ctx.SetOutput("value#", Conversions.ParseString(SapClient1.getTableValue(m),charset));
              }
              else {
                ctx.SetOutput("value#", Conversions.ParseString(SapClient1.getTableValue(m)));
              }
            }
            ctx.PushItem();
          }
        }
      }
    }
  }
}
