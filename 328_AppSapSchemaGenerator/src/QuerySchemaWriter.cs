/*
 * Builds an .rsd schema for an SAP query from two requests whose rows AddRow routes by
 * currentCall: a query-list request that gathers variant names, then a query-info request that
 * yields one QueryField per row. Output-class fields become attrs and all others become inputs,
 * after which fixed Workspace, Variant and rows@next inputs, the user group and a GET script that
 * calls sapadoExecuteQuery are appended. The requested variant is checked against the gathered
 * list before the file is written.
 */
using System;
namespace App.SapSchemaGenerator {
  /// <summary>
  ///  This class generates schemas for queries that can be called through SAP. The schemas are generated in the same folder
  ///  as the location connection string property. The query must be specified in this stored procedure.
  /// </summary>
  internal class QuerySchemaWriter : RfcTableBase , IMetadataReader, IRowReceiver {
    /// <summary>
    /// QueryField objects in arrival order; they are written in this order without regrouping.
    /// </summary>
    private ParamList fields = new ParamList();
    /// <summary>
    /// Comma-joined variant names, so rows with V1 and then V2 give "V1,V2"; an empty string means
    /// the query has no variants.
    /// </summary>
    private string variants = "";
    private string currentCall = "";

    /// <summary>
    /// A null value becomes an empty string, and anything else is XML-escaped so it stays inside
    /// its quoted attribute.
    /// </summary>
    private static string EscapeAttr(string value) {
      return value == null ? "" : System.Security.SecurityElement.Escape(value);
    }

    public string GetHelpText() {
      TextBuilder help = new TextBuilder();
      help.oT("<rsb:info                     \tdesc='Creates the schema for the tables at the location specified by the Location connection string property.'>");
      help.oT("<input name='TableName'        desc='The name of the table. If empty, the query is used.'/>");
      help.oT("<input name='Query'           \tdesc='The name of the query to create the schemas for.' required='true'/>");
      help.oT("<input name='UserGroup'        desc='The user group the group is associated with.' required='true' />");
      help.oT("<input name='QueryDescription' desc='An optional description of the table.'/>");
      help.oT("<input name='Variant'          desc='The default variant to use when calling the query.'/>");
      help.oT("<input name='Workspace'        desc='The workspace for the query.' default='Global' values='Global,Local'/>");
      help.oT("<output name='Result' \t\t\t    desc='Returns Success or Failure.'/>");
      help.oT("<output name='SchemaFile' \t\t  desc='The generated schema file.'/>");
      help.oT("<output name='Columns' \t\t    desc='The number of columns found.'/>");
      help.oT("</rsb:info>");

      String text = help.ToString();
      return text;
    }

    public void CreateSchema(IRequestContext context) {
      this.InitializeConnection(context);

      string query = context.Cv("query");
      string tableName = context.Cv("tablename");
      // Without a TableName input, the query name supplies the title and the file name.
      if (StringUtil.jc(tableName)) {
        tableName = query;
      }
      string userGroup = context.Cv("usergroup");

      // A query name containing '*' is rejected before Location is checked or any request is made.
      if (query.IndexOf("*") > -1) {
        throw LocalizedErrors.CreateException("CreateQuerySchema", "The query cannot contain a '*' when creating a schema for the query.");
      }

      string location = Connection.GetConnectionProperty("Location");
      if (StringUtil.jc(location)) {
        throw LocalizedErrors.CreateException("CreateQuerySchema", "The Location connection property must be specified. The Location is the folder where schema files are created.");
      }
      // The list request must run first so that variants is filled before the variant check; the
      // info request then fills fields.
      currentCall = "sapListQueries";
      ((RequestRunner) context).a(new ListQueriesProcedure(), this.Properties, this);
      currentCall = "sapGetQueryInfo";
      ((RequestRunner) context).a(new QueryInfoReader(), this.Properties, this);

      string description = context.Cv("QueryDescription");
      if (description == null || description.Equals("")){
        description = "The SAP query " + query + ".";
      }

      string title = StringUtil.jr(tableName);
      if (title.StartsWith("_")){
        title = StringHelper.G(title, 1);
      }
      // The extension is always .rsd; there is no stored-procedure form for queries.
      string fileName = title + ".rsd";
      if (!location.EndsWith(PathHelper.W())) {
        location += PathHelper.W();
      }
      location += fileName;

      TextBuilder schema = new TextBuilder();

      schema.oT("");
      schema.oT("  <rsb:info title=\"" + EscapeAttr(title) + "\" description=\"" + EscapeAttr(description) + ".\">\n\n");
      schema.oT("    <!--You may add to or remove from the columns below.-->\n");

      // A blank line is written once, before the first non-output field, to set inputs apart; an
      // output that follows an input still comes after it.
      bool inputsStarted = false;
      for(int i = 0; i < fields.F(); i++) {
        QuerySchemaWriter.QueryField field = (QuerySchemaWriter.QueryField)fields.D(i);
        string sizeAttr = "";
        string otherAttr = "";
        // columnsize is written only for a positive length, and other only when an input index was
        // given.
        if (field.columnSize > 0) {
          sizeAttr = " columnsize='" + field.columnSize + "'";
        }
        if (!StringUtil.jc(field.inputIndex)) {
          otherAttr = " other='" + field.inputIndex + "'";
        }
        // Any fieldClass other than exactly "output" is written as an input.
        if (field.fieldClass.Equals("output")) {
          string scaleAttr = "";
          // Only packed-decimal and float fields (mapped to double) carry a scale.
          if (field.GetDataType().Equals("double")) {
            scaleAttr = " scale='" + field.scale + "'";
          }
          schema.oT("    <attr name='" + field.fieldName + "' xs:type='" + (field.GetDataType()) + "'" + sizeAttr + scaleAttr + otherAttr +" description='" + EscapeAttr((field.description.Equals("")) ? (field.fieldName) : (field.description)) + "' readonly='true'/>\n");
        } else {
          if(!inputsStarted) {
            schema.oT("\n");
            inputsStarted = true;
          }
          schema.oT("    <input name='" + field.fieldName + "' xs:type='" + (field.GetDataType()) + "'" + sizeAttr + otherAttr + " description='" + EscapeAttr((field.description.Equals("")) ? (field.fieldName) : (field.description)) + "' readonly='true'/>\n");
        }
      }

      string variant = "";
      if (!StringUtil.jc(context.Cv("variant"))) {
        variant = StringUtil.jn(context.Cv("variant"));
      }
      // The variant is compared by exact, case-sensitive match against the comma-split list. For
      // example, with "V1,V2", the variant V2 passes, while v2 fails and reports the available
      // list.
      if (!StringUtil.jc(variant) && StringUtil.jc(this.variants)) {
        throw LocalizedErrors.CreateException("CreateQuerySchema", "A variant cannot not be specified for this query. There are no variants available for the query.");
      }
      if (!StringUtil.jc(variant) && Array.IndexOf(this.variants.Split(','), variant) < 0) {
        throw LocalizedErrors.CreateException("CreateQuerySchema", "The specified variant is not available for this query. The available variants are the following: {0}.", StringUtil.jz(this.variants));
      }

      // The Workspace default repeats the raw input; with no input, the value is escaped as empty
      // and written as default=''.
      schema.oT("    <input name='Workspace' xs:type='string' description='The workspace to use when executing the query.' values='Global,Local' default='" + EscapeAttr(context.Cv("Workspace")) + "'/>\n");
      schema.oT("    <input name='Variant' xs:type='string' description='The variant for the query.' values='" + EscapeAttr(this.variants) + "'" + (!StringUtil.jc(variant)?" default='" + EscapeAttr(StringUtil.jn(context.Cv("variant"))) + "'":"") + "/>\n");
      schema.oT("    <input name='rows@next' xs:type='string' description='This is a system column used to page through the results in SAP.'/>\n");
      schema.oT("  </rsb:info>\n\n");
      schema.oT("  <rsb:set attr=\"usergroup\" value=\"" + EscapeAttr(userGroup) + "\"/>");
      schema.oT("  \n\n");

      schema.oT("<rsb:script method='GET'>\n");
      schema.oT("  <rsb:set attr=\"queryname\" value=\"" + EscapeAttr(query) + "\"/>\n");
      schema.oT("  <rsb:call op='sapadoExecuteQuery' out='outi'>\n");
      schema.oT("    <rsb:push item='outi'/>\n");
      schema.oT("  </rsb:call>\n");
      schema.oT("\n</rsb:script>\n\n\n");

      schema.oT("</rsb:script>");

      StringUtil.Y(context, schema.ToString(), fileName, false);
      context.Sb("result", "success");
      context.Sb("schemafile", location);
      context.Sr("Schema: " + tableName + ".rsd","The schema " + location + " was created.");
    }

    /// <summary>
    /// During the list request, each row adds its Variant to the comma-joined string. Otherwise the
    /// row becomes a field: FieldApiName is preferred over FieldName, and scale and columnSize stay
    /// 0 when their values are empty.
    /// </summary>
    public void AddRow (IDataRow row) {
      if (currentCall.Equals("sapListQueries")) {
        if (this.variants.Length > 0) {
          this.variants = this.variants +","+ StringUtil.jn(row.oq("Variant"));
        } else {
          this.variants = StringUtil.jn(row.oq("Variant"));
        }
      } else {
        QueryField field = new QueryField();
        field.description = row.oq("FieldDescription");
        field.fieldClass = row.oq("FieldClass");
        field.inputIndex = row.oq("FieldInputIndex");
        if(!StringUtil.jc(row.oq("FieldApiName"))){
          field.fieldName = StringUtil.jr(row.oq("FieldApiName"));
        } else {
          field.fieldName = StringUtil.jr(row.oq("FieldName"));
        }
        field.SetType(row.oq("FieldType"));

        if(!StringUtil.jc(row.oq("FieldDecimals"))){
          field.scale = StringUtil.ji(row.oq("FieldDecimals"));  
        }
        if(!StringUtil.jc(row.oq("FieldLength"))){
          field.columnSize = StringUtil.ji(row.oq("FieldLength"));  
        }
        fields.Add(field);
      }
    }
    /// <summary>
    /// One query field. Its type is set only through SetType, so GetDataType returns an empty
    /// string until SetType is called.
    /// </summary>
    internal sealed class QueryField {
      private string type = "";
      public string description = "";
      public string fieldName = "";
      public string fieldClass = "";
      public string inputIndex = "";
      public int columnSize = 0;
      public int scale = 0;
      
      public string GetDataType () {
        string result = type;
        return result;
      }
      public void SetType (string fieldType) {
        type = MapType(fieldType);
      }
      /// <summary>
      /// Matching is case-insensitive because of the lowering step, so PackedDecimal and Float
      /// become double, while integer stays "integer" rather than "int"; any unknown type becomes
      /// string.
      /// </summary>
      private string MapType (string fieldType) {
        string result = "";
        fieldType = fieldType.ToLower();
        if (fieldType.Equals("date")) {
          result = "date";
        } else if (fieldType.Equals("time")) {
          result = "time";
        } else if (fieldType.Equals("integer")) {
          result = "integer";
        } else if (fieldType.Equals("packeddecimal") || fieldType.Equals("float")) {
          result = "double";
        } else {
          result = "string";
        }
        string mapped = result;
        return mapped;
      }
    }
  }
}
