/*
 * Sends a caller-supplied raw SOAP body to the Salesforce metadata API and turns an error reported
 * in the response into an exception. StartMethod reuses a session id and metadata server URL from
 * the bag, or calls Login from the shared base class when either is missing. It then configures a
 * WSServiceProxy, makes the call and hands the returned XML to an XmlResponseParser, with this
 * instance as the row handler. The parser calls SaveRow, which records an error code and message
 * in instance fields. StartMethod reads those fields only after ParseXml returns, so parsing must
 * finish before the check.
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
internal class SFCALLMETADATADDL : SFCoreConnectShared, EvdeFenMethod, ContentManager {

            

	/// <summary>
	/// Returns an empty description, so no inputs or outputs are declared for this method.
	/// </summary>
	public   string GetDescription(){
		string sb = "";
			 
		return sb;
    }
        
	/// <summary>
	/// Reads the bag entries sessionid, metadataServerUrl, method and soapbody; the last two decide
	/// which operation is sent and what the request carries.
	/// </summary>
	public   void StartMethod(MethodMessage mm){
        _callInfo = mm;
        proxy = new WSServiceProxy(mm);
       
        // Both the session id and the metadata server URL must be present to skip Login; if either
        // one is missing, the connection fields come from whatever Login stores in them.
        if (Util.isNull(_callInfo.GetBag("sessionid")) || Util.isNull(_callInfo.GetBag("metadataServerUrl")))
        {
            Login(_callInfo);
        }
        else
        {
	        m_sessionHeader = _callInfo.GetBag("sessionid");
	        m_metadataServerUrl = _callInfo.GetBag("metadataServerUrl");
         }
	    // Registers the xsi prefix on the envelope so that a raw body which uses xsi attributes
	    // still resolves.
	    proxy.AddSoapNamespace("xsi","http://www.w3.org/2001/XMLSchema-instance");
	    proxy.SetReqestPropertiesForSoap("http://soap.melvefen.com/2006/04/metadata");
	    // The operation name comes from the "method" bag entry rather than being fixed, so this
	    // class can send any metadata operation whose body the caller provides.
	    proxy.SetOperationType(mm.GetBag("method"));
		proxy.SetRequestPropertiesForHttp(m_metadataServerUrl);
	   
        // The session header uses the same metadata namespace that was passed to
        // SetReqestPropertiesForSoap.
        proxy.AddHeader("<SessionHeader xmlns=\"http://soap.melvefen.com/2006/04/metadata\"><sessionId>" + m_sessionHeader + "</sessionId></SessionHeader>");
        // The caller's "soapbody" text becomes the request body as it is; this class builds no
        // part of the body itself.
        proxy.SetRawSoapBody(mm.GetBag("soapbody"));
        proxy.SetResponseXpath("/soapenv:Envelope/soapenv:Body/describeGlobalResponse/result");
	            
	    proxy.MakeCallWrtOutputShape();
        String returnXml = proxy.GetReturnXml();
           
      	XmlResponseParser fir = new XmlResponseParser(mm);
        
		// The replacement map renames the statusCode and message of a createMetadataResponse error
		// to the bag keys "errorcode" and "exceptionMessage", which are the keys SaveRow reads.
		ReplacementMap replacementExpressions = new ReplacementMap();
		replacementExpressions.Add("/soapenv:Envelope/soapenv:Body/createMetadataResponse/result/errors/statusCode", "errorcode");
		replacementExpressions.Add("/soapenv:Envelope/soapenv:Body/createMetadataResponse/result/errors/message", "exceptionMessage");

        fir.AddResponseHandler(this);

        // Rows are taken from directly under the SOAP Body. The final argument false is passed to
        // the parser unchanged.
        fir.ParseXml(returnXml, replacementExpressions, "/soapenv:Envelope/soapenv:Body/",false);
	    // Only the error code decides whether to throw; the exception carries the message that
	    // SaveRow stored or built.
	    if (_errorMessageFromSalesForce != null) {
	    	
	    	throw new DataException("DDL Operation :", _exceptionMessageFromSalesForce);
	   }
	}
   
    /// <summary>
    /// Nothing is done when parsing ends; errors are checked in StartMethod instead.
    /// </summary>
    public void EndResponse(Vector<ValueBag> rows){
    }

    /// <summary>
    /// Rows without an "errorcode" entry are ignored, so a successful response changes no state.
    /// When several rows carry errors, each one overwrites the previous values and the last error
    /// wins.
    /// </summary>
    public void SaveRow(MethodMessage mm) {
         
    	object errorOject;
        ValueBag map = mm.GetBag();
        errorOject = map.Get("errorcode") ;
		
        if (errorOject != null)
        {
            // The "as" cast gives null when the entry is not a string, and in that case
            // StartMethod does not throw.
            _errorMessageFromSalesForce = errorOject as String;
            _exceptionMessageFromSalesForce = map.Get("exceptionMessage");
            // When the response gives no message, the fallback text is the fixed phrase followed
            // immediately by the error code, with no separator between them.
            if (Util.isNull(_exceptionMessageFromSalesForce))
            {
            	_exceptionMessageFromSalesForce = "Failed to apply the DDL operation" + _errorMessageFromSalesForce;
            }
        }
    }


   public SFCALLMETADATADDL() {
   
   } 

    /// <summary>
    /// Both fields start as null; a non-null error message after parsing is what marks the call as
    /// failed.
    /// </summary>
    String _errorMessageFromSalesForce = null;
    String _exceptionMessageFromSalesForce = null;
}
}
