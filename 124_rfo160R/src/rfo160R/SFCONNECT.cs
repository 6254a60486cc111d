/*
 * Clears the stored Salesforce connection state and records the empty values for later calls; this
 * method does no login of its own. StartMethod works on the CallInformation taken from the
 * message. It reads an optional compression flag, then calls ResetConnection, then
 * CompleteAndSerialize. ResetConnection blanks the connection fields inherited from
 * SFCoreConnectShared and the sessionid, serverurl and metadataserverurl bag entries, and then has
 * SaveConnection persist the result. Log lines mark the start and the end when extended verbosity
 * is on.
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
internal class SFCONNECT : SFCoreConnectShared, EvdeFenMethod {

            

	/// <summary>
	/// Returns the XML info block for the login inputs and for the serverurl and sessionid outputs.
	/// SFConnectShared.componentDef is appended just before the closing tag.
	/// </summary>
	public    string GetDescription() {
		string sb = "<rsb:info desc='Login to the Salesforce server using your user name and password to get a sessionid and serverurl which can be used on other operations " +
				"without having to login for each operation call.'><ns prefix='sf' name='http://www.provider.example/ns?SfOps/v1/'/><input name='loginurl' " +
				"desc='URL to the Salesforce server used for logging in.' default='https://www.salesforce.com/services/Soap/c/21.0' required='true' /><input " +
				"name='user'         desc='Your Salesforce user name.' source='sf_user' required='true' /><input name='password'     desc='Your Salesforce password.' " +
				"source='sf_password' required='true' /><input name='accesstoken'  desc='Your Salesforce access token. This can optionally be appended to your " +
				"password instead of being input separately. It can be obtained via your personal information on salesforce.com.' /><input name=sslcert             " +
				"desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM " +
				"certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. " +
				"If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of " +
				"SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='serverurl' desc='The server URL for the login response.' />" +
				"<output name='sessionid' desc='The sessionid from the login response.' />"+SFConnectShared.componentDef+"</rsb:info>";
		return sb;
    }
    
    /// <summary>
    /// All later work uses the CallInformation from mm.GetCallInfo rather than mm itself, so both
    /// the reads and the writes go to that object.
    /// </summary>
    public   void StartMethod(MethodMessage mm) {
        CallInformation ci = mm.GetCallInfo();
	    	if(SFConnect.IsVerboseExtended()){
	    		SFConnect.LogMessage("Connecting to Salesforce");
	    	}
	    	
		// The flag changes only when enablecompression is present. The comparison ignores case, so
		// "TRUE" or "True" give true and any other value gives false. When the entry is absent,
		// the field keeps its default of true.
		if (!Util.isNull(ci.GetBag("enablecompression")))
		{		
			_enableCompression = (ci.GetBag("enablecompression").Equals("true", StringComparison.InvariantCultureIgnoreCase));
		}

        // The reset runs before CompleteAndSerialize so that the serialized call carries the
        // blanked values.
        ResetConnection(ci);
        
        ci.CompleteAndSerialize();
        if(SFConnect.IsVerboseExtended()){
		    		SFConnect.LogMessage("Login method finishing.");
		    	}

    }

    /// <summary>
    /// Fields and bag entries are set to empty strings, not null. m_tcpClient is the only member
    /// set to null, which drops its reference.
    /// </summary>
    void ResetConnection(CallInformation ci)
    {
        m_tcpClient = null;
        m_serverURL = "";
        m_sessionHeader = "";
        m_metadataServerUrl = "";
        // The three bag keys match the outputs that the login methods write, so a later reader
        // sees empty values instead of stale ones.
        ci.SetBag("sessionid", "");
        ci.SetBag("serverurl", "");
        ci.SetBag("metadataserverurl","");
        // SaveConnection is called last so that it sees every cleared field and bag entry.
        SaveConnection(ci);
    }


   public SFCONNECT() {
   } 

	/// <summary>
	/// Stays true unless StartMethod finds an enablecompression entry whose value is not "true".
	/// </summary>
	bool _enableCompression = true;
}
}
