/*
 * Builds a DynamoDB CreateTable request from the connector's inputs, sends it, and turns the JSON
 * reply into outputs. ExecuteCreateTable stores the context and checks that related repeated
 * inputs line up. It then writes the body piece by piece, posts it, and hands the reply text to a
 * ResponseParser created with this object. EnterPathSegment, TrimPathSegment and
 * ProcessResponseBody share pathBuffer, hasData and lastException: the path grows and shrinks by
 * segment, values below /json/TableDescription are set on the context, and context.LF is called
 * when a new TableDescription begins and once more after parsing. Errors met in those callbacks
 * are kept in lastException and thrown only after the parse returns.
 */
using System;

namespace DynamoDbConnector
{
  class CreateTableOperation: DynamoDbConfigurator, IConnector, IDataCallbacks, IJsonHandler
  {
    /// <summary>
    /// Set at the start of ExecuteCreateTable and used later by the parsing callbacks to set values
    /// and call LF, so those callbacks rely on that method having run first.
    /// </summary>
    private ConnectorContext context;

    /// <summary>
    /// Returns one fixed markup string listing inputs and outputs. Input names ending in # are the
    /// ones ExecuteCreateTable reads per index with QY. Output names ending in # match the path
    /// plus "#" keys that ProcessResponseBody sets.
    /// </summary>
    public System.String GetDescription()
    {
      return "<rsb:info desc='Creates a table and its indexes.'>" + AmazonItemSearch.NamespaceDeclaration + 
        "<ns prefix='meta' name='http://www.melmetro.com/ns?meta/' />" + 
        "<input name=secretkey desc='The Amazon Web Services access key.' required=true source=aws_secretkey style='password' />" + 
        "<input name=accesskey desc='The Amazon Web Services secret key.' required=true source=aws_accesskey />" +
        ConnectorInfo.L + ConnectorInfo.r + 
        "<input name=tablename      desc='The name of the table to create. A minimum of 3 characters and maximum of 255 characters are allowed.' required='true' />" +
        "<input name=attributedefinitions_attributename#      desc='The name of an attribute or column to add to the table. Minimum length of 1, Maximum length of 255.' required='true' />" + 
        "<input name=attributedefinitions_attributetype#      desc='The type of attribute or column to add to the table. Enter S, N, or B for String, Number or Boolean.' required='true' values='S,N,B' />" + 
        "<input name=globalsecondaryindexes_indexname#                    desc='One or more global secondary indexes (the maximum is five, minimum is 1). The name of the global secondary index which  must be unique only within this table. Minimum length of 3, maximum of 255 characters.' />" + 
        "<input name=globalsecondaryindexes_keyschema#                    desc='The full KeySchema json structure, which consists of an array of attribute names and key types. There must be at least one entry here and a maximum of two.' />" + 
        "<input name=globalsecondaryindexes_projection#                   desc='The full Projection json structure, which represents attributes that are copied (projected) from the table into an index. These are in addition to the primary key attributes and index key attributes, which are automatically projected. A minimum of one projection object and a maximum of 20 are in the list.' />" + 
        "<input name=globalsecondaryindexes_provisionedthroughput_readcapacityunits#       desc='A long representing the maximum number of strongly consistent reads consumed per second before DynamoDB returns a ThrottlingException.' />" + 
        "<input name=globalsecondaryindexes_provisionedthroughput_writecapacityunits#      desc='A long representing the maximum number of strongly consistent writes consumed per second before DynamoDB returns a ThrottlingException.' />" + 
        "<input name=keyschema_attributename#          desc='The attribute name of a primary key for the schema. At least one is required, with a maximum of 2.' required='true' />" + 
        "<input name=keyschema_keytype#                desc='The type of key for a primary key for the schema. At least one is required, with a maximum of 2.' required='true' values='HASH,RANGE' />" + 
        "<input name=localsecondaryindexes_indexname#                    desc='One or more local secondary indexes (the maximum is five, minimum is 1). The name of the global secondary index which  must be unique only within this table. Minimum length of 3, maximum of 255 characters.' />" + 
        "<input name=localsecondaryindexes_keyschema#                    desc='The full KeySchema json structure, which consists of an array of attribute names and key types. There must be at least one entry here and a maximum of two.' />" + 
        "<input name=localsecondaryindexes_projection#                   desc='The full Projection json structure, which represents attributes that are copied (projected) from the table into an index. These are in addition to the primary key attributes and index key attributes, which are automatically projected. A minimum of one projection object and a maximum of 20 are in the list.' />" + 
        "<input name=provisionedthroughput_readcapacityunits       desc='A long representing the maximum number of strongly consistent reads consumed per second before DynamoDB returns a ThrottlingException.' required='true'/>" + 
        "<input name=provisionedthroughput_writecapacityunits      desc='A long representing the maximum number of strongly consistent writes consumed per second before DynamoDB returns a ThrottlingException.' required='true' />" + 
        "<input name=limit               desc='The maximim number of tables to return.' />" + 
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
        "<output name=attributedefinitions_attributename#                   desc='The name of an attribute on the table. This will be either a Primary Key, a Global Secondary Index, or a Local Secondary Index.' />" + 
        "<output name=attributedefinitions_attributetype#                   desc='The type of an attribute on the table. This will be either a Primary Key, a Global Secondary Index, or a Local Secondary Index..' />" + 
        "<output name=createdondatetime                                     desc='The date time when the table was created in UNIX epoch time.' />" + 
        "<output name=globalsecondaryindexes_indexname#                     desc='The name of the global secondary index.' />" + 
        "<output name=globalsecondaryindexes_indexsizebytes#                desc='The total size of the global secondary index, in bytes. DynamoDB updates this value approximately every six hours. Recent changes might not be reflected in this value.' />" + 
        "<output name=globalsecondaryindexes_indexstatus#                   desc='The current status of the global secondary index: CREATING, UPDATING, DELETING, ACTIVE.' />" + 
        "<output name=globalsecondaryindexes_itemcount#                     desc='The number of items in the global secondary index. DynamoDB updates this value approximately every six hours. Recent changes might not be reflected in this value.' />" + 
        "<output name=globalsecondaryindexes_provisionedthroughput_lastdecreasedatetime#           desc='The date and time of the last provisioned throughput decrease for this index.' />" + 
        "<output name=globalsecondaryindexes_provisionedthroughput_lastincreasedatetime#           desc='The date and time of the last provisioned throughput increase for this index.' />" + 
        "<output name=globalsecondaryindexes_provisionedthroughput_numberofdecreasestoday#         desc='The number of provisioned throughput decreases for this index during this UTC calendar day. For current maximums on provisioned throughput decreases, see Limits in the Amazon DynamoDB Developer Guide.' />" + 
        "<output name=globalsecondaryindexes_provisionedthroughput_readcapacityunits#              desc='The maximum number of strongly consistent reads consumed per second before DynamoDB returns a ThrottlingException. Eventually consistent reads require less effort than strongly consistent reads, so a setting of 50 ReadCapacityUnits per second provides 100 eventually consistent ReadCapacityUnits per second.' />" + 
        "<output name=globalsecondaryindexes_provisionedthroughput_writecapacityunits#             desc='The maximum number of writes consumed per second before DynamoDB returns a ThrottlingException.' />" + 
        "<output name=keyschema_attributename#                              desc='The name of a key attribute.' />" + 
        "<output name=keyschema_keytype#                                    desc='The type of key for a primary key for the schema.' />" + 
        "<output name=localsecondaryindexes_indexname#                      desc='The name of the local secondary index. The name must be unique among all other indexes on this table.' />" + 
        "<output name=provisionedthroughput_readcapacityunits               desc='A long representing the maximum number of strongly consistent reads consumed per second before DynamoDB returns a ThrottlingException.' />" + 
        "<output name=provisionedthroughput_writecapacityunits              desc='A long representing the maximum number of strongly consistent writes consumed per second before DynamoDB returns a ThrottlingException.' />" + 
        "<output name=tablename                                             desc='The name of the table that was created.' />" + 
        "<output name=*                  desc='Output varies depending on the &apos;query&apos; and the atttributes in the items retrieved.' />" +
        "</rsb:info>";
    }

    /// <summary>
    /// Runs the whole call: configure the HTTP request, validate and write the body, send it, parse
    /// the reply and report the outcome. Each validation throws the result of ExceptionFactory.j
    /// under the CreateTableException name before the body is handed to the request, so a mismatch
    /// in any group of repeated inputs stops the call early.
    /// </summary>
    public void ExecuteCreateTable( ConnectorContext e ) {
      this.context = e;
      // make the HTTP request
      HttpClientRequest httpHelper = new HttpClientRequest();
      httpHelper.A( this );

      // When this check is true, the context is handed to ApplyPlatformHttpClient and the request
      // is given the UsePlatformHTTPClient=true setting string; otherwise neither step runs.
      if ( ApiHelper.IsPlatformHttpClientUnsupported() ) {
        ApiHelper.ApplyPlatformHttpClient( e, null );
        httpHelper.rw( "UsePlatformHTTPClient=true" );
      }
      // ConfigureRequest comes from the DynamoDbConfigurator base class and receives both the
      // context and the request; the target header and the body are added after it.
      ConfigureRequest( e, httpHelper );

      // The x-amz-target header tells DynamoDB which action to run, so the body written below must
      // follow the CreateTable request shape.
      httpHelper.l( "x-amz-target: DynamoDB_20120810.CreateTable\r\n" );

      JsonBuffer json = new JsonBuffer();


      // The body is built as text in a fixed order. Each array element after the first starts with
      // a comma, so no comma trails: two attribute definitions give "{ ... }" followed by ",{ ...
      // }".
      json.Lh( "{\r\n" );
      // Names and types are paired by index, so the two inputs must give the same QJ value;
      // otherwise the call stops here.
      if ( e.QJ( "attributedefinitions_attributename" ) != e.QJ( "attributedefinitions_attributetype" ) )
      {
        throw ExceptionFactory.j("CreateTableException", "You must input an equal number of AttributeDefinitions_AttributeName and AttributeDefinitions_AttributeType.", new object[0]);
      }

      // AttributeDefinitions is always written and always closes with "]," because more members
      // follow it.
      json.Lh( "  \"AttributeDefinitions\": [\r\n" );
      for( int count = 0; count < e.QJ( "attributedefinitions_attributename" ); count++ ) {
        if ( count == 0 )
        {
          json.Lh( "    {\r\n" );
        }
        else
        {
          json.Lh( ",{\r\n" );
        }
        // Name and type both go through ApiHelper.yL before being placed after their JSON key,
        // unlike the key schema and projection text further down.
        json.Lh( "      \"AttributeName\": " + ApiHelper.yL( e.QY( "attributedefinitions_attributename", count ) ) + ",\r\n" );
        json.Lh( "      \"AttributeType\": " + ApiHelper.yL( e.QY( "attributedefinitions_attributetype", count ) ) + "\r\n" );
        json.Lh( "    }" );
      }
      json.Lh( "\r\n  ],\r\n" );



      // All five global index inputs are paired by index, so each of the four other QJ values must
      // equal the index-name value; any single mismatch throws.
      if ( !(e.QJ( "globalsecondaryindexes_indexname" ) == e.QJ( "globalsecondaryindexes_keyschema" ) && e.QJ( "globalsecondaryindexes_indexname" ) == e.QJ( "globalsecondaryindexes_projection" ) 
           && e.QJ( "globalsecondaryindexes_indexname" ) == e.QJ( "globalsecondaryindexes_provisionedthroughput_readcapacityunits" ) && e.QJ( "globalsecondaryindexes_indexname" ) == e.QJ( "globalsecondaryindexes_provisionedthroughput_writecapacityunits" ) ) ) {
        throw ExceptionFactory.j("CreateTableException", "An equal number of inputs for each of the GlobalSecondaryIndexes must be specified." , new object[0]);
      }

      // The GlobalSecondaryIndexes key and its "[" are written only on the first pass, so the
      // whole member is left out when the loop does not run.
      for ( int count = 0; count < e.QJ( "globalsecondaryindexes_indexname" ); count++ ) {
        if ( count == 0 )
        {
          json.Lh( "  \"GlobalSecondaryIndexes\": [\r\n" );
          json.Lh( "    {\r\n" );
        }
        else {
          json.Lh( ",{" );
        }
        json.Lh( "      \"IndexName\": " + ApiHelper.yL( e.QY( "globalsecondaryindexes_indexname", count ) ) + ",\r\n" );
        // Key schema and projection text is inserted exactly as given, followed by a comma, so
        // each entry must already be a full JSON member such as a KeySchema key with its array. A
        // bare array here would make the body invalid JSON.
        json.Lh( e.QY( "globalsecondaryindexes_keyschema", count ) + ",\r\n" );
        json.Lh( e.QY( "globalsecondaryindexes_projection", count ) + ",\r\n" );
        json.Lh( "      \"ProvisionedThroughput\": {\r\n" );
        // Throughput values are inserted unquoted, so they appear as JSON numbers and must be
        // numeric text.
        json.Lh( "        \"ReadCapacityUnits\": " + e.QY( "globalsecondaryindexes_provisionedthroughput_readcapacityunits", count ) + ",\r\n" );
        json.Lh( "        \"WriteCapacityUnits\": " + e.QY( "globalsecondaryindexes_provisionedthroughput_writecapacityunits", count ) + "\r\n" );
        json.Lh( "      }\r\n" );
        json.Lh( "    }" );
      }

      // This closing "]," matches the opening written only on the first loop pass, so it is
      // skipped under the same condition.
      if( ! (e.QJ( "globalsecondaryindexes_indexname" ) <= 0 ) ) {
        json.Lh( "\r\n  ],\r\n" );
      }

      // A QJ value above two for key schema names throws, since a table key has at most a HASH and
      // a RANGE part.
      if ( e.QJ( "keyschema_attributename" ) < 0 || e.QJ( "keyschema_attributename" ) > 2 ) {
        throw ExceptionFactory.j("CreateTableException", "At least one primary key must be specified and no more than two can be specified. If more keys are needed, insert them as GlobalSecondaryIndexes or LocalSecondaryIndexes." , new object[0]);
      }

      // Key names and key types are paired by index, so their QJ values must match.
      if ( e.QJ( "keyschema_attributename" ) != e.QJ( "keyschema_keytype" ) ) {
        throw ExceptionFactory.j("CreateTableException", "An equal number of primary attribute names and key types must be specified." , new object[0]);
      }
      // Unlike the index members, KeySchema is always written.
      json.Lh( "  \"KeySchema\": [\r\n" );
      for ( int count = 0; count < e.QJ( "keyschema_attributename" ); count++ ) {
        if ( count == 0 )
        {
          json.Lh( "    {\r\n" );
        }
        else {
          json.Lh( ",{" );
        }
        json.Lh( "      \"AttributeName\": " + ApiHelper.yL( e.QY( "keyschema_attributename", count ) ) + ",\r\n" );
        json.Lh( "      \"KeyType\": " + ApiHelper.yL( e.QY( "keyschema_keytype", count ) ) + "\r\n" );
        json.Lh( "    }" );
      }
      json.Lh( "\r\n  ],\r\n" );

      // Local indexes take no throughput inputs, so only name, key schema and projection are
      // compared.
      if ( !(e.QJ( "localsecondaryindexes_indexname" ) == e.QJ( "localsecondaryindexes_keyschema" ) && e.QJ( "localsecondaryindexes_indexname" ) == e.QJ( "localsecondaryindexes_projection" )) ) {
        throw ExceptionFactory.j("CreateTableException", "An equal number of inputs for each of the LocalSecondaryIndexes must be specified." , new object[0]);
      }

      for ( int count = 0; count < e.QJ( "localsecondaryindexes_indexname" ); count++ ) {
        if ( count == 0 )
        {
          json.Lh( "  \"LocalSecondaryIndexes\": [\r\n" );
          json.Lh( "    {\r\n" );
        }
        else {
          json.Lh( ",{" );
        }
        json.Lh( "      \"IndexName\": " + ApiHelper.yL( e.QY( "localsecondaryindexes_indexname", count ) ) + ",\r\n" );
        json.Lh( e.QY( "localsecondaryindexes_keyschema", count ) + ",\r\n" );
        // Projection is the last member of a local index entry, so it gets no trailing comma.
        json.Lh( e.QY( "localsecondaryindexes_projection", count ) + "\r\n" );
        json.Lh( "    }" );
      }

      if( ! (e.QJ( "localsecondaryindexes_indexname" ) <= 0 ) ) {
        json.Lh( "\r\n  ],\r\n" );
      }

      // Table throughput is read once per input with Qc rather than by index, and is inserted
      // unquoted like the index throughput.
      json.Lh( "  \"ProvisionedThroughput\": {\r\n" ) ;
      json.Lh( "    \"ReadCapacityUnits\": " + e.Qc( "provisionedthroughput_readcapacityunits" ) + ",\r\n" );
      json.Lh( "    \"WriteCapacityUnits\": " + e.Qc( "provisionedthroughput_writecapacityunits" ) + "\r\n" );
      json.Lh( "  },\r\n" );
      // TableName is the last member and has no trailing comma. Every earlier member ends with
      // ",", so the object stays well formed whichever optional index members were written.
      json.Lh( "  \"TableName\": " + ApiHelper.yL( e.Qc( "tablename" ) ) + "\r\n" );
      json.Lh( "}" );

      // This line is logged on every call; the full request body, like the response below, is
      // logged only at verbosity 3 or higher.
      LogRequest( e, "Creating a table at " + this.url, "", logFile );
      if (verbosity >= 3)
      {
        LogRequest( e, "REQUEST", "\r\n" + json.ToString(), logFile );
      }
      // The finished text reaches httpHelper.d only after every check above has passed.
      httpHelper.d( json.ToString() );

      try {
        httpHelper.rT( url );
      }
      catch( System.Exception exc ) {
        // When the call with url throws, the bytes from httpHelper.b() are decoded and passed to
        // SendJsonMessage. A non-empty result becomes the ServiceException message; otherwise the
        // caught exception's text from ApiHelper.tn is used.
        String errMessage = SendJsonMessage(ApiHelper.tI(httpHelper.b()));
        if ( !ApiHelper.IsNullOrEmpty( errMessage ) )
        {
          throw new ServiceException( errMessage );
        }
        throw new ServiceException( ApiHelper.tn(exc) );
      }
      // On success the same buffer is read again; this text is both logged and parsed.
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

      // After parsing, hasData being true means values were set since the last LF call, so LF is
      // called once more; a CallbackException there is kept and rethrown as a ServiceException. If
      // the callbacks recorded an error, that error is thrown instead and the pending values are
      // not passed on. With no error and nothing pending, the method returns without output.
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
    /// Reverses EnterPathSegment. chain.Length + 1 covers the segment plus the "/" written before
    /// it, so for "TableName" the value passed to pathBuffer.d is 10 less than pathBuffer.k(). An
    /// empty chain is skipped, matching EnterPathSegment, which adds nothing for an empty path.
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
    /// Appends "/" and the segment, then checks whether a new record starts. That happens when the
    /// buffer text read with StringUtil.R from offset 0 equals rootPath, the segment is rootElement
    /// and values are pending; LF is then called and hasData is cleared. A CallbackException here
    /// is stored rather than thrown so the parse can finish, and ExecuteCreateTable throws it
    /// afterwards.
    /// </summary>
    public void EnterPathSegment( String path )
    {
      if ( !path.Equals( "" ) )
      {
        pathBuffer.Lh( "/" + path );
      }

      if ( StringUtil.R( pathBuffer, 0 ).Equals( rootPath ) && path.Equals( rootElement ) && hasData )
      {
        try
        {
          context.LF();
        }
        catch ( CallbackException cE )
        {
          this.lastException = cE;
        }
        // Cleared even when LF failed, so the same values are not passed on a second time.
        hasData = false;
      }
    }

    /// <summary>
    /// Stores a value only when no error was recorded yet and both pathBuffer checks against
    /// rootPath pass. The bytes are decoded, given to StripQuotes and then ApiHelper.yU, and set
    /// under the BuildOutputPath name with "#" appended.
    /// </summary>
    public void ProcessResponseBody( byte[] data )
    {
      if ( lastException == null )
      {
        try
        {
          if ( pathBuffer.H( rootPath ) > -1 && pathBuffer.k() > rootPath.Length )
          {
            String stringData = ApiHelper.tI( data );
            String path = BuildOutputPath();
            context.QT( path + "#", ApiHelper.yU( StripQuotes(stringData) ) );
            hasData = true;
          }
        }
        catch ( System.Exception cE )
        {
          // Any exception is kept, and the check at the top then skips every later value of this
          // reply.
          this.lastException = cE;
        }
      }
    }

    /// <summary>
    /// Turns the path below the root into an output name. Reading from offset rootPath.Length + 1
    /// skips the root and the "/" after it, and any further "/" separators become "_". For example,
    /// /json/TableDescription/ProvisionedThroughput/ReadCapacityUnits gives
    /// ProvisionedThroughput_ReadCapacityUnits. A path no longer than rootPath gives an empty
    /// string.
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
    /// The remaining callbacks have empty bodies, so those events add nothing to the outputs.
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
    /// Current position in the reply, one "/"-prefixed segment per level entered; shared by the
    /// three path methods.
    /// </summary>
    private JsonBuffer pathBuffer = new JsonBuffer();
    /// <summary>
    /// Only values below this path become outputs, and their names drop this prefix.
    /// </summary>
    private String rootPath = "/json/TableDescription";
    /// <summary>
    /// Entering this segment while the path equals rootPath and values are pending triggers LF, so
    /// each TableDescription object becomes its own record.
    /// </summary>
    private String rootElement = "TableDescription";
    /// <summary>
    /// True while values have been set on the context since the last LF call.
    /// </summary>
    private bool hasData = false;
    /// <summary>
    /// First error from parsing or from a callback. Once set, ProcessResponseBody stores nothing
    /// more and ExecuteCreateTable throws it.
    /// </summary>
    internal System.Exception lastException = null;
  }
}
