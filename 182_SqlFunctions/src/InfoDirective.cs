/*
 * Handles an rsb:info element. The constructor reads the element's attributes into fields and
 * rebuilds them as an rsb:info markup string, appending the rendered text of its print children.
 * It then loads that string into an OperationDescriptor tied to the owning file. Apply notifies
 * the context's observer and records the element's index as the result code, and GetResult returns
 * the descriptor.
 */
namespace SqlFunctions {
    using System;
	
	/// <summary>Processes &lt;rsb:info&gt; tags.</summary>
	sealed class InfoDirective:DirectiveBase {
        private ElementNode node;
        private String description = "";
        private OperationDescriptor descriptor = null;
        private String keywords = "";
        private String title = "";
        private String treatAs = "list";
        private String url = "";
        private String properties = "";

        /// <summary>
        /// The prefixes desc, title and url match case-sensitively, so "description" sets
        /// description but "Title" is rejected. Treatas and keywords must match exactly in any
        /// case, and any name starting with prop in any case sets properties. Any other attribute
        /// throws. Unset fields keep their defaults, with treatAs as "list".
        /// </summary>
        public InfoDirective(ElementNode element) {
            node = element;

            int attributeCount = 0;
            CommandFactory.Create(node.GetParent());

            ArrayListEnumerator enumerator = node.Attributes.ToEnumerator();
            while (enumerator.HasMore()) {
                QualifiedAttribute attribute = (QualifiedAttribute)enumerator.NextItem();
                String name = attribute.GetLocalName();
                String value = attribute.GetValue();

                if (name.StartsWith("desc")) {
                    this.description = value;
                } else if (name.StartsWith("title")) {
                    this.title = value;
                } else if (name.StartsWith("url")) {
                    this.url = value;
                } else if (name.ToLower().Equals("treatas")) {
                    this.treatAs = value;
                } else if(name.ToLower().Equals("keywords")) {
                    this.keywords = value;
                } else if (name.ToLower().StartsWith("prop") ) {
                    this.properties = value;
                } else {
                    throw new ScriptSyntaxException("rsb:info",  "Attribute " + name + " is not recognized by Info keyword.", node);
                }
                attributeCount ++;
            }
            try {
                String str = "<rsb:info description=\"" + this.description + "\" keywords=\"" + this.keywords + "\" title=\"" + this.title + "\" treatas=\""
                    + this.treatAs + "\" url=\"" + this.url + "\" properties=\"" + this.properties + "\">";
                
                ObjectList children = node.GetChildren(); enumerator = children.ToEnumerator();
                while (enumerator.HasMore()) {
                    ElementNode child = (ElementNode)enumerator.NextItem();
                    if (child.UserData is PrintCommand) {
                        PrintCommand target = (PrintCommand)child.UserData;
                        // The child is marked literal before rendering so its text is taken as
                        // written; children whose UserData is not a PrintCommand add nothing.
                        target.IsLiteral = true;
                        str = str + target.RenderText(null);
                    }
                }
                str = str + "</rsb:info>";

                descriptor = new OperationDescriptor(EngineHelpers.GetFileNameResolved(node.Owner.cnu));
                descriptor.Load(str);
            } catch (ScriptException ex) {
                throw new ScriptSyntaxException("rsb:info", ex.GetMessage(), node);
            }
        }

        public void Apply(RequestContext context) {
            context.NotifyObserver();
            context.SetResultCode(node.NodeIndex);
        }

        public OperationDescriptor GetResult() {
            OperationDescriptor result = descriptor;
            return result;
        }
    }
}
