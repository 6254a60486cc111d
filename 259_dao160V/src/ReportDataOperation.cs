/*
 * Builds a core reporting query and runs it through the inherited F, which parses the column
 * headers and rows of the response. w follows a nextlink unchanged when bv.At is false for it.
 * Otherwise it adds the profile, dates and metrics, throwing before any request if one of them is
 * missing. The optional parameters follow, and the finished URL is passed to F.
 */
using dao160V;

namespace dao160V
{
  class ReportDataOperation : CoreReportingOperation, DR
  {

    public string r()
    {
      DAt contentReturnStream = new DAt();

      contentReturnStream.DI("<rsb:info desc='Queries session data using the core reporting API.'>");
      contentReturnStream.DI(AnalyticsJsonOperation.NamespaceInfo);
      contentReturnStream.DI(AnalyticsJsonOperation.ConnectionInputs);
      contentReturnStream.DI(CoreReportingOperation.ReportingInputs);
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
        string url = CoreReportingOperation.ReportingUrl;

        DAt urlBuilder = new DAt();

        if (!bv.At(rssDataThread.Mx("profileid")))
        {
          // ids is added first without an '&', because every parameter after it starts with one:
          // the query takes the shape ids=…&start-date=…&end-date=…&metrics=….
          urlBuilder.DI("ids=" + bv.AB(rssDataThread.Mx("profileid")));
        }
        else
        {
          throw AnalyticsMessages.CreateError("ReportingListException", "You must specify a profile Id to retrieve data from a Google Analytics profile.");
        }

        if (!bv.At(rssDataThread.Mx("startdate")))
        {
          // The dates are added without going through bv.AB, so relative forms such as today or
          // 30daysAgo pass through as typed.
          urlBuilder.DI("&start-date=" + rssDataThread.Mx("startdate"));
        }
        else
        {
          throw AnalyticsMessages.CreateError("ReportingListException", "No start date specified.");
        }

        if (!bv.At(rssDataThread.Mx("enddate")))
        {
          urlBuilder.DI("&end-date=" + rssDataThread.Mx("enddate"));
        }
        else
        {
          throw new by("Google Analytics Error", "No end date specified.");
        }

        if (!bv.At(rssDataThread.Mx("metrics")))
        {
          urlBuilder.DI("&metrics=" + bv.AB(rssDataThread.Mx("metrics")));
        }
        else
        {
          throw AnalyticsMessages.CreateError("ReportingListException", "No metrics specified.");
        }

        // Each optional parameter is added only when bv.At is false for it. Only dimensions,
        // filter and segment go through bv.AB.
        if (!bv.At(rssDataThread.Mx("dimensions")))
        {
          urlBuilder.DI("&dimensions=" + bv.AB(rssDataThread.Mx("dimensions")));
        }

        if (!bv.At(rssDataThread.Mx("sort")))
        {
          urlBuilder.DI("&sort=" + rssDataThread.Mx("sort"));
        }

        if (!bv.At(rssDataThread.Mx("filter")))
        {
          // The filter input is sent under the parameter name filters.
          urlBuilder.DI("&filters=" + bv.AB(rssDataThread.Mx("filter")));
        }

        if (!bv.At(rssDataThread.Mx("segment")))
        {
          urlBuilder.DI("&segment=" + bv.AB(rssDataThread.Mx("segment")));
        }

        if (!bv.At(rssDataThread.Mx("samplingLevel")))
        {
          urlBuilder.DI("&samplingLevel=" + rssDataThread.Mx("samplingLevel"));
        }

        if (!bv.At(rssDataThread.Mx("maxresults")))
        {
          urlBuilder.DI("&max-results=" + rssDataThread.Mx("maxresults"));
        }

        if (!bv.At(rssDataThread.Mx("startindex")))
        {
          urlBuilder.DI("&start-index=" + rssDataThread.Mx("startindex"));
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
