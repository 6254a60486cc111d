/*
 * Sends one HTTP request to HubSpot and runs the JSON response through a DataPusher. Run appends
 * the paired paramnames/paramvalues lists to the url. It refuses to send without an access_token
 * pair unless requireaccesstoken or requiresauthentication turns that off, and then dispatches on
 * requesttype. A response that arrives without an exception is pushed with fixed paging fields,
 * any aggregates and the repeat element. This object is handed to each DataPusher, and
 * CaptureError acts on completed. Before completion it keeps a message field as errorMessage,
 * which the catch block turns into the thrown exception after HandleError has parsed the error
 * body.
 */
using System;

namespace App.Factories
{
  //  A utility service that can be used to request data from HubSpot.
  internal class HubSpotRequestAction : IConnectorAction, IRequestSink
  {
    public void Run(ActionContext uA)
    {
      HttpRequester ig = new HttpRequester(uA.bH());
      string sA = uA.xE("url");
      bool requireToken = QueryHelpers.s(uA.xE("requireaccesstoken"), true);
      bool wA = false;

      // Names and values are matched by index, so their counts must be equal before anything is
      // built.
      bool bc = uA.xP("paramnames") == uA.xP("paramvalues");
      if (!bc) {
        throw ErrorBuilder.c("ExecuteRequest", "The number of input parameter names must match the number of parameter values.");
      }

      // wA records whether authentication is satisfied. It starts true when requiresauthentication
      // reads false, and it becomes true once an access_token name appears.
      wA = !QueryHelpers.s(uA.xE("requiresauthentication"), true);
      for (int tA = 0; tA < uA.xP("paramnames"); tA++) {
        // The first parameter gets "?" only if the URL has none yet. Otherwise a parameter gets "&"
        // unless the URL already ends with "?" or "&", which covers URLs built as "...?" or "...&".
        bc = !(sA.IndexOf("?") != -1) && tA == 0;
        if (!bc) {
          bc = sA.EndsWith("?") || sA.EndsWith("&");
          if (!bc) {
            sA += "&";
          }
        } else {
          sA += "?";
        }

        bc = !uA.xl("paramnames", tA).Equals("access_token");
        if (!bc) {
          wA = true;
        }

        // Example: "base?" with count=1 and access_token=T gives "base?count=1&access_token=T".
        // Both the name and the value go through pc first.
        sA += QueryHelpers.pc(uA.xl("paramnames", tA)) + "=" + QueryHelpers.pc(uA.xl("paramvalues", tA));
      }

      // With requireaccesstoken on (its default) and wA still false, the request is never sent.
      bc = !requireToken || wA;
      if (!bc) {
        throw new ConnectorException("Unable to request data from HubSpot. Please make sure the OAuth Access Token is specified.");
      }

      string uA1 = uA.xE("requesttype");
      string ig1 = "";

      try
      {
        // Methods match case-sensitively, and POST and PUT also pass contenttype and postdata to
        // the requester. Any other requesttype sends nothing, leaves the response empty and still
        // sets completed.
        bc = !uA1.Equals("GET");
        if (!bc) {
          ig1 = ig.c(sA);
        } else {
          bc = !uA1.Equals("POST");
          if (!bc) {
            ig.n(uA.xE("contenttype"));
            ig.M(uA.xE("postdata"));
            ig1 = ig.L(sA);
          } else {
            bc = !uA1.Equals("PUT");
            if (!bc) {
              ig.n(uA.xE("contenttype"));
              ig.M(uA.xE("postdata"));
              ig.s(sA);
              ig1 = ig.D();
            } else {
              bc = !uA1.Equals("DELETE");
              if (!bc) {
                ig1 = ig.o(sA);
              }
            }
          }
        }

        // completed is set only when the call returns without an exception. CaptureError relies on
        // it to tell result rows apart from error parsing.
        this.completed = true;
      } catch (Exception sta) {
        // The caught failure passes ig.o() to HandleError, which may fill errorMessage through
        // CaptureError. A non-blank message becomes the exception text; otherwise the caught
        // exception's text from Xc is used.
        this.errorMessage = this.HandleError(uA, ig.o());

        bc = QueryHelpers.pl(this.errorMessage);
        if (!bc) {
          throw new ConnectorException(this.errorMessage);
        }
        throw new ConnectorException(QueryHelpers.Xc(sta));
      }

      bc = !this.completed;
      if (!bc) {
        // Paging fields come from fixed json paths. Both has-more and hasMore land under the
        // has-more name that HubSpotQueryAction.ApplyRow reads.
        NameValueCollection tA = new NameValueCollection();
        tA.M("/json/total_count", "total_count");
        tA.M("/json/offset", "offset");
        tA.M("/json/total", "total");
        tA.M("/json/has-more", "has-more");
        tA.M("/json/hasMore", "has-more");
        tA.M("/json/vid-offset", "vid-offset");
        tA.M("/json/time-offset", "time-offset");

        NameValueCollection aggregates = new NameValueCollection();
        // Aggregate paths and names are paired by index, so callers add them in the same order.
        for (int ABA = 0; ABA < uA.xP("aggregatexpaths"); ABA++) {
          aggregates.M(uA.xl("aggregatexpaths", ABA), uA.xl("aggregatenames", ABA));
        }

        this.pusher = new DataPusher(uA);
        this.pusher.k(this);
        this.pusher.e(aggregates);

        bc = QueryHelpers.pl(uA.xE("aggregateformat"));
        if (!bc) {
          this.pusher.v(uA.xE("aggregateformat"));
        }

        this.pusher.c(DataPusher.S);

        this.pusher.X(ig1, tA, uA.xE("repeatelement"), true);
      }
    }

    public string GetDescription()
    {
      TextBuilder yI = new TextBuilder();
      yI.bR("<rsb:info                            desc='Executes a request against a given HubSpot url and returns the results.'>");
      yI.bR("<input name='requiresauthentication' desc='A boolean stating if the request requires authentication.' default='true' />");
      yI.bR("<input name='url'                    desc='The url to execute against.' />");
      yI.bR("<input name='requesttype'            desc='The type of request to perform.' values='GET,PUT,POST,DELETE' default='GET' />");
      yI.bR("<input name='postdata'               desc='Any postdata to submit to HubSpot. This should be JSON formatted.' />");
      yI.bR("<input name='contenttype'            desc='The content type of the post data.' default='application/json' />");
      yI.bR("<input name='repeatelement'          desc='An xpath at which the elements to be pushed are located.' required='true' />");
      yI.bR("<input name='paramnames#'            desc='Input parameter names to include in the request url.' />");
      yI.bR("<input name='paramvalues#'           desc='Input parameter values to include in the request url.' />");
      yI.bR("<input name='aggregatexpaths#'       desc='A list of xpaths to aggregates that should be pushed.' />");
      yI.bR("<input name='aggregatenames#'        desc='A list of names for aggregates to push.' />");
      yI.bR("<input name='aggregateformat'        desc='The format for aggregate columns.' default='json' />");
      yI.bR("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
      yI.bR("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />" +
         "<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
         "<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />" +
         "<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />" +
         "<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />" +
         "<input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
         "<input name='proxy_authtoken'   desc='The proxy authentication token.' />" +
         "<input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
      yI.bR("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />" +
         "<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />" +
         "<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />" +
         "<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />" +
         "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
      yI.bR("<input name='logfile'           desc='The connector will log the exchange/transferred data to this file.'/>");
      yI.bR("<input name=internalconfig#     desc='Sets a configuration setting on component.'/>");
      yI.bR("");
      yI.bR("<output name='hubspot:*'            desc='Output will be dependent upon the request.' />");
      yI.bR("</rsb:info>");
      return yI.ToString();
    }

    /// <summary>
    /// Parses the error body from the /json root with no paging fields. Any exception during
    /// parsing is dropped, and errorMessage is returned as CaptureError left it, which may still be
    /// empty.
    /// </summary>
    public string HandleError(ActionContext uA, string ig)
    {
      try
      {
        this.pusher = new DataPusher(uA);
        this.pusher.k(this);
        this.pusher.X(ig, new NameValueCollection(), "/json", true);
      } catch (Exception) {

      }

      return this.errorMessage;
    }

    /// <summary>
    /// Before completion, only a non-blank message field is kept, and a later row overwrites an
    /// earlier one. After completion, each context gets bd.
    /// </summary>
    public void CaptureError(ActionContext uA)
    {
      bool bc = !this.completed;
      if (!bc) {
        uA.bd();
      } else {
        bc = QueryHelpers.pl(uA.bK().bx("message"));
        if (!bc) {
          this.errorMessage = uA.bK().bx("message");
        }
      }
    }

    /// <summary>
    /// completed and errorMessage live on the instance, so each request uses a new
    /// HubSpotRequestAction, as every caller here creates.
    /// </summary>
    private bool completed = false;
    private string errorMessage = "";
    private DataPusher pusher = null;
  }
}
