using System;

namespace RssFormatters
{
  sealed class CacheEntry
  {
    public long Timestamp;
    public object Value;

    /// <summary>
    /// Returns true if the cache item is expired.
    /// </summary>
    /// <param name="expireTime">How old the item needs to be before we consider it expired.</param>
    /// <returns>true if the item is expired; otherwise false.</returns>
    public bool IsExpired(int expireTime) {
      // Both stamps come from Clock.R(), so the age is in Clock.R() units and is compared against
      // expireTime * 1000; an expireTime of 30 means an age above 30000.
      long seconds = Clock.R() - Timestamp;
      // The product is long arithmetic, so large expireTime values do not overflow. An age
      // exactly equal to the limit still counts as fresh.
      bool bTmp = (seconds > expireTime * 1000L);
      return bTmp;
    }
  }

  /// <summary>
  /// Three separate maps, so the same name cached as a list, an item and a raw item never collide.
  /// </summary>
  sealed class FeedCache
  {
    private void RemoveExpired(ResultMap<string, CacheEntry> mm, int expireTime) {
      // Every entry in the map is checked against the same expireTime.
      KeyEnumerator kmE = mm.u();
      while (kmE.KU()) {
        string strKey = (string)kmE.KK();
        CacheEntry cacheItem = mm.d(strKey);
        if (cacheItem.IsExpired(expireTime)) {
          mm.u(strKey);
        }
      }
    }

    public ItemList<MelmeTro.RSBItem> GetFeedList(string tableName, int expireTime) {
      // Keys are upper-cased on both get and set, so lookups ignore case. A null name throws here.
      CacheEntry cacheItem = feedLists.d(tableName.ToUpper());
      ItemList<MelmeTro.RSBItem> columns;
      // A missing entry and an expired one both yield null. An expired entry stays stored until a
      // purge.
      if (cacheItem != null && !cacheItem.IsExpired(expireTime))
        columns = (ItemList<MelmeTro.RSBItem>)cacheItem.Value;
      else
        columns = null;
      return (columns);
    }

    public void SetFeedList(string tableName, ItemList<MelmeTro.RSBItem> aCols) {
      CacheEntry cacheItem = new CacheEntry();
      cacheItem.Value = aCols;
      // Storing again under the same name replaces the entry and restarts its age.
      cacheItem.Timestamp = Clock.R();
      feedLists.R(tableName.ToUpper(), cacheItem);
    }

    public MelmeTro.RSBItem GetItem(string procName, int expireTime) {
      CacheEntry cacheItem = items.d(procName.ToUpper());
      MelmeTro.RSBItem procedure;
      if (cacheItem != null && !cacheItem.IsExpired(expireTime))
        procedure = (MelmeTro.RSBItem)cacheItem.Value;
      else
        procedure = null;
      return (procedure);
    }

    public void SetItem(string procName, MelmeTro.RSBItem proc) {
      CacheEntry cacheItem = new CacheEntry();
      cacheItem.Value = proc;
      cacheItem.Timestamp = Clock.R();
      items.R(procName.ToUpper(), cacheItem);
    }

    public MelmeTro.RSBItem GetRawItem(string funcName, int expireTime) {
      CacheEntry cacheItem = rawItems.d(funcName.ToUpper());
      MelmeTro.RSBItem procedure;
      if (cacheItem != null && !cacheItem.IsExpired(expireTime))
        procedure = (MelmeTro.RSBItem)cacheItem.Value;
      else
        procedure = null;
      return (procedure);
    }

    public void SetRawItem(string funcName, MelmeTro.RSBItem func) {
      CacheEntry cacheItem = new CacheEntry();
      cacheItem.Value = func;
      cacheItem.Timestamp = Clock.R();
      rawItems.R(funcName.ToUpper(), cacheItem);
    }

    /// <summary>
    /// Sweeps all entries from all internal caches that are expired.
    /// </summary>
    /// <param name="expireTime">How old the item needs to be before we consider it expired.</param>
    public void PurgeAll(int expireTime) {
      RemoveExpired(feedLists, expireTime);
      RemoveExpired(items, expireTime);
      RemoveExpired(rawItems, expireTime);
    }

    private ResultMap<string, CacheEntry> feedLists = new ResultMap<string, CacheEntry>();
    private ResultMap<string, CacheEntry> items = new ResultMap<string, CacheEntry>();
    private ResultMap<string, CacheEntry> rawItems = new ResultMap<string, CacheEntry>();
  }
}
