/*
 * Represents one script element of a parsed tree and runs it for a request. While the tree is
 * built, AddChild sorts catch, info, cache, restrict, finally and include children into fields and
 * removes most of them from the node, so they are not run as ordinary steps. Execute registers the
 * operation's descriptor on the response, checks restrictions, filters by method and operation
 * name, and answers info requests. It then either runs the remaining child directives in order or
 * passes the assembled script text to a named language handler. A wrapper whose only child is
 * another script delegates Execute, GetCache and GetInfo to that child.
 */
using System;

namespace SqlFunctions {

/// <summary>
/// Handles an rsb:script element: its attributes, restrictions, cache, info,
/// catch and finally sections, and the execution of its child nodes or of a
/// script written in another language.
/// </summary>
internal class ScriptBlock : DirectiveBase, IChildBinder {
    /// <summary>
    /// The element this block was built from. Its children, parent and owner file drive every check
    /// in Execute.
    /// </summary>
    private ElementNode node;
    private CacheTag cache = null;
    /// <summary>
    /// Catch handlers, tried in the order they were added, when a child directive fails.
    /// </summary>
    private ObjectList catchBlocks = new ObjectList();
    /// <summary>
    /// Include text keyed by language. Several includes for the same language are concatenated.
    /// </summary>
    private NameTable includes = new NameTable();
    /// <summary>
    /// Cleared when Execute has to create a default descriptor. As a result, an info item is added
    /// to the input only when an info child supplied the descriptor.
    /// </summary>
    private bool applyInfo = true;
    /// <summary>
    /// Operation name filter for nested scripts. "*" accepts any owner file.
    /// </summary>
    public string OperationName = "*";
    /// <summary>
    /// Inline source from a js or python attribute. When it is set, it replaces the print-child
    /// text as the script body.
    /// </summary>
    private string scriptText = null;
    public ObjectList Children = new ObjectList();
    /// <summary>
    /// Null means the children run as directives. Any other value names the language whose handler
    /// receives the script text.
    /// </summary>
    public string Language = null;
    private ObjectList restrictions = new ObjectList();
    /// <summary>
    /// Lower-cased value of the method attribute. Execute compares it with the requested method,
    /// and the parent lists it among its methods.
    /// </summary>
    private string methodName = null;
    private OperationDescriptor info = null;
    private FinallyBlock finallyBlock = null;

    public ScriptBlock() {
    }

    /// <summary>
    /// Constructor given the script element
    /// </summary>
    /// <param name="element"></param>
    public ScriptBlock(ElementNode element) {
        node = element;
        // The parent is passed to CommandFactory.Create before its UserData is tested. A parent
        // whose UserData is not a ScriptBlock, or a subclass such as ConnectorBlock, makes this
        // element invalid here.
        if (node.GetParent() != null) {
            CommandFactory.Create(node.GetParent());
            if (!(node.GetParent().UserData is ScriptBlock)) {
                throw new ScriptSyntaxException("rsb:script", "rsb:script can not be used here.", node);
            }
        }
        ArrayListEnumerator attributes = node.Attributes.ToEnumerator();
        while (attributes.HasMore()) {
            QualifiedAttribute tag = (QualifiedAttribute)attributes.NextItem();
            string attr = tag.GetLocalName();
            string value = tag.GetValue();
            // method and operation match case-insensitively, lang and python match as prefixes,
            // and js must match exactly. A python attribute keeps its full name as the language,
            // e.g. python3 gives Language "python3". Any other attribute is a syntax error.
            if (StringUtil.EqualsIgnoreCase(attr, "method")) methodName = value.ToLower();
            else if (attr.StartsWith("lang")) Language = value;
            else if (attr.Equals("js"))
            { scriptText = value; Language = "js"; }
            else if (attr.StartsWith("python"))
            { scriptText = value; Language = attr; }
            else if (StringUtil.EqualsIgnoreCase(attr, "operation")) OperationName = value;
            else throw new ScriptSyntaxException("rsb:set", "Unknown attribute \"" + attr + "\".", node);
        }
    }

    /// <summary>
    /// Adds a restriction that applies to this script.
    /// </summary>
    /// <param name="restriction"></param>
    public void AddRestriction(RestrictDirective restriction) {
        // Only restrictions with restrictMode 0 are kept. Any other restriction is ignored without
        // an error.
        if (restriction.restrictMode == 0) {
            restrictions.Append(restriction);
        }
    }

    /// <summary>
    /// This method executes this node and any of its child nodes
    /// </summary>
    /// <param name="context"></param>
    public virtual void Execute(RequestContext context) {
        ObjectList children = node.GetChildren();
        // A script with no info of its own whose only child is another script acts as a wrapper,
        // and all the work goes to the inner script.
        if (info == null && children.ItemCount() == 1 && ((ElementNode)children.ItemAt(0)).UserData is ScriptBlock) {
            ScriptBlock inner = (ScriptBlock)((ElementNode)children.ItemAt(0)).UserData;
            inner.Execute(context);
            return;
        }

        // The resolved file name keys the response's operation table and becomes the title when
        // the descriptor has none.
        string fileName = EngineHelpers.GetFileNameResolved(node.Owner.FileName);
        if (info == null) {
            info = new OperationDescriptor(fileName);
            info.HasMetaInfo = true;
            applyInfo = false;
        }
        if (info.Title == null || info.Title.Equals("")) {
            info.Title = fileName;
        }
        // Only the first descriptor registered for a file name is kept.
        if (context.response.Operations.GetValue(fileName) == null) {
            context.response.Operations.SetValue(fileName, info);
        }
        context.NotifyObserver();
        context.SetResultCode(node.NodeIndex);

        // see which restrict passes
        bool authorized = restrictions.ItemCount() <= 0;
        bool isPublic = true;
        string subject = "";
        // Access is granted when there are no restrictions or when any one of them authorizes.
        // While scanning, the last non-empty subject of a failing restriction is kept for the
        // error text.
        ArrayListEnumerator items = restrictions.ToEnumerator();
        while (items.HasMore()) {
            RestrictDirective restriction = (RestrictDirective)items.NextItem();
            if (restriction.Authorize(context)) {
                authorized = true;
                break;
            }
            if (!EngineHelpers.IsNullOrEmpty(restriction.GetSubject())) {
                subject = restriction.GetSubject();
            }
        }
        // Separately from authorization, a single non-public restriction makes the whole script
        // non-public.
        items = restrictions.ToEnumerator();
        while (items.HasMore()) {
            RestrictDirective restriction = (RestrictDirective)items.NextItem();
            if (!restriction.IsPublic) {
                isPublic = false;
                break;
            }
        }

        // Without a session or response, a failure is reported only as a syntax exception. With
        // one, an anonymous or unauthenticated user gets a status sent and a wrapped exception,
        // while a named user gets an error that includes the user name.
        HeaderSource usess = ProviderFactory.Create();
        if (!authorized) {
            if (usess != null && usess.GetResponse() != null) {
                if (usess.GetUserName() == null || !usess.IsAuthenticated()) {
                    usess.GetResponse().SendStatus(418, "Access denied. " + subject);
                    throw new CopiedException(new ScriptSyntaxException("rsb:restrict", "Authentication is required for access to this resource. " + subject, node));
                }
                throw new ScriptSyntaxException("rsb:restrict", "User [" + usess.GetUserName() + "] is not allowed to access to this resource. " + subject, node);
            }
            throw new ScriptSyntaxException("rsb:restrict", "This user is not allowed access to the requested resource." + subject, node);
        }
        // For a non-public script, when the resolved lower-case user name equals the resolved
        // lower-case file name, the request gets a 401 status, the response is closed and nothing
        // runs.
        if (!isPublic) {
            string currUsrName = "";
            if (usess != null && usess.GetUser() != null) {
                currUsrName = EngineHelpers.GetFileNameResolved(usess.GetUser().GetName()).ToLower();
                if (EngineHelpers.GetFileNameResolved(node.Owner.FileName.ToLower()).Equals(currUsrName)) {
                    usess.GetResponse().SendStatus(401, "Access denied");
                    usess.GetResponse().Close();
                    return;
                }
            }
        }

        // When this script has a method and the request carries a different one, execution stops
        // silently. The comparison is exact against the lower-cased method attribute.
        string requested = context.GetTopOutput().GetAttribute("");
        if (methodName != null && requested != null && !methodName.Equals(requested)) {
            return;
        }
        string methods = "";
        // Builds a comma-separated list of the child scripts' method names for the descriptor,
        // e.g. "get, post". Children without a method are skipped.
        for (int i = 0; i < Children.ItemCount(); i++) {
            ScriptBlock child = (ScriptBlock)Children.ItemAt(i);
            if (child.methodName != null && !child.methodName.Equals("")) {
                if (!methods.Equals("")) methods += ", ";
                methods += child.methodName;
            }
        }
        info.SetMethods(methods);

        // A nested script whose parent's local name is not rsb:connector runs only when its
        // operation name is "*" or equals the owner file name.
        if (node.GetParent() != null && !node.GetParent().GetLocalName().Equals("rsb:connector") && !OperationName.Equals("*") && !node.Owner.FileName.Equals(OperationName)) {
            return;
        }

        // An info action writes the descriptor instead of running the script, then clears the
        // action before returning.
        if (context.response.Action != null && context.response.Action.Equals("info")) {
            if (info != null) {
                info.WriteResponse(context);
            } else {
                string format = context.response.Format;
                if (format != null && (format.Equals("iqy") || format.Equals("wsdl"))) {
                    OperationDescriptor empty = new OperationDescriptor("");
                    empty.WriteResponse(context);
                } else {
                    throw new ScriptSyntaxException("rsb:script", "Info is not available for the called operation.", node);
                }
            }
            context.response.Action = null;
            return;
        }

        // The inner try lets the cache record either completion or the failure before rethrowing.
        // The outer finally runs the finally section on every exit from this block, including the
        // return taken when cached content is ready.
        try {
            try {
                // When the cache reports its content ready, the script body is skipped.
                if (cache != null) {
                    cache.ProcessOutput(context);
                    if (cache.IsContentReady()) {
                        return;
                    }
                }
                if (applyInfo) {
                    DataItem infoItem = null;
                    string file = node.Owner.FileName;
                    // Files ending in .rsd or .rsc build the info item with BuildPostInfo. All
                    // other files use BuildInfoNode. Both start from the top item.
                    if (file != null && (file.EndsWith(".rsd") || file.EndsWith(".rsc"))) {
                        infoItem = info.BuildPostInfo(context.GetTopItem(), context);
                    } else {
                        infoItem = info.BuildInfoNode(context.GetTopItem(), context);
                    }
                    DataItem input = context.EnsureItem("_input");
                    DataItem output = context.GetTopOutput();
                    // Each descriptor prefix is added to the output paired with the namespace URI
                    // at the same index, so there must be at least as many URIs as prefixes.
                    for (int i = 0; i < info.Prefixes.ItemCount(); i++) {
                        string prefix = (string)info.Prefixes.ItemAt(i);
                        string uri = (string)info.NamespaceUris.ItemAt(i);
                        output.AddHashAttribute(prefix, uri);
                    }
                    // With ResetInput set, SelectAttributes(null) and ClearChildren are applied to
                    // _input before the new info item is attached.
                    if (context.GetResponse().ResetInput) {
                        input.SelectAttributes(null);
                        input.ClearChildren();
                    }
                    input.AddChild(infoItem);
                }

                if (Language == null) {
                    try {
                        children = node.GetChildren();
                        ArrayListEnumerator nodes = children.ToEnumerator();
                        // The remaining children run in document order, and nodes without a
                        // directive are skipped. A BreakException ends the run quietly. A script
                        // error goes to the catch blocks, and any other exception is first wrapped
                        // with the code "system".
                        while (nodes.HasMore()) {
                            ElementNode child = (ElementNode)nodes.NextItem();
                            DirectiveBase directive = (DirectiveBase)child.UserData;
                            if (directive != null) {
                                directive.Execute(context);
                            }
                        }
                    } catch (BreakException) {
                    } catch (ScriptException e) {
                        HandleError(e, context);
                    } catch (Exception e) {
                        ScriptException error = new ScriptException("system", CodedException.MessageOf(e));
                        HandleError(error, context);
                    }
                } else {
                    // A language name without a dot gets "Execute" appended to form the handler
                    // name, e.g. js becomes jsExecute. A dotted name is used unchanged.
                    string handler = Language;
                    if (Language.IndexOf('.') == -1) {
                        handler = Language + "Execute";
                    }
                    TextBuilder script = new TextBuilder();
                    // The script text starts with the includes of every enclosing script,
                    // outermost first, followed by this script's own includes.
                    AppendIncludes(script, Language);
                    children = node.GetChildren();
                    // Inline attribute text takes precedence. Otherwise the literal text of each
                    // print child is concatenated, and all other children are ignored.
                    if (scriptText != null && !scriptText.Equals("")) {
                        script.Append(scriptText);
                    } else {
                        ArrayListEnumerator nodes = children.ToEnumerator();
                        while (nodes.HasMore()) {
                            ElementNode child = (ElementNode)nodes.NextItem();
                            if (child.UserData is PrintCommand) {
                                PrintCommand print = (PrintCommand)child.UserData;
                                print.IsLiteral = true;
                                string text = print.RenderText(null);
                                script.Append(text);
                            }
                        }
                    }
                    // The call item carries the script text, the response file name, the
                    // descriptor's default prefix and, as a child, the current output item.
                    DataItem call = new DataItem();
                    call.AssignAttribute("rsb:script", script.ToString());
                    call.AssignAttribute("_rsbfile", context.response.FileName);
                    if (info != null) {
                        call.AssignAttribute("rsb:defaultprefix", info.GetPrefix());
                    }
                    DataItem output = context.GetTopOutput();
                    call.AddChild(output);
                    context.ExecuteNamed(handler, null, null, null, call);
                }
                if (cache != null) {
                    cache.CompleteCache(context, null);
                }
            } catch (Exception e) {
                if (cache != null) {
                    cache.CompleteCache(context, e);
                }
                throw;
            }
        } finally {
            if (finallyBlock != null) {
                finallyBlock.Run(context);
            }
        }
    }

    /// <summary>
    /// Recursing to the parent before appending makes outer includes come before inner ones, e.g. a
    /// parent's js include precedes this script's js include.
    /// </summary>
    private void AppendIncludes(TextBuilder script, string language) {
        ElementNode parent = node.GetParent();
        if (parent != null && parent.UserData is ScriptBlock) {
            ScriptBlock outer = (ScriptBlock)parent.UserData;
            outer.AppendIncludes(script, language);
        }
        if (includes.GetValue(language) != null) {
            script.Append((string)includes.GetValue(language));
        }
    }

    /// <summary>
    /// Returns this script's cache or, for a wrapper that has none, the inner script's cache.
    /// </summary>
    public virtual CacheTag GetCache() {
        ObjectList children = node.GetChildren();
        if (cache == null && children.ItemCount() == 1 && ((ElementNode)children.ItemAt(0)).UserData is ScriptBlock) {
            ScriptBlock inner = (ScriptBlock)((ElementNode)children.ItemAt(0)).UserData;
            return inner.GetCache();
        }
        return cache;
    }

    /// <summary>
    /// As in GetCache, a wrapper without info defers to its inner script. Otherwise the method list
    /// is refreshed on the descriptor, which may be null, before the descriptor is returned.
    /// </summary>
    public virtual OperationDescriptor GetInfo() {
        ObjectList children = node.GetChildren();
        if (info == null && children.ItemCount() == 1 && ((ElementNode)children.ItemAt(0)).UserData is ScriptBlock) {
            ScriptBlock inner = (ScriptBlock)((ElementNode)children.ItemAt(0)).UserData;
            return inner.GetInfo();
        }
        string methods = "";
        for (int i = 0; i < Children.ItemCount(); i++) {
            ScriptBlock child = (ScriptBlock)Children.ItemAt(i);
            if (child.methodName != null && !child.methodName.Equals("")) {
                if (!methods.Equals("")) methods += ", ";
                methods += child.methodName;
            }
        }
        if (info != null) {
            info.SetMethods(methods);
        }
        return info;
    }

    public virtual string GetName() {
        return node.Owner.FileName;
    }

    /// <summary>
    /// Catch blocks are tried in order, and each one receives the error before it runs. The first
    /// that reports the error handled stops the search. An unhandled error, including any error
    /// when there are no catch blocks, is rethrown.
    /// </summary>
    private void HandleError(ScriptException error, RequestContext context) {
        bool handled = false;
        for (int i = 0; i < catchBlocks.ItemCount(); i++) {
            CatchBlock block = (CatchBlock)catchBlocks.ItemAt(i);
            block.SetException(error);
            block.Execute(context);
            handled = block.IsHandled();
            if (handled) {
                break;
            }
        }
        if (!handled) {
            throw error;
        }
    }

    /// <summary>
    /// This method is used to add nodes within this script, e.g. restrict, cache, info etc.
    /// </summary>
    /// <param name="child"></param>
    public virtual void AddChild(ElementNode child) {
        // Catch, info, cache, restrict and finally children are removed from the node so that the
        // directive loop never runs them. Nested scripts, includes and any other children stay in
        // the tree.
        if (child.UserData is CatchBlock) {
            node.RemoveChild(child);
            catchBlocks.Append(child.UserData);
        } else if (child.UserData is InfoDirective) {
            // Info, cache and finally may each appear only once. A second one is a syntax error.
            if (info == null) {
                info = ((InfoDirective)child.UserData).GetResult();
            } else {
                throw new ScriptSyntaxException("rsb:script", "rsb:info can not be repeated within a rsb:script section.", node);
            }
            node.RemoveChild(child);
        } else if (child.UserData is ScriptBlock) {
            ScriptBlock rw = (ScriptBlock)child.UserData;
            Children.Append(rw);
        } else if (child.UserData is CacheTag) {
            if (cache == null) {
                cache = (CacheTag)child.UserData;
            } else {
                throw new ScriptSyntaxException("rsb:script", "rsb:cache can not be repeated within a rsb:script section.", node);
            }
            node.RemoveChild(child);
        } else if (child.UserData is RestrictDirective) {
            AddRestriction((RestrictDirective)child.UserData);
            node.RemoveChild(child);
        } else if (child.UserData is FinallyBlock) {
            if (finallyBlock == null) {
                finallyBlock = (FinallyBlock)child.UserData;
            } else {
                throw new ScriptSyntaxException("rsb:script", "rsb:finally can not be repeated within a rsb:script section.", node);
            }
            node.RemoveChild(child);
        } else if (child.UserData is IncludeTag) {
            IncludeTag include = (IncludeTag)child.UserData;
            string language = include.GetLanguage();
            // Includes without a language or with null content are ignored. Content for a language
            // already present is appended to the existing text.
            if (language != null) {
                string content = include.ReadContent();
                if (content != null) {
                    if (includes.ContainsKey(language)) {
                        includes.SetValue(language, (string)includes.GetValue(language) + content);
                    } else {
                        includes.SetValue(language, content);
                    }
                }
            }
        }
    }
}
}
