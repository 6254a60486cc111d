/*
 * Writes a service document that lists collections, as Atom Publishing XML by default, through
 * virtual hooks that JsonServiceDocumentWriter overrides for JSON. The first WriteCollections,
 * WriteDocument or HandleError call starts the document from the context record's title and link.
 * Each collection record then adds one collection, and WriteDocument closes the document. Every
 * public writing step flushes Output, so the document reaches the response stream in pieces.
 */
using System;
using MelmeTro;
namespace CertStore{
    internal class ServiceDocumentWriter : FeedWriterBase, IFeedWriter {
        private bool headerWritten = false;
        protected internal InfoBuilder Output = new InfoBuilder();
        public ResponseStream OutputStream = null;
        /// <summary>
        /// A document with no collections still gets its header before the footer is written.
        /// </summary>
        public void WriteDocument(ItemStore context) {
            if (!headerWritten) {
                this.StartDocument(context);
            }
            this.WriteServiceFooter();
            this.Flush(context);
        }
        /// <summary>
        /// Before a header exists, the error text is placed in the context record's rss:title and
        /// rss:description, and the document is then started. The error code and message follow as
        /// rsb:ecode and rsb:emessage.
        /// </summary>
        public void HandleError(ItemStore context, MelmeTro.RSBException error) {
            Record record = null;
            string message = "";
            message += error.GetMessage();
            if (!headerWritten) {
                if (context != null && record == null) {
                    record = context.Ht();
                }
                if (record != null) {
                    record.Gx("rss:title", "Error code: " + error.GetMessage());
                    record.Gx("rss:description", "Error : " + error.GetMessage());
                }
                this.StartDocument(context);
                headerWritten = true;
            }
            Output.GB("<rsb:ecode>" + XmlUtil.r(error.GetCode()) + "</rsb:ecode>");
            Output.GB("<rsb:emessage>" + XmlUtil.r(message) + "</rsb:emessage>");
            this.Flush(context);
        }
        /// <summary>
        /// DataServiceVersion carries a trailing semicolon, for example 1.0; here or 2.0; from the
        /// JSON writer.
        /// </summary>
        public void SetResponseHeaders(ItemStore context) {
            if (context.Gx(ResponseAccessor.t) != null) {
                context.Gx(ResponseAccessor.t).Gx("Content-Type", this.GetContentType());
                context.Gx(ResponseAccessor.t).Gx("DataServiceVersion", this.GetDataServiceVersion() + ";");
            }
        }
        /// <summary>
        /// Uses the first record key whose part after the colon matches title according to
        /// StringUtil.Gq. For example, rss:title gives prefix rss and name title, and the
        /// collection name is read back from record.Gk("rss:title"). A record without such a key
        /// writes no collection, but Output is still flushed.
        /// </summary>
        public void WriteCollections(ItemStore context, Record record) {
            if (!headerWritten) {
                this.StartDocument(context);
            }
            bool found = false;
            string name = "";
            string prefix = "";
            if (record != null) {
                ItemList keys = record.GJ((string) null, false);
                for (int index = 0; index < keys.GI(); index++) {
                    name = (string) keys.Gk(index);
                    int colon = name.IndexOf(':');
                    if (colon != -1) {
                        prefix = StringUtil.s(name, 0, colon);
                        name = StringUtil.GF(name, colon + 1);
                    }
                    if (StringUtil.Gq(name, "title")) {
                        found = true;
                        break;
                    }
                }
                if (found) {
                    this.WriteCollection(record.Gk(prefix + ":" + name));
                }
            }
            this.Flush(context);
        }
        /// <summary>
        /// A null title is written as Default. The workspace element is left open for the
        /// collections and closed by WriteServiceFooter.
        /// </summary>
        protected internal virtual void WriteServiceHeader(string title, string baseUri) {
            Output.GB("<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>\r\n");
            Output.GB("<service xml:base=\"");
            if (title == null) {
                title = "Default";
            }
            Output.GB(baseUri);
            Output.GB("\" ");
            Output.GB("xmlns:atom=\"" + ServiceDocumentWriter.AtomNamespace + "\" ");
            Output.GB("xmlns:app=\"" + ServiceDocumentWriter.AppNamespace + "\" ");
            Output.GB("xmlns=\"" + ServiceDocumentWriter.AppNamespace + "\">\r\n");
            Output.GB(ServiceDocumentWriter.Indent + "<workspace>\r\n");
            Output.GB(ServiceDocumentWriter.DoubleIndent + "<atom:title>" + title + "</atom:title>\r\n");
        }
        protected internal virtual void WriteCollection(string name) {
            Output.GB(ServiceDocumentWriter.DoubleIndent + "<collection href=\"");
            Output.GB(XmlUtil.r(name));
            Output.GB("\">\r\n");
            Output.GB(ServiceDocumentWriter.TripleIndent + "<atom:title>");
            Output.GB(XmlUtil.r(name));
            Output.GB("</atom:title>\r\n");
            Output.GB(ServiceDocumentWriter.DoubleIndent + "</collection>\r\n");
        }
        protected internal virtual void WriteServiceFooter() {
            Output.GB(ServiceDocumentWriter.Indent + "</workspace>\r\n</service>\r\n");
        }
        protected internal virtual string GetContentType() {
            string contentType = "application/xml;charset=utf-8";
            return contentType;
        }
        protected internal virtual string GetDataServiceVersion() {
            string version = "1.0";
            return version;
        }
        /// <summary>
        /// Unlike AtomFeedWriter.Flush, this one replaces Output with a new InfoBuilder after
        /// handing its text to the stream; errors come out with code rsb:atom_repsonse.
        /// </summary>
        private void Flush(ItemStore context) {
            try {
                byte[] bytes = null;
                ResponseStream stream = OutputStream;
                bytes = IdentifierUtil.GL(Output.HG());
                if (stream == null && context.asv != null) {
                    stream = context.asv;
                }
                if (stream != null) {
                    stream.z(bytes);
                    stream.Gq();
                }
                Output = new InfoBuilder();
            }catch (System.Exception ex) {
                throw new MelmeTro.RSBException("rsb:atom_repsonse", "Unable to write an ATOM feed to the response stream.The write failed because of the following error." + ExceptionFormatter.Gx(ex));
            }
        }
        /// <summary>
        /// headerWritten is set first so that later calls do not start the document again. The
        /// odata:title and odata:link options replace title and rss:link, and a link containing
        /// .rsc is cut after those four characters plus a slash, as in AtomFeedWriter.
        /// </summary>
        private void StartDocument(ItemStore context) {
            headerWritten = true;
            Record record = context.Ht();
            string title = record.Gk("title");
            string link = record.Gk("rss:link");
            int rscIndex;
            if (record != null && record.Gk("odata:title") != null) {
                title = record.Gk("odata:title");
            }
            if (record != null && record.Gk("odata:link") != null) {
                link = record.Gk("odata:link");
                if (link == null) {
                    link = "";
                }
                rscIndex = link.IndexOf(".rsc");
                if (rscIndex > -1) {
                    link = StringUtil.s(link, 0, rscIndex + 4) + "/";
                }
            }
            this.WriteServiceHeader(title, link);
            this.Flush(context);
        }
        public ServiceDocumentWriter() {
        }
        private static string AppNamespace = "http://www.w3.org/2007/app";
        private static string AtomNamespace = "http://www.w3.org/2005/Atom";
        /// <summary>
        /// Static initializers run in text order, so Indent must stay above DoubleIndent and
        /// DoubleIndent above TripleIndent, giving four and six spaces.
        /// </summary>
        private static string Indent = "  ";
        private static string DoubleIndent = string.Concat(Indent, Indent);
        private static string TripleIndent = string.Concat(DoubleIndent, Indent);
    }
}
