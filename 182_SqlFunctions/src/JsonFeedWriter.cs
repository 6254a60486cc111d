namespace SqlFunctions
{
    /// <summary>
    /// The json document writer implementation for JSON
    /// </summary>
    /// <remarks>
    /// <para>Represents an implementation of IWriter that allows to write service documents
    /// in JSON format. It differes from FeedWriterBase in that it writes a JSON document listing the entity sets</para>
    /// </remarks>
    internal sealed class JsonFeedWriter : FeedWriterBase
    {
        private int collectionCount;
        public JsonFeedWriter() {
            this.collectionCount = 0;
        }

        protected internal override void WriteServiceHeader(string title, string baseUrl) {
            this.Output.JY("{\r\n");
            this.Output.JY("\"d\" : {\r\n");
            this.Output.JY("\"EntitySets\" : [\r\n");
        }

        protected internal override void WriteCollection(string name) {
            if (name != null) {
                // Do we need a delimiter
                if (this.collectionCount > 0) {
                    this.Output.JY(", ");
                }
                this.Output.JY("\"").JY(JsonFormatter.EscapeJson(name)).JY("\"");
                this.collectionCount++;
            }
        }

        protected internal override void WriteFooter() {
            this.Output.JY("\r\n]");
            this.Output.JY("\r\n}");
            this.Output.JY("\r\n}");
        }

        protected internal override string GetContentType() {

            string contentType = "application/json;charset=utf-8";
            return contentType;
        }

        protected internal override string GetDataServiceVersion() {
            string version = "2.0";
            return version;
        }
    }
}
