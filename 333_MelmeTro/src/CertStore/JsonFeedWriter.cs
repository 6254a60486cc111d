/*
 * Reuses AtomFeedWriter's setup, key predicate, type mapping and flushing, but overrides the
 * header, entry, footer and error steps to produce JSON: a results array of objects, each a
 * __metadata object followed by typed properties. When a valid callback option is present, the
 * whole body is wrapped as callback( ... );. The call order is the same as for the Atom writer:
 * Initialize, then each record, then the footer.
 */
using System;
using MelmeTro;
namespace CertStore{
    internal sealed class JsonFeedWriter : AtomFeedWriter {
        /// <summary>
        /// jsonVersion is set to JsonVersion2 by the constructor, which selects the results wrapper
        /// in the header and the __next and __count fields in the footer. entryCount decides which
        /// entries need a leading comma.
        /// </summary>
        private string jsonVersion;
        private int entryCount;
        private string entryTypeName = null;
        private string entryUri = null;
        public JsonFeedWriter() {
            entryCount = 0;
            this.jsonVersion = JsonFormatter.JsonVersion2;
        }
        /// <summary>
        /// context.asl.c is cleared before the base setup runs. With container Db and title Orders,
        /// entryTypeName becomes InternalDbSchema.Orders, the same form as the Atom category term.
        /// </summary>
        public override void Initialize(ItemStore context) {
            context.asl.c = null;
            base.Initialize(context);
            string container = QueryOptions.Gk("odata:container");
            string title = QueryOptions.Gk("odata:title");
            entryTypeName = "Internal" + container + "Schema." + title;
            this.entryUri = BaseUri + ResourceName;
        }
        /// <summary>
        /// Produces {"error": {"code": ..., "message": {"lang": "en-US", "value": ...}}}, which is
        /// why three objects are closed at the end.
        /// </summary>
        protected internal override void WriteError(ItemStore context, MelmeTro.RSBException error) {
            string code = JsonFormatter.EscapeJsonString(error.GetCode());
            string message = JsonFormatter.EscapeJsonString(error.GetMessage());
            Output.GB("{\r\n");
            Output.GB("\"error\": {\r\n");
            this.WriteProperty("code", AtomFeedWriter.EdmString, code);
            this.WriteSeparator();
            Output.GB("\"message\": {\r\n");
            this.WriteProperty("lang", AtomFeedWriter.EdmString, "en-US");
            this.WriteSeparator();
            this.WriteProperty("value", AtomFeedWriter.EdmString, message);
            Output.GB("\r\n}");
            Output.GB("\r\n}");
            Output.GB("\r\n}");
        }
        /// <summary>
        /// The header opens the object and the results array, prefixed by the callback name and an
        /// opening parenthesis when GetCallback returns one.
        /// </summary>
        protected internal override void WriteFeedHeader(ItemStore context, Record record) {
            string callback = this.GetCallback();
            if (callback != null) {
                Output.GB(callback).GB("(");
            }
            if (this.jsonVersion.Equals(JsonFormatter.JsonVersion1)) {
                Output.GB("{\r\n");
                Output.GB("");
            } else {
                Output.GB("{\r\n");
                Output.GB("");
                Output.GB("\"results\": ");
            }
            Output.GB("[");
        }
        /// <summary>
        /// Every entry except the first is preceded by a comma. Unlike the Atom writer, every entry
        /// calls SetLocationHeader, which acts only on POST. Each property is preceded by a
        /// separator because the metadata object comes first. Properties follow the order of
        /// record.GD("*"), and only mapped names with a non-empty Edm type are written. Every 151st
        /// pending entry triggers a Flush.
        /// </summary>
        protected internal override void AppendEntry(ItemStore context, Record record) {
            entryIndex++;
            WriteKeyPredicate(record);
            this.SetLocationHeader(context, keyBuffer.HG());
            if (entryCount > 0) {
                Output.GB(", ");
            }
            Output.GB("\r\n{");
            this.WriteMetadata(this.entryUri, entryTypeName);
            KeyEnumerator keys = typeMappings.Ht();
            for (; keys.Gv(); ) {
                string key = (string) keys.GI();
                if (selectedProperties.Gz() > 0 && !selectedProperties.ContainsKey((object) key)) {
                    continue;
                }
                if (record.Gx(key) == 0) {
                    record.Gx(key, "");
                }
            }
            ItemList names = record.GD("*");
            for (int index = 0; index < names.GI(); index++) {
                string name = (string) names.Gx(index);
                if (! this.HasMapping(name)) {
                    continue;
                }
                string edmType = MapEdmType(name);
                if (edmType.Length > 0) {
                    string value = record.Gk(name);
                    this.WriteSeparator();
                    name = GetMappedName(name);
                    this.WriteProperty(name, edmType, value);
                }
            }
            Output.GB("\r\n}");
            pendingEntryCount++;
            if (pendingEntryCount > 150) {
                Flush(context);
                pendingEntryCount = 0;
            }
            entryCount++;
        }
        /// <summary>
        /// The array is closed before the wrapper. The callback is looked up again, so the closing
        /// ); matches the opening written by WriteFeedHeader only while the callback option stays
        /// the same.
        /// </summary>
        protected internal override void WriteFeedFooter(ItemStore context) {
            Output.GB("\r\n]");
            if (this.jsonVersion.Equals(JsonFormatter.JsonVersion1)) {
                Output.GB("}");
            } else {
                string nextUrl = context.Ht().Gk("odata:nexturl");
                if (nextUrl != null) {
                    Output.GB(", \"__next\": \"" + nextUrl + "\"\r\n");
                }
                string count = QueryOptions.GB("odata:count", true);
                if (!XmlUtil.D(count)) {
                    Output.GB(", \"__count\": \"" + count + "\"\r\n");
                } else {
                    Output.GB("\r\n");
                }
                Output.GB("}\r\n");
                Output.GB("}");
            }
            string callback = this.GetCallback();
            if (callback != null) {
                Output.GB(");");
            }
            Flush(context);
        }
        /// <summary>
        /// Returns null when XmlUtil.D is true for the option or when any character is not a
        /// letter, digit, underscore, dollar sign or dot. For example, app.cb is returned and a(b
        /// gives null.
        /// </summary>
        private string GetCallback() {
            string callback = QueryOptions.GB("odata:callback", true);
            if (XmlUtil.D(callback)) {
                return null;
            }
            for (int index = 0; index < callback.Length; index++) {
                char ch = callback[index];
                if (!(char.IsLetterOrDigit(ch) || ch == '_' || ch == '$' || ch == '.')) {
                    return null;
                }
            }
            return callback;
        }
        /// <summary>
        /// Writes for example "__metadata": {"uri": "base/Orders(5)", "type":
        /// "InternalDbSchema.Orders"}; the uri gets the current key predicate appended.
        /// </summary>
        private void WriteMetadata(string uri, string type) {
            Output.GB("\r\n\"").GB(JsonFeedWriter.MetadataKey).GB("\": {\r\n");
            if (uri != null) {
                Output.GB("\"").GB(JsonFeedWriter.UriKey).GB("\": \"").GB(uri).GB(keyBuffer.HG()).GB("\"");
            }
            if (type != null) {
                if (uri != null) {
                    this.WriteSeparator();
                }
                Output.GB("\"").GB(JsonFeedWriter.TypeKey).GB("\": \"").GB(type).GB("\"\r\n");
            }
            Output.GB("}");
        }
        private void WriteSeparator() {
            Output.GB(", ");
        }
        /// <summary>
        /// Edm.String and Edm.Double values are quoted and escaped, Edm.DateTime values become
        /// quoted \/Date(ms)\/ text, Edm.Int32 values are written bare, and Edm.Boolean values are
        /// normalized to true or false. A value for which XmlUtil.D is true is written as null.
        /// </summary>
        private void WriteProperty(string name, string type, string value) {
            if (name != null && type != null) {
                Output.GB("\"").GB(name).GB("\": ");
                if (!XmlUtil.D(value)) {
                    if (type.Equals(AtomFeedWriter.EdmString) || type.Equals(AtomFeedWriter.EdmDouble)) {
                        Output.GB("\"").GB(JsonFormatter.EscapeJsonString(value)).GB("\" ");
                    }else if (type.Equals(AtomFeedWriter.EdmDateTime)) {
                        Output.GB("\"").GB(JsonFormatter.FormatJsonDate(value)).GB("\"");
                    }else if (type.Equals(AtomFeedWriter.EdmInt32)) {
                        Output.GB(value);
                    }else if (type.Equals(AtomFeedWriter.EdmBoolean)) {
                        Output.GB(JsonFormatter.FormatJsonBoolean(value));
                    }
                }else {
                    Output.GB("null");
                }
            }
        }
        public static string MetadataKey = "__metadata";
        public static string UriKey = "uri";
        public static string TypeKey = "type";
    }
}
