/*
 * Sends the items of one feed response either to a report handler or to a response writer picked
 * from the response format, and enforces access rules on script content. FeedCommand creates its
 * writer lazily: WriteItem, Flush and WriteError each try to create it and call Begin once,
 * tracked by the started flag, so the writer is always begun before it receives items, errors or
 * the end. A format that names no known writer and no resolvable formatter is kept as a pending
 * error, and Flush reports it through the RSS fallback before WriteEnd. RestrictDirective checks
 * the request's user, roles and auth token against its attributes, then asks the engine's
 * "authorize" and "authenticate" events. When everything fails on a live request, it sets a 401
 * status with a Basic challenge.
 */
using System;

namespace SqlFunctions {

	internal sealed class FeedCommand:IFeedWriter {
        /// <summary>
        /// When set, items go to this handler, and none of these methods creates a writer.
        /// </summary>
        private IReportHandler handler=null;
        /// <summary>
        /// Becomes true only once a writer exists and Begin has run, so while the writer is null
        /// every call retries creating it.
        /// </summary>
        private bool started=false;
        /// <summary>
        /// Set by CreateWriter for an unresolvable format; Flush writes it through the fallback RSS
        /// writer.
        /// </summary>
        private ScriptException pendingError=null;
        private ResponseWriterBase writer=null;
        /// <summary>
        /// Stays null unless EnsureResults(true) is called; after that it collects a copy of every
        /// item written.
        /// </summary>
        private ObjectList results=null;
        private OperationDescriptor operation=null;

        public FeedCommand(IReportHandler handler) {
            this.handler=handler;
        }

        /// <summary>
        /// Passing false keeps any existing list, while passing true replaces it with an empty one.
        /// </summary>
        public void EnsureResults(bool create){
            if(create) results=new ObjectList();
        }

        public ObjectList GetResults(){
            return results;
        }

        public void WriteItem(RequestContext context, DataItem item) {
            // The "_opname" lookup and WriteMetadata repeat on every item until started is true,
            // so with a handler and no writer they run for each item.
            if(started==false){
                if(handler==null) CreateWriter(context);
                DataItem top=context.GetTopOutput();
                string opName=top.GetFirstValue("_opname", false);
                if(opName!=null) operation=(OperationDescriptor)context.response.operations.Get(opName);
                if(operation!=null) operation.WriteMetadata(top);
                if(writer!=null){
                    started=true;
                    writer.Begin(context);
                }
            }

            DataItem shared=null;
            // The shared clone is taken before SelectAttributes("*") is applied to the original,
            // and it is the clone that results and the handler receive, while a writer gets the
            // original item.
            if(context.response.shareItems==true){
                shared=DataItem.CloneShared(item, false);
                item.SelectAttributes("*");
            }
            if(results!=null){
                // Without sharing, results get a separate DataItem filled by CopyFrom and wrapped
                // in an adapter, rather than the item the writer receives.
                if(shared==null){
                    DataItem copy=new DataItem();
                    copy.CopyFrom(item, false);
                    RsbItemAdapter adapter=new RsbItemAdapter(copy);
                    results.Add(adapter);
                }
                else results.Add(shared);
            }

            // A handler takes precedence, so when one is present the writer branch is never
            // reached.
            if(handler!=null) {
                RsbItemAdapter adapter=null;
                if(shared==null){
                    adapter=new RsbItemAdapter(item);
                }
                else{
                    adapter=new RsbItemAdapter(shared);
                }
                handler.AddItem(adapter);
            }
            else if(writer!=null) ((IFeedWriter)writer).WriteItem(context, item);
        }

        /// <summary>
        /// Running the same lazy start here means an empty feed still gets Begin and WriteEnd. With
        /// a handler present no writer exists, and Flush does nothing.
        /// </summary>
        public void Flush(RequestContext context) {
            if(started==false){
                if(handler==null) CreateWriter(context);
                if(writer!=null){
                    started=true;
                    writer.Begin(context);
                }
            }
            if(pendingError!=null && writer!=null) {
                WriteError(context, pendingError);
            }
            if (writer!=null) writer.WriteEnd(context);
        }

        /// <summary>
        /// Does nothing once a writer exists or when there is no output stream. Format names are
        /// compared exactly and case-sensitively. Example: "xml" is not listed, so it is resolved
        /// as a function, and if that fails pendingError is set and the RSS fallback below is used.
        /// A null or empty format reaches the fallback with no error.
        /// </summary>
        private void CreateWriter(RequestContext context){
            if(writer==null && context.outputStream!=null){
                string format=context.response.format;
                if(format!=null && !format.Equals("")){
                    if(format.Equals("html")) writer=new HtmlFeedRenderer();
                    else if(format.Equals("json")) writer=new JsonResponseWriter();
                    else if(format.Equals("jsonp")) writer=new JsonDataTableWriter();
                    else if(format.Equals("atom")) writer=new AtomFeedWriter();
                    else if(format.Equals("rss")) writer=new RssWriter();
                    else if(format.Equals("iqy")) writer=new ResponseWriter();
                    else if(format.Equals("infoxml")) writer=new ResponseWriter();
                    else if(format.Equals("raw_response_bytes")) writer=new ResponseWriter();
                    else if(format.Equals("console")) writer=new ResponseWriter2();
                    else if(format.Equals("dsmetadata")) writer=new MetadataWriter();
                    else if(format.Equals("wsdl")) writer=new ResponseWriter();
                    else if(format.Equals("googlegadgetinfo")) writer=new ResponseWriter();
                    else if(format.Equals("csv") || format.Equals("tsv")) writer=new CsvResponseWriter();
                    else if(format.Equals("soap")) writer=new SoapResponseWriter();
                    else if(format.Equals("odata")) writer=new ResponseWriterBase2();
                    else if(format.Equals("odata_json")) writer=new JsonpWriter();
                    else if(format.Equals("dsdefault")) writer=new FeedWriterBase();
                    else if(format.Equals("dsdefault_json")) writer=new JsonFeedWriter();
                    else if(format.Equals("odata_action")) writer=new AtomFeedWriter2();
                    else if(format.Equals("odata_action_json")) writer=new JsonVerboseWriter();
                    else if(format.Equals("phone")) writer=new MobilePageWriter();
                    else if(format.Equals("phoneinfo") || format.Equals("null")) writer=new ResponseWriter();
                    else {
                        IFeedFormatter formatter=null;
                        try{
                            // Any exception from the lookup is swallowed, so the name is treated
                            // as not found.
                            formatter=context.ResolveFunction(format);
                        }
                        catch(Exception){
                        }
                        if(formatter!=null) writer=new TemplateResponder(formatter);
                        else pendingError=new ScriptException("format", "Feed formatter " + format + " could not be found. Using rss to report error.");
                    }
                }
                // The format is rewritten to "rss" so that the content type set next matches the
                // fallback writer.
                if(writer==null) {
                    writer=new RssWriter();
                    context.response.format="rss";
                }
                // Runs only when a writer was just created here, after the format may have been
                // rewritten.
                EngineHelpers.SetContentType(context);
            }
        }

        /// <summary>
        /// If no writer could be created (a handler is present or there is no output stream), the
        /// error is rethrown to the caller.
        /// </summary>
        public void WriteError(RequestContext context, ScriptException error) {
            if(started==false){
                if(handler==null) CreateWriter(context);
                if(writer!=null){
                    started=true;
                    writer.Begin(context);
                }
            }
            if(writer!=null) writer.WriteError(context, error);
            else throw error;
        }
    }


    internal sealed class RestrictDirective:DirectiveBase, IChildBinder {
        private ElementNode node;
        private DirectiveBase elseNode;

        /// <summary>
        /// Becomes false only for visibility="local" (compared case-insensitively); any other value
        /// leaves it true.
        /// </summary>
        public bool IsPublic=true;
        /// <summary>
        /// The value 1 marks the block form, whose children Execute runs only if authorized. The
        /// value 0 marks the childless form, for which Execute does nothing.
        /// </summary>
        public int restrictMode=0;
        private AttributeValue rolesValue=null, usersValue=null, authTokenValue=null;

        /// <summary>
        /// These lists start empty and are replaced on each Authorize call for every attribute that
        /// was given.
        /// </summary>
        private ObjectList users=new ObjectList(), roles=new ObjectList(), authTokens=new ObjectList();

        /// <summary>
        /// Overwritten by every event reply that Authorize reads, and returned by GetSubject and
        /// GetCode.
        /// </summary>
        private string errorMessage="", errorCode="";

        public RestrictDirective(ElementNode element) {
            node=element;
            elseNode=null;
            ObjectList children=node.GetChildren();
            if(children!=null && children.ItemCount()>0) restrictMode=1;

            if(restrictMode==0){
                // CommandFactory.Create runs on the parent before its UserData is tested, because
                // the childless form is accepted only directly inside a ScriptBlock.
                CommandFactory.Create(element.GetParent());
                if(!(element.GetParent().UserData is ScriptBlock)) throw new ScriptSyntaxException("rsb:restrict", "rsb:restrict can only appear at the top of the script.", element);
            }

            ArrayListEnumerator attributes=element.Attributes.ToEnumerator();
            while(attributes.HasMore()){
                QualifiedAttribute attribute=(QualifiedAttribute)attributes.NextItem();
                string name=attribute.GetLocalName();
                string value=attribute.GetValue();
                // Any name beginning with "user" after lowercasing counts, for example "users".
                // The other names must match exactly, ignoring case, and anything else is a syntax
                // error.
                if(name.ToLower().StartsWith("user")){
                    usersValue=new AttributeValue(value, node);
                }
                else if(StringUtil.EqualsIgnoreCase(name, "role")){
                    rolesValue=new AttributeValue(value, node);
                }
                else if(StringUtil.EqualsIgnoreCase(name, "authtoken")){
                    authTokenValue=new AttributeValue(value, node);
                }
                else if(StringUtil.EqualsIgnoreCase(name, "visibility")){
                    if(StringUtil.EqualsIgnoreCase(value, "local")) IsPublic=false;
                    else IsPublic=true;
                }
                else throw new ScriptSyntaxException("rsb:restrict", "Unknown attribute " + name + ".", element);
            }
        }


        public void Execute(RequestContext context) {
            if(restrictMode==1) {
                if(Authorize(context)){
                    ObjectList children=node.GetChildren();
                    ArrayListEnumerator enumerator=children.ToEnumerator();
                    while(enumerator.HasMore()){
                        ElementNode child=(ElementNode)enumerator.NextItem();
                        DirectiveBase directive=(DirectiveBase)child.UserData;
                        if(directive!=null) directive.Execute(context);
                    }
                }
                else {
                    if(elseNode!=null) elseNode.Execute(context);
                }
            }
        }

        /// <summary>
        /// The identity comes from the request source: the user name, then the token from a header,
        /// an "@"-prefixed parameter, a path segment, and finally the response's authToken. The
        /// checks run in order, each only while still unauthorized: the user list, then roles, then
        /// tokens. After those come an "authorize" event, then "authenticate" followed by a second
        /// "authorize", and finally the 401 marking.
        /// </summary>
        public bool Authorize(RequestContext context) {
            bool authorized=false;

            // The attribute values are evaluated on every call and split at commas, so dynamic
            // values follow the current request.
            if(usersValue!=null) users=EngineHelpers.SplitTokens(usersValue.Evaluate(context), ",");
            if(rolesValue!=null) roles=EngineHelpers.SplitTokens(rolesValue.Evaluate(context), ",");
            if(authTokenValue!=null) authTokens=EngineHelpers.SplitTokens(authTokenValue.Evaluate(context), ",");

            HeaderSource source=ProviderFactory.Create();
            string user=null, authToken=null;
            if(source!=null){
                user=source.GetUserName();
                authToken=source.GetRequest().GetHeader(ProtocolKeys.AuthTokenHeader);
                if(authToken==null) authToken=source.GetRequest().GetParameter("@"+ProtocolKeys.AuthTokenKey);
                if(authToken==null) authToken=GetTokenFromPath(source.GetRequest());
            }

            if(authToken==null) authToken=context.response.authToken;

            //User Check
            if(users!=null && user!=null){
                // User names are compared ignoring case.
                for(int i=0; i<users.ItemCount(); i++){
                    string allowedUser=(string)users.ItemAt(i);
                    if(StringUtil.EqualsIgnoreCase(user, allowedUser)) {
                        authorized=true;
                        break;
                    }
                }
            }
            //Roles Check
            if(roles!=null && !authorized && user!=null){
                for(int i=0; i<roles.ItemCount(); i++){
                    string role=(string)roles.ItemAt(i);
                    if(source.IsInRole(role)){
                        authorized=true;
                        break;
                    }
                }
            }
            //Auth Token Check
            if(authTokens!=null && !authorized && authToken!=null){
                // Tokens are compared case-sensitively.
                for(int i=0; i<authTokens.ItemCount(); i++){
                    string allowedToken=(string)authTokens.ItemAt(i);
                    if(authToken.Equals(allowedToken)){
                        authorized=true;
                        break;
                    }
                }
            }

            //Authorize the user
            string scriptPath=null;
            if(!authorized){
                // Example: "C:\app\www\api\x.rsb" with root "C:\app\www" becomes
                // "C:/app/www/api/x.rsb" and "C:/app/www". The root is 10 characters, so the
                // script path becomes "/api/x.rsb".
                scriptPath=EngineHelpers.ToForwardSlashes(node.Owner.SourcePath);
                string rootPath=EngineHelpers.ToForwardSlashes(context.response.rootPath);
                if(scriptPath.IndexOf(rootPath)!=-1 && rootPath.Length<scriptPath.Length) scriptPath=StringUtil.SubstringFrom(scriptPath, rootPath.Length);

                DataItem authorizeItem = new DataItem("AUTHORIZE_EVENT_ITEM");
                authorizeItem.AssignAttribute(ProtocolKeys.UserKey, user);
                authorizeItem.AssignAttribute(ProtocolKeys.RolesKey, "");
                if(source!=null) authorizeItem.AssignAttribute(ProtocolKeys.MethodKey, source.GetRequest().GetMethod());
                else authorizeItem.AssignAttribute(ProtocolKeys.MethodKey, context.PeekOutput().GetAttribute(""));
                authorizeItem.AssignAttribute(ProtocolKeys.ScriptKey, scriptPath);
                authorizeItem.AssignAttribute(ProtocolKeys.AuthTokenKey, authToken);
                ObjectList responses=context.engineInfo.FireEvent("authorize", authorizeItem);
                // Only the first reply counts, and it grants access only when its allow attribute
                // is exactly "true". Its error message and code are kept either way.
                if(responses!=null && responses.ItemCount()>0){
                    ColumnInfo2 reply=(ColumnInfo2)responses.GetItem(0);
                    string allow=reply.GetAttribute(ProtocolKeys.AllowKey);
                    errorMessage=reply.GetAttribute(ProtocolKeys.ErrorMessageKey);
                    errorCode=reply.GetAttribute(ProtocolKeys.ErrorCodeKey);
                    if(allow!=null && allow.Equals("true")) authorized=true;
                }
            }
            // The second fallback reads the Authorization header. For "Basic abc", parts are
            // "Basic" and "abc", the scheme is matched ignoring case, and the decoded credentials
            // are split at ":" into user name and password. Any other scheme keeps the current
            // user name and passes the scheme on as the auth method.
            if(!authorized){
                string password="", userName=user, authMethod="";
                if(source!=null){
                    DataItem headers=context.GetItem("");
                    string authorization=headers.GetAttribute("Authorization");
                    if(authorization!=null && authorization.Length>0){
                        string[] parts=StringUtil.Split(authorization, " ");
                        if(parts.Length>1){
                            authMethod=parts[0];
                            string credentials=parts[1];
                            if(authMethod.ToLower().Equals("basic")){
                                credentials=EngineHelpers.DecodeValue(credentials);
                                userName=StringUtil.Split(credentials, ":")[0];
                                password=StringUtil.Split(credentials, ":")[1];
                            }
                        }
                    }
                }

                // Authentication is attempted only when there is a user name or a token.
                if(((userName!=null && userName.Length>0) || (authToken!=null && authToken.Length>0))){
                    DataItem authenticateItem=new DataItem("AUTHENTICATE_EVENT_ITEM");
                    authenticateItem.AssignAttribute(ProtocolKeys.UserKey, userName);
                    authenticateItem.AssignAttribute(ProtocolKeys.PasswordKey, password);
                    authenticateItem.AssignAttribute(ProtocolKeys.AuthMethodKey, authMethod);
                    authenticateItem.AssignAttribute(ProtocolKeys.AuthTokenKey, authToken);
                    ObjectList responses=context.engineInfo.FireEvent("authenticate", authenticateItem);
                    if(responses!=null && responses.ItemCount()>0){
                        ColumnInfo2 reply=(ColumnInfo2)responses.GetItem(0);
                        string allow=reply.GetAttribute(ProtocolKeys.AllowKey);
                        errorMessage=reply.GetAttribute(ProtocolKeys.ErrorMessageKey);
                        errorCode=reply.GetAttribute(ProtocolKeys.ErrorCodeKey);
                        // An allowed reply does not itself authorize. It only refreshes the user,
                        // from the source first and otherwise from the reply, for the second
                        // "authorize" event below.
                        if(allow!=null && allow.Equals("true")){
                            if(source!=null) user=source.GetUserName();
                            if(user==null || user.Length==0) user=reply.GetAttribute(ProtocolKeys.UserKey);
                        }
                    }
                }

                // Unlike the first event, this one carries no auth token attribute.
                if(((user!=null && user.Length>0) || (authToken!=null && authToken.Length>0))){
                    DataItem authorizeItem=new DataItem("AUTHORIZE_EVENT_ITEM");
                    authorizeItem.AssignAttribute(ProtocolKeys.UserKey, user);
                    authorizeItem.AssignAttribute(ProtocolKeys.RolesKey, "");
                    if(source!=null) authorizeItem.AssignAttribute(ProtocolKeys.MethodKey, source.GetRequest().GetMethod());
                    else authorizeItem.AssignAttribute(ProtocolKeys.MethodKey, context.PeekOutput().GetAttribute(""));
                    authorizeItem.AssignAttribute(ProtocolKeys.ScriptKey, scriptPath);
                    ObjectList responses=context.engineInfo.FireEvent("authorize", authorizeItem);
                    if(responses!=null && responses.ItemCount()>0){
                        ColumnInfo2 reply=(ColumnInfo2)responses.GetItem(0);
                        string allow=reply.GetAttribute(ProtocolKeys.AllowKey);
                        errorMessage=reply.GetAttribute(ProtocolKeys.ErrorMessageKey);
                        errorCode=reply.GetAttribute(ProtocolKeys.ErrorCodeKey);
                        if(allow!=null && allow.Equals("true")){
                            authorized=true;
                        }
                    }
                }
            }

            // Without a request source, failure simply returns false and the response is left
            // untouched.
            if(!authorized && source!=null){
                DataItem headers=context.GetItem("");
                headers.SetAttribute("WWW-Authenticate", "Basic realm=\"MelmeTro AppServer\"");
                DataItem responseItem=context.GetItem("_response");
                responseItem.SetAttribute("statuscode", "401");
                responseItem.SetAttribute("statusdescription", "Unauthorized.");
            }

            return authorized;
        }

        public string GetSubject() {
            return errorMessage;
        }

        public string GetCode() {
            return errorCode;
        }

        /// <summary>
        /// Removing the else child keeps Execute's child loop from running it; it runs only when
        /// authorization fails.
        /// </summary>
        public void BindChild(ElementNode child) {
            if(child.UserData is ElseNode){
                node.RemoveChild(child);
                elseNode=(ElseNode)child.UserData;
            }
        }

        private string GetTokenFromPath(ApplicationInfo request){
            string token=null;
            string path=request.GetPath();
            string appPath=request.GetApplicationPath();
            string rest=StringUtil.SubstringFrom(path, appPath.Length);
            if(rest.Length>1){
                string[] segments=StringUtil.Split(rest, "/");
                foreach(string segment in segments){
                    if(segment.StartsWith("@") && segment.Length>1){
                        token=StringUtil.SubstringFrom(segment, 1);
                        break;
                    }
                }
            }
            return token;
        }
    }
}
