using System.Text;
using App.Pairs;

namespace MelmeTro
{
  namespace GmailadoOps
  {

    /// <summary>
    /// Base class for procedures. The Operation input names the call to run, and subclasses adjust
    /// inputs and outputs through the two Impl hooks.
    /// </summary>
    public class StoredProcedures : RSBOperation, RSBCallback
    {

      protected internal RSBContext context;
      protected internal string operationName;

      /// <summary>
      /// Returns info about this RSB.  The XML document returned includes inputs and outputs, giving the caller a clear description of what can be expected by using these controls.
      /// </summary>
      /// <returns>A string containing a well-formed XML document.</returns>
      public string Info()
      {
        StringBuilder sb = new StringBuilder();
        sb.Append("<rsb:info                     desc='Performs the desired stored procedure, after first setting up the connection.'>");
        sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
        sb.Append("<output name='id'             desc='Id of the returned entity.' />");
        sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
        sb.Append("</rsb:info>");
        return sb.ToString();
      }

      public void Exec(RSBContext ctx)
      {
        operationName = "";
        context = ctx;
        RSBItem inputItem = ctx.CreateItem();
        inputItem.CopyFrom(ctx.GetInputItem());

        operationName = ctx.GetInput("Operation");
        Connection.SetupConnection(ctx, inputItem);
        // The hook runs after connection setup, so subclasses can change connection-derived
        // attributes before the call.
        ExecImpl(inputItem);        

        ctx.Call(operationName, inputItem, this);

      }

      internal virtual protected void ExecImpl(RSBItem inputItem)
      {
      }

      public void FireItem(RSBItem rsbi)
      {
        // Subclass reshaping must finish before the item is pushed.
        FireItemImpl(rsbi);
        context.PushItem();
      }

      internal virtual protected void FireItemImpl(RSBItem rsbi)
      {
      }

     
    }
  }
}
