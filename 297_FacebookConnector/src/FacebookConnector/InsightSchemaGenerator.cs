/*
 * Generates an RSB script schema file for one Facebook insight. Execute gathers the name, target,
 * periods and date range, runs InsightQuery through the host with AddRow collecting rows, and
 * infers columns from at most two rows: row 0 names each facebook:datapoint column and row 1
 * decides whether it is numeric. It then resolves the Location folder, checks that the target file
 * stays inside it, builds the schema text and writes it. Finally it reports the result, the schema
 * file and the column count. columns and rows are reset on every Execute.
 */
namespace FacebookConnector
{
    using System;

    internal class InsightSchemaGenerator : IApiCommand, IRowSink
    {
        private IOperationContext context;
        /// <summary>
        /// columns holds one ColumnInfo per datapoint key of the first row, in key order; rows
        /// holds every row AddRow receives.
        /// </summary>
        private ItemList columns = new ItemList();
        private ItemList rows = new ItemList();

        /// <summary>
        /// Display information for this object.
        /// </summary>
        public string GetDescription()
        {
            LineBuilder buffer = new LineBuilder();
            buffer.EC("<rsb:info" +
                "                     desc='Creates the schema for the tables specified at the Location connection string property.'>");
            buffer.EC("<input name='InsightName'     desc='The name of the insight to create a table for.' />");
            buffer.EC("<input name='Target'          desc='The default target for this insight.' />");
            buffer.EC("<input name='Periods'         desc='A comma-separated list of the available periods for this insight. Enter day, week, month, or lifetime, or a combination of them.' />");
            buffer.EC("<input name='Description'     desc='An optional description for the insight. This will override the description that comes from the data source.' />");
            buffer.EC("<input name='FromDateTime'    desc='The from date-and-time value. This will override the Periods input and in some insights is required.' />");
            buffer.EC("<input name='ToDateTime'      desc='The to date-and-time value. This will override the Periods input and in some insights is required.' />");
            buffer.EC("<output name='Result' " +
                "\t\t\t   desc='Success or Failure.'/>");
            buffer.EC("<output name='SchemaFile' " +
                "\t   desc='The generated schema file.'/>");
            buffer.EC("<output name='Columns' " +
                "\t\t   desc='The number of columns found.'/>");
            buffer.EC("</rsb:info>");
            string result = buffer.El();
            return result;
        }

        /// <summary>
        /// Operation handler.
        /// </summary>
        public void Execute(IOperationContext context)
        {
            this.context = context;
            IDataRow args = context.EI();
            ConnectorHelpers.JM(context.EJ(), args, false);
            ParameterBinder.l(context, args, true);

            string insightname = context.Jd("insightname");
            string target = context.Jd("target");
            string description = this.context.Jd("description");
            string[] periods = ConnectorHelpers.EO(context.Jd("periods"), ",");
            string to = context.Jd("todatetime");
            string from = context.Jd("fromdatetime");

            args.EM("insightname", insightname);
            // Only the first entry of periods is sent as the request's period. The full raw list
            // is reused later for the schema's values attribute.
            args.EM("period", periods[0]);
            args.EM("target", target);
            args.EM("fromdatetime", from);
            args.EM("todatetime", to);

            // Both lists are recreated before the query, so rows from an earlier Execute never mix
            // with this one.
            this.columns = new ItemList();
            this.rows = new ItemList();
            ((IOperationHost)context).G(new InsightQuery(), args, this);

            // Make the insight
            int i = 0;
            // Row 0 creates one column per facebook:datapoint* key, naming it with
            // ConnectorHelpers.Hb of the key's value. Row 1 looks up the column at the same key
            // index. With fewer than two rows, every column keeps the string type.
            while (i < this.rows.Ed())
            {
                // Two rows are enough to name the columns and infer their types
                if (i == 2)
                    break;

                IDataRow fargs = (IDataRow)this.rows.EG(i);
                // When ConnectorHelpers.HM reports true for the current description, this row's
                // description value replaces it. ConnectorHelpers.Hu is applied on every row
                // examined.
                if (ConnectorHelpers.HM(description))
                    description = fargs.Jz("description");

                description = ConnectorHelpers.Hu(description);

                string[] keys = fargs.EJ("facebook:datapoint*");
                for (int j = 0; j < keys.Length; j++)
                {
                    if (i == 0)
                    {
                        InsightSchemaGenerator.ColumnInfo field = new InsightSchemaGenerator.ColumnInfo();
                        field.Name = ConnectorHelpers.Hb(fargs.Jz(keys[j]));
                        field.Description = "Insight column for " + fargs.Jz(keys[j]) + ".";
                        this.columns.Add(field);
                    }
                    else
                    {
                        string value = fargs.Jz(keys[j]);
                        InsightSchemaGenerator.ColumnInfo field = (InsightSchemaGenerator.ColumnInfo)this.columns.EG(j);
                        try
                        {
                            // Double.Parse uses the current culture. If the second row's value
                            // parses, the column becomes double; any parse exception is swallowed
                            // and the column stays string. For example, "42" gives a double column
                            // and "n/a" leaves it as string.
                            double n = Double.Parse(value);
                            field.DataType = "double";
                        }
                        catch (System.Exception se) { }
                    }
                }
                i++;
            }

            // Create output path
            ConnectionService service = (ConnectionService)context.JR("language.service");
            IDataRow connection = service.JJ("_connection");
            string path = connection.Jz("location");
            // A missing Location stops the operation before any schema text is built or written.
            if (ConnectorHelpers.HM(path))
                throw new ApiException("You must specify the Location connection string property or to indicate where the schema file will be saved.");

            // PathHelper.EQ() is appended when the location does not already end with it, so the
            // insight name is joined beneath that folder.
            if (!path.EndsWith(PathHelper.EQ()))
                path += PathHelper.EQ();

            string baseFolder = System.IO.Path.GetFullPath(path);
            path = path + insightname + ".rsd";
            string fullPath = System.IO.Path.GetFullPath(path);
            // The resolved file path must start with the resolved folder, compared
            // case-insensitively. For example, with location C:\schemas\, the name ..\x resolves
            // outside the folder and throws, while page_views resolves to
            // C:\schemas\page_views.rsd.
            if (!fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                throw new ApiException("The schema file for " + insightname + " must be saved inside the folder given by the Location connection string property.");

            // Build schema
            System.Text.StringBuilder schema = new System.Text.StringBuilder();

            schema.Append("<rsb:script" +
                " xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
                "\r\n" +
                "\r\n");
            // Title and description are XML-escaped with SecurityElement.Escape, and a period is
            // appended to the description.
            schema.Append("  <rsb:info title=\"" + System.Security.SecurityElement.Escape(insightname) + "\" description=\"" + System.Security.SecurityElement.Escape(description) + ".\">" +
                "\r\n" +
                "\r\n");
            schema.Append("    <attr name=\"Id\"     xs:type=\"int\"    readonly=\"true\" key=\"true\"      description=\"The row number of the result.\"/>" +
                "\r\n");
            schema.Append("    <attr name=\"EndTime\" xs:type=\"datetime\" readonly=\"true\" required=\"true\" description=\"The most recent date this insight data is relevant for.\"/>" +
                "\r\n");

            for (i = 0; i < this.columns.Ed(); i++)
            {
                InsightSchemaGenerator.ColumnInfo field = (InsightSchemaGenerator.ColumnInfo)this.columns.EG(i);
                // DataType is "string" unless the second row's value parsed as a number.
                schema.Append("    <attr name=\"" + field.Name + "\" xs:type=\"" + field.DataType + "\" readonly=\"true\" required=\"false\" description=\"" + field.Description + "\"/>" +
                    "\r\n");
            }

            schema.Append(
                "\r\n" +
                "    <input name=\"Target\" description=\"The target of the insight. This must always be specified.\" default=\"" + target + "\"/>" +
                "\r\n");
            // The Period input defaults to the first period and lists the raw periods input as its
            // allowed values.
            schema.Append(
                "    <input name=\"Period\" description=\"The period for the insight. This must always be specified.\" default=\"" + periods[0] + "\" values=\"" + context.Jd("periods") + "\"/>" +
                "\r\n");
            schema.Append(
                "    <input name=\"FromDateTime\" description=\"The earliest time for insight data to have been collected.\"/>" +
                "\r\n");
            schema.Append(
                "    <input name=\"ToDateTime\" description=\"The latest time for insight data to have been collected.\"/>" +
                "\r\n");
            schema.Append(
                "    <input name=\"rows@next\" xs:type=\"string\" description=\"This is a system column used to page through the results in Facebook. Do not modify.\"/>" +
                "\r\n" +
                "\r\n" +
                "  </rsb:info>" +
                "\r\n" +
                "\r\n" +
                "\r\n");
            schema.Append("<rsb:script method='GET'>" +
                "\r\n");
            schema.Append(
                "  <rsb:set attr=\"insightname\" value=\"" + System.Security.SecurityElement.Escape(insightname) + "\"/>" +
                "\r\n");
            schema.Append(
                "  <rsb:set attr=\"operationname\" value=\"facebookGetInsight\"/>" +
                "\r\n");
            schema.Append(
                "  <rsb:notexists attr=\"Target\">" +
                "\r\n");
            schema.Append(
                "    <rsb:throw code=\"500\" desc=\"A target must be specified to retrieve insights!\"/>" +
                "\r\n");
            schema.Append(
                "  </rsb:notexists>" +
                "\r\n");
            schema.Append(
                "  <rsb:set attr=\"today\" value=\"[ nothing | def() | todate ]\"/>" +
                "\r\n");
            // In the generated script, an omitted FromDateTime becomes 30 days before today and an
            // omitted ToDateTime becomes today.
            schema.Append(
                "  <rsb:notexists attr=\"FromDateTime\">" +
                "\r\n");
            schema.Append(
                "    <rsb:set attr=\"_input.FromDateTime\" value=\"[today | dateadd(Day, -30)]\"/>" +
                "\r\n");
            schema.Append(
                "  </rsb:notexists>" +
                "\r\n");
            schema.Append(
                "  <rsb:notexists attr=\"ToDateTime\">" +
                "\r\n");
            schema.Append(
                "    <rsb:set attr=\"_input.ToDateTime\" value=\"[today]\"/>" +
                "\r\n");
            schema.Append(
                "  </rsb:notexists>" +
                "\r\n");
            schema.Append(
                "  <rsb:call op=\"facebookadoOperation\" output=\"out\">" +
                "\r\n");
            schema.Append(
                "    <rsb:exists attr=\"out.facebook:endtime\">" +
                "\r\n");
            // Column i is fed from out.facebook:datapoint(i+1), so the third column reads
            // facebook:datapoint3. This mapping depends on the datapoint numbering following the
            // key order of the first row.
            for (i = 0; i < this.columns.Ed(); i++)
            {
                InsightSchemaGenerator.ColumnInfo field = (InsightSchemaGenerator.ColumnInfo)this.columns.EG(i);
                schema.Append("      <rsb:set attr=\"toout." + field.Name + "\" value=\"[out.facebook:datapoint" + (i + 1) + " | def()]\"/>" +
                    "\r\n");
            }
            schema.Append(
                "      <rsb:set attr=\"toout.endtime\" value=\"[out.facebook:endtime | def()]\"/>" +
                "\r\n");
            schema.Append(
                "      <rsb:set attr=\"toout.id\" value=\"[_index]\"/>" +
                "\r\n");
            schema.Append(
                "      <rsb:push item=\"toout\"/>" +
                "\r\n");
            schema.Append(
                "    </rsb:exists>" +
                "\r\n");
            schema.Append(
                "  </rsb:call>" +
                "\r\n");
            // The inner rsb:script is closed before the outer one.
            schema.Append(
                "\n</rsb:script>" +
                "\r\n" +
                "\r\n" +
                "\r\n");
            schema.Append(
                "</rsb:script>");

            // Write to file
            ConnectorHelpers.M(this.context, schema.ToString(), path, false);

            // Outputs are set only after the write call returns. The columns output counts
            // inferred columns only, without Id and EndTime.
            this.context.Js("result", "success");
            this.context.Js("schemafile", path);
            this.context.Js("columns", "" + this.columns.Ed());
            this.context.JG("Schema: " + insightname + ".rsd", "The schema " + path + " was created.");
        }

        /// <summary>
        /// Collects every row delivered during the InsightQuery call; Execute reads at most the
        /// first two.
        /// </summary>
        public void AddRow(IDataRow row)
        {
            this.rows.Add(row);
        }

        /// <summary>
        /// Describes one inferred column. DataType starts as "string" and only the second-row parse
        /// can switch it to "double".
        /// </summary>
        internal sealed class ColumnInfo
        {
            public string Name;
            public string Description;
            public string DataType = "string";
        }
    }
}
