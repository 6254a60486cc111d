/*
 * Runs the child actions of an rsb:finally element in document order. The constructor compiles the
 * parent first and accepts only a call, try, render or script parent, so a misplaced element fails
 * when the script is compiled.
 */
using System;

namespace Sage50Connector {
  class FinallyAction : IExecutable {

    ScriptElement element;

    public FinallyAction(ScriptElement element) {
      this.element=element;
      ElementCompiler.Compile(this.element.GetParent());
      if(!this.element.GetParent().GetLocalName().Equals("call") && !this.element.GetParent().GetLocalName().Equals("try") &&
	 !this.element.GetParent().GetLocalName().Equals("render") && !this.element.GetParent().GetLocalName().Equals("script"))
	throw new ScriptException("rsb:finally", "rsb:finally is not allowed as a child of " +
		     this.element.GetParent().GetQualifiedName() + ".", this.element);
    }

    public void Execute(ExecutionContext context) {
      // The element's line is recorded on the context before any child runs.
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
