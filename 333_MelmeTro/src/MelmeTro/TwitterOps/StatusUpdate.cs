/*
 * Posts a new status for the authenticated account and returns the created tweet as a single
 * output item. DoWork requires the text input and sends it as the status parameter. It adds each
 * optional input only when it has a value, or, for the flag inputs, only when it equals "true". It
 * then issues a POST through the shared OAuth context, parses the reply and pushes its top-level
 * fields with no prefix. Exec disposes the HTTPS and JSON components once DoWork ends or throws.
 */
using System;
using System.Linq;
using nsoftware.IPWorks;
using CertStore;

namespace MelmeTro.TwitterOps
{
    /// <summary>
    ///Metadata
    /// </summary>
    /// <remarks>
    ///Provides operation handling for Twitter
    /// </remarks>
    public class StatusUpdate : Core, RSBOperation
    {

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
            String method = "https://api.twitter.com/1.1/statuses/update.json";

            CheckInput("text");
            SetCommonInput();            

          
            RequestParams requestParameters = new RequestParams();

            // The public input name text maps to the API parameter status.
            requestParameters.Gr("status", _ctx.GetInput("text"));

            var trimUser = _ctx.GetInput("trim_user");
            // trim_user is sent only for the exact, case-sensitive string "true".
            if (trimUser.Equals("true"))
                requestParameters.Gr("trim_user", trimUser);

            var replyId = _ctx.GetInput("in_reply_to_status_id");
            // Null and the empty string both leave the parameter out; any other value, even
            // whitespace, is sent as given.
            if (!(replyId == null || replyId.Equals("")))
                requestParameters.Gr("in_reply_to_status_id", replyId);

            var latitude = _ctx.GetInput("lat");
            // lat and long are added independently, so one can be sent without the other. The Info
            // text notes the service ignores lat without a matching long.
            if (!(latitude == null || latitude.Equals("")))
                requestParameters.Gr("lat", latitude);

            var longitude = _ctx.GetInput("long");
            if (!(longitude == null || longitude.Equals("")))
                requestParameters.Gr("long", longitude);

            var placeId = _ctx.GetInput("place_id");
            if (!(placeId == null || placeId.Equals("")))
                requestParameters.Gr("place_id", placeId);

            var displayCoordinates = _ctx.GetInput("display_coordinates");          
            // display_coordinates follows the same exact "true" rule as trim_user.
            if (displayCoordinates.Equals("true"))
                requestParameters.Gr("display_coordinates", displayCoordinates);


            try
            {
                // POST rather than GET because this call creates a tweet; the same _https instance
                // supplies the reply body parsed below.
                _twOAuthContext.Request(_https, "POST", method, requestParameters, _ctx);
            }
            catch (Exception ex)
            {
                ThrowHttpStatusError(AttributeHelpers.HO(ex));
            }

            // An unparsable body is reported as an error, though the post may then have been
            // created.
            _json1.BL("ReturnRawString=False");
            bool parsedJson = false;
            try
            {
                _json1.BF(true);
                _json1.BA(ByteArrayToString(_https.Bk()));
                _json1.Bq("/json");
                parsedJson = true;
            }
            catch (Exception ex)
            {
                ThrowHttpStatusError(AttributeHelpers.HO(ex));
            }

            if (parsedJson)
            {
                // Only top-level fields are pushed. The user, entities and retweeted_status nodes
                // are not expanded as in the read operations, and the Info block declares only
                // status outputs.
                PushChildOutputs("/json", "");
                // Exactly one row is pushed for a parsed reply.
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
            sb.GB("<rsb:info desc='Updates an authors status. Authentication required.'>");
            sb.GB(Core.NS);
            sb.GB(Core.OAUTH_INPUTS);
            sb.GB("<input name='text' desc='The text of the new status. (Up to 140 characters.)' required='true'/>");
            sb.GB("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID.' values='true,false' default='false' />");
            sb.GB("<input name='in_reply_to_status_id' desc='The ID of an existing status that the update is in reply to. ' />");
            sb.GB("<input name='lat' desc='The latitude of the location this tweet refers to. This parameter will be ignored unless it is inside the range -90.0 to +90.0 (North is positive) inclusive. It will also be ignored if there is not a corresponding long parameter.' />");
            sb.GB("<input name='long' desc='The longitude of the location this tweet refers to. The valid ranges for longitude are -180.0 to +180.0 (East is positive) inclusive. This parameter will be ignored if outside that range, if it is not a number, if geo_enabled is disabled, or if there not a corresponding lat parameter.' />");
            sb.GB("<input name='place_id' desc='A place in the world. These IDs can be retrieved from geo/reverse_geocode. ' />");
            sb.GB("<input name='display_coordinates' desc='Whether or not to put a pin on the exact coordinates a tweet has been sent from. ' values='true,false' default='false' />");
            sb.GB(Core.COMMOM_INPUTS);
            sb.GB(Core.GetStatusOutputs(""));            
            sb.GB("</rsb:info>");
            return sb.HG();
        }
        #endregion

    }
}
