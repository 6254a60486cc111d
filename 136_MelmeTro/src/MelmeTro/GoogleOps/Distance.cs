/*
 * Calls the distance matrix web service for each origin and destination pair given as inputs, and
 * pushes one item per pair. Exec builds the request URL from the context inputs and fetches the
 * XML reply through GoogleClient. It checks the reply's status with CheckStatus, then walks the
 * row and element nodes to set the outputs. Info returns the descriptor of the inputs the
 * operation reads and the outputs it writes.
 */
using System;
using MelmeTro.GoogleOps;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
    /// <summary>
    /// Calculates distance between locations.
    /// </summary>
    public class Distance : Core, RSBOperation
    {
        /// <summary>
        /// Origins and destinations are required. Mode, avoid, units and language are each added to
        /// the query only when the input is non-empty, and are otherwise left out entirely.
        /// </summary>
        public void Exec(RSBContext ctx)
        {
            if (ApiHelper.IsRssNetCompactFramework())
            {
                ApiHelper.InitRSBContext(ctx, null);
            }
            ctu = ctx;
            GoogleClient client = new GoogleClient(ctx);
            InfoBuilder URL = new InfoBuilder();
            // The base URL already carries its first query parameter, so every later parameter
            // starts with an ampersand.
            URL.AddLine("http://maps.googleapis.com/maps/api/distancematrix/xml?sensor=false");

            // Each value is URL-encoded, so the pipe separators between several addresses, and any
            // spaces, survive inside the query string.
            if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("origins")) && !ApiHelper.IsNullOrEmpty(ctx.GetInput("destinations")))
            {
                URL.AddLine("&origins=");
                URL.AddLine(ApiHelper.UrlEncode(ctx.GetInput("origins")));
                URL.AddLine("&destinations=");
                URL.AddLine(ApiHelper.UrlEncode(ctx.GetInput("destinations")));
            }
            else
                throw new OperationException("The origins and the destinations must be specified.");
            string mode = null;
            mode = ctx.GetInput("mode");
            if (!ApiHelper.IsNullOrEmpty(mode))
            {
                URL.AddLine("&mode=");
                // Mode is lower-cased before encoding, so the Info values Driving, Walking and
                // Bicycling are sent as driving, walking and bicycling.
                URL.AddLine(ApiHelper.UrlEncode(ctx.GetInput("mode").ToLower()));
            }
            if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("avoid")))
            {
                URL.AddLine("&avoid=");
                URL.AddLine(ApiHelper.UrlEncode(ctx.GetInput("avoid")));
            }
            if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("units")))
            {
                URL.AddLine("&units=");
                URL.AddLine(ApiHelper.UrlEncode(ctx.GetInput("units")));
            }
            if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("language")))
            {
                URL.AddLine("&language=");
                URL.AddLine(ApiHelper.UrlEncode(ctx.GetInput("language")));
            }

            // The raw XML reply is kept as a string and handed to the navigator. There is no catch
            // here, so a failure from Get propagates as thrown.
            string result = client.Get(URL.toString());

            RssXmlNavigator xp = new RssXmlNavigator(ctx, result);
            // Status is checked before any row is read, so an error status throws an
            // OperationException instead of producing items.
            CheckStatus(xp.GetValue("/DistanceMatrixResponse/status", null));
            int rowcount = xp.CountPaths("/DistanceMatrixResponse/row");
            // XPath positions are 1-based, so the loops run from 1 to the count inclusive. Row i
            // belongs to the i-th origin and element j to the j-th destination. For example, 2
            // origins and 3 destinations give 2 rows of 3 elements and 6 pushed items.
            for (int i = 1; i <= rowcount; i++)
            {
                // The element count is read per row, so each row is walked only as far as its own
                // elements go.
                int colcount = xp.CountPaths("/DistanceMatrixResponse/row[" + i.ToString() + "]/element");
                for (int j = 1; j <= colcount; j++)
                {
                    // Addresses are looked up by the same indexes as the row and element, pairing
                    // origin_address[i] with destination_address[j].
                    string originAddress = xp.GetValue("/DistanceMatrixResponse/origin_address[" + i + "]", null);
                    string destinationAddress = xp.GetValue("/DistanceMatrixResponse/destination_address[" + j.ToString() + "]", null);
                    ctx.SetOutput("origin_address", originAddress);
                    ctx.SetOutput("destination_address", destinationAddress);
                    ctx.SetOutput("duration", xp.GetValue("/DistanceMatrixResponse/row[" + i + "]/element[" + j + "]/duration/text", null));
                    ctx.SetOutput("distance", xp.GetValue("/DistanceMatrixResponse/row[" + i + "]/element[" + j + "]/distance/text", null));
                    // All four outputs are set before PushItem, and each pair overwrites the
                    // values of the previous one.
                    ctx.PushItem("Distance of " + originAddress + " to " + destinationAddress, null);
                }
            }
        }

        /// <summary>
        /// Maps five error status strings of the reply to OperationExceptions with a readable
        /// message. Any other status, including OK, returns without effect.
        /// </summary>
        public void CheckStatus(string status)
        {
            if (status.Equals("MAX_ELEMENTS_EXCEEDED"))
                throw new OperationException(status + ": The product of origins and destinations exceeds the per-query limit.");
            if (status.Equals("INVALID_REQUEST"))
                throw new OperationException(status + ": The provided request was invalid.");
            if (status.Equals("OVER_QUERY_LIMIT"))
                throw new OperationException(status + ": The service has received too many requests from your application within the allowed time period.");
            if (status.Equals("REQUEST_DENIED"))
                throw new OperationException(status + ": The service denied use of the distance service by your application.");
            if (status.Equals("UNKNOWN_ERROR"))
                throw new OperationException(status + ": A distance request could not be processed due to a server error. The request may succeed if you try again.");
        }

        /// <summary>
        /// Builds the rsb:info descriptor: the shared namespace and common inputs from Core, then
        /// two required and four optional inputs, and the four per-pair outputs that Exec sets.
        /// </summary>
        public string Info()
        {
            InfoBuilder tempvar = new InfoBuilder();
            tempvar.AddLine("<rsb:info desc='Calculates distance between locations.'>");
            tempvar.AddLine(Core.NS);
            tempvar.AddLine(Core.IN_CORE_COMMON);

            // add new properties
            tempvar.AddLine("<input name=origins                    desc='One or more addresses and/or textual latitude/longitude values, separated with the pipe (|) character, from which to calculate distance and time.' required='true'/>");
            tempvar.AddLine("<input name=destinations               desc='One or more addresses and/or textual latitude/longitude values, separated with the pipe (|) character, to which to calculate distance and time.' required='true'/>");
            tempvar.AddLine("<input name=mode                       desc='Specifies what mode of transport to use when calculating distance.' values='Driving,Walking,Bicycling'/>");
            tempvar.AddLine("<input name=avoid                      desc='Indicates that the calculated route(s) should avoid the indicated features: tolls - indicates that the calculated route should avoid toll roads/bridges; highways - indicates that the calculated route should avoid highways.' values='tolls,highways'/>");
            tempvar.AddLine("<input name=units                      desc='Specifies what unit system to use when displaying results.' values='metric,imperial'/>");
            tempvar.AddLine("<input name=language                   desc='The language in which to return results.'/>");

            tempvar.AddLine("<output name=origin_address            desc='The origin address.' />");
            tempvar.AddLine("<output name=destination_address       desc='The destination address.' />");
            tempvar.AddLine("<output name=duration                  desc='The duration of this route.' />");
            tempvar.AddLine("<output name=distance                  desc='The total distance of this route.' />");
            tempvar.AddLine("</rsb:info>");

            string res = tempvar.toString();
            return res;
        }

        internal RSBContext CurrentContext = null;

        #region "Distance matrix xml namespace"

        internal static string OutputKey = "distance";

        #endregion
    }
}
