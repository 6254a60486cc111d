/*
 * Lists a relationship of a Graph API object, such as feed, albums or likes. The one-argument
 * Execute uses a supplied url or builds one; for statuses and likes it first fetches an id prefix.
 * The two-argument Execute maps the relation name to its path segment and appends limit, date,
 * offset and fields parameters. The URL then gets the access token and goes to
 * JsonStreamBase.Execute.
 */
using System;
namespace FacebookConnector
{
    internal class RelationshipQuery : JsonStreamBase, IApiCommand
    {
        public void Execute(IOperationContext p)
        {
            this.Context = p;
            this.Unquote("/json/data");
            this.ToUnixTimestamp("");
            string text = p.Jd("relationtype");
            // Only relationtype 'insights' calls SetResultShape(1). This check runs even when a
            // url is supplied.
            if (text.Equals("insights"))
            {
                this.SetResultShape(1);
            }
            text = p.Jd("url");
            bool flag = !ConnectorHelpers.HM(text);
            if (!flag)
            {
                // A target produces '<GraphUrl><target>/', and without one the MeUrl base is used.
                // In both cases the relation segment is appended next.
                flag = ConnectorHelpers.HM(p.Jd("target"));
                if (!flag)
                {
                    text = FacebookRequestBase.GraphUrl + p.Jd("target") + "/";
                }
                else
                {
                    text = FacebookRequestBase.MeUrl;
                }
                string a = p.Jd("relationtype");
                // For statuses and likes, SendRequestForId runs first against the same base URL.
                // Its result is kept in idPrefix, and hasIdPrefix is set.
                flag = (!a.Equals("statuses") && !a.Equals("likes"));
                if (!flag)
                {
                    this.idPrefix = this.SendRequestForId(p, text);
                    this.hasIdPrefix = true;
                }
                text = this.Execute(p, text);
            }
            // The token is skipped when access_token= is already present or HM returns true for
            // accesstoken. Otherwise it is joined with '?' or '&', depending on whether the URL
            // already contains '?'.
            flag = (text.IndexOf("access_token=") >= 0 || ConnectorHelpers.HM(p.Jd("accesstoken")));
            if (!flag)
            {
                text = text + (text.IndexOf("?") == -1 ? "?" : "&") + "access_token=" + ConnectorHelpers.HV(p.Jd("accesstoken"));
            }
            base.Execute(p, text);
        }
        /// <summary>
        /// Builds the relation part of the URL on top of t. Four names are renamed: photoalbums to
        /// albums, wall to feed, newsfeed to home, and videosuploaded to videos/uploaded. Any other
        /// name, including an empty one, is appended as given.
        /// </summary>
        public string Execute(IOperationContext p, string t)
        {
            string text = p.Jd("relationtype");
            if (text.Equals("photoalbums"))
            {
                text = "albums";
            }
            else
            {
                if (text.Equals("wall"))
                {
                    text = "feed";
                }
                else
                {
                    if (text.Equals("newsfeed"))
                    {
                        text = "home";
                    }
                    else
                    {
                        if (text.Equals("videosuploaded"))
                        {
                            text = "videos/uploaded";
                        }
                    }
                }
            }
            // The '?' is added unconditionally here, so every later parameter starts with '&'.
            t = t + text + "?";
            // limit defaults to 50 and is capped at 50. '20' gives &limit=20 and '200' gives
            // &limit=50. A value int.Parse rejects, such as 'abc', is ignored and also gives
            // &limit=50.
            int num = 50;
            bool flag = ConnectorHelpers.HM(p.Jd("limit"));
            if (!flag)
            {
                try
                {
                    num = int.Parse(p.Jd("limit"));
                }
                catch (Exception)
                {
                }
            }
            flag = (num >= 50);
            if (!flag)
            {
                t = t + "&limit=" + num;
            }
            else
            {
                t += "&limit=50";
            }
            flag = ConnectorHelpers.HM(p.Jd("fromdatetime"));
            if (!flag)
            {
                // fromdatetime and todatetime become since and until through the
                // FacebookRequestBase ToUnixTimestamp, which the cast selects.
                t = t + "&since=" + ((FacebookRequestBase)this).ToUnixTimestamp(p.Jd("fromdatetime"));
            }
            flag = ConnectorHelpers.HM(p.Jd("todatetime"));
            if (!flag)
            {
                t = t + "&until=" + ((FacebookRequestBase)this).ToUnixTimestamp(p.Jd("todatetime"));
            }
            flag = ConnectorHelpers.HM(p.Jd("offset"));
            if (!flag)
            {
                t = t + "&offset=" + ((FacebookRequestBase)this).ToUnixTimestamp(p.Jd("offset"));
            }
            flag = ConnectorHelpers.HM(p.Jd("fields"));
            if (!flag)
            {
                // fields is passed through HV. The relation name and the target are inserted as
                // given.
                t = t + "&fields=" + ConnectorHelpers.HV(p.Jd("fields"));
            }
            string result = t;
            return result;
        }
        public string Describe()
        {
            LineBuilder e = new LineBuilder();
            e.EC("<rsb:info                    desc='Performs a generic search on a given type.'>");
            e.EC(FacebookRequestBase.NamespaceDeclaration);
            e.EC("<input name='url'            desc='Setting a URL will cause the search to ignore all other inputs. A search will be performed exclusively with the passed URL. For example, a url returned as nextpage or prevpage could be used here.' />");
            e.EC("<input name='relationtype'   desc='The type of relationships to return. For instance: accounts, activities, albums, books, checkins, comments, conversations, events, feed, friends, games, groups, inbox, insights, interests, likes, links, locations, messages, movies, music, newsfeed, notes, notifications, outbox, permissions, photos, posts, statuses, tagged, tags, television, videos, videouploads, wall' required='true' />");
            e.EC("<input name='target'         desc='The id or username of the object you are getting a relationship for.' />");
            e.EC("<input name='limit'          desc='The maximum number of results to return per page.' default='50' />");
            e.EC("<input name='fields'         desc='The fields to request from facebook.' />");
            e.EC("<input name='fromdatetime'   desc='A beginning datetime in a unix timestamp. Generally used for paging. Only results after this date will return.' />");
            e.EC("<input name='todatetime'     desc='An ending datetime in a unix timestamp. Generally used for paging. Only results before this date will return.' />");
            e.EC("<input name='offset'         desc='An offset for the results. Not commonly used now that since and until are available.' />");
            e.EC(FacebookRequestBase.DateRangeInputs);
            e.EC(FacebookRequestBase.AccessTokenInput);
            e.EC(CommonInfoXml.R);
            e.EC(CommonInfoXml.a);
            e.EC(CommonInfoXml.Q);
            e.EC(CommonInfoXml.w);
            e.EC(CommonInfoXml.s);
            e.EC(CommonInfoXml.f);
            e.EC("");
            e.EC("<output name='facebook:*'     desc='Output will be dependent upon the search.' />");
            e.EC("</rsb:info>");
            return e.El();
        }
    }
}
