/*
 * Builds XML element mappings from a table's column metadata and runs XmlGetOperation with them.
 * ElementRowsOperation.Exec copies the input item and fills connection defaults through
 * ConnectionSettingsCopier. It sets the lower-cased table name and getallelements=FALSE, fetches
 * column rows with AdoTableColumnsOperation, and passes them to
 * ElementMappingBuilder.BuildElementMappings. That method turns each column into an XPath under
 * the repeat element and records it on the item as an element, delimited or aggregate path/name
 * pair. It then calls XmlGetOperation with the operation as callback. ConnectionSettingsCopier
 * applies the same eight fallbacks as ConnectionSettingsApplier.
 */
namespace RssFormatters {
    using System;

    internal class ElementMappingBuilder {
        public static void BuildElementMappings(MelmeTro.RSBContext context, MelmeTro.RSBItem[] raw_results, MelmeTro.RSBItem input_item, MelmeTro.RSBCallback callback) {
            // The repeat path always ends in '/' so column names can be appended directly. An
            // empty RepeatElement becomes "/", and "/rss/channel/item" becomes
            // "/rss/channel/item/".
            string repeat_element_path = FormatterHelpers.l(context.GetInput("RepeatElement"), "");
            if (!repeat_element_path.EndsWith("/")) {
                repeat_element_path += "/";
            }

            // When the sub-repeat path ends in '/', StringHelper.Y is applied with start 0 and
            // Length - 1; an empty value is left empty.
            string sub_repeat_element_path = FormatterHelpers.l(context.GetInput("SubRepeatElement"), "");
            if (!string.IsNullOrEmpty(sub_repeat_element_path) && sub_repeat_element_path.LastIndexOf("/") == sub_repeat_element_path.Length - 1) {
                sub_repeat_element_path = StringHelper.Y(sub_repeat_element_path, 0, sub_repeat_element_path.Length - 1);
            }

            foreach (MelmeTro.RSBItem item in raw_results) {
                String xPath = FormatterHelpers.l(item.GetAttr("other:xPath"), "");
                String name = item.GetAttr("columnname");
                // An absolute xPath is kept; a relative one is prefixed with the repeat path. With
                // no xPath, the column name is used. Under "/rss/channel/item/", column title
                // becomes "/rss/channel/item/title", while "/rss/@version" stays unchanged.
                if (xPath.Length > 0) {
                    if (!xPath.StartsWith("/")) {
                        xPath = repeat_element_path + xPath;
                    }
                } else {
                    xPath = repeat_element_path + name;
                }

                // valueformat is compared case-insensitively. Path and name are always set
                // together, so the counts XmlGetOperation checks for each family stay equal.
                if (FormatterHelpers.l(item.GetAttr("other:valueformat"), "").ToLower().Equals("delimited")) {
                    input_item.SetAttr("delimitedpath#", xPath);
                    input_item.SetAttr("delimitedname#", name);
                } else if (FormatterHelpers.l(item.GetAttr("other:valueformat"), "").ToLower().Equals("aggregate")) {
                    input_item.SetAttr("aggregatepath#", xPath);
                    input_item.SetAttr("aggregatename#", name);
                } else {
                    input_item.SetAttr("elementmappath#", xPath);
                    input_item.SetAttr("elementmapname#", name);
                }
            }

            // The normalized repeat path is recorded under the repeatelement attributes before the
            // XmlGetOperation call.
            input_item.SetAttr("repeatelement#", repeat_element_path);
            for (int i = 1, n = input_item.GetAttrCount("repeatelement") - 1; i < n; ++i) {
                input_item.SetAttr("repeatelement#", input_item.GetAttr("repeatelement", i));
            }

            // subrepeatelement is set even when empty; XmlGetOperation only passes it on when it
            // is non-empty. Items produced by the call go to callback.
            input_item.SetAttr("subrepeatelement", sub_repeat_element_path);
            context.Call(new XmlGetOperation(), input_item, callback);
        }

    }

    internal class ElementRowsOperation : ElementMappingBuilder, MelmeTro.RSBOperation, MelmeTro.RSBCallback {
        internal MelmeTro.RSBContext Context;
        internal MelmeTro.RSBItem[] FeedItems;

        public string Info() {
            string result = "";
            return result;
        }

        /// <summary>
        /// All overrides go on a copy of the input item. The table name from the _query item is
        /// lower-cased, and getallelements is forced to FALSE after CopyFrom, so a caller value for
        /// it is replaced.
        /// </summary>
        public void Exec(MelmeTro.RSBContext context) {
            this.Context = context;

            MelmeTro.RSBItem input_item = this.Context.CreateItem();
            input_item.CopyFrom(this.Context.GetInputItem());

            ConnectionSettingsCopier.CopyConnectionSettings(this.Context, input_item);

            MelmeTro.RSBLanguageService service = (MelmeTro.RSBLanguageService)this.Context.GetService("language.service");
            MelmeTro.RSBItem table_item = service.GetItem("_query");

            input_item.SetAttr("query:table", table_item.GetAttr("table").ToLower());
            input_item.SetAttr("getallelements", "FALSE");
            this.FeedItems = this.Context.GetFeed(new AdoTableColumnsOperation(), input_item);
            ElementMappingBuilder.BuildElementMappings(this.Context, this.FeedItems, input_item, this);
        }

        /// <summary>
        /// Requires Exec to have set Context. The pushed item is the context's current item, not
        /// the argument.
        /// </summary>
        public void FireItem(MelmeTro.RSBItem item) {
            this.Context.PushItem();
        }
    }

    internal class ConnectionSettingsCopier {
        /// <summary>
        /// Attributes already on input_item win. A connection property fills a slot only when the
        /// slot is empty and the property is non-empty, while connectionobject is always
        /// overwritten.
        /// </summary>
        public static void CopyConnectionSettings(MelmeTro.RSBContext context, MelmeTro.RSBItem input_item) {
            MelmeTro.RSBLanguageService service = (MelmeTro.RSBLanguageService)context.GetService("language.service");
            MelmeTro.RSBItem connection_item = service.GetItem("_connection");
            input_item.SetAttr("connectionobject", connection_item.GetAttr("connectionobject"));
            FormatterHelpers.Ku(input_item, connection_item);
            if (string.IsNullOrEmpty(input_item.GetAttr("uri")) && !string.IsNullOrEmpty(connection_item.GetAttr("URI"))) {
                input_item.SetAttr("uri", connection_item.GetAttr("URI"));
            }

            if (string.IsNullOrEmpty(input_item.GetAttr("user")) && !string.IsNullOrEmpty(connection_item.GetAttr("User"))) {
                input_item.SetAttr("user", connection_item.GetAttr("User"));
            }

            if (string.IsNullOrEmpty(input_item.GetAttr("password")) && !string.IsNullOrEmpty(connection_item.GetAttr("Password"))) {
                input_item.SetAttr("password", connection_item.GetAttr("Password"));
            }

            if (string.IsNullOrEmpty(input_item.GetAttr("authscheme")) && !string.IsNullOrEmpty(connection_item.GetAttr("AuthScheme"))) {
                input_item.SetAttr("authscheme", connection_item.GetAttr("AuthScheme"));
            }

            if (string.IsNullOrEmpty(input_item.GetAttr("token")) && !string.IsNullOrEmpty(connection_item.GetAttr("OAuthAccessToken"))) {
                input_item.SetAttr("token", connection_item.GetAttr("OAuthAccessToken"));
            }

            if (string.IsNullOrEmpty(input_item.GetAttr("token_secret")) && !string.IsNullOrEmpty(connection_item.GetAttr("OAuthAccessTokenSecret"))) {
                input_item.SetAttr("token_secret", connection_item.GetAttr("OAuthAccessTokenSecret"));
            }

            if (string.IsNullOrEmpty(input_item.GetAttr("client_id")) && !string.IsNullOrEmpty(connection_item.GetAttr("OAuthClientId"))) {
                input_item.SetAttr("client_id", connection_item.GetAttr("OAuthClientId"));
            }

            if (string.IsNullOrEmpty(input_item.GetAttr("client_secret")) && !string.IsNullOrEmpty(connection_item.GetAttr("OAuthClientSecret"))) {
                input_item.SetAttr("client_secret", connection_item.GetAttr("OAuthClientSecret"));
            }

        }
    }
}
