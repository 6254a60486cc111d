/*
 * Turns a Google Data Atom response into RSB outputs and items. GetAtomResponse wraps the client's
 * last response in an RssXmlNavigator held in _xmlUtils, then walks the root's child nodes with
 * ProcessNode. ProcessNode recurses through GetChildNodes and writes element values, attributes
 * (via ProcessAttributes) and link hrefs. A single entry becomes one item; in a feed, each entry
 * becomes its own item, and nodes outside entries are gathered into a table that is repeated as
 * feed_ outputs on every later entry. ProcessNode and ProcessAttributes depend on _xmlUtils having
 * been set by GetAtomResponse first.
 */
namespace MelmeTro.GoogleOps
{
  using System;
  using System.Data;
  using App.Pairs;

  public class DataCore : Core
  {
    /// <summary>
    /// Static info fragments that operations' Info methods append to their rsb:info descriptions.
    /// </summary>
    protected internal static String IN_SERVICE = @"<input name=service desc='The service identifier to authenticate with (i.e. blogger, cl, writely, etc.). Refer to Google Data API documentation for details.' required='true'/>";

    protected internal static String IN_URL = "<input name=url desc='The endpoint URL to submit gdata requests to.' required='true' />";
    protected internal static String OUT_ID = "<output name=id desc='The identifier of the entry.'/>";
    protected internal static String OUT_TITLE = "<output name=title desc='The title of the entry.'/>";
    protected internal static String OUT_UPDATED = "<output name=updated desc='The last updated date and time of the entry.'/>";
    protected internal static String OUT_EDITURI = "<output name=editlink desc='The edit link for the entry. Used for subsequent updating and/or deleting.'/>";
    /// <summary>
    /// Navigator over the current response; it is replaced on each GetAtomResponse call, and its
    /// selected path moves with every ProcessNode call.
    /// </summary>
    protected internal RssXmlNavigator _xmlUtils = null;

    public DataCore()
    {
    }

    protected internal void GetAtomResponse(RSBContext ctx, String title, String description)
    {
      QueryParameters dataTable = new QueryParameters();
      QueryParameters atts;
      EntryList xPath;
      bool isEntry;

      if (ApiHelper.IsNullOrEmpty(title))
      {
        title = "Google Data Entry";
      }

      // An empty description is normalized to null before it reaches PushItem.
      if (ApiHelper.IsNullOrEmpty(description))
      {
        description = null;
      }

      _xmlUtils = new RssXmlNavigator(ctx, Client.GetResponse());

      xPath = _xmlUtils.SelectNodes(_xmlUtils.GetRootPath(), "");
      isEntry = false;

      // The root path decides the shape: a root starting with "/entry" is a single entry, and
      // anything else is treated as a feed of entries.
      if (_xmlUtils.GetRootPath().StartsWith("/entry"))
      {
        isEntry = true;
      }

      if (isEntry)
      {
        // Attributes of the entry element itself become plain outputs before its child nodes are
        // processed.
        atts = _xmlUtils.ReadNameValues("/entry");
        foreach (String key in atts.Keys)
        {
          ctx.SetOutput(key, (String)atts.Get(key));
        }

        for (int i = 0; i < xPath.Count; i++)
        {
          ProcessNode(ctx, (String)xPath.Get(i), null, null);
        }
        ctx.PushItem(title, description);
      }
      else
      {
        int entries = 0;

        for (int i = 0; i < xPath.Count; i++)
        {
          _xmlUtils.SelectPath((String)xPath.GetByNo(i));

          if (_xmlUtils.GetCurrentNodeName().ToLower().Equals("entry"))
          {
            // entries counts the entry elements seen so far and gives the 1-based index for
            // "/feed/entry[n]"; the second entry, for instance, reads its attributes from
            // "/feed/entry[2]" and is pushed with title + " 2".
            entries++;
            atts = _xmlUtils.ReadNameValues("/feed/entry[" + entries + "]");
            foreach (String key in atts.Keys)
            {
              ctx.SetOutput(key, (String)atts.Get(key));
            }

            EntryList children = _xmlUtils.SelectNodes((String)xPath.GetByNo(i), "");

            for (int j = 0; j < children.Count; j++)
            {
              ProcessNode(ctx, (String)children.Get(j), null, null);
            }

            // Feed-level values collected before this entry are repeated on it with a "feed_"
            // prefix; attribute lists become indexed outputs, and element values become single
            // outputs.
            foreach (String key in dataTable.Keys)
            {
              if (dataTable.Get(key) is EntryList)
              {
                EntryList al = (EntryList)dataTable.Get(key);
                for (int k = 0; k < al.Count; k++)
                {
                  ctx.SetOutput("feed_" + key + "#", (String)al.GetByNo(k));
                }
              }
              else
              {
                ctx.SetOutput("feed_" + key, (String)dataTable.Get(key));

              }
            }

            ctx.PushItem(title + " " + entries, description);
          }
          else
          {
            // Non-entry nodes in a feed go into dataTable instead of outputs, so they reach only
            // the entries that come after them.
            ProcessNode(ctx, (String)xPath.GetByNo(i), null, dataTable);
          }
        }
      }
    }

    protected internal void GetChildNodes(RSBContext ctx, EntryList startNode, String parent, QueryParameters dataTable)
    {
      for (int i = 0; i < startNode.Count; i++)
      {
        ProcessNode(ctx, (String)startNode.Get(i), parent, dataTable);
      }
    }

    /// <summary>
    /// With dataTable null this sets indexed outputs (name#); otherwise it stores the values in
    /// dataTable. Names are the node name prefixed by the parent name and '_', so name under author
    /// gives author_name.
    /// </summary>
    protected internal void ProcessNode(RSBContext ctx, String xPath, String parent, QueryParameters dataTable)
    {
      _xmlUtils.SelectPath(xPath);
      String sName = _xmlUtils.GetCurrentNodeName();
      String val = _xmlUtils.GetValue();

      String prefix = "";
      if (parent != null)
      {
        prefix = parent + "_";
      }

      // An RSBException while reading a node is swallowed, so that node is skipped and processing
      // moves on to the next one.
      try
      {
        // Nodes with child elements contribute their attributes and then recurse, passing only the
        // current node name as parent, so prefixes are one level deep.
        if (_xmlUtils.ElementCount() > 0)
        {
          ProcessAttributes(ctx, xPath, prefix + sName, dataTable);
          this.GetChildNodes(ctx, _xmlUtils.SelectNodes(xPath, ""), _xmlUtils.GetCurrentNodeName(), dataTable);
        }
        else
        {
          if (!ApiHelper.IsNullOrEmpty(_xmlUtils.GetValue()))
          {
            if (dataTable == null)
            {
              // If the value is not null, push the column
              ctx.SetOutput(ApiHelper.RemoveInvalidChars(prefix + sName) + "#", val);
            }
            else
            {
              dataTable.Put(ApiHelper.RemoveInvalidChars(prefix + sName), val);
            }

            ProcessAttributes(ctx, xPath, prefix + sName, dataTable);
          }
          else if (sName.Equals("link"))
          {
            // Links without text are named from their rel attribute. rel "alternate" gives
            // "alternatelink", and a rel such as "ns#feed" keeps the part after '#' and gives
            // "feedlink". rel "replies" with type "application/atom+xml" gives
            // "repliesatomxmllink". The href becomes the value.
            QueryParameters um = _xmlUtils.ReadNameValues(xPath);
            if (um.ContainsKey("rel"))
            {
              sName = (String)um.Get("rel");
              if (sName.Equals("replies"))
              {
                String sTmp = (String)um.Get("type") ?? "";
                if (sTmp.IndexOf("/") > -1)
                {
                  sTmp = StringHelper.Substring(sTmp, sTmp.LastIndexOf('/') + 1);
                }
                sName += sTmp.Replace("+", "");
              }

              if (sName.IndexOf("#") > -1)
              {
                sName = StringHelper.Substring(sName, sName.LastIndexOf('#') + 1);
              }
              sName = sName + "link";
            }

            val = (String)um.Get("href");

            if (dataTable == null)
            {
              ctx.SetOutput(ApiHelper.RemoveInvalidChars(prefix + sName) + "#", val);
            }
            else
            {
              dataTable.Put(ApiHelper.RemoveInvalidChars(prefix + sName), val);
            }
          }
          else
          {
            ProcessAttributes(ctx, xPath, prefix + sName, dataTable);
          }
        }
      }
      catch (RSBException)
      {
      }
    }

    protected internal void ProcessAttributes(RSBContext ctx, String xPath, String prefix, QueryParameters dataTable)
    {
      QueryParameters atts = _xmlUtils.ReadNameValues(xPath);

      //create attributes
      foreach (String key in atts.Keys)
      {
        String value = (String)atts.Get(key);
        if (dataTable == null)
        {
          ctx.SetOutput(ApiHelper.RemoveInvalidChars(prefix + "_" + key) + "#", value);
        }
        else
        {
          String tmp = ApiHelper.RemoveInvalidChars(prefix + "_" + key);

          // With a dataTable, values under the same attribute name are collected into one
          // EntryList, so repeated attributes across nodes keep every value.
          if (dataTable.Get(tmp) != null)
          {
            EntryList al = (EntryList)dataTable.Get(tmp);
            al.Add(value);
          }
          else
          {
            EntryList al = new EntryList();
            al.Add(value);
            dataTable.Put(ApiHelper.RemoveInvalidChars(prefix + "_" + key), al);
          }
        }
      }
    }
  }
}
