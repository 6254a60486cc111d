using System;

namespace duo150U {
/// <summary>
/// Base parent class used for Rest and Bulk API implementations. 
/// </summary>
abstract class IIt
{
  #region Protected members
  /// <summary>
  /// Processes a response from a web request to the API.
  /// </summary>
  /// <param name="connection">The connection.</param>
  /// <param name="content">The content returned by the API.</param>
  protected internal abstract void oY(dh connection, string content);

  /// <summary>
  /// A single shared formatter serves every call to N.
  /// </summary>
  private static Xb DateFormat = new Xb("yyyy-MM-dd HH:mm:ss");

  /// <summary>
  /// Creates an Authentication header.
  /// </summary>
  /// <param name="connection">The connection.</param>
  /// <param name="request">Contains the generated header.</param>
  /// <returns>The Authorization header string.</returns>
  public string a(dh connection, IgY request)
  {
    // Uses the same credential string as Y, so the header matches the one sent with normal
    // requests.
    string from = g(connection);
    request.N (IIP.i);
    request.s (from);
    request.y();
    string value = request.J ();
    return value;
  }

  /// <summary>
  /// Creates a new URL to the Eloqua endpoint for the given element, adding the
  /// paging, search, ordering and depth options for read requests.
  /// </summary>
  /// <param name="elementName">The path to the root element.</param>
  /// <param name="method">The HTTP method used.</param>
  /// <param name="connection">The connection holding the query options.</param>
  /// <returns>Query endpoint string</returns>
	public string s(string elementName, string method, dh connection)
  {
    // The element name is checked before any URL is built, so an empty name never reaches the path
    // lookup.
    if (tM.eV(elementName))
    {
      throw IIz.J ("Core", "You must specify an element name.");
    }
    Fe url = new Fe();
    // CustomObject uses the standard URL with "{version}" replaced, not the base URL used by every
    // other element.
    if (elementName.Equals("CustomObject"))
    {
      url.oY (tM.s(connection.pv("standardUrl"), "{version}", IIP.K));
    }
    else
    {
      url.oY (connection.pv("baseUrl"));
    }
    url.oY (GetElementPath(elementName));
    string id = connection.pv("id");
    string depth = connection.pv("depth");
    // Write requests carry no query options. Only the optional id is appended, and custom objects
    // reached through "Custom_" names are rejected for anything other than "get".
    if (!method.Equals("get"))
    {
      if (elementName.StartsWith ("Custom_"))
      {
        throw IIz.J ("AppendRow", "The current version only supports read-only access to custom objects.");
      }
      if (!tM.eV(id))
      {
        url.oY ("/").oY (id);
      }
      return url.ToString ();
    }
    // A value of -1 means no page parameter is written. Page is only ever set above 0.
    long page = -1;
    int pageSize = tM.oK(connection.pv("pageSize"), 1000);
    int offset = tM.oK(connection.pv("offset"), 0);
    int limit = tM.oK(connection.pv("limit"), 0);
    if (limit > 0)
    {
      // Paging is adjusted only when a positive limit is set. The request count is shrunk to limit
      // + offset when that is below the page size. For example, limit 50 and offset 0 with the
      // default 1000 gives count=50 and no page parameter.
      if (limit + offset < pageSize)
      {
        pageSize = limit + offset;
      }
      // The page is computed only once the offset reaches past the first page. For example,
      // pageSize 1000, offset 2000 and limit 100 gives 2100, which is not below 1000. The count
      // stays 1000 and page = 2000 / 1000 + 1 = 3. Offset 100 with limit 50 instead gives
      // count=150 and no page.
      if (offset >= pageSize)
      {
        page = (long)(offset / pageSize + 1);
      }
    }
    // Activity requests need a contactId. The activity type is the text after the first "_". For
    // example, "Activity_EmailOpen" gives "EmailOpen". startAt and endAt are sent as Unix seconds.
    if (elementName.Contains ("Activity_"))
    {
      string contactId = connection.pv("contactId");
      if (tM.eV(contactId))
      {
        throw IIz.J ("Core", "The ContactId must be specified when getting Activities.");
      }
      // The separator is the first underscore. A suffix that contains further underscores is kept
      // whole as the activity type.
      int separator = elementName.IndexOf ("_");
      string activityType = Fg.R(elementName, separator + 1);
      string startAt = connection.pv("startAt");
      string endAt = connection.pv("endAt");
      if (tM.eV(startAt))
      {
        // A missing start defaults to the epoch, so the whole history up to endAt is requested.
        startAt = "0";
      }
      else
      {
        startAt = O(startAt).ToString();
      }
      // endAt is always converted, even when empty, so it falls back to the current time.
      endAt = O(endAt).ToString();
      url.oY ("data/activities/contact/").oY (contactId).oY ("/").oY (activityType).oY ("?")
      .oY ("startAt=").oY (startAt).oY ("&")
      .oY ("endAt=").oY (endAt);
      if (page > 0L)
      {
        url.oY ("&page=").oY (page);
      }
      return url.ToString ();
    }
    else
    {
      // The CustomObjectTable path already carries its own "?depth=minimal" query. It is returned
      // without the count, search, sort or page options, which would otherwise add a second "?".
      if (Fg.L(elementName, "CustomObjectTable"))
      {
        return url.ToString ();
      }
      // Custom object data and fields are addressed by table id, are not pluralized, and fail
      // early when no tableId is set.
      if (Fg.L(elementName, "CustomObject") || Fg.L(elementName, "CustomObjectField"))
      {
        string tableId = connection.pv("tableId");
        if (tM.eV(tableId))
        {
          throw IIz.J ("ListColumns", "The schema for the table {0} could not be loaded.", new object[]
          {
            connection.pv("elementName")
          });
        }
        url.oY ("/").oY (tableId);
      }
      else if (url.M (url.ot () - 1) == 'y')
      {
        // Plural form of a path ending in "y": ".../deployment" stays as is plus "s", but
        // "assets/template/category" becomes "assets/template/categories". Every other path gets a
        // plain "s".
        url.M (url.ot () - 1, url.ot (), "ies");
      }
      else
      {
        url.oY ("s");
      }
      // The first option appended opens the query with "?" and later ones use "&". The order is
      // search, count, sort, depth, then page. Page must stay last because V strips and re-appends
      // it.
      bool first = true;
      string criteria = connection.pv("criteria");
      string orderBy = connection.pv("orderBy");
      if (!tM.eV(criteria))
      {
        url.oY (first ? "?" : "&").oY ("search=").oY (tM.eN(criteria));
        first = false;
      }
      if (pageSize > 0)
      {
        url.oY (first ? "?" : "&").oY ("count=").oY (pageSize);
        first = false;
      }
      if (!tM.eV(orderBy))
      {
        url.oY (first ? "?" : "&");
        // Custom object endpoints take "sort=" while all other elements take "orderby=".
        if (elementName.Contains ("CustomObject"))
        {
          url.oY ("sort=");
        }
        else
        {
          url.oY ("orderby=");
        }
        url.oY (tM.eN(orderBy));
        first = false;
      }
      if (!tM.eV(depth))
      {
        url.oY (first ? "?" : "&").oY ("depth=").oY (depth);
        first = false;
      }
      if (page > 0L)
      {
        url.oY (first ? "?" : "&").oY ("page=").oY (page);
      }
      return url.ToString ();
    }
  }

  /// <summary>
  /// Executes the Http request.
  /// </summary>
  /// <param name="connection">The CoreConnection.</param>
  /// <param name="method">The HTTP method to use.</param>
  /// <param name="endpoint">The endpoint of the request.</param>
  /// <param name="data">The data to send in the request.</param>
  protected internal void Y(dh connection, string method, string endpoint, string data)
  {
    IgY request = new IgY(connection.oX ());
    request.N (endpoint);
    if (!tM.eV(data))
    {
      request.y ("application/json");
      request.i (data);
    }
    request.s (g(connection));
    string content = null;
    if (method.Equals("get"))
    {
      content = request.y ();
    }
    else if (method.Equals("put"))
    {
      content = request.u ();
    }
    else if (method.Equals("post"))
    {
      content = request.C ();
    }
    else
    {
      // Only "get", "put", "post" and "delete" are accepted, in lower case. Any other method
      // throws before a request is sent.
      if (!method.Equals("delete"))
      {
        throw IIz.J ("Core", "Unknown HTTP method {0}.", method);
      }
      content = request.w ();
    }
    // Any failure in the subclass's response handling is rewrapped as a "Core" error that includes
    // the original exception text.
    try
    {
      oY (connection, content);
    }
    catch (System.Exception ex)
    {
      throw IIz.J ("Core", "The response could not be parsed. {0}", Nv.H(ex));
    }
  }

  /// <summary>
  /// Stores a value on the connection, converting it to the Bulk API date format
  /// when the name is one of the given date columns.
  /// </summary>
  /// <param name="connection">The CoreConnection instance.</param>
  /// <param name="columns">List of Columns</param>
  /// <param name="name">The name of the value.</param>
  /// <param name="value">The value to store.</param>
  protected internal static void T(dh connection, XA<string, string> columns, string name, string value)
  {
    // Column keys are matched in upper case, so the columns map must hold upper-case names. Only
    // non-empty values are converted, from Unix seconds to the Bulk date format.
    if(columns != null && !tM.eV (value) && columns.ContainsKey (name.ToUpper ())) 
    {
      try {        
        value = IIt.N (tM.of (value, 0));

      }
      catch (dM) {}
    }
    connection.ph (name, value);
  }

  protected internal static string i(XQ values)
  {
    Fe builder = new Fe();
    builder.oY ("[");
    for (int i = 0; i < values.s (); i++)
    {
      // Empty entries are left out of the array. Each entry is appended as given, without quoting.
      string text = (string)values.P (i);
      if (!tM.eV(text))
      {
        if (builder.ot () > 1)
        {
          builder.oY (",");
        }
        builder.oY (text);
      }
    }
    builder.oY ("]");
    return builder.ToString();
  }

  /// <summary>
  /// Maps an object model name to the URL used to access the BULK API values.
  /// </summary>
  /// <param name="elementName">The object model name.</param>
  /// <param name="connection">Eloqua connection</param>
  /// <returns>The BULK URL</returns>
  protected internal string D(string elementName, dh connection)
  {
    if (tM.eV(elementName))
    {
      throw IIz.J ("Core", "You must specify a specific element name.");
    }
    if (Fg.L(elementName, "Account"))
    {
      return "/accounts/";
    }
    if (Fg.L(elementName, "Contact"))
    {
      return "/contacts/";
    }
    // The activity and custom prefixes are matched case-insensitively here. The plain names use
    // Fg.L.
    if (elementName.ToLower ().StartsWith ("activity_"))
    {
      return "/activities/";
    }
    if (Fg.L(elementName, "EmailGroup"))
    {
      return "/emailGroups/";
    }
    // Custom object exports are addressed by table id, so a missing tableId fails before any
    // request is built.
    if (elementName.ToLower ().StartsWith ("Custom_".ToLower ()))
    {
      string value = connection.pv("tableId");
      if (tM.eV(value))
      {
        throw IIz.J ("ListColumns", "The schema for the table {0} could not be loaded.", new object[]
        {
          elementName
        });
      }
      // The path is wrapped in slashes, for example "/customObjects/12/".
      return "/customObjects/" + value + "/";
    }
    else
    {
      throw IIz.J ("export data", "The entity {0} is not supported when using Bulk API.", new object[]
      {
        elementName
      });
    }
  }

  /// <summary>
  /// Returns the correct type field value for various activity elementNames.
  /// </summary>
  /// <param name="elementName">The activity element name.</param>
  /// <returns>The type field value for an activity.</returns>
  protected internal static string P(string elementName)
  {
    if (Fg.L(elementName, "Activity_EmailClickThrough"))
    {
      return "'{{Activity.Type}}'='EmailClickthrough'";
    }
    if (Fg.L(elementName, "Activity_EmailOpen"))
    {
      return "'{{Activity.Type}}'='EmailOpen'";
    }
    if (Fg.L(elementName, "Activity_EmailSend"))
    {
      return "'{{Activity.Type}}'='EmailSend'";
    }
    if (Fg.L(elementName, "Activity_EmailSubscribe"))
    {
      return "'{{Activity.Type}}'='Subscribe'";
    }
    if (Fg.L(elementName, "Activity_EmailUnsubscribe"))
    {
      return "'{{Activity.Type}}'='Unsubscribe'";
    }
    if (Fg.L(elementName, "Activity_FormSubmit"))
    {
      return "'{{Activity.Type}}'='FormSubmit'";
    }
    if (Fg.L(elementName, "Activity_WebVisit"))
    {
      return "'{{Activity.Type}}'='WebVisit'";
    }
    if (Fg.L(elementName, "Activity_Bounceback"))
    {
      return "'{{Activity.Type}}'='Bounceback'";
    }
    if (Fg.L(elementName, "Activity_PageView"))
    {
      return "'{{Activity.Type}}'='PageView'";
    }
    throw IIz.J ("export data", "The entity {0} is not supported when using Bulk API.", new object[]
    {
      elementName
    });
  }

  /// <summary>
  /// Returns a JSON string for the Bulk API to extract the Activity fields for an activity.
  /// </summary>
  /// <param name="elementName">The element name of the activity.</param>
  /// <returns>JSON for the Bulk API to extract the fields for the activity.</returns>
  protected internal static string E(string elementName)
  {
    if (Fg.L(elementName, "Activity_EmailClickThrough"))
    {
      return "{\n   \"Id\":\"{{Activity.Id}}\",\n   \"Type\":\"{{Activity.Type}}\",\n   \"CreatedAt\":\"{{Activity.CreatedAt}}\",\n   \"EmailAddress\":\"{{Activity.Field(EmailAddress)}}\",\n   \"ContactId\":\"{{Activity.Contact.Id}}\",\n   \"IpAddress\":\"{{Activity.Field(IpAddress)}}\",\n   \"VisitorId\":\"{{Activity.Visitor.Id}}\",\n   \"EmailRecipientId\":\"{{Activity.Field(EmailRecipientId)}}\",\n   \"AssetType\":\"{{Activity.Asset.Type}}\",\n   \"AssetName\":\"{{Activity.Asset.Name}}\",\n   \"AssetId\":\"{{Activity.Asset.Id}}\",\n   \"SubjectLine\":\"{{Activity.Field(SubjectLine)}}\",\n   \"EmailWebLink\":\"{{Activity.Field(EmailWebLink)}}\",\n   \"EmailClickedThruLink\":\"{{Activity.Field(EmailClickedThruLink)}}\",\n   \"VisitorExternalId\":\"{{Activity.Visitor.ExternalId}}\",\n   \"CampaignId\":\"{{Activity.Campaign.Id}}\"\n}";
    }
    if (Fg.L(elementName, "Activity_EmailOpen"))
    {
      return "{\n   \"Id\":\"{{Activity.Id}}\",\n   \"Type\":\"{{Activity.Type}}\",\n   \"CreatedAt\":\"{{Activity.CreatedAt}}\",\n   \"EmailAddress\":\"{{Activity.Field(EmailAddress)}}\",\n   \"ContactId\":\"{{Activity.Contact.Id}}\",\n   \"IpAddress\":\"{{Activity.Field(IpAddress)}}\",\n   \"VisitorId\":\"{{Activity.Visitor.Id}}\",\n   \"EmailRecipientId\":\"{{Activity.Field(EmailRecipientId)}}\",\n   \"AssetType\":\"{{Activity.Asset.Type}}\",\n   \"AssetName\":\"{{Activity.Asset.Name}}\",\n   \"AssetId\":\"{{Activity.Asset.Id}}\",\n   \"SubjectLine\":\"{{Activity.Field(SubjectLine)}}\",\n   \"EmailWebLink\":\"{{Activity.Field(EmailWebLink)}}\",\n   \"VisitorExternalId\":\"{{Activity.Visitor.ExternalId}}\",\n   \"CampaignId\":\"{{Activity.Campaign.Id}}\"\n}";
    }
    if (Fg.L(elementName, "Activity_EmailSend"))
    {
      return "{\n   \"Id\":\"{{Activity.Id}}\",\n   \"Type\":\"{{Activity.Type}}\",\n   \"CreatedAt\":\"{{Activity.CreatedAt}}\",\n   \"EmailAddress\":\"{{Activity.Field(EmailAddress)}}\",\n   \"ContactId\":\"{{Activity.Contact.Id}}\",\n   \"EmailRecipientId\":\"{{Activity.Field(EmailRecipientId)}}\",\n   \"AssetType\":\"{{Activity.Asset.Type}}\",\n   \"AssetId\":\"{{Activity.Asset.Id}}\",\n   \"AssetName\":\"{{Activity.Asset.Name}}\",\n   \"SubjectLine\":\"{{Activity.Field(SubjectLine)}}\",\n   \"EmailWebLink\":\"{{Activity.Field(EmailWebLink)}}\",\n   \"CampaignId\":\"{{Activity.Campaign.Id}}\"\n}";
    }
    if (Fg.L(elementName, "Activity_EmailSubscribe"))
    {
      return "{\n   \"Id\":\"{{Activity.Id}}\",\n   \"Type\":\"{{Activity.Type}}\",\n   \"AssetId\":\"{{Activity.Asset.Id}}\",\n   \"CreatedAt\":\"{{Activity.CreatedAt}}\",\n   \"EmailAddress\":\"{{Activity.Field(EmailAddress)}}\",\n   \"EmailRecipientId\":\"{{Activity.Field(EmailRecipientId)}}\",\n   \"AssetType\":\"{{Activity.Asset.Type}}\",\n   \"AssetName\":\"{{Activity.Asset.Name}}\",\n   \"CampaignId\":\"{{Activity.Campaign.Id}}\"\n}";
    }
    if (Fg.L(elementName, "Activity_EmailUnsubscribe"))
    {
      return "{\n   \"Id\":\"{{Activity.Id}}\",\n   \"Type\":\"{{Activity.Type}}\",\n   \"AssetId\":\"{{Activity.Asset.Id}}\",\n   \"CreatedAt\":\"{{Activity.CreatedAt}}\",\n   \"EmailAddress\":\"{{Activity.Field(EmailAddress)}}\",\n   \"EmailRecipientId\":\"{{Activity.Field(EmailRecipientId)}}\",\n   \"AssetType\":\"{{Activity.Asset.Type}}\",\n   \"AssetName\":\"{{Activity.Asset.Name}}\",\n   \"CampaignId\":\"{{Activity.Campaign.Id}}\"\n}";
    }
    if (Fg.L(elementName, "Activity_FormSubmit"))
    {
      return "{\n   \"Id\":\"{{Activity.Id}}\",\n   \"Type\":\"{{Activity.Type}}\",\n   \"CreatedAt\":\"{{Activity.CreatedAt}}\",\n   \"ContactId\":\"{{Activity.Contact.Id}}\",\n   \"VisitorId\":\"{{Activity.Visitor.Id}}\",\n   \"VisitorExternalId\":\"{{Activity.Visitor.ExternalId}}\",\n   \"AssetType\":\"{{Activity.Asset.Type}}\",\n   \"AssetId\":\"{{Activity.Asset.Id}}\",\n   \"AssetName\":\"{{Activity.Asset.Name}}\",\n   \"RawData\":\"{{Activity.Field(RawData)}}\",\n   \"CampaignId\":\"{{Activity.Campaign.Id}}\"\n}";
    }
    if (Fg.L(elementName, "Activity_WebVisit"))
    {
      return "{\n   \"Id\":\"{{Activity.Id}}\",\n   \"Type\":\"{{Activity.Type}}\",\n   \"CreatedAt\":\"{{Activity.CreatedAt}}\",\n   \"ContactId\":\"{{Activity.Contact.Id}}\",\n   \"VisitorId\":\"{{Activity.Visitor.Id}}\",\n   \"VisitorExternalId\":\"{{Activity.Visitor.ExternalId}}\",\n   \"ReferrerUrl\":\"{{Activity.Field(ReferrerUrl)}}\",\n   \"IpAddress\":\"{{Activity.Field(IpAddress)}}\",\n   \"NumberOfPages\":\"{{Activity.Field(NumberOfPages)}}\",\n   \"FirstPageViewUrl\":\"{{Activity.Field(FirstPageViewUrl)}}\",\n   \"Duration\":\"{{Activity.Field(Duration)}}\"\n}";
    }
    if (Fg.L(elementName, "Activity_Bounceback"))
    {
      return "{\n   \"Id\":\"{{Activity.Id}}\",\n   \"Type\":\"{{Activity.Type}}\",\n   \"CreatedAt\":\"{{Activity.CreatedAt}}\",\n   \"EmailAddress\":\"{{Activity.Field(EmailAddress)}}\",\n   \"AssetId\":\"{{Activity.Asset.Id}}\",\n   \"AssetType\":\"{{Activity.Asset.Type}}\",\n   \"AssetName\":\"{{Activity.Asset.Name}}\",\n   \"CampaignId\":\"{{Activity.Campaign.Id}}\"\n}";
    }
    if (Fg.L(elementName, "Activity_PageView"))
    {
      return "{\n   \"Id\":\"{{Activity.Id}}\",\n   \"Type\":\"{{Activity.Type}}\",\n   \"CreatedAt\":\"{{Activity.CreatedAt}}\",\n   \"ContactId\":\"{{Activity.Contact.Id}}\",\n   \"CampaignId\":\"{{Activity.Campaign.Id}}\",\n   \"VisitorId\":\"{{Activity.Visitor.Id}}\",\n   \"VisitorExternalId\":\"{{Activity.Visitor.ExternalId}}\",\n   \"WebVisitId\":\"{{Activity.Field(WebVisitId)}}\",\n   \"Url\":\"{{Activity.Field(Url)}}\",\n   \"ReferrerUrl\":\"{{Activity.Field(ReferrerUrl)}}\",\n   \"IpAddress\":\"{{Activity.Field(IpAddress)}}\",\n   \"IsWebTrackingOptedIn\":\"{{Activity.Field(IsWebTrackingOptedIn)}}\"\n}";
    }
    throw IIz.J ("export data", "The entity {0} is not supported when using Bulk API.", new object[]
    {
      elementName
    });
  }

  /// <summary>
  /// Writes a trace statement to track retry attempts and the current connection.
  /// </summary>
  /// <param name="retryId">The current connection retryId.</param>
  /// <param name="attempt">The retry attempt.</param>
  protected internal static void R(string retryId, int attempt)
  {
    // Logged at severity 2 through P, so a tracing failure never interrupts the retry.
    IIt.P(retryId, 2, tM.XI("[Retry Bulk Export] HTTP 500 Error encountered. Retrying (attempt {0}).", new string[]
		{
		  attempt + string.Empty

		}));
  }

  /// <summary>
  /// Writes a trace statement.
  /// </summary>
  /// <param name="retryId">The current connection retryId</param>
  /// <param name="severity">The severity of the message.</param>
  /// <param name="message">The trace message.</param>
  protected internal static void P(string retryId, int severity, string message)
  {
    try
    {
      // Exceptions from tracing are swallowed, so logging can never break the calling request or
      // export.
      kd.B(retryId).N (severity, message);
    }
    catch (System.Exception)
    {
    }
  }
  #endregion

  #region Private helpers
  /// <summary>
  /// Gets the URL version of the element name.
  /// </summary>
  /// <param name="elementName">The name of the element.</param>
  /// <returns>The URL part the element name maps to.</returns>
  private string GetElementPath(string elementName)
  {
    if (tM.eV(elementName))
    {
      throw IIz.J ("Core", "You must specify a specific element name.");
    }
    if (elementName.Equals("Account"))
    {
      return "data/account";
    }
    if (elementName.Equals("AccountField"))
    {
      return "assets/account/field";
    }
    if (elementName.Equals("AccountView"))
    {
      return "assets/account/view";
    }
    if (elementName.Equals("Activity"))
    {
      return "data/activities/contact";
    }
    if (elementName.Equals("Contact"))
    {
      return "data/contact";
    }
    if (elementName.Equals("ContactField"))
    {
      return "assets/contact/field";
    }
    if (elementName.Equals("Campaign"))
    {
      return "assets/campaign";
    }
    if (elementName.Equals("CampaignField"))
    {
      return "assets/campaign/field";
    }
    if (elementName.Equals("CampaignFolder"))
    {
      return "assets/campaign/folder";
    }
    if (elementName.Equals("ContactList"))
    {
      return "assets/contact/list";
    }
    if (elementName.Equals("ContactListFolder"))
    {
      return "assets/contact/list/folder";
    }
    if (elementName.Equals("ContactSegment"))
    {
      return "assets/contact/segment";
    }
    if (elementName.Equals("ContactSegmentFolder"))
    {
      return "assets/contact/segment/folder";
    }
    if (elementName.Equals("ContentSection"))
    {
      return "assets/contentSection";
    }
    if (elementName.Equals("ContentSectionFolder"))
    {
      return "assets/contentSection/folder";
    }
    if (elementName.Equals("CustomObject"))
    {
      return "data/customObject";
    }
    if (elementName.Equals("CustomObjectField"))
    {
      return "assets/customObject";
    }
    if (elementName.Equals("CustomObjectTable"))
    {
      return "assets/customObjects?depth=minimal";
    }
    if (elementName.Equals("ContactView"))
    {
      return "assets/contact/view";
    }
    if (elementName.Equals("DynamicContent"))
    {
      return "assets/dynamiccontent";
    }
    if (elementName.Equals("Email"))
    {
      return "assets/email";
    }
    if (elementName.Equals("EmailHeader"))
    {
      return "assets/email/header";
    }
    if (elementName.Equals("EmailHeaderFolder"))
    {
      return "assets/email/header/folder";
    }
    if (elementName.Equals("EmailFooter"))
    {
      return "assets/email/footer";
    }
    if (elementName.Equals("EmailFooterFolder"))
    {
      return "assets/email/footer/folder";
    }
    if (elementName.Equals("EmailGroup"))
    {
      return "assets/email/group";
    }
    if (elementName.Equals("EmailDeployment"))
    {
      return "assets/email/deployment";
    }
    if (elementName.Equals("ExternalActivities"))
    {
      return "data/activity";
    }
    if (elementName.Equals("ExternalAsset"))
    {
      return "assets/external";
    }
    if (elementName.Equals("ExternalType"))
    {
      return "assets/external/type";
    }
    if (elementName.Equals("EmailFolder"))
    {
      return "assets/email/folder";
    }
    if (elementName.Equals("Form"))
    {
      return "assets/form";
    }
    if (elementName.Equals("FormFolder"))
    {
      return "assets/form/folder";
    }
    if (elementName.Equals("FormData"))
    {
      return "data/form";
    }
    if (elementName.Equals("FieldMerge"))
    {
      return "assets/fieldmerge";
    }
    if (elementName.Equals("FieldMergeFolder"))
    {
      return "assets/fieldmerge/folder";
    }
    if (elementName.Equals("Folder"))
    {
      return "assets/folder";
    }
    if (elementName.Equals("Hyperlink"))
    {
      return "assets/hyperlink";
    }
    if (elementName.Equals("HyperlinkFolder"))
    {
      return "assets/hyperlink/folder";
    }
    if (elementName.Equals("Image"))
    {
      return "assets/image";
    }
    if (elementName.Equals("ImageFolder"))
    {
      return "assets/image/folder/root/folder";
    }
    if (elementName.Equals("LandingPage"))
    {
      return "assets/landingPage";
    }
    if (elementName.Equals("LandingPageFolder"))
    {
      return "assets/landingPage/folder";
    }
    if (elementName.Equals("Microsite"))
    {
      return "assets/microsite";
    }
    if (elementName.Equals("OptionList"))
    {
      return "assets/optionList";
    }
    if (elementName.Equals("Program"))
    {
      return "assets/program";
    }
    if (elementName.Equals("PageTag"))
    {
      return "assets/pagetag";
    }
    if (elementName.Equals("PageTagGroup"))
    {
      return "assets/pagetag/group";
    }
    if (elementName.Equals("Style"))
    {
      return "assets/style";
    }
    if (elementName.Equals("Template"))
    {
      return "assets/template";
    }
    if (elementName.Equals("TemplateCategory"))
    {
      return "assets/template/category";
    }
    if (elementName.Equals("TrackedUrl"))
    {
      return "assets/trackedurl";
    }
    if (elementName.Equals("User"))
    {
      return "system/user";
    }
    if (elementName.Equals("Visitor"))
    {
      return "data/visitor";
    }
    // Activity and custom elements add no path segment here. s and D build their addresses from
    // other values instead.
    if (elementName.Contains ("Activity_") || elementName.StartsWith ("Custom_"))
    {
      return "";
    }
    // Any other element name fails here, which also stops s before any URL is returned.
    throw new th (elementName + " not supported.");
  }

	/// <summary>
	/// Gets the authentication credentials.
	/// </summary>
	/// <param name="connection">The connection holding the credentials.</param>
	/// <returns>The string value of the authentication values.</returns>
	protected internal string g(dh connection)
  {
    string value = connection.pv("OAuthAccessToken");
    string text;
    if (!tM.eV(value))
    {
      text = "bearer " + value;
    }
    else
    {
      string company = connection.pv("company");
      string username = connection.pv("username");
      string password = connection.pv("password");
      text = "Basic " + tM.UT(company + "\\" + username + ":" + password);
    }
    return text;
  }

  /// <summary>
  /// Builds a JSON object with the type, the id and the field values of the connection.
  /// </summary>
  /// <param name="type">The type of the object.</param>
  /// <param name="connection">The connection.</param>
  /// <returns>The JSON object string.</returns>
  public string L(string type, dh connection)
  {
    Fe builder = new Fe();
    builder.oY ("{");
    builder.oY (tM.eY("type") + ":" + tM.eY(type));
    string id = connection.pv("id");
    // The id is written only when it is set, so a new object is sent without one.
    if (!tM.eV(id))
    {
      builder.oY ("," + tM.eY("id") + ":" + tM.eY(id));
    }
    // Field names and values are paired by index, so "fieldvalue" must have at least as many
    // entries as "fieldname". Every name and value goes through tM.eY, the same as "type" and
    // "id".
    for (int i = 0; i < connection.pl("fieldname"); i++)
    {
      string fieldName = connection.pG("fieldname", i);
      string fieldValue = connection.pG("fieldvalue", i);
      builder.oY ("," + tM.eY(fieldName) + ":" + tM.eY(fieldValue));
    }
    builder.oY ("}");
    return builder.ToString ();
  }

  /// <summary>
  /// Transforms seconds since the Unix epoch into the format the Bulk API expects.
  /// </summary>
  /// <param name="seconds">Amount of seconds.</param>
  /// <returns>Formatted date time string in the format: yyyy-MM-dd HH:mm:ss</returns>
  public static string N(long seconds)
  {
    // Converts Unix seconds to .NET ticks. There are 10,000,000 ticks per second, and
    // 621355968000000000 is the tick count of 1970-01-01 00:00:00. For example, 0 seconds gives
    // exactly that tick value and formats as "1970-01-01 00:00:00". 86400 seconds formats as
    // "1970-01-02 00:00:00".
    long value = seconds * 10000000L + 621355968000000000L;
    string value2 = DateFormat.i(new tg(value).Rf());
    return value2;
  }

  /// <summary>
  /// Converts a date string to seconds since the Unix epoch; an empty date stands for now.
  /// </summary>
  /// <param name="date">Date string in the format of yyyy-MM-dd HH:mm:ss</param>
  /// <returns>The number of seconds the date represents.</returns>
  public static long O(string date)
  {
    long ticks;
    if (tM.eV(date))
    {
      // An empty date is taken as the current time, so an unset endAt means "up to now".
      ticks = (long)tg.i().L();
    }
    else
    {
      ticks = (long)tg.g(date).L();
    }
    // This is the inverse of N. Integer division truncates toward zero, so sub-second parts are
    // dropped, and a date before 1970 gives a negative result.
    long result = (ticks - 621355968000000000L) / 10000000L;
    return result;
  }

	/// <summary>
	/// Updates the page number for subsequent calls when chunking is required.
	/// </summary>
	/// <param name="endpoint">The endpoint to update.</param>
	/// <param name="page">The page to update.</param>
	/// <returns>The updated endpoint with the new page number in place.</returns>
	public static string V(string endpoint, int page)
  {
    // Everything from the first "&page=" to the end is cut off before the new page is added. This
    // relies on page being the last parameter, as s writes it. An endpoint without "?" still gets
    // "&page=".
    if (endpoint.Contains ("&page="))
    {
      endpoint = Fg.O(endpoint, 0, endpoint.IndexOf ("&page="));
    }
    string result = endpoint + "&page=" + page;
    return result;
  }
  #endregion
}
}
