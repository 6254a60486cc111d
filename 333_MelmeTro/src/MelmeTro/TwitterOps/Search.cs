/*
 * Runs a Twitter tweet search and returns one output row per matching tweet. DoWork requires
 * searchterms, maps the optional inputs onto API parameters, sends a signed GET and loads the
 * reply into _json1 with XPath at /json/statuses. If the request fails, handleHttpError runs first
 * so that a 420 reply with a Retry-After header raises its own error ahead of the generic one.
 * pushSearchOutputs then emits each tweet's fields, its author's fields under from_user_, its
 * entities, and a nextpage value one below the tweet id.
 */
using System;
using nsoftware.IPWorksSSL;
using System.Security.Cryptography.X509Certificates;

namespace MelmeTro.TwitterOps {
	public class Search : Core, RSBOperation {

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
			// searchterms is checked before any other input is read; it is sent as q.
			CheckInput("searchterms");
			SetCommonInput();
			string searchterms = _ctx.GetInput("searchterms");
			string include_entities = _ctx.GetInput("include_entities");
			string min_id = _ctx.GetInput("min_id");
			string max_id = _ctx.GetInput("max_id");
			string until = _ctx.GetInput("until");
			string geocode = _ctx.GetInput("geocode");
			string show_user = _ctx.GetInput("show_user");
			string result_type = _ctx.GetInput("result_type");
			string locale = _ctx.GetInput("locale");
			string lang = _ctx.GetInput("lang");
			String URL = "https://api.twitter.com/1.1/search/tweets.json";
			QueryParams parameters = new QueryParams();
			if (!(searchterms.Equals(""))) parameters.Add("q", searchterms);
			if (!(include_entities.Equals(""))) parameters.Add("include_entities", include_entities);
			// The caller's min_id is sent under the API name since_id.
			if (!(min_id.Equals(""))) parameters.Add("since_id", min_id);
			// nextpagetoken takes precedence over max_id, so when both are given only the token is
			// sent and max_id is never added twice.
			if (!(_ctx.GetInput("nextpagetoken").Equals(""))) {
				parameters.Add("max_id", this._ctx.GetInput("nextpagetoken"));
			} else {
				if (!(max_id.Equals(""))) parameters.Add("max_id", max_id);   
			}
			if (!(until.Equals(""))) parameters.Add("until", until);
			if (!(geocode.Equals(""))) parameters.Add("geocode", geocode);
			if (!(show_user.Equals(""))) parameters.Add("show_user", show_user);
			if (!(result_type.Equals(""))) parameters.Add("result_type", result_type);
			if (!(locale.Equals(""))) parameters.Add("locale", locale);
			if (!(lang.Equals(""))) parameters.Add("lang", lang);
			// count is fixed at 100 per request and cannot be set by the caller.
			parameters.Add("count", "100");
			
			try
			{
				_twOAuthContext.Request(_https, "GET", URL, parameters, _ctx);
			}
			catch (Exception runtimeException5)
			{
				// handleHttpError runs before the generic error so that a rate-limit reply can
				// raise its more specific twitter:retry_after error first.
				handleHttpError();
				ThrowHttpStatusError(RsbUtils.GetMessage(runtimeException5));
			}
			_json1.SetInputData("ReturnRawString=False");
			
			//Ensure that the results are valid before parsing.
			bool error = false;
			try
			{
				this._json1.InputFile = false;
				this._json1.InputText = ByteArrayToString(this._https.GetDataAsArray());
				this._json1.XPath = "/json/statuses";
			}
			catch (Exception ex)
			{
				// error is set before ThrowHttpStatusError so that, should that call return,
				// pushSearchOutputs is skipped.
				error = true;
				ThrowHttpStatusError(RsbUtils.GetMessage(ex));
			}
			
			if ( !error )
			{        
				pushSearchOutputs();
			}
		}


		private void pushSearchOutputs() {
			String root = "/json/statuses";
			// The count is read while XPath still selects /json/statuses; zero statuses means no
			// rows.
			int userCount = _json1.XCount;
			for ( int i = 1; i <= userCount; i++ )
			{
				//Id's on search results are return in string-long format so they have a minus one issue seen elsewhere.
				//We will apply the minus-one fix to all responses.
				this._ctx.SetOutput("nextpage", "" + ((long.Parse(GetJsonText(root + "/[" + i + "]/id"))-1)));
				// idlong keeps the id exactly as the JSON gives it, without the subtraction.
				this._ctx.SetOutput("idlong", GetJsonText(root + "/[" + i + "]/id"));
				PushChildOutputs(root + "/[" +i+"]","");
				// Author fields get the from_user_ prefix, which matches
				// GetUserOutputs("from_user_") in Info.
				PushChildOutputs(root + "/[" +i+"]/user","from_user_");
				PushEntityOutputs(root + "/[" +i+"]","");
				this._ctx.PushItem();
			}
		}
		
		/// <summary>
		/// Declares the outputs that pushSearchOutputs produces: unprefixed status fields,
		/// entities, and author fields under from_user_, followed by AUTH_OUTPUTS.
		/// </summary>
		public string Info() {
			TextBuilder buf = new TextBuilder();
			buf.Append("<rsb:info desc='Searches for status messages.'>");
			buf.Append(NS);
			buf.Append(OAUTH_INPUTS);
			//required inputs
			buf.Append("<input name='searchterms' desc='The query you need to search.' required='true' />");
			//optional inputs
			buf.Append("<input name='include_entities' desc='Whether or not to include entries.' values='true,false'/>");
			buf.Append("<input name='max_id' desc='Returns results with an ID less than (that is, older than) the specified ID.' />");
			buf.Append("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use max_id.' />");
			buf.Append("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID.' />");
			buf.Append("<input name='geocode' desc='Returns tweets by users located within a given radius of the given latitude/longitude. The location is preferentially taking from the Geotagging API, but will fall back to their Twitter profile. The parameter value is specified by \"latitude,longitude,radius\", where radius units must be specified as either \"mi\" (miles) or \"km\" (kilometers). E.g. 37.781157,-122.398720,1mi' />");
			buf.Append("<input name='result_type' desc='Specifies what type of search results you would prefer to receive. The current default is \"mixed.\" Valid values include:    * mixed: Include both popular and real time results in the response.  *recent: return only the most recent results in the response  * popular: return only the most popular results in the response.' default='mixed' values='mixed,recent,popular' />");
			buf.Append("<input name='show_user' desc='When true, prepends : to the beginning of the tweet. This is useful for readers that do not display Atom's author field. The default is false.' default='false' values='true,false' />");
			buf.Append("<input name='until' desc='Returns tweets generated before the given date. Date should be formatted as YYYY-MM-DD.' />");
			buf.Append("<input name='locale' desc='Specify the language of the query you are sending (only ja is currently effective). This is intended for language-specific clients and the default should work in the majority of cases.' />");
			buf.Append("<input name='lang' desc='Specify the iso language code of the intended results. For example: en, fr, sp.' />");
			//end optional inputs
			buf.Append(COMMOM_INPUTS);
			//outputs
			buf.Append(GetStatusOutputs(""));
			buf.Append(GetEntityOutputs(""));
			buf.Append(GetUserOutputs("from_user_"));
			buf.Append(AUTH_OUTPUTS);
			buf.Append("</rsb:info>");
			string rsbinfo = buf.ToString();
			return rsbinfo;
		}

	/// <summary>
	/// Only status 420 is handled. Header names are lower-cased before comparison, so Retry-After
	/// matches in any case, and the first match throws with the header's value. For any other
	/// status, or a 420 without the header, the method returns and the caller's generic error
	/// follows.
	/// </summary>
	private void handleHttpError() { // throws RSBException
		int lngStatusCode = GetHttpStatusCode();
		if (lngStatusCode == 420) {
			// Header names and values share the index i, running from 0 to HTTPHeaderCount minus
			// one.
			for (int i = 0; i < this._https.HTTPHeaderCount; i++) {
				if (this._https.get_HTTPHeaderField(i).ToLower().Equals("retry-after")) {
					throw new RSBException("twitter:retry_after", this._https.get_HTTPHeaderValue(i));
				}
			}

		}
	}
}
}
