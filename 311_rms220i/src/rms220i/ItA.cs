/*
 * Shared base for the organization-service operations. T must run first, because it fills the
 * fields that later calls read: the context, its parameter map, the logging settings and the
 * connection. f and w copy a cookie collection into the jar kept in the connection's store under
 * "cookie". f works from the saved context, and w works from any connection it is given. S checks
 * the shape of a GUID string, and o fills the ExecuteMultiple template to build batched SOAP body
 * text.
 */
using System;
using System.Data;
using EvdeFen.Sql;



namespace rms220i{
internal class ItA 
{
 /// <summary>
 /// Context saved by T; f returns early while it is still null.
 /// </summary>
 protected internal MxH i ;
 /// <summary>
 /// Parameter map taken from context.tr() in T; subclasses read their request values from it.
 /// </summary>
 protected internal MwY v ;
 /// <summary>
 /// Log file name; it stays null unless the logfile setting passes the AC.OJ test in T.
 /// </summary>
 protected internal string chm  =  null;
 /// <summary>
 /// Verbosity parsed from the context by AC.R, with 2 passed as the fallback.
 /// </summary>
 protected internal int h  =  0;
 /// <summary>
 /// Connection cast from the context's "connection" item; subclasses pass it to IDe when they build
 /// clients.
 /// </summary>
 protected internal Cj M ;
 protected internal void T( MxH context )
{
      this.i = context;
      this.v = context.tr( );
      AC.hu( context.tt( ) , this.v , false );
      string tracing ;
      bool flag = AC.OJ( this.i.th( "logfile" ) );
      if( !( flag )  )
      {
  this.chm = this.i.th( "logfile" );
}
      this.h = AC.R( this.i.th( "verbosity" ) , 2 );
      tracing = this.v.tq( IHN.N  );
      // ItK.chr is static, so it is shared by all instances. It is set only by a T call that finds
      // it negative and gets a tracing value passing both AC checks. Later calls leave it
      // unchanged.
      flag = ItK.chr >= 0 || AC.OJ( tracing )|| !AC.sk( tracing );
      if( !( flag )  )
      {
      ItK.chr = AC.R( tracing , 0 );
}
      this.M = ( Cj)this.i.tt( "connection" );
}
 /// <summary>
 /// Copies each cookie name and value into the jar on the context's connection. Nothing happens in
 /// any of these cases: no context, zero cookies, no connection, or EnableCookies false (true is
 /// passed as its default).
 /// </summary>
 protected internal void f( MsK cookies )
{
      if( this.i == null|| cookies.T( ) == 0 )
      {
      return ;
}
      Cj connection = ( Cj)this.i.tt( "connection" );
      bool flag ;
      zq store;
      Itu  cookieJar;
      if( connection == null )
      {
      return ;
      }
      flag = connection.Jv( "EnableCookies" , true );
      if( flag  )
      {
      store = connection.Vb( );
      cookieJar = ( Itu )store.yI( "cookie"  );
      // An existing jar has FF called on it and is then reused; a missing one is replaced by a new
      // Itu. OC writes the jar back under the same "cookie" key that yI reads.
      if( !(cookieJar==null) )
      {
      cookieJar.FF( );

      }
else {
      cookieJar = new Itu( );
}
      MsR enumerator = cookies.B( );
      while( enumerator.kA( ) )
      {
      string name = ( string )enumerator.kG( );
      Object value = cookies.i( name );
      cookieJar.q.a( name , value );
      }
         store.OC( "cookie"  , cookieJar );
      }
}
 /// <summary>
 /// Same copy as f, but it takes the connection as an argument, so it needs no instance or saved
 /// context. An exception from FF on an existing jar is swallowed, so the new pairs are still
 /// added.
 /// </summary>
 public static  void w( Cj connection , MsK cookies )
{
      if( cookies.T( ) == 0 )
      {
      return ;
}
      bool flag ;
      zq store;
      Itu  cookieJar;
      if( connection == null )
      {
      return ;
      }
      flag = connection.Jv( "EnableCookies" , true );
      if( flag  )
      {
      store = connection.Vb( );
      cookieJar = ( Itu )store.yI( "cookie"  );
      if( !(cookieJar==null) )
      {
      try
{
      cookieJar.FF( );
}
      catch (System.Exception) {
      }
}
else {
      cookieJar = new Itu( );
}
      MsR enumerator = cookies.B( );
      while( enumerator.kA( ) )
      {
      string name = ( string )enumerator.kG( );
      Object value = cookies.i( name );
      cookieJar.q.a( name , value );
      }
         store.OC( "cookie"  , cookieJar );
      }
}
 /// <summary>
 /// Returns the text unchanged when it splits on "-" into five parts of lengths 8, 4, 4, 4 and 12.
 /// Otherwise it throws a CoreException. Input that AC.OJ flags returns the all-zero GUID string
 /// instead.
 /// </summary>
 protected internal static string S( string guid )
{
      string[] parts ;
      string result ;
      bool invalid = AC.OJ( guid );
      if( !( invalid )  )
      {
      parts = AC.tz( guid , "-" );
      // Example: "12345678-1234-1234-1234-123456789012" gives parts of lengths 8, 4, 4, 4 and 12,
      // so invalid stays false; "1234-5678" gives two parts and throws.
      invalid = parts.Length != 5 || parts[0].Length != 8 || parts[1].Length != 4 || parts[2].Length != 4 || parts[3].Length != 4 || !( parts[4].Length == 12 );
      if( !( invalid )  )
      {
      result = guid;
}
else {
      throw IMv.H( "CoreException" , "The new GUID {0} is illegal." , guid );
}
}
else {
      result = "00000000-0000-0000-0000-000000000000";
}
      return result; 
}
 /// <summary>
 /// Inserts the requests text as is into placeholder {0} of O, so it must already be XML. The
 /// result starts at &lt;soap:Body&gt; but ends with &lt;/soap:Envelope&gt;, so it is not a
 /// complete envelope on its own.
 /// </summary>
 protected internal static string o( string requests )
{
      string template = ItA.O;
      string result ;
      string[] args = new string[1];
      args[0] = requests;
      result =  AC.kL( template , args );
      return result; 
}
 /// <summary>
 /// One entity request fragment: {0} logical name, {1} attribute XML, {2} id, {3} request type
 /// after "a:", {4} request name. It uses the a, b, c and i prefixes before declaring them, so it
 /// only parses inside a body like O that declares them.
 /// </summary>
 protected internal static string x = @"
  <c:OrganizationRequest i:type=""a:{3}"">
    <a:Parameters>
      <a:KeyValuePairOfstringanyType>
        <b:key>Target</b:key>
        <b:value i:type=""a:Entity"">
          <a:Attributes xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic"" xmlns:b=""http://schemas.microsoft.com/xrm/2011/Contracts"">
{1}
          </a:Attributes>
          <a:EntityState i:nil=""true""/>
          <a:FormattedValues xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic""/>
          <a:Id>{2}</a:Id>
          <a:LogicalName>{0}</a:LogicalName>
          <a:RelatedEntities xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic""/>
        </b:value>
      </a:KeyValuePairOfstringanyType>
    </a:Parameters>
    <a:RequestId i:nil=""true"" />
    <a:RequestName>{4}</a:RequestName>
  </c:OrganizationRequest>";
 /// <summary>
 /// Same as x, plus {5} placed between Id and LogicalName.
 /// </summary>
 protected internal static string b = @"
  <c:OrganizationRequest i:type=""a:{3}"">
    <a:Parameters>
      <a:KeyValuePairOfstringanyType>
        <b:key>Target</b:key>
        <b:value i:type=""a:Entity"">
          <a:Attributes xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic"" xmlns:b=""http://schemas.microsoft.com/xrm/2011/Contracts"">
{1}
          </a:Attributes>
          <a:EntityState i:nil=""true""/>
          <a:FormattedValues xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic""/>
          <a:Id>{2}</a:Id>
          {5}
          <a:LogicalName>{0}</a:LogicalName>
          <a:RelatedEntities xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic""/>
        </b:value>
      </a:KeyValuePairOfstringanyType>
    </a:Parameters>
    <a:RequestId i:nil=""true"" />
    <a:RequestName>{4}</a:RequestName>
  </c:OrganizationRequest>";
 protected internal static string O = @"
 <soap:Body>
   <Execute xmlns=""http://schemas.microsoft.com/xrm/2011/Contracts/Services"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">
     <request i:type=""a:ExecuteMultipleRequest"" xmlns:a=""http://schemas.microsoft.com/xrm/2011/Contracts"">
       <a:Parameters xmlns:b=""http://schemas.datacontract.org/2004/07/System.Collections.Generic"">
         <a:KeyValuePairOfstringanyType>
           <b:key>Requests</b:key>
           <b:value i:type=""c:OrganizationRequestCollection"" xmlns:c=""http://schemas.microsoft.com/xrm/2012/Contracts"">{0}
           </b:value>
         </a:KeyValuePairOfstringanyType>
         <a:KeyValuePairOfstringanyType>
           <b:key>Settings</b:key>
           <b:value i:type=""c:ExecuteMultipleSettings"" xmlns:c=""http://schemas.microsoft.com/xrm/2012/Contracts"">
             <c:ContinueOnError>false</c:ContinueOnError>
             <c:ReturnResponses>true</c:ReturnResponses>
           </b:value>
         </a:KeyValuePairOfstringanyType>
       </a:Parameters>
       <a:RequestId i:nil=""true""/>
       <a:RequestName>ExecuteMultiple</a:RequestName>
     </request>
   </Execute>
 </soap:Body>
</soap:Envelope>";
 /// <summary>
 /// Runs the requests in {1}, then a PublishXml request. In the escaped ParameterXml, {2} names the
 /// element and {2}s its wrapper. For example, "webresource" unescapes to
 /// &lt;webresources&gt;&lt;webresource&gt;{0}&lt;/webresource&gt;&lt;/webresources&gt;.
 /// </summary>
 protected internal static string U = @"  <soap:Body>
    <Execute xmlns=""http://schemas.microsoft.com/xrm/2011/Contracts/Services"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">
      <request i:type=""a:ExecuteMultipleRequest"" xmlns:a=""http://schemas.microsoft.com/xrm/2011/Contracts"">
        <a:Parameters xmlns:b=""http://schemas.datacontract.org/2004/07/System.Collections.Generic"">
          <a:KeyValuePairOfstringanyType>
            <b:key>Requests</b:key>
            <b:value i:type=""c:OrganizationRequestCollection"" xmlns:c=""http://schemas.microsoft.com/xrm/2012/Contracts"">
              {1}
              <c:OrganizationRequest i:type=""d:PublishXmlRequest"" xmlns:d=""http://schemas.microsoft.com/crm/2011/Contracts"">
                <a:Parameters>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>ParameterXml</b:key>
                    <b:value i:type=""e:string"" xmlns:e=""http://www.w3.org/2001/XMLSchema"">&lt;importexportxml&gt;&lt;{2}s&gt;&lt;{2}&gt;{0}&lt;/{2}&gt;&lt;/{2}s&gt;&lt;/importexportxml&gt;</b:value>
                  </a:KeyValuePairOfstringanyType>
                </a:Parameters>
                <a:RequestId i:nil=""true"" />
                <a:RequestName>PublishXml</a:RequestName>
              </c:OrganizationRequest>
            </b:value>
          </a:KeyValuePairOfstringanyType>
          <a:KeyValuePairOfstringanyType>
            <b:key>Settings</b:key>
            <b:value i:type=""c:ExecuteMultipleSettings"" xmlns:c=""http://schemas.microsoft.com/xrm/2012/Contracts"">
              <c:ContinueOnError>false</c:ContinueOnError>
              <c:ReturnResponses>true</c:ReturnResponses>
            </b:value>
          </a:KeyValuePairOfstringanyType>
        </a:Parameters>
        <a:RequestId i:nil=""true"" />
        <a:RequestName>ExecuteMultiple</a:RequestName>
      </request>
    </Execute>
  </soap:Body>
</soap:Envelope>";
}
}
