/*
 * Runs an SAP function for a parsed SQL statement and returns its outputs as rows. For EXEC and
 * unknown-or-procedure statements, Execute looks up the procedure parameters and lists output
 * tables and parameters in Properties. It then passes the inputs through AddParameter and runs
 * RfcFunctionCaller with PushType FunctionModule. For other statements, emitDirectly is turned off
 * and mapped columns and prefixed request inputs become function inputs before the call.
 * CollectResultRow writes each row it is given straight to the context, converted through
 * ConvertValue and outputTypes, or buffers it in resultRows when emitDirectly is off.
 * ReportResults later writes buffered rows and raises an error for a RETURN row with TYPE E.
 */
using System;
using EvdeFen.Sql;

namespace App.SapSchemaGenerator {
  class FunctionExecutionOperation : RfcTableBase, IMetadataReader, IRowReceiver {

    public string GetDescription() {
      TextBuilder info = new TextBuilder();
      info.oT("<rsb:info                     	desc='Executes the entered ABAP code.'>");
      info.oT("<input name='function'         desc='The name of the function to execute.' required='true' />");
      info.oT("<input name='schematype'       desc='The type of execution to perform. Enter either View or Stored Procedure.' default='StoredProcedure' values='View,StoredProcedure' required='true' />");
      info.oT("<input name='*'                desc='All inputs are passed directly to the op.'/>");
      info.oT("<output name='*'               desc='All outputs are returned from the op.' />");
      info.oT("</rsb:info>");
      return info.ToString();
    }

    public void Execute(IRequestContext context) {
      InitializeConnection(context);
      SqlParser parser = (SqlParser)context.Cf("query");

      // This is read once per Execute. ConvertValue uses it to turn values of data types 5 or 17
      // that fail its digit and length checks into null.
      ignoreInvalidDates = Connection.Q("IgnoreInvalidDates", false);
      SpParameterInfo[] parameters = null;
      // EXEC statements look up the procedure by the EXEC's table name, and other procedure-style
      // statements by the original text. Any lookup failure is rethrown wrapped in SapException.
      if (parser.GetStatementType() == StatementType.EXEC || parser.GetStatementType() == StatementType.UNKNOWNORSP) {
        try {
          if (parser.GetStatementType() == StatementType.EXEC) {
            parameters = Connection.GetProcedureParameters("", "", parser.GetExec().GetTableName());
          } else {
            parameters = Connection.GetProcedureParameters("", "", parser.GetOriginal());
          }
        } catch (Exception ex) {
          throw new SapException(ex);
        }
        ResultList<string> outputTables = new ResultList<string>();
        ResultList<string> outputParams = new ResultList<string>();
        // Only parameters of type 2 or 4 count as outputs here. The first one that names a
        // non-empty other:tablename registers that table. Parameters with no table name, or with a
        // table already registered, are listed as output parameters, so two parameters on table T
        // give table T plus the second parameter's name.
        foreach (SpParameterInfo parameter in parameters) {
          if (parameter.GetParamType() == 2 || parameter.GetParamType() == 4) {
            string tableName = parameter.GetExtraInfo("other:tablename");
            if (StringUtil.jc(tableName) || outputTables.Contains(tableName)) {
              outputParams.Add(parameter.GetParameterName());
            } else {
              outputTables.Add(tableName);
            }
            // For type-4 parameters other than data type 16, the data type is stored under the
            // lower-cased name so that CollectResultRow can convert their values.
            if (parameter.GetParamType() == 4 && parameter.GetDataType() != 16) {
              outputTypes.E(parameter.GetParameterName().ToLower(), parameter.GetDataType());
            }
          }
        }
        // Registered table names are joined into a comma-separated list, for example 'A,B'.
        if (outputTables.c() > 0) {
          TextBuilder tableList = new TextBuilder();
          using (StringEnumerator<string> tables = outputTables.E()) {
            while (tables.MoveNext()) {
              tableList.oT((tableList.t() > 0 ? "," : "") + tables.Current);
            }
          }
          Properties.qg("OutputTables", tableList.ToString());
        }
        if (outputParams.c() > 0) {
          TextBuilder paramList = new TextBuilder();
          using (StringEnumerator<string> names = outputParams.E()) {
            while (names.MoveNext()) {
              paramList.oT((paramList.t() > 0 ? "," : "") + names.Current);
            }
          }
          Properties.qg("OutputParams", paramList.ToString());
        } else {
          // With no output parameters, 'PushNone' is given as OutputParams rather than leaving it
          // unset.
          Properties.qg("OutputParams", "PushNone");
        }
      }
      // This path sets emitDirectly to false, so received rows wait in resultRows until
      // ReportResults runs after the call.
      if (parser.GetStatementType() != StatementType.EXEC && parser.GetStatementType() != StatementType.UNKNOWNORSP) {
        emitDirectly = false;
        ColumnInfo[] columns = RfcTableBase.GetColumnInfos(context, parser.GetStatement().GetTable().GetName());
        ParamSet columnMap = new ParamSet();
        for (int i = 0; i < columns.Length; i++) {
          string columnName = columns[i].GetColumnName();
          string fieldName = columns[i].GetExtraInfo("other:fieldname");
          string tableName = columns[i].GetExtraInfo("other:tablename");
          bool readOnly = columns[i].GetIsReadonly();
          // Writable columns that have both other:fieldname and other:tablename map the column
          // name to a descriptor holding the SAP field (Text) and table (Source). Other columns
          // marked IsPseudoColumn pass their non-empty request values as param: entries.
          if (!StringUtil.jc(fieldName) && !StringUtil.jc(tableName) && !readOnly) {
            RfcTableBase.ColumnDescriptor column = new RfcTableBase.ColumnDescriptor();
            column.Text = fieldName;
            column.Source = tableName;
            columnMap.W(columnName, column);
          } else {
            if (StringUtil.B(columns[i].GetExtraInfo("IsPseudoColumn"), false)) {
              if (!StringUtil.jc(context.Cv(columnName))) {
                Properties.qg("param:" + columnName, context.Cv(columnName));
              }
            }
          }
        }

        // input_tables is a comma-separated list of prefixes, defaulting to INPUT_. Request inputs
        // are matched against each prefix followed by '*'.
        string inputTables = context.Cv("input_tables");
        if (StringUtil.jc(inputTables)) {
          inputTables = "INPUT_";
        }
        string[] prefixes = StringUtil.TF(inputTables, ',');
        foreach (string prefix in prefixes) {
          string[] inputNames = context.oe().oC(prefix + "*");
          for (int i = 0; i < inputNames.Length; i++) {
            inputValues.W(inputNames[i], context.SI(inputNames[i], 0));
            // Unmapped inputs become scalar parameters with their first six characters removed,
            // the length of INPUT_, so INPUT_MATNR becomes param:MATNR. The lookup upper-cases the
            // input name, so it only finds column names stored in upper case.
            if (!columnMap.ContainsKey(inputNames[i].ToUpper())) {
              Properties.qg("param:" + inputNames[i].Substring(6), context.Cv(inputNames[i]));
            } else {
              RfcTableBase.ColumnDescriptor column = (RfcTableBase.ColumnDescriptor)columnMap.l(inputNames[i].ToUpper());
              // A mapped input adds one group of InputTableName#, InputTableColumn#,
              // InputTableValue# and InputTableRow# entries per loop index. The row index is
              // written as a string starting at 0.
              for (int rowIndex = 0; rowIndex < context.Cj(inputNames[i]); rowIndex++) {
                Properties.qg("InputTableName#", column.Source);
                Properties.qg("InputTableColumn#", column.Text);
                Properties.qg("InputTableValue#", context.SI(inputNames[i], rowIndex));
                Properties.qg("InputTableRow#", "" + rowIndex);
              }
            }
          }
        }
        Properties.qg("Function", context.Cv("function"));
        // Buffered rows are cleared right before the call so that ReportResults sees only rows
        // from this run.
        resultRows.Clear();
        ((RequestRunner) context).a(new RfcFunctionCaller(), Properties, this);
        ReportResults();
      } else {
        if (parser.GetStatementType() == StatementType.EXEC) {
          SqlCollection<SqlColumn> execColumns = parser.GetExec().GetColumns();
          for (int i = 0; i < execColumns.Size(); i++) {
            SqlColumn column = execColumns.Get(i);
            string value = "";
            try {
              // Each EXEC argument is evaluated to its string form, and any evaluation failure is
              // wrapped in SapException.
              value = column.GetValueExpr().Evaluate().GetValueAsString("");
            } catch (Exception ex) {
              throw new SapException(ex);
            }
            AddParameter(column.GetColumnName(), value);
          }
        } else {
          // For procedure-style statements, only parameters of type 2 or 1 that have a non-empty
          // request value are passed.
          foreach (SpParameterInfo parameter in parameters) {
            if (parameter.GetParamType() == 2 || parameter.GetParamType() == 1) {
              if (!StringUtil.jc(context.Cv(parameter.GetParameterName()))) {
                AddParameter(parameter.GetParameterName(), context.Cv(parameter.GetParameterName()));
              }
            }
          }
        }
        Properties.qg("Function", context.Cv("function"));
        Properties.qg("PushType", "FunctionModule");
        resultRows.Clear();
        ((RequestRunner) context).a(new RfcFunctionCaller(), Properties, this);
      }
    }

    private void AddParameter(string name, string value) {
      // Names beginning with '@' go through StringHelper.G with 1 before they are used.
      if (name.IndexOf('@') == 0) {
        name = StringHelper.G(name, 1);
      }
      // Empty values are dropped, so no parameter or input table entry is set for them.
      if (!StringUtil.jc(value)) {
        // A value counts as a temp reference only when its first case-insensitive '#TEMP' sits at
        // the very end, as in 'ITEMS#TEMP' (length 10, index 5). Its rows are read from the
        // connection, and each field becomes an input-table cell named after the parameter, with
        // the row index as InputTableRow#.
        if (value.ToUpper().IndexOf("#TEMP") > -1 && value.ToUpper().IndexOf("#TEMP") == value.Length - 5) {
          SapConnection connection = Connection.G();
          IDataRow[] tempRows = new IDataRow[0];
          try {
            tempRows = connection.O(value);
          } catch (Exception ex) {
            throw new SapException(ex);
          }
          for (int i = 0; i < tempRows.Length; i++) {
            string[] fieldNames = tempRows[i].oh();
            for (int j = 0; j < fieldNames.Length; j++) {
              string fieldName = fieldNames[j];
              Properties.qg("InputTableName#", name);
              Properties.qg("InputTableColumn#", fieldName);
              Properties.qg("InputTableValue#", tempRows[i].oq(fieldName));
              Properties.qg("InputTableRow#", "" + i);
            }
          }
        } else {
          Properties.qg("param:" + name, value);
        }
      }
    }

    public void ReportResults() {
      // Verbosity defaults to 1. RETURN tables are logged only when it is above 2 and logfile is
      // set.
      int verbosity = Connection.c("verbosity", 1);
      string logFile = Connection.GetConnectionProperty("logfile");
      int rowId = 1;
      for (int i = 0; i < resultRows.F(); i++) {
        IDataRow row = (IDataRow)resultRows.V(i);
        Context.Sb("id", "" + rowId++);
        // Each buffered row first gives Table_Name outputs for pairs that have a value, then plain
        // Name outputs, so a field appears in both forms. The id output counts rows from 1.
        for (int j = 0; j < row.oK("Name"); j++) {
          if (j < row.oK("Value")) {
            Context.Sb(row.oq("Table") + "_" + row.qo("Name", j), row.qo("Value", j));
          }
        }
        for (int j = 0; j < row.oK("Name"); j++) {
          string name = row.qo("Name", j);
          Context.Sb(name, row.qo("Value", j));
        }
        Context.oq();
        // RETURN rows are checked after their values have gone to the context. TYPE 'E' marks an
        // error, the first non-empty MESSAGE field forms the message text, and the whole table is
        // rendered as tag text for the log.
        if ("RETURN".Equals(row.oq("Table"))) {
          bool error = false;
          string message = "";
          string returnTable = "Return Table for function " + Context.Cv("function") + ": <RETURN>";
          for (int j = 0; j < row.oK("Name"); j++) {
            if (j < row.oK("Value")) {
              string current = returnTable;
              returnTable = current + "<" + row.qo("Name", j) + ">" + row.qo("Value", j) + "</" + row.qo("Name", j) + ">";
              if (row.qo("Name", j).Equals("TYPE") && row.qo("Value", j).Equals("E")) {
                error = true;
              } else if (row.qo("Name", j).StartsWith("MESSAGE") && !StringUtil.jc(row.qo("Value", j))) {
                if (message.Length > 0) {
                  message += " | ";
                } else {
                  message = LocalizedErrors.FormatMessage("Error returned from SAP when retrieving data from {0}. {1} = {2}", new object[] { Context.Cv("function"), row.qo("Name", j), row.qo("Value", j) });
                }
              }
            }
          }
          returnTable += "</RETURN>";
          if (verbosity > 2 && !StringUtil.jc(logFile)) {
            string timestamp = DateFormatter.W().gn(StringUtil.ahw);
            StringUtil.Y(Context, "\r\n" + timestamp + "\t" + verbosity + "\t" + returnTable + "\r\n", logFile, true);
          }
          // The exception is raised at the first RETURN row with an error, so later buffered rows
          // are not reported.
          if (error == true) {
            throw new SapException(message);
          }
        }
      }
    }

    public void CollectResultRow(IDataRow row) {
      // On the buffered path rows are only stored here; ReportResults writes them later.
      if (!emitDirectly) {
        resultRows.Add(row);
        return;
      }
      
      int count = row.oK("Name");
      for (int i = 0; i < count; i++) {
        string name = row.qo("Name", i);
        string value = row.qo("Value", i);
        // Names registered in outputTypes are matched by lower-casing and converted according to
        // their stored data type.
        if (outputTypes.ContainsKey(name.ToLower())) {
          value = this.ConvertValue(value, outputTypes.t(name.ToLower()));
        }
        Context.Sb(name, value);
      }
      Context.CL("Name");
      Context.CL("Value");
      // Every registered output name is then read from the row by name and, when non-empty,
      // converted and written again.
      ParamIterator keys = outputTypes.c();
      while (keys.oz()) {
        string name = (string)keys.oa();
        string value = row.oq(name);
        if (!StringUtil.jc(value)) {
          value = this.ConvertValue(value, outputTypes.t(name));
          Context.Sb(name, value);
        }
      }
      Context.oq();
    }

    private string ConvertValue(string value, int dataType) {
      // Data types 8, 11 and 7 go through NormalizeSign. Types 5 and 17 are converted only when
      // IsDigitsOnly holds and the value has at least 8 or 6 characters, such as '12345678' for
      // type 5. Otherwise a value like 'N/A' becomes null when IgnoreInvalidDates is on and stays
      // unchanged when it is off. Other types pass through unchanged.
      if (dataType == 8 || dataType == 11 || dataType == 7) {
        value = NormalizeSign(value);
      } else if (IsDigitsOnly(value) && dataType == 5 && value.Length >= 8) {
        value = ConvertSapDate(value, 0, 0);
      } else if (IsDigitsOnly(value) && dataType == 17 && value.Length >= 6) {
        value = this.ConvertSapTime(value);
      } else if ((dataType == 5 || dataType == 17) && ignoreInvalidDates == true) {
        value = null;
      }
      return value;
    }

    private ParamList resultRows = new ParamList();
    private ParamSet inputValues = new ParamSet();
    /// <summary>
    /// Maps lower-cased output parameter names to data types; it is filled in Execute, read in
    /// CollectResultRow and not cleared between runs.
    /// </summary>
    private RecordMap<string, int> outputTypes = new RecordMap<string, int>();
    /// <summary>
    /// Starts as true and is only ever set to false, by the non-procedure path of Execute.
    /// </summary>
    private bool emitDirectly = true;
    private bool ignoreInvalidDates = false;
    
  }
}
