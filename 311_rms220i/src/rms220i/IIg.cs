/*
 * Sends a batch of caller-supplied request fragments to the 2011 Organization service endpoint. Oz
 * checks the inputs, and R joins each row's IHN.Z value and wraps the result with ItA.o. The
 * client from the overridable Il posts it. The handler from i has this object as its listener, so
 * each parsed result comes back to IG as one output row.
 */
namespace rms220i {
    using System;

    internal class IIg: ItA, RY ,ItN  {

    public string Fl() {
  string result="";


      return result;
}
    public void Oz(MxH context) {
            T(context);

            IHN.V(IHN.Q,this.v);
            IHN.V("_persist_serverversion",this.v);
            IHN.V("entitycount",this.v);
            IHN.P(IHN.Z,this.v);


            try
            {
            string body=R();
            string url=this.v.tq(IHN.Q);
             IDe client = Il(i());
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
          base.i.hr("success","true");
        }
        else {

         base.i.hr("success","false");
         base.i.hr("errorcode",item.p);
         base.i.hr("errormessage",item.x);
        }
        base.i.te();

     }
   }



    protected internal virtual IDe Il(IIK handler) {
    IDe client=IDe.w(this.v,handler,this.M);
    return client;
    }



    protected internal virtual IIK i() {
    IIK handler=IIK.a(this);

    return handler;
    }


    protected internal virtual string R() {
      int count=AC.R(this.v.tq("entitycount"),0);
      MCx builder=new MCx();

        for(int i=0;i < count ; i++){
          string data=(string) this.v.bC(IHN.Z,i);

          // Row data is appended verbatim; nothing here inspects or changes it.
          builder.kC(data);
      }

      string requests=ItA.o(builder.ToString());

       string result=requests;

      return result;
    }



    public IIg(){}

    }
}
