/*
 * Searches a Graph API relation, such as feed or videos/uploaded, of a target object or of me.
 * Execute first picks the repeat path and extra paths from RelationType, then adds SubRepeatPath
 * entries, then builds the URL: a caller's URL as given, otherwise the Target or me path passed to
 * BuildRelationUrl, which adds the relation name, a limit of at most 50 and optional filters. An
 * access token is appended when the URL lacks one, and s receives the final URL.
 */
namespace AdInsightsPaging
{
    using System;
    using System.Linq;

    internal class RelationSearchOperation : ApiSearchBase, IOperation
    {
        public void Execute(OperationRequest request)
        {
            bbx = request;

            // RelationType is matched with case-sensitive Equals, so "Stats" or "LEADS" fall to
            // the default /json/data path; stats uses the /json root with no H or F calls.
            if (request.lc("RelationType").Equals("stats"))
            {
                x("/json");
            }
            else if (request.lc("RelationType").Equals("conversions"))
            {
                // conversions repeat on /json/values with /conversions given to H, and F receives
                // /json/values/start_time and /json/values/end_time paired with those names.
                x("/json/values");
                H("/conversions");
                this.F("/json/values/start_time", "start_time");
                this.F("/json/values/end_time", "end_time");
            }
            else if (request.lc("RelationType").Equals("leads"))
            {
                // leads use /json/data with /field_data given to H.
                x("/json/data");
                H("/field_data");
            }
            else
            {
                x("/json/data");
            }

            // Each indexed SubRepeatPath value from vb goes to H after the relation-specific calls
            // above; for RelationType "accounts" none are added.
            if (request.lD("SubRepeatPath") > 0 && request.lc("RelationType").Equals("accounts") == false)
            {
                int count = request.lD("SubRepeatPath");
                for (int i = 0; i < count; i++)
                {
                    H(request.vb("SubRepeatPath", i));
                }
            }

            // A caller's URL, such as a nextpage link, skips Target, RelationType and all filters
            // when the URL is built; only the token append below may change it.
            string URL = request.lc("URL");

            if (StringUtil.UY(URL))
            {
                if (StringUtil.UY(request.lc("Target")) == false)
                {
                    URL = string.Format("https://graph.facebook.com/v{0}/", request.lc("Version")) + request.lc("Target") + "/";
                }
                else
                {
                    URL = string.Format("https://graph.facebook.com/v{0}/me/", request.lc("Version"));
                }
                URL = BuildRelationUrl(request, URL);
            }

            if (URL.IndexOf("access_token=") < 0 && StringUtil.UY(request.lc("AccessToken")) == false)
            {
                // This adds "?" when the URL has no query string yet, and "&" otherwise.
                URL += (URL.IndexOf('?') < 0 ? "?" : "&") + "access_token=" + StringUtil.Up(request.lc("AccessToken"));
            }

            // s receives the request and the finished URL after x, H and F have been called.
            s(request, URL);
        }

        /// <summary>
        /// Constructs a url for each relationship type.
        /// </summary>
        public string BuildRelationUrl(OperationRequest request, string url)
        {
            string relationtype = request.lc("RelationType");
            // videosuploaded is the only renamed type, becoming the two-segment path
            // videos/uploaded; every other value is appended as given.
            if (relationtype.Equals("videosuploaded"))
            {
                relationtype = "videos/uploaded";
            }
            // all other urls have the same format so can all be combined
            url = url + relationtype + "?";

            int limit = 50;
            //next we look at whether or not a limit has been supplied
            if (StringUtil.UY(request.lc("Limit")) == false)
            {
                try
                {
                    // Non-numeric text such as "ten" makes int.Parse throw, and limit stays at 50.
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
                // Limit "20" gives &limit=20, and "500" gives &limit=50.
                url = url + "&limit=" + limit;
            }
            else
            {
                url += "&limit=50";
            }

            // next we look at the other commonly supported ones.  Only some operations support these values
            // and GraphAPI will return an error if they are set on other relation types.
            if (StringUtil.UY(request.lc("Fromdatetime")) == false)
            {
                // Fromdatetime, ToDateTime, UpdatedSince and Offset each go through B and are
                // appended as since, until, updated_since and offset, in that order.
                url = url + "&since=" + B(request.lc("Fromdatetime"));
            }

            if (StringUtil.UY(request.lc("ToDateTime")) == false)
            {
                url = url + "&until=" + B(request.lc("ToDateTime"));
            }

            if (StringUtil.UY(request.lc("UpdatedSince")) == false)
            {
                url = url + "&updated_since=" + B(request.lc("UpdatedSince"));
            }

            if (StringUtil.UY(request.lc("Offset")) == false)
            {
                url = url + "&offset=" + B(request.lc("Offset"));
            }

            if (StringUtil.UY(request.lc("Fields")) == false)
            {
                // Fields is the only input in this method passed through StringUtil.Up.
                url = url + "&fields=" + StringUtil.Up(request.lc("Fields"));
            }
            if (StringUtil.UY(request.lc("ExtraUrlParameters")) == false)
            {
                // A leading "&" is added only when missing, so "a=1" and "&a=1" both end up as
                // &a=1.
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
        /// Returns the rsb:info XML description; Target is not marked required here, matching the
        /// me fallback in Execute.
        /// </summary>
        public string Describe()
        {
            TextBuilder sbr = new TextBuilder();
            sbr.Up("<rsb:info                    desc='Performs a generic search on a given type.'>");
            sbr.Up("<input name='URL'            desc='Setting a URL will cause the search to ignore all other inputs. A search will be performed exclusively with the passed URL. For example, a url returned as nextpage or prevpage could be used here.' />");
            sbr.Up("<input name='RelationType'   desc='The type of relationships to return. For instance: accounts, activities, albums, books, checkins, comments, conversations, events, feed, friends, games, groups, inbox, insights, interests, likes, links, locations, messages, movies, music, notes, notifications, outbox, permissions, photos, posts, statuses, tagged, tags, television, videos, videouploads' required='true' />");
            sbr.Up("<input name='Target'         desc='The id or username of the object you are getting a relationship for.' />");
            sbr.Up("<input name='Limit'          desc='The maximum number of results to return per page.' default='50' />");
            sbr.Up("<input name='Fields'         desc='The fields to request from facebook.' />");
            sbr.Up("<input name='Fromdatetime'   desc='A beginning datetime in a unix timestamp. Generally used for paging. Only results after this date will return.' />");
            sbr.Up("<input name='ToDateTime'     desc='An ending datetime in a unix timestamp. Generally used for paging. Only results before this date will return.' />");
            sbr.Up("<input name='Offset'         desc='An offset for the results. Not commonly used now that since and until are available.' />");
            sbr.Up("<input name='ExtraUrlParameters' desc='Any other extra url parameters to include that are not generally available except for very specific relationships.' />");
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
