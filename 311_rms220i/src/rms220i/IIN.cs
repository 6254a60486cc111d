/*
 * Updates a batch of records through the 2011 Organization service endpoint. Oz checks the inputs,
 * and B builds one request per row from the shared ItA.x template with UpdateRequest and Update.
 * The client from the overridable ID posts the batch. The handler from f has this object as its
 * listener, so results come back through IG as one output row each.
 */
namespace rms220i {
    using System;

    internal class IIN: ItA, RY ,ItN  {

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
            IHN.P(IHN.AU,this.v);
            IHN.P(IHN.Z,this.v);

            try
            {
            string body=B();
            string url=this.v.tq(IHN.Q);
             IDe client = ID(f());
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

    protected internal virtual IDe ID(IIK handler) {
      IDe client=IDe.w(this.v,handler,this.M);
      return client;
    }

    protected internal virtual IIK f() {
      IIK handler=IIK.a(this);

      return handler;
    }

    protected internal virtual string B() {
      int count=AC.R(this.v.tq("entitycount"),0);
      MCx builder=new MCx();

        for(int i=0;i < count ; i++){
          string entitySet=(string) this.v.bC(IHN.e,i);
          string id=(string) this.v.bC(IHN.AU,i);
          string data=(string) this.v.bC(IHN.Z,i);

          // Each row must have an entity set and an id; the first empty one throws before any
          // request is sent.
          if(AC.OJ(entitySet)){
            throw IMv.H("CoreException","The EntitySet attribute is null or empty");
        }
        if(AC.OJ(id)){
            throw IMv.H("CoreException","The Id attribute is null or empty");
        }

            // Same template and argument order as the create operation in IML, but the id comes
            // from IHN.AU rather than a new GUID.
            builder.kC(AC.kL(ItA .x,entitySet,data,id,"UpdateRequest","Update"));
        }

      string requests=builder.ToString();

       string result=ItA.o(requests);

      return result;
    }

    public IIN(){}

    }
}
