/*
 * Builds a schema file for an SAP function from three metadata requests run through the request
 * context, each of which feeds its rows back into AddRow. The currentCall field tells AddRow which
 * request is running. The function-info request yields FunctionParameter objects split into
 * request and response lists, while the interface and field-info requests collect raw rows.
 * ParseFunction turns the interface rows into scalar field parameters, table parameters and export
 * columns. The distinct table names they reference are collected before the field-info request,
 * whose rows ParseFields merges in. SortColumns then orders the columns, and either a view (.rsd)
 * or a stored-procedure (.rsb) document is emitted and saved.
 */
using System;
using System.Data;
using System.Collections.Generic;
namespace App.SapSchemaGenerator {
  /// <summary>
  ///  This class generates schemas for functions that can be called through SAP. The schemas are generated in the same folder
  ///  as the location connection string property. The function must be specified in this stored procedure.
  /// </summary>
  internal class FunctionSchemaWriter : RfcTableBase , IMetadataReader, IRowReceiver {

    /// <summary>
    /// Holds the export columns that ParseFunction finds directly and the per-parameter table
    /// columns that ParseFields copies in; it is replaced by its sorted form before output.
    /// </summary>
    private RecordList<RfcTableBase.ColumnDescriptor> columns = new RecordList<RfcTableBase.ColumnDescriptor>();
    /// <summary>
    /// Keyed by the TABNAME (Label) of each structure or table parameter; parameters that share a
    /// TABNAME share one list, so ParseFields copies every field of that table once per parameter.
    /// </summary>
    private RecordMap<string, RecordList<RfcTableBase.ColumnDescriptor>> tableParams = new RecordMap<string, RecordList<RfcTableBase.ColumnDescriptor>>();
    /// <summary>
    /// Keyed by FIELDNAME (Text) for I-class structure parameters; ParseFields later overwrites
    /// width, precision, unit, subtype and decimals on the stored descriptor.
    /// </summary>
    private RecordMap<string, RfcTableBase.ColumnDescriptor> fieldParams = new RecordMap<string, RfcTableBase.ColumnDescriptor>();
    /// <summary>
    /// Upper-cased names taken from the ReturnTables input; an empty list means every table, which
    /// is what a '*' entry produces.
    /// </summary>
    private RecordList<string> returnTables = new RecordList<string>();

    /// <summary>
    /// Raw rows collected by AddRow for every request except FunctionInfo; it is cleared before the
    /// interface request and again before the field-info request, so each parse sees only its own
    /// request's rows.
    /// </summary>
    private RecordList<IDataRow> rows = new RecordList<IDataRow>();

    private RecordList<FunctionParameter> responseParams = new RecordList<FunctionParameter>();
    private RecordList<FunctionParameter> requestParams = new RecordList<FunctionParameter>();
    /// <summary>
    /// Starts as "View" and is replaced only when a SchemaType input is given; it picks the branch,
    /// the file extension and part of the filter in ParseFunction.
    /// </summary>
    private string schemaType = "View";
    /// <summary>
    /// Routes rows in AddRow; it must be set before each request because the same receiver gets
    /// rows from all three.
    /// </summary>
    private string currentCall = "";

    /// <summary>
    /// A null value becomes an empty string, and anything else is XML-escaped, so a description
    /// such as a&lt;b becomes a&amp;lt;b and a quote cannot end the attribute early.
    /// </summary>
    private static string EscapeAttr(string value) {
      return value == null ? "" : System.Security.SecurityElement.Escape(value);
    }
    

    /// <summary>
    /// Returns the rsb:info block that lists this operation's inputs (Function,
    /// FunctionDescription, ReturnTables, SchemaType) and outputs (Result, SchemaFile, Columns).
    /// </summary>
    public string GetHelpText() {
      TextBuilder help = new TextBuilder();
      help.oT("<rsb:info                     \tdesc='Creates the schema for the tables specified at location.'>");
      help.oT("<input name='Function'         desc='The name of the function to create the schemas for.' required='true' />");
      help.oT("<input name='FunctionDescription' desc='An optional description of the function.'/>");
      help.oT("<input name='ReturnTables'     desc='A comma separated list of tables that should be returned.' default='*'/>");
      help.oT("<input name='SchemaType'       desc='The type of schema to generate.' default='StoredProcedure' values='StoredProcedure,View'/>");
      help.oT("<output name='Result' \t\t\t    desc='Success or Failure.'/>");
      help.oT("<output name='SchemaFile' \t\t  desc='The generated schema file.'/>");
      help.oT("<output name='Columns' \t\t    desc='The number of columns found.'/>");
      help.oT("</rsb:info>");

      String text = help.ToString();
      return text;
    }

    public void CreateSchema(IRequestContext context) {
      this.InitializeConnection(context);
      // Location is the output folder; the check runs before any request, so a missing value stops
      // the call before any SAP traffic.
      string location = Connection.GetConnectionProperty("Location");
      if (StringUtil.jc(location)) {
        throw LocalizedErrors.CreateException("CreateFunctionSchema", "The Location connection property must be specified. The Location is the folder where schema files are created.");
      }
      rows.Clear();
      // First request: with currentCall set to FunctionInfo, AddRow turns each returned row into a
      // FunctionParameter.
      currentCall = "FunctionInfo";
      string functionName = context.Cv("function");
      Properties.qg("Function",functionName);
      ((RequestRunner) context).a(new FunctionInfoReader(), this.Properties, this);
      // Second request: it calls RFC_GET_FUNCTION_INTERFACE for the same function name with
      // NONE_UNICODE_LENGTH set to X. Because currentCall is no longer FunctionInfo, AddRow keeps
      // these rows raw in rows for ParseFunction.
      currentCall = "FunctionCall";
      Properties.qg("Function", "RFC_GET_FUNCTION_INTERFACE");
      Properties.qg("param:FUNCNAME", functionName);
      Properties.qg("param:NONE_UNICODE_LENGTH", "X");
      ((RequestRunner) context).a(new RfcFunctionCaller(), this.Properties, this);

      // A '*' anywhere in the list clears what was gathered so far and stops the loop. For
      // example, "bapiret2,*,x" leaves returnTables empty (all tables), while "bapiret2,x" gives
      // BAPIRET2 and X.
      if (!StringUtil.jc(context.Cv("returntables"))) {
        string[] tables = StringUtil.TY(context.Cv("returntables"), ",");
        for(int i=0; i < tables.Length; i++) {
          if(tables[i].Equals("*")) {
            returnTables.Clear();
            break;
          }
          returnTables.Add(tables[i].ToUpper());
        }
      }

      // This runs before the SchemaType input is read, so the returnTables filter must be filled
      // first because ParseFunction consults it.
      ParseFunction(rows);
      if (!StringUtil.jc(context.Cv("schematype"))) {
        schemaType = context.Cv("schematype");
      }
      // When no description is given, the text is built from the function name; a trailing period
      // is added when the info tag is written.
      string description = context.Cv("FunctionDescription");
      if (description == null || description.Equals("")){
        description = "The SAP table for function " + functionName;
      }
      if (!location.EndsWith(PathHelper.W())) {
        location += PathHelper.W();
      }
      string title = StringUtil.jr(functionName);
      if (title.StartsWith("_")){
        title = StringHelper.G(title, 1);
      }
      // Only an exact "View" gives the .rsd extension; every other SchemaType value gives .rsb.
      string fileName = title + (schemaType.Equals("View") ? ".rsd" : ".rsb");
      location += fileName;

      TextBuilder schema = new TextBuilder();

      // Table names come first from the Label of each field parameter and then from the
      // tableParams keys; addedTables lets each name reach the Tables# entry only once before the
      // field-info request.
      RecordList<string> addedTables = new RecordList<string>();
      ParamIterator keys = fieldParams.c();
      while(keys.oz()) {
      	string key = (string)keys.oa();
      	RfcTableBase.ColumnDescriptor column = fieldParams.t(key);
        if (!addedTables.Contains(column.Label)){
        	Properties.qg("Tables#", column.Label);
          addedTables.Add(column.Label);
        }
      }
    keys = tableParams.c();
    while(keys.oz()) {
    	string tableName = (string)keys.oa();
    	if (!addedTables.Contains(tableName)){
    	  Properties.qg("Tables#", tableName);
        addedTables.Add(tableName);
      }
    }
 
    // Third request: its rows are kept raw after a fresh clear, so ParseFields never sees
    // interface rows.
    currentCall = "GetFieldInfo";
    rows.Clear();
    ((RequestRunner) context).a(new FieldInfoReader(), this.Properties, this);
    ParseFields(rows);

    // The sort must precede both branches because each branch writes the columns in list order.
    columns = SortColumns(columns);

    // View branch: it writes response parameters, field parameters and table columns as attrs,
    // request parameters as inputs, then a GET script.
    if (StringHelper.J(schemaType, "View")) {

      schema.oT("");
      schema.oT("  <rsb:info title=\"" + EscapeAttr(title) + "\" description=\"" + EscapeAttr(description) + ".\">\r\n\r\n");

      System.Collections.IEnumerator enumerator = responseParams.GetEnumerator();
      try {
        while(enumerator.MoveNext()) {
        	FunctionParameter param = (FunctionParameter)enumerator.Current;
          schema.oT("    <attr name='" + param.name + "' xs:type='" + param.xmlType + "' columnsize='" + param.columnSize + "' description='' readonly='false'/>\r\n");
        }
      } finally {
        System.IDisposable disposable = enumerator as System.IDisposable;
        if (disposable != null) {
        	disposable.Dispose();
        }
      }
      // Field parameters are written as string attrs. Their description is Unit, which is
      // PARAMTEXT from ParseFunction or FIELDTEXT if ParseFields overwrote it, and it falls back
      // to the name when Unit is empty.
      keys = fieldParams.c();

      while(keys.oz()) {
      	string key = (string)keys.oa();
      	RfcTableBase.ColumnDescriptor column = fieldParams.t(key);

          string otherAttrs = "' other:datatype='" + column.Subtype + "' other:abaptype='" + column.TypeCode;
          schema.oT("    <attr name='" + column.Name + "' xs:type='string' columnsize='" + column.Width + "' description='" + EscapeAttr(StringUtil.jc(column.Unit) ? column.Name : column.Unit) + otherAttrs + "' readonly='false'/>\r\n");
      }

      // Collects each distinct column Source in first-seen order for the input_tables value
      // written after the info block.
      RecordList<string> inputTables = new RecordList<string>();

      for(int i = 0; i < columns.i(); i++) {
        RfcTableBase.ColumnDescriptor column = columns.k(i);
        string sizeAttrs = "";
        string clrType = column.GetClrType();
        // Size rules: types C and N use Precision (LENG); other string columns use Width; int,
        // double and decimal columns use Width plus a scale from GetSize; all other types get no
        // size.
        if (column.TypeCode.Equals("C") || column.TypeCode.Equals("N")) {
          sizeAttrs = "' columnsize='"  + column.Precision;
        } else if(clrType.Equals("string")){
          sizeAttrs = "' columnsize='" + column.Width;
        }else if("int".Equals(clrType) || "double".Equals(clrType) || "decimal".Equals(clrType)){
          sizeAttrs = "' columnsize='" + column.Width + "' scale='" + column.GetSize();
        } else {
          sizeAttrs = "";
        }
        string otherAttrs = "' other:datatype='" + column.Subtype + "' other:abaptype='" + column.TypeCode + "' other:fieldname='" + column.Name +"' other:tablename='" + column.Source;
        // The attr name joins Source and Name and ends with '#'. For example, Source ET_DATA and
        // Name MATNR give ET_DATA_MATNR#, while an export column without a Source keeps its bare
        // name.
        schema.oT("    <attr name='" + ((!StringUtil.jc(column.Source) ? (column.Source + "_" + column.Name) : column.Name)) + "#' xs:type='string' description='" + EscapeAttr((StringUtil.jc(column.Unit) ? column.Name : column.Unit) ) + "' readonly='false" + sizeAttrs + otherAttrs + "'/>\r\n");
        if (!inputTables.Contains(column.Source)){
          inputTables.Add(column.Source);
        }
      }
      schema.oT("\r\n");
      enumerator = requestParams.GetEnumerator();
      try {
        while(enumerator.MoveNext()) {
        	FunctionParameter param = (FunctionParameter)enumerator.Current;
          schema.oT("    <input name='" + param.name + "' xs:type='string' columnsize='" + param.columnSize + "' description='' readonly='false'/>\r\n");
        }
      } finally {
        System.IDisposable disposable = enumerator as System.IDisposable;
        if (disposable != null) {
        	disposable.Dispose();
        }
      }

      // A comma is added only once the builder already holds text, so tables A and B give "A,B"
      // with no leading comma.
      TextBuilder tableList = new TextBuilder();
      System.Collections.IEnumerator tableEnumerator = inputTables.GetEnumerator();
      try {
        while(tableEnumerator.MoveNext()) {
        	string inputTable = (string)tableEnumerator.Current;
        	if (tableList.t() > 0) {
            tableList.oT(",");
          }
          tableList.oT(inputTable);
        }
      } finally {
        System.IDisposable disposable = tableEnumerator as System.IDisposable;
        if (disposable != null) {
        	disposable.Dispose();
        }
      }

      schema.oT("  </rsb:info>\r\n\r\n");
      schema.oT("  <rsb:set attr=\"input_tables\" value=\"" + EscapeAttr(tableList.ToString()) + "\"/>\r\n\r\n");

      schema.oT("<rsb:script method='GET'>\r\n");
      schema.oT("  <rsb:set attr='function' value='" + EscapeAttr(functionName) + "'/>\r\n");
      // An empty ReturnTables input is written as '*', matching the empty-list meaning used by
      // ParseFunction.
      schema.oT("  <rsb:set attr='returntables' value='" + (StringUtil.jc(context.Cv("returntables")) ? "*" : EscapeAttr(StringUtil.jn(context.Cv("returntables")))) + "'/>\r\n");
      schema.oT("  <rsb:set attr='schematype' value='" + EscapeAttr(schemaType) + "'/>\r\n");

      schema.oT("  <rsb:call op='sapadoExecuteFunction'>\r\n");
      schema.oT("    <rsb:push/>\r\n");
      schema.oT("  </rsb:call>\r\n");
      schema.oT("</rsb:script>\r\n\r\n\r\n");

      schema.oT("</rsb:script>");
      } else {
        // Stored-procedure branch: request parameters and T-class table parameters become inputs,
        // while response parameters and non-input columns become outputs.
        schema.oT("");
        schema.oT("  <rsb:info title=\"" + EscapeAttr(title) + "\" description=\"" + EscapeAttr(description) + ".\">\r\n\r\n");
        schema.oT("");

        System.Collections.IEnumerator enumerator = requestParams.GetEnumerator();
        try {
          while(enumerator.MoveNext()) {
          	FunctionParameter param = (FunctionParameter)enumerator.Current;
            schema.oT("    <input name='" + param.name + "' xs:type='string'   description='The input parameter " + param.name + ".' readonly='false'/>\r\n");
          }
        } finally {
          System.IDisposable disposable = enumerator as System.IDisposable;
          if (disposable != null) {
          	disposable.Dispose();
          }
        }
        
        keys = tableParams.c();

        while(keys.oz()) {
        	string tableName = (string)keys.oa();
        	RecordList<RfcTableBase.ColumnDescriptor> tableColumns = tableParams.t(tableName);

          System.Collections.IEnumerator columnEnumerator = tableColumns.GetEnumerator();
          try {
            while(columnEnumerator.MoveNext()) {
            	RfcTableBase.ColumnDescriptor column = (RfcTableBase.ColumnDescriptor)columnEnumerator.Current;

              // Only T-class parameters are written as table inputs; I-class entries in
              // tableParams are skipped here.
              if (column.Group.Equals("T")) {
                schema.oT("    <input name='" + column.Name + "' xs:type='string'   description='The table " + column.Name + ".' readonly='false' other:tablename='" + column.Source + "'/>\r\n");
              }
            }
          } finally {
            System.IDisposable disposable = columnEnumerator as System.IDisposable;
            if (disposable != null) {
            	disposable.Dispose();
            }
          }
        }
        schema.oT("\r\n");
        schema.oT("");

        enumerator = responseParams.GetEnumerator();
        try {
          while(enumerator.MoveNext()) {
          	FunctionParameter param = (FunctionParameter)enumerator.Current;
            schema.oT("    <output name='" + param.name + "' xs:type='" + param.xmlType + "' columnsize='" + param.columnSize + "' description='' readonly='false'/>\r\n");
          }
        } finally {
          System.IDisposable disposable = enumerator as System.IDisposable;
          if (disposable != null) {
          	disposable.Dispose();
          }
        }

        for(int i = 0; i < columns.i(); i++) {
          RfcTableBase.ColumnDescriptor column = columns.k(i);
          string sizeAttrs = "";
          string clrType = column.GetClrType();
          if (column.Group.Equals("I")) {
            continue;
          }else if (column.TypeCode.Equals("C") || column.TypeCode.Equals("N")) {
            sizeAttrs = "' columnsize='"  + column.Precision;
          } else if("string".Equals(clrType)){
            sizeAttrs = "' columnsize='" + column.Width;
          }else if("int".Equals(clrType) || "double".Equals(clrType) || "decimal".Equals(clrType)){
            sizeAttrs = "' columnsize='" + column.Width + "' scale='" + column.GetSize();
          } else {
            sizeAttrs = "";
          }
          // Unlike the view branch, xs:type here is the column's CLR type name rather than a fixed
          // string.
          schema.oT("    <output name='" + ((!StringUtil.jc(column.Source) ? (column.Source + "_" + column.Name) : column.Name)) + "' xs:type='" + clrType + "' description='" + EscapeAttr((StringUtil.jc(column.Unit) ? column.Name : column.Unit) ) + "' readonly='false" + sizeAttrs + "' other:tablename='" + column.Source + "'/>\r\n");
        }

        schema.oT("  </rsb:info>\r\n\r\n");

        schema.oT("  <rsb:set attr='function' value='" + EscapeAttr(functionName) + "'/>\r\n");			
        schema.oT("  <rsb:call op='sapadoExecuteFunction'>\r\n");
        schema.oT("    <rsb:push/>\r\n");
        schema.oT("  </rsb:call>\r\n");
        schema.oT("</rsb:script>");
      }
      // The write receives only the file name, while the schemafile result reports the full path
      // built from Location.
      StringUtil.Y(context, schema.ToString(), fileName, false);
      context.Sb("result", "success");
      context.Sb("schemafile", location);
      context.Sr("Schema: " + functionName + (schemaType.Equals("View") ? ".rsd" : ".rsb"),"The schema " + location + " was created.");
    }

      /// <summary>
      /// During the FunctionInfo request, each row becomes a FunctionParameter and is kept only
      /// when its type is RESPONSE or REQUEST. Rows from every other request are stored as they
      /// arrive.
      /// </summary>
      public void AddRow (IDataRow row) {
        if (currentCall.Equals("FunctionInfo")) {
          FunctionParameter param = new FunctionParameter(row);
          if (param.paramType.Equals("RESPONSE")) {
            responseParams.Add(param);
          } else if(param.paramType.Equals("REQUEST")) {
            requestParams.Add(param);
          }
        } else {
          rows.Add(row);
        }
      }
      /// <summary>
      /// Each interface row is a list of Name/Value pairs that fills one descriptor: PARAMCLASS
      /// goes to Group, PARAMETER to Name, FIELDNAME to Text, TABNAME to Label, EXID to TypeCode,
      /// DECIMALS to LengthText, INTLENGTH to Width and PARAMTEXT to Unit. Any other names are
      /// ignored.
      /// </summary>
      private void ParseFunction(RecordList<IDataRow> functionRows) {

        for(int rowIndex = 0; rowIndex < functionRows.i(); rowIndex++) {
          IDataRow row = functionRows.k(rowIndex);
          RfcTableBase.ColumnDescriptor column = new RfcTableBase.ColumnDescriptor();
          string paramClass = "";

          for(int valueIndex = 0; valueIndex < row.oK("Name"); valueIndex++) {
            string name = row.qo("Name", valueIndex);
            if (name.Equals("PARAMCLASS")) {
              column.Group = paramClass = row.qo("Value", valueIndex);
              continue;
            }else if(name.Equals("PARAMETER")) {
              column.Name = row.qo("Value", valueIndex);
              continue;
            } else if(name.Equals("FIELDNAME")) {
              column.Text = row.qo("Value", valueIndex);
              continue;
            } else if(name.Equals("TABNAME")) {
              column.Label = row.qo("Value", valueIndex);
              continue;
            } else if(name.Equals("EXID")) {
              column.TypeCode = row.qo("Value", valueIndex);
              continue;
            } else if(name.Equals("DECIMALS")) {
              column.LengthText = row.qo("Value", valueIndex);
              continue;
            } else if(name.Equals("INTLENGTH")) {
              column.Width = StringUtil.ji(row.qo("Value", valueIndex));
              continue;
            } else if(name.Equals("PARAMTEXT")) {
              column.Unit = row.qo("Value", valueIndex);
              continue;
            }
          }

          // An E-class parameter whose TypeCode is not v, u or h is a plain export value and goes
          // straight into columns.
          if (paramClass.Equals("E") && !(column.TypeCode.Equals("v") || column.TypeCode.Equals("u") || column.TypeCode.Equals("h"))){
            columns.Add(column);
          } else if (paramClass.Equals("I") || paramClass.Equals("T") || paramClass.Equals("E")) {
            // With SchemaType View and an empty returnTables, a parameter named ET_DATA passes
            // this test, but RETURN is skipped because the first clause is true and an empty list
            // never contains it.
            if (((column.Name.Equals("RETURN") || !schemaType.Equals("View")) && !schemaType.Equals("StoredProcedure") || returnTables.i() != 0)
                && !returnTables.Contains(column.Name)) {
              continue;
            }
            // Only structure or table type codes (u, v, h) are kept; every other I, T or E
            // parameter is dropped.
            if (column.TypeCode.Equals("u") || column.TypeCode.Equals("v") || column.TypeCode.Equals("h")) {
              RecordList<RfcTableBase.ColumnDescriptor> tableColumns = new RecordList<RfcTableBase.ColumnDescriptor>();

              if (paramClass.Equals("I") && (!StringUtil.jc(column.Text))) {
                fieldParams.E(column.Text, column);
              } else {
                // Parameters with the same TABNAME are appended to one shared list, so a table
                // used by two parameters yields two copies of each of its fields later.
                if (tableParams.ContainsKey(column.Label)) {
                  tableColumns = tableParams.t(column.Label);
                } else {
                  tableParams.E(column.Label, tableColumns);
                }
              }
              tableColumns.Add(column);
            } else {
              continue;
            }
          }
        }
      }
      /// <summary>
      /// Each field-info row fills one descriptor. FIELDNAME is passed through
      /// StripNonAlphanumeric, INTLEN goes to Width, LENG to Precision, INTTYPE to TypeCode,
      /// DATATYPE to Subtype, FIELDTEXT to Unit, DECIMALS to LengthText and TABNAME to Label.
      /// </summary>
      private void ParseFields(RecordList<IDataRow> fieldRows) {
        for(int rowIndex = 0; rowIndex < fieldRows.i(); rowIndex++) {
          IDataRow row = fieldRows.k(rowIndex);
          RfcTableBase.ColumnDescriptor field = new RfcTableBase.ColumnDescriptor();

          for(int valueIndex = 0; valueIndex < row.oK("Name"); valueIndex++) {
            if ("FIELDNAME".Equals(row.qo("Name", valueIndex))) {
              string rawName = row.qo("Value", valueIndex);
              string fieldName = RfcTableBase.StripNonAlphanumeric(rawName);
              field.Name = fieldName;
              continue;
            }else if ("INTLEN".Equals(row.qo("Name", valueIndex))) {
              field.Width = StringUtil.ji(row.qo("Value", valueIndex));
              continue;
            }else if ("LENG".Equals(row.qo("Name", valueIndex))) {
              field.Precision = StringUtil.ji(row.qo("Value", valueIndex));
              continue;
            }else if ("INTTYPE".Equals(row.qo("Name", valueIndex))) {
              field.TypeCode = row.qo("Value", valueIndex);
              continue;
            }else if ("DATATYPE".Equals(row.qo("Name", valueIndex))) {
              field.Subtype = row.qo("Value", valueIndex);
              continue;
            }else if ("FIELDTEXT".Equals(row.qo("Name", valueIndex))) {
              field.Unit = row.qo("Value", valueIndex);
              continue;
            } else if ("DECIMALS".Equals(row.qo("Name", valueIndex))) {
              field.LengthText = row.qo("Value", valueIndex);
              continue;
            } else if ("TABNAME".Equals(row.qo("Name", valueIndex))) {
              field.Label = row.qo("Value", valueIndex);
              continue;
            }
          }

          // The stored field parameter is updated only when the field's TABNAME equals the value
          // the row holds for Tables, so a same-named field from another table does not overwrite
          // it.
          if (fieldParams.ContainsKey(field.Name)) {
            RfcTableBase.ColumnDescriptor existing = fieldParams.t(field.Name);
            if (field.Label.Equals(row.oq("Tables"))) {
              existing.Width = field.Width;
              existing.Precision = field.Precision;
              existing.Unit = field.Unit;
              existing.Subtype = field.Subtype;
              existing.LengthText = field.LengthText;
            }
          }

          // Each field is cloned once per parameter of its table, taking that parameter's Name as
          // Source and its class as Group. For example, if BAPIRET2 is used by RETURN and ET_MSG,
          // the field MESSAGE becomes RETURN_MESSAGE and ET_MSG_MESSAGE.
          if (!StringUtil.jc(field.Name) && tableParams.ContainsKey(field.Label)) {
            RecordList<RfcTableBase.ColumnDescriptor> tableColumns = tableParams.t(field.Label);
            for(int k = 0; k < tableColumns.i(); k++) {
              RfcTableBase.ColumnDescriptor tableParam = tableColumns.D(k);
              RfcTableBase.ColumnDescriptor copy = new RfcTableBase.ColumnDescriptor();
              field.CopyTo(copy);
              copy.Source = tableParam.Name;
              copy.Group = tableParam.Group;
              columns.Add(copy);
            }
          }
        }
      }
      /// <summary>
      /// Insertion sort on the Source_Name key (or Name alone when there is no Source), using
      /// string.CompareTo, which compares by the current culture. A column is placed at index j of
      /// the first sorted entry whose key is greater, or else at the end. Equal keys keep their
      /// arrival order because the test is strictly less-than.
      /// </summary>
      private RecordList<RfcTableBase.ColumnDescriptor> SortColumns(RecordList<RfcTableBase.ColumnDescriptor> unsorted) {
        RecordList<RfcTableBase.ColumnDescriptor> sorted = new RecordList<RfcTableBase.ColumnDescriptor>();
        for(int i = 0; i < unsorted.i(); i++) {
          RfcTableBase.ColumnDescriptor column = unsorted.k(i);
          bool inserted = false;
          for(int j = 0; j < sorted.i(); j++) {
            RfcTableBase.ColumnDescriptor current = sorted.k(j);
            string name = column.Name;
            string currentName = current.Name;
            name = !StringUtil.jc(column.Source) ? column.Source + "_" + column.Name : column.Name;
            currentName = !StringUtil.jc(current.Source) ? current.Source + "_" + current.Name : current.Name;

            if (name.CompareTo(currentName) < 0) {
              sorted.t(column, j);
              inserted = true;
              break;
            }
          }
          if (!inserted) {
            sorted.Add(column);
          }
        }
        return sorted;
      }
      /// <summary>
      /// Holds one function-info row. ParamDataType 1 gives date, 3 gives time, 2, 6 and 7 give
      /// double, 8, 9 and 10 give int, and anything else stays string; columnSize comes from
      /// ColLength.
      /// </summary>
      internal sealed class FunctionParameter {
        public int columnSize = 0;
        public string name = "";
        public string paramType = "";
        public string xmlType = "string";
        public FunctionParameter (IDataRow row) {
          name = row.oq("ParamName");
          paramType = row.oq("ParamType");
          string dataType = row.oq("ParamDataType");
          if (dataType.Equals("1")) {
              xmlType = "date";
          } else if (dataType.Equals("3")) {
            xmlType = "time";
          } else if(dataType.Equals("2") || dataType.Equals("6") || dataType.Equals("7")){
            xmlType = "double";
          } else if(dataType.Equals("8") || dataType.Equals("9") || dataType.Equals("10")) {
            xmlType = "int";
          }
          columnSize = StringUtil.V(row.oq("ColLength"), 0);
        }
      }
  }
}
