/*
 * Assigns records to a user or team through the 2011 Organization service endpoint. Oz checks the
 * inputs, and c builds one AssignRequest per row and wraps them with the ItA.O format. The client
 * from the overridable Ip posts the batch. The handler is made by IIK.a with this object as its
 * listener, so results arrive in IG, which writes table-style rows whose columns grow once a
 * failure is seen.
 */
namespace rms220i {
    using System;

    internal class IIH: ItA, RY ,ItN  {


public string Fl() {
 // Returns null, unlike the sibling operations, which return an empty string.
 string result=null;



  return result;
}
    public void Oz(MxH context) {
            T(context);
            IHN.V(IHN.Q,this.v);

            IHN.V("entitycount",this.v);
            IHN.P(IHN.t,this.v);
            IHN.P(IHN.e,this.v);
            IHN.P(IHN.Am,this.v);
            IHN.P(IHN.AO,this.v);

            try
            {
            string body=c(context);
            string url=this.v.tq(IHN.Q);

         
             IDe client = Ip(IIK.a(this));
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
      // The column map is shared by every row of this call: errorcode and errormessage are added
      // at positions 1 and 2 only when the first failure appears, and they stay for all later
      // rows.
      MsK columns=new MsK();
        columns.a("success",0);

      HNz<IIv> results = (HNz<IIv>) result;
      for(int i=0;i < results.br() ; i++){
        MsC values=new MsC();
        IIv item=results.hC(i);
        if (item.a)
        {
            // Success values are written with a capital T, unlike the lowercase flags of the
            // sibling operations.
            values.Add("True");
        }
        else {
          if(!columns.ContainsKey("errorcode")){
              columns.a("errorcode",1);
          }
          if( !columns.ContainsKey("errormessage")){
              columns.a("errormessage",2);
          }

            values.i(0, "False");
            values.i(1,item.p);
            values.i(2,item.x);
        }
        MwY row=this.i.tk();
        row.tm(true);
        row.tz(columns);
        row.kW(values);
        this.i.te();

      }
    }

    protected internal virtual IDe Ip(IIK handler) {
    IDe client=IDe.w(this.v,handler,this.M);
    return client;
    }


    protected internal string c(MxH context) {
      MCx builder=new MCx();
      int count=AC.R(this.v.tq("entitycount"),0);

        for(int i=0;i < count ; i++){
          string id=(string) this.v.bC(IHN.t,i);
          string entitySet=(string) this.v.bC(IHN.e,i);
          string assigneeId=(string) this.v.bC(IHN.Am,i);
          string assigneeType=(string) this.v.bC(IHN.AO,i);
     

      // The assignee type is mapped per row: user becomes systemuser and team stays team. Any
      // other value throws while the body is being built, before anything is sent, even if earlier
      // rows were valid.
      if(AC.tx(assigneeType,"user")){
        assigneeType="systemuser";
      }
      else if(AC.tx(assigneeType,"team")){
        assigneeType="team";
      }
      else{
        throw IMv.H("CoreException","Input a value of User or Team for the assignee type.");
      }

            // Slots: {0} is the record id, {1} the entity set, {2} the assignee id and {3} the
            // mapped assignee type.
            builder.kC(AC.kL(  @"              <c:OrganizationRequest i:type=""d:AssignRequest"" xmlns:d=""http://schemas.microsoft.com/crm/2011/Contracts"">
                <a:Parameters>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>Target</b:key>
                    <b:value i:type=""a:EntityReference"">
                      <a:Id>{0}</a:Id>
                      <a:LogicalName>{1}</a:LogicalName>
                      <a:Name i:nil=""true"" />
                    </b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>Assignee</b:key>
                    <b:value i:type=""a:EntityReference"">
                      <a:Id>{2}</a:Id>
                      <a:LogicalName>{3}</a:LogicalName>
                      <a:Name i:nil=""true"" />
                    </b:value>
                  </a:KeyValuePairOfstringanyType>
                </a:Parameters>
                <a:RequestId i:nil=""true"" />
                <a:RequestName>Assign</a:RequestName>
              </c:OrganizationRequest>
",id,entitySet,assigneeId,assigneeType));
      }

      // Unlike the other batch operations, this one wraps the list by formatting it into ItA.O
      // rather than by calling ItA.o.
      string requests=AC.kL(ItA.O ,builder.ToString());
      string result=requests;

      return result;
    }




    public IIH(){}

    }
}
