/*
 * Creates one entity record with the Create operation. Oz runs the shared setup, applies IHN.V to
 * its keys, builds the body with j and posts it with nW through the client returned by IA. IG
 * writes success and Id, or the error code and message, back to the context. Itg and Itx keep this
 * flow and override only IA.
 */
using System;
using System.Data;
using EvdeFen.Sql;



namespace rms220i{
internal class ItF  :  ItA,RY,
ItN
{
 private static string createTemplate = @"
  <soap:Body>
      <Create xmlns=""http://schemas.microsoft.com/xrm/2011/Contracts/Services"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">
         <entity xmlns:b=""http://schemas.microsoft.com/xrm/2011/Contracts"">
            <b:Attributes xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic"">
{1}
            </b:Attributes>
            <b:EntityState i:nil=""true""/>
            <b:FormattedValues xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic""/>
            <b:Id>{2}</b:Id>
            <b:LogicalName>{0}</b:LogicalName>
            <b:RelatedEntities xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic""/>
         </entity>
      </Create>
   </soap:Body>
</soap:Envelope>";
 public  string Fl( ) 
{
      string result = "";
      return result; 
}
 public  void Oz( MxH context )
{
      this.T( context );
      IHN.V( IHN.Q  , this.v );
      IHN.V( IHN.e  , this.v );
      IHN.V( "_persist_serverversion"  , this.v );
      IHN.V( IHN.Z  , this.v );
      // The handler comes from IIK.i, whereas ItC and Itw build theirs with IIK.E.
      IIK handler = this.g( );
      IDe client = this.IA( handler );
      string url = context.th( IHN.Q  );
try
{
      string body = this.j( context );
      client.nW( url + "/XRMServices/2011/Organization.svc" , body );
}
      catch ( DY ex )
      {
      throw;
}
      catch (System.Exception ex) {
      throw IMv.V( "CoreException" , MqD.w( ex ) , ex );
}
}
 public  void IG( object result )
{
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
 protected internal string j( MxH context )
{
      string entityName = context.th( IHN.e  );
      string attributes = context.th( IHN.Z  );
      // S returns a well-formed id unchanged, the all-zero GUID string when the value is missing,
      // and throws otherwise.
      string id = ItA.S( context.th( IHN.Y  ) );
      string template = createTemplate;
      string result ;
      string[] args = new string[3];
      args[0] = System.Security.SecurityElement.Escape( entityName );
      // Attributes are inserted without escaping because they fill <b:Attributes>; the value must
      // already be well-formed XML.
      args[1] = attributes;
      args[2] = id;
      result = AC.kL( template , args );
      return result; 
}
 protected internal virtual IDe IA( IIK handler )
{
      IDe client = IDe.w( this.v , handler , this.M );
      return client; 
}
 protected internal virtual IIK g( )
{
      IIK handler = IIK.i( this );
      return handler; 
}
}
}
