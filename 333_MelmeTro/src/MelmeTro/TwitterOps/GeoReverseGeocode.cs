/*
 * Runs one reverse-geocode call for a latitude and longitude and emits one output item per place
 * found. Exec stores the request context in the shared _ctx field and then calls DoWork, which
 * makes sure OAuth settings are loaded, runs the firewall, proxy and common-input checks, and
 * requires lat and long. DoWork then builds the query, sends it through the shared OAuth context
 * using the inherited HTTP helper, and parses the response body into the inherited JSON helper.
 * ProcessGetPlaces walks that parsed JSON. Info describes the inputs and outputs.
 */
using System;
using MelmeTro.oputils.oauth;
using CertStore;

namespace MelmeTro.TwitterOps
{
    public class GeoReverseGeocode : Core, RSBOperation
    {
        /// <summary>
        /// Any exception from DoWork is reduced to its innermost message and passed to
        /// ThrowHttpStatusError, so callers see one error form whether the fault came from
        /// validation, the request or parsing.
        /// </summary>
        public void Exec(RSBContext ctx)
        {
            try
            {
                // DoWork and the helpers it calls read inputs and push outputs through _ctx, so it
                // must be assigned before DoWork runs.
                _ctx = ctx;
                DoWork();
            }
            catch (Exception ex)
            {
                ThrowHttpStatusError(AttributeHelpers.GetInnerMostMessage(ex));
            }
            finally
            {
                // The HTTP and JSON helpers are disposed on every path, whether DoWork returned or
                // the catch block ran.
                _https.Dispose();
                _json1.Dispose();
            }
        }

        public void DoWork()
        {

            //make sure we have an oauth context
            if (AttributeHelpers.HasEmptyOAuth())
            {
                // OAuth settings are filled from the context only when they are empty, so values
                // that are already loaded are not overwritten.
                AttributeHelpers.CheckAndUpdateOAuthSettings(_ctx, null);
            }

            CheckFirewall();
            CheckProxy();
            
            SetCommonInput();
            // Both coordinates are checked as required inputs before any request is built. The
            // optional inputs that follow are not checked.
            CheckInput("lat");
            CheckInput("long");

            string _lat = _ctx.GetInput("lat");
            string _long = _ctx.GetInput("long");
            string _granularity = _ctx.GetInput("granularity");
            string _accuracity = _ctx.GetInput("accuracy");
            string _maxresults = _ctx.GetInput("max_results");

            String url = "https://api.twitter.com/1.1/geo/reverse_geocode.json";
            RequestParams param = new RequestParams();

            // Each input is added only when it is non-empty, so an absent optional input is left
            // out of the query instead of being sent blank.
            if (!AttributeHelpers.IsNullOrEmpty(_lat))
                param.Add("lat", _lat);

            if (!AttributeHelpers.IsNullOrEmpty(_long))
                param.Add("long", _long);

            if (!AttributeHelpers.IsNullOrEmpty(_granularity))
                param.Add("granularity", _granularity);

            if (!AttributeHelpers.IsNullOrEmpty(_accuracity))
                param.Add("accuracy", _accuracity);

            if (!AttributeHelpers.IsNullOrEmpty(_maxresults))
                param.Add("max_results", _maxresults);

            try
            {                
                _twOAuthContext.Request(_https, "GET", url, param, _ctx);
            }
            catch (Exception ex)
            {
                ThrowHttpStatusError(AttributeHelpers.GetInnerMostMessage(ex));
                // The return stops DoWork from trying to parse a response when the request failed
                // and ThrowHttpStatusError came back without throwing.
                return;
            }

            _json1.SetPerQuery("ReturnRawString=False");
            // ProcessGetPlaces runs only when this flag was set. That happens only after SetJson
            // and SetActiveNode both succeeded, so a failed parse never leads to a walk over stale
            // or empty JSON.
            bool conversionok = false;

            // A response that cannot be parsed is reported as an error.
            try
            {
                _json1.SetEnableArrays(true);
                _json1.SetJson(ByteArrayToString(_https.GetResponse()));
                _json1.SetActiveNode("/json");                
                conversionok = true;
            }
            catch(Exception ex)
            {                
                ThrowHttpStatusError(AttributeHelpers.GetInnerMostMessage(ex));
            }

            if (conversionok)
                ProcessGetPlaces();
        }

        private void ProcessGetPlaces()
        {
            // The count is taken from the active node /json. Paths are 1-based, so for a count of
            // 3 the loop reads [1], [2] and [3]. It pushes one item per element, using that
            // element's place child.
            int count = _json1.GetNumNodes();

            for (int i = 1; i <= count; i++)
            {
                PushChildOutputs("/json/[" + i + "]/place", "");
                _ctx.PushItem();
            }
        }

        public string Info()
        {
            InfoBuilder info = new InfoBuilder();
            // The descriptor marks lat and long as required, which matches the CheckInput calls in
            // DoWork.
            info.Append("<rsb:info desc='Given a latitude and a longitude, searches for up to 20 places that can be used as a place_id when updating a status.'>");
            info.Append(Core.NS);
            info.Append(Core.OAUTH_INPUTS);
            info.Append("<input name='lat' desc='The latitude to search around. This parameter will be ignored unless it is inside the range -90.0 to +90.0 (North is positive) inclusive. It will also be ignored if there is not a corresponding long parameter.' required='true' />");
            info.Append("<input name='long' desc='The longitude to search around. The valid ranges for longitude are -180.0 to +180.0 (East is positive) inclusive. This parameter will be ignored if outside that range, if it is not a number, if geo_enabled is disabled, or if there not a corresponding lat parameter.' required='true' />");
            info.Append("<input name='granularity' desc='This is the minimal granularity of place types to return and must be one of: poi, neighborhood, city, admin or country. If no granularity is provided for the request, neighborhood is assumed.\nSetting this to city, for example, will find places which have a type of city, admin or country. ' />");
            info.Append("<input name='accuracy' desc='A hint on the \"region\" in which to search. If a number, then this is a radius in meters, but it can also take a string that is suffixed with ft to specify feet. If this is not passed in, then it is assumed to be 0m. ' />");
            info.Append("<input name='max_results' desc='A hint as to the number of results to return. This does not guarantee that the number of results returned will equal max_results, but instead informs how many \"nearby\" results to return.' />");
            info.Append(Core.COMMOM_INPUTS);
            info.Append(Core.GetPlaceOutputs(""));
            info.Append("</rsb:info>");

            return info.Build();
        }
    }
}
