using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Data;
namespace SqlFunctions
{
	/// <summary>
	/// The set command sets an attribute of an item, the namespace of an item, or copies an item into another.
	/// </summary>
    class SetTag : DirectiveBase
    {
        /**
         * The item name specified in the command.
		 * If no item was specified it's null.
		 */
        private AttributeValue item;

		/**
		 * If the command is to set an attribute, this is the attribute name specified in the command.
		 * Otherwise it's null.
		 */
        private AttributeValue attr;
		
		/**
		 * If the command is to set an attribute this is the value of the attribute specified in the command.
		 * Otherwise it's null.
		 */
        protected internal AttributeValue value;
		
        /**
         * If the command is to set the namespace of an item this is the value namespace.
		 * Otherwise it's null.
		 */
        private AttributeValue ns;
		
		/**
		 * If the command is to copy an item to another then this is the source.
		 * Otherwise it's null.
		 */
        private AttributeValue copyFrom;

        protected internal ElementNode element;

		/// <summary>
		/// Creates a set command based on the set tag
		/// </summary>
		/// <param name="cmd"></param>
        public SetTag(ElementNode cmd)
        {
            element = cmd;
            String attr = null;
			String attrVal = null;
			String val = null;
			String namespc = null;
			String source = null;

			// Extract and process the parameters and attributes of the tag
			int i = 0;
            // HasMore() is used as the loop condition, so it must be true while items remain;
            // NextItem() advances the enumerator, and the counter i is never read.
            for (ArrayListEnumerator e = element.Attributes.ToEnumerator(); e.HasMore(); i++)
            {
                QualifiedAttribute att = (QualifiedAttribute)e.NextItem();
                String name = att.GetLocalName();
                String v = att.GetValue();
                if (name.Equals("item"))
                {
                    // The "item" attribute is held in the local named attr and passed to Load as
                    // its item argument, so the local names do not match the parameters they feed.
                    attr = v;
                }
                else if (name.Equals("attr"))
                {
                    attrVal = v;
                }
                else if (name.Equals("value"))
                {
                    val = v;
                }
                else if (name.Equals("ns"))
                {
                    namespc = v;
                }
                else if (name.Equals("copyfrom"))
                {
                    source = v;
                }
                else
                    throw new ScriptSyntaxException(TagName(), "Unknown attribute \"" + name + "\".", element);
            }

			// Load the command into the class properties for execution.
            Load(attr, attrVal, val, namespc, source);
        }

		/// <summary>
		/// Creates a set command from the given parameters
		/// </summary>
        public SetTag(String item, String attr, String val, String ns, String source)
        {
            // This constructor never assigns element, so every AttributeValue it builds and every
            // ScriptSyntaxException it raises is given a null element.
            Load(item, attr, val, ns, source);
        }

		/// <summary>
		/// Load the value of the various command properties
		/// </summary>
		/// <param name="item">Name of item to set </param>
		/// <param name="attr">Attribute to set on the item</param>
		/// <param name="val">Value to set on the attribute</param>
		/// <param name="ns">Namespace to set on the item</param>
		/// <param name="source">If set, the item specified here is copied into the item</param>
        private void Load(String item, String attr, String val, String ns, String source)
        {
            // Each parameter is wrapped only when present, so a field left null means that part of
            // the command was not given, and later steps test for null to decide what to do.
            if (item != null)
                this.item = new AttributeValue(item, element);

            if (attr != null)
                this.attr = new AttributeValue(attr, element);

			if (val != null)
				value = new AttributeValue(val, element);

			if (ns != null)
				this.ns = new AttributeValue(ns, element);

			if (source != null)
				copyFrom = new AttributeValue(source, element);

            // At least one of attr or item is required, so setting only ns or copyfrom also needs
            // item; otherwise there is nothing to name the target.
            if (this.attr == null && this.item == null)
                throw new ScriptSyntaxException(TagName(), "The 'attr' or the 'item' parameter  must be specified.", element);

            // copyfrom copies into a whole item, so it cannot be combined with attr.
            if (copyFrom != null && this.attr != null)
                throw new ScriptSyntaxException(TagName(), "You cannot copy an item into an attribute.", element);
        }
		
		/// <summary>
		/// Executes the set command.
		/// 
		/// Sets an item or attribute as specified in the command.
		/// </summary>
		/// <param name="ctx"></param>
        public void Execute(RequestContext ctx)
        {
            // Observer notification and the result code come first, so the node index is recorded
            // before any set step can throw.
            ctx.NotifyObserver();
			ctx.SetResultCode(element.NodeIndex);
            ApplySet(this, ctx);
        }

        public static void ApplySet(SetTag cmd, RequestContext ctx)
        {
			//The item in which we are going to set the attribute or item value
            DataItem par = null;
			
			// Get the current item if no item is specified
            if (cmd.item != null)
            {
                // The named item is created if it is missing, so setting an attribute on a new
                // item needs no earlier declaration.
                par = ctx.GetOrCreateItem(cmd.item.Evaluate(ctx));
            }
            else
                par = ctx.GetTopMeta();

            String attr = null;

			// Get the name of the attribute to set
            if (cmd.attr != null)
                attr = cmd.attr.Evaluate(ctx);

			// If an attribute was specified set its value
            if (attr != null)
            {
				// Get the value we are going to set
                String val = cmd.GetValue(ctx);

                // Only the first dot splits the name: "a.b.c" sets attribute "b.c" on item "a".
                int i = attr.IndexOf(".");
                // The item can be named in only one way per command, so an item parameter together
                // with a dotted attr is rejected rather than picking one.
                if (cmd.item != null && i != -1)
                    throw new ScriptSyntaxException(cmd.TagName(), "You can either specify an item name using the item parameter or as part of the attr not both. Item parameter specified is " + cmd.item.Evaluate(ctx) + " and attr parameter specified is " + attr + ".", cmd.element);

				// If the attribute is nested in an item we need to get to that item, and set the value on the attribute
                if (i != -1)
                {
                    // The dotted form overrides par, which was resolved from the item parameter or
                    // the top item, and its item is created when missing.
                    String itemName = attr.Substring(0, (i) - (0));
                    DataItem item = ctx.GetOrCreateItem(itemName);
                    item.SetAttribute(attr.Substring(i + 1), val);
                }
                else
                    par.SetAttribute(attr, val);

            }
			
			// If a namespace has been set then convert the namespace name to correct format and set it on the item
            if (cmd.ns != null)
            {
                // The namespace is added to par, the item from the item parameter or the top item,
                // even when the attribute went to a dotted item.
                NamespaceDeclaration nsp = new NamespaceDeclaration(cmd.ns.Evaluate(ctx));
                if (nsp != null)
                    par.AddHashAttribute(nsp.Prefix, nsp.NamespaceUri);
                else
					throw new ScriptSyntaxException(cmd.TagName(), "Invalid namespace: " + cmd.ns.Evaluate(ctx), cmd.element);
            }
			
			// If copyfrom has been specified then copy that item to the item in which we are setting an attribute
            if (cmd.copyFrom != null)
            {
                // Unlike the target, the source is looked up and not created, so a missing source
                // is an error.
                DataItem sourceitem = ctx.GetItem(cmd.copyFrom.Evaluate(ctx));
                if (sourceitem == null)
                    throw new ScriptSyntaxException(cmd.TagName(), "The item " + cmd.copyFrom.Evaluate(ctx) + " does not exist.", cmd.element);
                // The copy runs after the attribute and namespace steps, so copied content is
                // applied last on the target.
                par.CopyFrom(sourceitem, true);
            }
        }

        protected internal virtual String TagName()
        {
            String name = "rsb:set";
            return name;
        }


		/// <summary>
		/// Gets the value of the attribute to set, either from the value parameter or from the output of the commands inside the tag.
		/// </summary>
		/// <param name="ctx"></param>
		/// <returns></returns>
        protected internal virtual String GetValue(RequestContext ctx)
        {
            // With neither a value attribute nor an element this returns "", so the attribute is
            // set to an empty string.
            String val = "";
            if (value == null && element != null)
            {   
				//Redirect the output into a buffer used to save the value temporarily
                StreamWrapper currentWriter = null;
                // The try/finally puts back the caller's output even when a child command throws,
                // so later output is not lost into the buffer.
                try
                {
                    MemoryOutputStream buffer = new MemoryOutputStream();

					//switch to the new output
                    currentWriter = ctx.GetParentOutput();
                    // Child output goes into the buffer, which becomes the value, instead of going
                    // to the client.
                    ctx.SetParentOutput((StreamWrapper)buffer);
					
					//Execute all the commands in our command block
                    ObjectList cmdBlock = element.GetChildren();
                    ArrayListEnumerator enumerator = cmdBlock.ToEnumerator();
                    while (enumerator.HasMore())
                    {
                        ElementNode node = (ElementNode)enumerator.NextItem();
                        // Children with no directive in UserData, such as plain text nodes, are
                        // skipped here.
                        DirectiveBase cmd = (DirectiveBase)node.UserData;
                        if (cmd != null)
                        {
                            cmd.Execute(ctx);
                        }
                    }

					//get the result
                    val = ConversionHelper.DecodeNullTerminated(buffer.ToByteArray());
                }
                finally
                {
                    ctx.SetParentOutput(currentWriter);
                }
            }
            else if (value != null)
            {
                val = value.Evaluate(ctx);
            }
            return val;
        }

    }
	
	/// <summary>
	/// The setc command sets the value of the attribute to the contents of the tag e.g. <rsb:setc attr="name">xxx</rsb:setc>
	/// </summary>
    sealed class SetTextTag : SetTag
    {
        public SetTextTag(ElementNode cmd) : base(cmd)
        {
        }

        protected internal override String TagName()
        {
            String name = "rsb:setc";
            return name;
        }

        protected internal override String GetValue(RequestContext ctx)
        {
            String val = "";
            if (value == null && element != null)
			{
				// setc takes the raw tag content without running child commands, so markup inside
				// the tag is kept as text.
				val = element.GetContent();
			}
            else if (value != null)
            {
                // An explicit value is used through ToString() and not Evaluate(ctx), which is how
                // SetTag uses it.
                val = value.ToString();
            }
            String result = val;
            return result;
        }
    }

	/// <summary>
	/// The setm command sets several attributes of an item at a time, one per line of its contents e.g.
	///	       one = xxx
	///	       two = "yyyy"
	/// </summary>
    sealed class SetMultilineTag : DirectiveBase
    {
        private String itemName;
        private String ns;
        private String code;
        private ElementNode element;

        public SetMultilineTag(ElementNode cmd)
        {
            element = cmd;
            String item = null;
            // The content is read once here; it is the list of name=value lines that runs on each
            // Execute.
            String code = element.GetContent();
            String ns = null;
            int i = 0;

            for (ArrayListEnumerator e = element.Attributes.ToEnumerator(); e.HasMore(); i++)
            {
                QualifiedAttribute att = (QualifiedAttribute)e.NextItem();
                String attr = att.GetLocalName();
                String v = att.GetValue();
                if (attr.Equals("item"))
                {
                    item = v;
                }
                else if (attr.Equals("ns"))
                {
                    ns = v;
                }
                else
                    throw new ScriptSyntaxException("rsb:setm", "Unknown attribute \"" + attr + "\".", element);
            }
            Load(item, code, ns);
        }

        /// <summary>
        /// Load the value of the parameters to be used when executing this command.	
        /// </summary>
        /// <param name="item">Item on which to set the attributes</param>
        /// <param name="code">Lines of name=value pairs to set</param>
        /// <param name="ns">Namespace to set on the item</param>
        private void Load(String item, String code, String ns)
        {
            this.itemName = item;
            this.code = code;
            this.ns = ns;
        }

        public void Execute(RequestContext ctx)
        {
            ctx.NotifyObserver();
            ctx.SetResultCode(element.NodeIndex);
			// Execute the command
            ApplyCode(this, ctx);
        }

		/// <summary>
		/// Sets the specified attributes using the specified code, optionally applied to the specified namespace
		/// </summary>
		/// <param name="cmd">Contains the item, the code and the namespace if any</param>
		/// <param name="ctx">The context in which the attributes are set</param>
        public static void ApplyCode(SetMultilineTag cmd, RequestContext ctx)
        {
			//Split the code based on the new line
            String[] parts = CoreHelpers.SplitByString(cmd.code, "\r\n");
            // Each line is run as its own set command, so the lines before a failing one have
            // already been applied.
            if (parts != null)
            {
                for (int i = 0; i < parts.Length; i++)
                {
                    String part = parts[i];
                    // Ignore empty lines.
                    if (CoreHelpers.IsNullOrEmpty(part))
                        continue;
					
					// Get name and value from the name=value
                    int j = part.IndexOf("=");
                    // A line with no "=" or with "=" first, which leaves no name, is rejected.
                    if (j <= 0)
                        throw new ScriptSyntaxException("rsb:setm", "Invalid set code: \"" + part + "\".", cmd.element);

                    // Only the first "=" splits, so "a = x=y" sets a to "x=y".
                    String item = part.Substring(0, (j) - (0)).Trim();
					
					// The value can be specified in line or using ''' .......'''  (allowing multiple lines). 
                    String val = part.Substring(j + 1).Trim();
                    // A ''' value spans lines: following lines are joined with CRLF and the outer
                    // loop's i moves past them, until one ends with '''. If none does, the rest of
                    // the content becomes the value.
                    if (val.StartsWith("'''"))
                    {
                        val = val.Substring(3);
                        while (!(val.EndsWith("'''")) && i < parts.Length - 1)
                        {
                            val = val + "\r\n" + parts[i += 1];
                        }
                        if (val.EndsWith("'''"))
                        {
                            val = val.Substring(0, (val.Length - 3) - (0));
                        }
                    }
                    else if (val.StartsWith("\""))
                    {
                        // Only one leading quote and one trailing quote are removed; an unclosed
                        // quote keeps the rest as the value.
                        val = val.Substring(1);
                        if (val.EndsWith("\""))
                        {
                            val = val.Substring(0, (val.Length - 1) - (0));
                        }
                    }
                    try
                    {
                        // Each line goes through SetTag rules, so "x.y = v" with an item attribute
                        // also fails the item-or-dotted check.
                        SetTag.ApplySet(new SetTag(cmd.itemName, item, val, cmd.ns, null), ctx);
                    }
                    catch (ScriptException e)
                    {
                        // Errors are rewrapped with the failing line so the script author can see
                        // which pair failed.
                        throw new ScriptSyntaxException("rsb:setm", "Failed to execute set code: \"" + part + "\". Error: " + CoreHelpers.GetExceptionMessage(e), cmd.element);
                    }
                }
            }
        }

    }

	/// <summary>
	/// The throw command sends an error to the client
	/// 
	///        e.g. throw code="4" message="some error description"
	///		   details="some error details"
	/// </summary>
	sealed class ThrowTag : DirectiveBase
	{
		private AttributeValue code;
		private AttributeValue details;
		private AttributeValue message;
		private ElementNode element;
		
		public ThrowTag(ElementNode cmd)
		{
			element = cmd;
			int i = 0;
			for (ArrayListEnumerator e = element.Attributes.ToEnumerator(); e.HasMore(); i++)
			{
				QualifiedAttribute att = (QualifiedAttribute)e.NextItem();
				String attr = att.GetLocalName();
				String v = att.GetValue();
				if (attr.Equals("code"))
				{
					code = new AttributeValue(v, element);
				}
				else if ((attr.StartsWith("desc")) || (attr.StartsWith("mes")))
				{
					message = new AttributeValue(v, element);
				}
				else if (attr.StartsWith("details"))
				{
					details = new AttributeValue(v, element);
				}
				else
					throw new ScriptSyntaxException("rsb:throw", "Unknown attribute " + attr + ".", element);
            }
            
            // code is required, while message and details default to empty strings, so Execute can
            // always evaluate all three.
            if (code == null)
                throw new ScriptSyntaxException("rsb:throw", "Attribute code must be specified.", element);
			
			if (message == null)
				message = new AttributeValue("", element);

			if (details == null)
				details = new AttributeValue("", element);
		}

		public void Execute(RequestContext ctx)
		{
			ctx.NotifyObserver();
			ctx.SetResultCode(element.NodeIndex);

			// Create a new exception with the code, message, and details specified. 
			ScriptSyntaxException ex = new ScriptSyntaxException(code.Evaluate(ctx), message.Evaluate(ctx), element);
			ex.SetFullMessage(details.Evaluate(ctx));
			
			// Throw the error to the client
			throw ex;
		}
	}

	/// <summary>
	/// The try command executes set of commands specified in a block and if an exception occurs,
	/// passes it to the catch blocks; the commands of a finally block are always executed. 
	/// 
	/// Example:
	/// <rsb:try>
	///		<!-- Commands to be executed here -->
	/// <rsb:catch>
	///		<!-- Commands that are executed if an exception occurs -->
	/// </rsb:catch>
	/// <rsb:finally>
	///		<!-- Commands that MUST be executed even if an exception occurs -->	
	/// </rsb:finally>
	/// </rsb:try>
	/// </summary>
	sealed class TryTag : DirectiveBase, IChildBinder
	{
		private ObjectList catches;
		private ElementNode element;
		private FinallyBlock finallyBlock = null;

		public TryTag(ElementNode cmd)
		{
			element = cmd;
			catches = new ObjectList();
			// Attributes are rejected because the try block's behaviour comes only from its child
			// catch and finally blocks.
			if ((cmd.Attributes != null) && (cmd.Attributes.ItemCount() != 0))
			{
				throw new ScriptSyntaxException("rsb:try", "rsb:try should not have any attributes.", element);
			}
		}

		public void Execute(RequestContext ctx)
		{
			ctx.NotifyObserver();
			ctx.SetResultCode(element.NodeIndex);
			try
			{
				ObjectList cmdBlock = element.GetChildren();
				for (ArrayListEnumerator enumerator = cmdBlock.ToEnumerator(); enumerator.HasMore(); )
				{
					ElementNode node = (ElementNode)enumerator.NextItem();
					DirectiveBase cmd = (DirectiveBase)node.UserData;
					if (cmd != null)
					{
						cmd.Execute(ctx);
					}
				}
			}
			catch (ScriptException ex)
			{
				// Script errors go to the catch blocks unchanged.
				HandleException(ex, ctx);
			}
			catch (Exception ex)
			{
				// Any other exception is wrapped with the "system" code so catch blocks can match
				// on a code.
				ScriptException ex1 = new ScriptException("system", CodedException.MessageOf(ex));
				HandleException(ex1, ctx);
			}
			finally
			{
				// finally runs after catch handling, even when no catch handled the error and it
				// is thrown again.
				if (finallyBlock != null)
					finallyBlock.Run(ctx);
			}
		}

        private void HandleException(ScriptException ce, RequestContext ctx)
        {
            
            bool handledException = false;
            // Catch blocks run in document order; each one gets the exception, and the first that
            // reports it handled stops the search.
            for (int i = 0; i < catches.ItemCount(); i++)
            {
                CatchBlock cap = (CatchBlock)catches.ItemAt(i);
                cap.SetException(ce);
                cap.Execute(ctx);
                if ((handledException = cap.IsHandled()))
                    break;
            }
            // Depending on whether this exception handled throw exception if not handled
            if (!handledException)
                throw ce;
        }

        public void AddChild(ElementNode node)
        {
            // Catch and finally children are detached from the element so that Execute's loop over
            // children does not run them as normal commands.
            if (node.UserData is CatchBlock)
            {
                element.RemoveChild(node);
                catches.Append(node.UserData);
            }
            else if (node.UserData is FinallyBlock)
            {
                if (finallyBlock == null)
                    finallyBlock = (FinallyBlock)node.UserData;
                else
                    throw new ScriptSyntaxException("rsb:script", "rsb:finally can not be repeated within a rsb:script section.", element);
                element.RemoveChild(node);
            }

        }
    }

	/// <summary>
	/// The unset command removes an attribute or a namespace from an item, or clears an item
	/// </summary>
    sealed class UnsetTag : DirectiveBase
    {
        internal String attrName;
        internal DataItem target = null;
        private AttributeValue attr;
        private ElementNode element;
        private AttributeValue item;
        private AttributeValue ns;

        public UnsetTag(ElementNode cmd)
        {
            element = cmd;
            int i = 0;
            for (ArrayListEnumerator e = element.Attributes.ToEnumerator(); e.HasMore(); i++)
            {
                QualifiedAttribute att = (QualifiedAttribute)e.NextItem();
                String attr = att.GetLocalName();
                String v = att.GetValue();
                if (StringComparer.OrdinalIgnoreCase.Compare(attr, "item") == 0)
                {
                    item = new AttributeValue(v, element);
                }
                else if (StringComparer.OrdinalIgnoreCase.Compare(attr, "attr") == 0)
                {
                    this.attr = new AttributeValue(v, element);
                }
                else if (StringComparer.OrdinalIgnoreCase.Compare(attr, "ns") == 0)
                {
                    ns = new AttributeValue(v, element);
                }
                else
                    throw new ScriptSyntaxException("rsb:unset", "Unknown attribute \"" + attr + "\".", element);
            }
        }

        public void Execute(RequestContext ctx)
        {
            ctx.NotifyObserver();
            ctx.SetResultCode(element.NodeIndex);

			// Get the item to work on
            if (item != null)
            {
                // FindItem does not create the item, so target may be null, and the final step
                // then does nothing.
                target = ctx.FindItem(item.Evaluate(ctx));
			}
            else
                target = ctx.GetTopMeta();

			// If attribute was specified then extract the item name and attribute name.
            if (attr != null)
            {
                attrName = attr.Evaluate(ctx);
                int i;
                // A dotted attr overrides any item parameter, and only the first dot splits the
                // name.
                if ((i = attrName.IndexOf(".")) != -1)
                {
                    target = ctx.FindItem(attrName.Substring(0, (i) - (0)));
                    attrName = attrName.Substring(i + 1);
                }
            }

			// Remove the namespace if any
            if (ns != null && target != null)
            {
                // The namespace is removed only when the target item exists.
                NamespaceDeclaration nsp = new NamespaceDeclaration(ns.Evaluate(ctx));
                if (nsp != null)
                    target.RemoveHashAttribute(nsp.Prefix, nsp.NamespaceUri);
                else
                    throw new ScriptSyntaxException("rsb:unset", "Invalid namespace declaration: " + ns.Evaluate(ctx), element);
            }
			
			// Remove the attribute or clear the item
            if (target != null)
            {
                if (attrName != null)
                {
                    // The attribute name is handed to SelectAttributes on the target.
                    target.SelectAttributes(attrName);
                }
                else if (item != null)
                {
                    // Names starting with "_" cannot be cleared; only item clearing is checked,
                    // not attribute removal.
                    if (item.Evaluate(ctx).StartsWith("_"))
                        throw new ScriptSyntaxException("rsb:unset", "You cannot delete an item whose name start with _ :" + item.Evaluate(ctx), element);
                    ctx.ClearItem(item.Evaluate(ctx));
                }
            }
        }
    }

	/// <summary>
	/// The validate command validates that an item contains a value. If not it will send an error to the client.
	/// </summary>
    sealed class ValidateTag : DirectiveBase
    {
        protected internal AttributeValue item = null;
		
		protected internal AttributeValue attr = null;
		
        protected internal AttributeValue code = null;
		
        protected internal AttributeValue message = null;
		
        protected internal ElementNode element;

        public ValidateTag(ElementNode cmd)
        {
            element = cmd;
            for (ArrayListEnumerator e = element.Attributes.ToEnumerator(); e.HasMore(); )
            {
                QualifiedAttribute att = (QualifiedAttribute)e.NextItem();
                String attr = att.GetLocalName();
                String v = att.GetValue();
                // Names are lower-cased first, so matching here ignores case, unlike SetTag.
                attr = attr.ToLower();
                if (attr.Equals("item"))
                {
                    item = new AttributeValue(v, element);
                }
                else if (attr.StartsWith("attr"))
                {
                    this.attr = new AttributeValue(v, element);
                }
                else if (attr.Equals("code"))
                {
                    code = new AttributeValue(v, element);
                }
                else if (attr.StartsWith("desc") || attr.StartsWith("mes"))
                {
                    message = new AttributeValue(v, element);
                }
                else
                    throw new ScriptSyntaxException("rsb:validate", "Unknown attribute " + attr + ".", element);
            }
            if ((this.attr == null) && (item == null))
                throw new ScriptSyntaxException("rsb:validate", "Attribute 'item' or 'attr' must be specified for rsb:validate.", element);
        }

        public void Execute(RequestContext ctx)
        {
            ctx.NotifyObserver();
            ctx.SetResultCode(element.NodeIndex);
            bool valid = true;
            String attr = "";
            String item = "";
            DataItem node = null;

            // First find the item if specified, if item cannot be found mark it as invalid
            if (this.item != null)
            {
                item = this.item.Evaluate(ctx);
                node = ctx.FindItem(item);
            }
			
			
            if (this.attr != null)
            {
                attr = this.attr.Evaluate(ctx);
                int i = attr.IndexOf(".");
                // A dotted attr replaces the item parameter's item; without a dot and with no
                // item, the top item is used.
                if (i >= 0)
                {
                    item = attr.Substring(0, (i) - (0));
                    node = ctx.FindItem(item);
                    attr = attr.Substring(i + 1);
                }
                else if (this.item == null)
                {
                    node = ctx.GetTopItem();
                }
            }

            // A missing item is invalid even when only the item was asked for.
            if (valid && node == null)
            {
                valid = false;
            }

            if (valid && !EngineHelpers.IsNullOrEmpty(attr))
            {
                // The attribute must exist and have a non-empty value; when an item is given with
                // no attr, only its existence is checked.
                if (valid && node.CountAttributeValues(attr) < 1)
                {
                    valid = false;
                }
                if (valid)
                {
                    valid = !EngineHelpers.IsNullOrEmpty(node.GetAttribute(attr));
                }
            }
            if (!valid)
            {
                String errorCode = "rsb:validate";
                if (code != null)
                    errorCode = code.Evaluate(ctx);

                String text = "The ";
                // The default message names the attribute if one was given, otherwise the item; a
                // message attribute replaces it.
                if (EngineHelpers.IsNullOrEmpty(attr))
                    text += item;
                else
                    text += attr;

                text += " setting is required.";

                if (message != null)
                    text = message.Evaluate(ctx);

                throw new ScriptSyntaxException(errorCode, text, element);
            }
        }
    }
}
