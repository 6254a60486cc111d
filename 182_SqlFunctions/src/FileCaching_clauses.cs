/*
 * Defines the rsb:finally and rsb:first directives. Each constructor first creates its parent's
 * command and then checks that the parent is an allowed context, throwing ScriptSyntaxException
 * otherwise. Run notifies the observer, records the node index as the result code, and runs the
 * child directives in document order, skipping children without a command.
 */
using System; 

namespace SqlFunctions
{ 
internal sealed class FinallyBlock:DirectiveBase 
{
    private ElementNode  node;

    public FinallyBlock(ElementNode  node)
    {
        this.node = node;
        // The parent's command is created before the check, so the parent's UserData is in place
        // when it is inspected.
        CommandFactory.Create(this.node.GetParent());
        // The parent's namespace must be one of call, try, render or script.
        bool  allowed = (this.node.GetParent().GetNamespace().Equals("call") || (this.node.GetParent().GetNamespace().Equals("try") || (this.node.GetParent().GetNamespace().Equals("render") || this.node.GetParent().GetNamespace().Equals("script"))));
        if (!allowed)
            throw new ScriptSyntaxException("rsb:finally", ("rsb:finally is not allowed as a child of " + this.node.GetParent().GetLocalName()) + ".", this.node);
    }
    public void  Run(RequestContext  context)
    {
        context.NotifyObserver();
        context.SetResultCode(this.node.NodeIndex);
        var  children = this.node.GetChildren();
        for (ArrayListEnumerator  it = children.ToEnumerator(); (it.HasMore()); ) {
            var  child = (ElementNode )it.NextItem();
            var  directive = (DirectiveBase )child.UserData;
            if (directive != null)
                directive.Run(context);
        }
    }
}

internal sealed class FirstBlock:DirectiveBase 
{
    private ElementNode  node;

    public FirstBlock(ElementNode  node)
    {
        this.node = node;
        CommandFactory.Create(this.node.GetParent());
        // The check uses the command type stored on the parent, so only call and enum nodes
        // qualify.
        bool  allowed = (this.node.GetParent().UserData is CallNode || this.node.GetParent().UserData is EnumNode);
        if (!allowed)
            throw new ScriptSyntaxException("rsb:first", "rsb:first can only be within rsb:call or rsb:enum.", this.node);
        // A null attribute list counts the same as an empty one.
        allowed = node.Attributes == null || (node.Attributes.ItemCount() == 0);
        if (!allowed)
            throw new ScriptSyntaxException("rsb:first", "rsb:first should not have any attributes.", this.node);
    }
    public void  Run(RequestContext  context)
    {
        context.NotifyObserver();
        context.SetResultCode(this.node.NodeIndex);
        var  children = this.node.GetChildren();
        for (ArrayListEnumerator  it = children.ToEnumerator(); (it.HasMore()); ) {
            var  child = (ElementNode )it.NextItem();
            var  directive = (DirectiveBase )child.UserData;
            if (directive != null)
                directive.Run(context);
        }
    }
}
}
