/*
 * Sends one AddMemberList request to the organization service. Oz runs the shared ItA setup,
 * applies IHN.V to the keys it needs, builds the body with rp and posts it through the client
 * returned by re. IG is the result callback: it writes either success and Id, or the error code
 * and message, back to the context, then calls te. Itj and Itq keep this flow and change only how
 * re builds the client.
 */
using System;
using EvdeFen.Sql;



namespace rms220i{
internal class ItC  :  ItA,RY,
ItN
{
 /// <summary>
 /// Placeholders: {0} is the list id and {1} the entity id. The values are inserted with XML
 /// escaping.
 /// </summary>
 private static string addMemberListTemplate = @"
  <soap:Body>
    <Execute xmlns=""http://schemas.microsoft.com/xrm/2011/Contracts/Services"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">
      <request i:type=""b:AddMemberListRequest"" xmlns:a=""http://schemas.microsoft.com/xrm/2011/Contracts"" xmlns:b=""http://schemas.microsoft.com/crm/2011/Contracts"">
        <a:Parameters xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic"">
          <a:KeyValuePairOfstringanyType>
            <c:key>ListId</c:key>
            <c:value i:type=""d:guid"" xmlns:d=""http://schemas.microsoft.com/2003/10/Serialization/"">{0}</c:value>
          </a:KeyValuePairOfstringanyType>
          <a:KeyValuePairOfstringanyType>
            <c:key>EntityId</c:key>
            <c:value i:type=""d:guid"" xmlns:d=""http://schemas.microsoft.com/2003/10/Serialization/"">{1}</c:value>
          </a:KeyValuePairOfstringanyType>
        </a:Parameters>
        <a:RequestId i:nil=""true"" />
        <a:RequestName>AddMemberList</a:RequestName>
      </request>
    </Execute>
  </soap:Body>
</soap:Envelope>";
 /// <summary>
 /// Returns an empty string.
 /// </summary>
 public  string Fl( ) 
{
      string result = "";
      return result; 
}
 public  void Oz( MxH context )
{
      this.T( context );
      IHN.V( IHN.Q  , this.v );
      IHN.V( "_persist_serverversion"  , this.v );
      IHN.V( IHN.lt  , this.v );
      IHN.V( IHN.t  , this.v );
      string body = this.rp( );
      string url = context.th( IHN.Q  );
      IDe client = this.re( );
try
{
      client.nJ( url + "/XRMServices/2011/Organization.svc" , body );
}
      catch ( DY ex )
      {
      throw;
}
      catch (System.Exception ex) {
      throw IMv.H( "CoreException" , MqD.w( ex ) );
}
}
 public  void IG( object result )
{
      // The result is cast to IDp, so any other object type throws here.
      IDp response = ( IDp)result;
      bool success = response.d;
      if( success  )
      {
      i.hr( "success" , "true" );
      i.hr( "Id" , response.V );
}
else {
      i.hr( "success" , "false" );
      i.hr( "errorcode" , response.t );
      i.hr( "errormessage" , response.H );
}
      i.te( );
}
 protected internal virtual IIK rX( )
{
      IIK handler = IIK.E( this );
      return handler; 
}
 protected internal virtual IDe re( )
{
      // Virtual so subclasses can use IDe.U instead of IDe.w with the same map, handler and
      // connection.
      IDe client = IDe.w( this.v , this.rX( ) , this.M );
      return client; 
}
 protected internal virtual string rp( )
{
      string listId = this.v.tq( IHN.lt  );
      string entityId = this.v.tq( IHN.t  );
      string template = ItC.addMemberListTemplate;
      string result ;
      string[] args = new string[2];
      // Both ids are XML-escaped because they land inside element text of the template, as {0} and
      // {1}.
      args[0] = System.Security.SecurityElement.Escape( listId );
      args[1] = System.Security.SecurityElement.Escape( entityId );
      result = AC.kL( template , args );
      return result; 
}
}
}
