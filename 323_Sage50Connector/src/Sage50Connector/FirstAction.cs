/*
 * Runs the children of an rsb:first element in order. The constructor allows it only under a
 * parent whose compiled handler is a CallAction or EnumAction, and only with no attributes.
 */
namespace Sage50Connector {
  class FirstAction : IExecutable {

    ScriptElement element;

    public FirstAction(ScriptElement element) {
      this.element=element;
      // The parent is compiled first so that its Handler is set before the type check.
      ElementCompiler.Compile(this.element.GetParent());
      if(!(this.element.GetParent().Handler is CallAction ||
	   this.element.GetParent().Handler is EnumAction))
	throw new ScriptException("rsb:first", "rsb:first can only be within rsb:call or rsb:enum.", this.element);
      if(element.Attributes != null && element.Attributes.GetCount() > 0) throw new ScriptException("rsb:first", "rsb:first should not have any attributes.", this.element);
    }

    public void Execute(ExecutionContext context) {
      context.CheckState();
      context.SetLine(this.element.Line);
      
      NodeIterator iterator=this.element.GetChildren().GetIterator();
      while(iterator.HasNext()) {
	ScriptElement child=(ScriptElement)iterator.Next();
	IExecutable action=(IExecutable)child.Handler;
	// Children without a compiled handler are skipped.
	if(action != null) {
	  action.Execute(context);
	}
      }
    }
  }
}
