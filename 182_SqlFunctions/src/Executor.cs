/*
 * Turns parsed script elements into directive objects and runs several of them, invokes operations
 * and script libraries, logs errors, and resolves function names to methods. CommandFactory.Create
 * maps an element's keyword to a directive, stores it in the node's UserData and lets a parent
 * that implements IChildBinder claim the child, as MatchCommand does with an else branch. The
 * directives read their attributes when they are built, and their Execute methods act on the
 * RequestContext and then run each child node's stored directive in turn. OperationCommand and
 * LibraryCommand feed input items into an operation or a library script and pass each produced
 * item to the caller's writer, collecting items for a cache as they go. The two resolvers look a
 * function name up in a type map, in imported libraries or in a fallback registry, in a fixed
 * order.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace SqlFunctions
{
    internal sealed class CommandFactory
    {
        public static DirectiveBase Create(ElementNode node)
        {
            // Stays null when the node already has a directive, so a second call for the same node
            // returns null and builds nothing new.
            DirectiveBase directive = null;
            // The keyword is the name after the prefix, which GetNamespace gives (e.g. "set" for
            // "rsb:set"); the "rsb:" check below uses the qualified name from GetLocalName.
            string name = node.GetNamespace();
            // UserData works as a "built" marker: only a node that has no directive yet is parsed,
            // so every element gets at most one directive object however many times Create is
            // called for it.
            if(node.UserData == null)
            {
                // Only names with the "rsb:" prefix are keywords; any other element reaches the
                // else branch at the bottom and is rejected with a syntax error.
                if(node.GetLocalName().StartsWith("rsb:"))
                {
                    // Every keyword comparison ignores case, so "INFO", "Info" and "info" all
                    // build an InfoDirective.
                    if(StringUtil.EqualsIgnoreCase(name, "info"))
                    {
                        directive = new InfoDirective(node);
                    }
                    else
                    {
                        if(StringUtil.EqualsIgnoreCase(name, "set"))
                        {
                            directive = new SetTag(node);
                        }
                        else
                        {
                            if(StringUtil.EqualsIgnoreCase(name, "setc"))
                            {
                                directive = new SetTextTag(node);
                            }
                            else
                            {
                                if(StringUtil.EqualsIgnoreCase(name, "setm"))
                                {
                                    directive = new SetMultilineTag(node);
                                }
                                else
                                {
                                    // Set only in the "push" branch, where it chooses between two
                                    // directive types.
                                    bool hasOperation;
                                    if(StringUtil.EqualsIgnoreCase(name, "call"))
                                    {
                                        directive = new CallNode(node);
                                    }
                                    else
                                    {
                                        if(StringUtil.EqualsIgnoreCase(name, "check"))
                                        {
                                            directive = new CheckTag(node);
                                        }
                                        else
                                        {
                                            if(StringUtil.EqualsIgnoreCase(name, "enum"))
                                            {
                                                directive = new EnumNode(node);
                                            }
                                            else
                                            {
                                                if(StringUtil.EqualsIgnoreCase(name, "first"))
                                                {
                                                    directive = new FirstBlock(node);
                                                }
                                                else
                                                {
                                                    if(StringUtil.EqualsIgnoreCase(name, "last"))
                                                    {
                                                        directive = new LastCommand(node);
                                                    }
                                                    else
                                                    {
                                                        if(StringUtil.EqualsIgnoreCase(name, "unset"))
                                                        {
                                                            directive = new UnsetTag(node);
                                                        }
                                                        else
                                                        {
                                                            if(StringUtil.EqualsIgnoreCase(name, "restrict"))
                                                            {
                                                                directive = new RestrictDirective(node);
                                                            }
                                                            else
                                                            {
                                                                if(StringUtil.EqualsIgnoreCase(name, "include"))
                                                                {
                                                                    directive = new IncludeTag(node);
                                                                }
                                                                else
                                                                {
                                                                    if(StringUtil.EqualsIgnoreCase(name, "map"))
                                                                    {
                                                                        directive = new MapCommand(node);
                                                                    }
                                                                    else
                                                                    {
                                                                        if(StringUtil.EqualsIgnoreCase(name, "cache"))
                                                                        {
                                                                            directive = new CacheTag(node);
                                                                        }
                                                                        else
                                                                        {
                                                                            // "select" and "switch" are two spellings of one
                                                                            // keyword and both build a SelectDirective.
                                                                            if(StringUtil.EqualsIgnoreCase(name, "select") || StringUtil.EqualsIgnoreCase(name, "switch"))
                                                                            {
                                                                                directive = new SelectDirective(node);
                                                                            }
                                                                            else
                                                                            {
                                                                                if(StringUtil.EqualsIgnoreCase(name, "case"))
                                                                                {
                                                                                    directive = new CaseDirective(node);
                                                                                }
                                                                                else
                                                                                {
                                                                                    if(StringUtil.EqualsIgnoreCase(name, "render"))
                                                                                    {
                                                                                        directive = new RenderCommand(node);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if(StringUtil.EqualsIgnoreCase(name, "else"))
                                                                                        {
                                                                                            directive = new ElseNode(node);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // Several keywords take more than one spelling;
                                                                                            // "equal" and "equals" build the same EqualsTag.
                                                                                            if(StringUtil.EqualsIgnoreCase(name, "equal") || StringUtil.EqualsIgnoreCase(name, "equals"))
                                                                                            {
                                                                                                directive = new EqualsTag(node);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                // "exist", "exists" and "notnull" all build a
                                                                                                // NotNullTag, which is the opposite test to the
                                                                                                // NullTag built just below.
                                                                                                if(StringUtil.EqualsIgnoreCase(name, "exist") || StringUtil.EqualsIgnoreCase(name, "exists") || StringUtil.EqualsIgnoreCase(name, "notnull"))
                                                                                                {
                                                                                                    directive = new NotNullTag(node);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    // "notexist", "notexists" and "null" all build a
                                                                                                    // NullTag.
                                                                                                    if(StringUtil.EqualsIgnoreCase(name, "notexist") || StringUtil.EqualsIgnoreCase(name, "notexists") || StringUtil.EqualsIgnoreCase(name, "null"))
                                                                                                    {
                                                                                                        directive = new NullTag(node);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if(StringUtil.EqualsIgnoreCase(name, "notequal") || StringUtil.EqualsIgnoreCase(name, "notequals"))
                                                                                                        {
                                                                                                            directive = new NotEqualsTag(node);
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if(StringUtil.EqualsIgnoreCase(name, "if"))
                                                                                                            {
                                                                                                                directive = new ConditionTag(node);
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if(StringUtil.EqualsIgnoreCase(name, "throw"))
                                                                                                                {
                                                                                                                    directive = new ThrowTag(node);
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if(StringUtil.EqualsIgnoreCase(name, "finally"))
                                                                                                                    {
                                                                                                                        directive = new FinallyBlock(node);
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if(StringUtil.EqualsIgnoreCase(name, "pipe"))
                                                                                                                        {
                                                                                                                            directive = new DeprecatedPipeCommand(node);
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if(StringUtil.EqualsIgnoreCase(name, "try"))
                                                                                                                            {
                                                                                                                                directive = new TryTag(node);
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if(StringUtil.EqualsIgnoreCase(name, "print"))
                                                                                                                                {
                                                                                                                                    directive = new PrintCommand(node);
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    if(StringUtil.EqualsIgnoreCase(name, "catch"))
                                                                                                                                    {
                                                                                                                                        directive = new CatchBlock(node);
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        if(StringUtil.EqualsIgnoreCase(name, "break"))
                                                                                                                                        {
                                                                                                                                            directive = new BreakOperation(node);
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            // "push" is the one keyword whose directive type
                                                                                                                                            // depends on the element's attributes rather than on
                                                                                                                                            // its name alone.
                                                                                                                                            if(StringUtil.EqualsIgnoreCase(name, "push"))
                                                                                                                                            {
                                                                                                                                                hasOperation = false;
                                                                                                                                                // The attributes are scanned in order, and the scan
                                                                                                                                                // stops at the first match.
                                                                                                                                                ArrayListEnumerator enumerator = node.Attributes.ToEnumerator();

                                                                                                                                                while(enumerator.HasMore())
                                                                                                                                                {
                                                                                                                                                    QualifiedAttribute attribute = (QualifiedAttribute) enumerator.NextItem();
                                                                                                                                                    string attributeName = attribute.GetLocalName();
                                                                                                                                                    // Case-insensitive prefix test, so an attribute
                                                                                                                                                    // named "op", "OP" or "operation" all count as
                                                                                                                                                    // naming an operation.
                                                                                                                                                    if(attributeName.ToLower().StartsWith("op"))
                                                                                                                                                    {
                                                                                                                                                        hasOperation = true;
                                                                                                                                                        break;
                                                                                                                                                    }
                                                                                                                                                }

                                                                                                                                                // With an operation attribute the element runs as a
                                                                                                                                                // CallNode in push mode; without one it becomes an
                                                                                                                                                // RssPushCommand.
                                                                                                                                                if(hasOperation)
                                                                                                                                                {
                                                                                                                                                    CallNode call = new CallNode(node);
                                                                                                                                                    call.SetPushMode(true);
                                                                                                                                                    directive = call;
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    directive = new RssPushCommand(node);
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                if(StringUtil.EqualsIgnoreCase(name, "match"))
                                                                                                                                                {
                                                                                                                                                    directive = new MatchCommand(node);
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    if(StringUtil.EqualsIgnoreCase(name, "continue"))
                                                                                                                                                    {
                                                                                                                                                        directive = new ContinueBlock(node);
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        if(StringUtil.EqualsIgnoreCase(name, "default"))
                                                                                                                                                        {
                                                                                                                                                            directive = new DefaultDirective(node);
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                        {
                                                                                                                                                            if(StringUtil.EqualsIgnoreCase(name, "script"))
                                                                                                                                                            {
                                                                                                                                                                directive = new ScriptBlock(node);
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                if(StringUtil.EqualsIgnoreCase(name, "connector"))
                                                                                                                                                                {
                                                                                                                                                                    directive = new ConnectorBlock(node);
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                {
                                                                                                                                                                    if(StringUtil.EqualsIgnoreCase(name, "import"))
                                                                                                                                                                    {
                                                                                                                                                                        directive = new ImportTag(node);
                                                                                                                                                                    }
                                                                                                                                                                    else
                                                                                                                                                                    {
                                                                                                                                                                        // "validate" and "assert" both build a ValidateTag.
                                                                                                                                                                        if(StringUtil.EqualsIgnoreCase(name, "validate") || StringUtil.EqualsIgnoreCase(name, "assert"))
                                                                                                                                                                        {
                                                                                                                                                                            directive = new ValidateTag(node);
                                                                                                                                                                        }
                                                                                                                                                                        else
                                                                                                                                                                        {
                                                                                                                                                                            // A prefixed name that matches none of the keywords
                                                                                                                                                                            // above fails here, and the error message quotes the
                                                                                                                                                                            // unqualified keyword.
                                                                                                                                                                            throw new ScriptSyntaxException("rsb:parse", "Could not recognize the keyword '" + name + "'. Please verify the keyword name.", node);
                                                                                                                                                                        }
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The directive is stored before the parent is told, so a binder that inspects
                    // child.UserData, as MatchCommand.LinkElse does, already finds the new
                    // directive there.
                    node.UserData = directive;
                    // Only a parent whose directive was built earlier and implements IChildBinder
                    // is notified; a parent that has no directive yet is not.
                    if(node.GetParent() != null && node.GetParent().UserData is IChildBinder)
                    {
                        ((IChildBinder) node.GetParent().UserData).BindChild(node);
                    }
                }
                else
                {
                    // Reached for an element without the "rsb:" prefix; the message quotes the
                    // qualified name.
                    throw new ScriptSyntaxException("rsb:parse", "Could not recognize the keyword '" + node.GetLocalName() + "'. Please verify the keyword name.", node);
                }
            }

            // Holds the new directive, or null when the node already had one.
            return directive;
        }
    }

    /// <summary>
    /// Runs its child directives in order when executed, and accepts no attributes; its constructor
    /// rejects any placement other than directly inside a call or enum element.
    /// </summary>
    internal sealed class LastCommand : DirectiveBase
    {
        private ElementNode node;
        public LastCommand(ElementNode node)
        {
            this.node = node;
            // Builds the parent's directive first so the type check below can read it. If the
            // parent already has one this call does nothing, and a parent element without the
            // "rsb:" prefix makes it throw.
            CommandFactory.Create(this.node.GetParent());
            // Only a direct parent whose directive is a CallNode or an EnumNode is accepted; a
            // deeper ancestor does not count.
            if (!(this.node.GetParent().UserData is CallNode || this.node.GetParent().UserData is EnumNode))
            {
                throw new ScriptSyntaxException("rsb:last", "rsb:last can only be within rsb:call or rsb:enum.", this.node);
            }

            // Any attribute at all is a syntax error, so the element is valid only in its bare
            // form.
            if (node.Attributes != null && node.Attributes.ItemCount() > 0)
            {
                throw new ScriptSyntaxException("rsb:last", "rsb:last should not have any attributes.", this.node);
            }
        }

        public void Execute(RequestContext context)
        {
            // Reports progress and records this node's index as the current position before any
            // child runs, so an error raised by a child is reported after this node.
            context.NotifyObserver();
            context.SetResultCode(this.node.NodeIndex);
            ObjectList children = this.node.GetChildren();
            ArrayListEnumerator enumerator = children.ToEnumerator();
            while (enumerator.HasMore())
            {
                ElementNode child = (ElementNode) enumerator.NextItem();
                // A child whose UserData is null, for example one that produced no directive, is
                // skipped rather than causing an error.
                DirectiveBase directive = (DirectiveBase) child.UserData;
                if(directive != null)
                {
                    directive.Execute(context);
                }
            }
        }
    }

    /// <summary>
    /// Runs a processor operation against the current context, with its input built from a
    /// query-style source string or supplied as an operation object directly.
    /// </summary>
    internal sealed class OperationCommand : DataSource
    {
        /// <summary>
        /// The name the OperationDescriptor is built under: the operation name for a source string,
        /// or "RSBOperation" for an operation object.
        /// </summary>
        private string descriptorName;
        private string operationName;
        /// <summary>
        /// Null until the first GetResult or Invoke resolves it through the context when built from
        /// a source string; set at once when built from an operation object.
        /// </summary>
        private IReportOperation operation;
        private string source = "";
        private string suffix = "";
        private DataItem inputItem = new DataItem();

        /// <summary>
        /// Built lazily from the operation's info text by whichever of GetResult or Process runs
        /// first, then reused by both.
        /// </summary>
        private OperationDescriptor descriptor = null;

        public OperationCommand(string source)
        {
            this.source = source;
            string[] parts = new string[1];
            // Parsing fills inputItem with the parameters and parts[0] with the operation name;
            // the one-slot array asks for just that one leading part.
            EngineHelpers.ParseQueryParameters(source, inputItem, parts);
            this.operationName = parts[0];
            this.descriptorName = this.operationName;
        }

        public OperationCommand(IReportOperation operation)
        {
            this.operation = operation;
            this.operationName = EngineHelpers.GetTypeName(operation);
            this.descriptorName = "RSBOperation";
        }

        public OperationDescriptor GetResult(RequestContext context)
        {
            string info;
            OperationDescriptor result;

            if (operation == null)
            {
                // The operation is looked up by name only once; later calls reuse the resolved
                // object.
                operation = context.ResolveProcessor(this.operationName);
            }

            if (descriptor == null)
            {
                descriptor = new OperationDescriptor(this.descriptorName);
                // When GetInfo returns null the descriptor keeps whatever defaults its constructor
                // gives it.
                info = operation.GetInfo();
                if (info != null)
                {
                    descriptor.Load(info);
                }
            }

            result = descriptor;
            return result;
        }

        public void SetSuffix(string suffix)
        {
            this.suffix = suffix;
        }

        /// <summary>
        /// inputItem is replaced on every call, and the source and suffix parameters are parsed
        /// into it each time.
        /// </summary>
        public void Invoke(RequestContext context, bool shareOutput)
        {
            // A fresh item keeps the parameters of an earlier call, and the context's top item
            // that Process adds as a child, from piling up on the next call.
            inputItem = new DataItem();
            if (operation == null)
            {
                operation = context.ResolveProcessor(this.operationName);
            }

            // The suffix is appended to the source before parsing, so text set through SetSuffix
            // adds parameters to, or continues, those of the source.
            EngineHelpers.ParseQueryParameters(this.source + this.suffix, inputItem, null);

            this.Process(operation, context);
        }

        /// <summary>
        /// Either runs the operation directly, or, when the context factory has a processor slot
        /// for it, stores the caller's attributes there and publishes each stored argument set in
        /// turn.
        /// </summary>
        private void Dispatch(IReportOperation operation, ScriptCaller caller)
        {
            // An index of -1 means the operation has no slot, so it runs normally in the else
            // branch.
            int index = ContextFactory.FindProcessorIndex(operation);
            if (index != -1)
            {
                // Every attribute of the caller's item is projected into a new adapter before
                // being stored; this cast assumes the caller's item is an RsbItemAdapter.
                RsbItemAdapter adapter = new RsbItemAdapter(((RsbItemAdapter) ((object) caller.GetItem())).GetItem().ProjectAttributes("*", true));
                ContextFactory.StoreArgs(adapter, index);
                ColumnInfo2[] storedArgs = ContextFactory.GetStoredArgs(index);
                // One Publish follows each stored argument set, so three stored entries write
                // three items, each copied into the caller's input item first.
                for (int i = 0; i < storedArgs.Length; i++)
                {
                    ColumnInfo2 input = caller.GetInputItem();
                    input.CopyFrom(storedArgs[i]);
                    caller.Publish();
                }
            }
            else
            {
                operation.Execute(caller);
            }
        }

        /// <summary>
        /// Builds the info item the operation reads from, wraps the context's meta, output and
        /// writer in adapters, and runs the operation with a _path attribute set for the duration
        /// of the call.
        /// </summary>
        public void Process(IReportOperation operation, RequestContext context)
        {
            string info;

            if (descriptor == null)
            {
                descriptor = new OperationDescriptor(this.descriptorName);
                info = operation.GetInfo();
                if (info != null)
                {
                    descriptor.Load(info);
                }
            }

            // In "info" mode the operation is not run at all: the descriptor describes itself in
            // the response and the method returns.
            if (context.response.mode != null && context.response.mode.Equals("info"))
            {
                descriptor.WriteResponse(context);
                return;
            }

            // The context's current item is added beneath the parsed parameters, so the operation
            // sees both the call's own parameters and the surrounding item's values.
            inputItem.AddChild(context.GetTopItem());
            DataItem infoItem = descriptor.BuildInfoNode(inputItem, context);
            // A strict descriptor passes only the info node it built; otherwise the raw input item
            // is attached as well, so undeclared parameters still reach the operation.
            if (!descriptor.Strict)
            {
                infoItem.AddChild(inputItem);
            }

            RsbItemAdapter infoAdapter = new RsbItemAdapter(infoItem);
            RsbItemAdapter metaAdapter = new RsbItemAdapter(context.GetTopMeta());
            RsbItemAdapter outputAdapter = new RsbItemAdapter(context.GetTopOutput());
            DataItem output = context.GetTopOutput();
            // A non-empty prefix from the descriptor becomes the namespace prefix of the meta
            // adapter.
            string prefix = descriptor.GetPrefix();
            if (!EngineHelpers.IsNullOrEmpty(prefix))
            {
                metaAdapter.SetNamespacePrefix(prefix);
            }

            try
            {
                // _path is set to the name on top of the context's name stack and cleared in the
                // finally block, so it is present only while the operation runs, including when it
                // throws.
                output.AssignAttribute("_path", (string) context.nameStack.Peek());
                ScriptCaller caller = new ScriptCaller(context, infoAdapter, metaAdapter, outputAdapter, context.GetTopWriter());
                this.Dispatch(operation, caller);
            }
            catch (System.Exception ex)
            {
                // Syntax and read-only errors are rethrown unchanged so their own codes and node
                // positions survive.
                if(ex is ScriptSyntaxException)
                {
                    throw (ScriptSyntaxException) ex;
                }

                if(ex is ReadOnlyItemException)
                {
                    throw (ReadOnlyItemException) ex;
                }

                if(ex is ScriptException)
                {
                    // A script error without a code is rethrown under the operation's colon-form
                    // name, keeping its message and full message; one that has a code is passed
                    // through as is.
                    if(((ScriptException) ex).GetErrorCode() == null || ((ScriptException) ex).GetErrorCode().Length == 0)
                    {
                        throw new ScriptException(EngineHelpers.ToColonName(this.operationName), ((ScriptException) ex).GetMessage(), ((ScriptException) ex).GetFullMessage());
                    }
                    else
                    {
                        throw (ScriptException) ex;
                    }
                }

                // Any other exception is turned into a ScriptException named after the operation,
                // with its message and stack trace text.
                throw new ScriptException(EngineHelpers.ToColonName(this.operationName), ex.Message, ex.StackTrace);
            }
            finally
            {
                output.AssignAttributeValues("_path", null);
            }
        }
    }

    /// <summary>
    /// Runs a script library in a forked child context and acts as the child's feed writer, so each
    /// item the library produces arrives in Receive and is passed on to the caller's writer.
    /// </summary>
    internal class LibraryCommand : DataSource, IFeedWriter
    {
        /// <summary>
        /// The parsed library script; its root block supplies the info descriptor and the optional
        /// cache used in Execute and Receive.
        /// </summary>
        protected internal ScriptBuilder library;
        /// <summary>
        /// Filled by ParseQueryParameters: parts[0] is the script path or resource name and
        /// parts[1] is a method name, or null when none is given.
        /// </summary>
        private string[] parts = new string[2];
        private IFeedWriter parentWriter = null;
        private RequestContext callerContext = null;
        private DataItem inputItem = null;
        private DataItem outputItem = null;
        private DataItem metaItem = null;
        /// <summary>
        /// True while Receive has an output item pushed onto the caller's context; Execute's
        /// finally block pops it, so no push outlives a call.
        /// </summary>
        private bool outputPushed = false;
        private string path = "";
        /// <summary>
        /// Items collected for the library's cache during one Execute, with the output item first
        /// and then each received item.
        /// </summary>
        protected internal ObjectList results = new ObjectList();
        protected internal DataItem input = new DataItem();

        public LibraryCommand(string source)
        {
            bool embedded = false;

            if (source.StartsWith("resource://"))
            {
                path = StringUtil.Substring(source, "resource://".Length);
                embedded = true;
            }
            else
            {
                if (source.StartsWith("jar://"))
                {
                    path = StringUtil.Substring(source, "jar://".Length);
                    embedded = true;
                }
                else
                {
                    path = source;
                }
            }

            // Parameters in the path fill this.input; the script name and method go into parts.
            EngineHelpers.ParseQueryParameters(path, this.input, this.parts);
            if (!embedded)
            {
                library = new ScriptBuilder(this.parts[0]);
                library.CheckScriptFile();
            }
            else
            {
                library = new ScriptBuilder((string) null);
                // Embedded scripts are parsed straight from their resource text under parts[0] as
                // their name, without any file check.
                library.ParseScript(null, this.parts[0], EngineHelpers.GetResourceText(this.parts[0]), null, null);
            }
        }

        public void SetInput(string query)
        {
            // Replaces the input rather than adding to it; the query text is appended to the
            // stored path, so the path's own parameters are parsed again along with the new ones.
            this.input = new DataItem();
            EngineHelpers.ParseQueryParameters(path + query, this.input, null);
        }

        /// <summary>
        /// Captures the caller's meta, item, writer and output, forks a child context that writes
        /// back into this object, and runs the library in it, restoring the caller's script stack
        /// and, when output is shared, its streams afterwards.
        /// </summary>
        public virtual void Execute(RequestContext context, bool shareOutput)
        {
            StreamWrapper output = null;
            StreamWrapper parentOutput = null;
            this.metaItem = context.GetTopMeta();
            inputItem = context.GetTopItem();
            parentWriter = context.GetTopWriter();
            this.outputItem = context.GetTopOutput();
            callerContext = context;
            // Pushed before the fork and popped in the finally block, so the library's root block
            // is on top of the script stack for exactly the length of the run.
            callerContext.response.scriptStack.Push(library.RootBlock);
            // Only when output is shared does the child get the caller's output streams; otherwise
            // both stay null for the fork.
            if (shareOutput)
            {
                output = context.outputStream;
                parentOutput = context.GetParentOutput();
            }

            RequestContext child = callerContext.Fork(this, output, parentOutput);
            // The child shares the caller's response object, so method, mode and script stack
            // changes made during the run are seen by the caller too.
            child.response = callerContext.response;
            // Inside the library, "_meta" refers to the caller's output item.
            child.items.Put("_meta", this.outputItem);
            // Each shared item name that the caller actually holds is copied into the child, so a
            // name with no item on the caller's side is not set at all.
            for (int i = 0; i < child.response.sharedItemNames.ItemCount(); i++)
            {
                string itemName = (string) callerContext.response.sharedItemNames.GetItem(i);
                if (callerContext.items.Get(itemName) != null)
                {
                    child.items.Put(itemName, callerContext.items.Get(itemName));
                }
            }

            // The child's initial output is swapped for the caller's output item, so items the
            // library writes land where the caller expects them.
            child.PopOutput();
            child.PushOutput(this.outputItem);
            // A method named in the source overrides the response's method for the rest of the
            // run.
            if (this.parts[1] != null)
            {
                child.response.method = this.parts[1];
            }

            // The library's _input item gets the call's own parameters first and then the caller's
            // current item.
            DataItem childInput = child.EnsureItem("_input");
            childInput.AddChild(this.input);
            childInput.AddChild(inputItem);
            child.ApplyFormatDirectives();
            child.isSealed = context.isSealed;
            // Reset on every run so cached items from an earlier run are not served again.
            results = new ObjectList();
            try
            {
                library.Execute(child);
                // Items collected by Receive are handed to the root block's cache only after the
                // library has finished without throwing.
                if (results != null && results.ItemCount() > 0)
                {
                    library.RootBlock.GetCache().ServeFromCache(context, results);
                }
            }
            finally
            {
                if (outputPushed)
                {
                    callerContext.PopOutput();
                    outputPushed = false;
                }

                callerContext.response.scriptStack.Pop();

                if (shareOutput)
                {
                    // Copies back streams the child may have replaced, so the caller keeps writing
                    // after whatever the library wrote.
                    context.outputStream = child.outputStream;
                    context.SetParentOutput(child.GetParentOutput());
                }
            }
        }

        /// <summary>
        /// Handles one item written by the library: it rebuilds the meta item from it, pushes the
        /// current output onto the caller's context, forwards the meta item to the parent writer,
        /// and records cache entries.
        /// </summary>
        public virtual void Receive(RequestContext context, DataItem item)
        {
            // The meta item is cleared before and after each item, so attributes from one received
            // item never leak into the next.
            this.metaItem.SelectAttributes(null);
            this.metaItem.CopyFrom(item, false);
            DataItem output = context.PeekOutput();
            DataItem topOutput = context.GetTopOutput();
            // When the context's top output differs from the output just peeked, the top output is
            // attached beneath it as a child.
            if (output != topOutput)
            {
                output.AddChild(topOutput);
            }

            // At most one output is pushed at a time: the previous item's push is popped before
            // the new one goes on.
            if (outputPushed)
            {
                callerContext.PopOutput();
            }

            callerContext.PushOutput(output);
            outputPushed = true;
            parentWriter.Receive(callerContext, this.metaItem);
            this.metaItem.SelectAttributes(null);
            // Cache entries are recorded only when the library has a cache whose content is not
            // ready yet and that allows caching.
            if (library.RootBlock != null && library.RootBlock.GetCache() != null)
            {
                CacheTag cache = library.RootBlock.GetCache();
                if (!cache.IsContentReady() && cache.AllowCaching)
                {
                    // The first entry is a clone of the output item as it stands on the first
                    // received item, and every received item is then cloned after it, so entry 0
                    // is always the output and entries 1..n are the items in arrival order.
                    if (results.ItemCount() == 0)
                    {
                        results.Add((object) DataItem.Clone(this.outputItem, false));
                    }

                    results.Add((object) DataItem.Clone(item, false));
                }
            }
        }

        public OperationDescriptor GetResult(RequestContext context)
        {
            // The descriptor comes from the library's root block, not from an operation object.
            OperationDescriptor result = library.RootBlock.GetInfo();
            return result;
        }
    }

    /// <summary>
    /// Runs a library inside the caller's own context instead of a fork, pushing itself as the
    /// writer so it can pass items through and collect them for the cache.
    /// </summary>
    internal sealed class LibraryCallCommand : LibraryCommand
    {
        /// <summary>
        /// The writer that was on top before this call pushed itself, and the one that receives
        /// every item.
        /// </summary>
        private IFeedWriter previousWriter = null;
        public LibraryCallCommand(string source) : base(source) 
        {
        }

        public override void Execute(RequestContext context, bool shareOutput)
        {
            // Unlike the base class, the library's input is added to the caller's existing _input
            // item, which stays there after the call.
            context.response.scriptStack.Push(library.RootBlock);
            DataItem childInput = context.EnsureItem("_input");
            childInput.AddChild(this.input);
            results = new ObjectList();
            try
            {
                previousWriter = context.GetTopWriter();
                // Popped in the finally block, together with the script stack entry, so a failing
                // library leaves neither stack changed.
                context.PushWriter((IFeedWriter) this);
                library.Execute(context);
                if(results != null && results.ItemCount() > 0)
                {
                    library.RootBlock.GetCache().ServeFromCache(context, results);
                }
            }
            finally
            {
                context.PopWriter();
                context.response.scriptStack.Pop();
            }
        }

        public override void Receive(RequestContext context, DataItem item)
        {
            // Items are forwarded before caching, so the caller gets every item even when there is
            // no cache.
            if (previousWriter != null)
            {
                previousWriter.Receive(context, item);
            }

            if (library.RootBlock == null || library.RootBlock.GetCache() == null)
            {
                return;
            }

            CacheTag cache = library.RootBlock.GetCache();
            if (!cache.IsContentReady() && cache.AllowCaching)
            {
                // Same layout as the base class: the context's top output cloned first, then each
                // item in arrival order.
                if(results.ItemCount() == 0)
                {
                    results.Add((object) DataItem.Clone(context.GetTopOutput(), false));
                }

                results.Add((object) DataItem.Clone(item, false));
            }
        }
    }

    /// <summary>
    /// Formats errors and log messages, queues each as a "log" entry item for an event dispatcher
    /// and writes it to the .NET trace output.
    /// </summary>
    internal sealed class ErrorLogger2
    {
        private EventDispatcher dispatcher = null;
        internal ErrorLogger2(EventDispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        public void LogException(string message, System.Exception exception)
        {
            // An empty script name is passed when the caller has none.
            this.LogError("", message, exception);
        }

        public void LogError(string script, string message, System.Exception exception)
        {
            string text = "";
            // A message is kept on its own line in front of the exception details.
            if (message != null)
            {
                text = text + message + " \n";
            }

            // Copied exceptions are dropped completely, including any message given with them, so
            // nothing is logged for them.
            if(exception is CopiedException)
            {
                return;
            }

            // The syntax-error check comes before the general script-error check, so syntax errors
            // also get their full message; other script errors log only their code and message.
            if(exception is ScriptSyntaxException)
            {
                ScriptSyntaxException syntaxException = (ScriptSyntaxException) exception;
                text = text + syntaxException.GetErrorCode() + ": " + syntaxException.GetMessage() + " \n" + syntaxException.GetFullMessage();
            }
            else
            {
                if(exception is ScriptException)
                {
                    ScriptException scriptException = (ScriptException) exception;
                    text = text + scriptException.GetErrorCode() + ": " + scriptException.GetMessage();
                }
                else
                {
                    text += CodedException.MessageOf(exception);
                }
            }

            this.WriteLog(script, "error", text);
        }

        public void WriteLog(string script, string type, string message)
        {
            // An empty or null message writes nothing, neither to the dispatcher nor to the trace.
            if(message != null && message.Length > 0)
            {
                // Only a script name that names an existing file is rewritten to app-relative "~/"
                // form; any other name is logged as given.
                if(new FileHandle(script).Exists())
                {
                    // For example, a path that reduces to "\scripts\a.rsb" after stripping the app
                    // root becomes "/scripts/a.rsb" and then "~/scripts/a.rsb", while
                    // "scripts/a.rsb" gets "~/" added in front.
                    script = EngineHelpers.StripAppRoot(script);
                    script = script.Replace("\\", "/");
                    if(script.StartsWith("/"))
                    {
                        script = "~" + script;
                    }

                    if(!script.StartsWith("~"))
                    {
                        script = "~/" + script;
                    }
                }

                DataItem entry = new DataItem();
                entry.AssignAttribute("script", script);
                entry.AssignAttribute("type", type);
                entry.AssignAttribute("message", message);
                entry.AssignAttribute("timestamp", Timestamp());
                // Without a dispatcher the entry is built but not queued; the trace write below
                // happens either way.
                if(dispatcher != null)
                {
                    dispatcher.Enqueue("log", entry, null);
                }

                // The type string, such as "error", is used as the trace category.
                System.Diagnostics.Trace.WriteLine(message, type);
            }
        }

        public static string Timestamp()
        {
            // Formats the current time with milliseconds and the time-zone offset.
            string result = new SmartDate().Format("yyyy-MM-dd'T'HH:mm:ss.fff zzzz");
            return result;
        }

        public static string DefaultSource = DataConnection.ProviderName;
    }

    /// <summary>
    /// Copies attribute values from one context item into another according to a map string of name
    /// pairs, with at most one wildcard (aggregate) pair.
    /// </summary>
    internal sealed class MapCommand : DirectiveBase
    {
        private AttributeValue fromValue;
        private AttributeValue mapValue;
        private ElementNode node;
        private AttributeValue toValue;
        /// <summary>
        /// These four fields keep the state of the last Execute; mapString and mapping are reused
        /// on later runs unless the map attribute is dynamic.
        /// </summary>
        internal DataItem sourceItem = null;
        internal NameTable mapping = null;
        internal string mapString = null;
        internal DataItem targetItem = null;
        public MapCommand(ElementNode node)
        {
            this.node = node;
            ArrayListEnumerator enumerator = this.node.Attributes.ToEnumerator();
            while(enumerator.HasMore())
            {
                QualifiedAttribute attribute = (QualifiedAttribute) enumerator.NextItem();
                string attributeName = attribute.GetLocalName();
                string attributeValue = attribute.GetValue();

                // Names are matched case-sensitively: "from" or any name beginning with "in" sets
                // the source, and "to" or any name beginning with "out" sets the target.
                if(attributeName.Equals("from") || attributeName.StartsWith("in"))
                {
                    this.fromValue = new AttributeValue(attributeValue, this.node);
                }
                else
                {
                    if(attributeName.Equals("to") || attributeName.StartsWith("out"))
                    {
                        this.toValue = new AttributeValue(attributeValue, this.node);
                    }
                    else
                    {
                        if(attributeName.Equals("map"))
                        {
                            this.mapValue = new AttributeValue(attributeValue, this.node);
                        }
                        else
                        {
                            throw new ScriptSyntaxException("rsb:map", "Unknown attribute \"" + attributeName + "\".", this.node);
                        }
                    }
                }
            }

            // All three of from, to and map are required; a missing one fails when the element is
            // built, not when it runs.
            if(this.fromValue == null || this.toValue == null || this.mapValue == null)
            {
                throw new ScriptSyntaxException("rsb:map", "The \"from\", \"to\" and \"map\" attributes must be specified.", this.node);
            }
        }

        /// <summary>
        /// Collects every value of the source attribute and writes each into targetItem under a
        /// 1-based numbered name, so two values copied to "a" become "a#1" and "a#2".
        /// </summary>
        private void CopyValues(string sourceName, string targetName, DataItem source, DataItem target)
        {
            ObjectList values = source.CollectValues(sourceName, true);
            if(values != null)
            {
                for(int i = 0;i < values.ItemCount();i++)
                {
                    targetItem.SetAttribute(targetName + "#" + (i + 1), (string) values.ItemAt(i));
                }
            }
        }

        public void Execute(RequestContext context)
        {
            context.NotifyObserver();
            context.SetResultCode(node.NodeIndex);
            // The source item must already exist in the context; the target is created if missing.
            sourceItem = context.GetItem(this.fromValue.Evaluate(context));
            if(sourceItem == null)
            {
                throw new ScriptSyntaxException("rsb:map", "The input item " + this.fromValue.Evaluate(context) + " could not be found.", node);
            }

            targetItem = context.GetOrCreateItem(this.toValue.Evaluate(context));
            string mappedName = null;
            // The map is parsed on the first run and cached; a dynamic map attribute is evaluated
            // and parsed again on every run.
            if(mapString == null || this.mapValue.IsDynamic())
            {
                mapString = this.mapValue.Evaluate(context);
                mapping = new NameTable();
                string token = "";
                // A small state machine: the first id of a pair is a name, the second its value,
                // and then it goes back to expecting a name.
                int expectName = 1;
                int expectValue = 2;
                int state = 1;

                // Parse the map
                for(int i = 0;i < mapString.Length;i++)
                {
                    char c = mapString[i];
                    // Letters, digits and : @ # _ * make up an id; every other character ends the
                    // id being read.
                    if( 
                       (c >= 'A' && c <= 'Z') || 
                       (c >= 'a' && c <= 'z') || 
                       (c >= '0' && c <= '9') ||
                       c == ':' ||
                       c == '@' ||
                       c == '#' ||
                       c == '_' ||
                       c == '*')
                    {
                        token = token + c;
                    }
                    else
                    {
                        // Any other character, such as -> or =, separates two ids
                        if(!token.Equals(""))
                        {
                            if(state == expectName)
                            {
                                state = expectValue;
                                // Separators repeated between ids are harmless, because an empty
                                // token is ignored; "a -> b" therefore holds just the ids "a" and
                                // "b".
                                mappedName = token.ToString();
                                token = "";
                            }
                            else
                            {
                                state = expectName;
                                // The first id of a pair becomes the key and the second its value;
                                // below, the key names the target attribute and the value the
                                // source attribute, so "a -> b" copies source "b" into target "a".
                                mapping.Put(mappedName, token);
                                token = "";
                            }
                        }
                    }
                }

                // The last id has no separator after it, so it is handled here: it must complete a
                // pair, and a lone name left over, as in "a -> b c", fails.
                if(!token.Equals(""))
                {
                    if(state != expectValue)
                    {
                        throw new ScriptSyntaxException("rsb:map", "Invalid map string.", node);
                    }

                    mapping.Put(mappedName, token);
                }
                else
                {
                    // A map that ends on a separator after a name, such as "a -> ", also fails; an
                    // empty map string yields no mappings and no error.
                    if(state == expectValue)
                    {
                        throw new ScriptSyntaxException("rsb:map", "Invalid map string.", node);
                    }
                }
            }

            bool isAggregate = false;
            // Keys come in the table's enumeration order, and any key that follows an aggregate
            // entry in that order makes the next iteration throw.
            ArrayListEnumerator keys = mapping.GetKeys();
            while(keys.HasMore())
            {
                if(isAggregate)
                {
                    throw new ScriptSyntaxException("rsb:map", "The map can have only one mapping if an aggregate map (foo:* -> bar:*) is used.", node);
                }

                string key = (string) keys.NextItem();
                mappedName = (string) mapping.Get(key);
                int keyWildcard = key.IndexOf("*");
                int valueWildcard = mappedName.IndexOf("*");
                // A wildcard in the source side makes an aggregate pair, and its target must then
                // hold a wildcard too.
                if(valueWildcard != -1)
                {
                    isAggregate = true;

                    if(keyWildcard == -1)
                    {
                        throw new ScriptSyntaxException("rsb:map", "If the source maps to more than one attribute, the destination cannot be a single attribute.", node);
                    }

                    // The values returned here are used as names of the source attributes that the
                    // pattern matches.
                    ObjectList names = sourceItem.GetAttributeValues(mappedName);
                    for(int i = 0;i < names.ItemCount();i++)
                    {
                        string targetName = "";
                        // The target name is the key's text before its "*" plus the source name
                        // from the source wildcard's position onward; for "bar:* -> foo:*", source
                        // "foo:x" is cut at position 4 to "x" and becomes "bar:x".
                        targetName += StringUtil.Substring(key, 0, keyWildcard);
                        string sourceName = (string) names.ItemAt(i);
                        targetName += StringUtil.Substring(sourceName, valueWildcard);
                        this.CopyValues(sourceName, targetName, sourceItem, targetItem);
                    }
                }
                else
                {
                    // A plain pair copies one source attribute's values into the named target
                    // attribute.
                    this.CopyValues(mappedName, key, sourceItem, targetItem);
                }
            }
        }
    }

    /// <summary>
    /// Runs its children when a value matches a pattern (exact, glob or regular expression) and
    /// runs a linked else branch otherwise.
    /// </summary>
    internal sealed class MatchCommand : DirectiveBase, IChildBinder
    {
        /// <summary>
        /// Set when the factory binds an else child to this node; that child is removed from the
        /// node so it runs only on a mismatch.
        /// </summary>
        private DirectiveBase elseNode;
        private ElementNode node;
        private AttributeValue pattern;
        private System.Text.RegularExpressions.Regex regex;
        /// <summary>
        /// 0 is exact, 1 is glob and 2 is regex, taken from the type attribute in the constructor.
        /// </summary>
        private int matchMode = 0;
        private string matchType = "exact";
        private AttributeValue value;

        public MatchCommand(ElementNode node)
        {
            this.node = node;
            this.elseNode = null;
            ArrayListEnumerator enumerator = this.node.Attributes.ToEnumerator();
            while(enumerator.HasMore())
            {
                QualifiedAttribute attribute = (QualifiedAttribute) enumerator.NextItem();
                string attributeName = attribute.GetLocalName();
                string attributeValue = attribute.GetValue();
                // Attribute names are compared without regard to case, but the type's value below
                // is compared exactly.
                if(StringUtil.EqualsIgnoreCase(attributeName, "pattern"))
                {
                    pattern = new AttributeValue(attributeValue, this.node);
                }
                else
                {
                    if(StringUtil.EqualsIgnoreCase(attributeName, "type"))
                    {
                        matchType = attributeValue;
                    }
                    else
                    {
                        if(StringUtil.EqualsIgnoreCase(attributeName, "value"))
                        {
                            this.value = new AttributeValue(attributeValue, this.node);
                        }
                        else
                        {
                            throw new ScriptSyntaxException("rsb:match", "Unknown attribute " + attributeName + ".", this.node);
                        }
                    }
                }
            }

            // value and pattern are both required; type defaults to "exact".
            if(this.value == null || pattern == null)
            {
                throw new ScriptSyntaxException("rsb:match", "The attribute 'value' & 'pattern' must be specified for a rsb:match.", this.node);
            }

            // Case-sensitive, so "Regex" or "EXACT" is rejected by the final branch.
            if(matchType.Equals("exact"))
            {
                matchMode = 0;
            }
            else
            {
                if(matchType.Equals("glob"))
                {
                    matchMode = 1;
                }
                else
                {
                    if(matchType.Equals("regex"))
                    {
                        matchMode = 2;
                    }
                    else
                    {
                        throw new ScriptSyntaxException("rsb:match", "The attribute 'type' can only be 'exact', 'glob' or 'regex'.", this.node);
                    }
                }
            }
        }

        public void Execute(RequestContext context)
        {
            context.NotifyObserver();
            context.SetResultCode(node.NodeIndex);
            bool matched = false;
            string text = this.value.Evaluate(context);
            string patternText = pattern.Evaluate(context);
            switch (matchMode)
            {
                case 0:
                    // An exact match is an ordinal, case-sensitive string comparison.
                    if(patternText.Equals(text))
                    {
                        matched = true;
                    }

                    break;

                case 1:
                    // The value is the first argument and the pattern the second.
                    if(WildcardMatcher2.IsMatch(text, patternText))
                    {
                        matched = true;
                    }

                    break;

                case 2:
                    // The regex is compiled on first use and reused; a dynamic pattern is compiled
                    // again on each run because its text may change.
                    if(regex == null || pattern.IsDynamic())
                    {
                        regex = new System.Text.RegularExpressions.Regex(patternText);
                    }

                    // Match finds the pattern anywhere in the text, so "b" matches "abc" unless
                    // the pattern is anchored.
                    System.Text.RegularExpressions.Match match = regex.Match(text);
                    if(match.Success)
                    {
                        matched = true;
                    }

                    break;
            }

            if(matched)
            {
                ObjectList children = node.GetChildren();
                ArrayListEnumerator enumerator = children.ToEnumerator();
                while(enumerator.HasMore())
                {
                    ElementNode child = (ElementNode) enumerator.NextItem();
                    DirectiveBase directive = (DirectiveBase) child.UserData;
                    if(directive != null)
                    {
                        directive.Execute(context);
                    }
                }
            }
            else
            {
                // With no else branch bound, a mismatch does nothing.
                if(this.elseNode != null)
                {
                    this.elseNode.Execute(context);
                }
            }
        }

        /// <summary>
        /// Only an else child is taken: it is removed from this node's children so the matched path
        /// never runs it, and its directive is kept as the branch.
        /// </summary>
        public void LinkElse(ElementNode child)
        {
            if(child.UserData is ElseNode)
            {
                node.RemoveChild(child);
                this.elseNode = (ElseNode) child.UserData;
            }
        }

        /// <summary>
        /// Called by the factory each time one of this node's children gets its directive.
        /// </summary>
        void IChildBinder.BindChild(ElementNode child)
        {
            this.LinkElse(child);
        }
    }

    /// <summary>
    /// Resolves a function name to a method locator, checking a type map first and falling back to
    /// a single function dispatcher.
    /// </summary>
    internal sealed class CachedLibraryResolver : ComponentRegistry
    {
        private FunctionDispatcher dispatcher;
        /// <summary>
        /// Keys are compared in upper case, so the map must hold upper-case names to be found.
        /// </summary>
        private EntryMap<string, System.Type> typeMap;
        public CachedLibraryResolver(FunctionDispatcher dispatcher, EntryMap<string, System.Type> typeMap)
        {
            this.dispatcher = dispatcher;
            this.typeMap = typeMap;
        }

        public void ImportLibrary(string library, string prefix, string alias)
        {
        }

        public MethodLocator Resolve(string name, int argumentCount)
        {
            string key;
            MethodLocator locator, result;

            if(this.typeMap != null)
            {
                // For example, "myfunc" and "MyFunc" both look up the key "MYFUNC".
                key = name.ToUpper();
                if(this.typeMap.ContainsKey(key))
                {
                    // A type-map hit returns a locator with only the target type set, whatever the
                    // argument count.
                    locator = new MethodLocator();
                    locator.TargetType = this.typeMap.Get(key);
                    result = locator;
                    return result;
                }
            }

            result = this.dispatcher.FindFunction(name, argumentCount);
            return result;
        }
    }

    /// <summary>
    /// Resolves function names through imported libraries, first by alias-qualified import, then by
    /// full name in each library in import order, then through a fallback registry.
    /// </summary>
    internal sealed class CompositeLibraryResolver : ComponentRegistry
    {
        /// <summary>
        /// Every imported library in the order it was added, searched by FindInLibraries.
        /// </summary>
        private ObjectList libraries;
        private FunctionDispatcher dispatcher;
        private ComponentRegistry fallback;
        /// <summary>
        /// Alias and prefix entries, only for imports that gave a prefix; FindInImports searches
        /// them from the newest one back.
        /// </summary>
        private ObjectList imports;

        public CompositeLibraryResolver(ComponentRegistry fallback, FunctionDispatcher dispatcher)
        {
            this.imports = new ObjectList();
            this.libraries = new ObjectList();
            this.fallback = fallback;
            this.dispatcher = dispatcher;
        }

        public void ImportLibrary(string library, string prefix, string alias)
        {
            // An unknown library name fails at once with an error naming it.
            FunctionDispatcher found = dispatcher.FindLibrary(library);
            if(found == null)
            {
                throw new ScriptException("rsb:import", "Could not find the library '" + library + "'.");
            }

            this.libraries.Add((object) found);
            // A null alias is stored as "", which is what Resolve uses for names without a dot, so
            // such an import catches unqualified calls.
            if(alias == null)
            {
                alias = "";
            }

            // Without a prefix a library is searched only by full name, never through an alias.
            if(!EngineHelpers.IsNullOrEmpty(prefix))
            {
                this.imports.Add((object) new CompositeLibraryResolver.LibraryImport(alias, prefix, found));
            }
        }

        private MethodLocator FindInLibraries(string name, int argumentCount)
        {
            // The first library that returns a locator wins, so a library imported earlier shadows
            // later ones for the same name.
            for(int i = 0;i < this.libraries.ItemCount();i++)
            {
                FunctionDispatcher candidate = (FunctionDispatcher) this.libraries.GetItem(i);
                MethodLocator locator = candidate.FindFunction(name, argumentCount);
                if(!(locator == null))
                {
                    return locator;
                }
            }

            return null;
        }

        public MethodLocator Resolve(string name, int argumentCount)
        {
            MethodLocator locator = null;
            string alias = "";
            string localName = name;
            // Only a dot after at least one character splits the name: "m.f" gives alias "m" and
            // local name "f", while ".f" and "f" keep alias "" and the whole name as local name.
            int dot = name.IndexOf('.');
            if(dot > 0)
            {
                alias = StringUtil.Substring(name, 0, dot);
                localName = StringUtil.Substring(name, dot + 1);
            }

            // Import lookup runs for every name, using alias "" when the name has no dot.
            if(alias != null)
            {
                locator = this.FindInImports(alias, localName, argumentCount);
            }

            if(locator == null)
            {
                // Library lookup uses the name exactly as written, dot included.
                locator = this.FindInLibraries(name, argumentCount);
            }

            if(locator == null)
            {
                locator = fallback.Resolve(name, argumentCount);
            }

            return locator;
        }

        private MethodLocator FindInImports(string alias, string localName, int argumentCount)
        {
            // Searching from the end lets a later import with the same alias take precedence over
            // an earlier one.
            for(int i = this.imports.ItemCount() - 1;i >= 0;i--)
            {
                CompositeLibraryResolver.LibraryImport import = (CompositeLibraryResolver.LibraryImport) this.imports.GetItem(i);
                if(import.alias.Equals(alias))
                {
                    // The import's prefix replaces the alias: with prefix "p", a call to "m.f" is
                    // looked up as "p.f".
                    string qualifiedName = import.prefix + "." + localName;
                    MethodLocator locator = import.library.FindFunction(qualifiedName, argumentCount);
                    if(!(locator == null))
                    {
                        return locator;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// One aliased import: the alias scripts call through, the prefix that replaces it, and the
        /// library searched.
        /// </summary>
        internal sealed class LibraryImport
        {
            public FunctionDispatcher library;
            public string prefix, alias;

            public LibraryImport(string alias, string prefix, FunctionDispatcher library)
            {
                this.alias = alias;
                this.prefix = prefix;
                this.library = library;
            }
        }
    }
}
