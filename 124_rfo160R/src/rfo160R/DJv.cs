/*
 * DJv runs a named stored procedure. h copies the context inputs into bgv, adds the connection
 * object and hands bgv to Context.nl under Dgc.V(operationName). The custom report operation with
 * a reportFilter gets extra customReportPostData, which H builds from that filter; every other
 * operation passes bgv as it is.
 */
namespace rfo160R {
  class DJv : Dgc, DS {    
    public void h(DDX Context) {
      G(Context);

      iu.va(Context.bj(), this.bgv, false);      

      operationName = Context.by("operationname");

      bgv.gd("connectionobject", C);

      this.bgu.Clear();

      if (operationName.Equals("salesforceGetCustomReport") && iu.Up(this.bgv.bA("reportFilter")) == false) {
        bgv.gd("customReportPostData", this.H(bgv.bA("reportFilter")));
      }

      Context.nl(Dgc.V(operationName), this.bgv);
    }

    public string j(){
      DHJ text = new DHJ();
      text.wt("<rsb:info                     desc='Executes a stored procedure.'>");
      text.wt("<input name='operationname'   desc='The name of the operation being executed.' required='true' />");
      text.wt("<input name='*'               desc='Inputs may vary for various operations.' />");
      text.wt("<output name='id'             desc='Id of the returned entity.' />");
      text.wt("<output name='*'              desc='Entities may be returned with many values.' />");
      text.wt("</rsb:info>");
      
      var s = text.ToString();
      return s;
    }

    string operationName = "";
  }
}
