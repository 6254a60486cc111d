/*
 * Collects feed items into a node list and can keep a file copy of them for later runs. Render
 * either pulls items live from the IFeedSource, or reloads them from the cache file through
 * ReadCache. For a live read, the instance is pushed as the context's output sink, so WriteItem
 * receives a clone of each item. In new-items mode it compares live items with cached ones, keeps
 * only unseen items, and writes the grown list of keys back through WriteCache. Index 0 of the
 * lists Render builds is a header node, and items start at index 1.
 */
using System;
using System.Data;
using System.Data.RSSBus;
using System.IO;

namespace Sage50Connector {
  class FeedCache : IOutputSink {
		
    // ********** master stuff

    public static int CacheModeFile = 1;
    public static int ModeLive = 1;
    public static int ModeCache = 2;
    public static int ModeNewItems= 0;
    public static int CacheModeNone   = 0;

    public string CachedDate=null;
    public string CacheFile=null;
    /// <summary>
    /// Only CacheModeFile makes ReadCache load anything; with the default, a cache read leaves the
    /// list unchanged.
    /// </summary>
    public int CacheMode = CacheModeNone;
    /// <summary>
    /// When true, items lacking guids on either side can still match on rss:link, and link values
    /// are also stored in new-item keys.
    /// </summary>
    public bool MatchLinks=false;
    NodeList items = new NodeList();
    /// <summary>
    /// ModeLive and ModeNewItems fetch from the source, ModeCache reads only the file, and
    /// ModeNewItems also filters the fetched items against the cache.
    /// </summary>
    public int Mode = ModeLive;
    public XmlNode2 Header = null;
    
    NodeList liveItems = new NodeList();
    IFeedSource source = null;

    public int Option = 0;

    string url="";
    /// <summary>
    /// When true, the caller's parameters stay in effect during the live read, and ReadCache
    /// validates the URL with the current item's query string appended.
    /// </summary>
    public bool InheritParameters = false;

    public FeedCache(string type, string url) {
      this.url=url;
      source=FeedUtils.CreateSource(type,url);
    }
    
    public FeedCache(ExecutionContext context, string name, IOperation operation) {
      source=new OperationFeedSource(operation);
    }

    /// <summary>
    /// Guids take priority: when both items carry one, they alone decide, so guids a and b give
    /// false even if the links are equal. Links decide only when both exist and matchLinks is set;
    /// in every other case the items do not match.
    /// </summary>
    bool IsSameItem(XmlNode2 first, XmlNode2 second, bool matchLinks) {
      string firstGuid=first.FindValue("rss:guid", false);
      string secondGuid=second.FindValue("rss:guid", false);
      string firstLink=first.FindValue("rss:link", false);
      string secondLink=second.FindValue("rss:link", false);
      
      if((firstGuid != null) && (secondGuid != null)) return firstGuid.Equals(secondGuid);
      if((firstLink != null) && (secondLink != null) && matchLinks) return firstLink.Equals(secondLink);
      return false;
    }

    public void WriteItem(ExecutionContext context, XmlNode2 item) {
      // Stores a clone rather than the node instance the source passes in.
      XmlNode2 copy=XmlNode2.Clone(item, false);
      items.AddItem(copy);
    }

    public NodeList GetItems() {
      return items;
    }

    public void Render(ExecutionContext context) {
      if((Mode == ModeNewItems) || (Mode == ModeLive)) {
	XmlNode2 input=new XmlNode2();
	Header=new XmlNode2();
	context.PushItem(input);
	context.PushHeader(Header);
	
	try {
	  // A fresh empty parameters node hides the caller's parameters from the source unless
	  // InheritParameters is set.
	  if(!InheritParameters) {
	    context.PushParameters(new XmlNode2());
	  }
	  context.PushOutput(this);
	  source.ReadFile(context, false);
	  // The header filled during the read is put in front, so items occupy index 1 onward.
	  items.InsertAt(Header, 0);
	} finally {
	  // Pops run in finally so the context stacks are restored even when the source throws.
	  context.PopOutput();
	  context.PopHeader();
	  context.PopItem();
	  if(!InheritParameters) {
	    context.PopParameters();
	  }
	}
      } else if(Mode==ModeCache) {
	ReadCache(context);
      }
      NodeList known=null;
      if(Mode == ModeNewItems) {
	// Swaps lists so ReadCache appends cached entries into an empty list, which becomes known; the
	// result list then starts with the live header.
	liveItems=items;
	items=new NodeList();
	ReadCache(context);
	known=items;
	items=new NodeList();
	items.InsertAt(liveItems.GetAt(0), 0);
	
	XmlNode2 knownHeader=new XmlNode2();
	// The cached header is replaced by a fresh one with an empty rss:treatas attribute before the
	// known list is written back.
	knownHeader.SetAttribute("rss:treatas", "");
	if(known.GetCount() > 0) {
	  known.Remove(0);
	}
	known.InsertAt(knownHeader, 0);
	
	// Each live item is searched in known from its own index forward, then from index-1 back to 1,
	// so an item that kept its position is found first. Example: live item 3 checks known[3] to
	// the end, then known[2] and known[1].
	for(int index=1;index<liveItems.GetCount();index++) {
	  XmlNode2 item=(XmlNode2)liveItems.GetAt(index);
	  bool found=false;
	  int position=index;
	  for(;position<known.GetCount();position++) {
	    if(IsSameItem(item, (XmlNode2)known.GetAt(position), MatchLinks)) {
	      found=true;
	      break;
	    }
	  }
	  if(!found) {
	    position=index-1;
	    for(;((position>=1) && (position<known.GetCount()));position--) {
	      if(IsSameItem(item, (XmlNode2)known.GetAt(position), MatchLinks)) {
		found=true;
		break;
	      }
	    }
	  }
	  // An unseen item goes to the output, and a key node with its guid (and link, when
	  // MatchLinks) is added to known so it counts as seen next run; an item with neither key is
	  // output but not remembered.
	  if(!found) {
	    items.Add(item);
	    XmlNode2 key=new XmlNode2();
	    bool hasKey=false;
	    if(item.GetValue("rss:guid") != null) {
	      key.AddValue("rss:guid", item.GetValue("rss:guid"));
	      hasKey=true;
	    }
	    if((item.GetValue("rss:link") != null) && MatchLinks) {
	      key.AddValue("rss:link", item.GetValue("rss:link"));
	      hasKey=true;
	    }
	    if(hasKey) {
	      known.Add(key);
	    }
	  }
	}
      }

      // Live mode saves the full fetched list, new-items mode saves the known keys rather than the
      // filtered output, and cache mode writes nothing.
      if(CacheFile != null) {
	if(Mode == ModeLive) {
	  WriteCache(context, items, CacheFile);
	} else if(Mode == ModeNewItems) {
	  WriteCache(context, known, CacheFile);
	}
      }
    }

    /// <summary>
    /// Appends the item's query string after a question mark only when it is non-empty.
    /// </summary>
    string BuildUrl(string address, XmlNode2 item) {
      string result=address;
      string query=FeedUtils.BuildQueryString(item);
      
      if(!query.Equals("")) {
	result = result + "?" + query;
      }
      return result;      
    }

    public XmlNode2 GetItem(int index) {
      // Any exception from the lookup or the cast, such as an index past the end, yields null.
      try {
	return (XmlNode2)items.GetAt(index);
      } catch(Exception) {
      }
      return null;
    }

    public int GetCount() {
      int count=items.GetCount();
      return count;
    }

    // ********** privates

    void ReadCache(ExecutionContext context) {
      // The feed address is validated before the cache file is touched, whatever the cache mode.
      if(InheritParameters) {
	FeedUtils.ValidateUrl(BuildUrl(url, context.GetCurrentItem()));
      } else {
	FeedUtils.ValidateUrl(url);
      }

      if(CacheMode == FeedCache.CacheModeFile) {
	if(CacheFile == null) throw new ParseException("rsb:cache", "A file name should be specified to use feed caching.");
	FileTimestamp timestamp=new FileTimestamp(CacheFile);
	// Nothing is read when the file is missing, and CachedDate keeps its earlier value.
	if(timestamp.Exists()) {
	  // The file timestamp is formatted with the RFC 1123 'r' pattern.
	  CachedDate=new DateTime(timestamp.GetTicks()).ToString("r");
	  try {
	    XmlNode2 input=context.GetInput();
	    XmlNode2 header=new XmlNode2();
	    context.PushHeader(header);
	    context.PushItem(input);
	    context.PushOutput(this);
	    string path=CacheFile;
	    if(path.IndexOf("://") == -1) {
	      path="file://" + path;
	    }
	    FileFeedSource fileSource=new FileFeedSource(path, true);
	    fileSource.ReadFile(context, false);
	    // Cached entries arrive through WriteItem while this instance is the output; the header
	    // read from the file is then stored at index 0.
	    items.PutAt(0, header);
	  } finally {
	    context.PopItem();
	    context.PopHeader();
	    context.PopOutput();
	  }
	}
      }
    }
    /// <summary>
    /// Does nothing for a null or empty list. Index 0 supplies the header, stamped with the current
    /// time as rsb:cached_date, and entries from index 1 on go through a CacheWriter. I/O failures
    /// become a ParseException, a ParseException while writing is recorded through WriteError, and
    /// the footer and close run in finally with close errors ignored.
    /// </summary>
    public static void WriteCache(ExecutionContext context, NodeList list, string fileName) {
      if(list == null) return;
      if(list.GetCount() == 0) return;
      if(fileName == null) throw new ParseException("rsb:cache", "A file name should be specified to use feed caching.");
      XmlNode2 header=(XmlNode2)list.GetAt(0);
      String date = System.DateTime.Now.ToString("r");
      IResourceLoader loader=(IResourceLoader)context.GetService(ResourceKeys.ResourceLoader);
      IStream stream=null;
      CacheWriter writer=null;
      try {
	header.SetAttribute("rsb:cached_date", date != null ? date : "");
	stream=(IStream)loader.Open(fileName, "wf", true);
	writer=new CacheWriter();
	writer.Header=header;
	writer.Output=stream;
	for(int index=1;index<list.GetCount();index++) {
	  writer.WriteItem(null, (XmlNode2)list.GetAt(index));
	}
      } catch(System.IO.IOException ioError) {
	  throw new ParseException("rsb:cache", "Failed to cache the feed due to the following error. " + ExceptionFormatter.GetMessage(ioError));
      } catch(ParseException parseError) {
	if(writer != null) {
	  writer.WriteError(null, parseError);
	}
      } finally {
	if(writer != null) {
	  writer.WriteFooter(null);
	}
	if(stream != null) {
	  try { stream.Close(); } catch(Exception) {}
	}
      }
    }
  }
}
