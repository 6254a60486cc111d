/*
 * Fetches a user's timeline, one output item per tweet. DoWork requires a user_id or screen_name
 * and maps the paging inputs onto since_id and max_id. It asks for 200 tweets with a GET through
 * the shared OAuth context and parses the reply. PushTweetRows writes each tweet, its entities,
 * its author under the from_user_ prefix and any retweeted status, plus a nextpage value usable as
 * the next nextpagetoken. Exec disposes the HTTPS and JSON components at the end.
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
	public class StatusUserTimeline : Core, RSBOperation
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
	public void DoWork() 	{

        bool mustOAuth = AttributeHelpers.HH();
		if (mustOAuth)
		{
			AttributeHelpers.HL(_ctx);
		}

        CheckFirewall();
        CheckProxy();              

        SetCommonInput();

        RequestParams requestParameters = new RequestParams();

		String method = "https://api.twitter.com/1.1/statuses/user_timeline.json";	

		String user_id = _ctx.GetInput("user_id");
		String screen_name = _ctx.GetInput("screen_name");

		// Both inputs failing the helper test is rejected before any request is made. Setting both
		// is allowed, and then both are sent.
		if (AttributeHelpers.Hc(user_id) && AttributeHelpers.Hc(screen_name)) 		{
			throw new OperationException("The user_id or screen_name must be specified.");
		}
		if (!AttributeHelpers.Hc(user_id)) 		{
            requestParameters.Gr("user_id", user_id);
		}
		if (!AttributeHelpers.Hc(screen_name)) 		{
            requestParameters.Gr("screen_name", screen_name);
		}

        // The public input min_id is sent under the API name since_id.
        if (!AttributeHelpers.Hc(_ctx.GetInput("min_id")))
            requestParameters.Gr("since_id", _ctx.GetInput("min_id"));

        // nextpagetoken takes precedence over max_id; max_id is sent only when nextpagetoken fails
        // the helper test.
        if (!AttributeHelpers.Hc(_ctx.GetInput("nextpagetoken")))
            requestParameters.Gr("max_id", _ctx.GetInput("nextpagetoken"));
        else if (!AttributeHelpers.Hc(_ctx.GetInput("max_id")))
            requestParameters.Gr("max_id", _ctx.GetInput("max_id"));
            
        if (_ctx.GetInput("trim_user").Equals("true"))
            requestParameters.Gr("trim_user", _ctx.GetInput("trim_user"));

        // The input include_retweets is sent under the API name include_rts, and only when it is
        // exactly "true". Any other value omits the parameter, even though the Info block lists
        // its default as true.
        if (_ctx.GetInput("include_retweets").Equals("true"))
            requestParameters.Gr("include_rts", _ctx.GetInput("include_retweets"));

            

        // The page size is fixed at 200, and no count input is read.
        requestParameters.Gr("count", "200");


		
		try {
			_twOAuthContext.Request(_https, "GET", method, requestParameters, _ctx);
		} catch (Exception ex) {
			ThrowHttpStatusError(AttributeHelpers.HO(ex));
		}

		// An unparsable body is reported as an error and yields no rows.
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
			// totalRows bounds a 1-based loop: two elements give /json/[1] and /json/[2], and zero
			// pushes nothing.
			int totalRows = _json1.BE();

			for (int rowcount = 1; rowcount <= totalRows; rowcount++)
			{
				String rowPath = nodePath + "/[" + rowcount + "]";
				// nextpage is the row id minus one, so id 5000 gives 4999. When passed back as
				// nextpagetoken it becomes the inclusive max_id, so that tweet is not repeated.
				// long.Parse throws on an id that is not a whole number within long range.
				_ctx.SetOutput("nextpage", (long.Parse(GetJsonText(rowPath + "/id")) - 1L).ToString());
				// idlong keeps the id exactly as the JSON text, without the subtraction used for
				// nextpage.
				_ctx.SetOutput("idlong", GetJsonText(rowPath + "/id"));
				PushChildOutputs(rowPath, "");
				PushEntityOutputs(rowPath, "");
				// The author's fields use the from_user_ prefix, matching the
				// GetUserOutputs("from_user_") call in Info.
				PushChildOutputs(rowPath + "/user", "from_user_");
				if (_json1.BO(rowPath + "/retweeted_status"))
				{
					// retweeted_status_ outputs appear only on rows that contain that node.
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
			sb.GB("<rsb:info desc='Retrieves a timeline for the authenticated user or id. Only the most recent 3,200 tweets may be returned using this method.'>");
			sb.GB(Core.NS);
			sb.GB(Core.OAUTH_INPUTS);
            sb.GB("<input name='user_id' desc='The ID of the user to return results for. Helpful for distinguishing when a valid user ID is also a valid screen name.' />");
            sb.GB("<input name='screen_name' desc='The screen name of the user to return results for. Helpful for distinguishing when a valid screen name is also a user ID. ' />");
            sb.GB("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID. There are limits to the number of Tweets which can be accessed through the API.' />");
            sb.GB("<input name='max_id' desc='Returns results with an ID less than (that is, older than) or equal to the specified ID. ' />");
            sb.GB("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use max_id.' />");
            sb.GB("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID. Default false.' values='true,false' default='false' />");
            sb.GB("<input name='include_retweets' desc='When set to true, the timeline will contain native retweets (if they exist) in addition to the standard stream of tweets. The output format of retweeted tweets is identical to the representation you see in home_timeline. Default true.' values='true,false' default='true' />");
            sb.GB(Core.COMMOM_INPUTS);
            sb.GB(Core.GetStatusOutputs(""));
            sb.GB(Core.GetEntityOutputs(""));
            sb.GB(Core.GetUserOutputs("from_user_"));
		    sb.GB("</rsb:info>");
			return sb.HG();
		}
						
		#endregion

	}
}
