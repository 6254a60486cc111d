/*
 * Writes a feed as RSS 2.0 XML and implements a select/case/default construct for scripts.
 * RssWriter collects XML in a text buffer and pushes it to the output stream after every item,
 * error and the end. It writes the header, built from the channel item and the first item, lazily
 * and only once. Begin chooses the channel item and operation descriptor the header uses.
 * SelectDirective evaluates a value or an attribute and runs every CaseDirective child whose
 * Matches accepts it, or its DefaultDirective when none does.
 */
namespace SqlFunctions{
    internal sealed class RssWriter:ResponseWriterBase, IFeedWriter {
        /// <summary>
        /// WriteItem, WriteEnd and WriteError check this flag, so the header is written once.
        /// </summary>
        private bool headerWritten=false;
        /// <summary>
        /// The item whose attributes fill the channel element; when null it is taken from
        /// context.PeekOutput.
        /// </summary>
        public DataItem channel=null;
        /// <summary>
        /// When set, this stream is written instead of context.outputStream.
        /// </summary>
        public StreamWrapper responseStream=null;
        /// <summary>
        /// Replaced with an empty builder after each successful flush, so each write sends only new
        /// text.
        /// </summary>
        private TextBuilder buffer=new TextBuilder();
        private OperationDescriptor operation=null;
        private NamespaceDeclaration declaration=new NamespaceDeclaration();
        /// <summary>
        /// Maps each prefix to its declaration. A prefix present here is not appended again by the
        /// channel loop, and the table is passed to FeedWriter and AddXmlNamespaces.
        /// </summary>
        private NameTable namespaces=new NameTable();


        /// <summary>
        /// Names without a colon, or whose prefix resolves to no namespace through
        /// GetHashAttribute, are skipped. Example: "dc:title" with a resolved prefix yields label
        /// "title".
        /// </summary>
        private void WriteListInfo(DataItem item) {
            if(item==null) return;
            buffer.Append("<ls:treatAs>list</ls:treatAs>\n");
            buffer.Append("<ls:listinfo>\n");
            ObjectList names=item.GetAttributeValues("*");
            for(int i=0; i<names.ItemCount(); i++){
                string name=(string)names.ItemAt(i);
                int colon=name.IndexOf(":");
                if(colon!=-1){
                    string ns=item.GetHashAttribute(StringUtil.Substring(name, 0, colon));
                    if(ns!=null){
                        name=StringUtil.SubstringFrom(name, colon+1);
                        buffer.Append("<ls:sort ns=\"" + ns + "\" label=\"" + name + "\" CXMLElement=\"" + name + "\"/>\n");
                    }
                }
            }
            buffer.Append("</ls:listinfo>\n");
        }

        /**
            @param item The element that represents the column schema of the data
        */
        private void WriteHeader(RequestContext context, DataItem item) {
            headerWritten=true;
     	    // RSS requires UTF-8
   		    buffer.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");

   		    // RSS opening tag
   		    buffer.Append("<rss version=\"2.0\" ");
   		    buffer.Append("");

   		    // RSS namespaces
   		    buffer.Append("xmlns:ls=\"http://www.microsoft.com/schemas/rss/core/2005\" ");
   		    buffer.Append("xmlns:dc=\"http://purl.org/dc/elements/1.1/\" ");
   		    // Because these four prefixes are entered in the table up front, channel extra
   		    // attributes using them are never appended a second time.
   		    namespaces.Put("rsb", "xmlns:rsb=\"http://www.melmetro.com/ns?RsbOps/v2/\"");
   		    buffer.Append("xmlns:x=\"http://www.melmetro.com/ns?RsbOps/v2/anonymous/\" ");
   		    namespaces.Put("x", "xmlns:x=\"http://www.melmetro.com/ns?RsbOps/v2/anonymous/\"");
   		    namespaces.Put("ls", "xmlns:ls=\"http://www.microsoft.com/schemas/rss/core/2005");
   		    namespaces.Put("dc", "xmlns:dc=\"http://purl.org/dc/elements/1.1/\"");

   		    //Add the standard MelmeTro Channel information
   		    if(context!=null && channel==null) channel=context.PeekOutput();
   		    if(channel!=null){
   			    channel.TrySetAttribute("rss:generator", EngineHelpers.EscapeXml("MelmeTro - http://www.melmetro.com"));
   			    NameTable extra=channel.GetExtraAttributes();
   			    ArrayListEnumerator prefixes=EngineHelpers.GetRootNode(extra);
   			    while(prefixes.HasMore()){
   				    string prefix=(string)prefixes.NextItem();
   				    string uri=(string)extra.Get(prefix);
   				    declaration.Declare(prefix, uri);
   				    //if not already appended
   				    if(namespaces.Get(prefix)==null){
   					    namespaces.Put(prefix, declaration.Declaration);
   					    buffer.Append(" " + declaration.Declaration);
   				    }
   			    }
   			    //Put all child elements in
   			    buffer.Append(EngineHelpers.AddXmlNamespaces(channel, namespaces, false));
   		    }
            // Namespaces used by the first item are declared on the root element as well.
            if(item!=null) buffer.Append(EngineHelpers.AddXmlNamespaces(item, namespaces, false));

   		    // Close the RSS open tag
   		    buffer.Append(">");

   		    // RSS channel start tag
   		    buffer.Append("<channel>\n");

   		    // When the channel has rss:treatas, list info is written only for the value "list",
   		    // and the attribute is then cleared so the channel rendering below omits it. Without
   		    // the attribute, list info is always attempted, and WriteListInfo returns at once for
   		    // a null item, as in WriteEnd and WriteError.
   		    if(channel!=null && channel.CollectValues("rss:treatas", false)!=null){
       		    if(channel.GetFirstValue("rss:treatas", false).Equals("list")){
       			    WriteListInfo(item);
            	}
   		        //Clean up the element
   		        channel.AssignAttribute("rss:treatas", null);
   		    }
            else WriteListInfo(item);

    	    // Worry about item <rsb></rsb> tags outside of the items area that are not of a item definition
   		    if(operation!=null){
   			    // Operation info is written inside the channel before any channel element or item.
   			    buffer.Append(operation.BuildInfoXml());
   		    }

            //Add all the element attributes in the channel tag
            if(channel!=null){
                // The channel is rendered without a guid.
                FeedWriter channelWriter=new FeedWriter(namespaces, true, channel);
                channelWriter.includeGuid=false;
   			    buffer.Append(channelWriter.Render());
            }
            else{
                // Without a channel item, only a generator element is written.
                buffer.Append("<generator>" + EngineHelpers.EscapeXml("MelmeTro - http://www.melmetro.com") + "</generator>");
            }
        }

        /// <summary>
        /// Each item is rendered and flushed at once, so output streams item by item. The first
        /// item also supplies namespaces to the header.
        /// </summary>
        public void WriteItem(RequestContext context, DataItem item) {
            if(headerWritten==false){
                WriteHeader(context, item);
                headerWritten=true;
            }
            FeedWriter itemWriter=new FeedWriter(namespaces, false, item);
            // Items lose their guid only when the response's includeGuid is false.
            if(context!=null && !context.response.includeGuid){
                itemWriter.includeGuid=false;
            }
   		    // item <rsb></rsb> tags within the item
   		    buffer.Append(itemWriter.Render());
            FlushBuffer(context);
        }

        /// <summary>
        /// An empty feed still gets a header before the channel and rss tags are closed.
        /// </summary>
        public void WriteEnd(RequestContext context) {
            if(headerWritten==false){
                WriteHeader(context, null);
                headerWritten=true;
            }
   		    // RSS channel close tag
   		    buffer.Append("</channel>\n");
   		    // RSS close tag
   		    buffer.Append("</rss>");
            FlushBuffer(context);
        }

        /// <summary>
        /// The buffer is UTF-8 encoded and written to responseStream, or else to
        /// context.outputStream. Without either stream the text is dropped when the buffer is
        /// reset. Any failure is rethrown as a ScriptException carrying the original message, and
        /// the buffer is then kept.
        /// </summary>
        private void FlushBuffer(RequestContext context) {
            try{
                byte[] bytes=null;
                StreamWrapper stream=responseStream;
                bytes=ConversionHelper.EncodeUtf8(buffer.ToString());
                if(stream==null && context!=null && context.outputStream!=null){
                    stream=context.outputStream;
                }
                if(stream!=null){
                    stream.Write(bytes);
                    stream.Flush();
                }

                //clean up.
                buffer=new TextBuilder();
            }
            catch(System.Exception ex){
                throw new ScriptException("rsb:rss_repsonse", "Unable to write RSS to the response." + "The write failed because of the following error." + CodedException.MessageOf(ex));
            }
        }

        /// <summary>
        /// Before the header, the error becomes the channel title and description. Example: code
        /// "format" with message "m" gives "Error: m" and "Error Code: format -- Error Description:
        /// m". The ecode and emessage elements are then appended at the current point of the feed.
        /// </summary>
        public void WriteError(RequestContext context, ScriptException error) {
            string message="";
            message+=error.GetMessage();

            if(headerWritten==false){
                if(context!=null && channel==null) channel=context.PeekOutput();
               	channel.SetAttribute("rss:title", "Error: "+message);
                channel.SetAttribute("rss:description", "Error Code: " + error.GetErrorCode() + " -- Error Description: " + message);
                WriteHeader(context, null);
                headerWritten=true;
            }
            buffer.Append("<rsb:ecode>" + EngineHelpers.EscapeXml(error.GetErrorCode()) + "</rsb:ecode>");
            buffer.Append("<rsb:emessage>" + EngineHelpers.EscapeXml(message) + "</rsb:emessage>");

            FlushBuffer(context);
        }

        /// <summary>
        /// The top script on the response's script stack supplies the operation. Only with no
        /// scripts is the channel's "_opname" looked up instead.
        /// </summary>
        public void Begin(RequestContext context) {
            if(channel==null) channel=context.PeekOutput();
            if(context.response.scripts.Count()>0){
                ScriptBlock script=(ScriptBlock)context.response.scripts.Peek();
                if(script!=null){
                    operation=script.GetInfo();
                }
            }
            else{
                string opName=channel.GetFirstValue("_opname", false);
                if(opName!=null){
                    operation=(OperationDescriptor)context.response.operations.Get(opName);
                }
            }
        }
    }

    internal sealed class CaseDirective:DirectiveBase {
        /// <summary>
        /// Compiled once at construction for a static pattern; for a dynamic value it is rebuilt on
        /// every Matches call.
        /// </summary>
        private System.Text.RegularExpressions.Regex regex;

        private AttributeValue matchValue;
        /// <summary>
        /// The value 0 is exact, case-sensitive equality; 1 is glob matching through
        /// WildcardMatcher2; 2 is a regular expression.
        /// </summary>
        private int matchMode=0;
        private ElementNode node;

        public CaseDirective(ElementNode element) {
            node=element;
            matchMode=0;
            CommandFactory.Create(node.GetParent());
            // CommandFactory.Create runs on the parent before its name is checked, and only a
            // direct child of rsb:select is accepted.
            if(!(node.GetParent().GetLocalName().Equals("rsb:select"))) throw new ScriptSyntaxException("rsb:case", "rsb:case cannot be within " + node.GetParent().GetLocalName() + ".", node);

            ArrayListEnumerator attributes=node.Attributes.ToEnumerator();
            while(attributes.HasMore()){
                QualifiedAttribute attribute=(QualifiedAttribute)attributes.NextItem();
                string name=attribute.GetLocalName();
                string value=attribute.GetValue();
                // Attribute names and match values are compared case-sensitively here, unlike in
                // SelectDirective.
                if(name.Equals("value")){
                    matchValue=new AttributeValue(value, node);
                }
                else if(name.Equals("match")){
                    if(value.Equals("exact")){
                        this.matchMode=0;
                    }
                    else if(value.Equals("glob")){
                        this.matchMode=1;
                    }
                    else if(value.Equals("regex")){
                        this.matchMode=2;
                    }
                    else throw new ScriptSyntaxException("rsb:case", "The attribute match can only take the values exact, glob and regex.", node);
                }
                else throw new ScriptSyntaxException("rsb:case", "Unknown attribute " + name + ".", node);
            }
            if(matchValue==null) throw new ScriptSyntaxException("rsb:case", "Attribute value must be specified.", node);

            // Evaluation here uses a null context, which is possible only because the value is not
            // dynamic.
            if(matchMode==2 && !matchValue.IsDynamic()){
                try{
                    regex=new System.Text.RegularExpressions.Regex(matchValue.Evaluate(null));
                }
                catch(ScriptException ex){
                    throw new ScriptSyntaxException("rsb:case", ex.GetMessage(), node);
                }
            }
        }

        /// <summary>
        /// Whether the case applies is decided beforehand by SelectDirective through Matches;
        /// Execute only runs the children.
        /// </summary>
        public void Execute(RequestContext context) {
            context.NotifyObserver();
            context.SetResultCode(node.NodeIndex);

            ObjectList children=node.GetChildren();
            ArrayListEnumerator enumerator=children.ToEnumerator();
            while(enumerator.HasMore()){
                ElementNode child=(ElementNode)enumerator.NextItem();
                DirectiveBase directive=(DirectiveBase)child.UserData;
                if(directive!=null) directive.Execute(context);
            }
        }

        /// <summary>
        /// The regex mode uses Match, which is unanchored, so pattern "ab" matches "xaby".
        /// </summary>
        public bool Matches(string text, RequestContext context) {
            switch(matchMode){
                case 0:
                    if(text.Equals(matchValue.Evaluate(context))) return true;
                    else return false;
                case 1: 
                    return WildcardMatcher2.IsMatch(text, matchValue.Evaluate(context));
                case 2: 
                    if(matchValue.IsDynamic() || regex==null){
                        regex=new System.Text.RegularExpressions.Regex(matchValue.Evaluate(context));
                    }
                    System.Text.RegularExpressions.Match match=regex.Match(text);
                    return match.Success;
                default: 
                    return false;
            }
        }
    }

    /// <summary>
    /// BindChild removes a default from the select's children, and SelectDirective runs it only
    /// when no case matched.
    /// </summary>
    internal sealed class DefaultDirective:DirectiveBase {
        private ElementNode node;

        public DefaultDirective(ElementNode element) {
            this.node=element;
            CommandFactory.Create(this.node.GetParent());
            if(!(this.node.GetParent().GetLocalName().Equals("rsb:select"))) throw new ScriptSyntaxException("rsb:default", "rsb:default cannot be a child of " + this.node.GetParent().GetLocalName() + ".", this.node);
        }

        public void Execute(RequestContext context) {
            context.NotifyObserver();
            context.SetResultCode(this.node.NodeIndex);

            ObjectList children=this.node.GetChildren();
            ArrayListEnumerator enumerator=children.ToEnumerator();
            while(enumerator.HasMore()){
                ElementNode child=(ElementNode)enumerator.NextItem();
                DirectiveBase directive=(DirectiveBase)child.UserData;
                if(directive!=null) directive.Execute(context);
            }
        }
    }

    internal sealed class SelectDirective:DirectiveBase, IChildBinder {
        private DefaultDirective defaultDirective;
        private AttributeValue valueAttr;
        private AttributeValue attrAttr;
        private ElementNode node;

        public SelectDirective(ElementNode element) {
            node=element;
            ArrayListEnumerator attributes=node.Attributes.ToEnumerator();
            while(attributes.HasMore()){
                QualifiedAttribute attribute=(QualifiedAttribute)attributes.NextItem();
                string name=attribute.GetLocalName();
                string value=attribute.GetValue();
                if(StringUtil.EqualsIgnoreCase(name, "value")){
                    valueAttr=new AttributeValue(value, node);
                }
                else if(StringUtil.EqualsIgnoreCase(name, "attr")){
                    this.attrAttr=new AttributeValue(value, node);
                }
                else throw new ScriptSyntaxException("rsb:select", "Unknown attribute " + name + ".", node);
            }
            // Exactly one of value or attr must be given.
            if(valueAttr==null && this.attrAttr==null) throw new ScriptSyntaxException("rsb:select", "The parameter value OR attr must be specified for rsb:select.", node);
            if(valueAttr!=null && this.attrAttr!=null) throw new ScriptSyntaxException("rsb:select", "Both value OR attr cannot be specified for rsb:select.", node);
        }

        public void Execute(RequestContext context) {
            bool matched=false;
            context.NotifyObserver();
            context.SetResultCode(node.NodeIndex);

            string selected=null;
            if(valueAttr!=null){
                selected=valueAttr.Evaluate(context);
            }
            else{
                // "input.name" splits at the dot at index 5 into item "input", created if missing,
                // and attribute "name". Without a dot, dot is -1, so the whole name is read from
                // the top item.
                string attrName=this.attrAttr.Evaluate(context);
                int dot=attrName.IndexOf(".");
                if(dot!=-1){
                    DataItem source=context.GetOrCreateItem(StringUtil.Substring(attrName, 0, dot));
                    selected=source.GetAttribute(StringUtil.SubstringFrom(attrName, dot+1));
                }
                else{
                    DataItem source=context.GetTopItem();
                    selected=source.GetAttribute(StringUtil.SubstringFrom(attrName, dot+1));
                }
            }

            // A null selection tests no case, so only the default runs.
            if(selected!=null){
                ObjectList children=node.GetChildren();
                ArrayListEnumerator enumerator=children.ToEnumerator();
                // Every matching case runs in document order, not just the first. Non-case
                // children are skipped.
                while(enumerator.HasMore()){
                    ElementNode child=(ElementNode)enumerator.NextItem();
                    if(child.UserData is CaseDirective){
                        CaseDirective caseDirective=(CaseDirective)child.UserData;
                        if(caseDirective!=null && caseDirective.Matches(selected, context)){
                            caseDirective.Execute(context);
                            matched=true;
                        }
                    }
                }
            }

            if(!matched){
                if(this.defaultDirective!=null){
                    this.defaultDirective.Execute(context);
                }
            }
        }

        /// <summary>
        /// Removing the default child keeps the case loop from seeing it; it runs only through
        /// defaultDirective.
        /// </summary>
        public void BindChild(ElementNode child) {
            if(child.UserData is DefaultDirective){
                node.RemoveChild(child);
                this.defaultDirective=(DefaultDirective)child.UserData;
            }
        }
    }
}
