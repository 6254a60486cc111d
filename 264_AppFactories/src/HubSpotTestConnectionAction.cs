/*
 * Checks a HubSpot connection by issuing one small GET through HubSpotRequestAction. The service
 * name is taken from the connection's test-service setting in lowercase, with "contacts" as the
 * default. Contacts asks CONTACTLIST for count=1, events asks WORKFLOWEVENTS for limit=1, and
 * prospects and settings send no size pair; any other name throws. Each endpoint gets a trailing
 * "?", so the request action adds the first pair without a "&". The returned rows are discarded,
 * so success means the call finished without an exception.
 */
using System;

namespace App.Factories
{
  //  Attempts to establish a connection to the HubSpot service.
  internal class HubSpotTestConnectionAction : ActionBase, IConnectorAction
  {
    public void Run(ActionContext uA)
    {
      base.B(uA);
  
      ServiceContext rA = (ServiceContext)uA.xC("language.service");
      ColumnMetadata sA = rA.xH("_connection");

      string vA = "";
      string xA = "";
      string wA = "contacts";
      bool bc = QueryHelpers.pl(sA.bx("testConnectionService"));
      if (!bc) {
        wA = sA.bx("TestConnectionService").ToLower();
      }

      bc = !wA.Equals("contacts");
      if (!bc) {
        vA = ApiOperationMapper.GetEndpointUrl(ApiOperationMapper.ApiOperation.CONTACTLIST) + "?";
        xA = ApiOperationMapper.GetJsonPath(ApiOperationMapper.ApiOperation.CONTACTLIST);
        this.X.bW("paramnames#", "count");
        this.X.bW("paramvalues#", "1");
      } else {
        bc = !wA.Equals("events");
        if (!bc) {
          vA = ApiOperationMapper.GetEndpointUrl(ApiOperationMapper.ApiOperation.WORKFLOWEVENTS) + "?";
          xA = ApiOperationMapper.GetJsonPath(ApiOperationMapper.ApiOperation.WORKFLOWEVENTS);
          this.X.bW("paramnames#", "limit");
          this.X.bW("paramvalues#", "1");
        } else {
          bc = !wA.Equals("prospects");
          if (!bc) {
            vA = ApiOperationMapper.GetEndpointUrl(ApiOperationMapper.ApiOperation.PROSPECTS) + "?";
            xA = ApiOperationMapper.GetJsonPath(ApiOperationMapper.ApiOperation.PROSPECTS);
          } else {
            bc = !wA.Equals("settings");
            if (!bc) {
              vA = ApiOperationMapper.GetEndpointUrl(ApiOperationMapper.ApiOperation.SETTINGS) + "?";
              xA = ApiOperationMapper.GetJsonPath(ApiOperationMapper.ApiOperation.SETTINGS);
            }
          }
        }
      }

      // vA stays blank only when the service name matched none of the four choices.
      bc = !QueryHelpers.pl(vA);
      if (!bc) {
        throw ErrorBuilder.c("TestConnection", "The service specified in the Test Connection Service property is not supported. You can select Contacts, Events, Prospects, or Settings.");
      }

      // A blank token does not throw here. HubSpotRequestAction itself refuses to send, because
      // requireaccesstoken is not set and defaults to on.
      bc = QueryHelpers.pl(sA.bx("OAuthAccessToken"));
      if (!bc) {
        this.X.bW("paramnames#", "access_token");
        this.X.bW("paramvalues#", sA.bx("OAuthAccessToken"));
      }

      this.X.bW("requesttype", "GET");
      this.X.bW("url", vA);
      this.X.bW("repeatelement", xA);

      uA.xm(new HubSpotRequestAction(), this.X);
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
  }
}
