/*
 * Turns a parsed SQL SELECT on HubSpot tables into the parts of a HubSpot REST request, which the
 * provider exposes as extra properties: an operation name, a field list, a URL path with its query
 * string, and a paging offset. GetPropertyValue sends each property name to HubSpotUrl and falls
 * back to the base provider when HubSpotUrl yields nothing. Computing HubSpotFilter resets the
 * urlType and offset fields and then sets them, either by walking the WHERE tree in
 * ProcessCondition or by reading the single ORDER BY item. UrlType and HubSpotOffset therefore
 * describe a query only after HubSpotFilter has been computed for it.
 */
using System;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using ApiOperation = App.Factories.ApiOperationMapper.ApiOperation;

namespace App.Factories{
  /// <summary>
  /// Each instance keeps urlType and offset between calls, so its property values depend on the
  /// last HubSpotFilter request it served.
  /// </summary>
  class HubSpotQueryBuilder : ProviderBase{

    /// <summary>
    /// Adds the four names that HubSpotUrl answers to the base provider's list. Keep the two in
    /// step: a name listed here but not matched in HubSpotUrl gets an empty string there and then
    /// falls through to the base value.
    /// </summary>
    public override ItemList<string> GetExtraPropertyNames(){
      ItemList<string> fields = base.GetExtraPropertyNames();
      fields.Add("UrlType");
      fields.Add("HubSpotOffset");
      fields.Add("HubSpotSelect");
      fields.Add("HubSpotFilter");
      return fields;
    }

    /// <summary>
    /// A null or empty result from HubSpotUrl counts as not handled, so base.GetPropertyValue is
    /// consulted. This also happens for handled names whose value is rightly empty, for example
    /// HubSpotOffset when no VID &gt; condition set an offset, or HubSpotSelect when there is no
    /// statement.
    /// </summary>
    public override string GetPropertyValue(string field, QueryContext info) {
      String u = HubSpotUrl(field, info);

      if(u == null || u.Length == 0) {
        u = base.GetPropertyValue(field, info);
      }

      return u;
    }

    /// <summary>
    /// Paging offset taken from a Contacts VID &gt; condition in ProcessCondition. It is reset to
    /// empty at the start of each HubSpotFilter request and returned by the HubSpotOffset property.
    /// </summary>
    private string offset = "";
    /// <summary>
    /// Operation chosen for the current query. GETTerminal marks the state where nothing has been
    /// chosen yet. Most branches in ProcessCondition pick an operation only while urlType still
    /// equals it, and HubSpotFilter maps the table to a default list operation when it is still
    /// GETTerminal at the end.
    /// </summary>
    private ApiOperation urlType = ApiOperation.GETTerminal;

    /// <summary>
    /// Returns the value for one of the four extra properties, or an empty string for any other
    /// name. Only the HubSpotFilter branch changes state; the offset and UrlType branches just read
    /// what it left behind.
    /// </summary>
    private string HubSpotUrl(string field, QueryContext info) {
      ItemList<ColumnMetadata> columns = info.o;

      // Reports the offset captured by the last HubSpotFilter computation. An empty offset makes
      // GetPropertyValue fall back to the base provider.
      if(StringEquality.f(field, "HubSpotOffset")) {
        return offset ?? "";
      }else if(StringEquality.f(field, "UrlType")) {
        // Converts the current operation to its name through ApiOperationMapper. This is the
        // operation chosen by the most recent HubSpotFilter request, or GETTerminal if no request
        // has run yet.
        return ApiOperationMapper.GetOperationName(urlType) ?? "";
      }else if(StringEquality.f(field, "HubSpotSelect")) {
        // When info.W.J() returns null, this branch produces nothing and the method ends at the
        // final return of an empty string.
        if(info.W.J() != null) {
          TextBuilder builder = new TextBuilder();

          // The statement's T list supplies the selected columns, which ProcessSelect matches
          // against the table's column metadata in info.o.
          ProcessSelect(builder, columns, ((SelectStatement)info.W.J()).T);
          return builder.ToString();
        }
      }else if(StringEquality.f(field, "HubSpotFilter")) {
        TextBuilder sb = new TextBuilder();
        // This reset must run first. ProcessCondition accepts and rejects branches by comparing
        // urlType with GETTerminal, so an operation left over from the previous query would make
        // the first condition look like a second one.
        urlType = ApiOperation.GETTerminal;
        offset = "";
        // These values are read only when a statement is present.
        ItemList<QueryColumn> selections = info.W.J() != null ? ((SelectStatement)info.W.J()).T : null;
        // The table name chooses the filter rules in ProcessCondition and also the default list
        // operation below.
        String table = info.W.J() != null ? ((SelectStatement)info.W.J()).r : null;
        if(info.W.J() != null) {
          // Validation runs before anything is written. A non-empty H, a non-empty aei, or an i
          // together with a non-empty aeh each raise ConnectorException with the message shown.
          // Only a WHERE alone or an ORDER BY alone reaches the URL code.
          if(((SelectStatement)info.W.J()).H != null && ((SelectStatement)info.W.J()).H.G() > 0) {
            throw new ConnectorException("Joins are not currently supported.");
          }
          if(info.W.J().aei != null && info.W.J().aei.G() > 0) {
            throw new ConnectorException("Group By is not currently supported.");
          }
          if(((SelectStatement)info.W.J()).i != null && info.W.J().aeh != null && info.W.J().aeh.G() > 0) {
            throw new ConnectorException("Only a WHERE clause or the ORDER BY clause may be used when querying data from HubSpot. Not both at the same time.");
          }

          // WHERE path: the condition tree is walked once with a fresh NameValueCollection. The
          // EmailCampaignEvents rules use it to detect repeated keys within this one query.
          if(((SelectStatement)info.W.J()).i != null) {
            ProcessCondition(((SelectStatement)info.W.J()).i, ((SelectStatement)info.W.J()).r, info.I, columns, ((SelectStatement)info.W.J()).T, sb, new NameValueCollection());
          }else if(info.W.J().aeh != null && info.W.J().aeh.G() > 0) {
            // ORDER BY path. Only a single item is accepted, so a two-item ORDER BY is rejected
            // even for Contacts.
            if(info.W.J().aeh.G() > 1) {
               throw new ConnectorException("Unable to understand the query. Only one Order By statement may be specified when selecting data from HubSpot.");
            }
            // The item's x is used as the column name, and its U, upper-cased, is the direction
            // compared with DESC below.
            OrderByItem oc = info.W.J().aeh.M(0);
            String columnname = oc.x;
            String how = oc.U.ToString().ToUpper();
            // Resolves a select alias to its underlying name. Every non-computed selection whose V
            // matches the ORDER BY name, ignoring case, replaces columnname with its Y. There is
            // no break, so when several selections match, the last one wins. selections is
            // non-null here because this code runs only when a statement is present.
            using(ItemEnumerator<QueryColumn> e = selections.L()) {
              while(e.MoveNext()) {
                QueryColumn c2 = e.Current;
                if(!(c2 is ComputedColumn) && c2.V.ToLower().Equals(columnname.ToLower())) {
                  columnname = c2.Y;
                }
              }
            }

            // Only Contacts sorted by LastModifiedDate or CreatedDate descending maps to an
            // endpoint. Both choose RecentlyModifiedContacts, and any other table or sort throws.
            // Because urlType is no longer GETTerminal afterwards, the default mapping below is
            // skipped. Example: ORDER BY CreatedDate DESC on Contacts yields the
            // RecentlyModifiedContacts endpoint followed by '?'.
            if(StringEquality.f(table, "Contacts")) {
              if((StringEquality.f(columnname, "LastModifiedDate") || StringEquality.f(columnname, "CreatedDate")) && StringEquality.f(how, "DESC")) {
                urlType = ApiOperation.RecentlyModifiedContacts;
                sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
              }else {
                throw new ConnectorException("Unable to understand the query. When querying Contacts, only LastModifiedDate DESC and CreatedDate DESC may be used in the ORDER BY.");
              }
            }else {
              throw new ConnectorException("ORDER BY is not supproted for the " + table + " table.");
            }
          }

          // urlType is still GETTerminal here when there was no WHERE and no ORDER BY, or when the
          // WHERE conditions chose no operation. Example: a Contacts filter of only VID > 100 sets
          // offset to '100' and leaves urlType alone, so GETContacts is used here. A table not
          // named in this chain keeps GETTerminal, and that endpoint is written as it is.
          if(urlType == ApiOperation.GETTerminal) {
            if(StringEquality.f(table, "Blogs"))
              urlType = ApiOperation.GetAllBlogs;
            else if(StringEquality.f(table, "BlogAuthors"))
              urlType = ApiOperation.GetAllBlogAuthors;
            else if(StringEquality.f(table, "BlogPosts"))
              urlType = ApiOperation.GetAllBlogPosts;
            else if(StringEquality.f(table, "BlogTopics"))
              urlType = ApiOperation.GetBlogTopics;
            else if(StringEquality.f(table, "Comments"))
              urlType = ApiOperation.GetComments;
            else if(StringEquality.f(table, "Contacts"))
              urlType = ApiOperation.GETContacts;
            else if(StringEquality.f(table, "Companies"))
              urlType = ApiOperation.GETCompanies;
            else if(StringEquality.f(table, "ContactLists"))
              urlType = ApiOperation.GETLists;
            else if(StringEquality.f(table, "CompanyProperties"))
              urlType = ApiOperation.GETCompanyProperties;
            else if(StringEquality.f(table, "CompanyPropertyGroups"))
              urlType = ApiOperation.GETCompanyPropertyGroups;
            else if(StringEquality.f(table, "ContactProperties"))
              urlType = ApiOperation.GETContactProperties;
            else if(StringEquality.f(table, "ContactPropertyGroups"))
              urlType = ApiOperation.GETContactPropertyGroups;
            else if(StringEquality.f(table, "Deals"))
              urlType = ApiOperation.GETDeals;
            else if(StringEquality.f(table, "DealProperties"))
              urlType = ApiOperation.GETDealProperties;
            else if(StringEquality.f(table, "DealPropertyGroups"))
              urlType = ApiOperation.GETDealPropertyGroups;
            else if(StringEquality.f(table, "Domains"))
              urlType = ApiOperation.GetDomains;
            else if(StringEquality.f(table, "EmailCampaigns"))
              urlType = ApiOperation.GetEmailCampaigns;
            else if(StringEquality.f(table, "EmailSubscriptionTypes"))
              urlType = ApiOperation.GETSubscriptionTypes;
            else if(StringEquality.f(table, "Files"))
              urlType = ApiOperation.GetFiles;
            else if(StringEquality.f(table, "Folders"))
              urlType = ApiOperation.GetFolders;
            else if(StringEquality.f(table, "Forms"))
              urlType = ApiOperation.GETForms;
            else if(StringEquality.f(table, "Pages"))
              urlType = ApiOperation.GetPages;
            else if(StringEquality.f(table, "Prospects"))
              urlType = ApiOperation.MostRecentProspects;
            else if(StringEquality.f(table, "Settings"))
              urlType = ApiOperation.GETSettings;
            else if(StringEquality.f(table, "SocialMediaChannels"))
              urlType = ApiOperation.GetSocialMediaChannels;
            else if(StringEquality.f(table, "SocialMediaMessages"))
              urlType = ApiOperation.GetMessagesToProcess;
            else if(StringEquality.f(table, "Templates"))
              urlType = ApiOperation.GetTemplates;
            else if(StringEquality.f(table, "UrlMappings"))
              urlType = ApiOperation.GetUrlMappings;
            else if(StringEquality.f(table, "Workflows"))
              urlType = ApiOperation.GETWorkflows;

            // The endpoint is written first; a '?' follows only when sb.c() is greater than zero
            // afterwards.
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType));
            if(sb.c() > 0)
              sb.bR("?");
          }
        }

        // When there is no statement, sb was never written to and this returns an empty string, so
        // GetPropertyValue uses the base value.
        return sb.ToString();
      }

      // Reached for property names this class does not handle, and for HubSpotSelect when there is
      // no statement.
      return "";
    }

    /*
     * Processes the select to pull out the valid fields to place on the url
     */
    private static void ProcessSelect(TextBuilder sb, ItemList<ColumnMetadata> columns, ItemList<QueryColumn> selections) {
       // Lower-cased names of the selected columns. Collection stops at the first '*'. A leading
       // '*' leaves the set empty, which below means every column; columns listed after a '*' are
       // not added.
       ColumnNameSet selectedNames = new ColumnNameSet();
       using(ItemEnumerator<QueryColumn> e = selections.L()) {
         while(e.MoveNext()) {
           QueryColumn column = e.Current;
           if(column.Y.Equals("*"))
             break;
           selectedNames.Add(column.Y.ToLower());
         }
       }

       // Select names already written, so two metadata columns that share an other:selectname
       // produce it only once.
       ColumnNameSet selectedColumns = new ColumnNameSet();
       using(ItemEnumerator<ColumnMetadata> e = columns.L()) {
         while(e.MoveNext()) {
           ColumnMetadata c = e.Current;
           // A column contributes when selectedNames.X() is zero or when its columnname property,
           // lower-cased, was selected. Matching uses the metadata's columnname, not an alias.
           // Example: if two matching columns carry select names n1 and n2, the output is 'n1,n2';
           // the comma is written only when sb.c() is greater than zero.
           if(selectedNames.X() == 0 || selectedNames.Contains(c.bx("columnname").ToLower())) {
             // The value sent is the column's other:selectname property, not the SQL column name.
             String fieldname = c.bx("other:selectname");
             // A column is skipped when QueryHelpers.pl returns true for its select name.
             if(!QueryHelpers.pl(fieldname) && !selectedColumns.Contains(fieldname)) {
               if(sb.c() > 0)
                 sb.bR(",");
               sb.bR(fieldname);
               selectedColumns.Add(fieldname);
             }
           }
         }
       }
    }

    /*
     * Works through the where to pull out the valid fields
     */
    private void ProcessCondition(IFilterNode item, String table, ItemList<QuerySource> parameters, ItemList<ColumnMetadata> columns, ItemList<QueryColumn> selects, TextBuilder sb, NameValueCollection selectedColumns) {
      // Logical nodes are walked depth-first, R before a, so leaf conditions reach the table rules
      // in tree order. That order matters because many rules accept a condition only while urlType
      // is still GETTerminal. Nothing else on the logical node is read, so every kind of logical
      // node is handled alike.
      if(item is LogicalFilter) {
        LogicalFilter cc = (LogicalFilter) item;
        if(cc.R != null)
          ProcessCondition(cc.R, table, parameters, columns, selects, sb, selectedColumns);
        if(cc.a != null)
          ProcessCondition(cc.a, table, parameters, columns, selects, sb, selectedColumns);
      }else {
        // Any other node type is cast to ComparisonFilter; if the cast does not hold, it throws
        // InvalidCastException.
        ComparisonFilter c = (ComparisonFilter) item;
        String fieldname = c.B.G;
        String value     = "";
        // When c.x.S() is true and parameters are supplied, the value is looked up among the
        // parameters by c.x.G. A missing parameter or a null p.o leaves value as the empty string.
        // Otherwise c.x.G is used directly, including when S() is true but parameters is null.
        if(c.x.S() && parameters != null) {
          QuerySource p = SourceLookup.M(parameters, c.x.G);
          if(p != null && p.o != null)
            value = p.o + "";
        }else {
          value = c.x.G;
        }
        // The operator is upper-cased so that tests such as LIKE match however the query spelled
        // them.
        String operatorString = c.K.ToUpper();

        /*
         * Check to see if it's an alias
         */
        using(ItemEnumerator<QueryColumn> e = selects.L()) {
          while(e.MoveNext()) {
            QueryColumn con = e.Current;
            // As in the ORDER BY path, a non-computed selection whose V equals the field name,
            // ignoring case, supplies its Y, and the last match wins. All rules below therefore
            // see the underlying column name rather than the alias.
            if(!(con is ComputedColumn) && con.V.ToLower().Equals(fieldname.ToLower())) {
              fieldname = con.Y;
            }
          }
        }

        // ExtraUrlParameters conditions are skipped outright: nothing is written, urlType is
        // unchanged, and the operator-suffix block at the end of this method is not reached.
        if(StringEquality.f(fieldname, "ExtraUrlParameters")) {
          return;
        }else if(StringEquality.f(table, "Blogs")) {
          // Id = always switches to the by-id operation, even when an earlier condition already
          // chose the list operation; sb.o(0) is called before the by-id URL is written. Any other
          // condition sets the list operation only if none is chosen yet, and its filter value is
          // written by the operator-suffix block at the end. Once Id = has been seen, later
          // conditions add nothing, because by-id operations are not in that block's list.
          // BlogAuthors, BlogPosts, BlogTopics, Comments, Domains, Files, Folders, Pages,
          // Templates and UrlMappings repeat this pattern.
          if(StringEquality.f(fieldname, "Id") && operatorString.Equals("=")) {
            urlType = ApiOperation.GetBlogById;
            sb.o(0);
            // Example: Id = 7 on Blogs writes the GetBlogById endpoint, then '/', then
            // QueryHelpers.pc of '7', then '?'.
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetAllBlogs;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }
        }else if(StringEquality.f(table, "BlogAuthors")) {
          if(StringEquality.f(fieldname, "Id") && operatorString.Equals("=")) {
            urlType = ApiOperation.GetBlogAuthorById;
            sb.o(0);
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetAllBlogAuthors;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }
        }else if(StringEquality.f(table, "BlogPosts")) {
          if(StringEquality.f(fieldname, "Id") && operatorString.Equals("=")) {
            urlType = ApiOperation.GetBlogPostById;
            sb.o(0);
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetAllBlogPosts;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }
        }else if(StringEquality.f(table, "BlogTopics")) {
          if(StringEquality.f(fieldname, "Id") && operatorString.Equals("=")) {
            urlType = ApiOperation.GetBlogTopicById;
            sb.o(0);
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetBlogTopics;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }
        }else if(StringEquality.f(table, "Comments")) {
          if(StringEquality.f(fieldname, "Id") && operatorString.Equals("=")) {
            urlType = ApiOperation.GetCommentById;
            sb.o(0);
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetComments;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }
        }else if(StringEquality.f(table, "Domains")) {
          if(StringEquality.f(fieldname, "Id") && operatorString.Equals("=")) {
            urlType = ApiOperation.GetDomainById;
            sb.o(0);
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetDomains;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }
        }else if(StringEquality.f(table, "EmailCampaigns")) {
          // Only a single Id = condition is accepted, and only as the first condition. A second
          // condition finds urlType already set and throws.
          if(StringEquality.f(fieldname, "Id") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GetEmailCampaignById;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying EmailCampaigns, data may only be filtered by Id. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "EmailCampaignEvents")) {
          // Id and CreatedAt with = address one event, and both must be given. The first of them
          // picks GetEmailCampaignEventById and each is recorded in selectedColumns. Repeating a
          // key, or arriving after the list operation was chosen, ends in the exception below.
          if((StringEquality.f(fieldname, "Id") || StringEquality.f(fieldname, "CreatedAt")) && operatorString.Equals("=")) {
            if(urlType == ApiOperation.GETTerminal || (urlType == ApiOperation.GetEmailCampaignEventById && !selectedColumns.ContainsKey(fieldname))) {
              urlType = ApiOperation.GetEmailCampaignEventById;

              if(selectedColumns.ContainsKey(fieldname))
                throw new ConnectorException("Unable to understand the query. Please consult the help to see what queries are valid.");

              selectedColumns.M(fieldname, value);
              // The URL is written only once both keys are known and sb.c() is zero. With just one
              // of the two keys, nothing is written, and because urlType is no longer GETTerminal,
              // HubSpotFilter returns an empty string.
              if(selectedColumns.ContainsKey("Id") && selectedColumns.ContainsKey("CreatedAt") && sb.c() == 0) {
                String id        = (String) selectedColumns.u("Id");
                String createdAt = (String) selectedColumns.u("CreatedAt");
                // Example: Id = 'e1' with CreatedAt = t gives the endpoint, '/', the milliseconds
                // of t, '/', pc('e1'), then '?'. Only the Id passes through QueryHelpers.pc.
                sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + DateTimeEpochMilliseconds(createdAt) + "/" + QueryHelpers.pc(id) + "?");
              }
            }else {
              throw new ConnectorException("Unable to understand the query. Please consult the help to see what queries are valid.");
            }
          }else if(((StringEquality.f(fieldname, "RecipientEmail") ||
                    StringEquality.f(fieldname, "AppId") ||
                    StringEquality.f(fieldname, "CampaignId") ||
                    StringEquality.f(fieldname, "Type")) && operatorString.Equals("=")) ||
                    StringEquality.f(fieldname, "CreatedAt")) {
            // List filters for events. RecipientEmail, AppId, CampaignId and Type require =, while
            // CreatedAt with any operator other than = lands here. They may be combined with each
            // other but not with the by-id pair, since urlType must be GETTerminal or already
            // GetEmailCampaignEvents.
            if(urlType == ApiOperation.GETTerminal || urlType == ApiOperation.GetEmailCampaignEvents) {
              urlType = ApiOperation.GetEmailCampaignEvents;

              String columnName = fieldname;
              // CreatedAt becomes a time bound. < and <= both give endTimeStamp, and > and >= both
              // give startTimestamp, each with the value converted by DateTimeEpochMilliseconds.
              // Any other operator throws.
              if(StringEquality.f(fieldname, "CreatedAt")) {
                if(operatorString.Equals("<") || operatorString.Equals("<=")) {
                  columnName  = "endTimeStamp";
                  value       = DateTimeEpochMilliseconds(value) + "";
                }else if(operatorString.Equals(">") || operatorString.Equals(">=")) {
                  columnName = "startTimestamp";
                  value       = DateTimeEpochMilliseconds(value) + "";
                }else {
                  throw new ConnectorException("Unable to understand the query. Please consult the help to see what queries are valid.");
                }
              }else if(StringEquality.f(fieldname, "RecipientEmail")) {
                columnName = "recipient";
              }else if(StringEquality.f(fieldname, "AppId")) {
                columnName = "appId";
              }else if(StringEquality.f(fieldname, "CampaignId")) {
                columnName = "campaignId";
              }else if(StringEquality.f(fieldname, "Type")) {
                columnName = "eventType";
              }

              // Each parameter name may appear once. The key recorded is the parameter name, so
              // CreatedAt > x together with CreatedAt >= y throws. The endpoint and '?' are
              // written before the first parameter. Example: Type = 'OPEN' AND CreatedAt > t gives
              // endpoint?eventType=pc('OPEN')&startTimestamp=pc(milliseconds of t)&.
              if(!selectedColumns.ContainsKey(columnName)) {
                selectedColumns.M(columnName, value);
                if(sb.c() == 0) {
                  sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
                }
                sb.bR(columnName + "=" + QueryHelpers.pc(value) + "&");
              }else {
                throw new ConnectorException("Unable to understand the query. Please consult the help to see what queries are valid.");
              }
            }else {
              throw new ConnectorException("Unable to understand the query. Please consult the help to see what queries are valid.");
            }
          }else {
            throw new ConnectorException("Unable to understand the query. When querying Forms, data may only be filtered by Id. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "Companies")) {
          // Only CompanyId = is accepted, and only as the first condition. Any further condition
          // throws because urlType is no longer GETTerminal.
          if(StringEquality.f(fieldname, "CompanyId") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GETCompanyById;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying Companies, data may only be filtered by Id. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "Contacts")) {
          // VID > sets the paging start rather than a URL filter: it only sets offset, which the
          // HubSpotOffset property exposes. It is accepted while urlType is unset or is one of the
          // listed Contacts list operations. Order matters: VID > placed after Email = finds
          // GETContactByEmail and throws, while VID > placed before Email = is accepted.
          if(StringEquality.f(fieldname, "VID") && operatorString.Equals(">")) {
            if(urlType == ApiOperation.GETTerminal || urlType == ApiOperation.GETContacts || urlType == ApiOperation.RecentlyModifiedContacts || urlType == ApiOperation.GetContactsSearch || urlType == ApiOperation.GetContactsInList || urlType == ApiOperation.GetRecentlyCreatedContacts) {
              offset = value;
            }else {
              throw new ConnectorException("Unable to understand the query. When querying Contacts, data may be filtered by VID, Email, UserToken, ListId, or AssociatedCompanyId. Please consult the help to see what queries are valid.");
            }
          }else if(StringEquality.f(fieldname, "VID") && operatorString.Equals("=")) {
            // VID = may repeat. The first occurrence picks GETContactByVID and writes the
            // endpoint, and every occurrence, the first included, adds vid=value&. Example: VID =
            // 1 and VID = 2 yield endpoint/?vid=pc('1')&vid=pc('2')&. Mixing VID = with another
            // Contacts lookup throws.
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GETContactByVID;
              // The VID endpoint is followed by '/?', so the vid parameters come after a trailing
              // slash.
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/?");
            }

            if(urlType != ApiOperation.GETContactByVID) {
              throw new ConnectorException("Unable to understand the query. When querying Contacts, data may be filtered by VID, Email, UserToken, ListId, or AssociatedCompanyId. Please consult the help to see what queries are valid.");
            }else {
              sb.bR("vid" + "=" + QueryHelpers.pc(value) + "&");
            }
          }else if(StringEquality.f(fieldname, "Email") && operatorString.Equals("=")) {
            // Email = and UserToken = follow the same repeatable pattern, with the parameters
            // email and utk, but their endpoints are followed by a plain '?'.
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GETContactByEmail;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }

            if(urlType != ApiOperation.GETContactByEmail) {
              throw new ConnectorException("Unable to understand the query. When querying Contacts, data may be filtered by VID, Email, UserToken, ListId, or AssociatedCompanyId. Please consult the help to see what queries are valid.");
            }else {
              sb.bR("email" + "=" + QueryHelpers.pc(value) + "&");
            }
          }else if(StringEquality.f(fieldname, "UserToken") && operatorString.Equals("=")) {
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetContactByUserToken;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }

            if(urlType != ApiOperation.GetContactByUserToken) {
              throw new ConnectorException("Unable to understand the query. When querying Contacts, data may be filtered by VID, Email, UserToken, ListId, or AssociatedCompanyId. Please consult the help to see what queries are valid.");
            }else {
              sb.bR("utk" + "=" + QueryHelpers.pc(value) + "&");
            }
          }else if(fieldname.ToLower().Equals("searchterms") && (operatorString.Equals("LIKE") || operatorString.Equals("="))) {
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetContactsSearch;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }

            if(urlType != ApiOperation.GetContactsSearch) {
              throw new ConnectorException("Unable to understand the query. When querying Contacts, data may be filtered by VID, Email, UserToken, ListId, or AssociatedCompanyId. Please consult the help to see what queries are valid.");
            }else {
              if(operatorString.Equals("LIKE")) {
                value = value.Replace("%", "");
              }
              sb.bR("q" + "=" + QueryHelpers.pc(value) + "&");
            }
          }else if(StringEquality.f(fieldname, "ListId") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GetContactsInList;
            sb.bR(String.Format(ApiOperationMapper.GetEndpointUrl(urlType), QueryHelpers.pc(value)) + "?");
          }else if (StringEquality.f(fieldname, "AssociatedCompanyId") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GETContactsForCompanyId;
            sb.bR(String.Format(ApiOperationMapper.GetEndpointUrl(urlType), QueryHelpers.pc(value)) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying Contacts, data may be filtered by VID, Email, UserToken, ListId, or AssociatedCompanyId. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "CompanyProperties")) {
          if(StringEquality.f(fieldname, "Name") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GETCompanyPropertyByName;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying CompanyProperties, data may only be filtered by Name. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "CompanyPropertyGroups")) {
          if(StringEquality.f(fieldname, "Name") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GETCompanyPropertyGroupByName;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying CompanyPropertyGroups, data may only be filtered by Name. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "ContactProperties")) {
          // GroupName and Name are alternative single lookups. Whichever comes first wins, and any
          // further condition throws.
          if(StringEquality.f(fieldname, "GroupName") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GETContactPropertyByGroupName;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else if(StringEquality.f(fieldname, "Name") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GETContactPropertyByName;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying ContactProperties, data may only be filtered by GroupName or Name. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "ContactPropertyGroups")) {
          if(StringEquality.f(fieldname, "Name") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GETContactPropertyGroupByName;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying ContactPropertyGroups, data may only be filtered by Name. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "ContactsInList")) {
          if(StringEquality.f(fieldname, "ListId") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GetContactsInList;
            sb.bR(String.Format(ApiOperationMapper.GetEndpointUrl(urlType), QueryHelpers.pc(value)) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying ContactsInList, data may only be filtered by ListId. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "ContactLists")) {
          // ListId = may repeat, each occurrence adding listId=value& to the GETListsById request.
          // IsDynamic = must come first and picks the static or dynamic list operation from
          // QueryHelpers.s(value, false). The two cannot be combined in either order, and any
          // other field throws.
          if(StringEquality.f(fieldname, "ListId") && operatorString.Equals("=")) {
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GETListsById;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }

            if(urlType == ApiOperation.GETListsById) {
              sb.bR("listId=" + QueryHelpers.pc(value) + "&");
            }else {
              throw new ConnectorException("Unable to understand the query. When querying ContactLists, data may be filtered by ListId or IsDynamic. Please consult the help to see what queries are valid.");
            }
          }else if(StringEquality.f(fieldname, "IsDynamic") && operatorString.Equals("=")) {
            if(urlType == ApiOperation.GETTerminal) {
              if(!QueryHelpers.s(value, false)) {
                urlType = ApiOperation.GetListsStatic;
                sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
              }else {
                urlType = ApiOperation.GetListsDynamic;
                sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
              }
            }else {
              throw new ConnectorException("Unable to understand the query. When querying ContactLists, data may be filtered by ListId or IsDynamic. Please consult the help to see what queries are valid.");
            }
          }else {
            throw new ConnectorException("Unable to understand the query. When querying ContactLists, data may be filtered by ListId. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "Deals")) {
          if(StringEquality.f(fieldname, "DealId") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GETDealById;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying Deals, data may only be filtered by the DealId. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "DealProperties")) {
          if(StringEquality.f(fieldname, "GroupName") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GETDealPropertiesByGroup;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else if(StringEquality.f(fieldname, "Name") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GETDealPropertyByName;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying DealProperties, data may only be filtered by GroupName or Name. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "DealPropertyGroups")) {
          if(StringEquality.f(fieldname, "Name") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GETDealPropertyGroupByName;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying DealPropertyGroups, data may only be filtered by Name. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "EmailSubscriptions")) {
          if(StringEquality.f(fieldname, "Email") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GETEmailSubscriptionsByEmail;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying EmailSubscriptions, data may only be filtered by Email. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "Files")) {
          if(StringEquality.f(fieldname, "Id") && operatorString.Equals("=")) {
            urlType = ApiOperation.GetFileById;
            sb.o(0);
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetFiles;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }
        }else if(StringEquality.f(table, "Folders")) {
          if(StringEquality.f(fieldname, "Id") && operatorString.Equals("=")) {
            urlType = ApiOperation.GetFolderById;
            sb.o(0);
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetFolders;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }
        }else if(StringEquality.f(table, "Forms")) {
          // A repeated GUID = is accepted while the operation is GETFormById but adds nothing, so
          // only the first GUID value reaches the URL.
          if(StringEquality.f(fieldname, "GUID") && operatorString.Equals("=")) {
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GETFormById;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
            }
            
            if(urlType != ApiOperation.GETFormById) {
              throw new ConnectorException("Unable to understand the query. When querying Forms, data may be filtered by Id. Please consult the help to see what queries are valid.");
            }
          }else {
            throw new ConnectorException("Unable to understand the query. When querying Forms, data may only be filtered by Id. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "Pages")) {
          if(StringEquality.f(fieldname, "Id") && operatorString.Equals("=")) {
            urlType = ApiOperation.GetPageByID;
            sb.o(0);
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetPages;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }
        }else if(StringEquality.f(table, "Prospects")) {
          // City, Country or Region becomes a lower-case path segment, with the value sent as q.
          // Example: Country = 'x' yields endpoint/country?q=pc('x')&. Only one such condition is
          // accepted.
          if((StringEquality.f(fieldname, "City") || StringEquality.f(fieldname, "Country") || StringEquality.f(fieldname, "Region")) && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.RecentlyActiveProspects;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + fieldname.ToLower() + "?q=" + QueryHelpers.pc(value) + "&");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying Forms, data may only be filtered by City, Country, or Region. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "ProspectActivity")) {
          if(StringEquality.f(fieldname, "Slug") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.RecentlyProspectsWithActivity;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying ProspectActivity, data may only be filtered by Slug. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "SocialMediaChannels")) {
          if(StringEquality.f(fieldname, "ChannelGuid") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GetSocialMediaChannelByGuid;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else {
            throw new ConnectorException("Unable to understand the query. When querying SocialMediaChannels, data may only be filtered by ChannelGuid. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "SocialMediaMessages")) {
          // MessageGuid =, as the first condition, selects a single message. By the way the
          // parentheses group, the urlType test below applies only to the TriggerAt alternative.
          // Status = and ChannelGuid = are accepted whatever operation is current, while TriggerAt
          // > or >= needs no operation yet or GetMessagesToProcess already.
          if(StringEquality.f(fieldname, "MessageGuid") && operatorString.Equals("=") && urlType == ApiOperation.GETTerminal) {
            urlType = ApiOperation.GetSocialMediaMessageByGuid;
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else if(((StringEquality.f(fieldname, "Status") || StringEquality.f(fieldname, "ChannelGuid")) && operatorString.Equals("=")) || (StringEquality.f(fieldname, "TriggerAt") && (operatorString.Equals(">") || operatorString.Equals(">=")) && (urlType == ApiOperation.GETTerminal || urlType == ApiOperation.GetMessagesToProcess))) {
            urlType = ApiOperation.GetMessagesToProcess;
            // The endpoint is written only when sb.c() is zero, before the first parameter.
            // TriggerAt becomes since=epoch milliseconds, and > and >= produce the same parameter.
            if(sb.c() == 0) {
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }

            if(StringEquality.f(fieldname, "Status")) {
              sb.bR("status=" + QueryHelpers.pc(value) + "&");
            }else if(StringEquality.f(fieldname, "ChannelGuid")) {
              sb.bR("channelGuid=" + QueryHelpers.pc(value) + "&");
            }else if(StringEquality.f(fieldname, "TriggerAt")) {
              sb.bR("since=" + DateTimeEpochMilliseconds(value) + "&");
            }
          }else {
            throw new ConnectorException("Unable to understand the query. When querying SocialMediaMessages, data may only be filtered by MessageGuid, Status, CreatedAt, or ChannelGuid. Please consult the help to see what queries are valid.");
          }
        }else if(StringEquality.f(table, "Templates")) {
          if(StringEquality.f(fieldname, "Id") && operatorString.Equals("=")) {
            urlType = ApiOperation.GetTemplateById;
            sb.o(0);
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetTemplates;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }
        }else if(StringEquality.f(table, "UrlMappings")) {
          if(StringEquality.f(fieldname, "Id") && operatorString.Equals("=")) {
            urlType = ApiOperation.GetUrlMappingById;
            sb.o(0);
            sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
          }else
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetUrlMappings;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "?");
            }
        }else if(StringEquality.f(table, "Workflows")) {
          // A repeated Id = is tolerated while the operation is GetWorkflowById, but only the
          // first value is written.
          if(StringEquality.f(fieldname, "Id") && operatorString.Equals("=")) {
            if(urlType == ApiOperation.GETTerminal) {
              urlType = ApiOperation.GetWorkflowById;
              sb.bR(ApiOperationMapper.GetEndpointUrl(urlType) + "/" + QueryHelpers.pc(value) + "?");
            }
            
            if(urlType != ApiOperation.GetWorkflowById) {
              throw new ConnectorException("Unable to understand the query. When querying Workflows, data may only be filtered by Id. Please consult the help to see what queries are valid.");
            }
          }else {
            throw new ConnectorException("Unable to understand the query. When querying Workflows, data may only be filtered by Id. Please consult the help to see what queries are valid.");
          }
        }else {
          // Any WHERE condition on a table without a branch here, such as Settings, throws, even
          // though HubSpotFilter maps that table to a list operation when it is queried
          // unfiltered.
          throw new ConnectorException("No filters can be used with " + table + " in the HubSpot API.");
        }

        // Only the list operations of the tables that follow the Id pattern reach this block, so
        // their conditions other than Id = become query parameters. The column metadata decides
        // the parameter: other:filters lists the allowed operators, other:outputname gives the
        // parameter name, and systemdatatype marks date values.
        if(urlType == ApiOperation.GetAllBlogAuthors || urlType == ApiOperation.GetAllBlogPosts || urlType == ApiOperation.GetBlogTopics || urlType == ApiOperation.GetAllBlogs || urlType == ApiOperation.GetComments || urlType == ApiOperation.GetDomains || urlType == ApiOperation.GetFiles || urlType == ApiOperation.GetFolders || urlType == ApiOperation.GetPages || urlType == ApiOperation.GetTemplates || urlType == ApiOperation.GetUrlMappings) {
          String outputName = "";
          String filter     = "";
          String systemType = "";
          // The first metadata column whose ColumnName property equals the field name is used.
          // When none does, the three strings keep their empty starting values.
          using(ItemEnumerator<ColumnMetadata> e = columns.L()) {
            while(e.MoveNext()) {
              ColumnMetadata c2 = e.Current;
              if(c2.bx("ColumnName") != null && StringEquality.f(fieldname, c2.bx("ColumnName"))) {
                systemType = c2.bx("systemdatatype");
                filter     = c2.bx("other:filters");
                outputName = c2.bx("other:outputname");
                break;
              }
            }
          }
          if(!QueryHelpers.pl(filter)) {
            // The filter list is split at commas with QueryHelpers.Re, and the operator must equal
            // one of the entries exactly. An operator missing from the list makes the condition
            // add nothing, and no error is raised.
            String[] filterArray = QueryHelpers.Re(filter, ",");
            bool found = false;
            for(int i = 0; i < filterArray.Length; i++) {
              if(operatorString.Equals(filterArray[i])) {
                found = true;
                break;
              }
            }

            // = keeps the output name. The comparison operators append __gt, __gte, __lt, __lte or
            // __ne. LIKE strips every % and appends __contains, except that the comment column of
            // Comments is sent as query. Example: with outputname 'name' and filters '=,LIKE',
            // Name LIKE '%abc%' produces name__contains=pc('abc')&.
            if(found) {
              if(operatorString.Equals("="))
                ;
              else if(operatorString.Equals(">"))
                outputName += "__gt";
              else if(operatorString.Equals(">="))
                outputName += "__gte";
              else if(operatorString.Equals("<"))
                outputName += "__lt";
              else if(operatorString.Equals("<="))
                outputName += "__lte";
              else if(operatorString.Equals("<>"))
                outputName += "__ne";
              else if(operatorString.Equals("LIKE")) {
                value = value.Replace("%", "");
                if(urlType == ApiOperation.GetComments && outputName.Equals("comment"))
                  outputName = "query";
                else
                  outputName += "__contains";
              }

              // Date columns are sent as epoch milliseconds, converted after the operator suffix
              // is chosen.
              if(systemType.Equals("datetime")) {
                value = (DateTimeEpochMilliseconds(value)).ToString();
              }

              // Each accepted condition adds one outputName=value& pair, so the query string ends
              // with '&'. Several conditions on one column all appear.
              sb.bR(outputName + "=" + QueryHelpers.pc(value) + "&");
            }
          }
        }
      }
    }

    /// <summary>
    /// Parses the timestamp with DateParser.Q and returns the whole milliseconds between dt.h() and
    /// the DateTime parsed from '1/1/1970'. Example: a value one second later differs by 10,000,000
    /// ticks, and dividing by TicksPerMillisecond (10,000) gives 1000. The integer division drops
    /// any leftover ticks.
    /// </summary>
    private long DateTimeEpochMilliseconds(String timestamp) {
      DateParser dt = DateParser.Q(timestamp);

      return ((dt.h().Ticks - DateTime.Parse("1/1/1970").Ticks) / TimeSpan.TicksPerMillisecond);
    }
  }
}
