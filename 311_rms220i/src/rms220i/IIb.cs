/*
 * Removes one member from a list through a single RemoveMemberList Execute request sent to the
 * 2011 Organization service endpoint. Oz gets the client from the overridable rm, builds the body
 * with V and posts it. The handler from IIK.B has this object as its listener, so the outcome
 * arrives in IG as a single IIv. V stores the list id and entity id in fields that IG later
 * reports, so V must run before the response is handled.
 */
namespace rms220i {
    using System;

    internal class IIb: ItA, RY ,ItN  {


    public string Fl() {
      string result="";



      return result;
      }

    public void Oz(MxH context) {
            T(context);

            IHN.V(IHN.Q,this.v);
            IHN.V("_persist_serverversion",this.v);


            try
            {

            IDe client = rm();
            string url=this.v.tq(IHN.Q);

            string body=V();
             client.nJ(url+"/XRMServices/2011/Organization.svc",body);


            }
            catch(DY e) {
                throw;
            }
            catch(System.Exception exc) {
                throw IMv.H("CoreException",MqD.w(exc));
            }



    }

    protected internal virtual IDe rm() {
      IDe client=IDe.w(this.v,IIK.B(this),this.M);
      return client;
    }


        public  void IG(object result) {
      // The result is one IIv, not a list, so exactly one output row is written.
      IIv item=(IIv)result;
      if(item.a)
        {
          i.hr("success","true");
          // On success the Id column holds the list id and the entity id joined by a bar, for
          // example L|E.
          i.hr("Id",""+(AC.kL("{0}|{1}",this.O,this.d)));

        }
      else{
        i.hr("success","false");
        i.hr("errorcode",item.p);
        i.hr("errormessage",item.x);

      }
      i.te();
    }

    /// <summary>
    /// Set by V and read by IG; both stay empty until V runs.
    /// </summary>
    protected internal string d="";
    protected internal string O="";


    protected internal virtual string V() {
      this.O=this.v.tq("listid");
      this.d=this.v.tq("entityid");

      // Both ids are required; the list id is checked first.
      if(AC.OJ(this.O)){
        throw IMv.H("CoreException","The ListId_Id is null or empty");
      }
       if(AC.OJ(this.d)){
        throw IMv.H("CoreException","The EntityId_Id is null or empty");
      }

      // Slot {0} takes the list id and slot {1} the entity id, both typed as guid.
      string template =removeMemberListTemplate;
      string result = AC.kL(template, this.O ,this.d);

      return result;
    }

    public IIb(){}

    private static string removeMemberListTemplate = @"
  <soap:Body>
    <Execute xmlns=""http://schemas.microsoft.com/xrm/2011/Contracts/Services"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">
      <request i:type=""b:RemoveMemberListRequest"" xmlns:a=""http://schemas.microsoft.com/xrm/2011/Contracts"" xmlns:b=""http://schemas.microsoft.com/crm/2011/Contracts"">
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
        <a:RequestName>RemoveMemberList</a:RequestName>
      </request>
    </Execute>
  </soap:Body>
</soap:Envelope>";

    }
}
