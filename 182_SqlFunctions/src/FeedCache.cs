/*
 * Reads a feed from a data source and compares it against a previously cached copy kept in a file.
 * Process reads the feed through the source with this object registered as the context's writer,
 * so every entry arrives through AddItem into items. The channel item is placed at index 0 and
 * entries follow it. In the mode with value 0, Process loads the cache through LoadCache and keeps
 * only entries not already in the cache. It then writes the updated cache as key items, holding
 * guid and/or link, through WriteFeedToFile. Callers read the result through GetItems, GetItem and
 * ItemCount.
 */
using System; 

namespace SqlFunctions
{ 
internal sealed class FeedCache:IFeedWriter 
{ 
    /// <summary>
    /// ModeNew and ModeAll share the value 1, and ModeNone and ModeDefault share 0, so a test
    /// against one of them also matches the other.
    /// </summary>
    public static int  ModeNew = 1;
    public static int  ModeAll = 1;
    public static int  ModeMerge = 2;
    public static int  ModeNone = 0;
    public static int  ModeDefault = 0;

    public string  LastModified = null;
    public string  CacheFileName = null;
    public int  CacheMode = ModeDefault;
    public bool  CompareByLink = false;
    /// <summary>
    /// Filled through AddItem while a source is read. After Process, index 0 holds the channel item
    /// and later indexes hold feed entries.
    /// </summary>
    private ObjectList  items = new ObjectList();
    public int  FeedMode = ModeAll;
    public DataItem  CacheRoot = null;
    /// <summary>
    /// In the mode with value 0, this holds the freshly read items while items is reused to load
    /// the cache file.
    /// </summary>
    private ObjectList  previousItems = new ObjectList();
    private DataSource  source = null;
    public int  RunCount = 0;
    private string  feedUrl = "";
    /// <summary>
    /// When true, Process pushes no empty item, so the caller's top item stays current. LoadCache
    /// then builds its URL from that item's query string.
    /// </summary>
    public bool  UseCacheKey = false; 
    
    /// <summary>
    /// Writes the list as a feed file: item 0 is the channel and is stamped with rsb:cached_date in
    /// "r" (RFC 1123) form, and items from index 1 on become entries. A null or empty list writes
    /// nothing. A null file name throws only when there is something to write.
    /// </summary>
    public static void  WriteFeedToFile(RequestContext  context, ObjectList  feedItems, string  fileName)
    {
        if (feedItems != null && feedItems.ItemCount() != 0)
        {
            if (fileName == null)
                throw new ScriptException("rsb:cache", "A file name should be specified to use feed caching.");
            var  channel = (DataItem )feedItems.ItemAt(0);
            var  cachedDate = System.DateTime.Now.ToString("r");
            var  fileService = (IFileService )context.CreateService("file.service");
            StreamWrapper  stream = null; var  writer = (RssWriter ) null;
            try
            {
                channel.SetAttribute("rsb:cached_date", cachedDate ?? "");
                stream = (StreamWrapper )fileService.OpenRead(fileName, "wf", true); {
                writer = new RssWriter(); writer.channel = channel; writer.responseStream = stream;}
                for (int i = 1; (i < feedItems.ItemCount()); i++)
                    writer.WriteItem(null, (DataItem )feedItems.ItemAt(i));
            } catch (System.IO.IOException ioError) { throw new ScriptException("rsb:cache", "Failed to cache the feed due to the following error. " + CodedException.MessageOf(ioError)); }
            catch (ScriptException scriptError) 
            {
                if (writer != null)
                    writer.WriteError(null, scriptError);
            } finally
            {
                // Runs on success and on failure, so the feed document is ended and the stream
                // closed. An exception from Close is ignored so that it cannot replace the
                // original error.
                if (writer != null)
                    writer.WriteEnd(null);
                if (stream != null)
                {
                    try { stream.Close(); } catch (System.Exception){}
                }
            }
        }
    }
    /// <summary>
    /// Guid takes precedence: if both items have rss:guid, only the guids are compared. Links are
    /// compared only when compareLinks is set and neither guid pair is complete. Otherwise the
    /// result is false.
    /// </summary>
    private bool  IsSameItem(DataItem  first, DataItem  second, bool  compareLinks) {
        var  firstGuid = first.GetFirstValue("rss:guid", false);
        var  secondGuid = second.GetFirstValue("rss:guid", false);
        var  firstLink = first.GetFirstValue("rss:link", false);
        var  secondLink = second.GetFirstValue("rss:link", false); bool same; if ((firstGuid != null && secondGuid != null)) same = firstGuid.Equals(secondGuid); else if ((firstLink != null && (secondLink != null && compareLinks))) same = firstLink.Equals(secondLink); else same = false;
        return same; 
    }
    public FeedCache(string  handlerName, string  url) {
        feedUrl = url;
        source = EngineHelpers.CreateHandler(handlerName, url);
    }
    /// <summary>
    /// Reads through the given operation instead of a named handler. feedUrl stays "", so LoadCache
    /// works from an empty URL here.
    /// </summary>
    public FeedCache(RequestContext  context, string  name, IReportOperation  operation) {
        source = new OperationCommand(operation); 
    }
    /// <summary>
    /// Called by the source while Process has this object pushed as the writer. It appends the
    /// result of DataItem.Clone rather than the passed item.
    /// </summary>
    public void  AddItem(RequestContext  context, DataItem  item)
    {
        var  copy = DataItem.Clone(item, false);

        items.Append(copy);
    }
    public ObjectList  GetItems()
    {
        var  result = this.items;
        return result;
    }

    /// <summary>
    /// Modes 1 and 0 read the source fresh. Mode 2 only loads the cache into items.
    /// </summary>
    public void  Process(RequestContext  context)
    {
        if (FeedMode == ModeAll || FeedMode == ModeNone)
        {
            var  meta = new DataItem();
            this.CacheRoot = new DataItem();
            context.PushMeta(meta);
            // CacheRoot receives the channel-level output during the read and is then inserted at
            // index 0, ahead of the entries that AddItem appended.
            context.PushOutput(this.CacheRoot);
            try
            {
                if (!this.UseCacheKey)
                    context.PushItem(new DataItem());
                context.PushWriter(this);
                source.ReadFile(context, false);
                items.InsertAt(CacheRoot, 0);
            } finally { context.PopWriter(); context.PopMeta(); context.PopOutput(); 
                // The pops mirror the pushes in a finally block, so the context stack stays
                // balanced if ReadFile throws. The item is popped only when it was pushed.
                if (!this.UseCacheKey) context.PopItem(); }
        }
        else if (FeedMode == ModeMerge)
            this.LoadCache(context);
        ObjectList  cached = null;
        // Keeps only fresh entries that are absent from the cache. items ends with the fresh
        // channel plus the new entries, and cached gains a key item for each of them.
        if (this.FeedMode == ModeNone)
        {
            this.previousItems = this.items;
            this.items = new ObjectList();
            this.LoadCache(context);
            cached = this.items;
            this.items = new ObjectList();
            this.items.InsertAt(previousItems.ItemAt(0), 0);
            var  marker = new DataItem();
            // The marker replaces the loaded channel at index 0 of cached, so entry indexes in
            // both lists start at 1.
            marker.SetAttribute("rss:treatas", "");
            if (cached.ItemCount() > 0)
                cached.Remove(0);
            cached.InsertAt(marker, 0);
            for (int i = 1; (i < previousItems.ItemCount()); i++)
            {
                DataItem item = (DataItem )previousItems.ItemAt(i);
                bool found = false;
                // The search starts at the same position as the fresh entry and then scans back
                // toward 1. Example: fresh [ch, A, B], cache [ch, B]. A finds nothing and is
                // added, giving cached [marker, B, Akey]. B at i=2 misses Akey going forward but
                // finds B at j=1 going back, so it is skipped.
                for (int j = i; (j < cached.ItemCount()); j++)
                {
                    if (this.IsSameItem(item, (DataItem )cached.ItemAt(j), this.CompareByLink))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    for (int j = (i - 1); (j >= 1 && j < cached.ItemCount()); j--)
                    {
                        if (this.IsSameItem(item, (DataItem )cached.ItemAt(j), this.CompareByLink))
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    items.Add(item);
                    DataItem key = new DataItem();
                    bool hasKey = false;
                    if (item.GetAttribute("rss:guid") != null)
                    {
                        key.AssignAttribute("rss:guid", item.GetAttribute("rss:guid"));
                        hasKey = true;
                    }
                    if ((item.GetAttribute("rss:link") != null && this.CompareByLink))
                    {
                        key.AssignAttribute("rss:link", item.GetAttribute("rss:link"));
                        hasKey = true;
                    }
                    // An entry with neither a guid nor a usable link is still returned as new, but
                    // it gets no key. It will therefore appear as new again on the next run.
                    if (hasKey)
                        cached.Add(key);
                }
            }
        }
        if (this.CacheFileName != null)
        {
            // Mode 1 writes the full fresh feed. Mode 0 writes only the key list in cached. Mode 2
            // writes nothing.
            if (this.FeedMode == FeedCache.ModeAll)
                WriteFeedToFile(context, this.items, this.CacheFileName);
            else if (this.FeedMode == FeedCache.ModeNone)
                    WriteFeedToFile(context, cached, this.CacheFileName);
        }
    }
    /// <summary>
    /// Appends "?" and the item's query string only when that string is non-empty. Example:
    /// "feed.rss" with query "a=1" gives "feed.rss?a=1".
    /// </summary>
    private string  BuildCacheUrl(string  url, DataItem  item)
    {
        var  result = url;
        var  query = EngineHelpers.BuildQueryString(item);
        if (!query.Equals(""))
        {
            result = (result + ("?" + query));
        }
        var  full = result;
        return full;
    }
    /// <summary>
    /// Any failure, such as an index out of range, yields null instead of an exception.
    /// </summary>
    public DataItem  GetItem(int  index)
    {
        try
        {
            return (DataItem )this.items.ItemAt(index);
        } catch (System.Exception)
        {
            return null;
        }
    }

    public int ItemCount() {
        var  count = this.items.ItemCount();

        return count;
    }

    /// <summary>
    /// Loads the cache file into items through this object as the writer, then inserts the read
    /// channel at index 0. This happens only when CacheMode is 1 and the file exists; otherwise
    /// items is left unchanged.
    /// </summary>
    private void  LoadCache(RequestContext  context) {
        
        if (UseCacheKey) EngineHelpers.DecodeFormValue(this.BuildCacheUrl(feedUrl, context.GetTopItem()));
        else EngineHelpers.DecodeFormValue(feedUrl);

        if (this.CacheMode == FeedCache.ModeNew)
        {
            // A missing file name is an error only in this mode. A name that points to a file that
            // does not exist is not an error.
            if (this.CacheFileName == null)
                throw new ScriptException("rsb:cache", "A file name should be specified to use feed caching.");

            var  cacheFile = new FileHandle(this.CacheFileName);

            if (cacheFile.Exists())
            {
                // LastModified is derived from the file's last write value and formatted in "r"
                // form before the file is read.
                this.LastModified = new System.DateTime(cacheFile.LastWriteUnixMillis()).ToString("r");
                try
                {
                    var  meta = context.CreateItem();
                    var  channel = new DataItem();
                    context.PushOutput(channel);
                    context.PushMeta(meta);
                    context.PushWriter(this);
                    var  location = this.CacheFileName;
                    if (location.IndexOf("://") != -1)
                        location = ("file://" + location);
                    var  reader = new FileFeedSource(location, true);
                    reader.ReadFile(context, false);
                    items.InsertValue(0, channel);
                } finally                 {
                    context.PopOutput();
                    context.PopMeta();
                    context.PopWriter();
                }
            }
        }
    }
}
}
