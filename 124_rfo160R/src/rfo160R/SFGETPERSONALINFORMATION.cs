/*
 * Retrieves information about the user of the current session through the getUserInfo SOAP
 * operation and returns each result element as a row. StartMethod calls PrepareConnection from the
 * base class, then configures the inherited proxy field, adds the session header and makes the
 * call. It parses the result with the default namespace "sf" and a replacement map for SOAP
 * faults. SaveRow either removes the "sf:_" entry and completes the row, or records the fault code
 * and message. StartMethod turns a recorded fault into a DataException after parsing.
 */
using System;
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
internal class SFGETPERSONALINFORMATION : SFCoreConnectShared, EvdeFenMethod, ContentManager {

            
	/// <summary>
	/// Returns the XML info block: connection, proxy and firewall inputs, and one output per
	/// user-information field such as UserID, UserName, OrganizationId and SessionSecondsValid.
	/// SFCoreConnectShared.coreConnectMethodDef is appended before the closing tag.
	/// </summary>
	public   string GetDescription(){
		string sb =  "<rsb:info desc='Retrieves personal information for the user associated with the current session.'>" +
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
				"logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><output name='AccessibilityMode' " +
				"desc='Available in API version 7.0 and later. Indicates whether user interface modifications for the visually impaired are on (true) " +
				"or off (false). The modifications facilitate the use of screen readers such as JAWS.' /><output name='CurrencySymbol' desc='Currency symbol " +
				"to use for displaying currency values. Applicable only when organizationMultiCurrency is false.' /><output name='OrganizationId' " +
				"desc='ID of the organization. Allows third-party tools to uniquely identify individual organizations in Salesforce, " +
				"which is useful for retrieving billing or organization-wide setup information.' /><output name='OrganizationMultiCurrency' " +
				"desc='Indicates whether the user's organization uses multiple currencies (true) or not (false).' /><output name='OrganizationName' " +
				"desc='Name of the users organization or company.' /><output name='OrgDefaultCurrencyIsoCode' desc='Default currency ISO code. Applicable " +
				"only when organizationMultiCurrency is false. When the logged-in user creates any objects that have a currency ISO code, the API uses this " +
				"currency ISO code if it is not explicitly specified in the create() call.' /><output name='ProfileID' desc='ID of the profile associated " +
				"with the role currently assigned to the user.' /><output name='RoleID' desc='Role ID of the role currently assigned to the user.' />" +
				"<output name='SessionSecondsValid' desc='Number of seconds remaining until the user's session expires.' /><output name='UserDefaultCurrencyIsoCode' " +
				"desc='Default currency ISO code. Applicable only when organizationMultiCurrency is true. When the logged-in user creates any objects " +
				"that have a currency ISO code, the API uses this currency ISO code if it is not explicitly specified in the create() call.' />" +
				"<output name='UserEmail' desc='The users email address.' /><output name='UserFullName' desc='The users full name.' /><output " +
				"name='UserID' desc='The users id.' /><output name='UserLanguage' desc='Users language, which controls the language for labels displayed in " +
				"an application. String is 2-5 characters long. The first two characters are always an ISO language code, for example fr or en. If the value " +
				"is further qualified by country, then the string also has an underscore (_) and another ISO country code, for example US or UK. For example, " +
				"the string for the United States is en_US, and the string for French Canadian is fr_CA.' /><output name='UserLocale' desc='Users locale, " +
				"which controls the formatting of dates and choice of symbols for currency. The first two characters are always an ISO language code, for " +
				"example fr or en. If the value is further qualified by country, then the string also has an underscore (_) and another ISO country code, for " +
				"example US or UK. For example, the string for the United States is en_US, and the string for French Canadian is fr_CA.' /><output " +
				"name='UserName' desc='Users login name.' /><output name='UserTimeZone' desc='Users time zone.' /><output name='UserType' desc='Type of " +
				"user license assigned to the Profile associated with the user.' /><output name='UserUISkin' desc='Available in API version 7.0 and later. " +
				"Returns the value Theme2 if the user is using the newer user interface theme of the online application, labeled Salesforce. Returns Theme1 " +
				"if the user is using the older user interface theme, labeled Salesforce Classic. In the online application, this look and feel setting is " +
				"configurable from Setup by clicking Customize | User Interface.' />" + SFCoreConnectShared.coreConnectMethodDef + "</rsb:info>";
		return sb;
    }
    
    public   void StartMethod(MethodMessage mm){
  	    // Under extended verbosity the message is logged before the connection is prepared.
  	    if (Util.IsVerboseExtended())
	    {
	        Util.LogMessage(mm, null);
	    }
	   
	    _callInfo = mm;
	    // The proxy field is used on the next line without being created here, so
	    // PrepareConnection must leave it assigned, with m_serverURL and m_sessionHeader ready for
	    // the endpoint and the header.
	    PrepareConnection(mm);
	    proxy.SetReqestPropertiesForSoap("urn:enterprise.soap.melvefen.com");
	    proxy.AddWSOperation("");
	    proxy.SetRequestPropertiesForHttp(m_serverURL);
	    
	    // The operation is getUserInfo, and the response XPath below points at its result element.
	    proxy.SetOperationType("getUserInfo");
	    proxy.SetResponseXpath("/soapenv:Envelope/soapenv:Body/getUserInfoResponse/result");
        // The header XML is built into a local string and embeds the session id from
        // m_sessionHeader.
        string soap = "<SessionHeader xmlns=\"urn:enterprise.soap.melvefen.com\"><sessionId>" + m_sessionHeader + "</sessionId></SessionHeader>";
        proxy.AddHeader(soap);
	    proxy.MakeCallWrtOutputShape();
	    
	    String returnXml = proxy.GetReturnXml();

	    XmlResponseParser fir = new XmlResponseParser(mm);
	    // The "sf" prefix set here matches the "sf:_" key that SaveRow removes from each row
	    // before completing it.
	    fir.SetDefaultNamespace("sf");
	    fir.AddResponseHandler(this);
	    string xPathResponse = "/soapenv:Envelope/soapenv:Body/getUserInfoResponse/result";
	    // The fault code and fault string are renamed to "errorcode" and "exceptionMessage", the
	    // keys SaveRow checks.
	    ReplacementMap replacementExpressions = new ReplacementMap();
	    replacementExpressions.Add("/soapenv:Envelope/soapenv:Body/soapenv:Fault/faultcode", "errorcode");
	    replacementExpressions.Add("/soapenv:Envelope/soapenv:Body/soapenv:Fault/faultstring", "exceptionMessage");
	    // Rows come from the getUserInfoResponse result element; the final argument true is passed
	    // to the parser as given.
	    fir.ParseXml(returnXml, replacementExpressions,xPathResponse,true);
        
	    // The check follows ParseXml, so it sees every error that SaveRow recorded during parsing.
	    if (_errorMessageFromSalesForce != null) {
	    	throw new DataException("GetUserInformation", _exceptionMessageFromSalesForce);
	    }
 }
 
    public void EndResponse(Vector<ValueBag> rows){
    }

    /// <summary>
    /// Sorts one parsed row into either output or an error record, depending on whether it holds an
    /// "errorcode" entry.
    /// </summary>
    public void SaveRow(MethodMessage mm) {
         ValueBag mp = mm.GetBag();
         string errorCode = mp.Get("errorcode");
         // A row without a code is output; the "sf:_" entry is removed first so that it does not
         // appear as a column of the result.
         if (errorCode == null){
         	mp.Remove("sf:_");
         	mm.CompleteRow();
         	return;
         }
         // This reads the same "errorcode" entry that was tested above, so it equals errorCode.
         _errorMessageFromSalesForce = mp.Get("errorcode");
         _exceptionMessageFromSalesForce = mp.Get("exceptionMessage");
         // Without a fault string, the message becomes the fixed prefix followed by the code; for
         // example, code X gives "Could not get UserInformation from Salesforce. Error Code: X".
         if (Util.isNull(_exceptionMessageFromSalesForce))
         {
             _exceptionMessageFromSalesForce = "Could not get UserInformation from Salesforce. Error Code: " + _errorMessageFromSalesForce;
         }
    }
    

   public SFGETPERSONALINFORMATION() {
  	
   } 

    /// <summary>
    /// Both start as null; a non-null error message after parsing is what makes StartMethod throw.
    /// </summary>
    String _errorMessageFromSalesForce = null;
    String _exceptionMessageFromSalesForce = null;
}
}
