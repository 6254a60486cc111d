using System;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;

namespace CertStore {
//<Class ID="1" Name="FeedResponder">
//  <Description>
//    type of results we want in our feed docuemnt
//  </Description>
//</Class>
//<Source Lang="C#">

/// <summary> type of results we want in our feed docuemnt
/// </summary>
internal sealed class FeedResponder : IFeedWriter
{
	
  /// <summary> the callback for incrementally receiving items 
  /// </summary>
  private MelmeTro.RSBCallback callback = null;
	
  /// <summary> simple flag to mark the initializing of the format
  /// </summary>
  private bool initialized = false;
	
  /// <summary> if an exception has occured, this item keeps track of it for the format
  /// </summary>
  private MelmeTro.RSBException pendingError = null;
	
  /// <summary> the actual class that is formatting the feed
  /// </summary>
  private FeedWriterBase formatter = null;
	
  /// <summary> used when batched is the argument and it contains the whole feed
  /// </summary>
  private ItemList collectedItems = null;
	
  /// <summary> The key to the operation from the request
  /// </summary>
  private ResourceTypeInfo operation = null;
	
  /// <param name="callback">the callback for the incremental response
  /// </param>
  public FeedResponder(MelmeTro.RSBCallback callback)
  {
    this.callback = callback;
  }
	
  /// <summary> set if format is batch requiring all items to be in a vector
  /// </summary>
  /// <param name="collect">true for batched mode
  /// </param>
  public void SetCollecting(bool collect)
  {
    if (collect)
    {
      collectedItems = new ItemList();
    }
  }
	
  /// <summary> 
  /// </summary>
  /// <returns> the set of items within the batch store (batch mode)
  /// </returns>
  public ItemList GetCollectedItems()
  {
    ItemList items = collectedItems;
    return items;
  }
	
  /// <param name="context">set of options
  /// </param>
  /// <param name="item">an populated item
  /// </param>
  /// <exception cref="RSBException">if anything goes awry
  /// </exception>
  public void EmitItem(ItemStore context, Record item)
  {
    if (!initialized)
    {
      if (this.callback == null)
      {
        // This represents the first send in this scheme, we need
        // a little more information then we can get on creation
        // (specifically the presentation.type)
        this.CreateFormatter(context);
      }
      // Look for and remember the operation we are performing.  Since the
      // control will want to know what went on.
      Record query = context.GetQueryItem();
      // We use an attribute from the service query to remember the operation performed
      string operationName = query.GetAttr("_opname", false);
      if ( ! (operationName == null) )
      {
        operation = (ResourceTypeInfo) context.Request.Operations.Get(operationName);
      }
      if ( ! (operation == null) )
      {
        operation.ApplyQuery(query);
      }
      if ( ! (formatter == null) )
      {
        initialized = true;
        formatter.Initialize(context);
      }
    }
    // If we are keeping the styling elements, put them back in
    Record styledItem = null;
    if (context.Request.KeepStyling)
    {
      styledItem = new Record(item.Name);
      styledItem.SetAttributes(item.GetAllAttributes());
      styledItem.SetParams(item.GetParams());
      item.RemoveAttrs("*");
    }
    // Add the item to the batch
    if (collectedItems != null)
    {
      if (styledItem == null)
      {
        Record copy = new Record();
        copy.CopyFrom(item, false);
        ItemAdapter adapter = new ItemAdapter(copy);
        collectedItems.Add(adapter);
      }
      else
      {
        collectedItems.Add(styledItem);
      }
    }
    // We are going to incrementally return the item all back to callback
    if (this.callback != null)
    {
      ItemAdapter adapter = null;
      if (styledItem == null)
      {
        adapter = new ItemAdapter(item);
      }
      else
      {
        adapter = new ItemAdapter(styledItem);
      }
      this.callback.FireItem(adapter);
    }
    // Without a callback the item goes straight to the formatter
    else
    {
      if (formatter != null)
      {
        formatter.WriteEntry(context, item);
      }
    }
  }
	
  /// <param name="context">the current context
  /// </param>
  /// <exception cref="RSBException">any output or parsing error
  /// </exception>
  public void Flush(ItemStore context)
  {
    if (!initialized)
    {
      if (this.callback == null)
      {
        this.CreateFormatter(context);
      }
      if (formatter != null)
      {
        initialized = true;
        formatter.Initialize(context);
      }
    }
    if ( ! (pendingError == null || formatter == null) )
    {
      this.ReportError(context, pendingError);
    }
    if (formatter != null)
    {
      formatter.WriteFeed(context);
    }
  }
	
  /// <param name="context">the current state
  /// </param>
  /// <exception cref="RSBException">if pagesize administrivia retrieval goes awry
  /// </exception>
  private void CreateFormatter(ItemStore context)
  {
    if (formatter == null && context.Response != null)
    {
      string format = context.Request.Format;
      if (format != null && !format.Equals(""))
      {
        if (format.Equals("html"))
        {
          formatter = new HtmlFeedWriter();
        }
        else if (format.Equals("json"))
        {
          formatter = new JsonOutputWriter();
        }
        else if (format.Equals("jsonp"))
        {
          formatter = new JsonpFeedWriter();
        }
        else if (format.Equals("atom"))
        {
          formatter = new AtomOutputWriter();
        }
        else if (format.Equals("rss"))
        {
          formatter = new RssOutputWriter();
        }
        else if (format.Equals("iqy"))
        {
          formatter = new RawFeedWriter();
        }
        else if (format.Equals("infoxml"))
        {
          formatter = new RawFeedWriter();
        }
        else if (format.Equals(ServiceNames.RawFormat))
        {
          formatter = new RawFeedWriter();
        }
        else if (format.Equals("console"))
        {
          formatter = new ConsoleFeedWriter();
        }
        else if (format.Equals(ServiceNames.DocumentFormat))
        {
          formatter = new DocumentFeedWriter();
        }
        else if (format.Equals("wsdl"))
        {
          formatter = new RawFeedWriter();
        }
        else if (format.Equals("googlegadgetinfo"))
        {
          formatter = new RawFeedWriter();
        }
        else if (format.Equals("csv") || format.Equals("tsv"))
        {
          formatter = new DelimitedFeedWriter();
        }
        else if (format.Equals("soap"))
        {
          formatter = new SoapFeedWriter();
        }
        else if (format.Equals(ServiceNames.ODataAtomFormat))
        {
          formatter = new AtomFeedWriter();
        }
        else if (format.Equals(ServiceNames.ODataJsonFormat))
        {
          formatter = new JsonFeedWriter();
        }
        else if (format.Equals(ServiceNames.ServiceDocumentFormat))
        {
          formatter = new ServiceDocumentWriter();
        }
        else if (format.Equals(ServiceNames.JsonServiceDocumentFormat))
        {
          formatter = new JsonServiceDocumentWriter();
        }
        else if (format.Equals(ServiceNames.MetadataFormat))
        {
          formatter = new MetadataDocumentWriter();
        }
        else if (format.Equals(ServiceNames.NetClientFormat) || format.Equals(ServiceNames.AjaxFormat))
        {
          // For the netclientGetResource style transforms we want to
          // strip out everything in the document.  Also respond for
          // AJAX.NET calls
          formatter = new RawFeedWriter();
        }
        else
        {
          // Attempting to load a custom feed
          MelmeTro.RSBFeedFormatter customFormatter = null;
          try
          {
            customFormatter = context.LoadFormatter(format);
          }
          catch (System.Exception)
          {
          }
          if (customFormatter != null)
          {
            formatter = new CustomFeedWriter(customFormatter);
          }
          // Use the soon to be classic rss as the plan B transform
          else
          {
            pendingError = new MelmeTro.RSBException("format", "Feed formatter " + format + " could not be found. Using rss to report error.");
          }
        }
        if (formatter == null)
        {
          formatter = new RssOutputWriter();
          context.Request.Format = "rss";
        }
        XmlUtil.PrepareResponse(context);
      }
    }
  }
	
  /// <param name="context">the context to the request
  /// </param>
  /// <param name="error">the error we ran into
  /// </param>
  /// <exception cref="RSBException">any errors
  /// </exception>
  public void ReportError(ItemStore context, MelmeTro.RSBException error)
  {
    if (!initialized)
    {
      if (this.callback == null)
      {
        this.CreateFormatter(context);
      }
      if (formatter != null)
      {
        initialized = true;
        formatter.Initialize(context);
      }
    }
    if (formatter != null)
    {
      formatter.HandleError(context, error);
    }
    else
    {
      throw error;
    }
  }
}

//</Source>
}
