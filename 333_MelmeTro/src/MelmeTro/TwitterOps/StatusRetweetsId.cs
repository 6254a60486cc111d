/*
 * Lists the retweets of one tweet, one output item per retweet. Exec stores the context and runs
 * DoWork, which puts the tweet id into the statuses/retweets URL and adds the optional inputs.
 * DoWork then sends a GET through the shared OAuth context, parses the reply and calls
 * PushTweetRows to walk the returned array. Info returns the metadata block that declares the
 * inputs and outputs. The HTTPS and JSON components are disposed when Exec ends, whether or not
 * DoWork threw.
 */
using System;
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
	public class StatusRetweetsId : Core, RSBOperation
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
				// _ctx is set before DoWork runs because DoWork and the inherited helpers read the
				// context from this field.
				_ctx = ctx;
				DoWork();
			}
			catch (Exception ex)
			{
				ThrowHttpStatusError(AttributeHelpers.HO(ex));
			}
			finally
			{
				// This runs on success and on failure, so after Exec returns both components have
				// been disposed.
				_https.Dispose(); 
				_json1.Dispose();
			}

		}
		/// <summary>
		/// рабочий метод
		/// </summary> 
	public void DoWork() 	{
		bool mustOAuth = AttributeHelpers.HH();
		if (mustOAuth)
		{
			AttributeHelpers.HL(_ctx);
		}  


        // The id is spliced into the path, so id 123 gives .../statuses/retweets/123.json.
        // CheckInput("id") below still runs before the request is sent.
        String method = "https://api.twitter.com/1.1/statuses/retweets/" + _ctx.GetInput("id") + ".json";
        CheckFirewall();
        CheckProxy();
        SetCommonInput();
        CheckInput("id");

        RequestParams requestParameters = new RequestParams();

        // count is forwarded as given; no local check against the 200 limit in the Info text is
        // made here.
        if (!AttributeHelpers.Hc(_ctx.GetInput("count")))
            requestParameters.Gr("count", _ctx.GetInput("count"));

        // trim_user is sent only for the exact, case-sensitive string "true"; "false" or "True"
        // leaves it out.
        if (_ctx.GetInput("trim_user").Equals("true"))
            requestParameters.Gr("trim_user", _ctx.GetInput("trim_user"));


		try {
			_twOAuthContext.Request(_https, "GET", method, requestParameters, _ctx);
		} catch (Exception ex) {
			ThrowHttpStatusError(AttributeHelpers.HO(ex));
		}

		// If the body cannot be parsed, the error is reported through ThrowHttpStatusError and no
		// rows are pushed.
		_json1.BL("ReturnRawString=False");
		bool parsedJson = false;
		try
		{
			_json1.BF(true);
			_json1.BA(ByteArrayToString( _https.Bk()));
			_json1.Bq("/json");
			parsedJson = true;
		}
		catch (Exception ex)
		{
			ThrowHttpStatusError(AttributeHelpers.HO(ex));
			
		}

		if (parsedJson)
		{
			PushTweetRows();
		}
		
}

		private void PushTweetRows()
		{
			String nodePath = "/json";
			int totalRows = _json1.BE();

			// Rows are 1-based: three array elements give /json/[1], /json/[2] and /json/[3], and
			// zero elements push nothing.
			for (int rowcount = 1; rowcount <= totalRows; rowcount++)
			{
				String rowPath = nodePath + "/[" + rowcount + "]";
				PushChildOutputs(rowPath, "");
				PushEntityOutputs(rowPath, "");
				PushChildOutputs(rowPath + "/user", "user_");
				// retweeted_status_ outputs are added only when that node exists in the row.
				if (_json1.BO(rowPath + "/retweeted_status"))
				{
					PushChildOutputs(rowPath + "/retweeted_status", "retweeted_status_");
				}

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
			sb.GB("<rsb:info desc='Shows retweets of a given status update / tweet.'>");
			sb.GB(Core.NS);
			sb.GB(Core.OAUTH_INPUTS);
            sb.GB("<input name='id' desc='Id of the tweet.' required='true' />");
            sb.GB("<input name='count' desc='Specifies the number of records to retrieve. Must be less than or equal to 200.' />");
            sb.GB("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID. Default false.' values='true,false' default='false' />");
            sb.GB(Core.COMMOM_INPUTS);
	        sb.GB(Core.GetStatusOutputs(""));
	        sb.GB(Core.GetEntityOutputs(""));
	        sb.GB(Core.GetUserOutputs("user_"));
		    sb.GB("</rsb:info>");
			return sb.HG();
		}
		
#endregion

	}
}
