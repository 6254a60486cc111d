/*
 * Returns the trending topics for one place, one output item per topic. Without a woeid input,
 * DoWork first calls trends/closest with the latitude and longitude and takes the first match's
 * woeid, country and countryCode. It then calls trends/place with that woeid; with a woeid input
 * it goes straight to this second call. The place and coordinates are kept in instance fields so
 * PushTrendRows can copy them onto every topic row. Exec disposes the HTTPS and JSON components at
 * the end.
 */
using System;
using System.Linq;
using nsoftware.IPWorks;
using CertStore;

namespace MelmeTro.TwitterOps
{
    /// <summary>
    /// Metadata
    /// </summary>
    /// <remarks>
    /// Provides operation handling for Twitter
    /// </remarks>
    public class Trends : Core, RSBOperation
    {

        /// <summary>
        /// These fields are filled by DoWork and copied onto every row by PushTrendRows. Each stays
        /// empty when it is not resolved: country and countryCode when a woeid input skips the
        /// lookup, and latitude or longitude when that input fails the helper test.
        /// </summary>
        string country = "";
        string countryCode = "";
        string latitude = "";
        string longitude = "";
        string woeid = "";

        #region Public Implementation

        /// <summary>
        /// Метод выполнения
        /// </summary>
        /// <param name="ctx">тек. контекст</param>
        public void Exec(RSBContext ctx)
        {
            try
            {
                _ctx = ctx;
                DoWork();
            }
            catch (Exception ex)
            {
                ThrowHttpStatusError(AttributeHelpers.HO(ex));
            }
            finally
            {
                _https.Dispose();
                _json1.Dispose();
            }

        }
        /// <summary>
        /// рабочий метод
        /// </summary> 
        public void DoWork()
        {
            bool mustOAuth = AttributeHelpers.HH();
            if (mustOAuth)
            {
                AttributeHelpers.HL(_ctx);
            }
            
            CheckFirewall();
            CheckProxy();        
            SetCommonInput();


            String method = "https://api.twitter.com/1.1/trends/closest.json";

            RequestParams requestParameters = new RequestParams();

            bool parsedJson = false;

            _json1.BL("ReturnRawString=False");

            // The closest-location lookup runs only when the helper test on the woeid input is
            // true. Otherwise the given woeid is used, and no coordinates are sent.
            if (AttributeHelpers.Hc(_ctx.GetInput("woeid")))
            {
                // Each coordinate is both sent and kept for the output; the Info defaults are not
                // applied anywhere in this code.
                if (!AttributeHelpers.Hc(_ctx.GetInput("latitude")))
                {
                    requestParameters.Gr("lat", _ctx.GetInput("latitude"));
                    latitude = _ctx.GetInput("latitude");
                }
                if (!AttributeHelpers.Hc(_ctx.GetInput("longitude")))
                {
                    requestParameters.Gr("long", _ctx.GetInput("longitude"));
                    longitude = _ctx.GetInput("longitude");
                }

                try
                {
                    _twOAuthContext.Request(_https, "GET", method, requestParameters, _ctx);
                }
                catch (Exception ex)
                {
                    ThrowHttpStatusError(AttributeHelpers.HO(ex));
                }

                try
                {
                    _json1.BF(true);
                    _json1.BA(ByteArrayToString(_https.Bk()));
                    // The path /json/[1] points at the first entry of the reply, where country,
                    // countryCode and woeid are read below.
                    _json1.Bq("/json/[1]");
                    parsedJson = true;
                }
                catch (Exception)
                {
                }

                // Any exception from the parse step above is swallowed and replaced by this one
                // message.
                if (!parsedJson)
                {
                    throw new OperationException("Unable to locate a nearby location for the coordinates entered.");
                }

                country = GetJsonText("/json/[1]/country");
                countryCode = GetJsonText("/json/[1]/countryCode");
                // The resolved woeid is also set as an output, so a caller can pass it back as the
                // woeid input and skip this lookup.
                _ctx.SetOutput("woeid", GetJsonText("/json/[1]/woeid"));

                woeid = GetJsonText("/json/[1]/woeid");
            }
            else
            {
                woeid = _ctx.GetInput("woeid");
            }


            // A fresh RequestParams keeps lat and long from the first call off the trends/place
            // request, so only id is sent.
            requestParameters = new RequestParams();
            method = "https://api.twitter.com/1.1/trends/place.json";
            // The API parameter for the place is named id and holds the woeid.
            requestParameters.Gr("id", woeid);

            try
            {
                _twOAuthContext.Request(_https, "GET", method, requestParameters, _ctx);
            }
            catch (Exception ex)
            {
                ThrowHttpStatusError(AttributeHelpers.HO(ex));
            }

            parsedJson = false;
            try
            {
                _json1.BF(true);
                _json1.BA(ByteArrayToString(_https.Bk()));
                // The path targets the trends array inside the first reply entry; PushTrendRows
                // reads its rows from the same path.
                _json1.Bq("/json/[1]/trends");
                parsedJson = true;
            }
            catch (Exception ex)
            {                
                ThrowHttpStatusError(AttributeHelpers.HO(ex));
            }

            if (parsedJson)
            {
                PushTrendRows();
            }

        }

        private void PushTrendRows()
        {
            String nodePath = "/json/[1]/trends";
            int totalRows = _json1.BE();

            // as_of is read once and reused on every row as both the date output and the id
            // prefix.
            var as_of = GetJsonText("/json/[1]/as_of");

            // The loop is 1-based: five topics give the paths trends/[1] through trends/[5].
            for (int rowcount = 1; rowcount <= totalRows; rowcount++)
            {
                string val = GetJsonText(nodePath + "/[" + rowcount + "]/events");
                // The text is compared with the literal "null", so a JSON null skips that output
                // for the row.
                if (!val.Equals("null"))
                {
                    _ctx.SetOutput("events", val);
                }

                val = GetJsonText(nodePath + "/[" + rowcount + "]/name");
                if (!val.Equals("null"))
                {
                    _ctx.SetOutput("topic", val);
                    // id is as_of, a bar and the 1-based position, so the third topic gets the
                    // as_of text followed by |3. It is set only when the topic name is not null.
                    _ctx.SetOutput("id", as_of + "|" + rowcount);
                }


                val = GetJsonText(nodePath + "/[" + rowcount + "]/promoted_content");
                if (!val.Equals("null"))
                {
                    _ctx.SetOutput("promoted_content", val);
                }


                val = GetJsonText(nodePath + "/[" + rowcount + "]/query");
                if (!val.Equals("null"))
                {
                    _ctx.SetOutput("search_terms", val);
                }

                val = GetJsonText(nodePath + "/[" + rowcount + "]/url");
                if (!val.Equals("null"))
                {
                    _ctx.SetOutput("url", val);
                }

                // These six outputs are set on every row regardless of the null checks above,
                // copying the values resolved once in DoWork.
                _ctx.SetOutput("date", as_of);
                _ctx.SetOutput("country", country);
                _ctx.SetOutput("countryCode", countryCode);
                _ctx.SetOutput("latitude", latitude);
                _ctx.SetOutput("longitude", longitude);
                _ctx.SetOutput("woeid", woeid);

                _ctx.PushItem();
            }
        }
        #endregion
        #region Static

        /// <summary>
        /// Информация об обработчике
        /// </summary>
        public string Info()
        {
            InfoBuilder sb = new InfoBuilder();
            sb.GB("<rsb:info desc='Shows the trending topics.'>");
            sb.GB(Core.NS);
            sb.GB(Core.OAUTH_INPUTS);
            sb.GB("<input name='latitude' desc='The latitude to look for trends in.' default='40.7142' />");
            sb.GB("<input name='longitude' desc='The longitude to look for trends in.' default='-74.0064' />");
            sb.GB("<input name='woeid' desc='A Where On Earth id for the location. Input this to keep from making an extra request to get the woeid from Twitter each time.' />");
            sb.GB(Core.COMMOM_INPUTS);
            sb.GB("<output name=id              desc='A unique id of the topic in the format Date | #.'/>");
            sb.GB("<output name=woeid           desc='A Where On Earth id for the location. Input this to keep from making an extra request to get the woeid from Twitter each time.'/>");
            sb.GB("<output name=date            desc='Date the topic is trending.'/>");
            sb.GB("<output name=country         desc='The country the topic is trending in.'/>");
            sb.GB("<output name=countryCode     desc='The contry code the topic is trending in.'/>");
            sb.GB("<output name=topic           desc='The trending topic.'/>");
            sb.GB("<output name=search_terms    desc='The search terms you would need to search for this trending topic.'/>");
            sb.GB("<output name=events          desc='Any events associated with the topic.'/>");
            sb.GB("<output name=url             desc='A url to the Twitter seach for this topic.'/>");
            sb.GB("<output name=latitude        desc='The latitude where trends are being searched for.'/>");
            sb.GB("<output name=longitude       desc='The longitude where trends are being searched for.'/>");
            sb.GB("<output name=promoted_content  desc='Any promoted content that is associated with the topic.'/>");

            sb.GB("</rsb:info>");
            return sb.HG();
        }
        #endregion

    }
}
