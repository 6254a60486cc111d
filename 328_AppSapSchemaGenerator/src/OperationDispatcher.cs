/*
 * Runs one of five named operations for the request and replays its rows. Execute maps
 * operationname to an operation object by exact, case-sensitive comparison and clears the shared
 * rows list. It then runs the operation through the request context with Properties and this
 * receiver. After the run, EmitResults walks the rows that CollectRow stored.
 */
using System;

namespace App.SapSchemaGenerator {
  class OperationDispatcher : RfcTableBase, IMetadataReader, IRowReceiver {

    public string GetDescription() {
      TextBuilder info = new TextBuilder();
      info.oT("<rsb:info                     	desc='Executes the entered ABAP code.'>");
      info.oT("<input name='operationname'    desc='The name of the operation to call.' required='true' />");
      info.oT("<input name='*'                desc='All inputs are passed directly to the op.'/>");
      info.oT("<output name='*'                desc='All outputs are returned from the op.' />");
      info.oT("</rsb:info>");
      return info.ToString();
    }

    public void Execute(IRequestContext context) {
      InitializeConnection(context);
      IMetadataReader op=null;
      string operationName = context.Cv("operationname");
      // Any name other than these five leaves op null when it is handed to the runner.
      if (operationName.Equals("sapFunctionCall")) {
        op=new RfcFunctionCaller();
      } else if (operationName.Equals("sapFunctionInfo")) {
        op=new FunctionInfoReader();
      } else if (operationName.Equals("sapFunctionSearch")) {
        op=new FunctionSearchOperation();
      } else if (operationName.Equals("sapListQueries")) {
        op=new ListQueriesProcedure();
      } else if (operationName.Equals("sapTestSapConnection")) {
        op=new TestConnectionProcedure();
      }
      rows.Clear();
      ((RequestRunner) context).a(op, Properties, this);
      EmitResults();
    }

    public void EmitResults() {
      for (int i = 0; i < rows.F(); i++) {
        RowArgs row = (RowArgs)rows.V(i);
        RowArgs output = ((IRowFactory)Context.ou()).H();
        output.B(row.t());
        Context.oq();
      }
    }

    public void CollectRow(IDataRow row) {
      RowArgs entry = ((IRowFactory)row).H();
      rows.Add(entry);
    }

    /// <summary>
    /// Rows are kept on the instance between CollectRow and EmitResults, which is why Execute
    /// clears them before each run.
    /// </summary>
    private ParamList rows = new ParamList();
  }
}
