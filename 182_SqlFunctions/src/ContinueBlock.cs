namespace SqlFunctions {

/// <summary>
/// Handles rsb:continue by ending the current pass of the enclosing loop.
/// </summary>
internal sealed class ContinueBlock : DirectiveBase {
    private ElementNode node;

    public ContinueBlock(ElementNode element) {
        this.node = element;
        if (element.Attributes != null && element.Attributes.ItemCount() != 0) {
            throw new ScriptSyntaxException("rsb:continue", "rsb:continue should not have any attributes.", this.node);
        }
    }

    public void Execute(RequestContext context) {
        context.NotifyObserver();
        context.SetResultCode(this.node.NodeIndex);
        throw new LoopBreakException(this.node);
    }
}
}
