/*
 * Generates a Google Analytics schema script (.rsd) from a table name, an optional description and
 * comma-separated dimension and metric lists, and writes it to disk. BuildInfoHeader returns the
 * rsb:info block that declares these inputs and the Success and SchemaFile outputs. CreateSchema
 * first calls ReportBase.Initialize, which sets the context it reads inputs from. It then checks
 * the folder and table name, renders one attr line per dimension and metric through
 * columnTemplate, and fills schemaTemplate with the escaped title, the description and both column
 * blocks.
 */
using System.Data.RSSBus;

namespace SqlFunctions {
  internal class AnalyticsSchemaCreator : ReportBase, IReportOperation {
    /// <summary>
    /// Set by CreateSchema from the "_connection" entry of the language service; only its
    /// "location" value is read, as the fallback output folder.
    /// </summary>
    private ColumnInfo2 connectionSettings;
    /// <summary>
    /// Format string with four slots: {0} the title, {1} the description, {2} the dimension attr
    /// lines and {3} the metric attr lines. The StartDate, EndDate, Dimensions and Metrics
    /// attributes, the Rows@Next and Segments inputs and the GET script are fixed text in every
    /// generated schema. Because the string goes through string.Format, any literal brace added
    /// here must be doubled.
    /// </summary>
    private string schemaTemplate = 
      "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2/\">\r\n" +
      "  <rsb:info title=\"{0}\"    desc=\"{1}\">\r\n\r\n" +
      "    <!-- Column definitions -->\r\n" +
      "{2}" +
      "{3}\r\n" +
      "    <attr  name=\"StartDate\"   xs:type=\"string\"     readonly=\"true\"    required=\"false\"  desc=\"" + 
        "Start date for fetching Analytics data. Either a date string or a relative date (for example, today, yesterday, or #daysAgo).\" " + 
        "other:internalcolumn=\"true\" />\r\n" + 
      "    <attr  name=\"EndDate\"     xs:type=\"string\"     readonly=\"true\"    required=\"false\"  desc=\"" + 
        "End date for fetching Analytics data. Either a date string or a relative date (for example, today, yesterday, or #daysAgo).\" " + 
        "other:internalcolumn=\"true\" />\r\n" + 
      "    <attr  name=\"Dimensions\"  xs:type=\"string\"     readonly=\"true\"    required=\"false\"  desc=\"" + 
        "A comma-separated list of dimensions to retrieve in addition to the columns defined in the schema. Set to empty string to retrieve no dimensions.\" " + 
        "other:internalcolumn=\"true\" />\r\n" + 
      "    <attr  name=\"Metrics\"     xs:type=\"string\"     readonly=\"true\"    required=\"false\"  desc=\"" +
        "A comma-separated list of metrics to retrieve in addition to the columns defined in the schema.\" " +
        "other:internalcolumn=\"true\" />\r\n\r\n" + 
      
      "    <!-- Psuedo-Column definitions -->\r\n" +
      "    <input name=\"Rows@Next\"           desc=\"" + 
        "Identifier for the next page of results. Do not set this value manually.\" />\r\n" +
      "    <input name=\"Segments\"            desc=\"" +
        "Segments the data returned for your request.  Either a SegmentID or a custom segment.\" />\r\n" +
      "  </rsb:info>\r\n\r\n" +
      
      "  <!-- Important table information -->\r\n" +
      "  <rsb:set attr=\"service\" value=\"Reporting\" />\r\n\r\n" +
      
      "  <rsb:script method=\"GET\">\r\n" +
      "    <rsb:set attr=\"operation\" value=\"googleanalyticsReportingList\" />\r\n" +
      "    <rsb:call op=\"googleanalyticsadoGetAnalyticsData\" output=\"gaout\" ignoreprefix=\"ga\">\r\n" +
      "      <rsb:push item=\"gaout\"/>\r\n" +
      "    </rsb:call>\r\n" +
      "  </rsb:script>\r\n\r\n" +

      "</rsb:script>";
    /// <summary>
    /// One column line: {0} the escaped name, {1} the xs:type, {2} "true" for a dimension or
    /// "false" for a metric, and {3} an optional default-marker attribute or an empty string.
    /// </summary>
    private string columnTemplate = "    <attr  name=\"{0}\"  xs:type=\"{1}\"  readonly=\"true\"  required=\"false\" other:dimension=\"{2}\" {3} />\r\n";

    public AnalyticsSchemaCreator() {
    }

    /// <summary>
    /// Only describes the operation's inputs and outputs as an rsb:info string; it checks nothing
    /// itself.
    /// </summary>
    public string BuildInfoHeader() {
      TextBuilder builder = new TextBuilder();
      builder.AppendString("<rsb:info                     desc='Perform a Google Analytics operation for the Core Reporting API.'>");
      builder.AppendString("<input name='TableName'       desc='The name for the new table.' required='true' />");
      builder.AppendString("<input name='Description'     desc='An optional description for the table.' />");
      builder.AppendString("<input name='OutputFolder'    desc='The path to output the new schema file to. The value for the Location connection string property will be used by default.' />");
      builder.AppendString("<input name='Dimensions'      desc='A comma-separated list of dimensions to include in the schema file.' />");
      builder.AppendString("<input name='Metrics'         desc='A comma-separated list of metrics to include in the schema file.' required='true' />");
      builder.AppendString("<output name='Success'        desc='Whether or not the schema was created successfully.' />");
      builder.AppendString("<output name='SchemaFile'     desc='The generated schema file.' />");
      builder.AppendString("</rsb:info>");

      string result = builder.ToString();
      return result;
    }
    public void CreateSchema(CommandRequest request) {
      // Must come first, because Initialize assigns the context field that every later lT and lH
      // call goes through.
      Initialize(request);

      QueryServiceContext service = (QueryServiceContext)context.lH("language.service");
      connectionSettings = service.ll("_connection");

      // An empty or missing OutputFolder input falls back to the connection's "location" value; if
      // both are empty, the check below throws.
      string outputFolder = CoreHelpers.IsNullOrEmpty(context.lT("outputfolder")) ? connectionSettings.lZ("location") : context.lT("outputfolder");
      string tableName = context.lT("tablename");
      string description = (context.lT("description") == null) ? "" : context.lT("description");

      if (CoreHelpers.IsNullOrEmpty(outputFolder))
        throw ErrorMessages.CreateException("CreateSchemaException", "An output folder was not specified. If the OutputFolder input is not set, the Location connection property will be used.");
      if (CoreHelpers.IsNullOrEmpty(tableName)) 
        throw ErrorMessages.CreateException("CreateSchemaException", "The table name is null or empty.");
      // The table name becomes the file name, so a name such as "a/b" is rejected here rather than
      // producing a path outside the folder.
      if (tableName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
        throw ErrorMessages.CreateException("CreateSchemaException", "The table name contains characters that are not allowed in a file name.");

      int dimensionCount = 0;
      int metricCount = 0;

      // For table "Sessions" the schema is written to Sessions.rsd inside outputFolder.
      string schemaFile = CoreHelpers.CombinePath(outputFolder, tableName + ".rsd");

      string[] dimensions = CoreHelpers.SplitAndTrim(context.lT("dimensions"), true, ",");
      string[] metrics = CoreHelpers.SplitAndTrim(context.lT("metrics"), true, ",");
      TextBuilder dimensionColumns = new TextBuilder();
      TextBuilder metricColumns = new TextBuilder();
      foreach (string dimension in dimensions) {
        // Only the first dimension gets other:defaultdimension: for dimensions date and country,
        // date is marked and country is not. Every column is typed string, with other:dimension
        // "true".
        dimensionColumns.AppendString(string.Format(columnTemplate, System.Security.SecurityElement.Escape(dimension), "string", "true", (dimensionCount < 1) ? "other:defaultdimension=\"true\"" : ""));
        dimensionCount++;
      }
      foreach (string metric in metrics) {
        // The first ten metrics (metricCount 0 through 9) get other:defaultmetric. With twelve
        // metrics, the eleventh and twelfth are written without it. Metric columns are also typed
        // string, with other:dimension "false".
        metricColumns.AppendString(string.Format(columnTemplate, System.Security.SecurityElement.Escape(metric), "string", "false", (metricCount < 10) ? "other:defaultmetric=\"true\"" : ""));
        metricCount++;
      }

      try {
        // The names and the description are XML-escaped: "a&b" becomes "a&amp;b". Only
        // ScriptException is rewrapped as CreateSchemaException; other exceptions pass through
        // unchanged.
        CoreHelpers.WriteAsciiFile(context, string.Format(schemaTemplate, System.Security.SecurityElement.Escape(tableName), System.Security.SecurityElement.Escape(description), dimensionColumns.ToString(), metricColumns.ToString()), schemaFile, false);
      }
      catch(ScriptException ex) {
        throw ErrorMessages.CreateException("CreateSchemaException", "An error occurred when writing to the file: {0}", ex.Message);
      }
    }
  }
}
