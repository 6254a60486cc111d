/*
 * Retweets one tweet by id through a signed POST and returns the new tweet's fields as output.
 * DoWork checks id, places it in the URL path, sends the request and loads the reply into _json1
 * at /json. It then pushes the top-level object with PushChildOutputs. Exec disposes _https and
 * _json1 on every exit.
 */
using System;
using nsoftware.IPWorksSSL;
using System.Security.Cryptography.X509Certificates;

namespace MelmeTro.TwitterOps {
	public class StatusRetweet : Core, RSBOperation {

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
			// id goes through CheckInput before it is spliced into the URL path.
			CheckInput("id");
			// The id travels only in the path; unlike the delete operation, no id parameter is
			// added.
			string URL = "https://api.twitter.com/1.1/statuses/retweet/" + this._ctx.GetInput("id") + ".json";
			SetCommonInput();
			QueryParams parameters = new QueryParams();
			String trim_user = _ctx.GetInput("trim_user");
			// trim_user is sent only for the exact string "true"; any other value omits it.
			if(trim_user.Equals("true")) parameters.Add("trim_user", trim_user); 

			try
			{
				_twOAuthContext.Request(_https, "POST", URL, parameters, _ctx);
			}
			catch (Exception runtimeException1)
			{
				ThrowHttpStatusError(RsbUtils.GetMessage(runtimeException1));
			}
			_json1.SetInputData("ReturnRawString=False");
			
			//Ensure that the results are valid before parsing.
			bool error = false;
			try
			{
				this._json1.InputFile = false;
				this._json1.InputText = ByteArrayToString(this._https.GetDataAsArray());
				this._json1.XPath = "/json";
			}
			catch (Exception runtimeException2)
			{
				// error is set before ThrowHttpStatusError so that, should that call return, no
				// outputs are taken from a reply that did not load.
				error = true;
				ThrowHttpStatusError(RsbUtils.GetMessage(runtimeException2));
			}
			
			if (error == false) {
				// The reply is a single tweet object, so its fields are pushed once, with no
				// prefix.
				PushChildOutputs("/json","");
			}
		}

		public string Info() {
		   TextBuilder buf = new TextBuilder();
		   buf.Append("<rsb:info desc='Updates an authors status. Authentication required.'>");
		   buf.Append(NS);
		   buf.Append(OAUTH_INPUTS);
		   //required inputs
		   buf.Append("<input name='id' desc='The id of the status to retweet.' required='true'/>");
		   //optional inputs
		   buf.Append("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID.' values='true,false' default='false' />");
		   //end optional inputs
		   buf.Append(COMMOM_INPUTS);
		   //outputs
		   buf.Append(GetStatusOutputs(""));
		   buf.Append("</rsb:info>");
		   string rsbinfo = buf.ToString();
		   return rsbinfo;
		}
	}
}
