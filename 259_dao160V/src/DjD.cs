/*
 * Generates a table schema file for dimension and metric columns and reports the outcome on the
 * context. o reads TableName, Description, OutputFolder, Dimensions and Metrics through s. It
 * fills COLUMN_DEFINITION once per listed name, then inserts the two column blocks, the table name
 * and the description into TABLE_DEFINITION, and bv.T writes the result to TableName + ".rsd". r
 * returns the info block describing those inputs and the Success and SchemaFile outputs. w runs
 * the inherited F(context) before o, so o reads s only after F has run.
 */
using dao160V;

namespace dao160V
{
    internal class DjD : Djc, DR
    {
        /// <summary>
        /// Assigned in o from the language service's "_connection" entry and read there only as the
        /// fallback source of the output folder.
        /// </summary>
        private DXK _connection;

        /// <summary>
        /// The template goes through string.Format: {0} is the table name, {1} the description, {2}
        /// the dimension column block and {3} the metric column block. Any literal brace added here
        /// must be doubled. Every generated schema gets the fixed StartDate, EndDate, Dimensions
        /// and Metrics attributes, the Rows@Next and Segments inputs, and a GET script that runs
        /// googleanalyticsReportingList.
        /// </summary>
        protected internal string TABLE_DEFINITION = "<rsb:script xmlns:rsb=\"http://www.scripting.example/ns/rsbscript/2/\">\r\n  <rsb:info title=\"{0}\"    desc=\"{1}\">\r\n\r\n    <!-- Column definitions -->\r\n{2}{3}\r\n    <attr  name=\"StartDate\"   xs:type=\"string\"     readonly=\"true\"    required=\"false\"  desc=\"Start date for fetching Analytics data. Either a date string or a relative date (for example, today, yesterday, or #daysAgo).\" other:internalcolumn=\"true\" />\r\n    <attr  name=\"EndDate\"     xs:type=\"string\"     readonly=\"true\"    required=\"false\"  desc=\"End date for fetching Analytics data. Either a date string or a relative date (for example, today, yesterday, or #daysAgo).\" other:internalcolumn=\"true\" />\r\n    <attr  name=\"Dimensions\"  xs:type=\"string\"     readonly=\"true\"    required=\"false\"  desc=\"A comma-separated list of dimensions to retrieve in addition to the columns defined in the schema. Set to empty string to retrieve no dimensions.\" other:internalcolumn=\"true\" />\r\n    <attr  name=\"Metrics\"     xs:type=\"string\"     readonly=\"true\"    required=\"false\"  desc=\"A comma-separated list of metrics to retrieve in addition to the columns defined in the schema.\" other:internalcolumn=\"true\" />\r\n\r\n    <!-- Psuedo-Column definitions -->\r\n    <input name=\"Rows@Next\"           desc=\"Identifier for the next page of results. Do not set this value manually.\" />\r\n    <input name=\"Segments\"            desc=\"Segments the data returned for your request.  Either a SegmentID or a custom segment.\" />\r\n  </rsb:info>\r\n\r\n  <!-- Important table information -->\r\n  <rsb:set attr=\"service\" value=\"Reporting\" />\r\n\r\n  <rsb:script method=\"GET\">\r\n    <rsb:set attr=\"operation\" value=\"googleanalyticsReportingList\" />\r\n    <rsb:call op=\"googleanalyticsadoGetAnalyticsData\" output=\"gaout\" ignoreprefix=\"ga\">\r\n      <rsb:push item=\"gaout\"/>\r\n    </rsb:call>\r\n  </rsb:script>\r\n\r\n</rsb:script>";

        /// <summary>
        /// {0} is the column name, {1} the type (o always passes "string"), {2} "true" for a
        /// dimension or "false" for a metric, and {3} either a default-marker attribute or an empty
        /// string.
        /// </summary>
        protected internal string COLUMN_DEFINITION = "    <attr  name=\"{0}\"  xs:type=\"{1}\"  readonly=\"true\"  required=\"false\" other:dimension=\"{2}\" {3} />\r\n";

        public DjD()
        {
        }

        public string r()
        {
            DAt info = new DAt();
            info.DI("<rsb:info                     desc='Perform a Google Analytics operation for the Core Reporting API.'>");
            info.DI("<input name='TableName'       desc='The name for the new table.' required='true' />");
            info.DI("<input name='Description'     desc='An optional description for the table.' />");
            info.DI("<input name='OutputFolder'    desc='The path to output the new schema file to. The value for the Location connection string property will be used by default.' />");
            info.DI("<input name='Dimensions'      desc='A comma-separated list of dimensions to include in the schema file.' />");
            info.DI("<input name='Metrics'         desc='A comma-separated list of metrics to include in the schema file.' required='true' />");
            info.DI("<output name='Success'        desc='Whether or not the schema was created successfully.' />");
            info.DI("<output name='SchemaFile'     desc='The generated schema file.' />");
            info.DI("</rsb:info>");
            return info.ToString();
        }

        public void w(DUG context)
        {
            F(context);
            o(context);
        }

        public void o(DUG context)
        {
            Dcz languageService = (Dcz)s.MV("language.service");
            _connection = languageService.VD("_connection");
            // If bv.At holds for the OutputFolder input, the connection's "location" property is
            // used instead.
            string outputFolder = ((!bv.At(s.Mx("outputfolder"))) ? s.Mx("outputfolder") : _connection.MQ("location"));
            string tableName = s.Mx("tablename");
            // A missing Description becomes an empty string, so the title's desc attribute is
            // written empty.
            string description = ((s.Mx("description") != null) ? s.Mx("description") : "");
            // Both checks run before any column is built or any file is touched, so a failed check
            // leaves nothing behind.
            if (bv.At(outputFolder))
            {
                throw DjR.T("CreateSchemaException", "An output folder was not specified. If the OutputFolder input is not set, the Location connection property will be used.");
            }
            if (bv.At(tableName))
            {
                throw DjR.T("CreateSchemaException", "The table name is null or empty.");
            }
            int dimensionCount = 0;
            int metricCount = 0;
            string schemaFile = bv.F(outputFolder, tableName + ".rsd");
            // Both lists are split on commas. Metrics is marked required in r but is not checked
            // here, so an empty list gives a schema with no metric columns.
            string[] dimensions = bv.C(s.Mx("dimensions"), bAl: true, ",");
            string[] metrics = bv.C(s.Mx("metrics"), bAl: true, ",");
            DAt dimensionColumns = new DAt();
            DAt metricColumns = new DAt();
            foreach (string dimension in dimensions)
            {
                // Only the first dimension gets the defaultdimension marker. For "date,country",
                // date is marked and country is not.
                dimensionColumns.DI(string.Format(COLUMN_DEFINITION, dimension, "string", "true", (dimensionCount < 1) ? "other:defaultdimension=\"true\"" : ""));
                dimensionCount++;
            }
            foreach (string metric in metrics)
            {
                // The first ten metrics get the defaultmetric marker. With twelve metrics, the
                // 11th and 12th (counts 10 and 11) get none, which matches the ten-metric cap in
                // Djb.SetMetrics.
                metricColumns.DI(string.Format(COLUMN_DEFINITION, metric, "string", "false", (metricCount < 10) ? "other:defaultmetric=\"true\"" : ""));
                metricCount++;
            }
            try
            {
                // bv.T is passed the fully formatted schema text and the target path.
                bv.T(s, string.Format(TABLE_DEFINITION, tableName, description, dimensionColumns.ToString(), metricColumns.ToString()), schemaFile, bAm: false);
            }
            catch (by ex)
            {
                // On a write failure, Success=False is still emitted through Mn before the error
                // is rethrown with the original message, so the caller gets both an output row and
                // the exception.
                context.SK("Success", "False");
                context.Mn();
                throw DjR.T("CreateSchemaException", "An error occurred when writing to the file: {0}", ex.Message);
            }
            // Success and the schema path are emitted as one output row.
            context.SK("Success", "True");
            context.SK("SchemaFile", schemaFile);
            context.Mn();
        }
    }
}
