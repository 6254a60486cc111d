using System.Xml;

namespace SqlFunctions
{
    /// <summary>
    /// This is the default ATOM writer.
    /// It implements the required callbacks to process the feed
    /// </summary>
    /// <remarks>
    /// <p>
    /// With this writer, the output generated can be validated against an XML schema.
    /// You can find the schema at <i>http://www.ietf.org/rfc/rfc4287</i>
    /// </p>
    /// </remarks>
    internal sealed class AtomFeedWriter : ResponseWriterBase, IFeedWriter
    {
        private TextBuilder output = new TextBuilder();
        private bool headerWritten = false;
        private DataItem metaItem = null;

        public StreamWrapper ResponseStream = null;
        public bool IncludeGenerator = true;

        private NamespaceDeclaration declaration = new NamespaceDeclaration();
        private NameTable namespaces = new NameTable();
        private OperationDescriptor operation = null;

        /// <summary>
        /// Creates the necessary headers
        /// </summary>
        private void WriteHeader(RequestContext context, DataItem row) {
            headerWritten = true;

            this.output.JY("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            this.output.JY("<feed xmlns=\"http://www.w3.org/2005/Atom\" ");
            this.output.JY("xmlns:rsb=\"http://www.melmetro.com/ns?RsbOps/v2/\" ");
            this.output.JY("xmlns:dc=\"http://purl.org/dc/elements/1.1/\" ");
            namespaces.Ji("rsb", "xmlns:rsb=\"http://www.melmetro.com/ns?RsbOps/v2/\"");

            this.output.JY("xmlns:x=\"http://www.melmetro.com/ns?RsbOps/v2/anonymous/\" ");
            namespaces.Ji("x", "xmlns:x=\"http://www.melmetro.com/ns?RsbOps/v2/anonymous/\"");

            namespaces.Ji("dc", "xmlns:dc=\"http://purl.org/dc/elements/1.1/\"");

            // Write the parameter top-tags...
            if (context != null && metaItem == null) {
                metaItem = context.PeekOutput();
            }

            if (metaItem != null) {
                metaItem.TrySetAttribute("rss:generator", EngineHelpers.EscapeXml("MelmeTro - http://www.melmetro.com"));

                // Enumerate the namespaces...
                NameTable extra = metaItem.GetExtraAttributes();
                ArrayListEnumerator prefixes = EngineHelpers.GetRootNode(extra);
                while (prefixes.HasMore()) {
                    string prefix = (string)prefixes.NextItem();
                    string uri = (string)extra.JY(prefix);
                    declaration.Declare(prefix, uri);

                    // Only add if not declared yet
                    if (namespaces.JY(prefix) == null) {
                        namespaces.Ji(prefix, declaration.Declaration);
                        // Write the custom NS prefixes...
                        this.output.JY(" " + declaration.Declaration);
                    }
                }

                this.WriteNamespaces(metaItem);
            }

            // Write the parameter tags...
            if (row != null) {
                this.WriteNamespaces(row);
            }
            this.output.JY(">");

            if (operation != null) {
                this.output.JY(operation.BuildInfoXml());
            }

            if (metaItem != null) {
                FeedWriter writer = new FeedWriter(namespaces, true, metaItem);
                writer.isRss = true;
                writer.includeGuid = false;
                this.output.JY(writer.Render());
            }
            else {
                this.output.JY("<generator uri=\"http://www.melmetro.com\" version=\"v2\">" + EngineHelpers.EscapeXml("MelmeTro - http://www.melmetro.com") + "</generator>");
            }
        }

        /// <summary>
        /// Writes the namespaces of the prefixed columns to the output
        /// </summary>
        private void WriteNamespaces(DataItem item) {
            ObjectList names = item.MatchAttributeNames(null, false);
            for (int index = 0; index < names.ItemCount(); index++) {
                string name = (string)names.ItemAt(index);

                // Correctly qualified??
                int colon = 0;
                if ((colon = name.IndexOf(":")) != -1) {
                    string prefix = StringUtil.H(name, 0, colon);

                    // Already written??
                    if (!(prefix.Equals("rss") || namespaces.JY(prefix) != null)) {

                        string uri = item.GetHashAttribute(prefix);
                        if (uri != null) {
                            declaration.Declare(prefix, uri);
                            namespaces.Ji(prefix, declaration.Declaration);

                            // Write the custom NS prefixes...
                            this.output.JY(" " + declaration.Declaration);
                        }
                        else {
                            namespaces.Ji(prefix, "xmlns:" + prefix + "=\"http://www.melmetro.com/ns?RsbOps/v2/anonymous/\"");
                            this.output.JY(" xmlns:" + prefix + "=\"http://www.melmetro.com/ns?RsbOps/v2/anonymous/\"");
                        }
                    }
                }
                // Well, not qualified, so we make it as x:<prefix>
                else {
                    if (namespaces.JY("x") == null) {
                        namespaces.Ji("x", "xmlns:x=\"http://www.melmetro.com/ns?RsbOps/v2/anonymous/\"");
                        this.output.JY(" xmlns:x=\"http://www.melmetro.com/ns?RsbOps/v2/anonymous/\"");
                    }
                }
            }
        }

        /// <summary>
        /// Appends the XML representation of the given context,
        /// and row using ATOM syndication.
        /// </summary>
        public void WriteEntry(RequestContext context, DataItem row) {
            // Only writes in the header for the first row...second headers will fail
            if (!headerWritten) {
                this.WriteHeader(context, row);
                headerWritten = true;
            }

            // Now, write the root level data
            FeedWriter writer = new FeedWriter(namespaces, false, row);
            writer.isRss = true;
            this.output.JY(writer.Render());

            // Write to response...
            this.FlushResponse(context);
        }

        /// <summary>
        /// Finishes the XML feed
        /// </summary>
        public void WriteFeedFooter(RequestContext context) {
            // We need to write the header even if the result-set was empty.
            if (!headerWritten) {
                this.WriteHeader(context, null);
                headerWritten = true;
            }

            // Finish the Atom element...
            this.output.JY("</feed>\n");

            // Write to response...
            this.FlushResponse(context);
        }

        /// <summary>
        /// Method for internal use only.
        /// Flushes the current string to the http-response.
        /// </summary>
        private void FlushResponse(RequestContext context) {
            try
            {
                byte[] data = null;
                StreamWrapper stream = ResponseStream;
                data = ConversionHelper.EncodeUtf8(this.output.ToString());

                if (stream == null && context.outputStream != null) {
                    stream = context.outputStream;
                }
                if (stream != null) {
                    stream.Write(data);
                    stream.Flush();
                }
                this.output = new TextBuilder();
            }
            catch (System.Exception ex) {
                throw new ScriptException("rsb:atom_repsonse", "Unable to write an ATOM feed to the response stream." +
                                                  "The write failed because of the following error." +
                                                  CodedException.MessageOf(ex));
            }
        }

        /// <summary>
        /// Method for internal use only
        /// </summary>
        public void WriteError(RequestContext context, ScriptException error) {
            string message = "";

            message += error.GetMessage();

            // Try to send a body message...
            if (!headerWritten) {
                if (context != null && metaItem == null) {
                    metaItem = context.PeekOutput();
                }
                if (metaItem != null) {
                    metaItem.SetAttribute("rss:title", "Error code: " + error.GetMessage());
                    metaItem.SetAttribute("rss:description", "Error : " + error.GetMessage());
                }

                this.WriteHeader(context, null);
                headerWritten = true;
            }

            this.output.JY("<rsb:ecode>" + EngineHelpers.EscapeXml(error.GetErrorCode()) + "</rsb:ecode>");
            this.output.JY("<rsb:emessage>" + EngineHelpers.EscapeXml(message) + "</rsb:emessage>");
            this.FlushResponse(context);
        }

        /// <summary>
        /// Looks up the descriptor of the executed operation
        /// </summary>
        public void CaptureOperation(RequestContext context) {
            if (metaItem == null) {
                metaItem = context.PeekOutput();
            }

            // We already know the opeartion executed, so simply
            // find it in the Index...
            if (context.response.ait.JX() > 0) {
                ScriptBlock block = (ScriptBlock)context.response.ait.Jv();
                if (block != null) {
                    operation = block.GetInfo();
                }
            }
            else {
                string operationName = metaItem.GetFirstValue("_opname", false);
                if (operationName != null) {
                    operation = (OperationDescriptor)context.response.aiu.JY(operationName);
                }
            }
        }
    }
}
