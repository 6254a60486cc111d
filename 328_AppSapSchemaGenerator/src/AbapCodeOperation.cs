/*
 * Runs ABAP code by handing this operation's Properties to an AbapCodeRunner through the request
 * context, then replays the rows it has gathered. CollectRow adds each row it receives to a list,
 * and EmitRows walks that list after the run.
 */
namespace App.SapSchemaGenerator {
  class AbapCodeOperation : RfcTableBase, IMetadataReader, IRowReceiver {
    public string GetDescription() {
      TextBuilder info = new TextBuilder();
      info.oT("<rsb:info                     	desc='Executes the entered ABAP code.'>");
      info.oT("<input name='abapcode'         desc='The full text of the ABAP code.' required='true' />");
      info.oT("<input name='columnseparator'  desc='The single character column separator to use. Defaults to a comma.' default=',' />");
      info.oT("<input name='rowseparator'     desc='The row separator to use. Defaults to newline.' />");
      info.oT("<output name='column#' 	    	desc='Individual columns of data.'/>");
      info.oT("</rsb:info>");
      return info.ToString();
    }

    public void Execute(IRequestContext context) {
      InitializeConnection(context);
      // The list is cleared before the run so that rows from an earlier Execute on the same
      // instance do not appear in this result.
      rows.Clear();
      ((RequestRunner) context).a(new AbapCodeRunner(), Properties, this);
      EmitRows();
    }

    public void EmitRows() {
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
    /// This list holds rows between CollectRow and EmitRows and lives on the instance, which is why
    /// Execute clears it first.
    /// </summary>
    private ParamList rows = new ParamList();
  }
}
