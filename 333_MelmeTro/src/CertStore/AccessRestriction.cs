using System;
using System.Data;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;

namespace CertStore {
//<Class ID="2" Name="AccessRestriction">
//  <Description>
//    authorization scope
//  </Description>
//</Class>
//<Source Lang="C#">

/// <summary> authorization scope
/// </summary>
internal sealed class AccessRestriction : ScriptElement, IScriptContainer
{
	
  /// <summary> valid roles
  /// </summary>
  private AttributeExpression roleAttribute = null;

	
  /// <summary> valid users
  /// </summary>
  private AttributeExpression userAttribute = null;

	
  /// <summary> the authtoken
  /// </summary>
  private AttributeExpression tokenAttribute = null;

	
  /// <summary> valid users
  /// </summary>
  private ItemList users = new ItemList();

	
  /// <summary> list of roles that are valid
  /// </summary>
  private ItemList roles = new ItemList();

	
  /// <summary> the authtokens
  /// </summary>
  private ItemList tokens = new ItemList();

	
  /// <summary> the rsb:script
  /// </summary>
  private ScriptNode scriptNode;

	
  /// <summary>List of output operations within scope
  /// </summary>
  private ScriptElement fallback;
	
  /// <summary> set to false if we want to protect local documents
  /// </summary>
  public bool localOnly = true;

	
  /// <summary> 0=>restriction at the top of the script, 1=>restriction with child elements
  /// </summary>
  public int restrictionLevel = 0;

	
  /// <summary> the authuser from prepare authentication
  /// </summary>
  private string authorizedUser = "";

	
  /// <summary> the authtoken from prepare authentication
  /// </summary>
  private string authorizedRole = "";
	
  /// <param name="node">the rsb:script element
  /// </param>
  public AccessRestriction(ScriptNode node)
  {
    scriptNode = node;
    fallback = null;
    // Idiot check
    ItemList children = scriptNode.GetChildren();
    if (children != null && children.Count() > 0)
    {
      restrictionLevel = 1;
    }
    if (restrictionLevel == 0)
    {
      // Idiot check
      ScriptChecks.CheckNode(node.GetParent());
      if ( ! (node.GetParent().Element is ResourceReference) )
      {
        throw new ScriptException("rsb:restrict", "rsb:restrict can only appear at the top of the script.", node);
      }
    }
    int attributeCount = 0;
    KeyEnumerator attributes = node.Attributes.Enumerate();
    while (attributes.MoveNext())
    {
      ScriptAttribute attribute = (ScriptAttribute) attributes.GetCurrent();
      string name = attribute.GetName();
      string value = attribute.GetValue();
      if (name.ToLower().StartsWith("user"))
      {
        this.userAttribute = new AttributeExpression(value, scriptNode);
      }
      else if (StringUtil.EqualsIgnoreCase(name, "role"))
      {
        this.roleAttribute = new AttributeExpression(value, scriptNode);
      }
      else if (StringUtil.EqualsIgnoreCase(name, "authtoken"))
      {
        this.tokenAttribute = new AttributeExpression(value, scriptNode);
      }
      else if (StringUtil.EqualsIgnoreCase(name, "visibility"))
      {
        // restrict users below to only local users
        this.localOnly = ! (StringUtil.EqualsIgnoreCase(value, "local"));
      }
      else
      {
        throw new ScriptException("rsb:restrict", "Unknown attribute " + name + ".", node);
      }
      attributeCount++;
    }
  }
	
  /// <param name="context">the current rsb context
  /// </param>
  /// <exception cref="RSBException">output pi error
  /// </exception>
  /// <exception cref="ExitException">stop rendering
  /// </exception>
  public void ApplyRestrictions(ItemStore context)
  {
    if (restrictionLevel == 1)
    {
      if (this.IsAuthorized(context))
      {
        // recursive rendering, bad news, but scoping instructions will
        // have to be managed here
        ItemList children = scriptNode.GetChildren();
        KeyEnumerator childEnumerator = children.Enumerate();
        while (childEnumerator.MoveNext())
        {
          ScriptNode child = (ScriptNode) childEnumerator.GetCurrent();
          ScriptElement element = (ScriptElement) child.Element;
          if (element != null)
          {
            element.Execute(context);
          }
        }
      }
      else
      {
        if (fallback != null)
        {
          fallback.Execute(context);
        }
      }
    }
  }
	
  /// <returns> true if access is granted
  /// </returns>
  public bool IsAuthorized(ItemStore context)
  {
    bool authorized = false;
    if (this.userAttribute != null)
    {
      users = XmlUtil.SplitList(this.userAttribute.Evaluate(context), ",");
    }
    if (roleAttribute != null)
    {
      roles = XmlUtil.SplitList(roleAttribute.Evaluate(context), ",");
    }
    if (this.tokenAttribute != null)
    {
      tokens = XmlUtil.SplitList(this.tokenAttribute.Evaluate(context), ",");
    }
    HttpContext httpContext = HttpContextHolder.GetCurrent();
    // Get information about the connection
    string userName = null;
    string authToken = null;
    if (httpContext != null)
    {
      userName = httpContext.GetUserName();
      authToken = httpContext.GetRequest().GetHeader(AuthKeys.AuthTokenHeader);
      if (authToken == null)
      {
        authToken = httpContext.GetRequest().GetQueryValue("@" + AuthKeys.AuthToken);
      }
      if (authToken == null)
      {
        authToken = this.GetTableFromUrl(httpContext.GetRequest());
      }
    }
    if (authToken == null)
    {
      authToken = context.Request.AuthToken;
    }
    // Prepare authorization
    // For this to succeed, a scope must have been defined and then one of its
    // allowed users or roles must match the user who is trying to read/write
    // or generate.
    ///////////////////////////////////////////
    // User based define and scope
    ////////////
    if (users != null && userName != null)
    {
      for (int index = 0;index < users.Count();index++)
      {
        string user = (string) users.Get(index);
        if (StringUtil.EqualsIgnoreCase(userName, user))
        {
          authorized = true;
          break;
        }
      }
    }
    ///////////////////////////////////////////
    // Role based define and scope
    ////////////
    if (roles != null && !authorized && userName != null)
    {
      for (int index = 0;index < roles.Count();index++)
      {
        string role = (string) roles.Get(index);
				
        if (httpContext.IsInRole(role))
        {
          authorized = true;
          break;
        }
      }
    }
    ///////////////////////////////////////////
    // Token based define and scope
    ////////////
    if (tokens != null && !authorized && authToken != null)
    {
      for (int index = 0;index < tokens.Count();index++)
      {
        string token = (string) tokens.Get(index);
				
        if ((authToken.Equals(token) == true))
        {
          authorized = true;
          break;
        }
      }
    }
    ///////////////////////////////////////////
    // External call to authorize
    ///////////////////////////////////////////
    if (!authorized)
    {
      string resourcePath = XmlUtil.NormalizePath(scriptNode.Script.FilePath);
      string rootPath = XmlUtil.NormalizePath((context.Request.RootPath));
      if (resourcePath.IndexOf(rootPath) != -1 && rootPath.Length < resourcePath.Length)
      {
          resourcePath = StringUtil.SubstringFrom(resourcePath, rootPath.Length);
      }

      Record authorizeItem = new Record("AUTHORIZE_EVENT_ITEM");
      authorizeItem.SetAttr(AuthKeys.User, userName);
      authorizeItem.SetAttr(AuthKeys.Role, "");
      if (httpContext != null)
      {
        authorizeItem.SetAttr(AuthKeys.Method, httpContext.GetRequest().GetHttpMethod());
      }
      else
      {
        authorizeItem.SetAttr(AuthKeys.Method, context.GetSystemItem().GetValue(ServiceNames.SystemPrefix + "httpmethod"));
      }
      authorizeItem.SetAttr(AuthKeys.Resource, resourcePath);
      authorizeItem.SetAttr(AuthKeys.AuthToken, authToken);
      ItemList results = context.Engine.FireEvent("authorize", authorizeItem);
      if (results != null && results.Count() > 0)
      {
        MelmeTro.RSBItem result = (MelmeTro.RSBItem) results.ItemAt(0);
        string success = result.GetAttr(AuthKeys.Success);
        authorizedUser = result.GetAttr(AuthKeys.AuthorizedUser);
        authorizedRole = result.GetAttr(AuthKeys.AuthorizedRole);
        if (success != null && success.Equals("true"))
        {
          authorized = true;
        }
      }
      ///////////////////////////////////////////
      // If everything fails, we call the authenticate event
      ////////////
      if (!authorized)
      {
        string password = "";
        // Default auth info
        string authUser = userName;
        string scheme = "";
        // Prepare auth info
        if ( ! (httpContext == null) )
        {
          Record headers = context.GetHttpItem("");
          string authorization = headers.GetValue("Authorization");
          if ((authorization != null) && (authorization.Length > 0))
          {
            string[] parts = StringUtil.Split(authorization, " ");
            if (parts.Length > 1)
            {
              scheme = parts[0];
              string credentials = parts[1];
              if (scheme.ToLower().Equals("basic"))
              {
                credentials = XmlUtil.DecodeBase64(credentials);
                int separator = credentials.IndexOf(':');
                if (separator >= 0)
                {
                  authUser = credentials.Substring(0, separator);
                  password = credentials.Substring(separator + 1);
                }
                else
                {
                  authUser = credentials;
                }
              }
            }
          }
        }
			
        if ((authUser != null && authUser.Length > 0) || (authToken != null && authToken.Length > 0))
        {
          Record authenticateItem = new Record("AUTHENTICATE_EVENT_ITEM");
          authenticateItem.SetAttr(AuthKeys.User, authUser);
          authenticateItem.SetAttr(AuthKeys.Password, password);
          authenticateItem.SetAttr(AuthKeys.AuthScheme, scheme);
          authenticateItem.SetAttr(AuthKeys.AuthToken, authToken);			
          results = context.Engine.FireEvent("authenticate", authenticateItem);
          if ((results != null) && (results.Count() > 0))
          {
            MelmeTro.RSBItem result = (MelmeTro.RSBItem)results.ItemAt(0);
            string success = result.GetAttr(AuthKeys.Success);
            authorizedUser = result.GetAttr(AuthKeys.AuthorizedUser);
            authorizedRole = result.GetAttr(AuthKeys.AuthorizedRole);
            if ((success != null) && (success.Equals("true")))
            {
              if (httpContext != null)
              {
                userName = httpContext.GetUserName();
              }
              if ((userName == null) || (userName.Length == 0))
              {
                userName = result.GetAttr(AuthKeys.User);
              }
            }
          }
        }
        if ((userName != null && userName.Length > 0) || (authToken != null && authToken.Length > 0))
        {
          authorizeItem = new Record("AUTHORIZE_EVENT_ITEM");
          authorizeItem.SetAttr(AuthKeys.User, userName);
          authorizeItem.SetAttr(AuthKeys.Role, "");
          if (httpContext != null)
          {
            authorizeItem.SetAttr(AuthKeys.Method, httpContext.GetRequest().GetHttpMethod());
          }
          else
          {
            authorizeItem.SetAttr(AuthKeys.Method, context.GetSystemItem().GetValue(ServiceNames.SystemPrefix + "httpmethod"));
          }
          authorizeItem.SetAttr(AuthKeys.Resource, resourcePath);
          results = context.Engine.FireEvent("authorize", authorizeItem);
          if (results != null && results.Count() > 0)
          {
            MelmeTro.RSBItem result = (MelmeTro.RSBItem)results.ItemAt(0);
            string success = result.GetAttr(AuthKeys.Success);
            authorizedUser = result.GetAttr(AuthKeys.AuthorizedUser);
            authorizedRole = result.GetAttr(AuthKeys.AuthorizedRole);
            if (success != null && success.Equals("true"))
            {
              authorized = true;
            }
          }
        }
      }
    }
    // Collect out the errors needed to be sent back to the client
    if (!authorized && httpContext != null) 
    {
      Record headers = context.GetHttpItem("");
      headers.AddValue("WWW-Authenticate","Basic realm=\"MelmeTro AppServer\"");
      Record response = context.GetHttpItem("_response");
      response.AddValue("statuscode", "401");
      response.AddValue("statusdescription", "Unauthorized.");
    }

    bool granted = authorized;
    return granted;
  }
	
  /// <returns> the authenticated user name
  /// </returns>
  public string GetAuthorizedUser()
  {
    string user = authorizedUser;
    return user;
  }
	
  /// <returns> the authenticated token
  /// </returns>
  public string GetAuthorizedRole()
  {
    string role = authorizedRole;
    return role;
  }
	
  /// <param name="child">the process instruction
  /// </param>
  /// <exception cref="RSBException">any output error
  /// </exception>
  /// <exception cref="ExitException">to stop processing
  /// </exception>
  public void SetScript(ScriptNode child)
  {
    if (child.Element is FallbackBlock)
    {
      scriptNode.AdoptChild(child);
      fallback = (FallbackBlock) child.Element;
    }
  }
	
  /// <returns> empty string
  /// </returns>
  public string GetName()
  {
    string name = "";
    return name;
  }
	
  /// <summary> calculate the table being used from the URL
  /// </summary>
  private string GetTableFromUrl(HttpRequestInfo request)
  {
    string table = null;
    string path = request.GetPath();
    string applicationPath = request.GetApplicationPath();
    string relativePath = StringUtil.SubstringFrom((path), (applicationPath.Length));
    if (relativePath.Length > 1)
    {
      string[] segments = StringUtil.Split(relativePath, "/");
      foreach (string segment in segments)
      {
        if (segment.StartsWith("@") && segment.Length > 1)
        {
          table = StringUtil.SubstringFrom(segment, 1);
          break;
        }
      }
    }
    string result = table;
    return result;
  }

  void ScriptElement.Execute(ItemStore context)
  {
    ApplyRestrictions(context);
  }

  string ScriptElement.GetDescription()
  {
    return GetName();
  }

  void IScriptContainer.AddChild(ScriptNode child)
  {
    SetScript(child);
  }
}

//</Source>
}
