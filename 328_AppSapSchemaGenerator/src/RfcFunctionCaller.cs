/*
 * Runs one RFC function call and writes its results into the request context. InvokeFunction
 * passes the context to H, sets the function name, and copies param:* inputs and InputTable*
 * groups onto the function's matching parameters and table cells. It then makes the call, and Q.i
 * runs in a finally block whether or not the call succeeded. PushType picks the output shape: View
 * and FunctionModule walk the tables after the call, while Iterate emits records during the call.
 * In Iterate mode, OnParameterValue, OnTableValue and OnRowEnd act only while isCalling is set.
 * Those callbacks share isTableEntered and tableHasControlUse to mark record boundaries, and they
 * park the first PageException in t_error for InvokeFunction to rethrow.
 */
using System;

namespace App.SapSchemaGenerator {
  internal class RfcFunctionCaller : RfcOperationBase, IMetadataReader {
    public string GetDescription() {
			string desc = "<rsb:info desc='Calls the specified RFC function.'>"
			+ RfcToolBase.H
			+ "<input name=internalconfig#     desc='Sets an internal configuration setting.'/>"
			+ "<input name='Function' desc='The RFC function to invoke.' required='true'/>"
			+ "<input name=param:* desc='The parameters to pass to the function.' default=''/>"
			+ "<input name='InputTableName#'   desc='The name of a table for a given input if inserting on a table parameter.' default=''/>"
			+ "<input name='InputTableColumn#' desc='The name of a column on a table for a given input if inserting on a table parameter.' default=''/>"
			+ "<input name='InputTableValue#'  desc='The value to insert into a given table if inserting on a table.' default=''/>"
			+ "<input name='InputTableRow#'    desc='The row number to insert a value to a given table on.' default=''/>"
      + "<input name='PushType'     desc='The push type - used to switch to pushing as a function module. The old method was view.' default='View' values='FunctionModule,Iterate,View'/>"
			+ "<input name='OutputTables'   desc='A comma separated list of tables to output.' default=''/>"
			+ "<input name='OutputParams'   desc='A list of parameters to output. Set it to PushNone to push no parameters.' default=''/>"
      + "<output name='Table' desc='The table name of the current output.'/>"
			+ "<output name='Row' desc='The row index of the current output.'/>"
			+ "<output name='Column' desc='The column index of the current output.'/>"
			+ "<output name='Name' desc='The name of the current output column.'/>"
			+ "<output name='Value' desc='The value of the current output item in the table.'/>"
			+ "<output name='Name' desc='The name of the output parameter. This represents a single value and not a value in a table.'/>"
			+ "<output name='Value' desc='The value of the output parameter. This represents a single value and not a value in a table.'/>"
			+ "</rsb:info>";
      return desc;
    }
  
    public void InvokeFunction(IRequestContext ps) {
      // This try is here to ensure the disconnect occurs.
      try {
        try {
          H(ps);
          Q.s(ps.Cv("Function"));
          Q.c();
        
          string[] args = ps.oe().oC("param:*");
          if (args != null && args.Length > 0) {
            for (int i = 0; i < args.Length; i++) {
                // The "param:" prefix is dropped, e.g. "param:IMPORT_X" becomes "IMPORT_X". Names
                // are compared case-insensitively, and every matching index receives the value.
                string name = args[i].Substring("param".Length + 1);
                string value = ps.Cv(args[i]);

                for (int j = 0; j < Q.F(); j++) {
                    if (Q.c(j).ToLower().Equals(name.ToLower())) {
                        Q.G(j, value);
                    }
                }
            }
          }

          if (ps.Cj("InputTableName") > 0)
          {
              // Entry i of each of the four groups describes one cell, so all four counts must be
              // equal.
              if (ps.Cj("InputTableName") != ps.Cj("InputTableColumn") || ps.Cj("InputTableName") != ps.Cj("InputTableValue") || ps.Cj("InputTableName") != ps.Cj("InputTableRow")) {
                  throw LocalizedErrors.CreateException("Function Call", "An equal number of input values for the table names, table columns, table values, and table rows must be specified.", new object[0]);
              }

              for (int i = 0; i < ps.Cj("InputTableName"); i++)
              {
                  // Table and column names are uppercased and then compared exactly; the value
                  // itself keeps its case.
                  string tableName = ps.SI("InputTableName", i).ToUpper();
                  string columnName = ps.SI("InputTableColumn", i).ToUpper();
                  string value = ps.SI("InputTableValue", i);
                  int rowIndex = StringUtil.ji(ps.SI("InputTableRow", i));

                  for (int t = 0; t < Q.G(); t++) {
                      Q.jr(t);
                      if (tableName.Equals(Q.H())) {
                          for (int z = 0; z < Q.m(); z++) {
                              if (columnName.Equals(Q.D(z))) {
                                  // The table grows so that rowIndex exists. Row 3 needs 4 rows,
                                  // so a 2-row table is extended to 4 before row 3 is selected.
                                  // Only the first matching column is set, and the outer break
                                  // stops at the first matching table.
                                  if (Q.Q() < rowIndex + 1)
                                      Q.ok(rowIndex + 1);
                                  Q.os(rowIndex);
                                  Q.t(z, value);
                                  break;
                              }
                          }
                          break;
                      }
                  }
              }
          }

          // Setup the array of parameter names to output.
          outputParams = new RecordList<string>();
          // There are three outcomes. A blank OutputParams leaves the name list empty, a
          // "PushNone" value turns outputAllParams off, and any other value is split into
          // lowercase names. The later filters compare these names against lowercased parameter
          // names.
          string[] _params = new string[] { };
          outputAllParams = true;
          if (!StringUtil.jc(ps.Cv("OutputParams")) && !StringUtil.D(ps.Cv("OutputParams"), "PushNone")) {
              _params = StringUtil.Tw(ps.Cv("OutputParams"), true);
          }
          else if (StringUtil.D(ps.Cv("OutputParams"), "PushNone")) {
              outputAllParams = false;
          }

          if (outputAllParams) {
            foreach (string _param in _params) {
                outputParams.Add(_param.ToLower());
            }
          }

          // Table names are kept as given and later compared exactly, so they must match the
          // function's table name casing.
          if (!StringUtil.jc(ps.Cv("OutputTables"))) {
              string[] tables = StringUtil.Tw(ps.Cv("OutputTables"), true);
              foreach (string table in tables) {
                  outputTables.Add(table);
              }
          }

          PushType = "View";
          if (!StringUtil.jc(ps.Cv("PushType"))) {
              PushType = ps.Cv("PushType");
          }

          // In Iterate mode, ParseTables=false is set and the current output row receives
          // tableInfo, so table values are emitted through OnTableValue during the call.
          if (PushType.Equals("Iterate")) {
              Q.jL("ParseTables=false");
              IDataRow iosettings = ps.ou();
              iosettings.oh(true);
              iosettings.oI(tableInfo);
          }

          // isCalling brackets the call, so callbacks fired outside it are ignored by all three
          // handlers.
          isCalling = true;
          Q.x();
          isCalling = false;
        }
        catch (PageException) {
          // With an RFCUrl endpoint and f set, the base-class values M and l are reported;
          // otherwise the original exception is rethrown unchanged.
          if (f && !StringUtil.jc(ps.Cv("RFCUrl"))) {
            throw LocalizedErrors.CreateException("Function Call", "ERROR: {0}. Message: {1}", new object[] { M, l });
          }
          throw;
        }
      }
      finally {
        Q.i();
      }
      // View mode writes one record per table row. Each record holds Table, Row, and every
      // column's index, name and value, followed by all scalar parameters, so the parameters
      // repeat on every row. Values are decoded with charset F when it is set, otherwise with Wv.
      if (StringHelper.J(PushType, "View")) {
        for (int i = 0; i < Q.G(); i++) {
            Q.jr(i);
            for (int j = 0; j < Q.Q(); j++) {
                Q.os(j);
                ps.Sb("Table", Q.H());
                ps.Sb("Row", j + "");
                for (int k = 0; k < Q.m(); k++) {
                    ps.Sb("Column#", k + "");
                    ps.Sb("Name#", Q.D(k));
                    if (!StringUtil.jc(F)) {
                        ps.Sb("Value#", StringUtil.Tu(Q.k(k), F));
                    }
                    else {
                        ps.Sb("Value#", StringUtil.Wv(Q.k(k)));
                    }
                }
                for (int p = 0; p < Q.P(); p++) {
                    ps.Sb("Name#", Q.H(p));
                    ps.Sb("Value#", Q.oD(p));
                }

                ps.oq();
            }
        }
      }
      else if (StringHelper.J(PushType, "FunctionModule")) {
          // FunctionModule mode writes the matching scalar parameters as one record, and only if
          // at least one matched. It then writes one record per row of each selected table, with
          // fields named TABLE_COLUMN, e.g. ITEMS_MATNR.
          if (outputAllParams) {
              if (Q.P() > 0) {
                  int count = 0;
                  for (int i = 0; i < Q.P(); i++) {
                      if (outputParams.i() == 0 || outputParams.Contains(Q.H(i).ToLower())) {
                          ps.Sb("Name#", Q.H(i));
                          ps.Sb("Value#", Q.oD(i));
                          count++;
                      }
                  }
                  if (count > 0) {
                      ps.oq();
                  }
              }
          }

        for (int c = 0; c < Q.G(); c++) {
            Q.jr(c);
            if (outputTables.c() == 0 || outputTables.Contains(Q.H())) {
                for (int j = 0; j < Q.Q(); j++) {
                    Q.os(j);
                    for (int k = 0; k < Q.m(); k++) {
                        if (!StringUtil.jc(F)) {
                            ps.Sb(Q.H() + "_" + Q.D(k), StringUtil.Tu(Q.k(k), F));
                        } else {
                            ps.Sb(Q.H() + "_" + Q.D(k), StringUtil.Wv(Q.k(k)));
                        }
                    }
                    ps.oq();
                }
            }
        }
      }
      // Errors caught inside the callbacks surface here, after the output loops.
      if (t_error != null)
      {
        throw t_error;
      }

      // OnTableValue closes a record only when the next value arrives, so the last Iterate record
      // is closed here.
      if (isTableEntered || tableHasControlUse) {
        ps.oq();
      }
    }

    protected internal override void OnParameterValue(String name, byte[] s) {
      // Parameters are streamed only in Iterate mode when OutputParams is not PushNone. Once
      // t_error is set, later values are skipped.
      if (t_error == null && PushType.Equals("Iterate") && outputAllParams && isCalling) {
          try {
			    if (outputParams.i() == 0 || outputParams.Contains(name.ToLower())) {
				    Y.Sb("Name#", name);
                    if (!StringUtil.jc(F)) {
                        Y.Sb("Value#", StringUtil.Tu(s, F));
                    } else {
                        Y.Sb("Value#", StringUtil.Wv(s));
                    }
          			isTableEntered = true;
            }
    		  }
          catch (PageException x) {
             t_error = x;
          }
      }
    }

    protected internal override void OnTableValue(String tableName, String columnName, byte[] val) {
      if (t_error == null && PushType.Equals("Iterate") && isCalling) {
        try {
          // A pending row end closes the previous record and prepares the next row before this
          // value is written, so each table row becomes its own record.
          if (tableHasControlUse) {
            Y.oq();
            Y.ou().oI(tableInfo);
            tableHasControlUse = false;
          }
          if (outputTables.c() == 0 || outputTables.Contains(tableName)) {
            if (!StringUtil.jc(F)) {
              Y.Sb(tableName + "_" + columnName, StringUtil.Tu(val, F));
            } else {
              Y.Sb(tableName + "_" + columnName, StringUtil.Wv(val));
            }
            isTableEntered = true;
          }
        }
        catch (PageException x) {
          t_error = x;
        } 
      }
    }

    /// <summary>
    /// A row end is marked only when the row wrote at least one value, so a row filtered out by
    /// OutputTables never closes an empty record.
    /// </summary>
    protected internal override void OnRowEnd(String Name, byte[] Func) {
      if (isTableEntered && isCalling) {
        tableHasControlUse = true;
        isTableEntered = false;
      }
    }

    /// <summary>
    /// Holds the first PageException raised in a callback so that InvokeFunction can rethrow it
    /// after the call returns.
    /// </summary>
    private PageException t_error = null;
    private RecordList<string> outputParams = new RecordList<string>();
    private ResultList<string> outputTables = new ResultList<string>();
    private bool outputAllParams = true;
    private bool isTableEntered = false;
    private bool tableHasControlUse = false;
    private bool isCalling = false;
    /// <summary>
    /// Reset to "View" at the start of each InvokeFunction call and read by the callbacks to detect
    /// Iterate mode.
    /// </summary>
    private string PushType = "View";
    private ParamSet tableInfo = new ParamSet();
  }
}
