/*
 * Upserts a batch of records through the 2011 Organization service endpoint. Oz checks the inputs,
 * j(this.v) builds one request per row from the ItA.b template, and the client from the
 * overridable Iu posts the batch. The handler comes from j(), an overload with the same name, and
 * has this object as its listener, so each result returns through IG as one output row.
 */
namespace rms220i {
    using System;

    internal class IIs: ItA, RY ,ItN  {

 public string Fl() {
   string result="";



      return result;
      }

    public void Oz(MxH context) {
            T(context);

            IHN.V(IHN.Q,this.v);
            IHN.V("_persist_serverversion",this.v);
            IHN.V("entitycount",this.v);
            IHN.P(IHN.e,this.v);
            IHN.P(IHN.Z,this.v);
            IHN.P(IHN.lV,this.v);


            try
            {
            // j with an argument builds the body; j without one creates the handler.
            string body=j(this.v );
            string url=this.v.tq(IHN.Q);

             IDe client = Iu(j());
             client.nJ(url+"/XRMServices/2011/Organization.svc", body);

            }
            catch(DY e) {
                throw;
            }
            catch(System.Exception exc) {
                throw IMv.H("CoreException",MqD.w(exc));
            }
    }
    public  void IG(object result) {

      HNz<IIv> results = (HNz<IIv>) result;
      for(int i=0;i < results.br() ; i++){

        IIv item=results.hC(i);
        if (item.a)
        {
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

    protected internal virtual IDe Iu(IIK handler) {
      IDe client=IDe.w(this.v,handler,this.M);
      return client;
    }
    protected internal virtual IIK j() {
      IIK handler=IIK.a(this);
      return handler;
    }


    protected internal string j(MwY input ) {
       int count=AC.R(input.tq("entitycount"),0);
      string result="";

        for(int i=0;i < count ; i++){
          // The id passes through ItA.S before use, unlike the other batch operations, which use
          // the raw value.
          string  id=ItA.S((string) input.bC(IHN.t,i));
          string entitySet=(string) input.bC(IHN.e,i);
          string data=(string) input.bC(IHN.Z,i);
          string keyData=(string) input.bC(IHN.lV,i);

        
           // Requests are joined by string concatenation; with entitycount 0 the wrapped list is
           // empty.
           result+=  this.BuildUpsertRequest(entitySet,id,data,keyData);

      }

      string requests=ItA.o(result);

       result=requests;

      return result;
    }

    private string BuildUpsertRequest(string entitySet,string id,string data,string keyData){
           string template=  ItA.b;

            // Argument order: entity set, data, id, UpsertRequest, Upsert, then the key data in a
            // sixth slot.
            string result=AC.kL(template ,entitySet,data,id,"UpsertRequest","Upsert",keyData);

      return result;
    }




    public IIs(){}

    }
}
