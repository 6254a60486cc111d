/*
 * Checks when it is built that the else element sits under a condition, match, call or restrict
 * parent and has no attributes. When run, it notifies the observer, records its node index as the
 * result code and runs its children's directives in order.
 */
namespace SqlFunctions {
/// <summary>
/// Handles the rsb:else element of a conditional element.
/// </summary>
internal sealed class ElseNode : DirectiveBase {
	private ElementNode mNode;

	public ElseNode(ElementNode node) {
		mNode = node;
		CommandFactory.Create(mNode.GetParent());

		object parent = mNode.GetParent().UserData;
		if(!(parent is ConditionTag || parent is MatchCommand || parent is CallNode || parent is RestrictDirective)) {
			throw new ScriptSyntaxException("rsb:else", "rsb:else can not be used here.", mNode);
		}

		if(!(node.Attributes == null || node.Attributes.ItemCount() == 0)) {
			throw new ScriptSyntaxException("rsb:else", "rsb:else should not have any attributes.", mNode);
		}
	}

	public void Execute(RequestContext context) {
		context.NotifyObserver();
		context.SetResultCode(mNode.NodeIndex);

		ObjectList children = mNode.GetChildren();
		for(ArrayListEnumerator en = children.ToEnumerator(); en.HasMore(); ) {
			ElementNode child = (ElementNode)en.NextItem();
			// Children with no directive in UserData are skipped.
			DirectiveBase directive = (DirectiveBase)child.UserData;
			if(directive != null) {
				directive.Execute(context);
			}
		}
	}
}
}
