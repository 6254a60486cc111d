/*
 * Builds a schema file for one SAP table from the field list that the DDIF_FIELDINFO_GET function
 * module returns. Execute sets the table name and function, then runs an RfcFunctionCaller through
 * the request context with this object as receiver. ProcessRow reads DFIES_TAB rows and fills
 * ColumnDescriptors in the shared columns list, using currentRow and GetColumn to pick the
 * descriptor. Execute then reads those descriptors in order and writes one attr element per
 * column, the rows@next paging input and a GET script. It saves the text under a file name derived
 * from the table and reports the result, schema path and column count.
 */
using System;
using System.IO;

namespace App.SapSchemaGenerator {

  class CreateQuerySchemaOperation : RfcTableBase, IMetadataReader, IRowReceiver {

    public string GetDescription() {
      TextBuilder info = new TextBuilder();
      info.oT("<rsb:info                     	desc='Creates the schema for the tables at the location specified by the Location connection string property.'>");
      info.oT("<input name='Table'           	desc='The name of the table to create the schemas for.' />");
      info.oT("<input name='TableDescription' desc='An optional description of the table.'/>");
      info.oT("<output name='Result' 			  desc='Returns Success or Failure.'/>");
      info.oT("<output name='SchemaFile' 		desc='The generated schema file.'/>");
      info.oT("<output name='Columns' 		  desc='The number of columns found.'/>");
      info.oT("</rsb:info>");
      return info.ToString();
    }

    public void Execute(IRequestContext context) {
      InitializeConnection(context);
      string tableName = context.Cv("table");
      Properties.qg("param:tabname", tableName);
      Properties.qg("Function", "DDIF_FIELDINFO_GET");
      // A new list is created on each run, so descriptors from a previous table are not mixed in.
      columns = new ParamList();
      string location = Connection.GetConnectionProperty("Location");
      // The check runs after the parameters are set but before the function call, so a missing
      // Location fails before SAP is called.
      if (StringUtil.jc(location)) {
        throw LocalizedErrors.CreateException("CreateQuerySchema", "The Location connection property must be specified. The Location is the folder where schema files are created.", new object[0]);
      }
      ((RequestRunner) context).a(new RfcFunctionCaller(), Properties, this);
      string description = context.Cv("TableDescription");
      if (description == null || description.Equals("")) {
        description = "The SAP table " + tableName;
      }
      // A trailing separator is added so that appending the file name below produces a path inside
      // the folder.
      if (!location.EndsWith(PathHelper.W())) {
        location += PathHelper.W();
      }
      string schemaName = StringUtil.jr(tableName);
      // One leading underscore is dropped from the schema name, which serves as both the title and
      // the file name.
      if (schemaName.StartsWith("_")) {
        schemaName = schemaName.Substring(1);
      }
      string fileName = schemaName + ".rsd";
      // Names are rejected if they contain characters that are invalid in file names, or if
      // Path.GetFileName returns something else for them, so the file name carries no directory
      // part.
      if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !Path.GetFileName(fileName).Equals(fileName)) {
        throw LocalizedErrors.CreateException("CreateQuerySchema", "The table name does not form a valid schema file name.", new object[0]);
      }
      location += fileName;
      // A custom read function is any non-empty ReadTableFunction other than RFC_READ_TABLE. It
      // switches sizes and initial-value lengths below from LENG to OUTPUTLEN.
      bool useCustomReadFunction = false;
      if (!StringUtil.jc(Connection.GetConnectionProperty("ReadTableFunction")) && !Connection.GetConnectionProperty("ReadTableFunction").Equals("RFC_READ_TABLE")) {
        useCustomReadFunction = true;
      }
      TextBuilder schema = new TextBuilder();
      schema.oT("");
      // The description passes through StringUtil.jn and gets a trailing period. An empty
      // TableDescription is replaced with 'The SAP table' followed by the table name.
      schema.oT("  <rsb:info title=\"" + schemaName + "\" description=\"" + StringUtil.jn(description) + ".\">\n\n");
      // Every branch below reassigns sizeAttributes for each column, so no value carries over from
      // one column to the next.
      string sizeAttributes = "";
      bool pagingWritten = false;
      for (int i = 0; i < columns.F(); i++) {
        string keyAttribute = "";
        RfcTableBase.ColumnDescriptor column = (RfcTableBase.ColumnDescriptor) columns.D(i);
        string dataType = column.GetClrType();
        // With a custom read function and a type code other than s or b, the size is OUTPUTLEN
        // (MaxLength). Otherwise C and N columns use LENG (Precision) and the rest keep INTLEN
        // (Width). For example, a C column with LENG 10 and OUTPUTLEN 12 gets 12 under a custom
        // function and 10 under RFC_READ_TABLE.
        int size = column.Width;
        if (useCustomReadFunction && !column.TypeCode.Equals("s") && !column.TypeCode.Equals("b")) {
          size = column.MaxLength;
        } else if (column.TypeCode.Equals("C") || column.TypeCode.Equals("N")) {
          size = column.Precision;
        }
        // Each attribute fragment starts with a quote that closes the previous attribute's value
        // and leaves its own value open. The fragments therefore form valid attributes only in the
        // concatenation order used below, which ends with the quote before '/>'.
        if (dataType.Equals("string")) {
          sizeAttributes = "' columnsize='" + size;
        } else if ("int".Equals(column.GetClrType()) || "double".Equals(column.GetClrType()) || "decimal".Equals(column.GetClrType())) {
          sizeAttributes = "' columnsize='" + size + "' scale='" + column.GetSize();
        } else {
          sizeAttributes = "";
        }
        // The rows@next input is written once, just before the first non-key column, so any key
        // columns that come earlier stay above it.
        if (column.IsKey) {
          keyAttribute = "' key='true";
        } else if (!pagingWritten) {
          schema.oT("    <input name='rows@next' xs:type='string' description='This is a system column used to page through the results in SAP.'/>\n\n\n");
          schema.oT("    <!--You may add to or remove from the columns below.-->\n");
          pagingWritten = true;
        }
        string initialValue = "";
        // Key columns keep an empty initial value.
        if (!column.IsKey) {
          // Decimal-style subtypes get '0' followed by GetSize() zeros after a point. With
          // GetSize() of 2 the loop gives '0.', then '0.0', then '0.00'; with 0 the value stays
          // '0'.
          if (column.Subtype.Equals("QUAN") || column.Subtype.Equals("DEC") || column.Subtype.Equals("D34D") || column.Subtype.Equals("D34R") || column.Subtype.Equals("D34S") || column.Subtype.Equals("D16D") || column.Subtype.Equals("D16R") || column.Subtype.Equals("D16S")) {
            initialValue = "0";
            for (int j = 0; j < column.GetSize(); j++) {
              if (j == 0) {
                initialValue = initialValue + ".";
              }
              initialValue = initialValue + "0";
            }
          } else if (column.GetClrType().Equals("int")) {
            initialValue = initialValue + "0";
          } else if (column.Subtype.Equals("TIMS")) {
            initialValue = "000000";
          } else if (column.Subtype.Equals("DATS")) {
            initialValue = "00000000";
          } else if (column.TypeCode.Equals("N") || column.TypeCode.Equals("P")  || column.TypeCode.Equals("N") || column.TypeCode.Equals("X") || column.TypeCode.Equals("D") || column.TypeCode.Equals("T")) {
            int length = column.Precision;
            if (useCustomReadFunction) {
              length = column.MaxLength;
            }
            for (int k = 0; k < length; k++) {
              initialValue = initialValue + "0";
            }
          } else if (column.TypeCode.Equals("C")) {
            int length = column.Precision;
            if (useCustomReadFunction) {
              length = column.MaxLength;
            }
            for (int k = 0; k < length; k++) {
              initialValue = initialValue + " ";
            }
          } else if (column.TypeCode.Equals("F")) { 
										initialValue="0.000000000E+00";
          } 
        }
        string otherAttributes = "' other:datatype='" + column.Subtype + "' other:abaptype='" + column.TypeCode + "' other:leng='" + column.Precision + "' other:outputlen='" + column.MaxLength + "' other:initialvalue='" + initialValue;
        // When stripping changed the field name, Text holds the raw FIELDNAME and becomes
        // other:internalname; otherwise the cleaned Name is used. The description is the field
        // text stored in Unit, or the name when that text is empty.
        if (column.Text == null) {
          schema.oT("    <attr name='" + column.Name + "' xs:type='" + column.GetClrType() + sizeAttributes + keyAttribute + "' description='" + (column.Unit.Equals("") ? column.Name : StringUtil.jn(column.Unit)) + "' other:internalname='" + column.Name + "' readonly='true" + otherAttributes + "'/>\n");
        } else {
          schema.oT("    <attr name='" + column.Name + "' xs:type='" + column.GetClrType() + sizeAttributes + keyAttribute + "' description='" + (column.Unit.Equals("") ? column.Name : StringUtil.jn(column.Unit)) + "' other:internalname='" + column.Text + "' readonly='true" + otherAttributes + "'/>\n");
        }
      }
      // The paging input is written after the attributes only when every column is a key or there
      // are no columns.
      if (!pagingWritten) {
        schema.oT("    <input name='rows@next' xs:type='string' description='This is a system column used to page through the results in SAP.'/>\n");
      }
      schema.oT("  </rsb:info>\n\n\n\n");
      // The script sets the upper-cased table name and calls sapadoRFCGetTable for GET requests.
      schema.oT("<rsb:script method='GET'>\n  <rsb:set attr='table' value='" + tableName.ToUpper() + "'/>\n");
      schema.oT("  <rsb:call op='sapadoRFCGetTable'>\n");
      schema.oT("    <rsb:push/>\n");
      schema.oT("  </rsb:call>\n");
      schema.oT("\n</rsb:script>\n\n\n");
      schema.oT("</rsb:script>");
      // The file is written under fileName alone, while location (the folder plus that name) is
      // what gets reported as schemafile.
      StringUtil.Y(context, schema.ToString(), fileName, false);
      context.Sb("result", "success");
      context.Sb("schemafile", location);
      context.Sb("columns", "" + columns.F());
      context.Sr("Schema: " + tableName + ".rsd", "The schema " + location + " was created.");
    }

    public void ProcessRow(IDataRow row) {
      // Only DFIES_TAB entries are read. Each row carries its row number under Row and paired Name
      // and Value entries, one pair per field attribute.
      if (!StringUtil.jc(row.oq("Table")) && "DFIES_TAB".Equals(row.oq("Table"))) {
        for (int i = 0; i < row.oK("Name"); i++) {
          // Entries are applied to the descriptor for currentRow. When the row number differs,
          // currentRow takes the new number and that pass ends with continue, so later passes
          // apply to the new descriptor.
          if (StringUtil.ji(row.oq("Row")) == currentRow) {
            if ("FIELDNAME".Equals(row.qo("Name", i))) {
              RfcTableBase.ColumnDescriptor column = GetColumn(currentRow);
              string value = row.qo("Value", i);
              // The cleaned name becomes the attribute name, and the raw value is kept in Text
              // only when it differs from the cleaned result.
              string name = RfcTableBase.StripNonAlphanumeric(value);
              string internalName = null;
              if (!value.Equals(name)) {
                internalName = value;
              }
              column.Name = name;
              column.Text = internalName;
            }
            if ("INTLEN".Equals(row.qo("Name", i))) {
              RfcTableBase.ColumnDescriptor column = GetColumn(currentRow);
              column.Width = StringUtil.ji(row.qo("Value", i));
            }
            if ("LENG".Equals(row.qo("Name", i))) {
              RfcTableBase.ColumnDescriptor column = GetColumn(currentRow);
              column.Precision = StringUtil.ji(row.qo("Value", i));
            }
            if ("OUTPUTLEN".Equals(row.qo("Name", i))) {
              RfcTableBase.ColumnDescriptor column = GetColumn(currentRow);
              column.MaxLength = StringUtil.ji(row.qo("Value", i));
            }
            if ("INTTYPE".Equals(row.qo("Name", i))) {
              RfcTableBase.ColumnDescriptor column = GetColumn(currentRow);
              column.TypeCode = row.qo("Value", i);
            }
            if ("DATATYPE".Equals(row.qo("Name", i))) {
              RfcTableBase.ColumnDescriptor column = GetColumn(currentRow);
              column.Subtype = row.qo("Value", i);
            }
            if ("FIELDTEXT".Equals(row.qo("Name", i))) {
              RfcTableBase.ColumnDescriptor column = GetColumn(currentRow);
              column.Unit = row.qo("Value", i);
            }
            if ("DECIMALS".Equals(row.qo("Name", i))) {
              RfcTableBase.ColumnDescriptor column = GetColumn(currentRow);
              column.LengthText = row.qo("Value", i);
            }
            if ("KEYFLAG".Equals(row.qo("Name", i))) {
              RfcTableBase.ColumnDescriptor column = GetColumn(currentRow);
              // Only an exact 'X' marks a key; any other value, including an empty one, clears the
              // flag.
              if (row.qo("Value", i).Equals("X")) {
                column.IsKey = true;
              } else {
                column.IsKey = false;
              }
            }
          } else {
            currentRow = StringUtil.ji(row.oq("Row"));
            continue;
          }
        }
      }
    }

    /// <summary>
    /// Returns the descriptor at index if it exists. Otherwise it appends a new one at the end
    /// rather than at index, so positions match SAP row numbers only while rows arrive in order
    /// from 0 with no gaps.
    /// </summary>
    private RfcTableBase.ColumnDescriptor GetColumn(int index) {
      if (columns.F() > index) {
        return (RfcTableBase.ColumnDescriptor) columns.D(index);
      } else {
        RfcTableBase.ColumnDescriptor column = new RfcTableBase.ColumnDescriptor();
        columns.Add(column);
        return column;
      }
    }

    private ParamList columns = new ParamList();
    /// <summary>
    /// The row number of the DFIES_TAB entry being filled; it starts at 0, so the first row needs
    /// no switch.
    /// </summary>
    private int currentRow = 0;
  }
}
