/*
 * Builds a DynamoDB DeleteItem request from the connector's inputs, sends it, and turns the JSON
 * reply into outputs. ExecuteDeleteItem stores the context, writes the body, posts it, and gives
 * the reply text to a ResponseParser created with this object. EnterPathSegment, TrimPathSegment
 * and ProcessResponseBody work as in the table-creation operation but with /json as the root, so
 * any value in the reply becomes an output named by its path below the root. Errors seen in those
 * callbacks are kept in lastException and thrown once parsing is done.
 */
using System;

namespace DynamoDbConnector
{
  class DeleteItemOperation: DynamoDbConfigurator, IConnector, IDataCallbacks, IJsonHandler
  {
    /// <summary>
    /// Set first in ExecuteDeleteItem; the parsing callbacks write values through it and call LF on
    /// it.
    /// </summary>
    private ConnectorContext context;

    /// <summary>
    /// Returns fixed markup listing inputs and outputs. The key_ inputs ending in # are read per
    /// index with QY in ExecuteDeleteItem. The single wildcard output covers the path-based names
    /// ProcessResponseBody sets.
    /// </summary>
    public System.String GetDescription()
    {
      return "<rsb:info desc='Deletes items in a given table.'>" + AmazonItemSearch.NamespaceDeclaration + 
        "<ns prefix='meta' name='http://www.melmetro.com/ns?meta/' />" + 
        "<input name=secretkey desc='The Amazon Web Services access key.' required=true source=aws_secretkey style='password' />" + 
        "<input name=accesskey desc='The Amazon Web Services secret key.' required=true source=aws_accesskey />" +
        ConnectorInfo.L + ConnectorInfo.r + 
        "<input name=tablename      desc='The name of the table to delete an item from. A minimum of 3 characters and maximum of 255 characters are allowed.' required='true' />" +
        "<input name=expected            desc='The full expected section in json format.' />" + 
        "<input name=key_name#           desc='The name of the primary key or keys to match against when updating the item.' />" + 
        "<input name=key_value#          desc='The value of the primary key.' />" + 
        "<input name=key_valuetype#      desc='The type of the primary key. Required if expected_value is specified. Available values are: B, BS, N, NS, S, SS.' />" + 
        "<input name=returnconsumedcapacity          desc='If set to TOTAL, the response includes ConsumedCapacity data for tables and indexes. If set to INDEXES, the response includes ConsumedCapacity for indexes. If set to NONE (the default), ConsumedCapacity is not included in the response.' values='INDEXES,TOTAL,NONE' />" + 
        "<input name=returnitemcollectionmetrics     desc='If set to SIZE, statistics about item collections, if any, that were modified during the operation are returned in the response. If set to NONE (the default), no statistics are returned.' values='SIZE,NONE' />" + 
        "<input name=returnvalues                    desc='Use ReturnValues if you want to get the item attributes as they appeared before they were updated with the PutItem request. ' values='NONE,ALL_OLD,UPDATED_OLD,ALL_NEW,UPDATED_NEW' />" + 
        "<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />" +
        "<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />" +
        "<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
        "<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />" +
        "<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />" +
        "<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />" +
        "<input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
        "<input name='proxy_authtoken'   desc='The proxy authentication token.' />" +
        "<input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>" +
        "<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />" +
        "<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />" +
        "<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />" +
        "<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />" +
        "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>" +
        "<input name=internalconfig#     desc='Sets a configuration setting on component.'/>" +
        "<output name=*                  desc='Output varies depending on which return* inputs are specified.' />" +
        "</rsb:info>";
    }

    /// <summary>
    /// Writes the body, sends it and reports the result; the only input check is on key value
    /// types, and it throws before the body is handed to the request.
    /// </summary>
    public void ExecuteDeleteItem( ConnectorContext e ) {
      this.context = e;
      // make the HTTP request
      HttpClientRequest httpHelper = new HttpClientRequest();
      httpHelper.A( this );

      if ( ApiHelper.IsPlatformHttpClientUnsupported() ) {
        ApiHelper.ApplyPlatformHttpClient( e, null );
        httpHelper.rw( "UsePlatformHTTPClient=true" );
      }
      ConfigureRequest( e, httpHelper );

      // Selects the DeleteItem action; the body below must follow that request shape.
      httpHelper.l( "x-amz-target: DynamoDB_20120810.DeleteItem\r\n" );

      JsonBuffer json = new JsonBuffer();

      json.Lh( "{\r\n" );

      // The expected text is inserted as given with a trailing comma, so it must be a full JSON
      // member such as an Expected key with its object, not a bare object.
      if ( !ApiHelper.IsNullOrEmpty( e.Qc( "expected" ) ) ) {
        json.Lh( e.Qc( "expected" ) + ",\r\n" );
      }

      // Each key name becomes a member of the Key object, and members after the first are preceded
      // by "," so none trails. Key is written only when the loop runs.
      for ( int count = 0; count < e.QJ( "key_name" ); count++ ) {
        if ( count == 0 )
        {
          json.Lh( "  \"Key\": {\r\n" );
        }
        else
        {
          json.Lh( ",\r\n" );
        }
        json.Lh( "    " + ApiHelper.yL(e.QY("key_name", count)) + ": {\r\n");
        // A value is written only when both key_value and key_valuetype give QJ values above this
        // index. Otherwise the member stays an empty object, so one name with no value gives the
        // name followed by "{ }".
        if ( e.QJ( "key_value" ) > count && e.QJ( "key_valuetype" ) > count ) {
          String textValue = e.QY( "key_valuetype", count );
          // Set types are inserted raw, so their value must already be JSON array text, while B, S
          // and N values go through ApiHelper.yL. Any other type throws DeleteItemException with
          // that type in the message.
          if ( textValue.Equals( "BS" ) || textValue.Equals( "NS" ) || textValue.Equals( "SS" ) ) {
            json.Lh( "      " + ApiHelper.yL(textValue) + ": " + e.QY( "key_value", count ) + "\r\n" );
          }
          else if ( textValue.Equals( "B" ) || textValue.Equals( "S" ) || textValue.Equals( "N" ) ) {
            json.Lh( "      " + ApiHelper.yL(textValue) + ": " + ApiHelper.yL(e.QY( "key_value", count )) + "\r\n" );
          }
          else {
            throw ExceptionFactory.j("DeleteItemException", "The input value type of {0} is invalid. Only the value types of B, BS, S, SS, N, and NS are available.", new object[] { e.QY( "key_valuetype", count ) });
          }
        }
        json.Lh("    }");
      }
      // Closes Key with "}," only when it was opened, since TableName always follows.
      if( ! (e.QJ( "key_name" ) <= 0 ) ) {
        json.Lh( "\r\n  },\r\n" );
      }
      // Each optional Return member is added only when its input, read under this capitalised
      // name, is non-empty. Each ends with "," because TableName always comes last without one.
      if ( !ApiHelper.IsNullOrEmpty( e.Qc( "ReturnConsumedCapacity" ) ) ) {
        json.Lh( "  \"ReturnConsumedCapacity\": " + ApiHelper.yL( e.Qc( "ReturnConsumedCapacity" ) ) + ",\r\n" );
      }

      if ( !ApiHelper.IsNullOrEmpty( e.Qc( "ReturnItemCollectionMetrics" ) ) ) {
        json.Lh( "  \"ReturnItemCollectionMetrics\": " + ApiHelper.yL( e.Qc( "ReturnItemCollectionMetrics" ) ) + ",\r\n" );
      }

      if ( !ApiHelper.IsNullOrEmpty( e.Qc( "ReturnValues" ) ) ) {
        json.Lh( "  \"ReturnValues\": " + ApiHelper.yL( e.Qc( "ReturnValues" ) ) + ",\r\n" );
      }
      // TableName is the last member, so no comma follows it.
      json.Lh("  \"TableName\": "  + ApiHelper.yL(e.Qc("tablename")) + "\r\n");

      json.Lh("}");

      // This line is logged on every call; full request and response bodies are logged only at
      // verbosity 3 or higher.
      LogRequest( e, "Deleting an item from " + this.url, "", logFile );
      if (verbosity >= 3)
      {
        LogRequest( e, "REQUEST", "\r\n" + json.ToString(), logFile );
      }
      httpHelper.d( json.ToString() );

      try {
        httpHelper.rT( url );
      }
      catch( System.Exception exc ) {
        // A failed call first tries the reply body through SendJsonMessage for a message, and
        // falls back to the caught exception's text from ApiHelper.tn.
        String errMessage = SendJsonMessage(ApiHelper.tI(httpHelper.b()));
        if ( !ApiHelper.IsNullOrEmpty( errMessage ) )
        {
          throw new ServiceException( errMessage );
        }
        throw new ServiceException( ApiHelper.tn(exc) );
      }
      byte[] xmlResponseBytes = httpHelper.b();
      String xmlResponse = ApiHelper.tI(xmlResponseBytes);

      if (verbosity >= 3)
      {
        LogRequest( e, "RESPONSE", "\r\n" + xmlResponse, logFile );
      }

      ResponseParser s = new ResponseParser( this );
      s.R(this);
      s.v( false );
      s.W( xmlResponse );

      // Same completion rule as table creation: pending values trigger one more LF when no error
      // was recorded, and a recorded error is thrown as a ServiceException.
      if ( this.lastException == null && hasData ) {
        try {
          context.LF();
        }
        catch( CallbackException exc ) {
          this.lastException = exc;
          throw new ServiceException( ApiHelper.tn(this.lastException) );
        }
      }
      else
      {
        if (this.lastException != null)
        {
          throw new ServiceException( ApiHelper.tn(this.lastException) );
        }
      }
    }

    /// <summary>
    /// Reverses EnterPathSegment: chain.Length + 1 covers the segment and its "/", and empty
    /// segments are skipped both ways.
    /// </summary>
    public void TrimPathSegment( String chain )
    {
      if ( !chain.Equals( "" ) )
      {
        int length = pathBuffer.k() - ( chain.Length + 1 );
        pathBuffer.d( length );
      }
    }

    /// <summary>
    /// Appends the segment. When the path text equals /json as json is entered with values pending,
    /// it calls LF to close the record; a CallbackException is stored for ExecuteDeleteItem to
    /// throw after the parse.
    /// </summary>
    public void EnterPathSegment( String path )
    {
      if ( !path.Equals( "" ) )
      {
        pathBuffer.Lh( "/" + path );
      }

      if ( StringUtil.R( this.pathBuffer, 0 ).Equals( rootPath ) && path.Equals( rootElement ) && hasData )
      {
        try
        {
          context.LF();
        }
        catch ( CallbackException cE )
        {
          this.lastException = cE;
        }
        hasData = false;
      }
    }

    /// <summary>
    /// With no earlier error and both pathBuffer checks passing, the decoded, unquoted value is set
    /// under the BuildOutputPath name plus "#". Any exception is stored and stops all later values.
    /// </summary>
    public void ProcessResponseBody( byte[] data )
    {
      if ( lastException == null )
      {
        try
        {
          if ( pathBuffer.H(rootPath) > -1 && pathBuffer.k() > rootPath.Length )
          {
            String stringData = ApiHelper.tI( data );
            String path = BuildOutputPath();
            context.QT( path + "#", ApiHelper.yU( StripQuotes(stringData) ) );
            hasData = true;
          }
        }
        catch ( System.Exception cE )
        {
          this.lastException = cE;
        }
      }
    }

    /// <summary>
    /// Maps the path below /json to an output name, turning "/" into "_"; /json/Attributes/Name
    /// gives Attributes_Name.
    /// </summary>
    private String BuildOutputPath()
    {
      String s = "";
      if ( pathBuffer.k() > rootPath.Length )
      {
        s = StringUtil.R( pathBuffer, rootPath.Length + 1 );
        if ( s.IndexOf( '/' ) != -1 )
        {
          String[] grps = StringUtil.P( s, "/" );
          s = grps[ 0 ];

          for ( int i = 1; i < grps.Length; i++ )
          {
            s = s + "_" + grps[ i ];
          }
        }
      }
      return s;
    }

    /// <summary>
    /// Callbacks with empty bodies; these events add nothing to the outputs.
    /// </summary>
    public void OnBeginElement( String data ) { }
    public void OnIndexedText( int e, String data ) { }
    public void OnNamedIndexedValue( String name, int lineNo, String lineText ) { }
    public void OnOrdinalText( int e, String data ) { }
    public void OnAttribute( String path, String nsURI, String name, bool isAttr ) { }
    public void OnEndElement( String chain ) { }
    public void OnIndexedValue( int e, String data ) { }
    public void OnStringList( String path, String[] nsPfxs ) { }
    public void OnNamedText( String path, String nsURI ) { }
    public void OnText( String chain ) { }
    public void OnComment( String path ) { }
    public void OnDeclaration( String path ) { }
    public void OnBooleanList( String path, bool[] isAttr ) { }
    public void OnBinaryData( byte[] data, String start, String path, String nsURI, bool[] isAttr ) { }
    public void OnWarning( String path ) { }
    public void OnFullRecord( String path, String nsURI, String name, String value, String xsiType, bool isAttr ) { }
    public void OnPair( String path, String nsURI ) { }
    public void OnFlaggedRecord( String path, String nsURI, String name, bool isAttr ) { }
    public void OnNamedPair( String path, String nsURI ) { }
    public void OnNamedIndexed( String name, int lineNo, String lineText ) { }

    /// <summary>
    /// Current reply path, one "/"-prefixed segment per level, shared by the three path methods.
    /// </summary>
    private JsonBuffer pathBuffer = new JsonBuffer();
    /// <summary>
    /// The reply's top level is the root, so values at every depth below it can become outputs.
    /// </summary>
    private String rootPath = "/json";
    private String rootElement = "json";
    /// <summary>
    /// True while values have been set on the context since the last LF call.
    /// </summary>
    private bool hasData = false;
    /// <summary>
    /// First recorded error; once set, no further values are stored, and ExecuteDeleteItem throws
    /// it.
    /// </summary>
    internal System.Exception lastException = null;
  }
}
