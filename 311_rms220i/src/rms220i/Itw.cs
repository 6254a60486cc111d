/*
 * Adds one record to a campaign through the AddItemCampaign request. Oz runs the shared setup,
 * applies IHN.V to its keys, builds the body with d and posts it through the client returned by
 * rr. IG writes success and Id, or the error fields, back to the context and calls te. ItY and Its
 * override only rr, so they build the client with IDe.U.
 */
using System;
using EvdeFen.Sql;



namespace rms220i{
internal class Itw  :  ItA,RY,
ItN
{
 /// <summary>
 /// Placeholders: {0} is the campaign id, {1} the entity id, {2} the entity name. The values are
 /// inserted with XML escaping.
 /// </summary>
 private static string addItemCampaignTemplate = @"
  <soap:Body>
    <Execute xmlns=""http://schemas.microsoft.com/xrm/2011/Contracts/Services"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">
      <request i:type=""b:AddItemCampaignRequest"" xmlns:a=""http://schemas.microsoft.com/xrm/2011/Contracts"" xmlns:b=""http://schemas.microsoft.com/crm/2011/Contracts"">
        <a:Parameters xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic"">
          <a:KeyValuePairOfstringanyType>
            <c:key>CampaignId</c:key>
            <c:value i:type=""d:guid"" xmlns:d=""http://schemas.microsoft.com/2003/10/Serialization/"">{0}</c:value>
          </a:KeyValuePairOfstringanyType>
          <a:KeyValuePairOfstringanyType>
            <c:key>EntityId</c:key>
            <c:value i:type=""d:guid"" xmlns:d=""http://schemas.microsoft.com/2003/10/Serialization/"">{1}</c:value>
          </a:KeyValuePairOfstringanyType>
          <a:KeyValuePairOfstringanyType>
            <c:key>EntityName</c:key>
            <c:value i:type=""d:string"" xmlns:d=""http://www.w3.org/2001/XMLSchema"">{2}</c:value>
          </a:KeyValuePairOfstringanyType>
        </a:Parameters>
        <a:RequestId i:nil=""true"" />
        <a:RequestName>AddItemCampaign</a:RequestName>
      </request>
    </Execute>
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
      IHN.V( IHN.t  , this.v );
      IHN.V( IHN.cik  , this.v );
      IHN.V( IHN.W  , this.v );
      IHN.V( "_persist_serverversion"  , this.v );
      string body = this.d( );
      string url = context.th( IHN.Q  );
try
{
      // The client is created inside the try, so failures in rr are wrapped the same way as
      // request failures.
      IDe client = this.rr( );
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
      i.hr( "errorcoder" , response.t );
      i.hr( "errormessage" , response.H );
}
      i.te( );
}
 protected internal virtual string d( )
{
      string entityId = this.v.tq( IHN.t  );
      string entityName = this.v.tq( IHN.cik  );
      string campaignId = this.v.tq( IHN.W  );
      string template = Itw.addItemCampaignTemplate;
      string result ;
      string[] args = new string[3];
      // The values are read in the order entity id, name, campaign id, but are placed as campaign
      // id, entity id and entity name to match the template's {0}, {1} and {2}.
      args[0] = System.Security.SecurityElement.Escape( campaignId );
      args[1] = System.Security.SecurityElement.Escape( entityId );
      args[2] = System.Security.SecurityElement.Escape( entityName );
      result = AC.kL( template , args );
      return result; 
}
 protected internal virtual IDe rr( )
{
      IDe client = IDe.w( this.v , this.w( ) , this.M );
      return client; 
}
 /// <summary>
 /// IIK.E is given this object, as in ItC.
 /// </summary>
 protected internal virtual IIK w( )
{
      IIK handler = IIK.E( this );
      return handler; 
}
}
}
