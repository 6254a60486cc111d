namespace SqlFunctions
{
    /// <summary>
    /// Contains callbacks for the break tag
    /// </summary>
    internal sealed class BreakOperation : DirectiveBase
    {
        private ElementNode element;
        public BreakOperation(ElementNode element) {
            this.element = element;
            if (!(element.Attributes == null || element.Attributes.Jb() == 0)) {
                throw new ScriptSyntaxException("rsb:break", "rsb:break should not have any attributes.", this.element);
            }
        }

        /// <summary>
        /// Stops the current loop by throwing a break exception
        /// </summary>
        public void Execute(RequestContext context) {
            context.NotifyObserver();
            context.SetResultCode(this.element.NodeIndex);
            throw new BreakException(this.element);
        }
    }
}
