/*
 * Runs an ad insights search against the Graph API and passes the resulting URL to s. Execute
 * first gives "/json/data" to x and any ExtraXPaths to C, then picks the URL: a caller's URL is
 * used as given, a ReportRunId reads that report run's insights, and otherwise BuildInsightsUrl
 * appends insights filters to the Target path. SubRepeatPath entries go to H, an access token is
 * appended when the URL lacks one, and s receives the final URL. bbx is set to the request before
 * any of this.
 */
namespace AdInsightsPaging
{
    using System;
    using System.Linq;

    internal class AdInsightsOperation : ApiSearchBase, IOperation
    {
        public void Execute(OperationRequest request)
        {
            bbx = request;

            x("/json/data");

            if (StringUtil.UY(request.lc("ExtraXPaths")) == false)
            {
                // StringUtil.I gets the ExtraXPaths value with true and ","; every string in the
                // array it returns is given to C in order, after "/json/data" has gone to x.
                string[] extraXPaths = StringUtil.I(request.lc("ExtraXPaths"), true, ",");
                foreach (string extraXPath in extraXPaths)
                {
                    C(extraXPath);
                }
            }

            // A caller's URL, such as a nextpage link, bypasses ReportRunId, Target and every
            // filter input; only the token append below can still change it.
            string URL = request.lc("URL");

            if (StringUtil.UY(URL))
            {
                // A ReportRunId reads that report's results; otherwise Target is required here;
                // unlike relation search there is no fallback to the current user.
                if (StringUtil.UY(request.lc("ReportRunId")) == false)
                {
                    URL = string.Format("https://graph.facebook.com/v{0}/", request.lc("Version")) + request.lc("ReportRunId") + "/insights?";
                }
                else
                {
                    URL = string.Format("https://graph.facebook.com/v{0}/", request.lc("Version")) + request.lc("Target") + "/";
                    URL = this.BuildInsightsUrl(request, URL);
                }
            }
            // Each of the lD("SubRepeatPath") indexed values from vb is passed to H in index
            // order; the whole loop is skipped when RelationType is exactly "accounts".
            if (request.lD("SubRepeatPath") > 0 && request.lc("RelationType").Equals("accounts") == false)
            {
                int count = request.lD("SubRepeatPath");
                for (int i = 0; i < count; i++)
                {
                    H(request.vb("SubRepeatPath", i));
                }
            }

            // The "access_token=" check keeps a URL that already carries a token, such as a paging
            // link, from getting a second one; the ReportRunId URL ending in "?" becomes
            // ...insights?&access_token=...
            if (URL.IndexOf("access_token=") < 0 && StringUtil.UY(request.lc("AccessToken")) == false)
            {
                // Same append as relation search: "?" when the URL (e.g. a caller's URL) has no
                // query string yet, and "&" otherwise.
                URL += (URL.IndexOf('?') < 0 ? "?" : "&") + "access_token=" + StringUtil.Up(request.lc("AccessToken"));
            }

            // s receives the request and the finished URL as the last step, after x, C and H have
            // all been called.
            s(request, URL);
        }

        /// <summary>
        /// Constructs a url for each relationship type.
        /// </summary>
        public string BuildInsightsUrl(OperationRequest request, string url)
        {

            // Because "insights?" ends with "?" and every parameter below starts with "&", the
            // result reads e.g. act_1/insights?&limit=50; parameters follow in a fixed order:
            // limit, breakdowns, level, action_attribution_windows, since, until, offset, fields,
            // time_range, time_increment, date_preset, then extras.
            url += "insights?";

            int limit = 50;
            //next we look at whether or not a limit has been supplied
            if (StringUtil.UY(request.lc("Limit")) == false)
            {
                try
                {
                    // int.Parse rejects values such as "abc" or "10.5", and the catch leaves limit
                    // at 50.
                    limit = int.Parse(request.lc("Limit"));
                }
                catch (Exception)
                {
                    // an unparsable limit is ignored and the default is used
                }
            }

            // a limit above 50 is capped at 50.  default is 50
            if (limit < 50)
            {
                // Limit "20" gives &limit=20, while "50" or "200" gives &limit=50.
                url = url + "&limit=" + limit;
            }
            else
            {
                url += "&limit=50";
            }

            // next we look at the other commonly supported ones.  Only some operations support these values
            // and GraphAPI will return an error if they are set on other relation types.
            if (StringUtil.UY(request.lc("Breakdowns")) == false)
            {
                // Breakdowns, Level and ActionAttributionWindows are appended exactly as given,
                // without StringUtil.Up, unlike Fields and the time inputs further down.
                url += "&breakdowns=" + request.lc("Breakdowns");
            }

            if (StringUtil.UY(request.lc("Level")) == false)
            {
                url += "&level=" + request.lc("Level");
            }

            if (StringUtil.UY(request.lc("ActionAttributionWindows")) == false)
            {
                url += "&action_attribution_windows=" + request.lc("ActionAttributionWindows");
            }

            if (StringUtil.UY(request.lc("Fromdatetime")) == false)
            {
                // Fromdatetime, ToDateTime and Offset each go through B before being appended as
                // since, until and offset.
                url = url + "&since=" + B(request.lc("Fromdatetime"));
            }

            if (StringUtil.UY(request.lc("ToDateTime")) == false)
            {
                url = url + "&until=" + B(request.lc("ToDateTime"));
            }

            if (StringUtil.UY(request.lc("Offset")) == false)
            {
                url = url + "&offset=" + B(request.lc("Offset"));
            }

            if (StringUtil.UY(request.lc("Fields")) == false)
            {
                // Fields, TimeInterval, TimeIncrement and DatePreset each pass through
                // StringUtil.Up; TimeInterval is sent under the name time_range.
                url = url + "&fields=" + StringUtil.Up(request.lc("Fields"));
            }

            if (StringUtil.UY(request.lc("TimeInterval")) == false)
            {
                url = url + "&time_range=" + StringUtil.Up(request.lc("TimeInterval"));
            }

            if (StringUtil.UY(request.lc("TimeIncrement")) == false)
            {
                url = url + "&time_increment=" + StringUtil.Up(request.lc("TimeIncrement"));
            }

            if (StringUtil.UY(request.lc("DatePreset")) == false)
            {
                url = url + "&date_preset=" + StringUtil.Up(request.lc("DatePreset"));
            }

            if (StringUtil.UY(request.lc("ExtraUrlParameters")) == false)
            {
                // A leading "&" is added only when missing, so "a=1" and "&a=1" both become &a=1
                // and no empty parameter appears.
                if (request.lc("ExtraUrlParameters").StartsWith("&") == false)
                {
                    url += "&";
                }
                url += request.lc("ExtraUrlParameters");
            }

            string fullUrl = url;

            return fullUrl;
        }

        /// <summary>
        /// Returns the rsb:info XML description of this search, with the shared ApiOperationBase.R
        /// and ApiOperationBase.f fragments inserted between the Level input and the aggregate
        /// inputs.
        /// </summary>
        public string Describe()
        {
            TextBuilder sbr = new TextBuilder();
            sbr.Up("<rsb:info                    desc='Performs a generic search on a given type.'>");
            sbr.Up("<input name='URL'            desc='Setting a URL will cause the search to ignore all other inputs. A search will be performed exclusively with the passed URL. For example, a url returned as nextpage or prevpage could be used here.' />");
            sbr.Up("<input name='RelationType'   desc='The type of relationships to return. For instance: accounts, activities, albums, books, checkins, comments, conversations, events, feed, friends, games, groups, inbox, insights, interests, likes, links, locations, messages, movies, music, notes, notifications, outbox, permissions, photos, posts, statuses, tagged, tags, television, videos, videouploads' required='true' />");
            sbr.Up("<input name='Target'         desc='The id or username of the object you are getting a relationship for.' required='true'/>");
            sbr.Up("<input name='Limit'          desc='The maximum number of results to return per page.' default='50' />");
            sbr.Up("<input name='ReportRunId'  desc='The report run use when retrieve data. This acts as an override for other inputs since all filters and response columns will already be specified when the report is run.' />");
            sbr.Up("<input name='Fields'         desc='The fields to request from facebook.' />");
            sbr.Up("<input name='Fromdatetime'   desc='A beginning datetime in a unix timestamp. Generally used for paging. Only results after this date will return.' />");
            sbr.Up("<input name='ToDateTime'     desc='An ending datetime in a unix timestamp. Generally used for paging. Only results before this date will return.' />");
            sbr.Up("<input name='Offset'         desc='An offset for the results. Not commonly used now that since and until are available.' />");
            sbr.Up("<input name='ExtraUrlParameters' desc='Any other extra url parameters to include that are not generally available except for very specific relationships.' />");
            sbr.Up("<input name='TimeInterval'   desc='A timestamp object in the format {time_start, time_stop} or date object {day_start, day_stop}.' />");
            sbr.Up("<input name='TimeIncrement'  desc='The number of days of data aggregation. An int (1-90) or one of monthly or all_days. Defaults to 1 if not set.' />");
            sbr.Up("<input name='ExtraXPaths'    desc='Extra xpaths to specify in the event that there are sibling values to the standard XPath we also need to specify.' />");
            sbr.Up("<input name='DatePreset'     desc='An alternative to specifying the DateStart and DateEnd. A date range will automatically be calculated based on the specified preset value.'/>");
            sbr.Up("<input name='Breakdowns'     desc='The breakdowns to use for further breaking down the response data. Available values are age, country, gender, impression_device, placement, region, product_id, hourly_stats_aggregated_by_advertiser_time_zone, hourly_stats_aggregated_by_audience_time_zone.'/>");
            sbr.Up("<input name='Level'          desc='The level to represent the results at.' values='ad,adset,campaign,account'/>");
            sbr.Up(ApiOperationBase.R);
            sbr.Up(ApiOperationBase.f);
            sbr.Up("<input name='RelativeAggregateXPaths#'     desc='A list of relative xpaths to aggregates that should be pushed. These are relative to the actual xpath which is determined by the operation.' />");
            sbr.Up("<input name='RelativeAggregateXPathName#'      desc='A list of names to output for the aggregates.' />");
            sbr.Up("<input name='AggregateFormat'      desc='The format for aggregate columns.' default='json' />");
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
            sbr.Up("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
            sbr.Up("<input name=internalconfig#     desc='Sets an internal configuration setting.'/>");
            sbr.Up("");
            sbr.Up("<output name='facebook:*'     desc='Output will be dependent upon the search.' />");
            sbr.Up("</rsb:info>");

            return sbr.ToString();
        }
    }
}
