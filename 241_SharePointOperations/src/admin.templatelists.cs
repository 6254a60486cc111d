/*
 * Runs SharePoint admin operations, one class per operation, each driven by an Execute call that
 * takes a RequestContext. Every Execute copies connection options from the request into a client
 * object, turns on the platform HTTP client when acting on behalf of a user, makes the remote
 * call, logs the exchange, and writes output columns before emitting rows. The listing actions
 * pass themselves to their client as the event handler, so their record callbacks fill a
 * per-action ObjectList that Execute reads only after the remote call returns. The update actions
 * copy request parameters into the client, call the update, then echo the client's resulting
 * values back as a single row. On a remote failure, each action logs the exchange together with
 * the error and rethrows it wrapped in an ActionException.
 */
using System;
using System.IO;
using System.Data;
using System.Xml.XPath;
using System.Text;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Data.Common;
using nsoftware.InSP;


namespace SharePointOperations {
  #region templatelists_admin
  /// <summary>
  /// Lists the lists on a site, keeping only those whose title matches the mask and whose template
  /// matches the requested type. Execute sets the fields that the OnListFound callback reads, so
  /// the order inside Execute matters.
  /// </summary>
  internal class GetListsAction : IOperation, IListsHandler {

    /// <summary>
    /// Kept as a field because OnListFound reads the remaining list attributes from this client
    /// through GetAttribute, not from its own parameters.
    /// </summary>
    private ListsClient client = null;
    private RequestContext context = null;
    /// <summary>
    /// Filled from the request in Execute before ListLists is called, because OnListFound tests
    /// every found list against them.
    /// </summary>
    private String mask = "";
    private String listType = "";
    /// <summary>
    /// Collects the matched lists during the ListLists call; OutputColumns turns them into rows
    /// only once the call has finished.
    /// </summary>
    private ObjectList results = new ObjectList();

    /// <summary>
    /// Describes the inputs and outputs: mask defaults to '*', and listtype accepts any configured
    /// template name or ALL, which is the default.
    /// </summary>
    public String GetInfoXml() {
      return "<rsb:info desc='Lists all the lists on a SharePoint site.'>"+ResourceStrings.Get(SharePointConnectorConfig.ConnectorPrefix)+SharePointConnectorConfig.AllInputsDescription+ResourceStrings.STANDARD_INPUT+ResourceStrings.STANDARD_INPUT_0+"<input name=mask                     desc='The mask for the name of the lists to returned.' def='*'/><input name=listtype                 desc='The type of lists to be listed. Select ALL to list all lists.'values='"+SharePointConnectorConfig.ListTemplateNames+",ALL' def='ALL'/><output name=title                   desc='The title of the list.'/><output name=version                 desc='The version of the list.'/><output name=url                     desc='The default URL of the list.' /><output name=description             desc='The description of the list.' /><output name=emailalias              desc='The email alias of the list.' /><output name=id                      desc='The ID of the list.' /><output name=imageurl                desc='The image URL of the list.' /><output name=itemcount               desc='The number of items in the list.' /><output name=item_deleted            desc='The last time an item was deleted from this list.' /><output name=item_modified           desc='The last time an item was modified from this list.' /><output name=sendtourl               desc='The send-to URL of the list.' /><output name=basetemplate            desc='The base-template of the list.' /><output name=created                 desc='The time when the list was created.' /><output name=allowdeletion           desc='Whether items can be deleted.' /><output name=allowmultiresponses     desc='True to allow multiple responses to the survey.' /><output name=direction               desc='A string that contains LTR if the reading order is left-to-right, RTL if it is right-to-left, or None.' /><output name=enableassignedtoemail   desc='True to enable assigned-to e-mail for the issues list.' /><output name=enableattachments       desc='True to enable attachments to items in the list. Does not apply to document libraries.' /><output name=enablemoderation        desc='True to enable Content Approval for the list.' /><output name=enableversioning        desc='True to enable versioning for the list.' /><output name=hidden                  desc='True to hide the list so that it does not appear on the Documents and Lists page, Quick Launch bar, Modify Site Content page, or Add Column page as an option for lookup fields.' /><output name=multipledatalist        desc='True to specify that the list in a Meeting Workspace site contains data for multiple meeting instances within the site.' /><output name=ordered                 desc='True to specify that the option to allow users to reorder items in the list is available on the Edit View page for the list.' /><output name=showuser                desc='True to specify that names of users are shown in the results of the survey.' /><output name=defaultviewurl          desc='A url to the default view for the list or library.' />"+"</rsb:info>";  
    }

    public void Execute(RequestContext qpxs) {
      context = qpxs;

      mask = qpxs.GetParam("mask");
      listType = qpxs.GetParam("listtype");

      // The client gets this object as its handler, so list events such as OnListFound arrive on
      // this instance.
      client = new ListsClient(this);
      SharePointConnectorConfig.PopulateOptionsU(qpxs, client);

      // When acting on behalf of a user, membership processing runs first and the client is
      // switched to the platform HTTP client.
      if(CommonHelper.IsActingOnBehalfOfUser())
      {
        CommonHelper.ProcessDotNetMembership(qpxs, (string[]) null);
        client.Config("UsePlatformHTTPClient=true");   
      }

      // Cleared so that a second Execute on the same instance does not emit the rows of an earlier
      // call again.
      results.Clear();
      // Hidden lists are requested as well, which leaves the mask and type test in OnListFound as
      // the only filter.
      client.Config("IncludeHidden=true");

      // A failed call has its exchange and error logged before being rethrown as an
      // ActionException; on success only the exchange is logged.
      try {
        client.ListLists();
      } catch(InSPException ex) {
        SharePointConnectorConfig.LogExchangeAndErrorU(qpxs, client, ex);
        throw new ActionException(ex);
      }
      SharePointConnectorConfig.LogExchangeU(qpxs, client);

      // Rows are emitted in the order OnListFound accepted the lists.
      for(int i=0;i<results.Size();i++)
        OutputColumns((ListInfo) results.Get(i));
    }

    /// <summary>
    /// The empty handlers in this class ignore their events; they exist only to satisfy the handler
    /// interface.
    /// </summary>
    public void OnProgress(int i, String s) {}

    /// <summary>
    /// Passes the received bytes to FileContentHandler.TestCancel and stores the answer in
    /// param4[0], which acts as an out flag for the caller. Any exception is swallowed, so the flag
    /// keeps the value it had on entry.
    /// </summary>
    public void OnFileReceived(byte[] param0, String param1, String param2, String param3, Boolean[] param4) {
      try {
        param4[0] = FileContentHandler.TestCancel(this.context, param0, param4[0]);
      }
      catch(Exception){}
    }

    public void OnMessage(String param0) {}

    public void OnWarning(String param0, String param1, String param2, Boolean param3, String param4) {}

    public void OnInfo(String param0, String param1, String param2, String param3, String param4) {}

    public void OnStatus(String param0, String param1, String param2, String param3, Int32 param4) {}

    /// <summary>
    /// Accepts a list when its title matches the mask and listType is ALL or equal to the template
    /// name looked up from baseTemplate. If the lookup finds no name it returns null, and then only
    /// ALL admits the list. For example, with listType "ALL" every matching title is kept; with a
    /// template name, only lists whose lookup yields exactly that string are kept.
    /// </summary>
    public void OnListFound(String id, Int32 baseTemplate, Int32 baseType, String title, String description, String created, String modified, Int32 itemCount, String param8) {
      // The numeric template id is turned into a string for the lookup, so 101 becomes "101".
      String templateName = SharePointConnectorConfig.FindListTemplateName(baseTemplate + "");

      // Both comparisons use Equals, so "ALL" and the template name must match in case as well as
      // spelling.
      if(StringUtility.MatchesMask(title, mask) && ("ALL".Equals(listType) || (templateName != null && templateName.Equals(listType)))) {
        // The arguments are positional strings in constructor order, so a misplaced one would
        // silently swap columns. The url slot and the last slot both receive the DefaultViewUrl
        // attribute. LastDeleted, modified and created pass through NormalizeDate, and itemCount
        // is turned into a string.
        ListInfo info = new ListInfo(title,
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("Version")),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("DefaultViewUrl")),
          description,
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("EmailAlias")),
          id,
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("ImageUrl")),
          itemCount + "",
          SharePointConnectorConfig.NormalizeDate(client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("LastDeleted"))),
          SharePointConnectorConfig.NormalizeDate(modified),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("SendToLocation")),
          templateName,
          SharePointConnectorConfig.NormalizeDate(created),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("AllowDeletion")),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("AllowMultiResponses")),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("Direction")),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("EnableAssignedToEmail")),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("EnableAttachments")),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("EnableModeration")),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("EnableVersioning")),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("Hidden")),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("MultipleDataList")),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("Ordered")),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("ShowUser")),
          client.GetAttribute(SharePointConnectorConfig.BuildAttributeXPath("DefaultViewUrl")));
        results.Add(info);
      }
    }

    public void OnNotice(String param0, String param1) {}

    public void OnDebug(String param0, String param1, String param2, String param3) {}

    /// <summary>
    /// Writes one row for one list. A null entry is skipped without emitting anything.
    /// </summary>
    private void OutputColumns(ListInfo l) {
      if (l == null)
        return;

      context.SetValue("title", l.Title);
      context.SetValue("version", l.Version);
      context.SetValue("url", l.Url);
      // The URL is written a second time under rss:link, so the row also carries a link column.
      context.SetValue("rss:link", l.Url);
      context.SetValue("description", l.Description);
      context.SetValue("emailalias", l.EmailAlias);
      context.SetValue("id", l.Id);
      context.SetValue("imageurl", l.ImageUrl);
      context.SetValue("itemcount", l.ItemCount);
      context.SetValue("item_deleted", l.ItemDeleted);
      context.SetValue("item_modified", l.ItemModified);
      context.SetValue("sendtourl", l.SendToUrl);
      context.SetValue("basetemplate", l.BaseTemplate);
      context.SetValue("created", l.Created);
      context.SetValue("allowdeletion", l.AllowDeletion);
      context.SetValue("allowmultiresponses", l.AllowMultiResponses);
      context.SetValue("direction", l.Direction);
      context.SetValue("enableassignedtoemail", l.EnableAssignedToEmail);
      context.SetValue("enableattachments", l.EnableAttachments);
      context.SetValue("enablemoderation", l.EnableModeration);
      context.SetValue("enableversioning", l.EnableVersioning);
      context.SetValue("hidden", l.Hidden);
      context.SetValue("multipledatalist", l.MultipleDataList);
      context.SetValue("ordered", l.Ordered);
      context.SetValue("showuser", l.ShowUser);
      context.SetValue("defaultviewurl", l.DefaultViewUrl);
 					
      // The row is emitted with the title and the description as its two arguments.
      context.EmitRow(l.Title, l.Description);
    }

  }

  /// <summary>
  /// A plain holder of list attributes, all kept as strings that default to empty, filled only by
  /// the positional constructor.
  /// </summary>
  internal sealed class ListInfo {
    public String Title = "";
    public String Version = "";
    public String Url = "";
    public String Description = "";
    public String EmailAlias = "";
    public String Id = "";
    public String ImageUrl = "";
    public String ItemCount = "";
    public String ItemDeleted = "";
    public String ItemModified = "";
    public String SendToUrl = "";
    public String BaseTemplate = "";
    public String Created = "";
    public String AllowDeletion = "";
    public String AllowMultiResponses = "";
    public String Direction = "";
    public String EnableAssignedToEmail = "";
    public String EnableAttachments = "";
    public String EnableModeration = "";
    public String EnableVersioning = "";
    public String Hidden = "";
    public String MultipleDataList = "";
    public String Ordered = "";
    public String ShowUser = "";
    public String DefaultViewUrl = "";
    
    internal ListInfo() {}
    /// <summary>
    /// Assigns each argument to the field of the same position; the order must match the call in
    /// OnListFound.
    /// </summary>
    internal ListInfo(String title, String version, String url, String description, String emailAlias, String id, String imageUrl, String itemCount, String itemDeleted, String itemModified, String sendToUrl, String baseTemplate, String created, String allowDeletion, String allowMultiResponses, String direction, String enableAssignedToEmail, String enableAttachments, String enableModeration, String enableVersioning, String hidden, String multipleDataList, String ordered, String showUser, String defaultViewUrl) {
      this.Title = title; this.Version = version; this.Url = url; this.Description = description; this.EmailAlias = emailAlias; this.Id = id; this.ImageUrl = imageUrl; this.ItemCount = itemCount; this.ItemDeleted = itemDeleted; this.ItemModified = itemModified; this.SendToUrl = sendToUrl; this.BaseTemplate = baseTemplate;  this.Created = created; this.AllowDeletion = allowDeletion; this.AllowMultiResponses = allowMultiResponses; this.Direction = direction; this.EnableAssignedToEmail = enableAssignedToEmail; this.EnableAttachments = enableAttachments; this.EnableModeration = enableModeration; this.EnableVersioning = enableVersioning; this.Hidden = hidden; this.MultipleDataList = multipleDataList; this.Ordered = ordered; this.ShowUser = showUser; this.DefaultViewUrl = defaultViewUrl;
    }
  }

  #endregion



  #region userRoles_admin

  /// <summary>
  /// Lists roles, either for the whole site or, when a user parameter is given, only the roles of
  /// that user. The records arrive through AddRoleRecord into roles.
  /// </summary>
  internal class GetRolesAction : IOperation, IRolesHandler {

    private SharePointClient client = null;
    private RequestContext context = null;
    /// <summary>
    /// Filled by AddRoleRecord while the role call runs and cleared at the start of every Execute.
    /// </summary>
    private ObjectList roles = new ObjectList();

    public void Execute(RequestContext qpxs) {
      context = qpxs;

      client = new SharePointClient(this);
      // Uses the G variants of the option and logging helpers, which match this SharePointClient.
      SharePointConnectorConfig.PopulateOptionsG(qpxs, client);

      if(CommonHelper.IsActingOnBehalfOfUser())
      {
        CommonHelper.ProcessDotNetMembership(qpxs, (string[]) null);
        client.Config("UsePlatformHTTPClient=true");   
      }

      roles.Clear();

      try {
        // A non-empty user parameter chooses GetUserRoles; an empty or missing one falls back to
        // ListRoles. Both paths report through AddRoleRecord.
        if (!CommonHelper.IsNullOrEmpty(qpxs.GetParam("user")) )
          client.GetUserRoles(qpxs.GetParam("user") ); 
        else
          client.ListRoles();
      } catch(InSPException ex) {

        SharePointConnectorConfig.LogExchangeAndErrorG(qpxs, client, ex);

        throw new ActionException(ex);
      }

      SharePointConnectorConfig.LogExchangeG(qpxs, client );

      for(int i=0;i<roles.Size();i++)
        OutputColumns((RoleInfo) roles.Get(i));
    }

    /// <summary>
    /// Writes one role row. The boolean and the long are turned into text, so IsHidden becomes
    /// "True" or "False" and a Permissions value of 1011 becomes "1011".
    /// </summary>
    private void OutputColumns(RoleInfo j) {
      context.SetValue("ishidden", j.IsHidden + "");
      context.SetValue("description", j.Description);
      context.SetValue("id", j.Id);
      context.SetValue("name", j.Name);
      context.SetValue("roletype", j.RoleType);
      context.SetValue("permissions", j.Permissions.ToString());
      // Emitted with no arguments, unlike the list rows, which pass a title and a description.
      context.EmitRow();

    }

    public String GetInfoXml() {
      return "<rsb:info desc='Lists all the roles on a SharePoint site or the roles associated with a specified user.'>" + ResourceStrings.Get(SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription + "<input name=user               desc='The login name of the user to return roles for.'/>"+ResourceStrings.STANDARD_INPUT+ResourceStrings.STANDARD_INPUT_0+"<output name=ishidden \t          desc='A boolean indicating if the role is hidden or not.' /><output name=description        desc='A description of the role.' /><output name=id                 desc='A unique Id for the role. This is assigned by SharePoint and will be populated after calling the ListGroups method.' /><output name=name               desc='The name of the role.' /><output name=permissions        desc='A long representing the permissions of the role.' /><output name=roletype           desc='The type of role.' /></rsb:info>";
	  }

    #region BasicListManagementRedirection
    public void OnProgress(int i, String s) {}

    public void OnFileReceived(byte[] param0, String param1, String param2, String param3, Boolean[] param4) {
      try {
        param4[0] = FileContentHandler.TestCancel(this.context, param0, param4[0]);
      }
      catch(Exception){}
    }

    public void OnMessage(String param0) { }

    public void OnInfo(String param0, String param1, String param2, String param3, String param4) {}

    /// <summary>
    /// Wraps each reported role in a RoleInfo and appends it, so rows keep the order in which roles
    /// were reported.
    /// </summary>
    public void AddRoleRecord(String description, Boolean isHidden, String id, String name, Int64 permissions, String roleType) {
      RoleInfo role = new RoleInfo();
      role.Description = description;
      role.Id = id;
      role.Name = name;
      role.IsHidden = isHidden;
      role.Permissions = permissions;
      role.RoleType = roleType;
      roles.Add(role);
    }

    /// <summary>
    /// User records are not used by this action, so this handler ignores them.
    /// </summary>
    public void OnRoleRecord(String email, String id, Boolean isInDomainGroup, Boolean isSiteAdmin, String loginName, String name, String notes, String securityId) {}
    #endregion

  }

  /// <summary>
  /// Holds one reported role. Permissions starts at -1, so a role whose permissions were never set
  /// prints as "-1".
  /// </summary>
  internal sealed class RoleInfo {
    public bool IsHidden = false;
    public String Description = "";
    public String Id = "";
    public String Name = "";
    public String RoleType = "";
    public long Permissions = -1;
  }

  #endregion

  #region "rolelisting_admin"
  /// <summary>
  /// Lists every user on the site. ListUsers is called without a filter, and each user is collected
  /// through AddUserRecord into users before any rows are written.
  /// </summary>
  internal class GetUsersAction : IOperation, IRolesHandler {

    private SharePointClient client = null;
    private RequestContext context = null;
    /// <summary>
    /// Filled by AddUserRecord during ListUsers and cleared on every Execute.
    /// </summary>
    private ObjectList users = new ObjectList();

    public void Execute(RequestContext qpxs) {
      context = qpxs;

      client = new SharePointClient(this);

      SharePointConnectorConfig.PopulateOptionsG(qpxs, client);

      if(CommonHelper.IsActingOnBehalfOfUser())
      {
        CommonHelper.ProcessDotNetMembership(qpxs, (string[]) null);
        client.Config("UsePlatformHTTPClient=true");   
      }

      users.Clear();

      try {
        // Its failures go through the same log-then-wrap path as the other G-client actions.
        client.ListUsers();   
      } catch(InSPException ex) {

        SharePointConnectorConfig.LogExchangeAndErrorG(qpxs, client, ex);

        throw new ActionException(ex);
      }

      SharePointConnectorConfig.LogExchangeG(qpxs, client );

      for(int i=0;i<users.Size();i++)
        OutputColumns((UserInfo) users.Get(i));
    }

    /// <summary>
    /// Writes one user row; the two booleans become "True" or "False".
    /// </summary>
    private void OutputColumns(UserInfo j) {
      context.SetValue("id", j.Id);
      context.SetValue("name", j.Name);
      context.SetValue("email", j.Email);
      context.SetValue("loginname", j.LoginName);
      context.SetValue("notes", j.Notes);
      context.SetValue("securityid", j.SecurityId);
      context.SetValue("isindomaingroup", j.IsInDomainGroup + "");
      context.SetValue("issiteadmin", j.IsSiteAdmin + "");
      context.EmitRow();
    }

    public String GetInfoXml() {
      return "<rsb:info desc='Lists all the domains on a SharePoint site or the domains associated with a specified user.'>" + ResourceStrings.Get(SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription + "<input name=username        desc='The name of the user to return roles for.'/>"+ResourceStrings.STANDARD_INPUT+ResourceStrings.STANDARD_INPUT_0+"<output name=id                 desc='A unique Id for the user. This is assigned by SharePoint and will be populated after calling the ListGroups method.' /><output name=name               desc='The name of the user.' /><output name=email \t            desc='The email address of the user.' /><output name=isindomaingroup    desc='A boolean indicating if the user is a domain group.' /><output name=issiteadmin        desc='A boolean indicating if the user is a site admin.' /><output name=loginname          desc='The login name of the user.' /><output name=notes              desc='Optional notes concerning the user.' /><output name=securityid         desc='The security id (SID) for the user.' /></rsb:info>";
	  }

    #region BasicListManagementRedirection

    public void OnProgress(int i, String s) {}

    public void OnFileReceived(byte[] param0, String param1, String param2, String param3, Boolean[] param4) {
      try {
        param4[0] = FileContentHandler.TestCancel(this.context, param0, param4[0]);
      }
      catch(Exception){}
    }

    public void OnMessage(String param0) { }

    public void OnInfo(String param0, String param1, String param2, String param3, String param4) {}

    /// <summary>
    /// Group records are ignored by this action.
    /// </summary>
    public void OnGroupRecord(String description, Boolean isHidden, String id, String name, Int64 permissions, String roleType) {}

    /// <summary>
    /// Copies each reported user into a UserInfo and appends it in the order reported.
    /// </summary>
    public void AddUserRecord(String email, String id, Boolean isInDomainGroup, Boolean isSiteAdmin, String loginName, String name, String notes, String securityId) {
      UserInfo user = new UserInfo();
      user.Email = email;
      user.Id = id;
      user.Name = name;
      user.LoginName = loginName;
      user.Notes = notes;
      user.SecurityId = securityId;
      user.IsInDomainGroup = isInDomainGroup;
      user.IsSiteAdmin = isSiteAdmin;
      users.Add(user);
    }

    #endregion
 
  }

  /// <summary>
  /// Holds one reported user, with strings defaulting to empty and flags defaulting to false.
  /// </summary>
  internal sealed class UserInfo {
    public String Id = "";
    public String Name = "";
    public String Email = "";
    public String LoginName = "";
    public String Notes = "";
    public String SecurityId = "";
    public bool IsInDomainGroup =false;
    public bool IsSiteAdmin = false;


  }
  #endregion

  #region "ViewsList_admin"
  /// <summary>
  /// Returns either one view, chosen by viewid, or all views of a list, emitted sorted by view name
  /// without regard to case. The OptionWriterW objects serve both as the client and as per-view
  /// data holders.
  /// </summary>
  internal class GetViewsAction : IOperation, IViewHost {

    private RequestContext context = null;
    private ObjectList views = new ObjectList();
    /// <summary>
    /// Saved in Execute because AddViewRecord is given no list name and stamps this value onto each
    /// view it records.
    /// </summary>
    private String currentList = "";

    public void Execute(RequestContext qpxs) {
      context = qpxs;

      // This instance is passed in as the view host, so AddViewRecord receives the views reported
      // by ListViews.
      OptionWriterW view = new OptionWriterW(this);
      SharePointConnectorConfig.PopulateOptionsW(qpxs, view);

      if(CommonHelper.IsActingOnBehalfOfUser())
      {
        CommonHelper.ProcessDotNetMembership(qpxs, (string[]) null);
        view.Config("UsePlatformHTTPClient=true");   
      }

      currentList = qpxs.GetParam("list");
      views.Clear();

      try {
        // Runs inside the try, so a failure to set the list is also logged and wrapped.
        view.SetList(currentList);

        // With a viewid, GetView loads that view into the client object itself, and that same
        // object becomes the only entry in views. Without one, a non-empty list triggers
        // ListViews. If both are empty, nothing is fetched and no rows are emitted.
        if(!CommonHelper.IsNullOrEmpty(qpxs.GetParam("viewid"))) {
          view.SetViewId(qpxs.GetParam("viewid"));
          view.GetView();

          views.Add(view);
        } else if(!CommonHelper.IsNullOrEmpty(qpxs.GetParam("list")))
          view.ListViews();

        // The exchange is logged once the fetch succeeds, before sorting and emitting.
        SharePointConnectorConfig.LogExchangeW(qpxs, view);

        // Replaces views with a new, sorted list; the unsorted list is not changed.
        views = SortViews(views);
        for(int i=0; i<views.Size(); i++) {
          // Each entry is either the client itself, in the GetView case, or a holder built by
          // AddViewRecord.
          OptionWriterW v = (OptionWriterW) views.GetAt(i);

          qpxs.SetValue("viewid", v.GetViewId());
          qpxs.SetValue("name",v.GetViewName());
          qpxs.SetValue("list", v.GetList());
          qpxs.SetValue("fields", v.GetFields());
          // The boolean is written as "True" or "False".
          qpxs.SetValue("isdefault", v.GetIsDefault()+"");
          qpxs.SetValue("query", v.GetQuery());
          qpxs.SetValue("type", v.GetViewType());

          qpxs.EmitRow();
        }

      } catch(Exception ex) {
        SharePointConnectorConfig.LogExchangeAndErrorW(qpxs, view, ex);
        throw new ActionException(ex);
      }
    }

    /// <summary>
    /// An insertion sort on lowercased view names: each view is inserted before the first already
    /// placed view whose name compares greater, and is appended when there is none. Equal names
    /// keep their input order, because only a strictly smaller result triggers an insert. Example:
    /// beta, Alpha, alpha gives Alpha, beta and then Alpha, alpha, beta.
    /// </summary>
    private ObjectList SortViews(ObjectList unsorted) {
      ObjectList ret = new ObjectList();

      for(int i=0; i<unsorted.Size(); i++) {
        OptionWriterW newTarget = (OptionWriterW) unsorted.GetAt(i);
        bool placed = false;

        for(int j=0; j<ret.Size(); j++) {
          OptionWriterW currTarget = (OptionWriterW) ret.GetAt(j);

          // String.CompareTo and ToLower both follow the current culture, so the order can depend
          // on the culture of the process.
          if(newTarget.GetViewName().ToLower().CompareTo(currTarget.GetViewName().ToLower()) < 0) {
            ret.InsertAt(newTarget, j);
            placed=true;
            break;
          }
        }

        // A name that is not smaller than any placed name goes to the end.
        if(!placed)
          ret.Add(newTarget);
      }
      return ret;
    }

    public String GetInfoXml() {
      return "<rsb:info description='Updates a specified view.' >" + ResourceStrings.Get(SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription + ResourceStrings.STANDARD_INPUT+ResourceStrings.STANDARD_INPUT_0+"<input name=viewid           desc='The id of the view you are retreiving if performing a GET action.'/><input name=list             desc='The list to to retrieve views from.' required='true'/><output name=viewid          desc='The id of the view.'/><output name=name            desc='The name of the view.' required='true'/><output name=list            desc='The list to add the view to.' required='true'/><output name=fields          desc='Fields the view exposes.'/><output name=isdefault       desc='Boolean indicating if the view is the default view.' default='false'/><output name=query           desc='A query for the view.'/><output name=type            desc='The type view.'/></rsb:info>";
	  }

    #region ViewManagementRedirection
    public void OnProgress(int i, String s) {}

    public void OnFileReceived(byte[] param0, String param1, String param2, String param3, Boolean[] param4) {
      try {
        param4[0] = FileContentHandler.TestCancel(this.context, param0, param4[0]);
      }
      catch(Exception){}
    }

    public void OnMessage(String param0) { }

    /// <summary>
    /// Builds a detached OptionWriterW holding the reported id, name, type and default flag, plus
    /// currentList, and appends it to views.
    /// </summary>
    public void AddViewRecord(String viewId, String name, String type, String param3, Boolean isDefault) {
      OptionWriterW v = new OptionWriterW();
      v.SetViewId(viewId);
      v.SetViewName(name);
      v.SetViewType(type);
      v.SetIsDefault(isDefault);
      v.SetList(currentList);
      views.Add(v);
    }
    #endregion
  }
  #endregion

  #region "updateitems_admin"
  /// <summary>
  /// Updates the fields of one existing list item. Slot 0 of the item always holds the ID, and each
  /// name/value parameter pair fills the following slots.
  /// </summary>
  internal class UpdateListItemsAction : IOperation, IItemsHandler {

    private RequestContext context = null;

    public void Execute(RequestContext qpxs) {
      context = qpxs;

      ListItemsClient lists = new ListItemsClient(this);
      SharePointConnectorConfig.PopulateOptionsX(qpxs, lists);

      if(CommonHelper.IsActingOnBehalfOfUser())
      {
        CommonHelper.ProcessDotNetMembership(qpxs, (string[]) null);
        lists.Config("UsePlatformHTTPClient=true");   
      }

      try {
        // SetList has its own try, so a bad list name is logged and wrapped before any item is
        // built.
        lists.SetList(qpxs.GetParam("list"));
      } catch(InSPException ex) {
        SharePointConnectorConfig.LogExchangeAndErrorX(qpxs, lists, ex);
        throw new ActionException(ex);
      }

      // The names and values must come in equal numbers; a mismatch stops the action before
      // anything is sent.
      int _names = qpxs.GetParamCount("name");
      int _values = qpxs.GetParamCount("value");

      if(_names != _values)
        throw ErrorFactory.CreateException("SharePoint Exception", "Your parameter names and values must contain the same number of entries.", new object[0]);

      try {
        // AddUpdateItem appends a new item, and the last index then addresses it: with one item in
        // the client, item is 0.
        lists.AddUpdateItem();

        int item = lists.GetItemCount() - 1;

        // One slot more than the value count, because slot 0 holds the ID. Two pairs give three
        // fields: 0 is ID, 1 and 2 are the pairs.
        lists.SetFieldCount(item, _values+1);
        lists.SetFieldIndex(item, 0);
        lists.SetFieldName(item, "ID");
        // The itemid parameter identifies which existing item the update applies to.
        lists.SetFieldValue(item, qpxs.GetParam("itemid" ));
      
        for(int i=0; i<_values; i++) {
          // Each value is first passed through ConvertValueToInternal; the format parameter of the
          // same position may then change it.
          String _val = CommonHelper.ConvertValueToInternal(qpxs.GetParam("value", i));
          
          // Format names are compared after lowercasing. "datetime" parses the value and rewrites
          // it as yyyy-MM-dd HH:mm:ss, and "boolean" writes "1" or "0", falling back to false. Any
          // other or empty format leaves the value as it is.
          String format = qpxs.GetParam("format", i);

          if(!CommonHelper.IsNullOrEmpty(format)) {
            format = format.ToLower();

            if(format.Equals("datetime"))
              _val = DateTimeValue.Parse(_val).Format("yyyy-MM-dd HH:mm:ss");
            else if(format.Equals("boolean"))
              _val = CommonHelper.GetBoolean(_val, false) ? "1" : "0";
          }
          // The i+1 offset keeps the pairs clear of the ID in slot 0.
          lists.SetFieldIndex(item, i+1);
          lists.SetFieldName(item, qpxs.GetParam("name", i));
          lists.SetFieldValue(item, _val);

        }

        // All the fields set above are sent in this one call.
        lists.UpdateItems();
      } catch(InSPException ex) {
        SharePointConnectorConfig.LogExchangeAndErrorX(qpxs, lists, ex);
        throw new ActionException(ex);
      }
   
      // Success is logged with LogExchange, while failures in this action use
      // LogExchangeAndErrorX.
      SharePointConnectorConfig.LogExchange(qpxs, lists);
      qpxs.SetValue("result", "true");
      qpxs.EmitRow("Successfully updated items on " + qpxs.GetParam("list"), null);
    }

    public String GetInfoXml() {
      return "<rsb:info desc='Updates an item in a list on a SharePoint site.'>" + ResourceStrings.Get(SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription + SharePointConnectorConfig.ListInputDescription + ResourceStrings.STANDARD_INPUT+ResourceStrings.STANDARD_INPUT_0+"<input name=itemid            desc='The ID of the item to update. This can be obtained by a previous call to the &apos;ListItems&apos; operation.' required=true /><input name=name#             desc='The name of the field to update.' /><input name=value#            desc='The new value of the field.' /><input name=format#           desc='The format of the field.' def='String'/><output name=result           desc='Boolean value indicating whether the operation was successful.' /></rsb:info>";
	  }

    #region ListDataManagementRedirection
    public void OnMessage(String param0) { }

    public void OnProgress(int i, String s) { }

    public void OnItemField(int param0, String param1, String param2, String param3) { }

    public void OnFileReceived(byte[] param0, String param1, String param2, String param3, Boolean[] param4) {
      try {
        param4[0] = FileContentHandler.TestCancel(this.context, param0, param4[0]);
      }
      catch(Exception){}
    }

    public void OnNotice(String param0) { }
    #endregion
  }

  #endregion

  #region roleupdate_admin

  /// <summary>
  /// Updates a single role. Only the parameters that are present are copied into role slot 0 before
  /// UpdateRole, and the name, description and permissions held in that slot are then echoed as one
  /// row.
  /// </summary>
  internal class UpdateRoleAction : IOperation {

    private SharePointClient client = null;
    private RequestContext context = null;

    public void Execute(RequestContext qpxs) {

      context = qpxs;

      // Created without a handler, since this action reads its results straight from the client's
      // role slot.
      client = new SharePointClient();
      SharePointConnectorConfig.PopulateOptionsG(qpxs, client);

      if(CommonHelper.IsActingOnBehalfOfUser())
      {
        CommonHelper.ProcessDotNetMembership(qpxs, (string[]) null);
        client.Config("UsePlatformHTTPClient=true");   
      }

      try {
        // Must run before the setters below, which all address role index 0.
        client.PrepareRoleUpdate();

        if(!CommonHelper.IsNullOrEmpty(qpxs.GetParam("name")))
          client.SetRoleName(0, qpxs.GetParam("name"));

        if(!CommonHelper.IsNullOrEmpty(qpxs.GetParam("description")))
          client.SetRoleDescription(0, qpxs.GetParam("description"));

        if(!CommonHelper.IsNullOrEmpty(qpxs.GetParam("permissions")))
          client.SetRolePermissions(0, CommonHelper.GetLong(qpxs.GetParam("permissions")));

        if(!CommonHelper.IsNullOrEmpty(qpxs.GetParam("newname")))
          client.SetRoleNewName(0, qpxs.GetParam("newname"));

        client.UpdateRole();
      } catch(InSPException ex) {
        SharePointConnectorConfig.LogExchangeAndErrorG(qpxs, client, ex);
        throw new ActionException(ex);
      }
      qpxs.SetValue("name", client.GetRoleName(0)); 
      qpxs.SetValue("description", client.GetRoleDescription(0));
      // The long is written as decimal text.
      qpxs.SetValue("permissions", client.GetRolePermissions(0) + "");
      qpxs.EmitRow();

      // The exchange is logged after the row has been emitted.
      SharePointConnectorConfig.LogExchangeG(qpxs, client);
    }

    public String GetInfoXml() {
      return "<rsb:info desc='Updates a specified role.'>" + ResourceStrings.Get(SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription + "<input name=name                desc='The name of the role to be updated.' required='true'/><input name=newname             desc='The new name of the role if you are changing its name.'/><input name=description         desc='A new description for the role.' /><input name=permissions         desc='A long representing the permissions for the role.' />" + ResourceStrings.STANDARD_INPUT + ResourceStrings.STANDARD_INPUT_0 + "<output name=name \t            desc='The name of the role that was added.' /><output name=description        desc='A description for the role.' /><output name=permissions        desc='A long representing the permissions for the role.' /></rsb:info>";
	}
  }

  #endregion

  #region useraddroles_admin
  /// <summary>
  /// Updates a single user through user slot 0 in the same way as the role update, copying only the
  /// non-empty parameters and then reading the slot back.
  /// </summary>
  internal class UpdateUserAction : IOperation {

    private SharePointClient client = null;
    private RequestContext context = null;

    public void Execute(RequestContext qpxs) {
      context = qpxs;

      client = new SharePointClient();
      SharePointConnectorConfig.PopulateOptionsG(qpxs, client);

      if(CommonHelper.IsActingOnBehalfOfUser())
      {
        CommonHelper.ProcessDotNetMembership(qpxs, (string[]) null);
        client.Config("UsePlatformHTTPClient=true");   
      }

      try {
        // Must run before the setters, which all address user index 0.
        client.PrepareUserUpdate();

        if(!CommonHelper.IsNullOrEmpty(qpxs.GetParam("name")))
          client.SetUserName(0, qpxs.GetParam("name"));

        if(!CommonHelper.IsNullOrEmpty(qpxs.GetParam("loginname")))
          client.SetUserLoginName(0, qpxs.GetParam("loginname"));
 
        if(!CommonHelper.IsNullOrEmpty(qpxs.GetParam("email")))
          client.SetUserEmail(0, qpxs.GetParam("email"));

        if(!CommonHelper.IsNullOrEmpty(qpxs.GetParam("notes")))
          client.SetUserNotes(0, qpxs.GetParam("notes"));
 
        client.UpdateUser();
      } catch(InSPException ex) {
        SharePointConnectorConfig.LogExchangeAndErrorG(qpxs, client, ex);
        throw new ActionException(ex);
      }

        qpxs.SetValue("name", client.GetUserName(0));
        qpxs.SetValue("loginname", client.GetUserLoginName(0));
        // A null email or notes value from the client is written as an empty string.
        qpxs.SetValue("email", client.GetUserEmail(0) == null ? "" : client.GetUserEmail(0));
        qpxs.SetValue("notes", client.GetUserNotes(0) == null ? "" : client.GetUserNotes(0));
        // groupname is echoed from the request parameter, not read from the client, and becomes
        // empty when it is missing.
        qpxs.SetValue("groupname", qpxs.GetParam("groupname") == null ? "" : qpxs.GetParam("groupname"));

         qpxs.EmitRow();

      // The exchange is logged only after the row has been emitted.
      SharePointConnectorConfig.LogExchangeG(qpxs, client);
    }

    public String GetInfoXml() {
      return "<rsb:info desc='Updates a specified role.'>" + ResourceStrings.Get(SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription + "<input name=loginname          desc='The login name of the user.' required='true' /><input name=name               desc='The name of the role to be added.'/><input name=email              desc='The email address of the user.' /><input name=notes              desc='Optional notes concerning the user.' />" + ResourceStrings.STANDARD_INPUT + ResourceStrings.STANDARD_INPUT_0 + "<output name=name              desc='The name of the role to be added.'/><output name=loginname         desc='The login name of the user.' /><output name=email             desc='The email address of the user.' /><output name=notes             desc='Optional notes concerning the user.' /></rsb:info>";
	  }
  }

  #endregion

  #region "uploaddocumentsupdate_admin"
  /// <summary>
  /// Updates one view. Every view parameter is copied into the client as given, even when empty,
  /// then UpdateView is called and the client's values are echoed back as one row.
  /// </summary>
  internal class UpdateViewAction : IOperation, IViewHost {

    private RequestContext context = null;
    
    public void Execute(RequestContext qpxs) {
      context = qpxs;

      OptionWriterW view = new OptionWriterW(this);
      SharePointConnectorConfig.PopulateOptionsW(qpxs, view);

      if(CommonHelper.IsActingOnBehalfOfUser())
      {
        CommonHelper.ProcessDotNetMembership(qpxs, (string[]) null);
        view.Config("UsePlatformHTTPClient=true");   
      }

      view.SetList(qpxs.GetParam("list"));
      view.SetViewName(qpxs.GetParam("name"));
      view.SetViewId(qpxs.GetParam("viewid"));
      view.SetFields(qpxs.GetParam("fields"));
      // isdefault is parsed as a boolean, and a missing or unreadable value counts as false.
      view.SetIsDefault(CommonHelper.GetBoolean(qpxs.GetParam("isdefault"), false));
      view.SetQuery(qpxs.GetParam("query"));
      view.SetViewType(qpxs.GetParam("type"));

      try {
        // The update and all the output writes share one try, so a failure anywhere in them is
        // logged with the exchange and wrapped.
        view.UpdateView();

        SharePointConnectorConfig.LogExchangeW(qpxs, view);

        qpxs.SetValue("result", "true");
        qpxs.SetValue("viewid",view.GetViewId());
        qpxs.SetValue("name",view.GetViewName());
        qpxs.SetValue("list",view.GetList());
        qpxs.SetValue("fields",view.GetFields());
        qpxs.SetValue("isdefault",view.GetIsDefault()+"");
        qpxs.SetValue("query",view.GetQuery());
        qpxs.SetValue("type", view.GetViewType());
        qpxs.EmitRow("Successfully updated the view.", null);

      } catch(Exception ex) {
        SharePointConnectorConfig.LogExchangeAndErrorW(qpxs, view, ex);
        throw new ActionException(ex);
      }
    }

    public String GetInfoXml() {
      return "<rsb:info description='Updates a specified view.' >" + ResourceStrings.Get(SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription + ResourceStrings.STANDARD_INPUT+ResourceStrings.STANDARD_INPUT_0+"<input name=viewid           desc='The id of the view you wish to update.' required='true'/><input name=name             desc='The name of the view.'/><input name=list             desc='The list to add the view to.'/><input name=fields           desc='Fields the view exposes.'/><input name=isdefault        desc='Boolean indicating if the view is the default view.' default='false'/><input name=query            desc='A query for the view.'/><input name=type             desc='The type view.' values='CALENDAR, GRID, HTML' required='true' /><output name=result          desc='Boolean value indicating whether the operation was successful.' /><output name=viewid          desc='The id of the view.'/><output name=name            desc='The name of the view.' required='true'/><output name=list            desc='The list to add the view to.' required='true'/><output name=fields          desc='Fields the view exposes.'/><output name=isdefault       desc='Boolean indicating if the view is the default view.' default='false'/><output name=query           desc='A query for the view.'/><output name=type            desc='The type view.'/></rsb:info>";
	  }

    #region ViewManagementRedirection
    public void OnProgress(int i, String s) { }

    public void OnFileReceived(byte[] param0, String param1, String param2, String param3, Boolean[] param4) {
      try {
        param4[0] = FileContentHandler.TestCancel(this.context, param0, param4[0]);
      }
      catch(Exception){}
    }

    public void OnMessage(String param0) { }

    /// <summary>
    /// View update events are ignored.
    /// </summary>
    public void OnViewUpdate(String param0, String param1, String param2, String param3, Boolean param4) { }
    #endregion

  }
  #endregion

  #region "addfilestolibrary_admin"
  /// <summary>
  /// Uploads a local file into a document library, optionally with metadata name/value pairs, and
  /// emits a success row.
  /// </summary>
  internal class UploadDocumentAction : IOperation, IDocumentHandler {

    private RequestContext context = null;

    public void Execute(RequestContext qpxs) {
      context = qpxs;

      DocumentClient documents = new DocumentClient(this);
      // This client is configured with the legacy option helper and logged with the matching
      // legacy helpers.
      SharePointConnectorConfig.PopulateLegacyOptions(qpxs, documents);

      if(CommonHelper.IsActingOnBehalfOfUser())
      {
        CommonHelper.ProcessDotNetMembership(qpxs, (string[]) null);
        documents.Config("UsePlatformHTTPClient=true");   
      }

      try {
        // Catches any exception from SetLibrary, logs it with the exchange, and wraps it.
        documents.SetLibrary(qpxs.GetParam("library"));
      } catch(Exception ex) {
        SharePointConnectorConfig.LogExchangeAndErrorLegacy(qpxs, documents, ex);
        throw new ActionException(ex);
      }

      String fname = qpxs.GetParam("file");
      String t = qpxs.GetParam("name");

      // When no name is given, the upload name is taken from the file path through the file
      // service stashed in the context; an IOException there is wrapped without being logged.
      if(CommonHelper.IsNullOrEmpty(t)) {
        IFileService fs = (IFileService) qpxs.StashEntity("file.service");
        try {
          t = fs.GetFileName(fname);
        } catch (IOException ex) {
          throw new ActionException(ex);
        }
      }
      
      StringBuilder metadata = new StringBuilder();

      // MetadataName and MetadataValue must come in equal numbers, or the action stops before
      // uploading.
      int _names = qpxs.GetParamCount("MetadataName");
      int _values = qpxs.GetParamCount("MetadataValue");

      if(_names != _values)
        throw ErrorFactory.CreateException("SharePoint Exception", "Each MetadataName must have a corresponding MetadataValue.", new object[0]);
      
      // Pairs are joined as name;value and separated from each other by ';'. Names Title and
      // Author with values A and B give "Title;A;Author;B".
      for(int i=0; i<_names;i++) {
        if(metadata.Length > 0)
          metadata.Append(";");
        metadata.Append(qpxs.GetParam("MetadataName", i) + ";" + qpxs.GetParam("MetadataValue", i));
      }

      try {
        documents.SetLocalFile(fname);
        // DocMetaInfo is configured only when at least one pair was given.
        if(metadata.Length > 0)
          documents.Config("DocMetaInfo=" + metadata.ToString());
        // The file set by SetLocalFile is uploaded under the name t.
        documents.UploadDocument(t);

        SharePointConnectorConfig.LogExchangeLegacy(qpxs, documents);

        qpxs.SetValue("result", "true");
        qpxs.EmitRow("Successfully uploaded the document to document library " + qpxs.GetParam("library"), null);
      } catch(Exception ex) {
        SharePointConnectorConfig.LogExchangeAndErrorLegacy(qpxs, documents, ex);
        throw new ActionException(ex);
      }
    }

    public String GetInfoXml() {
      return "<rsb:info description='Uploads a document to the specified document library.' >" + ResourceStrings.Get(SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription + SharePointConnectorConfig.LibraryInputDescription + ResourceStrings.STANDARD_INPUT+ResourceStrings.STANDARD_INPUT_0+"<input name=file           desc='The path of the file to be uploaded.' req='true'/><input name=name           desc='The name assigned to the new file.' /><output name=result        desc='Boolean value indicating whether the operation was successful.' /></rsb:info>";
	  }

    #region ServerDataManagementRedirection
      /// <summary>
      /// The progress and chunk handlers are empty; this action ignores those events.
      /// </summary>
      public void OnProgress(Int32 param0, String param1) { }

      public void OnStep(Int32 param0, String param1) { }

      public void OnUploadStatus(String param0, String param1, String param2, String param3, String param4, String param5, String param6, Boolean param7) { }

      public void OnUploadProgress(String param0, String param1, String param2, Int64 param3, String param4, String param5) { }

      public void OnChunkCount(Int32 param0) { }

      public void OnNote(Int32 param0, String param1) { }

      /// <summary>
      /// Hands received content to FileContentHandler.TestCancel and stores its answer in
      /// param4[0]; any exception leaves the flag unchanged.
      /// </summary>
      public void OnFileReceived(byte[] param0, String param1, String param2, String param3, Boolean[] param4) {
        try {
          param4[0] = FileContentHandler.TestCancel(this.context, param0, param4[0]);
        }
        catch(Exception){}
      }

      public void OnMessageText(String param0) { }

      public void OnChunkIndex(Int32 param0) { }

      public void OnChunkData(Int32 param0, Int64 param1, Int32 param2, byte[] param3) { }
      #endregion

  }
  #endregion
}
