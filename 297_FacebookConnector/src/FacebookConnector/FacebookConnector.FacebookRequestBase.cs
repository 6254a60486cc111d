/*
 * Shared base for Graph requests. It holds the operation Context, converts date inputs to a fixed
 * string format or to Unix seconds, strips JSON quotes, writes optional log entries, and builds a
 * configured HttpSession from connection inputs. It passes itself to HttpSession as the sink;
 * every On* method is empty, and AllowServerCert reads the acceptAnyServerCert flag that
 * BuildHttpClient sets. SendRequestForId and SendWithMethod work through GraphClient. A failed
 * SendWithMethod goes to ThrowApiError, which reads the JSON error object and logs to the file
 * named by Context's logfile input. Static strings hold URL prefixes, the date format and rsb
 * metadata fragments.
 */
using System;
using FacebookConnector;
namespace FacebookConnector
{
    // Summary:
    //     Utility class for the FacebookOps DataProvider. Provides common functions and
    //     constants.
    internal class FacebookRequestBase : IResponseSink
    {
        /// <summary>
        /// ThrowApiError dereferences this field for the logfile input, so it has to be set before
        /// that method runs.
        /// </summary>
        protected internal IOperationContext Context;

        /// <summary>
        /// Calls ConvertTimestamp with an empty source format, so the caller chooses only the
        /// target format.
        /// </summary>
        protected internal string ResolveValue(string value, string format)
        {
            string rv = ConvertTimestamp(value, "", format);
            return rv;
        }

        protected internal string ConvertTimestamp(string value, string sourceFormat, string targetFormat)
        {
            string rv;
            // A value for which HM is true is returned as given, without any parsing.
            if (ConnectorHelpers.HM(value))
            {
                rv = value;
            }
            else
            {
                // Any failure in Q or Hu returns the original value instead of throwing, so an
                // unrecognised date string passes through unchanged. The result alone does not
                // show whether a conversion happened.
                try
                {
                    rv = ConnectorHelpers.Hu(ConnectorHelpers.Q(value, ConnectorHelpers.Ef(), sourceFormat), targetFormat);
                }
                catch (Exception)
                {
                    return value;
                }
                return rv;
            }

            return rv;
        }

        public string Unquote(string value)
        {
            string rv;
            // Removes exactly one character at each end by passing start 1 and end Length-1 to
            // StringUtil.R; for "\"42\"" (4 characters) those are 1 and 3. The Length > 1 test
            // keeps the one-character string "\"" unchanged: it both starts and ends with a quote,
            // and would otherwise give start 1 past end 0.
            if (value.StartsWith("\"") && value.EndsWith("\"") && value.Length > 1)
            {
                rv = StringUtil.R(value, 1, (value.Length - 1));
            }
            else
            {
                rv = value;
            }

            return rv;
        }

        public string ToUnixTimestamp(string value)
        {
            try
            {
                // A value that int.Parse accepts, such as "1500", is taken as a Unix timestamp
                // already and returned unchanged. Numbers outside the int range fail here and go
                // on to the date path.
                int.Parse(value);
                return value;
            }
            catch (Exception)
            {
                try
                {
                    // The value is first rewritten to DateFormat and then read by DateTime.Parse,
                    // which gives local time for a string with an offset. The Unix epoch is built
                    // with unspecified kind, so ToLocalTime treats it as UTC and shifts it to
                    // local time, and both sides of the subtraction use the same clock. The (int)
                    // cast drops fractional seconds.
                    string str = ResolveValue(value, DateFormat);
                    TimeSpan diff = System.DateTime.Parse(str) - new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
                    int i;
                    i = (int)diff.TotalSeconds;

                    return "" + i;
                }
                catch (Exception e)
                {
                    // A failure on the date path reaches the caller as an ApiException wrapping
                    // the original exception.
                    throw new ApiException(e);
                }
            }
        }

        public string FormatDate(string value)
        {
            // Unlike ConvertTimestamp there is no catch here, so an exception from II or HN
            // reaches the caller. The output is formatted with DateFormat.
            System.DateTime date = ConnectorHelpers.II(value);
            string rv = ConnectorHelpers.HN(date, DateFormat);
            return rv;
        }

        public void LogEntry(string title, string message, string logFile)
        {
            // Nothing is written when HM(logFile) is true. The title goes first, on its own line,
            // through WriteLogLine, and the message follows only when HM(message) is false.
            if (!ConnectorHelpers.HM(logFile))
            {
                WriteLogLine(title, logFile);
                if (!ConnectorHelpers.HM(message))
                {
                    Rq.EX(logFile).EC(2, message);
                }
            }
        }

        public void WriteLogBytes(string title, byte[] data, string logFile)
        {
            if (!ConnectorHelpers.HM(logFile))
            {
                WriteLogLine(title, logFile);
                // Null or zero-length data logs the title alone; otherwise the bytes go through
                // ConnectorHelpers.Ip before they are written.
                if (data != null && data.Length > 0)
                {
                    Rq.EX(logFile).EC(2, ConnectorHelpers.Ip(data));
                }
            }
        }

        public void WriteLogLine(string message, string logFile)
        {
            if (!ConnectorHelpers.HM(logFile))
            {
                // The "\r\n" prefix starts each entry on a new line. Every log write in this class
                // calls EC with 2.
                Rq.EX(logFile).EC(2, "\r\n" + message);
            }
        }

        protected internal string ReadJsonValue(HttpSession parser, string path)
        {
            string rv, strTemp;
            // Reads the value at path and strips one surrounding pair of quotes. An exception from
            // us or bz gives "", so a failed lookup and an empty value return the same thing.
            try
            {
                parser.us(path);
                strTemp = parser.bz();
                if (strTemp.StartsWith("\"") && strTemp.EndsWith("\""))
                {
                    rv = StringUtil.R(strTemp, 1, (strTemp.Length - 1));
                }
                else
                {
                    rv = strTemp;
                }
            }
            catch (Exception)
            {
                rv = "";
            }

            return rv;
        }

        public string SendRequestForId(IOperationContext context, string query)
        {
            string ret = "";

            bool isNumeric = false;
            // Ez is called only to see whether it throws; its return value is discarded.
            try
            {
                //no exception thrown, so it's all numeric
                ConnectorHelpers.Ez(context.Jd("target"));
                isNumeric = true;
            }
            catch (Exception)
            {
                isNumeric = false;
            }
            // A target that Ez accepts is returned as the id, and no request is sent.
            if (isNumeric)
            {
                ret = context.Jd("target");
                return ret;
            }
            try
            {
                GraphClient httpClient = new GraphClient(context);
                // The token is added only when query has no "access_token=" part and HM is false
                // for the accesstoken input. It passes through HV and is joined with '&', so it
                // becomes an extra parameter only when query already has a '?' part.
                if (query.IndexOf("access_token=") < 0 && !ConnectorHelpers.HM(context.Jd("accesstoken")))
                {
                    query = query + "&access_token=" + ConnectorHelpers.HV(context.Jd("accesstoken"));
                }
                // httpClient.Ef(query) runs first. The bytes from httpClient.HM() then go through
                // Ip into a new session from BuildHttpClient, and the value at /json/id is
                // unquoted and passed through Hs.
                httpClient.Ef(query);
                HttpSession jsonClient = BuildHttpClient(context);
                jsonClient.Cf(null);
                jsonClient.CQ(true);
                jsonClient.uk(ConnectorHelpers.Ip(httpClient.HM()));
                jsonClient.us("/json/id"); 
                ret = ConnectorHelpers.Hs(Unquote(jsonClient.bz()));
            }
            catch (Exception)
            {
            }
            // Every exception in the try above is swallowed, so any failure leaves the initial ""
            // as the result.
            return ret;
        }

        protected internal HttpSession BuildHttpClient(IOperationContext context)
        {
            // This object is passed in as the session's sink; the acceptAnyServerCert flag that
            // AllowServerCert reads is set on this same object further down.
            HttpSession clientObj = new HttpSession(this);

            //recording
            string recordTo = context.Jd("recordtofile");
            if (!ConnectorHelpers.HM(recordTo))
            {
                // The recording path is wrapped in double quotes inside the RecordToFile setting.
                clientObj.uG("RecordToFile=\"" + recordTo + "\"");
            }

            //user agent
            clientObj.uG("UserAgent=" + CommonInfoXml.Jw);

            //connection timeout
            if (!ConnectorHelpers.HM(context.Jd(CommonInfoXml.Js)))
            {
                // The timeout is read through ConnectorHelpers.l with "http" only when HM is false
                // for the timeout input.
                int timeout = ConnectorHelpers.l(context, CommonInfoXml.Js, "http");
                clientObj.uN(timeout);
            }

            //ssl cert
            string cert = context.Jd(CommonInfoXml.k);
            // Certificate handling is skipped when HM(cert) is true or when cert equals TRUSTED in
            // any letter case, since ToUpper is applied first. A value of "*" turns on
            // acceptAnyServerCert; any other value is passed on as SSLAcceptServerCert.
            if ( !(ConnectorHelpers.HM(cert) || cert.ToUpper().Equals("TRUSTED")) )
            {
                if (cert.Equals("*"))
                {
                    // The flag belongs to this instance and nothing here clears it, so it stays on
                    // for later sessions built by the same object.
                    acceptAnyServerCert = true;
                }
                else
                {
                    clientObj.uV("SSLAcceptServerCert=" + cert);
                }
            }

            //proxy
            if (!ConnectorHelpers.HM(context.Jd(CommonInfoXml.JH)))
            {
                string proxy = context.Jd(CommonInfoXml.JH);
                // The same port is given to IT together with the host, and again to uH.
                int port = ConnectorHelpers.l(context, CommonInfoXml.JM, "http");
                clientObj.IT(proxy, port);
                string username = context.Jd(CommonInfoXml.JV);
                string password = context.Jd(CommonInfoXml.JN);
                clientObj.uH(port);
                clientObj.uM(username);
                clientObj.uE(password);

                string authscheme = context.Jd(CommonInfoXml.JC);
                // Scheme names map to up values as basic 0, digest 1, proprietary 2, none 3 and
                // ntlm 4. A name that matches none of these leaves up uncalled.
                if (!ConnectorHelpers.HM(authscheme))
                {
                    if (StringUtil.Es(authscheme, "basic"))
                    {
                        clientObj.up(0);
                    }
                    else if (StringUtil.Es(authscheme, "digest"))
                    {
                        clientObj.up(1);
                    }
                    else if (StringUtil.Es(authscheme, "proprietary"))
                    {
                        clientObj.up(2);
                    }
                    else if (StringUtil.Es(authscheme, "none"))
                    {
                        clientObj.up(3);
                    }
                    else if (StringUtil.Es(authscheme, "ntlm"))
                    {
                        clientObj.up(4);
                    }
                }

                string proxyauthorization = context.Jd(CommonInfoXml.Ju);
                if (!ConnectorHelpers.HM(proxyauthorization))
                {
                    clientObj.uG("ProxyAuthorization=" + proxyauthorization);
                }

                string proxyssl = context.Jd(CommonInfoXml.Jb);
                // proxyssl maps to uI as auto 0, always 1, never 2 and tunnel 3. Any other value
                // is ignored.
                if (!ConnectorHelpers.HM(proxyssl))
                {
                    if (StringUtil.Es(proxyssl, "auto"))
                    {
                        clientObj.uI(0);
                    }
                    else if (StringUtil.Es(proxyssl, "always"))
                    {
                        clientObj.uI(1);
                    }
                    else if (StringUtil.Es(proxyssl, "never"))
                    {
                        clientObj.uI(2);
                    }
                    else if (StringUtil.Es(proxyssl, "tunnel"))
                    {
                        clientObj.uI(3);
                    }
                }
            }
            else
            {
                // When HM is true for the proxy host, uJ instead gets the JI input converted by El
                // with true.
                clientObj.uJ(ConnectorHelpers.El(context.Jd(CommonInfoXml.JI), true));
            }

            //firewall
            string firewall = context.Jd(CommonInfoXml.z);
            // Firewall settings apply whichever proxy branch ran. Credentials are set only when
            // HM(username) is false, and a protocol other than none, tunnel, socks4 or socks5
            // leaves Ca uncalled.
            if (!ConnectorHelpers.HM(firewall))
            {
                clientObj.bQ();
                clientObj.CT(firewall);

                int port = ConnectorHelpers.l(context, CommonInfoXml.Jp, "http");
                clientObj.Cz(port);

                string username = context.Jd(CommonInfoXml.JJ);
                if (!ConnectorHelpers.HM(username))
                {
                    string password = context.Jd(CommonInfoXml.JE);
                    clientObj.ub(username);
                    clientObj.CO(password);
                }

                string firewallprotocol = context.Jd(CommonInfoXml.O);
                if (StringUtil.Es(firewallprotocol, "none"))
                {
                    clientObj.Ca(CommonInfoXml.crn);
                }
                else if (StringUtil.Es(firewallprotocol, "tunnel"))
                {
                    clientObj.Ca(CommonInfoXml.cro);
                }
                else if (StringUtil.Es(firewallprotocol, "socks4"))
                {
                    clientObj.Ca(CommonInfoXml.crp);
                }
                else if (StringUtil.Es(firewallprotocol, "socks5"))
                {
                    clientObj.Ca(CommonInfoXml.crq);
                }
            }

            return clientObj;
        }

        // Helper functions that may be used by the operations
        public string GetRequiredInput(string name, IOperationContext context)
        {
            string rv;
            // Example: GetRequiredInput("id", context) with HM true throws "The input id is
            // required for this operation." Otherwise context.Jd(name) is read a second time for
            // the return value.
            if (ConnectorHelpers.HM(context.Jd(name)))
            {
                throw new ApiException("The input " + name + " is required for this operation.");
            }

            rv = context.Jd(name);

            return rv;
        }

        public void SendWithMethod(GraphClient client, string query, string method)
        {
            try
            {
                // The method is compared case-sensitively. "get", or any value other than GET or
                // POST, sends nothing and returns without an error.
                if (method.Equals("GET"))
                {
                    client.Ef(query);
                }
                else if (method.Equals("POST"))
                {
                    client.EQ(query);
                }
            }
            catch (Exception e)
            {
                // When HM(client.HI()) is false, the response text goes to ThrowApiError with
                // IJ(e) as the fallback message. ThrowApiError always throws, so this catch never
                // returns normally. Otherwise the exception is wrapped as it is.
                if (!ConnectorHelpers.HM(client.HI()))
                {
                    this.ThrowApiError(client.HI(), ConnectorHelpers.IJ(e));
                }
                else
                {
                    throw new ApiException(e);
                }
            }
        }

        public void ThrowApiError(string response, string fallbackMessage)
        {
            // A fresh HttpSession with no sink and no connection settings is used here only to
            // read the error JSON.
            HttpSession jsonParser = new HttpSession();
            string errStr = "";
            try
            {
                // The parts are added in the order message, type, code, subcode. Example: "Bad
                // request", "X", "100" and "33" give "Bad request Type: X. Code: 100. Error
                // Subcode: 33." An exception partway keeps what was built so far; fallbackMessage
                // is used only when nothing was read.
                jsonParser.uk(response);

                //get the error message
                jsonParser.us("/json/error/message");
                errStr = Unquote(jsonParser.bz());

                //get the error type
                jsonParser.us("/json/error/type");
                errStr = errStr + " Type: " + Unquote(jsonParser.bz()) + ".";

                //get the code
                jsonParser.us("/json/error/code");
                errStr = errStr + " Code: " + Unquote(jsonParser.bz()) + ".";

                //get the error subcode
                jsonParser.us("/json/error/error_subcode");
                errStr = errStr + " Error Subcode: " + Unquote(jsonParser.bz()) + ".";
            }
            catch (Exception)
            {
                if (errStr.Equals(""))
                {
                    errStr = fallbackMessage;
                }
            }

            // The log write is skipped when HM is true for the logfile input. The method then
            // always throws, so control never returns to the caller.
            this.LogEntry("Error", errStr, this.Context.Jd("logfile"));
            throw new ApiException(errStr);
        }

        /// <summary>
        /// These handlers and the other empty On* methods below drop everything delivered through
        /// them.
        /// </summary>
        public void OnBinary(byte[] data) { }
        public void OnMessage(int code, string message) { }
        public void OnNamedInt(string name, int value, string text) { }

        public void OnIndexedText(int index, string text) { }

        public void OnText(string text) { }

        public void OnIndexedValue(int index, string value) { }

        public void OnPair(string name, string value) { }

        public void OnStart(string name) { }

        public void OnFlagged(string name, bool[] flags) { }

        public void OnRecord(string name, string value, string type, string ns, string text, bool empty) { }

        /// <summary>
        /// Only BuildHttpClient sets this flag, and only when the certificate input is "*".
        /// </summary>
        private bool acceptAnyServerCert = false;
        public void AllowServerCert(byte[] certEncoded, string subject, string issuer, string status, bool[] accept)
        {
            // accept[0] is only ever set to true. With the flag off, it keeps the value it arrived
            // with.
            if (acceptAnyServerCert)
            {
                accept[0] = true;
            }
        }

        public void OnEnd(string name) { }

        public void OnFlag(string name) { }

        public void OnTagged(string name, int value, string text) { }

        // API URLs

        protected internal static string SearchUrl = "https://graph.facebook.com/search";
        
        /// <summary>
        /// MeUrl and GraphUrl end with a slash, while SearchUrl does not.
        /// </summary>
        protected internal static string MeUrl = "https://graph.facebook.com/me/";

        // Global URL Prefix
        protected internal static string GraphUrl = "https://graph.facebook.com/";

        // Dates
        protected internal static string DateFormat = "yyyy-MM-dd'T'HH:mm:sszzz";

        public static string NamespaceDeclaration = "<ns prefix='facebook' name='http://www.melmetro.com/ns?FacebookOps/v1/' />";

        /// <summary>
        /// These are rsb input fragments. DateRangeInputs allows fromdatetime and todatetime as
        /// Unix timestamps, and ToUnixTimestamp returns such values unchanged when they parse as
        /// int.
        /// </summary>
        public static string AccessTokenInput = "<input name='accesstoken' desc='The OAUTH access token. If empty will use default token.' />";
        public static string DateRangeInputs = "<input name='fromdatetime'   desc='A datetime representing the earliest date to start the search from. This can alternatively be input as a Unix Timestamp.' /><input name='todatetime'     desc='A datetime representing the latest date to search up until. This can alternatively be input as a Unix Timestamp.' />";
        public static string LocationInputs = "<input name='location'       desc='Location of the place to search for. May be used instead of a latitude and longitude.' /><input name='latitude'       desc='Latitude of the place to search for.' /><input name='longitude'      desc='Longitude of the place to search for.' /><input name='distance'       desc='Distance to search from the location, units are in meters.' />";

        // Pseudoselect values

        // Event
        public static string EventOutputs = "<output name=id               desc='The event ID.' /><output name=name             desc='The event name.' /><output name=tagline          desc='Tagline or summary of the event.' /><output name=description      desc='Description of the event.' /><output name=host             desc='The name of the host of the event.' /><output name=nid              desc='The network ID of the event.' /><output name=pic              desc='The medium-sized photo for the event.' /><output name=category         desc='The category of the event, also known as event_type.' /><output name=event_subtype    desc='The event subtype for the event.' /><output name=start_time       desc='Start datetime for the event.' /><output name=end_time         desc='End datetime for the event.' /><output name=update_time      desc='Last updated datetime for the event.' /><output name=creator          desc='The user ID for the creator of the event.' /><output name=location         desc='Location of the event.' /><output name=venue_street     desc='Street address for the event.' /><output name=venue_city       desc='City for the event address.' /><output name=venue_state      desc='State for the event address.' /><output name=venue_zip        desc='Zip for the event address.' /><output name=venue_country    desc='Country for the event address.' /><output name=venue_latitude   desc='Latitude coordinate for the event address.' /><output name=venue_longitude  desc='Longitude coordinate for the event address.' />";

        // Group
        public static string GroupOutputs = "<output name=id               desc='The group ID.' /><output name=name             desc='The group name.' /><output name=description      desc='The group description.' /><output name=nid              desc='The network ID for the network to which the group being queried belongs, if any.' /><output name=pic              desc='The medium-sized photo for the group.' /><output name=category         desc='The category of the group, also known as group_type.' /><output name=group_subtype    desc='The group subtype for the group.' /><output name=recent_news      desc='Contents of the Recent News field for the group.' /><output name=creator          desc='The user ID of the user who created the group.' /><output name=update_time      desc='The last time the group was updated.' /><output name=office           desc='The location of the office for the group.' /><output name=website          desc='The URL for the website for the group.' /><output name=venue_street     desc='Street address for the group.' /><output name=venue_city       desc='City on the group address.' /><output name=venue_state      desc='State on the group address.' /><output name=venue_zip        desc='Zip on the group address.' /><output name=venue_country    desc='Country for the group address.' /><output name=venue_latitude   desc='Latitude coordinate for the group address.' /><output name=venue_longitude  desc='Longitude coordinate for the group address.' /><output name=version          desc='Version number of the group.' />";

        // Page
        public static string PageOutputs = "<output name=id                 desc='The page ID.' /><output name=name               desc='The page name.' /><output name=description        desc='The page description.' /><output name=pic                desc='The medium-sized photo for the page.' /><output name=page_url           desc='A url to the page.' /><output name=fan_count          desc='The number of people who like the page.' /><output name=category           desc='The category of page, also known as the type.' /><output name=website            desc='A url to the website associated with the page.' /><output name=founded            desc='The date when the subject of the Page being queried was found.' /><output name=company_overview   desc='Summary of the subject of the page being queried.' /><output name=mission            desc='The mission statement of the page.' /><output name=products           desc='Products offered by the company on the page being queried.' /><output name=location_street    desc='Street address for the location associated with the page.' /><output name=location_city      desc='City for the location associated with the page.' /><output name=location_state     desc='State for the location associated with the page.' /><output name=location_zip       desc='Zip for the location associated with the page.' /><output name=location_country   desc='Country for the location associated with the page.' /><output name=location_latitude  desc='Latitude for the location associated with the page.' /><output name=location_longitude desc='Longitude for the location associated with the page.' /><output name=parking_street     desc='Boolean indicating if the location has street parking.' /><output name=parking_lot        desc='Boolean indicating if the location has lot parking.' /><output name=parking_valet      desc='Boolean indicating of the location has valet parking.' /><output name=public_transit     desc='The type of public transportation available near the location of the page.' />";

        // Post
        public static string PostOutputs = "<output name=id               desc='The post ID.' /><output name=from_name        desc='Name of the user who posted the message.' /><output name=from_id          desc='Id of the user who posted the message.' /><output name=to_name          desc='Name of a profile targeted or mentioned by the post.' /><output name=to_id            desc='Id of a profile targeted or mentioned by the post.' /><output name=message          desc='The message that was posted.' /><output name=source           desc='A url to a flash movie or video file that was embedded within the post.' /><output name=link             desc='A link attached to this post.' /><output name=name             desc='The name for the link.' /><output name=caption          desc='The caption of the link (appears beneath the link name).' /><output name=description      desc='A description of the link (appears beneath the link caption).' /><output name=likes_name       desc='Name of a user who liked this post.' /><output name=likes_id         desc='Id of a user who liked this post.' /><output name=likes_count      desc='Number of users who liked this post.' /><output name=icon             desc='A link to an icon representing the type of post.' /><output name=created_time     desc='The datetime this post was originally published.' /><output name=updated_time     desc='The datetime of the last comment on this post.' /><output name=nextpage         desc='A link to the next page of results.' /><output name=prevpage         desc='A link to the previous page of results.' />";

        // PseudoSelect

        // Event
        public static string EventSummaryOutputs = "<output name=id               desc='The event ID.' /><output name=name             desc='The event title.' /><output name=start_time       desc='The start datetime of the event.' /><output name=end_time         desc='The end datetime of the event.' /><output name=location         desc='The location of the event.' /><output name=nextpage         desc='A link to the next page of results.' /><output name=prevpage         desc='A link to the previous page of results.' />";

        // Group
        public static string GroupSummaryOutputs = "<output name=id               desc='The group ID.' /><output name=name             desc='The group name.' /><output name=version          desc='The group version number.' /><output name=nextpage         desc='A link to the next page of results.' /><output name=prevpage         desc='A link to the previous page of results.' />";

        // Page
        public static string PageSummaryOutputs = "<output name=id               desc='The page ID.' /><output name=name             desc='The page name.' /><output name=category         desc='The page category.' /><output name=nextpage         desc='A link to the next page of results.' /><output name=prevpage         desc='A link to the previous page of results.' />";

        // Place
        public static string PlaceOutputs = "<output name=id                 desc='The place ID.' /><output name=name               desc='The place name.' /><output name=category           desc='The place category.' /><output name=location_country   desc='The country the place is located in.' /><output name=location_city      desc='The city where the place is located in.' /><output name=location_state     desc='The state where the place is located in.' /><output name=location_street    desc='The street address the place is located on.' /><output name=location_zip       desc='The zip code for the place.' /><output name=location_latitude  desc='The latitude of the place.' /><output name=location_longitude desc='The longitude of the place.' /><output name=nextpage           desc='A link to the next page of results.' /><output name=prevpage           desc='A link to the previous page of results.' />";
    }

}
