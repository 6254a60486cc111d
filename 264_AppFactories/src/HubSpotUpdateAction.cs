/*
 * Sends an insert or update for one HubSpot table row and passes the response rows back. Run
 * requires the connection's OAuthAccessToken. It then picks, by table name, an operation, a URL
 * with the escaped key input appended, a body built by L or n, and POST or PUT. Settings instead
 * puts name and value into the query string, and ContactsInList throws. Run then loads the table's
 * column metadata through RowQuery into columns and registers aggregate paths. Finally it hands
 * the url, body, method and repeat element to HubSpotRequestAction with this object as row
 * handler, and ApplyRow maps each returned row back to column names.
 */
using System;

namespace App.Factories
{
  //  Updates data in HubSpot tables.
  internal class HubSpotUpdateAction : ActionBase, IConnectorAction, IRowHandler
  {
    public void Run(ActionContext uA)
    {
      base.B(uA);

      ServiceContext rA = (ServiceContext)uA.xC("language.service");
      ColumnMetadata sA = rA.xH("_query");
      ColumnMetadata tA = rA.xH("_connection");

      // A blank token throws before any column lookup or request.
      bool bc = QueryHelpers.pl(tA.bx("OAuthAccessToken"));
      if (!bc) {
        this.X.bW("paramnames#", "access_token");
        this.X.bW("paramvalues#", tA.bx("OAuthAccessToken"));
      } else {
        throw new ConnectorException("All queries against HubSpot must be authenticated. Please consult the help for information on how to authenticate to HubSpot.");
      }

      string vA = sA.bx("table");
      string wA = "";
      ApiOperationMapper.ApiOperation xA = 0;
      string yA = "";
      // POST is the default. Companies, Deals, the company and deal property and property group
      // tables, and Settings switch to PUT.
      string zA = "POST";

      bc = !StringEquality.f(vA, "Contacts");
      if (!bc) {
        xA = ApiOperationMapper.ApiOperation.contact;
        // Contacts is addressed by vid plus a /profile suffix, and L gets "property","value" here,
        // while Companies and Deals pass "name","value".
        wA = ApiOperationMapper.GetEndpointUrl(xA) + "/" + QueryHelpers.pc(uA.xE("vid")) + "/profile";
        yA = this.L(vA, "property", "value");
      } else {
        bc = !StringEquality.f(vA, "Companies");
        if (!bc) {
          xA = ApiOperationMapper.ApiOperation.company;
          wA = ApiOperationMapper.GetEndpointUrl(xA) + "/" + QueryHelpers.pc(uA.xE("companyid"));
          yA = this.L(vA, "name", "value");
          zA = "PUT";
        } else {
          bc = !StringEquality.f(vA, "Deals");
          if (!bc) {
            xA = ApiOperationMapper.ApiOperation.deal;
            wA = ApiOperationMapper.GetEndpointUrl(xA) + "/" + QueryHelpers.pc(uA.xE("dealid"));
            yA = this.L(vA, "name", "value");
            zA = "PUT";
          } else {
            bc = !StringEquality.f(vA, "ContactLists");
            if (!bc) {
              xA = ApiOperationMapper.ApiOperation.contactlist;
              wA = ApiOperationMapper.GetEndpointUrl(xA) + "/" + QueryHelpers.pc(uA.xE("listid"));
              yA = this.n(vA);
            } else {
              bc = !StringEquality.f(vA, "CompanyProperties");
              if (!bc) {
                xA = ApiOperationMapper.ApiOperation.companyproperty;
                wA = ApiOperationMapper.GetEndpointUrl(xA) + "/" + QueryHelpers.pc(uA.xE("name"));
                yA = this.n(vA);
                zA = "PUT";
              } else {
                bc = !StringEquality.f(vA, "CompanyPropertyGroups");
                if (!bc) {
                  xA = ApiOperationMapper.ApiOperation.companypropertygroup;
                  wA = ApiOperationMapper.GetEndpointUrl(xA) + "/" + QueryHelpers.pc(uA.xE("name"));
                  yA = this.n(vA);
                  zA = "PUT";
                } else {
                  bc = !StringEquality.f(vA, "ContactProperties");
                  if (!bc) {
                    xA = ApiOperationMapper.ApiOperation.contactproperty;
                    wA = ApiOperationMapper.GetEndpointUrl(xA) + "/" + QueryHelpers.pc(uA.xE("name"));
                    yA = this.n(vA);
                  } else {
                    bc = !StringEquality.f(vA, "ContactPropertyGroups");
                    if (!bc) {
                      xA = ApiOperationMapper.ApiOperation.contactpropertygroup;
                      wA = ApiOperationMapper.GetEndpointUrl(xA) + "/" + QueryHelpers.pc(uA.xE("name"));
                      yA = this.n(vA);
                    } else {
                      bc = !StringEquality.f(vA, "DealProperties");
                      if (!bc) {
                        xA = ApiOperationMapper.ApiOperation.dealproperty;
                        wA = ApiOperationMapper.GetEndpointUrl(xA) + "/" + QueryHelpers.pc(uA.xE("name"));
                        yA = this.n(vA);
                        zA = "PUT";
                      } else {
                        bc = !StringEquality.f(vA, "DealPropertyGroups");
                        if (!bc) {
                          xA = ApiOperationMapper.ApiOperation.dealpropertygroup;
                          wA = ApiOperationMapper.GetEndpointUrl(xA) + "/" + QueryHelpers.pc(uA.xE("name"));
                          yA = this.n(vA);
                          zA = "PUT";
                        } else {
                          bc = !StringEquality.f(vA, "Forms");
                          if (!bc) {
                            xA = ApiOperationMapper.ApiOperation.forms;
                            wA = ApiOperationMapper.GetEndpointUrl(xA) + "/" + QueryHelpers.pc(uA.xE("guid"));
                            yA = this.n(vA);
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }

      // Settings sits outside the chain above, which has no Settings branch, and a blank name
      // throws. The URL ends with "&", so HubSpotRequestAction appends the token directly, giving
      // "endpoint?name=N&value=V&access_token=T".
      bc = !StringEquality.f(vA, "Settings");
      if (!bc) {
        xA = ApiOperationMapper.ApiOperation.settings;

        bc = !QueryHelpers.pl(uA.xE("name"));
        if (!bc) {
          throw new ConnectorException("A Name must be specified in order to insert a new Setting.");
        }

        wA = ApiOperationMapper.GetEndpointUrl(xA) + "?name=" + QueryHelpers.pc(uA.xE("name")) + "&";

        string AA = uA.xE("value");
        bc = QueryHelpers.pl(AA);
        if (!bc) {
          wA += "value=" + QueryHelpers.pc(AA) + "&";
        }

        zA = "PUT";
      } else {
        // A table name matched nowhere else leaves the operation at 0 and the URL blank.
        bc = !StringEquality.f(vA, "ContactsInList");
        if (!bc) {
          throw new ConnectorException("Contacts may not be updated from the ContactsInList table. Please use the Contacts table to update contacts.");
        }
      }

      string BA = ApiOperationMapper.GetJsonPath(xA);

      ColumnMetadata CA = uA.bY();
      CA.bW("query:table", vA);
      CA.bW("sysresults", "TRUE");
      CA.bW("connectionobject", tA.bx("connectionobject"));

      // Column metadata is keyed by output name. Aggregate columns also add the operation's json
      // path plus their relative xpath, paired with their name.
      ColumnMetadata[] DA = uA.xm(new RowQuery(), CA);
      for (int EA = 0; EA < DA.Length; EA++) {
        this.columns.M(DA[EA].bx("other:outputname"), DA[EA]);

        bc = !QueryHelpers.s(DA[EA].bx("other:isaggregate"), false);
        if (!bc) {
          this.X.bW("aggregatexpaths#", BA + DA[EA].bx("other:relativexpath"));
          this.X.bW("aggregatenames#", DA[EA].bx("other:outputname"));
        }
      }

      // The url, body, method and repeat element join the token and aggregate pairs as the request
      // inputs.
      this.X.bW("postdata", yA);
      this.X.bW("url", wA);
      this.X.bW("requesttype", zA);
        this.X.bW("repeatelement", BA);

      uA.j(new HubSpotRequestAction(), this.X, this);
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
    /// Non-blank datetime values go through J; date values are not converted here, unlike in the
    /// query action. Each column is written under its column name, and bd is called once per
    /// returned row.
    /// </summary>
    public void ApplyRow(ColumnMetadata n)
    {
      this.bis.bK().bK("*");
      KeyCursor sA = this.columns.v();
      while (sA.bN()) {
        string tA = (string)sA.bE();
        ColumnMetadata uA = (ColumnMetadata)this.columns.u(tA);
        string vA = n.bx(tA);

        bool bc = QueryHelpers.pl(n.bx(tA));
        if (!bc) {
          string wA = uA.bx("systemdatatype");
          bc = !wA.Equals("datetime");
          if (!bc) {
            vA = this.J(n.bx(tA));
          }
        }
        this.bis.xi(uA.bx("columnname"), vA);
      }
      this.bis.bd();
    }

    /// <summary>
    /// Maps each output name to its column metadata, read back by ApplyRow; the values come back as
    /// objects, hence the cast there.
    /// </summary>
    private NameValueCollection columns = new NameValueCollection();
  }
}
