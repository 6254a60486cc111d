/*
 * Deletes one tweet by id through a signed POST and returns the deleted tweet's fields as output.
 * DoWork checks id, puts it in the URL path, sends the request and loads the reply into _json1 at
 * /json. It then pushes the top-level object's fields with PushChildOutputs. Exec disposes _https
 * and _json1 on every exit.
 */
using System;
using nsoftware.IPWorksSSL;
using System.Security.Cryptography.X509Certificates;

namespace MelmeTro.TwitterOps {
	public class StatusDelete : Core, RSBOperation {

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
			// id goes through CheckInput before it is spliced into the URL path below.
			CheckInput("id");
			string URL = "https://api.twitter.com/1.1/statuses/destroy/" + this._ctx.GetInput("id") + ".json";
			SetCommonInput();
			QueryParams parameters = new QueryParams();
			// The id travels twice, once in the path and once as a request parameter.
			parameters.Add("id", this._ctx.GetInput("id"));
			String trim_user = _ctx.GetInput("trim_user");
			// trim_user is sent only for the exact string "true"; "True", "1" or "false" leave it
			// off.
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
			catch (Exception ex)
			{
				// error is set before ThrowHttpStatusError so that, should that call return, no
				// outputs are taken from a reply that did not load.
				error = true;
				ThrowHttpStatusError(RsbUtils.GetMessage(ex));
			}
			
			if ( !error )
			{
				// The reply is a single tweet object, so its fields are pushed once, without a
				// loop.
				PushChildOutputs("/json","");
			}
		}

		/// <summary>
		/// Lists id as required and trim_user as optional, and declares the unprefixed status
		/// outputs.
		/// </summary>
		public string Info() {
			TextBuilder  buf  =  new TextBuilder();
			buf.Append("<rsb:info desc='Deletes a status/tweet.'>");
			buf.Append(NS);
			buf.Append(OAUTH_INPUTS);
			//required inputs
			buf.Append("<input name='id' desc='The numerical ID of the desired status to delete.' required='true'/>");
			//optional inputs
			buf.Append("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID.' values='true,false' default='false' />");
			//end optional inputs
			buf.Append(COMMOM_INPUTS);
			//outputs
			buf.Append(GetStatusOutputs(""));
			buf.Append("</rsb:info>");
			string rsbinfo  =  buf.ToString();
			return rsbinfo;
		}
	}
}
