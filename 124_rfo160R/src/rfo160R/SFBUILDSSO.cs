/*
 * Assembles an OAuth 2.0 user authorization URL for Salesforce and returns it as the single output
 * row of the call. GetDescription supplies the XML block that declares the inputs and the 'url'
 * output. StartMethod reads the inputs from the message bag into an AuthorizationURLBuilder, has
 * AuthorizationUrlFormatter turn the builder into a string, stores that string under "url" and
 * completes the row.
 */
using System;
using System.IO;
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
internal class SFBUILDSSO : EvdeFenMethod {

            
    internal static byte[] s_bytes;

	/// <summary>
	/// Returns a fixed XML info block listing callbackurl, oauth_client_id, scope, state and
	/// grant_type as inputs and url as the output; the method builds nothing at run time.
	/// </summary>
	public   string GetDescription(){
		string sb = "<rsb:info desc='Generate user authorization url.'>" +
					"<ns prefix='sf' name='http://www.provider.example/ns?SfOps/v1/'/>" +
					"<input name='callbackurl' desc='The callback url of the salesforce app, this must match the value in the Callback URL field in the remote access application definition exactly.' required='true'/>" + 
					"<input name='oauth_client_id' desc='The client id.' required='true'/>" +
					"<input name='callbackurl' desc='The place to return the user after authorization is complete.'/>" + 
					"<input name='scope' desc='The specific permissions request from the user. Refer to: http://help.salesforce.com/help/doc/en/remoteaccess_oauth_scopes.htm'/>" + 
					"<input name='state' desc='Any value that you wish to be sent with the callback.'/>" + 
					"<input name='grant_type' values='Code,Implicit' default='Code' desc='Authorization grant type.'/>" + 
					"<output name='url' desc='The URL used to be user authorization.'/>" +
					"</rsb:info>";

			return sb;
    }
    
    /// <summary>
    /// The version, endpoint, client id and callback are set on the builder before the optional
    /// parameters, and all of them are set before Format reads the builder.
    /// </summary>
    public   void  StartMethod(MethodMessage mm){
		AuthorizationURLBuilder urlBuild = AuthorizationURLBuilder.Create(mm);

		urlBuild.oauthVersion("2.0");
		urlBuild.serviceEndpoint("https://login.salesforce.com/services/oauth2/authorize");
		urlBuild.oauthClientId(mm.GetBag("oauth_client_id"));
		urlBuild.oauthCallBack(mm.GetBag("callbackurl"));
		string scope = mm.GetBag("scope");
		// scope is added only when Util.isNull reports a value, so a missing scope leaves the
		// parameter out of the URL rather than sending an empty pair.
		if (!Util.isNull(scope)){
			urlBuild.parameters().Add("scope",scope);
		}
		string state = mm.GetBag("state");
		// state follows the same rule as scope and is added after it, so the two appear in the
		// builder's parameter list in that order.
		if (!Util.isNull(state)){
			urlBuild.parameters().Add("state",state);
		}
		// The result is stored under "url", the same name as the output declared in
		// GetDescription, so the value appears in that output column.
		mm.SetBag("url", AuthorizationUrlFormatter.Format(urlBuild, mm, true));
		
		// CompleteRow comes after SetBag so the emitted row carries the url value; an earlier call
		// would emit a row without it.
		mm.CompleteRow();
    }


   public SFBUILDSSO() {
  	
   } 

}
}
