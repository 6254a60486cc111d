/*
 * Fetches one insight from the Graph API and flattens it into output values. Execute chooses the
 * URL: an explicit url, an id, or target/insights/name/period, with optional since/until. It then
 * appends the access token and passes the URL to SendRequest. OnFlag, OnText and OnBinary, the
 * IResponseSink methods, keep a slash-joined element path and route each value into the insight
 * header fields or into per-series value lists. SendRequest then sets these on the context: once
 * with the value names, then once for each series.
 */
using System;
namespace FacebookConnector
{
    internal class InsightQuery : FacebookRequestBase, IApiCommand, IResponseSink
    {
        public string Describe()
        {
            LineBuilder e = new LineBuilder();
            e.EC("<rsb:info                    desc='Performs a generic search on a given type.'>");
            e.EC(FacebookRequestBase.NamespaceDeclaration);
            e.EC(FacebookRequestBase.AccessTokenInput);
            e.EC("<input name='url'            desc='Setting a URL will cause the search to ignore all other inputs. A search will be performed exclusively with the passed URL. For example, a url returned as nextpage or prevpage could be used here.' />");
            e.EC("<input name='id'             desc='The unique identifier for an entity.' />");
            e.EC("<input name='period'         desc='The period of the insight - in case no id is specified.' />");
            e.EC("<input name='target'         desc='The target of the insight - in case no id is specified.' />");
            e.EC("<input name='insightname'    desc='The name of the insight - in case no id is specified.' />");
            e.EC("<input name='username'       desc='The username of a person or page.' />");
            e.EC("<input name='limit'          desc='The maximum number of results to return per page.' default='100' />");
            e.EC(FacebookRequestBase.DateRangeInputs);
            e.EC(CommonInfoXml.R);
            e.EC(CommonInfoXml.a);
            e.EC(CommonInfoXml.Q);
            e.EC(CommonInfoXml.w);
            e.EC(CommonInfoXml.f);
            e.EC("");
            e.EC("<output name='facebook:*'     desc='Output will be dependent upon the search.' />");
            e.EC("</rsb:info>");
            return e.El();
        }
        public void Execute(IOperationContext p)
        {
            this.Context = p;
            // OnBinary checks the current path against this base path, with Ek and a length
            // comparison, before it records any value. The error-message branch runs before that
            // check.
            this.Unquote("/json/data");
            // Calculate the url based on input provided.
            string text = p.Jd("url");
            // A url input wins outright: when HM returns false for it, id, target and the dates
            // are not consulted. Only the access token may still be added.
            bool flag = !ConnectorHelpers.HM(text);
            if (!flag)
            {
                string text2 = p.Jd("id");
                flag = !ConnectorHelpers.HM(text2);
                if (!flag)
                {
                    // Without url or id, all three of target, period and insightname are needed.
                    // For example, target '123', insightname 'page_views' and period 'day' give
                    // the path '123/insights/page_views/day'.
                    flag = !ConnectorHelpers.HM(p.Jd("target")) && !ConnectorHelpers.HM(p.Jd("period")) && !ConnectorHelpers.HM(p.Jd("insightname"));
                    if (!flag)
                    {
                        throw new ApiException("Either an Id, Url or target, insight name, and period are required to retrieve an insight.");
                    }
                    text2 = p.Jd("target") + "/insights/" + p.Jd("insightname") + "/" + p.Jd("period");
                }
                ParamCollection query = new ParamCollection();
                string text3 = p.Jd("fromdatetime");
                bool flag2 = ConnectorHelpers.HM(text3);
                if (!flag2)
                {
                    query.Eb("since", this.ToUnixTimestamp(text3));
                }
                string text4 = p.Jd("todatetime");
                flag2 = ConnectorHelpers.HM(text4);
                if (!flag2)
                {
                    query.Eb("until", this.ToUnixTimestamp(text4));
                }
                flag2 = query.Ey() > 0;
                if (flag2)
                {
                    // '/?' and the since/until query are added only when at least one date was
                    // supplied. Otherwise the path is used bare, which decides whether the token
                    // step below uses '?' or '&'.
                    text = FacebookRequestBase.GraphUrl + text2 + "/?" + this.BuildQuery(query);
                }
                else
                {
                    text = FacebookRequestBase.GraphUrl + text2;
                }
            }
            // The token is skipped when the URL already carries access_token=, for example a
            // paging url passed back in, or when HM returns true for accesstoken.
            bool flag3 = text.IndexOf("access_token=") >= 0 || ConnectorHelpers.HM(p.Jd("accesstoken"));
            if (!flag3)
            {
                // A bare id path gets '?access_token=', while a dated path already has '?' and
                // gets '&access_token='.
                text = text + (text.IndexOf("?") == -1 ? "?" : "&");
                text = text + "access_token=" + ConnectorHelpers.HV(p.Jd("accesstoken"));
            }
            this.SendRequest(p, text);
        }
        public void Unquote(string p)
        {
            this.basePath = p;
        }
        /// <summary>
        /// Writes each key from the collection as key, '=' and p.EC of that key, followed by
        /// '&amp;', then drops the last character, which is the final '&amp;'. Execute calls it
        /// only after query.Ey() is above zero, so the loop has written at least one pair.
        /// </summary>
        private string BuildQuery(ParamCollection p)
        {
            LineBuilder e = new LineBuilder();
            IParamEnumerator keys = p.ER();
            while (keys.Ew())
            {
                string text = (string)keys.Ed();
                e.EC(text);
                e.EC("=");
                e.EC(p.EC(text));
                e.EC("&");
            }
            string result = e.El().Substring(0, e.Ey() - 1);
            return result;
        }
        /// <summary>
        /// Performs the request and turns the state gathered by OnBinary into output. The response
        /// must be fully processed, and any recorded JsonError thrown, before anything is written
        /// to the context.
        /// </summary>
        public void SendRequest(IOperationContext p, string J)
        {
            this.Context = p;
            HttpSession session = this.BuildHttpClient(this.Context);
            string loggedUrl = J;
            // The logged copy hides the token. For example, '...?since=1&access_token=abc&x=2' is
            // logged as '...?since=1&access_token=***&x=2', and when the token is last nothing
            // follows the stars. The unmasked URL is still the one passed to the session.
            int tokenStart = loggedUrl != null ? loggedUrl.IndexOf("access_token=") : -1;
            if (tokenStart >= 0)
            {
                int tokenEnd = loggedUrl.IndexOf("&", tokenStart);
                loggedUrl = loggedUrl.Substring(0, tokenStart) + "access_token=***" + (tokenEnd >= 0 ? loggedUrl.Substring(tokenEnd) : "");
            }
            this.WriteLogLine("Requesting url: [" + loggedUrl + "]", this.Context.Jd("logfile"));
            session.Cf(this);
            session.CQ(false);
            try
            {
                session.uG("AllowHTTPCompression=True");
                session.uX(J);
                this.WriteLogBytes("Response data", session.ba(), this.Context.Jd("logfile"));
            }
            catch (Exception ex)
            {
                // The response bytes are logged even on failure. If any bytes came back, they go
                // to ThrowApiError with the exception text. Otherwise the exception is logged as
                // an Error entry and rethrown wrapped in ApiException. The finally block disposes
                // the session on every one of these paths.
                this.WriteLogBytes("Response data", session.ba(), this.Context.Jd("logfile"));
                bool flag = session.ba().Length > 0;
                if (flag)
                {
                    this.ThrowApiError(ConnectorHelpers.Ip(session.ba()), ConnectorHelpers.IJ(ex));
                }
                else
                {
                    this.LogEntry("Error", ConnectorHelpers.IJ(ex), this.Context.Jd("logfile"));
                    throw new ApiException(ex);
                }
            }
            finally
            {
                session.Dispose();
            }
            // An error recorded while processing the body is thrown even when the transfer itself
            // succeeded. It comes either from a /json/error/message value or from a failed
            // conversion.
            bool flag2 = this.error != null;
            if (flag2)
            {
                throw this.error;
            }
            // If path.Ey() is above zero at this point, the response is treated as invalid and
            // nothing is written to the context.
            flag2 = (this.path.Ey() > 0);
            if (flag2)
            {
                throw new ApiException("Invalid response.");
            }
            // The first group carries the header fields plus the value names from valueNames as
            // datapoint1, datapoint2 and so on, each passed through ConnectorHelpers.Hs. Each
            // later datapoint column can therefore be matched to a name.
            this.Context.Js("id", this.insightId);
            this.Context.Js("title", this.insightTitle);
            this.Context.Js("period", this.insightPeriod);
            this.Context.Js("description", this.insightDescription);
            this.Context.Js("name", this.insightName);
            for (int i = 0; i < this.valueNames.Ed(); i++)
            {
                this.Context.Js("datapoint" + (i + 1), ConnectorHelpers.Hs((string)this.valueNames.EG(i)));
            }
            this.Context.EM();
            // Each series repeats the header fields, adds its endtime, and lists its points in the
            // same datapoint positions as the names. Positions a series never filled hold the
            // empty string placed by DataSeries or by the padding in OnBinary.
            for (int i = 0; i < this.series.Ed(); i++)
            {
                this.Context.Js("id", this.insightId);
                this.Context.Js("title", this.insightTitle);
                this.Context.Js("period", this.insightPeriod);
                this.Context.Js("description", this.insightDescription);
                this.Context.Js("name", this.insightName);
                DataSeries dataSeries = (DataSeries)this.series.EG(i);
                this.Context.Js("endtime", dataSeries.endTime);
                for (int j = 0; j < dataSeries.points.Ed(); j++)
                {
                    this.Context.Js("datapoint" + (j + 1), ConnectorHelpers.Hs((string)dataSeries.points.EG(j)));
                }
                this.Context.EM();
            }
        }
        /// <summary>
        /// Paired with OnFlag. For a non-empty name it passes path.Ey() minus the name length plus
        /// one to path.EG, which is the size of the '/' and name that OnFlag appended. depth is
        /// decremented on every call, including calls with empty names.
        /// </summary>
        public void OnText(string p)
        {
            bool flag = p.Equals("");
            if (!flag)
            {
                this.path.EG(this.path.Ey() - (p.Length + 1));
            }
            this.depth--;
        }
        /// <summary>
        /// Appends '/' plus the name, so nested elements produce paths such as
        /// '/json/data/values/value'. Reaching exactly that path starts a new DataSeries sized from
        /// valueNames and raises seriesIndex, so the first series gets index 0. currentElement
        /// keeps the name for OnBinary.
        /// </summary>
        public void OnFlag(string p)
        {
            bool flag = p.Equals("");
            if (!flag)
            {
                this.path.EC("/" + p);
            }
            this.depth++;
            flag = !this.path.El().Equals("/json/data/values/value");
            if (!flag)
            {
                this.seriesIndex++;
                this.series.Add(new DataSeries(this.valueNames.Ed()));
            }
            this.currentElement = p;
        }
        public void OnBinary(byte[] p)
        {
            try
            {
                // The error check runs before the base path test, so it applies whatever basePath
                // is set. The message is decoded with ConnectorHelpers.HM using
                // ConnectorHelpers.E.
                bool flag = !StringUtil.EC(this.path, 0).Equals("/json/error/message");
                if (!flag)
                {
                    string data = ConnectorHelpers.HM(p, ConnectorHelpers.E);
                    this.error = new JsonError("json", data);
                }
                else
                {
                    // Determine if data type is expected.
                    bool flag2 = this.path.Ek(this.basePath) == -1 || !(this.path.Ey() > this.basePath.Length);
                    if (!flag2)
                    {
                        // Before storing, each value is decoded the same way and then passed
                        // through base.Unquote and Hs. Header fields require an exact path match.
                        string text = ConnectorHelpers.Hs(base.Unquote(ConnectorHelpers.HM(p, ConnectorHelpers.E)));
                        flag2 = this.path.El().Equals("/json/data/id");
                        if (flag2)
                        {
                            this.insightId = text;
                        }
                        else
                        {
                            flag2 = this.path.El().Equals("/json/data/name");
                            if (flag2)
                            {
                                this.insightName = text;
                            }
                            else
                            {
                                flag2 = this.path.El().Equals("/json/data/period");
                                if (flag2)
                                {
                                    this.insightPeriod = text;
                                }
                                else
                                {
                                    flag2 = this.path.El().Equals("/json/data/title");
                                    if (flag2)
                                    {
                                        this.insightTitle = text;
                                    }
                                    else
                                    {
                                        flag2 = this.path.El().Equals("/json/data/description");
                                        if (flag2)
                                        {
                                            this.insightDescription = text;
                                        }
                                        else
                                        {
                                            // Entries under '/json/data/values/value' build the
                                            // value grid. The first series defines the names in
                                            // arrival order, and later series place each value at
                                            // the index of its name.
                                            flag2 = this.path.El().StartsWith("/json/data/values/value");
                                            if (flag2)
                                            {
                                                // In series 0 each value is appended and its element
                                                // name recorded. For example, values named a then b
                                                // give valueNames [a, b] and points in the same
                                                // order.
                                                flag2 = (this.seriesIndex == 0);
                                                if (flag2)
                                                {
                                                    ((DataSeries)this.series.EG(this.seriesIndex)).points.Add(text);
                                                    this.valueNames.Add(this.currentElement);
                                                }
                                                else
                                                {
                                                    // Later series look for currentElement in
                                                    // valueNames. If it is found at index num, points is
                                                    // first padded with empty strings up to num + 1
                                                    // entries when shorter, and the value is then set at
                                                    // num. With names [a, b], a value named b lands at
                                                    // index 1.
                                                    bool flag3 = false;
                                                    int num = 0;
                                                    while (num < this.valueNames.Ed())
                                                    {
                                                        DataSeries dataSeries = (DataSeries)this.series.EG(this.seriesIndex);
                                                        flag2 = this.currentElement.Equals(this.valueNames.EG(num));
                                                        if (flag2)
                                                        {
                                                            flag2 = dataSeries.points.Ed() > num;
                                                            if (!flag2)
                                                            {
                                                                int num2 = dataSeries.points.Ed();
                                                                while (num2 < num + 1)
                                                                {
                                                                    dataSeries.points.Add("");
                                                                    num2++;
                                                                }
                                                            }
                                                            dataSeries.points.Es(text, num);
                                                            flag3 = true;
                                                            break;
                                                        }
                                                        num++;
                                                    }
                                                    // A name not seen in earlier series is appended to
                                                    // valueNames and its value to this series' points.
                                                    // It therefore becomes a new datapoint column in the
                                                    // name group SendRequest writes.
                                                    flag2 = !flag3;
                                                    if (flag2)
                                                    {
                                                        this.valueNames.Add(this.currentElement);
                                                        ((DataSeries)this.series.EG(this.seriesIndex)).points.Add(text);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // end_time is stored on the series at seriesIndex,
                                                // not in its point list.
                                                flag2 = this.path.El().StartsWith("/json/data/values/end_time");
                                                if (flag2)
                                                {
                                                    ((DataSeries)this.series.EG(this.seriesIndex)).endTime = text;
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
            catch (Exception)
            {
                // Any exception while decoding or storing a value is recorded as a JsonError
                // instead of propagating. SendRequest throws it once the transfer completes.
                this.error = new JsonError("json", "Unable to process JSON response, conversion from byte to string failed.");
            }
        }
        /// <summary>
        /// Set by OnBinary and thrown by SendRequest. It stays null when no error value or
        /// conversion failure was seen.
        /// </summary>
        private JsonError error = null;
        private ItemList series = new ItemList();
        /// <summary>
        /// Value element names in first-seen order. The index of each name is its datapoint column
        /// for every series.
        /// </summary>
        private ItemList valueNames = new ItemList();
        private LineBuilder path = new LineBuilder();
        private string basePath = "/json/data";
        protected internal string pathPrefix = "";
        protected internal string currentElement = "";
        /// <summary>
        /// -1 means no value entry has been seen yet. OnFlag raises it before the first series
        /// receives any value.
        /// </summary>
        private int seriesIndex = -1;
        private int depth = 0;
        protected internal bool hasData = false;
        private string insightId = "";
        private string insightName = "";
        private string insightPeriod = "";
        private string insightTitle = "";
        private string insightDescription = "";
    }
}
