/*
 * Turns a SELECT over a HubSpot table into one paged HTTP request and passes the returned rows
 * back out. Run reads the _query and _connection metadata and throws when the OAuthAccessToken is
 * blank. It maps UrlType to an API operation, gathers column metadata through RowQuery, and builds
 * paired paramnames#/paramvalues# entries for the token, properties, extra parameters, offset and
 * count. These go to HubSpotRequestAction with this object as row handler. ApplyRow shapes each
 * row, counts rows against rowLimit and writes rows@next as "count|offset", which Run splits on
 * the next call to resume paging. Queries that do not start with "select " are handled as stored
 * procedures, and only ContactStatistics is supported.
 */
using System;

namespace App.Factories
{
  //  Selects data from HubSpot and returns the results set.
  internal class HubSpotQueryAction : ActionBase, IConnectorAction, IRowHandler
  {
    public void Run(ActionContext uA)
    {
      base.B(uA);

      ServiceContext rA = (ServiceContext)uA.xC("language.service");
      ColumnMetadata sA = rA.xH("_query");
      ColumnMetadata tA = rA.xH("_connection");

      // Every SELECT needs the connection's OAuthAccessToken. It becomes the first access_token
      // pair, and a blank token throws before any request is built.
      bool bc = QueryHelpers.pl(tA.bx("OAuthAccessToken"));
      if (!bc) {
        this.X.bW("paramnames#", "access_token");
        this.X.bW("paramvalues#", tA.bx("OAuthAccessToken"));
      } else {
        throw new ConnectorException("All queries against HubSpot must be authenticated. Please consult the help for information on how to authenticate to HubSpot.");
      }

      string vA = sA.bx("query");
      // bc is an inverted flag throughout: each branch runs when bc is false. Here a query
      // starting with "select " in any case takes the request path, and anything else takes the
      // stored procedure path at the bottom.
      bc = !vA.ToLower().StartsWith("select ");
      if (!bc) {
        string wA = sA.bx("table");
        string xA = sA.bx("HubSpotFilter");
        ApiOperationMapper.ApiOperation yA = ApiOperationMapper.ParseOperation(sA.bx("UrlType"));

        // An operation of 0 means UrlType mapped to nothing, and the SELECT then returns without
        // building a request.
        bc = yA == 0;
        if (!bc) {
          string zA = ApiOperationMapper.GetJsonPath(yA);

          ColumnMetadata AA = uA.bY();
          AA.bW("query:table", wA);
          AA.bW("sysresults", "TRUE");
          AA.bW("connectionobject", tA.bx("connectionobject"));

          // RowQuery returns one metadata row per table column. Columns that have an output name
          // are kept for ApplyRow. Aggregate columns add their json path (operation path plus
          // relative xpath) and their name, paired by index.
          ColumnMetadata[] BA = uA.xm(new RowQuery(), AA);
          for (int CA = 0; CA < BA.Length; CA++) {
            string DA = BA[CA].bx("other:outputname");
            bc = QueryHelpers.pl(DA);
            if (!bc) {
              this.outputColumns.A(DA, BA[CA]);
            }

            bc = !QueryHelpers.s(BA[CA].bx("other:isaggregate"), false);
            if (!bc) {
              this.X.bW("aggregatexpaths#", zA + BA[CA].bx("other:relativexpath"));
              this.X.bW("aggregatenames#", BA[CA].bx("other:outputname"));
            }
          }

          // For the six contact and deal list operations, HubSpotSelect is split on commas by Re
          // and each non-blank item is sent as a repeated property pair. If ten per item plus the
          // raw length reaches 1500, no item is sent. For example, "email,firstname" gives 2*10+15
          // = 35, so both items go. COMPANIES instead sends includeProperties=true.
          bc = yA != ApiOperationMapper.ApiOperation.CONTACTLIST && yA != ApiOperationMapper.ApiOperation.DEALS && yA != ApiOperationMapper.ApiOperation.NEWCONTACTS && yA != ApiOperationMapper.ApiOperation.RECENTCONTACTS && yA != ApiOperationMapper.ApiOperation.CONTACTSBYNAME && yA != ApiOperationMapper.ApiOperation.CONTACTSINLIST;
          if (!bc) {
            String EA = sA.bx("HubSpotSelect");
            int FA = EA.Length;
            string[] GA = QueryHelpers.Re(EA, ",");
            int HA = (GA.Length * 10) + FA;
            bc = HA >= 1500;
            if (!bc) {
              for (int CA = 0; CA < GA.Length; CA++) {
                bc = QueryHelpers.pl(GA[CA]);
                if (!bc) {
                  this.X.bW("paramnames#", "property");
                  this.X.bW("paramvalues#", GA[CA]);
                }
              }
            }
          } else {
            bc = !yA.Equals(ApiOperationMapper.ApiOperation.COMPANIES);
            if (!bc) {
              this.X.bW("paramnames#", "includeProperties");
              this.X.bW("paramvalues#", "true");
            }
          }

          // ExtraUrlParameters is a comma list of name=value pairs, cut at the first "=".
          // "a=1,b=x=y" yields a=1 and b with the value "x=y", while "a", "=1" or "a=" throws
          // HubSpotFault. The raw string is also kept in extraParameters, so ApplyRow writes it
          // into each row.
          bc = QueryHelpers.pl(this.bis.xE("ExtraUrlParameters"));
          if (!bc) {
            this.extraParameters.A("ExtraUrlParameters", this.bis.xE("ExtraUrlParameters"));

            string[] IA = QueryHelpers.RV(this.bis.xE("ExtraUrlParameters"), ',');
            foreach (string JA in IA) {
              int KA = JA.IndexOf('=');
              bc = KA != -1 && KA != JA.Length - 1 && KA != 0;
              if (!bc) {
                throw new HubSpotFault("HubSpotException", "The input for ExtraUrlParameters is incorrect. The input '" + JA + "' is not a valid name=value pair.");
              }

              string LA = StringEquality.q(JA, 0, KA);
              string MA = StringEquality.q(JA, KA + 1, JA.Length);

              this.X.bW("paramnames#", QueryHelpers.pc(LA));
              this.X.bW("paramvalues#", QueryHelpers.pc(MA));
            }
          }

          // Offset resolution, where the later source wins: first HubSpotOffset, then the query's
          // offset when the operation's offset parameter is literally "offset", then the second
          // half of rows@next. A rows@next of "250|abc" also seeds rowCount with 250, so the limit
          // counts rows across pages.
          string NA = ApiOperationMapper.GetOffsetParameter(yA);
          string OA = sA.bx("HubSpotOffset");
          bc = QueryHelpers.pl(sA.bx("offset")) || !NA.Equals("offset");
          if (!bc) {
            OA = sA.bx("offset");
          }

          bc = QueryHelpers.pl(uA.xE("rows@next"));
          if (!bc) {
            string[] PA = QueryHelpers.Re(uA.xE("rows@next"), "|");
            this.rowCount = QueryHelpers.pQ(PA[0]);
            OA = PA[1];
          }

          // The offset pair is sent only when both the parameter name and the value are non-blank.
          bc = QueryHelpers.pl(OA) || QueryHelpers.pl(NA);
          if (!bc) {
            this.X.bW("paramnames#", NA);
            this.X.bW("paramvalues#", OA);
          }

          bc = QueryHelpers.pl(sA.bx("limit"));
          if (!bc) {
            this.rowLimit = QueryHelpers.pQ(sA.bx("limit"));
          }

          // Page size starts at the operation's batch limit. EMAILEVENTS with a positive limit
          // uses the limit itself as the page size.
          this.pageSize = ApiOperationMapper.GetBatchLimit(yA);
          bc = !yA.Equals(ApiOperationMapper.ApiOperation.EMAILEVENTS) || !(this.rowLimit > 0);
          if (!bc) {
            this.pageSize = this.rowLimit;
          }

          // A negative page size sends no count pair. Otherwise a positive rowLimit below pageSize
          // is sent as is, a zero pageSize sends 100, and anything else sends pageSize. For
          // example, limit 50 with page 250 gives 50; limit 0 with page 250 gives 250; limit 500
          // with page 0 gives 100.
          bc = this.pageSize < 0;
          if (!bc) {
            this.X.bW("paramnames#", ApiOperationMapper.GetCountParameter(yA));
            int PA = this.pageSize;
            bc = this.rowLimit <= 0 || !(this.rowLimit < this.pageSize);
            if (!bc) {
              PA = this.rowLimit;
            } else {
              bc = !this.pageSize.Equals(0);
              if (!bc) {
                PA = 100;
              } else {
                PA = this.pageSize;
              }
            }
            this.X.bW("paramvalues#", string.Concat(PA));
          }

          // For operations addressed by a key, that input value is kept in keyColumns and copied
          // into every output row by ApplyRow. At most one key applies.
          bc = !yA.Equals(ApiOperationMapper.ApiOperation.CONTACTSINLIST);
          if (!bc) {
            this.keyColumns.A("listid", uA.xE("listid"));
          } else {
            bc = !yA.Equals(ApiOperationMapper.ApiOperation.COMPANYCONTACTS);
            if (!bc) {
              this.keyColumns.A("associatedcompanyid", uA.xE("associatedcompanyid"));
            } else {
              bc = !yA.Equals(ApiOperationMapper.ApiOperation.CONTACTBYEMAIL);
              if (!bc) {
                this.keyColumns.A("email", uA.xE("email"));
              } else {
                bc = !yA.Equals(ApiOperationMapper.ApiOperation.BLOGPOSTBYSLUG);
                if (!bc) {
                  this.keyColumns.A("slug", uA.xE("slug"));
                } else {
                  bc = !yA.Equals(ApiOperationMapper.ApiOperation.SEARCHCONTACTS);
                  if (!bc) {
                    this.keyColumns.A("searchterms", uA.xE("searchterms"));
                  }
                }
              }
            }
          }

          // The HubSpotFilter value serves as the request URL, and the operation's json path
          // serves as the repeat element.
          this.X.bW("url", xA);
          this.X.bW("repeatelement", zA);

          // This object is passed as the IRowHandler, so each row of the page comes back through
          // ApplyRow.
          uA.j(new HubSpotRequestAction(), this.X, this);
        }
      } else {
        // Stored procedure path: a blank tablename throws, and only ContactStatistics maps to an
        // operation. Any other name leaves the operation at 0 and throws.
        string wA = uA.xE("tablename");
        bc = !QueryHelpers.pl(wA);
        if (!bc) {
          throw new ConnectorException("There is a problem with the stored procedure. Expected a table name to be specified but instead found none for stored procedure " + sA.bx("query") + ".");
        }

        string zA = "";
        string xA = "";
        ApiOperationMapper.ApiOperation yA = 0;

        bc = !StringEquality.f(wA, "ContactStatistics");
        if (!bc) {
          yA = ApiOperationMapper.ApiOperation.contactstatistics;
          xA = ApiOperationMapper.GetEndpointUrl(yA);
        }

        bc = yA != 0;
        if (!bc) {
          throw new ConnectorException("Unable to execute the stored procedure " + sA.bx("query") + ". There is a problem with the defined table name.");
        }

        zA = ApiOperationMapper.GetJsonPath(yA);

        this.X.bW("url", xA);
        this.X.bW("repeatelement", zA);

        // Here the rows are returned to Run rather than handed to ApplyRow. Only the first row's
        // lastnewcontactat (passed through J) and contacts become outputs, and an empty result
        // produces none.
        ColumnMetadata[] QA = uA.xm(new HubSpotRequestAction(), this.X);
        bc = !yA.Equals(ApiOperationMapper.ApiOperation.contactstatistics);
        if (!bc) {
          bc = QA.Length <= 0;
          if (!bc) {
            ColumnMetadata RA = QA[0];
            this.bis.xi("lastnewcontactat", this.J(RA.bx("lastnewcontactat")));
            this.bis.xi("contacts", RA.bx("contacts"));
            this.bis.bd();
          }
        }
      }
    }

    public string GetDescription()
    {
      TextBuilder yI = new TextBuilder();
      yI.bR("<rsb:info                     desc='Executes a request against Hubspot.'>");
      yI.bR("<input name='*'               desc='Inputs may vary depending on the request being executed.' />");
      yI.bR("<output name='*'              desc='Outputs may vary depending on the request being executed.' />");
      yI.bR("</rsb:info>");
      return yI.ToString();
    }

    /// <summary>
    /// Each output column is read at index 0 of its output name. Non-blank values of type date or
    /// datetime go through J before being written under the column name.
    /// </summary>
    public void ApplyRow(ColumnMetadata n)
    {
      bool bc;
      KeyCursor sA = this.outputColumns.k();
      while (sA.bN()) {
        string tA = (string)sA.bE();
        ColumnMetadata uA = this.outputColumns.h(tA);
        string vA = n.bK(tA, 0);
        bc = QueryHelpers.pl(vA);
        if (!bc) {
          string wA = uA.bx("systemdatatype");
          bc = !wA.Equals("datetime") && !wA.Equals("date");
          if (!bc) {
            vA = this.J(vA);
          }
        }
        this.bis.xi(uA.bx("columnname"), vA);
      }

      sA = this.keyColumns.k();
      while (sA.bN()) {
        string tA = (string)sA.bE();
        this.bis.xi(tA, this.keyColumns.h(tA));
      }

      // rowCount is incremented before the paging and limit checks, so under a limit of 10 the
      // tenth row still counts as within the limit.
      this.rowCount++;
      // More pages exist when has-more, or else hasMore, is non-blank and reads as true under s.
      // HubSpotRequestAction maps both json spellings to has-more.
      bc = !QueryHelpers.pl(n.bx("has-more")) && QueryHelpers.s(n.bx("has-more"), false);
      if (!bc) {
        bc = !QueryHelpers.pl(n.bx("hasMore")) && QueryHelpers.s(n.bx("hasMore"), false);
      }

      // When more pages exist and there is room under the limit, rows@next becomes
      // "rowCount|token". The token is taken from vid-offset, else offset, else time-offset, in
      // that priority.
      if (bc && (this.rowCount < this.rowLimit || this.rowLimit <= 0)) {
        bc = QueryHelpers.pl(n.bx("vid-offset"));
        if (!bc) {
          this.bis.xi("rows@next", string.Concat(this.rowCount, "|", n.bx("vid-offset")));
        } else {
          bc = QueryHelpers.pl(n.bx("offset"));
          if (!bc) {
            this.bis.xi("rows@next", string.Concat(this.rowCount, "|", n.bx("offset")));
          } else {
            bc = QueryHelpers.pl(n.bx("time-offset"));
            if (!bc) {
              this.bis.xi("rows@next", string.Concat(this.rowCount, "|", n.bx("time-offset")));
            }
          }
        }
      } else {
        // Without a more flag, total_count drives paging. With a total of 500, rowCount 250,
        // offset 0 and pageSize 250, the next value is "250|250". It is written only while the
        // total exceeds rowCount and any positive limit is still above rowCount.
        bc = QueryHelpers.pl(n.bx("total_count"));
        if (!bc) {
          int tA = QueryHelpers.w(n.bx("total_count"), 0);
          bc = tA <= this.rowCount || this.rowLimit > 0 && !(this.rowLimit > this.rowCount);
          if (!bc) {
            this.bis.xi("rows@next", string.Concat(this.rowCount, "|", (QueryHelpers.w(n.bx("offset"), 0) + this.pageSize)));
          }
        }
      }

      KeyCursor extraCursor = this.extraParameters.k();
      while (extraCursor.bN()) {
        string extraName = (string)extraCursor.bE();
        this.bis.xi(extraName, this.extraParameters.h(extraName));
      }

      // Rows past a positive rowLimit are counted but skip bd; with a limit of 10, the eleventh
      // row gets no bd.
      bc = this.rowCount > this.rowLimit && this.rowLimit > 0;
      if (!bc) {
        this.bis.bd();
      }
    }

    /// <summary>
    /// Maps each output name to its column metadata; filled in Run and walked by ApplyRow.
    /// </summary>
    private SchemaMap<string, ColumnMetadata> outputColumns = new SchemaMap<string, ColumnMetadata>();
    private SchemaMap<string, string> keyColumns = new SchemaMap<string, string>();
    /// <summary>
    /// A rowLimit of 0 or less means unlimited in every check here. rowCount carries across pages
    /// through rows@next, and pageSize is the per-request count.
    /// </summary>
    private int rowLimit = 0;
    private int rowCount = 0;
    private int pageSize = 0;
    private SchemaMap<string, string> extraParameters = new SchemaMap<string, string>();
  }
}
