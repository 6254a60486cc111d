/*
 * Builds the web properties list request of the management API. w follows a nextlink unchanged or
 * builds a webproperties path under an account with an optional max-results. F then sends the
 * request and produces the rows.
 */
using dao160V;

namespace dao160V
{
  class WebPropertiesOperation : ManagementOperation, DR
  {
    public string r()
    {
      DAt contentReturnStream = new DAt();

      contentReturnStream.DI("<rsb:info desc='Queries the Web Properties list using the management API.'>");
      contentReturnStream.DI(AnalyticsJsonOperation.NamespaceInfo);
      contentReturnStream.DI(AnalyticsJsonOperation.ConnectionInputs);
      contentReturnStream.DI(ManagementOperation.AccountOutputs);
      contentReturnStream.DI("</rsb:info>");

      string content = contentReturnStream.ToString();

      return content;
    }

    public void w(DUG rssDataThread)
    {
      string nextLink = rssDataThread.Mx("nextlink");

      if (!bv.At(nextLink))
      {
        F(rssDataThread, nextLink);
      }
      else
      {
        string accountId = rssDataThread.Mx("accountid");

        // When bv.At is true for accountid, '~all' takes its place, which gives
        // accounts/~all/webproperties/.
        string url = ManagementOperation.ManagementBaseUrl + "accounts/" + (bv.At(accountId) ? "~all" : accountId) + "/webproperties/";

        DAt urlBuilder = new DAt();

        if (!bv.At(rssDataThread.Mx("maxresults")))
        {
          // As the only query parameter, max-results needs no leading '&'.
          urlBuilder.DI("max-results=" + bv.AB(rssDataThread.Mx("maxresults")));
        }

        if (urlBuilder.m() > 0)
        {
          url = url + "?" + urlBuilder.ToString();
        }

        F(rssDataThread, url);
      }
    }
  }
}
