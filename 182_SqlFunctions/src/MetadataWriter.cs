/*
 * Turns rows into an EDMX metadata document held as two pieces of text. On the first WriteEntry,
 * or on WriteMetadataFooter if no row came, WriteHeader sets the Content-Type, chooses the
 * container name and buffers the prolog and the Schema opening. Rows whose odata:type is "action"
 * become function imports and all others become entity sets. EntityType and ComplexType markup
 * goes into buffer, while EntitySet and FunctionImport lines collect in containerBody.
 * WriteMetadataFooter must come last, because it is the only place containerBody is emitted,
 * wrapped in EntityContainer. Each FlushResponse sends buffer and then starts an empty one.
 */
using System.IO;

namespace SqlFunctions
{
    /// <summary>
    /// The metadata document writer implementation for XML using EDMX
    /// </summary>
    /// <remarks>
    /// <para>Writes the entity sets and function imports of the rows it receives
    /// as an EDMX metadata document.
    /// </para>
    /// </remarks>
    internal sealed class MetadataWriter : ResponseWriterBase, IFeedWriter
    {
        private static string EdmxVersion = "1.0";
        private static string EdmxNamespace = "http://schemas.microsoft.com/ado/2007/06/edmx";
        private static string DataServicesNamespace = "http://schemas.microsoft.com/ado/2007/08/dataservices";
        private static string MetadataNamespace = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";
        private static string EdmNamespace = "http://schemas.microsoft.com/ado/2007/05/edm";

        private static string Indent1 = "  ";
        private static string Indent2 = Indent1 + Indent1;
        private static string Indent3 = Indent2 + Indent1;
        private static string Indent4 = Indent3 + Indent1;
        private static string Indent5 = Indent4 + Indent1;

        private TextBuilder buffer = new TextBuilder();
        private bool headerWritten = false;
        /// <summary>
        /// WriteError passes 500 when this is true and 400 otherwise.
        /// </summary>
        private bool serverError = false;
        public StreamWrapper ResponseStream = null;

        private DataItem metaItem = null;
        /// <summary>
        /// Holds the EntitySet and FunctionImport lines until the footer, so that they are written
        /// after all the EntityType markup already sent.
        /// </summary>
        private string containerBody = "";
        private string containerName = "";

        internal string Label = "";

        public MetadataWriter(){}

        private void WriteHeader(RequestContext context) {
            // This is set before any other work, so a header that fails is not retried by later
            // calls.
            headerWritten = true;
            string header = "";

            try {
                // metaItem is read once and reused. If PeekOutput gives null, the GetAttribute
                // call below throws a NullReferenceException, which the ScriptException handler
                // does not catch.
                if (metaItem == null) {
                    metaItem = context.PeekOutput();
                }
                if (context.GetItem("") != null) {
                    context.GetItem("").SetAttribute("Content-Type", "application/xml;charset=utf-8");
                }

                this.containerName = metaItem.GetAttribute("odata:container");
                // A null or empty odata:container falls back to the fixed default. For example,
                // "Shop" makes the schema namespace InternalShopSchema, and that same name later
                // qualifies every EntityType and ReturnType.
                if (!(this.containerName != null && this.containerName.Length > 0)) {
                    this.containerName = "MelmeTroDB";
                }

                header += "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\" ?>\r\n";
                header += "<edmx:Edmx Version=\"" + EdmxVersion + "\" xmlns:edmx=\"" + EdmxNamespace + "\">\r\n";
                header += Indent1 + "<edmx:DataServices xmlns:m=\"" + MetadataNamespace + "\" m:DataServiceVersion=\"2.0\">\r\n";
                header += Indent2 + "<Schema Namespace=\"Internal" + this.containerName + "Schema\" xmlns:d=\"" + DataServicesNamespace + "\" xmlns:m=\"" + MetadataNamespace + "\" xmlns=\"" + EdmNamespace + "\">\r\n";
                // The header is built in a local string and appended only at the end, so a
                // ScriptException leaves none of it in buffer.
                buffer.JY(header);
            }
            catch (ScriptException ex) {
                this.WriteError(context, ex);
            }
        }

        public void WriteMetadataFooter(RequestContext context) {
            // With no rows at all, the footer still produces the full document with an empty
            // EntityContainer.
            if (!headerWritten) {
                this.WriteHeader(context);
            }

            buffer.JY(Indent3 + "<EntityContainer Name=\"" + this.containerName + "\" m:IsDefaultEntityContainer=\"true\">\r\n");
            buffer.JY(this.containerBody);
            buffer.JY(Indent3 + "</EntityContainer>\r\n");
            buffer.JY(Indent2 + "</Schema>\r\n");
            buffer.JY(Indent1 + "</edmx:DataServices>\r\n</edmx:Edmx>\r\n");
            this.FlushResponse(context);
        }

        public void WriteError(RequestContext context, ScriptException error) {
            // Nothing is written to buffer. The method works only through the HeaderSource, and
            // any exception raised there is swallowed.
            HeaderSource source = ProviderFactory.Create();
            try {
                // A code is passed only when source.J().J() returns less than 400. M is then
                // called in either case.
                if (source.J().J() < 400) {
                    if (serverError) {
                        source.J().J(500, error.GetMessage());
                    }
                    else {
                        source.J().J(400, error.GetMessage());
                    }
                }
                source.J().M();
            }
            catch (System.Exception) {/*ignore*/}
        }

        private string BuildProperty(string name, string dataType, string size, string isKey) {
            // A null or empty size becomes Max, which only string properties use.
            string maxLength = EngineHelpers.IsNullOrEmpty(size) ? "Max" : size;
            string nullable = "true";

            // isKey must not be null. A value equal to "true", ignoring case, makes the property
            // non-nullable.
            if (isKey.ToLower().Equals("true")) {
                nullable = "false";
            }
            string property = "\t<Property Name=\"" + name + "\" Type=\"";

            // A null dataType throws here. Types are matched by prefix of the trimmed, lower-cased
            // name, so "datetime" is already caught by "date", "integer" by "int" and "boolean" by
            // "bool". For example, ("Price", " Double", "", "false") gives Edm.Double with
            // Nullable="true".
            string type = dataType.ToLower().Trim();
            if (type.StartsWith("date") || type.StartsWith("datetime")) {
                property += "Edm.DateTime\" Nullable=\"" + nullable + "\"";
            }
            else if (type.StartsWith("int") || type.StartsWith("integer")) {
                property += "Edm.Int32\" Nullable=\"" + nullable + "\"";
            }
            else if (type.StartsWith("double")) {
                property += "Edm.Double\" Nullable=\"" + nullable + "\"";
            }
            else if (type.StartsWith("bool") || type.StartsWith("boolean")) {
                // Booleans get no Nullable attribute, unlike the other types.
                property += "Edm.Boolean\"";
            }
            else {
                // Every unrecognized type, such as "varchar", becomes Edm.String with MaxLength
                // and FixedLength="false".
                property += "Edm.String\" Nullable=\"" + nullable + "\" MaxLength=\"" + maxLength + "\" ";
                property += "FixedLength=\"false\" ";
            }

            property += "/>\r\n";
            string result = property;
            return result;
        }

        public void Prepare(RequestContext context) {
        }

        public void WriteEntry(RequestContext context, DataItem row) {
            string type;
            // The header must come before the first row so that the Schema opening is buffered
            // ahead of any EntityType.
            if (!headerWritten) { this.WriteHeader(context); }

            type = row.GetAttribute("odata:type");
            // The comparison is case-sensitive, so "Action" is treated as an entity set.
            if (type != null && type.Equals("action")) {
                this.WriteFunctionImport(context, row);
            }
            else {
                this.WriteEntitySet(context, row);
            }
        }

        private void WriteEntitySet(RequestContext context, DataItem row) {
            // Table Name
            ObjectList columns = row.CollectValues("odata:cname", false);
            string tableName = row.GetAttribute("odata:table");
            string entityType = "";
            string keys = "";
            string properties = "";

            // Return early...
            if (columns == null) {
                // A row without odata:cname values adds nothing, not even its EntitySet line.
                return;
            }

            // For example, table Orders in container Shop gives
            // EntityType="InternalShopSchema.Orders".
            this.containerBody += Indent4 + "<EntitySet Name=\"" + tableName + "\" EntityType=\"Internal" + this.containerName + "Schema." + tableName + "\" />\r\n";

            // Loop through the columns...
            for (int index = 0; index < columns.ItemCount(); index++) {
                string column = EngineHelpers.StripNamespacePrefix((string)columns.GetItem(index));
                // odata:iskey, odata:cdatatype and odata:csize are lists parallel to odata:cname
                // and are read again on every pass. Each needs an entry at every column index, and
                // a null isKey or dataType throws in the comparisons that follow.
                string isKey = (string)row.CollectValues("odata:iskey", false).ItemAt(index);
                string dataType = (string)row.CollectValues("odata:cdatatype", false).ItemAt(index);
                string size = (string)row.CollectValues("odata:csize", false).ItemAt(index);

                // Write the key...
                if (isKey.ToLower().Equals("true")) {
                    keys += Indent5 + "<PropertyRef Name=\"" + column + "\" />\r\n";
                }

                // Write the property
                properties += this.BuildProperty(column, dataType, size, isKey);
            }

            entityType = Indent3 + "<EntityType Name=\"" + tableName + "\">\r\n";
            // The Key element is written even when no column is a key, leaving it empty.
            entityType += Indent4 + "<Key>\r\n";
            entityType += keys;
            entityType += Indent4 + "</Key>\r\n";
            entityType += properties;
            entityType += Indent3 + "</EntityType>\r\n";

            buffer.JY(entityType);
            // This flush also sends any ComplexType that an earlier function import left in
            // buffer.
            this.FlushResponse(context);
        }

        private void WriteFunctionImport(RequestContext context, DataItem row) {
            // Action Name
            ObjectList parameters = row.CollectValues("odata:pname", false);
            string actionName = row.GetAttribute("odata:action");
            ObjectList outputs;
            TextBuilder inputs;
            int index;

            // Return early...
            if (parameters == null) {
                return;
            }

            outputs = new ObjectList(); // We only need the names of the output columns...
            inputs = new TextBuilder();

            // Loop through the columns...
            for (index = 0; index < parameters.ItemCount(); index++) {
                string name = (string)parameters.GetItem(index);
                // As with entity columns, odata:prequired and odata:pmode are read as lists
                // parallel to odata:pname.
                string required = (string)row.CollectValues("odata:prequired", false).ItemAt(index);
                string mode = (string)row.CollectValues("odata:pmode", false).ItemAt(index);

                // Write the input param...
                if (StringUtil.Jc(mode, "input")) {
                    inputs.JY(Indent5 + "<Parameter Name=\"" + name + "\" Type=\"Edm.String\" Mode=\"IN\" ");
                    // Nullable="false" is added only when required is non-null and StringUtil.Jc
                    // accepts it against "true".
                    if (!(required == null || !StringUtil.Jc(required, "true"))) {
                        inputs.JY("Nullable=\"false\" ");
                    }
                    inputs.JY("/>\r\n");
                }
                // Write the output param...
                else if (StringUtil.Jc(mode, "output")) {
                    // Output parameters become properties of the ComplexType rather than
                    // FunctionImport parameters.
                    outputs.Add(name);
                }
            }

            this.containerBody += Indent4 + "<FunctionImport Name=\"" + actionName + "\" ";

            if (outputs.ItemCount() > 0) {
                // For example, action Lookup in container Shop returns
                // Collection(InternalShopSchema.LookupOutput), which matches the ComplexType named
                // LookupOutput below.
                this.containerBody += "ReturnType=\"Collection(Internal" + this.containerName + "Schema." + actionName + "Output)\"";

                TextBuilder complexType = new TextBuilder("<ComplexType Name=\"" + actionName + "Output\">");
                for (index = 0; index < outputs.ItemCount(); index++) {
                    complexType.JY("<Property Name=\"" + (string)outputs.GetItem(index) + "\" Type=\"Edm.String\"/>");
                }
                complexType.JY("</ComplexType>");
                // The ComplexType goes into buffer without a flush here, so it reaches the
                // response with the next entity set or with the footer.
                buffer.JY(complexType.ToString());
            }

            this.containerBody += ">\r\n";
            // Each Parameter line already starts with Indent5, so this adds one extra indent
            // before the first parameter, or before the closing tag when there are no inputs.
            this.containerBody += Indent5 + inputs.ToString();
            this.containerBody += Indent4 + "</FunctionImport>\r\n";
        }

        private void FlushResponse(RequestContext context) {
            try
            {
                byte[] data = null;
                StreamWrapper stream = ResponseStream;
                data = ConversionHelper.EncodeUtf8(buffer.ToString());

                // ResponseStream takes precedence over the context's stream, and context is
                // dereferenced only when ResponseStream is null.
                if (stream == null && context.outputStream != null) {
                    stream = context.outputStream;
                }
                if (stream != null) {
                    stream.Write(data);
                    stream.Flush();
                }

                // The buffer is reset even when neither stream exists, so in that case the text is
                // discarded.
                buffer = new TextBuilder();
            }
            catch (System.Exception ex) {
                // Any failure, including in encoding, is rethrown as a ScriptException that
                // carries the original message.
                throw new ScriptException("rsb:ds_response", "Unable to write an ATOM feed to the response stream." +
                                                  "The write failed because of the following error." +
                                                  CodedException.MessageOf(ex));
            }
        }
    }
}
