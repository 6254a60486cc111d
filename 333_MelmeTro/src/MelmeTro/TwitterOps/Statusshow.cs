/*
 * Shows one tweet by id as a single output item. DoWork puts the id into the statuses/show URL,
 * adds trim_user and include_entities only when each is exactly "true", and sends a GET through
 * the shared OAuth context. It then parses the reply and pushes the tweet, its entities, its
 * author under from_user_ and any retweeted status. Exec disposes the HTTPS and JSON components
 * afterwards.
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
	public class StatusShow : Core, RSBOperation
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
        // CheckInput("id") runs before the id is read and placed into the URL below.
        CheckInput("id");

        SetCommonInput();

		String id = _ctx.GetInput("id");
        // Id 987 gives .../statuses/show/987.json, so the id is sent in the path rather than as a
        // parameter.
        String method = "https://api.twitter.com/1.1/statuses/show/" + id + ".json";

	    RequestParams requestParameters = new RequestParams();

	    var trimUser = _ctx.GetInput("trim_user");
        var includeEntities = _ctx.GetInput("include_entities");

        // Only the exact, case-sensitive string "true" sends either flag.
        if (trimUser.Equals("true"))
            requestParameters.Gr("trim_user", trimUser);

        if (includeEntities.Equals("true"))
            requestParameters.Gr("include_entities", includeEntities);
			
		try {
			_twOAuthContext.Request(_https, "GET", method, requestParameters, _ctx);
		} catch (Exception ex) {
			ThrowHttpStatusError(AttributeHelpers.HO(ex));
		}

		// An unparsable body is reported as an error and yields no row.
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
			// The reply is one object rather than an array, so the paths start at /json with no
			// row index.
			PushChildOutputs("/json","");
			PushEntityOutputs("/json", "");
			PushChildOutputs("/json/user","from_user_");
			// retweeted_status_ outputs are set only when the tweet contains that node.
			if (_json1.BO("/json/retweeted_status"))
			{
				PushChildOutputs("/json/retweeted_status", "retweeted_status_");
			}

			// A single item is pushed, holding all of the prefixed outputs above.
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
			sb.GB("<rsb:info desc='Shows a single status message.'>");
			sb.GB(Core.NS);
			sb.GB(Core.OAUTH_INPUTS);
            sb.GB("<input name='id' desc='The id of the status to retrieve.' required='true' />");
            sb.GB(Core.COMMOM_INPUTS);           
            sb.GB("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID.' values='true,false' default='false' />");
            sb.GB("<input name='include_entities' desc='When set to true, each tweet will include a node called \"entities,\". This node offers a variety of metadata about the tweet in a discreet structure, including: user_mentions, urls, and hashtags.' values='true,false' default='false' />");
            sb.GB(Core.GetStatusOutputs(""));
            sb.GB(Core.GetEntityOutputs(""));
            sb.GB(Core.GetUserOutputs("from_user_"));
			sb.GB("</rsb:info>");
			return sb.HG();
		}		
#endregion

	}
}
