/*
 * Overrides ServiceDocumentWriter's output hooks to produce a JSON service document: an EntitySets
 * array of escaped collection names, with content type application/json and data service version
 * 2.0. The base class drives the order of header, collections and footer.
 */
using MelmeTro;
namespace CertStore{
    internal sealed class JsonServiceDocumentWriter : ServiceDocumentWriter {
        private int collectionCount;
        public JsonServiceDocumentWriter() {
            this.collectionCount = 0;
        }
        /// <summary>
        /// The title and base URI are not used in the JSON form.
        /// </summary>
        protected internal override void WriteServiceHeader(string title, string baseUri) {
            Output.GB("{\r\n");
            Output.GB("");
            Output.GB("\"EntitySets\" : [\r\n");
        }
        /// <summary>
        /// Names after the first are preceded by a comma; a null name is skipped and does not
        /// count, so the separators stay correct.
        /// </summary>
        protected internal override void WriteCollection(string name) {
            if (name != null) {
                if (this.collectionCount > 0) {
                    Output.GB(", ");
                }
                Output.GB("\"").GB(JsonFormatter.EscapeJsonString(name)).GB("\"");
                this.collectionCount++;
            }
        }
        protected internal override void WriteServiceFooter() {
            Output.GB("\r\n]");
            Output.GB("\r\n}");
            Output.GB("\r\n}");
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
