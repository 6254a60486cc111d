/*
 * Runs a table query by turning the table's column metadata into element mappings over a copied
 * input item. ElementTableOperation.Exec copies the caller's input item and fills missing
 * connection, credential and OAuth attributes from the language service's _connection item through
 * ConnectionSettingsApplier. It names the table from the _query item and fetches column rows with
 * AdoTableColumnsOperation. It then passes those rows, with itself as callback, to
 * ElementPathMapper.ProcessElementMappings. Each item fired back is answered by pushing the
 * context's current item.
 */
namespace RssFormatters {
    using System;

    internal class ElementTableOperation : ElementPathMapper, MelmeTro.RSBOperation, MelmeTro.RSBCallback {
        internal MelmeTro.RSBContext Context;
        internal MelmeTro.RSBItem[] FeedItems;

        public string Info() {
            string result = "";
            return result;
        }

        /// <summary>
        /// Works on a copy, so the overrides below never touch the context's own input item. The
        /// table name is lower-cased. indexparentnodes and getallrepeatelementtags are set to FALSE
        /// after CopyFrom, so caller values for them are replaced.
        /// </summary>
        public void Exec(MelmeTro.RSBContext context) {
            this.Context = context;

            MelmeTro.RSBItem input_item = this.Context.CreateItem();
            input_item.CopyFrom(this.Context.GetInputItem());

            ConnectionSettingsApplier.ApplyConnectionSettings(this.Context, input_item);

            MelmeTro.RSBLanguageService service = (MelmeTro.RSBLanguageService)this.Context.GetService("language.service");
            MelmeTro.RSBItem table_item = service.GetItem("_query");
            input_item.SetAttr("query:table", table_item.GetAttr("table").ToLower());
            input_item.SetAttr("indexparentnodes", "FALSE");
            input_item.SetAttr("getallrepeatelementtags", "FALSE");
            this.FeedItems = this.Context.GetFeed(new AdoTableColumnsOperation(), input_item);
            ElementPathMapper.ProcessElementMappings(this.Context, this.FeedItems, input_item, this);
        }

        /// <summary>
        /// Depends on Exec having stored Context first. PushItem acts on the context, not on the
        /// item argument.
        /// </summary>
        public void FireItem(MelmeTro.RSBItem item) {
            this.Context.PushItem();
        }
    }

    internal class ConnectionSettingsApplier {
        /// <summary>
        /// Explicit inputs take precedence. Each of the eight fallbacks (URI, User, Password,
        /// AuthScheme, OAuthAccessToken, OAuthAccessTokenSecret, OAuthClientId, OAuthClientSecret)
        /// is copied only when the input attribute is empty and the connection property is not.
        /// connectionobject is copied unconditionally, before FormatterHelpers.Ku runs.
        /// </summary>
        public static void ApplyConnectionSettings(MelmeTro.RSBContext context, MelmeTro.RSBItem input_item) {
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
