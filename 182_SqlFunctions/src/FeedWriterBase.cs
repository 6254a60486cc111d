namespace SqlFunctions
{
    /// <summary>
    /// The service document writer implementation for XML using ATOM
    /// </summary>
    /// <remarks>
    /// <para>Represents an implementation of IWriter that allows to write service documents
    /// in ATOM format. It differes from AtomWriter in that it writes an ATOM <i>service document</i>
    /// as opposed to a regular ATOM feed.
    /// </para>
    /// </remarks>
    internal class FeedWriterBase : ResponseWriterBase, IFeedWriter
    {
        private static string Indent1 = "  ";
        private static string Indent2 = Indent1 + Indent1;
        private static string Indent3 = Indent2 + Indent1;

        private bool headerWritten = false;
        protected internal TextBuilder Output = new TextBuilder();
        public StreamWrapper ResponseStream = null;
        public FeedWriterBase() {}

        /// <summary>
        /// Finishes the service document xml
        /// </summary>
        /// <param name="context">The current request context</param>
        /// <returns>Nothing</returns>
        public void WriteServiceDocument(RequestContext context) {
            if (!headerWritten) {
                this.WriteHeader(context);
            }

            this.WriteFooter();
            this.FlushResponse(context);
        }

        /// <summary>
        /// Writes an error in the response.
        /// </summary>
        /// <param name="context">The current request context</param>
        /// <param name="error">The script exception raised</param>
        /// <returns>Nothing</returns>
        public void WriteError(RequestContext context, ScriptException error) {
            DataItem item = null;
            string message = "";

            message += error.GetMessage();

            // Try to send a body message...
            if (!headerWritten) {
                if (context != null) {
                    item = context.PeekOutput();
                }
                if (item != null) {
                    item.SetAttribute("rss:title", "Error code: " + error.GetMessage());
                    item.SetAttribute("rss:description", "Error : " + error.GetMessage());
                }

                this.WriteHeader(context);
                headerWritten = true;
            }

            this.Output.JY("<rsb:ecode>" + EngineHelpers.EscapeXml(error.GetErrorCode()) + "</rsb:ecode>");
            this.Output.JY("<rsb:emessage>" + EngineHelpers.EscapeXml(message) + "</rsb:emessage>");
            this.FlushResponse(context);
        }

        /// <summary>
        /// Sets the Content-Type based on the
        /// response content type.
        /// </summary>
        /// <param name="context">The current request context</param>
        /// <returns>Nothing</returns>
        public void SetResponseHeaders(RequestContext context) {
            if (context.GetItem("") != null) {
                context.GetItem("").SetAttribute("Content-Type", GetContentType());
                context.GetItem("").SetAttribute("DataServiceVersion", GetDataServiceVersion() + ";");
            }
        }

        /// <summary>
        /// Appends the XML representation of the given context,
        /// and row using ATOM service document
        /// </summary>
        /// <param name="context">The current request context</param>
        /// <param name="row">The row whose title column names the collection</param>
        /// <returns>Nothing</returns>
        public void WriteCollections(RequestContext context, DataItem row) {
            bool found;
            string column, prefix;
            if (!headerWritten) {
                this.WriteHeader(context);
            }

            found = false;
            column = "";
            prefix = "";

            // Now write the collections...
            if (row != null) {
                ObjectList names = row.MatchAttributeNames(null, false);

                for (int index = 0; index < names.ItemCount(); index++) {
                    column = (string)names.ItemAt(index);

                    // Any quaified columns
                    int colon = column.IndexOf(':');
                    if (colon != -1) {
                        prefix = StringUtil.H(column, 0, colon);
                        column = StringUtil.JY(column, colon + 1); // + ":"
                    }

                    // Is this the title column??
                    if (StringUtil.Jc(column, "title")) {
                        found = true;
                        break;
                    }
                }

                // We found a title column, write the collection...
                if (found) {
                    this.WriteCollection(row.GetAttribute(prefix + ":" + column));
                }
            }

            this.FlushResponse(context);
        }

        /// <summary>
        /// Method for internal use only.
        /// Writes the start of the service document.
        /// </summary>
        protected internal virtual void WriteServiceHeader(string title, string baseUrl) {
            this.Output.JY("<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>\r\n");
            this.Output.JY("<service xml:base=\"");
            if (title == null) {
                title = "Default";
            }
            this.Output.JY(baseUrl);
            this.Output.JY("\" ");
            this.Output.JY("xmlns:atom=\"http://www.w3.org/2005/Atom\" ");
            this.Output.JY("xmlns:app=\"http://www.w3.org/2007/app\" ");
            this.Output.JY("xmlns=\"http://www.w3.org/2007/app\">\r\n");
            this.Output.JY(Indent1 + "<workspace>\r\n");
            this.Output.JY(Indent2 + "<atom:title>" + title + "</atom:title>\r\n");
        }

        /// <summary>
        /// Method for internal use only.
        /// Writes a collection element.
        /// </summary>
        protected internal virtual void WriteCollection(string name) {
            this.Output.JY(Indent2);
            this.Output.JY("<collection href=\"");
            this.Output.JY(EngineHelpers.EscapeXml(name));
            this.Output.JY("\">\r\n");

            this.Output.JY(Indent3);
            this.Output.JY("<atom:title>");
            this.Output.JY(EngineHelpers.EscapeXml(name));
            this.Output.JY("</atom:title>\r\n");
            this.Output.JY(Indent2);
            this.Output.JY("</collection>\r\n");
        }

        /// <summary>
        /// Method for internal use only.
        /// Writes the end of the service document.
        /// </summary>
        protected internal virtual void WriteFooter() {
            this.Output.JY(Indent1 + "</workspace>\r\n</service>\r\n");
        }

        /// <summary>
        /// Returns the content-type to be sent in the HTTP header,
        /// </summary>
        protected internal virtual string GetContentType() {

            string contentType = "application/xml;charset=utf-8";
            return contentType;
        }

        /// <summary>
        /// Returns the protocol version to be sent in the HTTP header,
        /// </summary>
        protected internal virtual string GetDataServiceVersion() {
            string version = "1.0";
            return version;
        }

        /// <summary>
        /// Method for internal use only
        /// </summary>
        private void FlushResponse(RequestContext context) {
            try
            {
                byte[] data = null;
                StreamWrapper stream = ResponseStream;
                data = ConversionHelper.EncodeUtf8(this.Output.ToString());

                if (stream == null && context.outputStream != null) {
                    stream = context.outputStream;
                }
                if (stream != null) {
                    stream.Write(data);
                    stream.Flush();
                }
                this.Output = new TextBuilder();
            }
            catch (System.Exception ex) {
                throw new ScriptException("rsb:atom_repsonse", "Unable to write an ATOM feed to the response stream." +
                                                  "The write failed because of the following error." +
                                                  CodedException.MessageOf(ex));
            }
        }

        /// <summary>
        /// Internal method
        /// </summary>
        private void WriteHeader(RequestContext context) {
            headerWritten = true;

            DataItem item = context.PeekOutput();
            string title = item.GetAttribute("title");
            string link = item.GetAttribute("rss:link");

            if (item != null && item.GetAttribute("odata:title") != null) {
                title = item.GetAttribute("odata:title");
            }
            if (item != null && item.GetAttribute("odata:link") != null) {
                link = item.GetAttribute("odata:link");
                if (link == null) {
                    link = "";
                }

                int position = link.IndexOf(".rsc");
                if (position > -1) {
                    link = StringUtil.H(link, 0, position + 4) + "/";
                }
            }

            this.WriteServiceHeader(title, link);
            this.FlushResponse(context);
        }
    }
}
