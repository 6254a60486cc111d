/*
 * Calls the Salesforce getDeleted SOAP operation for one object type and time span and returns one
 * row per deleted record id. StartMethod creates an XmlResponseBuilder from the "output_shape" bag
 * value, then either uses the given serverurl and session id or calls Login. It then configures a
 * WSServiceProxy, writes the sObjectType, startDate and endDate body and makes the call.
 * XmlResponseParser calls SaveRow for each deletedRecords node, and SaveRow appends that node's id
 * to _ids. StartMethod pushes the ids into the builder only after parsing has finished. The list
 * lives on the instance and nothing in this class clears it.
 */
using System;
using System.Text;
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
internal class SFGETDELETED : SFCoreConnectShared, EvdeFenMethod, ContentManager {

            
	/// <summary>
	/// Returns the XML info block: connection, proxy and firewall inputs, the required ObjectType,
	/// StartDate and EndDate inputs, and an Id output. SFCoreConnectShared.coreConnectMethodDef is
	/// appended before the closing tag.
	/// </summary>
	public   string GetDescription(){
		string sb = "<rsb:info desc='Retrieves the list of individual records that have been " +
				"deleted within the given timespan for the specified object.'><ns prefix='sf' name='http://www.provider.example/ns?SfOps/v1/'/><input name='serverurl' desc='Server " +
				"URL from the login response. Needed if providing sessionid, otherwise provide loginurl, user and password.' /><input name='loginurl'  " +
				"desc='URL to the Salesforce server used for logging in. Needed if providing user and password to this call.' default='https://www.salesforce.com/services/Soap/c/21.0' " +
				"source='sf_loginurl' /><input name='sessionid' desc='Session ID from the login response. If this is unknown, enter your user and " +
				"password in the respective fields to login.' /><input name='user'      desc='Your Salesforce user name. This is required if no serverurl and sessionid have " +
				"been provided.' source='sf_user' /><input name='password'  desc='Your Salesforce password. This is required if no serverurl and sessionid have been " +
				"provided.' source='sf_password' /><input name='accesstoken'  desc='Your Salesforce access token. This can optionally be appended to your password " +
				"instead of being input separately. It can be obtained via your personal information on salesforce.com.' source='sf_accesstoken'/><input name=sslcert  " +
				"           desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM " +
				"certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified " +
				"any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status " +
				"messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation " +
				"to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the " +
				"proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should " +
				"be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' " +
				"source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' " +
				"source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input " +
				"name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  " +
				"desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input " +
				"name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy " +
				"server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the " +
				"firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input " +
				"name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' " +
				"desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of " +
				"the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL " +
				"certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, " +
				"the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified " +
				"any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is " +
				"logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='ObjectType'          " +
				"description='Object type. The specified value must be a valid object for your organization.' required='true' /><input name='StartDate'          " +
				" description='Starting date/time (Coordinated Universal Time (UTC)—not local— timezone) of the timespan for which to retrieve the data. The " +
				"API ignores the seconds portion of the specified dateTime value (for example, 12:30:15 is interpreted as 12:30:00 UTC).'  required='true' />" +
				"<input name='EndDate'         " +
				" description='Ending date/time (Coordinated Universal Time (UTC)—not local— timezone) of the timespan for which to retrieve the data. The " +
				"API ignores the seconds portion of the specified dateTime value (for example, 12:35:15 is interpreted as 12:35:00 UTC).'  required='true' />" +
				"<output name='Id'                desc='ID of the deleted records which satisfy the start and end dates specified in the getDeleted() call.' />" + 
				SFCoreConnectShared.coreConnectMethodDef + "</rsb:info>";
			return sb;
    }
    
    public   void StartMethod(MethodMessage mm){
  	    
		if(SFConnectShared.IsVerboseExtended()){
			SFConnect.LogMessage("GetDeleted: method beginning.");
		}
		
        _callInfo = mm;
	    // The builder is created before the request but receives values only after parsing, so no
	    // partial output is written while the call is in progress.
	    _responseBuilder = new XmlResponseBuilder(_callInfo.GetBag("output_shape"));
	    WSServiceProxy proxy = new WSServiceProxy(mm);
	   
        // Login runs when either the session id or the server URL is missing; otherwise both are
        // copied into the fields that the header and the endpoint use below.
        if (Util.isNull(_callInfo.GetBag("sessionid")) || Util.isNull(_callInfo.GetBag("serverurl")))
        {
	        Login(_callInfo);
         }
         else
	     {
	          m_serverURL = _callInfo.GetBag("serverurl");
	          m_sessionHeader = _callInfo.GetBag("sessionID");
	     }

        proxy.SetReqestPropertiesForSoap("urn:enterprise.soap.melvefen.com");
        proxy.SetRequestPropertiesForHttp(m_serverURL);
        // The operation is passed to the proxy as a "type" keyword argument, while the body below
        // supplies its parameters.
        proxy.AddHWKeywordArgument("type","getDeleted");
        proxy.AddHeader("<SessionHeader xmlns=\"urn:enterprise.soap.melvefen.com\"><sessionId>" + m_sessionHeader + "</sessionId></SessionHeader>");
       
        // The body is built by plain concatenation, and the objecttype value is inserted into the
        // element exactly as given.
        StringBuilder getDeletedCmd = new StringBuilder();
        
        getDeletedCmd.Append("<sObjectType>");
        getDeletedCmd.Append(_callInfo.GetBag("objecttype"));
        getDeletedCmd.Append("</sObjectType>");
        getDeletedCmd.Append("<startDate>");
        // The format pattern does no time-zone conversion. The letter Z is not a .NET format
        // specifier, so it is copied literally after the seconds.
        getDeletedCmd.Append(DateTimeUtils.ConvertStringToDate(_callInfo.GetBag("startDate")).Value.ToString("yyyy-MM-dd'T'HH:mm:ssZ"));
        getDeletedCmd.Append("</startDate>");
        getDeletedCmd.Append("<endDate>");
        // The end date goes through the same conversion and pattern as the start date, so both
        // arrive in the same form.
        getDeletedCmd.Append(DateTimeUtils.ConvertStringToDate( _callInfo.GetBag("endDate")).Value.ToString("yyyy-MM-dd'T'HH:mm:ssZ"));
        getDeletedCmd.Append("</endDate>");
        proxy.SetSoapBody(getDeletedCmd.ToString());
        // The proxy's response XPath and the parser path at the next step name the same
        // deletedRecords node.
        proxy.SetResponseXpath("/soapenv:Envelope/soapenv:Body/getDeletedResponse/result/deletedRecords");
        proxy.MakeCallWrtOutputShape();
        
	    String returnXml = proxy.GetReturnXml();
	    
        XmlResponseParser fir = new XmlResponseParser(_callInfo);
        fir.AddResponseHandler(this);
        string xPathResponse = "/soapenv:Envelope/soapenv:Body/getDeletedResponse/result/deletedRecords";
        // This two-argument overload is called without a replacement map, so the rows reach
        // SaveRow with the parser's own key names, which is why SaveRow reads "id".
        fir.ParseXml(returnXml, xPathResponse);
        	
        
        // BeginRow is called once before the loop and once after each pushed value. For n ids that
        // makes n+1 calls; with ids a and b the order is BeginRow, a, BeginRow, b, BeginRow.
        _responseBuilder.BeginRow();
        
        foreach ( string key in _ids){
        	_responseBuilder.PushValue("Id" , key);
			_responseBuilder.BeginRow();
		}
        if(SFConnect.IsVerboseExtended()){
			SFConnect.LogMessage("GetDeleted: method about to close.");
		}
    }


   /// <summary>
   /// Holds the collected ids in the order the parser reported them; it is filled by SaveRow and
   /// read by StartMethod.
   /// </summary>
   private TypedList<string> _ids = new TypedList<string>();

    /// <summary>
    /// Takes the Id from the row bag entry "id" of each deletedRecords node.
    /// </summary>
    public void SaveRow(MethodMessage mm) {
         // Each value is appended as returned by the bag, so the loop in StartMethod pushes them
         // in arrival order.
         _ids.Add(mm.GetBag("id"));
    }
   
   public SFGETDELETED() {
  	
   } 

}
}
