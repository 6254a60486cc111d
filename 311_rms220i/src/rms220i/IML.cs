/*
 * Creates a batch of records through the 2011 Organization service endpoint. Oz checks the inputs,
 * and H builds one CreateRequest per row from ItA.x with a newly generated GUID as the id. The
 * client from the overridable IX posts the batch. The handler from P, made by IIK.P, has this
 * object as its listener and returns an IDx. IG turns that into one row per created item, or a
 * single failure row.
 */
namespace rms220i {
    using System;

    internal class IML: ItA, RY ,ItN  {

public string Fl() {
  string result="";






      return result;
      }


    public void Oz(MxH context) {
            T(context);
            IHN.V(IHN.Q,this.v);
            IHN.V("entitycount",this.v);
            IHN.P(IHN.e,this.v);

            IHN.P(IHN.Z,this.v);
            IHN.P("_persist_serverversion",this.v);


            try
            {
            string body=this.H(context);
            string url=this.v.tq(IHN.Q);

         
             IDe client = IX(this.P());
             client.nJ(url+"/XRMServices/2011/Organization.svc", body);
    

            }
            catch(DY e) {
                throw;
            }
            catch(System.Exception exc) {
                throw IMv.H("CoreException",MqD.w(exc));
            }


      
    }


    public void IG(object result) {
      IDx response=(IDx) result;
      // On success columns is shared across items: success and requestindex hold positions 0 and
      // 1, and each item's keys from D are placed from position 2 upward in enumeration order,
      // next to their values.
      if(response.c){
        MsK columns=new MsK();

        columns.a("success",0);
        columns.a("requestindex",1);

        for(int i=0;i < response.t.br() ; i++){
          MsC values=new MsC();
        	IDF item=response.t.hC(i);

          // The request index from item.O is converted through AC.R with 0 as its second argument.
          int index=AC.R(item.O,0);
          values.Add("true");
          values.Add(""+(index));
          int column=2;
          MsR keys=item.D.B();
          while(keys.kA()){
            string key=(string)keys.kG();
            columns.a(key,column);
            values.Add(item.D.i(key));
            column++;

          }

         
  
          MwY row=this.i.tk();
          row.tm(true);
          row.tz(columns);
          row.kW(values);
          this.i.te();
        }
      }
      else{
        // On failure a single row reports the error code, the message and the failing request
        // index.
        MsK columns=new MsK();
        columns.a("success",0);
        columns.a("errorcode",1);
        columns.a("errormessage",2);
        columns.a("requestindex",3);

       
        MsC values=new MsC();
        values.Add("false");
        values.Add(response.g);
        values.Add(response.a);
        values.Add(response.S);

        MwY row=this.i.tk();
        row.tm(true);
        row.tz(columns);
        row.kW(values);
        this.i.te();

      }


    }

    protected internal virtual IDe IX(IIK handler) {
      IDe client=IDe.w(this.v,handler,this.M);
      return client;
    }

    protected internal virtual IIK P() {
      IIK handler=IIK.P(this);

      return handler;
    }

    protected internal string H(MxH context) {
      int count=AC.R(this.v.tq("entitycount"),0);
  MCx builder=new MCx();

        for(int i=0;i < count ; i++){
          string entitySet=(string) this.v.bC(IHN.e,i);
          string data=(string) this.v.bC(IHN.Z,i);

        
          // Only the entity set is required; the data value is used even when it is empty.
          if(AC.OJ(entitySet)){
            throw IMv.H("CoreException","The EntitySet attribute is null or empty");
        }

            // Each row's id is a newly generated GUID rather than an input value.
            builder.kC(AC.kL(ItA.x ,entitySet,data,System.Guid.NewGuid().ToString(),"CreateRequest","Create"));
      }
      string requests=builder.ToString();
      string result=ItA.o(requests);

      return result;
    }


    public IML(){}

    }
}
