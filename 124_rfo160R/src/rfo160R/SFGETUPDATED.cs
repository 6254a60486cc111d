/*
 * Calls the Salesforce getUpdated SOAP operation for one object type and time span and returns one
 * row per updated record id. StartMethod first rejects a missing objecttype, startdate or enddate
 * with a DataException. It then logs in or reuses the session, builds the SOAP body and makes the
 * call. The parser calls SaveRow for each ids element, and SaveRow collects the element's "_"
 * value into _ids. After parsing, StartMethod clears the bag and emits one completed row with an
 * "Id" value for each collected id.
 */
using System;
using System.Text;
using System.Collections.Generic;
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
internal class SFGETUPDATED : SFCoreConnectShared, EvdeFenMethod, ContentManager {

            

	/// <summary>
	/// Returns the XML info block: connection, proxy and firewall inputs, the required ObjectType,
	/// StartDate and EndDate inputs, and an Id output. SFCoreConnectShared.coreConnectMethodDef is
	/// appended before the closing tag.
	/// </summary>
	public   string GetDescription(){
		string sb = "<rsb:info desc='Retrieves the list of individual records that have been " + 
				"Updated within the given timespan for the specified object.'><input name='serverurl' desc='Server URL from the login response. Needed if providing " +
				"sessionid, otherwise provide loginurl, user and password.' /><input name='loginurl'  desc='URL to the Salesforce server used for logging in. Needed if providing " +
				"user and password to this call.' default='https://www.salesforce.com/services/Soap/c/21.0' source='sf_loginurl' /><input name='sessionid' desc='Session ID from " +
				"the login response. If this is unknown, enter your user and password in the respective fields to login.' /><input name='user'      desc='Your " +
				"Salesforce user name. This is required if no serverurl and sessionid have been provided.' source='sf_user' /><input name='password'  " +
				"desc='Your Salesforce password. This is required if no serverurl and sessionid have been provided.' source='sf_password' /><input " +
				"name='accesstoken'  desc='Your Salesforce access token. This can optionally be appended to your password instead of being input separately. " +
				"It can be obtained via your personal information on salesforce.com.' source='sf_accesstoken'/><input name=sslcert             desc='The SSL " +
				"certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, " +
				"the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified " +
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
				"description='Object type. The specified value must be a valid object for your organization.' required='true' /><input name='StartDate'           " +
				"description='Starting date/time (Coordinated Universal Time (UTC)—not local— timezone) of the timespan for which to retrieve the data. " +
				"The API ignores the seconds portion of the specified dateTime value (for example, 12:30:15 is interpreted as 12:30:00 UTC).'  required='true' /><input " +
				"name='EndDate'             description='Ending date/time (Coordinated Universal Time (UTC)—not local— timezone) of the timespan " +
				"for which to retrieve the data. The API ignores the seconds portion of the specified dateTime value (for example, 12:35:15 is interpreted " +
				"as 12:35:00 UTC).'  required='true' /><output name='Id'                desc='ID of the updated records which satisfy the start and end dates " +
				"specified in the getUpdated() call.' />" + SFCoreConnectShared.coreConnectMethodDef + "</rsb:info>";
			return sb;
    }
    
    public   void StartMethod(MethodMessage mm){
  	    
		// Under extended verbosity the message is logged before the inputs are checked.
		if(Util.IsVerboseExtended()){
			Util.LogMessage(mm, null);
		}
        
		// The checks run in the order objecttype, startdate, enddate, and the first missing value
		// throws, so each call reports only one missing input.
		if (Util.isNull(mm.GetBag("objecttype")))
        {
        	throw new DataException("QueryException", "The 'objecttype' input attribute must be specified.");
        }
		if (Util.isNull(mm.GetBag("startdate")))
        {
        	throw new DataException("QueryException", "The 'startdate' input attribute must be specified.");
        }
		if (Util.isNull(mm.GetBag("enddate")))
        {
        	throw new DataException("QueryException", "The 'enddate' input attribute must be specified.");
        }
		
        _callInfo = mm;
	    proxy = new WSServiceProxy(mm);
	   
        // Login runs when either the session id or the server URL is missing; otherwise both are
        // copied into the fields used for the endpoint and the header.
        if (Util.isNull(_callInfo.GetBag("sessionid")) || Util.isNull(_callInfo.GetBag("serverurl")))
        {
	        Login(_callInfo);
         }
         else
	     {
	          m_serverURL = _callInfo.GetBag("serverurl");
	          m_sessionHeader = _callInfo.GetBag("sessionid");
	     }

        proxy.SetReqestPropertiesForSoap("urn:enterprise.soap.melvefen.com");
        proxy.SetRequestPropertiesForHttp(m_serverURL);
        // The operation is fixed to getUpdated; the body built below supplies its parameters.
        proxy.SetOperationType("getUpdated");
        proxy.AddHeader("<SessionHeader xmlns=\"urn:enterprise.soap.melvefen.com\"><sessionId>" + m_sessionHeader + "</sessionId></SessionHeader>");
       
        // The body is built by plain concatenation, and the objecttype value is inserted into the
        // element exactly as given.
        StringBuilder getDeletedCmd = new StringBuilder();
        
        getDeletedCmd.Append("<sObjectType>");
        getDeletedCmd.Append(_callInfo.GetBag("objecttype"));
        getDeletedCmd.Append("</sObjectType>");
        getDeletedCmd.Append("<startDate>");
        // The pattern does no time-zone conversion, and the letter Z is copied literally after the
        // seconds; the end date below is formatted the same way.
        getDeletedCmd.Append(DateTimeUtils.ConvertStringToDate(_callInfo.GetBag("startDate")).Value.ToString("yyyy-MM-dd'T'HH:mm:ssZ"));
        getDeletedCmd.Append("</startDate>");
        getDeletedCmd.Append("<endDate>");
        getDeletedCmd.Append(DateTimeUtils.ConvertStringToDate( _callInfo.GetBag("endDate")).Value.ToString("yyyy-MM-dd'T'HH:mm:ssZ"));
        getDeletedCmd.Append("</endDate>");
        
        proxy.SetSoapBody(getDeletedCmd.ToString());
        // The proxy's response XPath and the parser path at the next step name the same ids
        // element.
        proxy.SetResponseXpath("/soapenv:Envelope/soapenv:Body/getUpdatedResponse/result/ids");
        proxy.MakeCallWrtOutputShape();
        
	    String returnXml = proxy.GetReturnXml();
	    
        XmlResponseParser fir = new XmlResponseParser(mm);
        fir.AddResponseHandler(this);
        string xPathResponse = "/soapenv:Envelope/soapenv:Body/getUpdatedResponse/result/ids";
        // This two-argument overload is called without a replacement map, so each ids row reaches
        // SaveRow with its text under the parser's own "_" key.
        fir.ParseXml(returnXml, xPathResponse);
        	
        
        // This runs before any Id row is emitted, so whatever it removes is not carried into those
        // rows.
        mm.GetBag().Remove("*");
        
        // Each id gets its own SetBag and CompleteRow: two ids give two rows, and no ids give no
        // rows.
        foreach ( string key in _ids){
        	mm.SetBag("Id" , key);
			mm.CompleteRow();
		}
    }


    /// <summary>
    /// Reads the "_" entry of each ids row as the id and appends it to _ids; no row is emitted
    /// here.
    /// </summary>
    public void SaveRow(MethodMessage mm) {
         string currentNodeName = mm.GetBag().Get("_");
         _ids.Add(currentNodeName);
    }

   /// <summary>
   /// Collects ids in parse order for StartMethod to emit; the list lives on the instance and is
   /// never cleared in this class.
   /// </summary>
   private TypedList<string> _ids = new TypedList<string>();
   
   public SFGETUPDATED() {
  	
   } 

}
}
