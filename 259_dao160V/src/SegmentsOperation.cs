/*
 * Builds the segments list request of the management API. w follows a nextlink unchanged or
 * requests the segments path, then passes the URL to the inherited F.
 */
using dao160V;

namespace dao160V
{
  class SegmentsOperation : ManagementOperation, DR
  {
    public string r()
    {
      DAt contentReturnStream = new DAt();

      contentReturnStream.DI("<rsb:info desc='Queries the Segments list using the management API.'>");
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
        // No query string is built here, so maxresults is not sent for segments.
        string url = ManagementOperation.ManagementBaseUrl + "segments";

        F(rssDataThread, url);
      }
    }
  }
}
