/*
 * Reads Graph API insights for one object or metric and passes the URL to s. Execute uses a
 * caller's URL as given; otherwise it takes ID, or builds one from Target, an insights scope
 * chosen by IsApp or IsVideo, and InsightName, and adds period, limit, since and until through
 * BuildQuery. An access token is appended when missing, and the repeat path and extra column paths
 * depend on IsApp.
 */
namespace AdInsightsPaging
{
    using System;
    using System.Linq;

    /// <summary>
    /// A generic class to retrieve data from Facebook.
    /// </summary>
    internal class InsightsSearchOperation : ApiSearchBase, IOperation
    {
        protected internal string RootPath = "";

        protected internal string Label = "";

        protected internal bool ShowAllFields = false;

        /// <summary>
        /// Returns the rsb:info XML description, with ApiOperationBase.f placed right after the
        /// opening element and ApiOperationBase.R after the Limit input.
        /// </summary>
        public string Describe()
        {
            TextBuilder sbr = new TextBuilder();
            sbr.Up("<rsb:info                    desc='Performs a generic search on a given type.'>");

            sbr.Up(ApiOperationBase.f);

            sbr.Up("<input name='URL'            desc='Setting a URL will cause the search to ignore all other inputs. A search will be performed exclusively with the passed URL. For example, a url returned as nextpage or prevpage could be used here.' />");
            sbr.Up("<input name='ID'             desc='The unique identifier for an entity.' />");
            sbr.Up("<input name='Period'         desc='The period of the insight - in case no id is specified.' />");
            sbr.Up("<input name='Target'         desc='The target of the insight - in case no id is specified.' />");
            sbr.Up("<input name='InsightName'    desc='The name of the insight - in case no id is specified.' />");
            sbr.Up("<input name='IsApp'          desc='A boolean indicating if the target is an app.' default='false' />");
            sbr.Up("<input name='Limit'          desc='The maximum number of results to return per page.' default='100' />");
            sbr.Up(ApiOperationBase.R);
            sbr.Up("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            sbr.Up("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' />");
            sbr.Up("<input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />");
            sbr.Up("<input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' />");
            sbr.Up("<input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' />");
            sbr.Up("<input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' />");
            sbr.Up("<input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />");
            sbr.Up("<input name='proxy_authtoken'   desc='The proxy authentication token.' />");
            sbr.Up("<input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            sbr.Up("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' />");
            sbr.Up("<input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' />");
            sbr.Up("<input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' />");
            sbr.Up("<input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' />");
            sbr.Up("<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            sbr.Up("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
            sbr.Up("<input name=internalconfig#     desc='Sets an internal configuration setting.'/>");
            sbr.Up("");
            sbr.Up("<output name='facebook:*'     desc='Output will be dependent upon the search.' />");
            sbr.Up("</rsb:info>");

            return sbr.ToString();
        }

        public void Execute(OperationRequest request)
        {
            bbx = request;

            // IsApp and IsVideo come from StringUtil.r with false as the second argument; IsApp is
            // checked first, so when both are set the app_insights scope wins.
            bool IsApp = StringUtil.r(request.lc("IsApp"), false);
            bool IsVideo = StringUtil.r(request.lc("IsVideo"), false);
            string URL = request.lc("URL");

            if (StringUtil.UY(URL))
            {
                string id = request.lc("ID");
                if (StringUtil.UY(id))
                {
                    // Without ID, all three of Target, Period and InsightName must be set; if any
                    // one is empty, the exception from ExceptionFactory.M is thrown before any URL
                    // is built.
                    if (StringUtil.UY(request.lc("Target")) || StringUtil.UY(request.lc("Period")) || StringUtil.UY(request.lc("InsightName")))
                    {
                        throw ExceptionFactory.M("GetInsightException", "To retrieve an insights, the Id or the URL is required. Or, you can specify the target, insight name, or period, from which the URL can be generated.");
                    }
                    string scope = "/insights/";
                    if (IsApp)
                    {
                        scope = "/app_insights/";
                    }
                    else if (IsVideo)
                    {
                        scope = "/video_insights/";
                    }
                    // Target "123" and InsightName "page_views" with only IsVideo set give the id
                    // 123/video_insights/page_views.
                    id = request.lc("Target") + scope + request.lc("InsightName");
                }

                // Period, since, until and limit are the only query parameters added here.
                ColumnExtras parameters = new ColumnExtras();
                if (StringUtil.UY(request.lc("Period")) == false)
                {
                    parameters.r("period", request.lc("Period"));
                }

                if (StringUtil.UY(request.lc("Limit")) == false)
                {
                    parameters.r("limit", request.lc("Limit"));
                }

                if (StringUtil.UY(request.lc("Fromdatetime")) == false)
                {
                    parameters.r("since", B(request.lc("Fromdatetime")));
                }

                if (StringUtil.UY(request.lc("ToDateTime")) == false)
                {
                    parameters.r("until", B(request.lc("ToDateTime")));
                }

                if (parameters.r() > 0)
                {
                    URL = string.Format("https://graph.facebook.com/v{0}/", request.lc("Version")) + id + "/?" + BuildQuery(parameters);
                }
                else
                {
                    URL = string.Format("https://graph.facebook.com/v{0}/", request.lc("Version")) + id;
                }
            }

            // A token is appended only when absent, after "?" if the URL has no query yet and
            // after "&" otherwise, e.g. .../v2.5/123?access_token=... for an ID with no
            // parameters.
            if (URL.IndexOf("access_token=") < 0 && StringUtil.UY(request.lc("AccessToken")) == false)
            {
                URL += URL.IndexOf("?") == -1 ? "?" : "&";
                URL += "access_token=" + StringUtil.Up(request.lc("AccessToken"));
            }

            // App insights use /json/data directly; other insights repeat on /json/data/values and
            // give Q five paths under /json/data, each paired with a column name from ID to
            // Description.
            if (IsApp)
            {
                x("/json/data");
            }
            else
            {
                x("/json/data/values");
                Q("/json/data/id", "ID");
                Q("/json/data/name", "Name");
                Q("/json/data/period", "Period");
                Q("/json/data/title", "Title");
                Q("/json/data/description", "Description");
            }

            s(request, URL);
        }

        /// <summary>
        /// Joins each key and value of parameters as key=value&amp;, in the order parameters.B()
        /// yields the keys, and then cuts the final character; period=day and limit=10 become
        /// period=day&amp;limit=10. Values are not passed through StringUtil.Up.
        /// </summary>
        private string BuildQuery(ColumnExtras parameters)
        {
            TextBuilder builder = new TextBuilder();

            KeyEnumerator keys = parameters.B();

            while (keys.lz())
            {
                string key = keys.lg() as string;
                builder.Up(key);
                builder.Up("=");
                builder.Up(parameters.B(key) as string);
                builder.Up("&");
            }

            // Execute calls this only when parameters.r() > 0, so at least one pair ending in "&"
            // is written before the Substring drops one character.
            string query = builder.ToString().Substring(0, builder.H() - 1);
            return query;
        }
    }
}
