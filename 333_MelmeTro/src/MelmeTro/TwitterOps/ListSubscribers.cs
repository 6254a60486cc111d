/*
 * Lists the subscribers of one Twitter list, one page at a time, and turns each subscriber into an
 * output row. Exec stores the context and runs DoWork. DoWork builds the query from the optional
 * inputs, sends a signed GET through _twOAuthContext over _https, loads the reply into _json1 and
 * points it at the users array. pushSubscriberOutputs then walks that array and pushes one item
 * per user, each carrying the cursor for the next page. _https and _json1 are shared Core fields
 * and are disposed when Exec ends, whichever way it ends.
 */
using System;
using nsoftware.IPWorksSSL;

namespace MelmeTro.TwitterOps {
	public class ListSubscribers : Core, RSBOperation {
		public void Exec(RSBContext ctx) { // throws RSBException
			try {
				// _ctx must be set before DoWork, since DoWork and the Core helpers read every
				// input and write every output through it.
				this._ctx = ctx;
				DoWork();
			} 
			catch (Exception runtimeException1) {
				ThrowHttpStatusError(RsbUtils.GetMessage(runtimeException1));
				return;
			} 
			finally {
				// Runs after success and after the catch alike, so both components are released on
				// every exit from Exec.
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
			string URL = "https://api.twitter.com/1.1/lists/subscribers.json";
			string list_id = _ctx.GetInput("list_id");
			QueryParams parameters = new QueryParams();
			if (!(list_id.Equals(""))) parameters.Add("list_id", list_id);
			if (!(_ctx.GetInput("slug").Equals(""))) parameters.Add("slug", _ctx.GetInput("slug"));
			if (!(_ctx.GetInput("owner_screen_name").Equals(""))) parameters.Add("owner_screen_name", _ctx.GetInput("owner_screen_name"));
			// The input is named owner_user_id but reaches the API as owner_id.
			if (!(_ctx.GetInput("owner_user_id").Equals(""))) parameters.Add("owner_id", _ctx.GetInput("owner_user_id"));
			// A paging token, when given, is sent as cursor; otherwise "-1" asks for the first
			// page, so a cursor is always sent.
			if (!(_ctx.GetInput("nextpagetoken").Equals(""))) {
				parameters.Add("cursor", this._ctx.GetInput("nextpagetoken"));
			} else {
				parameters.Add("cursor", "-1");
			}
			if (!(_ctx.GetInput("include_entities").Equals(""))) parameters.Add("include_entities", _ctx.GetInput("include_entities"));
			if (!(_ctx.GetInput("skip_status").Equals(""))) parameters.Add("skip_status", _ctx.GetInput("skip_status"));

			try
			{
				_twOAuthContext.Request(_https, "GET", URL, parameters, _ctx);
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
				// The raw response bytes become the JSON text; if the users path is missing, the
				// XPath assignment fails and is caught below.
				this._json1.InputText = ByteArrayToString(this._https.GetDataAsArray());
				this._json1.XPath = "/json/users";
			}
			catch (Exception ex)
			{
				// error is set before ThrowHttpStatusError so that, should that call return, no
				// rows are pushed from a reply that did not load.
				error = true;
				ThrowHttpStatusError(RsbUtils.GetMessage(ex));
			}

			if ( !error )
			{
				pushSubscriberOutputs(list_id);
			}
		}

		private void pushSubscriberOutputs(string list_id) {
			// The count is read first, while XPath still selects /json/users; an empty array gives
			// zero rows.
			int userCount = _json1.XCount;
			string nextpage = "";
			string next_cursor = GetJsonText("/json/next_cursor");
			// A next_cursor of "0" or "null" leaves nextpage empty, marking the last page; any
			// other value, such as 1234, is handed back for use as nextpagetoken.
			if (!(next_cursor.Equals("0") || next_cursor.Equals("null"))) nextpage = next_cursor;
			for ( int i = 1; i <= userCount; i++ )
			{
				// Users are addressed from [1] to [userCount], and their fields are pushed with no
				// prefix.
				PushChildOutputs("/json/users/[" + i + "]", "");
				this._ctx.SetOutput("nextpage", nextpage);
				// list_id is copied onto each row only when the caller named the list by id rather
				// than by slug and owner.
				if (!(list_id.Equals(""))) this._ctx.SetOutput("list_id", list_id);
				this._ctx.PushItem();
			}
		}

		/// <summary>
		/// Builds the rsb:info description from the input list, the shared NS, OAUTH_INPUTS and
		/// COMMOM_INPUTS blocks, and the unprefixed user outputs.
		/// </summary>
		public string Info() {
			TextBuilder buf = new TextBuilder();
			buf.Append("<rsb:info desc='Retrieves all the subscribers for a specified list. Returns 20 records per page.'>");
			buf.Append(NS);
			buf.Append(OAUTH_INPUTS);
			//optional inputs
			buf.Append("<input name='list_id' desc='The numerical id of the list. Either the list_id or slug/owner must be specified.' />");
			buf.Append("<input name='slug' desc='You can identify a list by its slug instead of its numerical id. You must also specify the owner if specifying the slug.' />");
			buf.Append("<input name='owner_screen_name' desc='The screen name of the user who owns the list being requested by a slug.' />");
			buf.Append("<input name='owner_user_id' desc='The user ID of the user who owns the list being requested by a slug.' />");
			buf.Append("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use cursor. This breaks the results into pages. A single page contains 20 lists. Provide a value of -1 to begin paging. Provide values as returned in the response body&apos;s next_cursor and previous_cursor attributes to page back and forth in the list.' />".Replace("&apos;", "'"));
			buf.Append("<input name='include_entities' desc='When set to either true, t or 1, each tweet will include a node called entities.' />");
			buf.Append("<input name='skip_status' desc='When set to either true, t or 1 statuses will not be included in the returned user objects.' />");
			//end optional inputs
			buf.Append(COMMOM_INPUTS);
			//outputs
			buf.Append(GetUserOutputs(""));
			buf.Append("</rsb:info>");
			string rsbinfo = buf.ToString();
			return rsbinfo;
		}
	}
}
