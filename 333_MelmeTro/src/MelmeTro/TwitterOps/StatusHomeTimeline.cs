/*
 * Reads the authenticated user's home timeline and returns one output row per tweet. DoWork maps
 * the optional inputs onto API parameters, always asks for 200 tweets, sends a signed GET and
 * loads the array reply into _json1 at /json. pushTimelineOutputs emits, for each tweet, its own
 * fields, its entities and its author under from_user_. It adds retweet fields under
 * retweeted_status_ when a tweet has them, plus a nextpage value one below the tweet id. Exec
 * disposes _https and _json1 whichever way it ends.
 */
using System;
using nsoftware.IPWorksSSL;
using System.Security.Cryptography.X509Certificates;
namespace MelmeTro.TwitterOps {
	public class StatusHomeTimeline : Core, RSBOperation {

		public void Exec(RSBContext ctx) {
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

		public void DoWork() {
			if (RsbUtils.IsLogging()){
                RsbUtils.Log(_ctx,null);
			}
			CheckFirewall();
			CheckProxy();
			SetCommonInput();
			string URL = "https://api.twitter.com/1.1/statuses/home_timeline.json";
			QueryParams parameters = new QueryParams();
			// The caller's min_id is sent under the API name since_id.
			if (!(this._ctx.GetInput("min_id").Equals(""))) parameters.Add("since_id", _ctx.GetInput("min_id"));
			// A paging token replaces max_id, so when both are present only the token reaches the
			// API.
			if (!(_ctx.GetInput("nextpagetoken").Equals(""))) {
				parameters.Add("max_id", this._ctx.GetInput("nextpagetoken"));
			} else {
				if (!(_ctx.GetInput("max_id").Equals(""))) parameters.Add("max_id", _ctx.GetInput("max_id")); ;
			}
			// trim_user and the three flags below are sent only when they equal "true" exactly;
			// any other value, including "True", omits them and leaves the API default.
			if (this._ctx.GetInput("trim_user").Equals("true")) parameters.Add("trim_user", _ctx.GetInput("trim_user"));
			String include_entities = _ctx.GetInput("include_entities");
			if (include_entities.Equals("true")) parameters.Add("include_entities", include_entities);
			String contributor_details = _ctx.GetInput("contributor_details");
			if (contributor_details.Equals("true")) parameters.Add("contributor_details", contributor_details);
			String exclude_replies = _ctx.GetInput("exclude_replies");
			if (exclude_replies.Equals("true")) parameters.Add("exclude_replies", exclude_replies);
			// count is fixed at 200 per request and cannot be set by the caller.
			parameters.Add("count", "200");

			try {
				_twOAuthContext.Request(_https, "GET", URL, parameters, _ctx);
			} catch (Exception runtimeException1) {
				ThrowHttpStatusError(RsbUtils.GetMessage(runtimeException1));
			}
			_json1.SetInputData("ReturnRawString=False");

			bool error = false;
			try
			{
				this._json1.InputFile = false;
				this._json1.InputText = ByteArrayToString(this._https.GetDataAsArray());
				this._json1.XPath = "/json";
			}
			catch (Exception runtimeException1)
			{
				// error is set before ThrowHttpStatusError so that, should that call return, the
				// loop over tweets is skipped.
				error = true;
				ThrowHttpStatusError(RsbUtils.GetMessage(runtimeException1));
			}
	        
			if(error == false) {
				pushTimelineOutputs();
			}
		}

		private void pushTimelineOutputs() {
			// add a row for each tweet returned in the json document.
			String root = "/json";
			// The reply's top level is an array, so XCount at /json is the tweet count; an empty
			// timeline pushes no rows.
			int statusCount = this._json1.XCount;
			for(int i = 1; i <= statusCount; i++) {
				//Id's on home timeline are return in string-long format so they have a minus one issue seen elsewhere.
		   		//We will apply the minus-one fix to all responses.
		   		this._ctx.SetOutput("nextpage", "" + ((long.Parse(GetJsonText(root + "/[" + i + "]/id"))-1)));
		   		this._ctx.SetOutput("idlong", GetJsonText(root + "/[" + i + "]/id"));
				PushChildOutputs(root + "/[" +i+"]","");
				PushEntityOutputs(root + "/[" +i+"]","");
				// Author fields take the from_user_ prefix, which matches
				// GetUserOutputs("from_user_") in Info.
				PushChildOutputs(root + "/[" +i+"]/user","from_user_");
				// Only retweets carry retweeted_status, so outputs with that prefix appear only on
				// those rows.
				if(_json1.XPathExists(root + "/[" +i+"]/retweeted_status")) {
					PushChildOutputs(root + "/[" +i+"]/retweeted_status","retweeted_status_");
				}
				this._ctx.PushItem();
			}
		}

		/// <summary>
		/// Declares the inputs and the outputs: status fields, entities and author fields under
		/// from_user_.
		/// </summary>
		public string Info() {
			TextBuilder  buf  =  new TextBuilder();
			buf.Append("<rsb:info desc='Retrieves a timeline of status updates for the authenticating user and that users friends. Returns up to 800 results at a maximum.'>");
			buf.Append(NS);
			buf.Append(OAUTH_INPUTS);
			//optional inputs
			buf.Append("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID. There are limits to the number of Tweets which can be accessed through the API.' />");
			buf.Append("<input name='max_id' desc='Returns results with an ID less than (that is, older than) or equal to the specified ID.' />");
			buf.Append("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use max_id.' />");
			buf.Append("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID. Default false.' values='true,false' default='false' />");
			buf.Append("<input name='include_entities' desc='When set to true, each tweet will include a node called \"entities,\". This node offers a variety of metadata about the tweet in a discreet structure, including: user_mentions, urls, and hashtags.' values='true,false' default='false' />");
			buf.Append("<input name='contributor_details' desc='The parameter enhances the contributors element of the status response.' values='true,false' default='false' />");
			buf.Append("<input name='exclude_replies' desc='This parameter will prevent replies from appearing in the returned timeline.' values='true,false' default='true' />");
			//end optional inputs
			buf.Append(COMMOM_INPUTS);
			//outputs
			buf.Append(GetStatusOutputs(""));
			buf.Append(GetEntityOutputs(""));
			buf.Append(GetUserOutputs("from_user_"));
			buf.Append("</rsb:info>");
			string rsbinfo  =  buf.ToString();
			return rsbinfo;
		}
	}
}
