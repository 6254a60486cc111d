/*
 * Abstract base for single sign-on login: a subclass builds the request string in BuildSSOURL, and
 * GetAccessRights then completes the login. It posts that string to the token URL to get an access
 * token and an identity URL, then queries the identity URL for the enterprise server URL. The
 * results are exposed in SessionId and BaseServerURL. The private idurl field carries state
 * between the two private steps, so GetAccessToken must run first. Each HTTP step closes its
 * helper in a finally block and wraps failures in a LoginException DataException, preferring the
 * helper's detail text.
 */
using System;
using System.Runtime.CompilerServices;


using EvdeFen.Ado.Net.Internal;
using EvdeFen.Ado.Net.Internal.Expressions;
using EvdeFen.Ado.Net.Internal.Jdbc;
using EvdeFen.Ado.Net.Internal.Net;
using EvdeFen.Ado.Net.Internal.Query;
using EvdeFen.Ado.Net.Internal.Quosa;
using EvdeFen.Ado.Net.Internal.Quosa.Query;
using EvdeFen.Ado.Net.Internal.Quosa.Util;
using EvdeFen.Ado.Net.Internal.Scom;
using EvdeFen.Ado.Net.Internal.Scom.Ductus;
using EvdeFen.Ado.Net.Internal.Sql.Ast;
using EvdeFen.Ado.Net.Internal.Sql.Datasource;
using EvdeFen.Ado.Net.Internal.Sql.Parser;
using EvdeFen.Ado.Net.Internal.Xforms;
using EvdeFen.Ado.Net.Internal.Xslt;
using EvdeFen.Ado.Net.Internal.Sqlite.Data;
using EvdeFen.Ado.Net.Internal.JSON;
using EvdeFenEncryptionKey = EvdeFen.Ado.Net.Internal.Sqlite.Data.EncryptionKey;
using ProviderStack = EvdeFen.Ado.Net.Internal.Sqlite.Data.ProviderStack;
using SqliteArgument = EvdeFen.Ado.Net.Internal.Sqlite.Data.SqliteArgument;
using SqliteDataAdapter = EvdeFen.Ado.Net.Internal.Sqlite.Data.SqliteDataAdapter;
using SqliteDataReader = EvdeFen.Ado.Net.Internal.Sqlite.Data.SqliteDataReader;
using SqliteMasterSchema = EvdeFen.Ado.Net.Internal.Sqlite.Data.SqliteMasterSchema;
using TableSchemaResolver = EvdeFen.Ado.Net.Internal.Sqlite.Data.TableSchemaResolver;
using Command = EvdeFen.Ado.Net.Internal.Jdbc.Command;
using CastleExpression = EvdeFen.Ado.Net.Internal.Sql.Ast.Cast;
using ConvertExpression = EvdeFen.Ado.Net.Internal.Sql.Ast.Convert;
using IExpression = EvdeFen.Ado.Net.Internal.Sql.Ast.Expression;
using ExpressionNode = EvdeFen.System.DirectoryServices.ExpressionNode;
using Statement = EvdeFen.Ado.Net.Internal.Sql.Datasource.Statement;
using Filter = EvdeFen.System.DirectoryServices.Filter;
using Function = EvdeFen.System.DirectoryServices.Function;
using OrExpression = EvdeFen.System.DirectoryServices.OrExpression;
using AndExpression = EvdeFen.System.DirectoryServices.AndExpression;
using Page = EvdeFen.System.DirectoryServices.Page;
using OrderBy = EvdeFen.System.DirectoryServices.OrderBy;
using OrderByList = EvdeFen.System.DirectoryServices.OrderByList;
using Limit = EvdeFen.System.DirectoryServices.Limit;
using Projection = EvdeFen.System.DirectoryServices.Projection;
using ExpressionPredicate = EvdeFen.System.DirectoryServices.ExpressionPredicate;
using QueryStatement = EvdeFen.System.DirectoryServices.QueryStatement;

namespace rfo160R {
internal abstract class sfburnSSO {
   
        /// <summary>
        /// The login URL, user name, password and token URL are set once by the constructor and are
        /// visible to subclasses for building their request.
        /// </summary>
        protected internal string url_oauth_org,user_name,password,tokenurl;
		/// <summary>
		/// Stays "" until GetAccessToken reads an "id" value from the token response;
		/// GetInstanceUrl builds its request from it.
		/// </summary>
		private string idurl = "";
		
		
	    public  sfburnSSO(string urloauthorg,string username,string psword,string turl){
        	url_oauth_org = urloauthorg;
            user_name = username;
            password = psword;
            tokenurl = turl;
        }
        
        public abstract string BuildSSOURL(MethodMessage mm);
        /// <summary>
        /// Holds the access_token from the token response, and SFLOGIN uses this value as its
        /// session id.
        /// </summary>
        public string SessionId = "";
		public string BaseServerURL = "";


		/// <summary>
		/// Posts the subclass's string to the token URL and reads access_token and id from the JSON
		/// reply into SessionId and idurl.
		/// </summary>
		private void GetAccessToken(MethodMessage mm,string samlStr){
		  	
		  	HttpHelper http = new HttpHelper(mm.GetCallInfo());
		  	try {
				string postData;
				JsonResponseParser fir = new JsonResponseParser(mm);
				ReplacementMap replacementExpressions = new ReplacementMap();
				replacementExpressions.Add("/access_token","access_token");
				replacementExpressions.Add("/id","id_url");
				fir.SetMappings(replacementExpressions,new Vector<string>(),false);
				
				// The string is sent as a form-urlencoded body exactly as the subclass built it;
				// this method does no encoding.
				http.SetContentType("application/x-www-form-urlencoded");
				http.SetContent(samlStr);
				postData = http.Connect(this.tokenurl);
				
				fir.ParseJsonString(postData);
		    	Vector<ValueBag> dataset = fir.GetRows();
				// Only the first parsed row is used. With no rows, SessionId and idurl keep their
				// earlier values, and Util.Nvl turns a missing entry into "".
				if(dataset != null && dataset.Count > 0){
					this.SessionId = Util.Nvl(dataset[0].Get("access_token"),"");
					idurl = Util.Nvl(dataset[0].Get("id_url"),"");
				}
			} catch (Exception error) {
				// The helper's detail text is preferred over the exception text, which is used
				// only when the detail is empty.
				String errorDetail = http.GetDetail();
				if(!Util.HasValue(errorDetail)){
					errorDetail = Util.ExceptionToString(error);
				}
				
				throw new DataException("LoginException",Util.Fmt("Failed to get Access Token: '{0}'", errorDetail));
			} finally {
		       http.Close();
		    }
		}
	    	  
	    	
	    /// <summary>
	    /// Queries the identity URL with the access token and reads the enterprise URL from the
	    /// JSON reply into BaseServerURL.
	    /// </summary>
	    private void GetInstanceUrl(MethodMessage mm,string accessToken){
		 	
		 	var http = new HttpHelper(mm.GetCallInfo());
			try 
			{
				string urlPostData;
				JsonResponseParser fir = new JsonResponseParser(mm);
				ReplacementMap replacementExpressions = new ReplacementMap();
				replacementExpressions.Add("/urls/enterprise", "serverUrl");
				fir.SetMappings(replacementExpressions,new Vector<string>(),false);
				// The access token is passed as an oauth_token query parameter appended to idurl,
				// so idurl must already be set by GetAccessToken.
				urlPostData = http.Connect(idurl + "?oauth_token=" + accessToken) ;
				fir.ParseJsonString(urlPostData);
							
				Vector<ValueBag> dataset = fir.GetRows();
				if(dataset != null && dataset.Count > 0){
					string url = Util.Nvl(dataset[0].Get("serverUrl"),"");
					// BaseServerURL changes only when a non-empty URL is returned; its "{version}"
					// placeholder becomes "33.0", so a path segment "/c/{version}/" becomes
					// "/c/33.0/".
					if(Util.HasValue(url)){
                        this.BaseServerURL = Util.Replace(url, "{version}", "33.0");
					}
				}
			}
			catch (Exception error) 
			{
				
				String errorDetail = http.GetDetail();
				if(!Util.HasValue(errorDetail)){
					errorDetail = Util.ExceptionToString(error);
				}
				throw new DataException("LoginException",Util.Fmt("Failed to access Identity Url: '{0}'", errorDetail));
			} 
			finally 
			{
				http.Close();
			}
		}
		/// <summary>
		/// The order is fixed: the token step sets SessionId and idurl, and both are inputs to the
		/// identity step.
		/// </summary>
		public void GetAccessRights(MethodMessage mm,string samlStr){
			GetAccessToken(mm,samlStr);
            GetInstanceUrl(mm,this.SessionId);
		}
    }
}
