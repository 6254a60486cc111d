/*
 * Calls the Google Directions XML service and flattens its reply into one output item per step.
 * Exec builds a query url from origin, destination and the optional inputs, fetches it through the
 * shared Client, and passes the status element to CheckStatus, which throws an OperationException
 * for the listed error statuses. It then walks routes, legs and steps using 1-based XPath indexes.
 * Before each PushItem it sets the leg's summary fields and the step's own fields, so every item
 * repeats its leg's data. Info describes the inputs and these per-step outputs.
 */
using System;
using System.Text;
using App.Pairs;

namespace MelmeTro.GoogleOps
{

	/// <summary>
	///  Calculates directions between locations.
	/// </summary>
	public class Directions : Core, RSBOperation
	{
		public void Exec(RSBContext ctx)
		{
			if (ApiHelper.CheckInputs())
			{
				ApiHelper.DisplayHelp(ctx, null);
			}

			//Assure that global's are reset -----------------------

			Context = ctx;
			// The client is created per call and performs the HTTP GET further down.
			Client = new GoogleClient(ctx);

			//Build the uri ------------------
			StringBuilder uri = new StringBuilder();

			// sensor=false is the first parameter, so every later parameter is added with an
			// ampersand.
			uri.Append("http://maps.googleapis.com/maps/api/directions/xml?sensor=false");

			//Origin
			if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("origin")) && !ApiHelper.IsNullOrEmpty(ctx.GetInput("destination")))
			{
				uri.Append("&origin=");
				uri.Append(ApiHelper.UrlEncode(ctx.GetInput("origin")));
				uri.Append("&destination=");
				uri.Append(ApiHelper.UrlEncode(ctx.GetInput("destination")));
			}
			else
			{
				throw new OperationException("The origin and the destination must be specified.");
			}
			string mode = ctx.GetInput("mode");
			// A given mode is sent lowercased (WALKING goes out as walking), and its original text
			// is reported as travel_mode. When mode is empty, no mode parameter is sent and
			// travel_mode reports DRIVING.
			if (!ApiHelper.IsNullOrEmpty(mode))
			{
				uri.Append("&mode=");
				uri.Append(ApiHelper.UrlEncode(ctx.GetInput("mode").ToLower()));
			}
			else
			{
				mode = "DRIVING";
			}

			//waypoints
			if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("waypoints")))
			{
				uri.Append("&waypoints=");
				// The optimize:true| prefix is added only when waypoints_optimize equals true,
				// ignoring case, and it is appended outside UrlEncode so its characters stay
				// literal; the waypoint list itself is lowercased and encoded.
				if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("waypoints_optimize")) && ctx.GetInput("waypoints_optimize").ToLower().Equals("true"))
				{
					uri.Append("optimize:true|");
				}
				uri.Append(ApiHelper.UrlEncode(ctx.GetInput("waypoints").ToLower()));
			}

			//alternatives
			if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("alternatives")))
			{
				uri.Append("&alternatives=");
				uri.Append(ApiHelper.UrlEncode(ctx.GetInput("alternatives").ToLower()));
			}

			//avoid
			if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("avoid")))
			{
				uri.Append("&avoid=");
				uri.Append(ApiHelper.UrlEncode(ctx.GetInput("avoid").ToLower()));
			}

			//units
			if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("units")))
			{
				uri.Append("&units=");
				uri.Append(ApiHelper.UrlEncode(ctx.GetInput("units").ToLower()));
			}

			//region
			if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("region")))
			{
				uri.Append("&region=");
				uri.Append(ApiHelper.UrlEncode(ctx.GetInput("region").ToLower()));
			}

			//language
			if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("language")))
			{
				uri.Append("&language=");
				uri.Append(ApiHelper.UrlEncode(ctx.GetInput("language").ToLower()));
			}

			string dircontent = Client.HttpGet(uri.ToString());

			//parse the response
			RssXmlNavigator chirper = new RssXmlNavigator(ctx, dircontent);

			// The status is checked before any route is read, so a listed error reply stops here
			// with a descriptive message.
			CheckStatus(chirper.GetValue("/DirectionsResponse/status", null));

			// These hold the current leg's summary and are overwritten for each leg.
			string duration = null;
			string distance = null;
			string startaddress = null;
			string endaddress = null;
			string startlocation = null;
			string endlocation = null;

			// i, k and l index route, leg and step from 1, matching XPath positions, while j
			// counts steps across every route and leg so Id keeps rising. Example: one route whose
			// two legs have 3 and 2 steps pushes five items with Ids 1 to 5, named Leg1 Step1 to
			// Leg1 Step3, then Leg2 Step1 and Leg2 Step2.
			int routes = chirper.CountPaths("/DirectionsResponse/route");
			int j = 0;
			int i = 1; //xpath collections start with 1
			while (i <= routes)
			{
				//legs
				int legs = chirper.CountPaths("/DirectionsResponse/route[" + i + "]/leg");
				int k = 1;
				while (k <= legs)
				{
					// Leg-level values are read once per leg and then repeated on each of that
					// leg's step items.
					duration = chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/duration/text", null);
					distance = chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/distance/text", null);
					startaddress = chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/start_address", null);
					endaddress = chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/end_address", null);
					// Locations are joined as lat,lng text, for example 51.5,-0.12.
					startlocation = chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/start_location/lat", null) + "," + chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/start_location/lng", null);
					endlocation = chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/end_location/lat", null) + "," + chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/end_location/lng", null);

					//steps
					int steps = chirper.CountPaths("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/step");
					int l = 1;
					// A leg with no step elements pushes no item, so its summary fields never
					// reach the output.
					while (l <= steps)
					{
						ctx.SetOutput("duration", duration);
						ctx.SetOutput("distance", distance);
						ctx.SetOutput("start_address", startaddress);
						ctx.SetOutput("end_address", endaddress);
						ctx.SetOutput("start_location", startlocation);
						ctx.SetOutput("end_location", endlocation);
						ctx.SetOutput("travel_mode", mode);
						// Step fields are read with the step's own index l, and html_instructions
						// is passed on as the HTML text from the reply.
						ctx.SetOutput("step_html_instructions", chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/step[" + l + "]/html_instructions", null));
						ctx.SetOutput("step_distance", chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/step[" + l + "]/distance/text", null));
						ctx.SetOutput("step_duration", chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/step[" + l + "]/duration/text", null));
						ctx.SetOutput("step_start_location", chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/step[" + l + "]/start_location/lat", null) + "," + chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/step[" + l + "]/start_location/lng", null));
						ctx.SetOutput("step_end_location", chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/step[" + l + "]/end_location/lat", null) + "," + chirper.GetValue("/DirectionsResponse/route[" + i + "]/leg[" + k + "]/step[" + l + "]/end_location/lng", null));

						//create a unique folderId
						j++;
						// Every output, Id included, is set again on each pass before PushItem is
						// called with the leg and step label.
						ctx.SetOutput("Id", ApiHelper.Itoa(j));
						// Labels restart for each route, so with alternative routes enabled the
						// labels can repeat while Id stays unique.
						ctx.PushItem("Leg" + k + " Step" + l, null);
						l++;
					}
					k++;
				}
				i++;
			}
		}

		/// <summary>
		/// Maps each listed error status to an OperationException that carries the status and an
		/// explanation; any other status, such as OK, returns normally and Exec goes on.
		/// </summary>
		public void CheckStatus(string status)
		{
			if (status.Equals("NOT_FOUND"))
			{
				throw new OperationException(status + ": At least one of the locations specified in the requests's origin, destination, or waypoints could not be geocoded.");
			}
			if (status.Equals("ZERO_RESULTS"))
			{
				throw new OperationException(status + ": No route could be found between the origin and destination.");
			}
			if (status.Equals("MAX_WAYPOINTS_EXCEEDED"))
			{
				throw new OperationException(status + ": Too many waypointss were provided in the request The maximum allowed waypoints is 8, plus the origin, and destination.");
			}
			if (status.Equals("INVALID_REQUEST"))
			{
				throw new OperationException(status + ": The provided request was invalid.");
			}
			if (status.Equals("OVER_QUERY_LIMIT"))
			{
				throw new OperationException(status + ": The service has received too many requests from your application within the allowed time period.");
			}
			if (status.Equals("REQUEST_DENIED"))
			{
				throw new OperationException(status + ": The service denied use of the directions service by your application.");
			}
			if (status.Equals("UNKNOWN_ERROR"))
			{
				throw new OperationException(status + ": A directions request could not be processed due to a server error. The request may succeed if you try again.");
			}
		}
		public string Info()
		{
			// The help lists the shared fragment, then each input with its allowed values, then
			// the per-step outputs that Exec sets.
			StringBuilder strret = new StringBuilder();
			strret.Append("<rsb:info desc='Calculates directions between locations.'>");
			strret.Append(Core.NS);
			//Input
			strret.Append(Core.IN_CORE_COMMON);
			strret.Append("<input name=origin                     desc='The address or textual latitude/longitude value from which you wish to calculate directions.' required='true'/>");
			strret.Append("<input name=destination                desc='The address or textual latitude/longitude value from which you wish to calculate directions.' required='true'/>");
			strret.Append("<input name=mode                       desc='specifies what mode of transport to use when calculating directions.' values='DRIVING,WALKING,BICYCLING'/>");
			strret.Append("<input name=waypoints                  desc='Waypoints alter a route by routing it through the specified location(s). A waypoint is specified as either a latitude/longitude coordinate or as an address which will be geocoded. e.g. Barossa Valley,SA|Clare,SA|Connawarra,SA|McLaren Vale' />");
			strret.Append("<input name=waypoints_optimize         desc='If set to true, allow the Directions service to optimize the provided route by rearranging the waypoints in a more efficient order.' values='TRUE,FALSE' />");
			strret.Append("<input name=alternatives               desc='If set to true, specifies that the Directions service may provide more than one route alternative in the response.' values='TRUE,FALSE'/>");
			strret.Append("<input name=avoid                      desc='Indicates that the calculated route(s) should avoid the indicated features: tolls - indicates that the calculated route should avoid toll roads/bridges; highways - indicates that the calculated route should avoid highways.' values='TOLLS,HIGHWAYS'/>");
			strret.Append("<input name=units                      desc='Specifies what unit system to use when displaying results.' values='METRIC,IMPERIAL'/>");
			strret.Append("<input name=region                     desc='The region code, specified as a ccTLD (\"top-level domain\") two-character value.'/>");
			strret.Append("<input name=language                   desc='The language in which to return results.'/>");

			//output
			strret.Append("<output name=Id                        desc='The Id of the current step.' />");
			strret.Append("<output name=duration                  desc='The total duration of this leg.' />");
			strret.Append("<output name=distance                  desc='The total distance covered by this leg.' />");
			strret.Append("<output name=start_location            desc='Contains the latitude/longitude coordinates of the origin of this leg.' />");
			strret.Append("<output name=end_location              desc='contains the latitude/longitude coordinates of the given destination of this leg.' />");
			strret.Append("<output name=start_address             desc='Contains the human-readable address (typically a street address) reflecting the start_location of this leg.' />");
			strret.Append("<output name=end_address               desc='Contains the human-readable address (typically a street address) reflecting the end_location of this leg.' />");
			strret.Append("<output name=travel_mode               desc='Mode of transport to use when calculating directions..' />");
			strret.Append("<output name=step_html_instructions    desc='Contains formatted instructions for this step, presented as an HTML text string.' />");
			strret.Append("<output name=step_distance             desc='Contains the distance covered by this step until the next step.' />");
			strret.Append("<output name=step_duration             desc='Contains the typical time required to perform the step, until the next step.' />");
			strret.Append("<output name=step_start_location       desc='Contains the location of the starting point of this step, as a single set of lat and lng fields.' />");
			strret.Append("<output name=step_end_location         desc='Contains the location of the starting point of this step, as a single set of lat and lng fields.' />");
			strret.Append("</rsb:info>");
			return strret.ToString();
		}

		internal static string OperationName = "direction";

		internal RSBContext savedContext = null;
	}
}
