/*
 * Deletes a batch of records through the 2011 Organization service endpoint. Oz checks the inputs
 * and R builds one DeleteRequest per row, then wraps the list with ItA.o. The client from the
 * overridable Iq posts the body. The handler from H is created with this object as its listener,
 * so parsed results come back through IG, which writes one output row per result.
 */
namespace rms220i {
    using System;

    internal class IID: ItA, RY ,ItN  {


public string Fl() {
  string result="";




      return result;
      }



    public void Oz(MxH context) {
            T(context);

            IHN.V(IHN.Q,this.v);
            IHN.V("_persist_serverversion",this.v);
            IHN.V("entitycount",this.v);
            IHN.P(IHN.t,this.v);
            IHN.P(IHN.e,this.v);



            try
            {
            string body= R(context);
            IIK handler=this.H();

         
            IDe client = Iq(handler);
            string url= this.v.tq(IHN.Q);
             client.nJ(url+"/XRMServices/2011/Organization.svc", body);
    

            }
            catch(DY e) {
                throw;
            }
            catch(System.Exception exc) {
                throw new DY("CoreException",MqD.w(exc),exc);
            }

    }

    protected internal virtual IDe Iq(IIK handler) {
      IDe client=IDe.w(this.v,handler,this.M);
      return client;
    }
    protected internal virtual string R(MxH context) {
      // A count of 0 leaves the loop empty, so ItA.o receives an empty string; with entitycount 2,
      // rows 0 and 1 each add one DeleteRequest.
      int count=AC.R(this.v.tq("entitycount"),0);
       MCx builder=new MCx();

        for(int i=0;i < count ; i++){
          string entitySet=(string) this.v.bC(IHN.e,i);
          string id=(string) this.v.bC(IHN.t,i);

    
            // Template slot {0} takes the entity set as LogicalName and slot {1} takes the id.
            builder.kC(AC.kL(IID.deleteRequestTemplate,entitySet,id));
          }
        string requests=builder.ToString();

       string result=ItA.o(requests);

      return result;
    }


    protected internal virtual IIK H() {
      IIK handler=IIK.a(this);

      return handler;
    }

    /// <summary>
    /// Called back with the handler's parsed results. Each IIv yields one row, with errorcode and
    /// errormessage set only for failures, and te is called once per item.
    /// </summary>
    public void IG(object result) {
        HNz<IIv> results =(HNz<IIv>)  result;
      for(int i=0;i < results .br() ; i++){
        
        IIv item =results.hC(i);
        if (item.a){
          this.i.hr("success","true");
        }
        else {

         this.i.hr("success","false");
         this.i.hr("errorcode",item.p);
         this.i.hr("errormessage",item.x);
        }
        this.i.te();
        
     }
   }


    public IID(){}


    private static string deleteRequestTemplate = @"
  <c:OrganizationRequest i:type=""a:DeleteRequest"">
    <a:Parameters>
      <a:KeyValuePairOfstringanyType>
        <b:key>Target</b:key>
        <b:value i:type=""a:EntityReference"">
          <a:Id>{1}</a:Id>
          <a:LogicalName>{0}</a:LogicalName>
          <a:RelatedEntities xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic""/>
        </b:value>
      </a:KeyValuePairOfstringanyType>
    </a:Parameters>
    <a:RequestId i:nil=""true"" />
    <a:RequestName>Delete</a:RequestName>
  </c:OrganizationRequest>";
    }
}
