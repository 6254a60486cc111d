/*
 * Lists retweets of the authenticated user's own tweets, one output item per tweet. DoWork maps
 * the paging inputs onto the request: min_id becomes since_id, and nextpagetoken or max_id becomes
 * max_id. It then sends a GET through the shared OAuth context and parses the reply. PushTweetRows
 * writes each tweet, its entities, its user and any retweeted status as prefixed outputs, plus a
 * nextpage value that a later call can pass back as nextpagetoken. Exec disposes the HTTPS and
 * JSON components afterwards.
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
	public class StatusRetweetsOfMe : Core, RSBOperation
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

		String method = "https://api.twitter.com/1.1/statuses/retweets_of_me.json";
        // include_entities is read once here and tested below; only the exact value "true" is
        // sent.
        String include_entities = _ctx.GetInput("include_entities");

        CheckFirewall();
        CheckProxy();
        SetCommonInput();

        RequestParams requestParameters = new RequestParams();
        

        // The public input min_id is sent under the API name since_id.
        if (!AttributeHelpers.Hc(_ctx.GetInput("min_id")))
            requestParameters.Gr("since_id", _ctx.GetInput("min_id"));

        // nextpagetoken takes precedence: with both inputs set, only nextpagetoken is sent as
        // max_id, and max_id is used only when nextpagetoken fails the helper test.
        if (!AttributeHelpers.Hc(_ctx.GetInput("nextpagetoken")))
            requestParameters.Gr("max_id", _ctx.GetInput("nextpagetoken"));
        else if (!AttributeHelpers.Hc(_ctx.GetInput("max_id")))
            requestParameters.Gr("max_id", _ctx.GetInput("max_id"));

        // trim_user is sent only for the exact, case-sensitive string "true".
        if (_ctx.GetInput("trim_user").Equals("true"))
            requestParameters.Gr("trim_user", _ctx.GetInput("trim_user"));

        if (include_entities.Equals("true"))
            requestParameters.Gr("include_entities", include_entities);
            

        // The page size is fixed at 100 regardless of input. The page input is sent when given.
        requestParameters.Gr("count", "100");
        if (!AttributeHelpers.Hc(_ctx.GetInput("page")))
            requestParameters.Gr("page", _ctx.GetInput("page"));


		
		try {
			// GET with all parameters collected above; the reply body is read back from the same
			// _https instance below.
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
			// totalRows bounds a 1-based loop over the paths /json/[1] through /json/[totalRows].
			int totalRows = _json1.BE();

			for (int rowcount = 1; rowcount <= totalRows; rowcount++)
			{
				String rowPath = nodePath + "/[" + rowcount + "]";
				// nextpage is the row id minus one, so id 1050 gives 1049. When passed back as
				// nextpagetoken it is sent as max_id, which the Info text calls inclusive, so
				// subtracting one stops that tweet from being returned again. long.Parse throws if
				// the id text is not a whole number within long range.
				_ctx.SetOutput("nextpage", (long.Parse(GetJsonText(rowPath + "/id")) - 1L).ToString());
				// idlong carries the id exactly as the JSON text, without the subtraction used for
				// nextpage.
				_ctx.SetOutput("idlong", GetJsonText(rowPath + "/id"));
				PushChildOutputs(rowPath, "");
				PushEntityOutputs(rowPath, "");
				PushChildOutputs(rowPath + "/user", "user_");
				// retweeted_status_ outputs appear only on rows that contain that node.
				if (_json1.BO(rowPath + "/retweeted_status"))
				{
					PushChildOutputs(rowPath + "/retweeted_status", "retweeted_status_");
				}

				// One item is pushed per array element, after all of that row's outputs are set.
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
			sb.GB("<rsb:info desc='Shows retweets of the users status updates.'>");
			sb.GB(Core.NS);
			sb.GB(Core.OAUTH_INPUTS);
            sb.GB("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID. There are limits to the number of Tweets which can be accessed through the API.' />");
            sb.GB("<input name='max_id' desc='Returns results with an ID less than (that is, older than) or equal to the specified ID.' />");
            sb.GB("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use max_id.' />");
            sb.GB("<input name='page' desc='Specifies the page of results to retrieve.' />");
            sb.GB("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID. Default false.' values='true,false' default='false' />");
            sb.GB("<input name='include_entities' desc='When set to true, each tweet will include a node called \"entities,\". This node offers a variety of metadata about the tweet in a discreet structure, including: user_mentions, urls, and hashtags.' values='true,false' default='false' />");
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
