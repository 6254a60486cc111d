/*
 * Removes one item from a campaign through a single RemoveItemCampaign Execute request sent to the
 * 2011 Organization service endpoint. Oz gets the client from the overridable rv, builds the body
 * with N and posts it. The handler from IIK.B has this object as its listener, so the outcome
 * reaches IG as a single IIv. N keeps the campaign id and entity id in fields that IG reports, so
 * N must run before the response is handled.
 */
namespace rms220i {
    using System;



    internal class IIj: ItA, RY ,ItN  {

          public string Fl() {
      string result="";


      return result;
      }

    public void Oz(MxH context ) {
            T(context);

            IHN.V(IHN.Q,this.v);
            IHN.V("_persist_serverversion",this.v);


            try
            {

         
            // The client is created before the body, so rv has already run when a missing id is
            // reported.
            IDe client = rv();

         
              string body=this.N();
            string url=this.v.tq(IHN.Q);
             client.nJ(url+"/XRMServices/2011/Organization.svc",body);
    

            }
            catch(DY e) {
                throw;
            }
            catch(System.Exception exc) {
                throw IMv.H("CoreException",MqD.w(exc));
            }


      
    }

        public  void IG(object result) {
      IIv item=(IIv)result;
      if(item.a)
        {
          i.hr("success","true");
          // On success the Id column holds the campaign id and the entity id joined by a bar, for
          // example C|E.
          i.hr("Id",""+(AC.kL("{0}|{1}",this.I,this.J)));

        }
      else{
        i.hr("success","false");
        i.hr("errorcode",item.p);
        i.hr("errormessage",item.x);

      }
      i.te();
    }

    protected internal virtual IDe rv() {
      IDe client=IDe.w(this.v,IIK.B(this),this.M);
      return client;
      }

    protected internal string J="";

    protected internal string I="";


    protected internal virtual string N() {
      this.I=this.v.tq("campaignid");
      this.J=this.v.tq("entityid");

      // The entity id is checked before the campaign id, so when both are empty the entity id
      // error is the one raised.
      if(AC.OJ(this.J)){
        throw IMv.H("CoreException","The EntityId is null or empty.");
      }
       if(AC.OJ(this.I)){
        throw IMv.H("CoreException","The CampaignId_Id is null or empty.");
      }

      // Slot {0} takes the campaign id and slot {1} the entity id.
      string template =removeItemCampaignTemplate;
      string result = AC.kL(template, this.I ,this.J);

      return result;
    }

        public IIj(){}

    private static string removeItemCampaignTemplate = @"
  <soap:Body>
    <Execute xmlns=""http://schemas.microsoft.com/xrm/2011/Contracts/Services"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">
      <request i:type=""b:RemoveItemCampaignRequest"" xmlns:a=""http://schemas.microsoft.com/xrm/2011/Contracts"" xmlns:b=""http://schemas.microsoft.com/crm/2011/Contracts"">
        <a:Parameters xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic"">
          <a:KeyValuePairOfstringanyType>
            <c:key>CampaignId</c:key>
            <c:value i:type=""d:guid"" xmlns:d=""http://schemas.microsoft.com/2003/10/Serialization/"">{0}</c:value>
          </a:KeyValuePairOfstringanyType>
          <a:KeyValuePairOfstringanyType>
            <c:key>EntityId</c:key>
            <c:value i:type=""d:guid"" xmlns:d=""http://schemas.microsoft.com/2003/10/Serialization/"">{1}</c:value>
          </a:KeyValuePairOfstringanyType>
        </a:Parameters>
        <a:RequestId i:nil=""true"" />
        <a:RequestName>RemoveItemCampaign</a:RequestName>
      </request>
    </Execute>
  </soap:Body>
</soap:Envelope>";
    }
}
