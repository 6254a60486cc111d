/*
 * Calls the Salesforce getServerTimestamp SOAP operation and turns the returned epoch value into a
 * local date string stored as "timestampDate". StartMethod sets up the proxy with the inherited
 * m_serverURL and m_sessionHeader and has no login step, so both fields must already hold a
 * session. It then makes the call and parses the result with this instance as the handler. SaveRow
 * reads "timestamp" from the call information, reduces it to digits, treats it as milliseconds
 * since the Unix epoch and writes the converted value back.
 */
using System;
using System.Text.RegularExpressions;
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
internal class SFGETSERVERTIMESTAMP : SFCoreConnectShared, EvdeFenMethod, ContentManager {

            
	/// <summary>
	/// Returns the XML info block: connection, proxy and firewall inputs and the single output
	/// timestampDate. SFCoreConnectShared.coreConnectMethodDef is appended before the closing tag.
	/// </summary>
	public   string GetDescription(){
		string sb = "<rsb:info desc='Gets the timestamp of the Salesforce server.'>" +
				"<ns prefix='sf' name='http://www.provider.example/ns?SfOps/v1/'/>" +
				"<input name='serverurl' desc='Server URL from the login response. Needed if providing " +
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
				"logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><output name='timestampDate'    " +
				"desc='Timestamp of the server.' />" + SFCoreConnectShared.coreConnectMethodDef + "</rsb:info>";
		return sb;

    }
	
    public   void  StartMethod(MethodMessage mm){
   	    if (SFConnectShared.IsVerboseExtended())
	    {
	        SFConnect.LogMessage("GetServerTimestamp: method beginning.");
	    }
	    // _callInfo is the method message of this call.
	    _callInfo = mm;
	    _responseBuilder = new XmlResponseBuilder(_callInfo.GetBag("output_shape"));
	    
	    WSServiceProxy proxy = new WSServiceProxy(mm);
	    proxy.SetReqestPropertiesForSoap("urn:enterprise.soap.melvefen.com");
	    proxy.AddWSOperation("");
	    // The endpoint and, below, the session header come from fields that this method does not
	    // set, so they hold whatever an earlier step on this instance left in them.
	    proxy.SetRequestPropertiesForHttp(m_serverURL);
	    
	    // The operation is passed to the proxy as a "type" keyword argument; no body is set.
	    proxy.AddHWKeywordArgument("type","getServerTimestamp");
	    proxy.AddHeader("<SessionHeader xmlns=\"urn:enterprise.soap.melvefen.com\"><sessionId>" + m_sessionHeader + "</sessionId></SessionHeader>");
        proxy.SetResponseXpath("/soapenv:Envelope/soapenv:Body/getServerTimestampResponse/result");
	   
	    proxy.MakeCallWrtOutputShape();
	    String returnXml = proxy.GetReturnXml();
        
      	XmlResponseParser fir = new XmlResponseParser(_callInfo);
    	// The default namespace for the parsed result is set before the handler is registered and
    	// before ParseXml runs.
    	fir.SetDefaultNamespace("serverTimestamp");
      
	    fir.AddResponseHandler(this);
	    string xPathResponse = "/soapenv:Envelope/soapenv:Body/getServerTimestampResponse/result";
	    // This two-argument overload is called without a replacement map, so the timestamp keeps
	    // the key name that SaveRow reads from the call information.
	    fir.ParseXml(returnXml,xPathResponse);

			
	}

    public void EndResponse(Vector<ValueBag> rows){
    }
    
    /// <summary>
    /// Works on the call information rather than the row bag, so the result lands in the call-level
    /// "timestampDate" entry.
    /// </summary>
    public void SaveRow(MethodMessage mm) {

        long unixTime;
        DateTime timestampDate;
        
        string timestamp = mm.GetCallInfo().GetBag("timestamp");

        // With no timestamp, the call bag is marked done and no "timestampDate" is written.
        if (Util.isNull(timestamp)){
        	mm.SetCallBagValueDone();	
        	return;
        }
      
        // Splitting on ':' and taking the second piece keeps only the text after the first colon;
        // a value with no colon leaves a single piece, and arr[1] then throws
        // IndexOutOfRangeException. For example, "x: 86400000" gives " 86400000", which is trimmed
        // to "86400000".
        String[] arr = timestamp.Split(':');
        String timestampTrimmed = arr[1].TrimStart();
        
        // The pattern removes every character except digits and '.', so a value that keeps a dot,
        // such as "12.5", makes Int64.Parse throw FormatException.
        Regex rgx = new Regex("[^0-9.]");
        timestamp = rgx.Replace(timestampTrimmed, "");
        
        // The base date has DateTimeKind.Unspecified, which ToLocalTime treats as UTC. For
        // example, 86400000 ms becomes midnight UTC one day after the epoch, then shifted to the
        // local zone.
        DateTime basedate = new DateTime(1970,1,1,0,0,0);
        unixTime = Int64.Parse(timestamp);
        timestampDate = basedate.AddMilliseconds(unixTime).ToLocalTime();
        // DateTime.ToString with no format uses the current culture, so the stored text varies
        // with the machine's culture settings.
        mm.GetCallInfo().SetBag("timestampDate",timestampDate.ToString());

    }
   
   public SFGETSERVERTIMESTAMP() {
   } 

}
}
