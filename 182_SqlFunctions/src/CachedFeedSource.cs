namespace SqlFunctions
{
    /// <summary>
    /// Loads a saved feed from the cache and writes its rows back to the response
    /// </summary>
    /// <remarks>
    /// The rows of the saved feed are written back to the output of the current request
    /// </remarks>
    internal sealed class CachedFeedSource : DataSource
    {
        private string url;
        private string relativePath;
        private string basePath;

        public CachedFeedSource(string basePath) {
            this.basePath = basePath;
            this.relativePath = "";
        }

        public void SetRelativePath(string relativePath) {
            this.relativePath = relativePath;
        }

        /// <summary>
        /// Loads the saved feed and writes its rows
        /// </summary>
        public void LoadCachedFeed(RequestContext context, bool flag) {

            this.url = this.basePath + this.relativePath;
            FeedCache cache = null;
            ObjectList items = null;
            string path = "";
            int mode = 0;

            // Load the file...
            if (this.url.IndexOf("rsbcache://local/mem/") != -1) {
                items = (ObjectList)context.scratchItems.JY(this.url);
            }
            else if (this.url.IndexOf("rsbcache://local/disk/") != -1) {
                path = StringUtil.JY(this.url, "rsbcache://local/disk/".Length);
                mode = FeedCache.ModeNew;

                // Create the cache...
                cache = new FeedCache((string)context.nameStack.Jv(), EngineHelpers.DecodeParameter(path));
                cache.CacheMode = mode;
                cache.FeedMode = FeedCache.ModeMerge;
                cache.Process(context);
                items = cache.GetItems();
            }
            else { throw new ScriptException("rsb:saved_feed", "The URL specified '" + this.url + "', is not a valid MelmeTro saved feed URL."); }

            if (items != null) {
                if (items.ItemCount() > 0) {
                    // Insert the first row into the current output item.
                    DataItem output = context.GetTopOutput();
                    DataItem meta = context.GetTopMeta();
                    output.CopyFrom((DataItem)items.GetItem(0), true);

                    for (int index = 1; index < items.ItemCount(); index++) {
                        DataItem row = (DataItem)items.GetItem(index);
                        meta.SelectAttributes("*");
                        meta.CopyFrom(row, true);
                        context.FlushToWriter(meta); //Sets the cx-row-item
                    }
                }
            }
            else {
                throw new ScriptException("rsb:saved_feed", "The feed '" + this.url + "' is not one of the saved feeds.");
            }
        }

        /// <summary>
        /// Info is not available for cache objects
        /// </summary>
        public OperationDescriptor GetFeedInfo(RequestContext context) {
            throw new ScriptException("info_not_available", "Info is not available for cached calls.");
        }
    }
}
