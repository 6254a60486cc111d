/*
 * Runs a place search and emits one output item per place in the result. Exec stores the context
 * in _ctx and calls DoWork. DoWork loads OAuth settings if they are empty, runs the firewall,
 * proxy and common-input checks, and requires at least one usable search key. It then sends the
 * non-empty inputs as query parameters through the shared OAuth context and parses the response
 * into the inherited JSON helper. ProcessOtherPlaceOutputs then pushes the places array item by
 * item, and Info describes the operation.
 */
using System;
using MelmeTro.oputils.oauth;
using CertStore;

namespace MelmeTro.TwitterOps
{
    public class GeoSearch : Core, RSBOperation
    {
        /// <summary>
        /// DoWork's errors, including the OperationException thrown on bad input or a failed parse,
        /// end up here. Here they are reduced to their innermost message and passed to
        /// ThrowHttpStatusError. The HTTP and JSON helpers are disposed on every path.
        /// </summary>
        public void Exec(RSBContext ctx)
        {
            try
            {
                _ctx = ctx;
                DoWork();
            }
            catch (Exception ex)
            {
                ThrowHttpStatusError(AttributeHelpers.GetInnerMostMessage(ex));
            }
            finally
            {
                _https.Dispose();
                _json1.Dispose();
            }
        }

        public void DoWork()
        {

            //make sure we have an oauth context
            if (AttributeHelpers.HasEmptyOAuth())
            {
                AttributeHelpers.CheckAndUpdateOAuthSettings(_ctx, null);
            }

            CheckFirewall();
            CheckProxy();

            SetCommonInput();
            string _lat = _ctx.GetInput("lat");
            string _long = _ctx.GetInput("long");
            string _query = _ctx.GetInput("query");
            string _ip = _ctx.GetInput("ip");
            string _granularity = _ctx.GetInput("granularity");
            string _accuracity = _ctx.GetInput("accuracy");
            string _maxresults = _ctx.GetInput("max_results");
            string _containedwithin = _ctx.GetInput("contained_within");
            string _attributestreetaddress = _ctx.GetInput("attribute_street_address");

            // A search proceeds if a street address, an IP or a query is given, or if both lat and
            // long are given. For example, lat alone with nothing else throws. Lat alone plus a
            // query passes, and lat is still sent.
            if (AttributeHelpers.IsNullOrEmpty(_attributestreetaddress) && AttributeHelpers.IsNullOrEmpty(_ip) && AttributeHelpers.IsNullOrEmpty(_query) && (AttributeHelpers.IsNullOrEmpty(_lat) || AttributeHelpers.IsNullOrEmpty(_long)))
                throw new OperationException("You must provide valid coordinates, IP address, query, or attributes.");

            RequestParams param = new RequestParams();
            String url = "https://api.twitter.com/1.1/geo/search.json";

            // Each input that was given is added to the request.
            if (!AttributeHelpers.IsNullOrEmpty(_lat))
                param.Add("lat", _lat);

            if (!AttributeHelpers.IsNullOrEmpty(_long))
                param.Add("long", _long);

            if (!AttributeHelpers.IsNullOrEmpty(_query))
                param.Add("query", _query);

            if (!AttributeHelpers.IsNullOrEmpty(_ip))
                param.Add("ip", _ip);

            if (!AttributeHelpers.IsNullOrEmpty(_granularity))
                param.Add("granularity", _granularity);

            if (!AttributeHelpers.IsNullOrEmpty(_accuracity))
                param.Add("accuracy", _accuracity);

            if (!AttributeHelpers.IsNullOrEmpty(_maxresults))
                param.Add("max_results", _maxresults);

            if (!AttributeHelpers.IsNullOrEmpty(_containedwithin))
                param.Add("contained_within", _containedwithin);

            // The input name differs from the request key. The value is sent under the key
            // attribute:street_address.
            if (!AttributeHelpers.IsNullOrEmpty(_attributestreetaddress))
                param.Add("attribute:street_address", _attributestreetaddress);
      
            try
            {                
                _twOAuthContext.Request(_https, "GET", url, param, _ctx);
            }
            catch (Exception ex)
            {
                // This catch has no return, so parsing is attempted only if ThrowHttpStatusError
                // comes back normally.
                ThrowHttpStatusError(AttributeHelpers.GetInnerMostMessage(ex));
            }

            _json1.SetPerQuery("ReturnRawString=False");
            bool conversionok = false;

            // Parse failures are rethrown and reported as an error.
            try
            {
                _json1.SetEnableArrays(true);
                _json1.SetJson(ByteArrayToString(_https.GetResponse()));
                _json1.SetActiveNode("/json");                
                conversionok = true;
            }
            catch(Exception ex)
            {                
                // The parse error becomes an OperationException. Exec's catch then reduces it
                // again to its innermost message before reporting it.
                throw new OperationException(AttributeHelpers.GetInnerMostMessage(ex));
            }

            if (conversionok)
                ProcessOtherPlaceOutputs();
        }

        private void ProcessOtherPlaceOutputs()
        {
            // The active node is moved from /json to the places array inside result, so
            // GetNumNodes counts places rather than top-level keys.
            _json1.SetActiveNode("/json/result/places");
            int count = _json1.GetNumNodes();

            for (int i = 1; i <= count; i++)
            {
                // Indexes are 1-based, to match the JSON path syntax. Each place element's
                // children become the outputs of one item.
                PushChildOutputs("/json/result/places/[" + i + "]", "");
                _ctx.PushItem();
            }
        }

        /// <summary>
        /// The descriptor lists lat and long without required='true', since DoWork accepts other
        /// inputs in their place.
        /// </summary>
        public string Info()
        {
            InfoBuilder info = new InfoBuilder();
            info.Append("<rsb:info desc='Search for places that can be attached to a status/update. Given a latitude and a longitude pair, an IP address, or a name, this request will return a list of all the valid places that can be used as the place_id when updating a status.'>");
            info.Append(Core.NS);
            info.Append(Core.OAUTH_INPUTS);
            info.Append("<input name='lat' desc='The latitude to search around. This parameter will be ignored unless it is inside the range -90.0 to +90.0 (North is positive) inclusive. It will also be ignored if there is not a corresponding long parameter.' />");
            info.Append("<input name='long' desc='The longitude to search around. The valid ranges for longitude are -180.0 to +180.0 (East is positive) inclusive. This parameter will be ignored if outside that range, if it is not a number, if geo_enabled is disabled, or if there not a corresponding lat parameter. ' />");
            info.Append("<input name='query' desc='Free-form text to match against while executing a geo-based query, best suited for finding nearby locations by name. Remember to URL encode the query.' />");
            info.Append("<input name='ip' desc='An IP address. Used when attempting to fix geolocation based off of the user&apos;s IP address. ' />");
            info.Append("<input name='granularity' desc='This is the minimal granularity of place types to return and must be one of: poi, neighborhood, city, admin or country. If no granularity is provided for the request neighborhood is assumed.\nSetting this to city, for example, will find places which have a type of city, admin or country. ' />");
            info.Append("<input name='accuracy' desc='A hint on the \"region\" in which to search. If a number, then this is a radius in meters, but it can also take a string that is suffixed with ft to specify feet. If this is not passed in, then it is assumed to be 0m. ' />");
            info.Append("<input name='max_results' desc='A hint as to the number of results to return. This does not guarantee that the number of results returned will equal max_results, but instead informs how many \"nearby\" results to return.' />");
            info.Append("<input name='contained_within' desc='This is the place_id which you would like to restrict the search results to. Setting this value means only places within the given place_id will be found.' />");
            info.Append(Core.COMMOM_INPUTS);
            info.Append(Core.GetPlaceOutputs(""));
            info.Append("</rsb:info>");

            return info.Build();
        }
    }
}
