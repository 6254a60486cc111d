/*
 * Reports Twitter rate-limit status as one output row per API endpoint. DoWork can narrow the
 * query with resources, sends a signed GET, and loads the reply into _json1 with XPath at
 * /json/resources. pushRateLimitOutputs walks two levels, resource groups and then the endpoints
 * inside each. For each endpoint it has PushRateLimitOutputs fill in the remaining, reset and
 * limit fields before the row is pushed.
 */
using System;
using nsoftware.IPWorksSSL;

namespace MelmeTro.TwitterOps {
	public class RateLimitStatus : Core, RSBOperation {
		public void Exec(RSBContext ctx) { // throws RSBException
			try {
				this._ctx = ctx;
				DoWork();
			} 
			catch (Exception runtimeException1) {
				ThrowHttpStatusError(RsbUtils.GetMessage(runtimeException1));
				return;
			} 
			finally {
				this._https.Dispose();
				this._json1.Dispose();
			}
		}

		public void DoWork() { // throws RSBException
			if (RsbUtils.IsLogging()){
				RsbUtils.Log(_ctx,null);
			}
			CheckFirewall();
			CheckProxy();
			SetCommonInput();
			string URL = "https://api.twitter.com/1.1/application/rate_limit_status.json";
			QueryParams parameters = new QueryParams();
			// resources is passed through unchanged; when it is empty, the parameter is left off
			// and all resources are asked for.
			if (!(_ctx.GetInput("resources").Equals(""))) parameters.Add("resources", _ctx.GetInput("resources"));
			
			try
			{
				_twOAuthContext.Request(_https, "GET", URL, parameters, _ctx);
			}
			catch (Exception runtimeException5)
			{
				ThrowHttpStatusError(RsbUtils.GetMessage(runtimeException5));
			}
			_json1.SetInputData("ReturnRawString=False");
			
			//Ensure that the results are valid before parsing.
			bool error = false;
			try
			{
				this._json1.InputFile = false;
				this._json1.InputText = ByteArrayToString(this._https.GetDataAsArray());
				this._json1.XPath = "/json/resources";
			}
			catch (Exception runtimeException)
			{
				// Setting error before ThrowHttpStatusError keeps any rows from being pushed if
				// that call returns.
				error = true;
				ThrowHttpStatusError(RsbUtils.GetMessage(runtimeException));
			}
			
			if ( error == false )
			{        
				pushRateLimitOutputs();
			}
		}

		private void pushRateLimitOutputs() {
			// The group count is captured before the loop because the steps inside it keep moving
			// XPath.
			int objectCount = _json1.XCount;
			for ( int i = 1; i <= objectCount; i++ )
			{
				// Pointing XPath at group i makes XCount count that group's endpoints. Every path
				// is rebuilt in full, so no step depends on where XPath was left.
				_json1.XPath = "/json/resources/["+i+"]";
				int objCount = _json1.XCount;
				for (int j = 1; j <= objCount; j++)
				{
					PushRateLimitOutputs( "/json/resources/["+i+"]/["+j+"]" );
					// Summary is read from the endpoint node itself, so XPath must be moved there
					// before api_request is set.
					_json1.XPath = "/json/resources/["+i+"]/["+j+"]";
					this._ctx.SetOutput("api_request",_json1.Summary);
					this._ctx.PushItem();
				}
			}
		}

		protected internal void PushRateLimitOutputs(String root) {
			String tmp = GetJsonText(root+"/remaining");
			// Each field is set only when it is not the literal "null", so a missing value leaves
			// that output unset.
			if(!tmp.Equals("null")) this._ctx.SetOutput("remaining_requests", tmp);

			tmp = GetJsonText(root+"/reset");
			if(!tmp.Equals("null")) {
				// reset holds Unix seconds. For example, "60" becomes 1970-01-01 00:01:00, which
				// is kept as reset_time_seconds and shown in local time. A non-numeric value makes
				// Int64.Parse throw, which ends Exec through its catch.
				long dateMillis = Int64.Parse(tmp);                        
				DateTime cal = new DateTime(1970, 1, 1, 0, 0, 0, 0);  // GMT
				cal = cal.AddSeconds(dateMillis); // GMT
				this._ctx.SetOutput("reset_time_seconds", tmp);
				// The base DateTime has no kind, so it is Unspecified, and ToLocalTime treats
				// Unspecified as UTC, which matches the GMT base.
				this._ctx.SetOutput("reset_time", cal.ToLocalTime().ToString());
			}

			tmp = GetJsonText(root+"/limit");
			if(!tmp.Equals("null")) this._ctx.SetOutput("limit", tmp);
		}
		
		
		public string Info() {
			TextBuilder buf = new TextBuilder();
			buf.Append("<rsb:info desc='Retrieves all the lists a user is subscribed to.'>");
			buf.Append(NS);
			buf.Append(OAUTH_INPUTS);
			buf.Append("<input name='resources' desc='The resources you want to get the remaining rate limits for.' />");
			buf.Append(COMMOM_INPUTS);
			buf.Append("<output name='api_request' desc='The api request the rate limit information returned goes with.'/>");
			buf.Append("<output name='remaining_requests' desc='The number of remaining available api requests.'/>");
			buf.Append("<output name='reset_time' desc='When your available api requests will reset.'/>");
			buf.Append("<output name='reset_time_seconds' desc='The time in seconds since 1/1/1970 when your remaining api requests will be reset.'/>");
			buf.Append("<output name='limit' desc='Your limit of total api requests per rate limit window.'/>");
			buf.Append("</rsb:info>");
			string rsbinfo = buf.ToString();
			return rsbinfo;
		}
	}
}
