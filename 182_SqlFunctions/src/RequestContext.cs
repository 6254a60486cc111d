/*
 * Holds the state of one request: a table of named DataItems, stacks for the current item, meta,
 * output item and writer, a cache of connection settings, and a ProcessingContext response. Format
 * directives and factory settings fill that response. The constructor takes the settings,
 * dispatcher and engine state from the ContextFactory, creates the underscore-named items and
 * providers, and finally builds the response's component registry. Execute surrounds each handler
 * or processor call with pushes of the supplied item, meta, output and writer, popped again in a
 * finally block. ApplyFormatDirectives turns @-prefixed _input attributes into response settings.
 */
namespace SqlFunctions {
    using System;
	using System.IO;
	
	/// <summary>Serves as the context instance. This includes all items in context and static methods that operate on this class.</summary>
	sealed class RequestContext {
		private ItemStack writerStack;
		private ContextFactory factory = null;
		private ItemStack itemStack;
		internal NameTable scratchItems = new NameTable();
		internal ContextObserver observer = null;
		internal String newline = "\n";
		internal NameTable items;
		internal FunctionDispatcher functionSource;
		public ProcessingContext response = new ProcessingContext();
		internal NameTable cache = new NameTable();
		internal int resultCode = 0;
		private ItemStack outputStack;
		internal bool isSealed = false;
		internal bool isLocked = false;
		public StreamWrapper outputStream = null;
		private ItemStack metaStack;
		public ErrorLogger2 engineOptions = null;
		internal ComponentLoader resolver;
		
		internal String pendingMessage = "";
		internal StreamWrapper parentOutput = null;
		internal EventDispatcher engineInfo = null;
		internal ItemStack nameStack;
		internal NameTable variableScope = new NameTable();
		
		/// <summary>
		/// _output is created with _input as its child. PushItem and PushMeta receive _output and
		/// PushOutput receives _meta, so the stacks begin with those items. InitializeRegistry runs
		/// last because it needs functionSource and the factory's type map.
		/// </summary>
		public RequestContext(ContextFactory factory, IFeedWriter writer, StreamWrapper output, StreamWrapper parent) {
			this.factory = factory;
			engineOptions = factory.GetSettingsStore();
			functionSource = factory.GetDispatcher();
			engineInfo = factory.GetEngineState();
			resolver = new ComponentLoader();
			this.SetParentOutput(parent);
			
			outputStream = output;
			this.items = new NameTable();
			itemStack = new ItemStack();
			this.metaStack = new ItemStack();
			outputStack = new ItemStack();
			writerStack = new ItemStack();
			this.nameStack = new ItemStack();
			this.nameStack.JY(null);
			
			DataItem _input = this.EnsureItem("_input");
			this.GetItems().Ji("_input",_input);
			DataItem _meta = this.EnsureItem("_meta");
			DataItem _output = this.EnsureItem("_output");
			_output.AddChild(_input);
			
			this.GetItems().Ji("_output",_output);			
			
			this.PushItem(_output);
			this.PushMeta(_output);
			this.PushOutput(_meta);
			writerStack.JY(writer);
			
			DataItem _ignore = new ContextForwarder(this);
			this.GetItems().Ji("_",_ignore);
			
			HeaderSource headerSource = ProviderFactory.Create();
			
			LogProvider sysinfo = new LogProvider(this);
			this.GetItems().Ji(LogProvider.LogName,sysinfo);
			AboutItem about = new AboutItem(this);
			this.GetItems().Ji("_about",about);
			ContextProvider context = new ContextProvider(this);
			this.GetItems().Ji("_context",context);
			ProfileProvider profileInfo = new ProfileProvider(this);
			this.GetItems().Ji(ProfileProvider.ProfileName,profileInfo);
			TemplateProvider templateProvider = new TemplateProvider(this);
			this.GetItems().Ji("_rsb",templateProvider);
			
			this.InitializeRegistry();
		}
		
		/// <summary>
		/// Registration and removal both key the cache by settings.Realm passed through
		/// EngineHelpers.StripQuery, so removal needs a realm that reduces to the same key.
		/// Contexts made by Fork share this cache.
		/// </summary>
		public void RegisterRequest(ConnectionSettings settings) {
			cache.Ji(EngineHelpers.StripQuery(settings.Realm), settings);
		}
		
		public void UnregisterRequest(ConnectionSettings settings) {
			if(cache.JY(EngineHelpers.StripQuery(settings.Realm)) != null) {
				cache.Jc(EngineHelpers.StripQuery(settings.Realm));
			}
		}
		
		public void ExecuteNamed(String name, DataItem item, IFeedWriter writer, DataItem meta, DataItem output) {
			DataSource source = EngineHelpers.ResolveHandler(this,(String)this.nameStack.Jv(),name);
			this.Execute(source,item,writer,meta,output,name);
		}
		
		public void ExecuteProcessor(IReportOperation operation, DataItem item, IFeedWriter writer, DataItem meta, DataItem output) {
			DataSource command = new OperationCommand(operation);
			this.Execute(command,item,writer,meta,output,EngineHelpers.GetTypeName(operation));
		}
		
		/// <summary>
		/// Only non-null arguments are pushed, and the finally block pops exactly those, even when
		/// Invoke throws. Title is set only while it is still null, so the first named call in a
		/// request names the response.
		/// </summary>
		private void Execute(DataSource source, DataItem item, IFeedWriter writer, DataItem meta, DataItem output, String name) {
            try {
				if(item != null) {
					this.PushItem(item);
				}
				if(meta != null) {
					this.PushMeta(meta);
				}
				if(output != null) {
					this.PushOutput(output);
				}
				if(writer != null) {
					this.PushWriter(writer);
				}
				if (response.Title == null)
					response.Title = name;

				source.Invoke(this, true);
			} finally {
				if(item != null) {
					this.PopItem();
				}
				if(meta != null) {
					this.PopMeta();
				}
				if(output != null) {
					this.PopOutput();
				}
				if(writer != null) {
					this.PopWriter();
				}
			}
		}
		
		public DataItem CreateItem() {
            DataItem item = new DataItem();
            return item;
        }
		
		private void InitializeRegistry() {
			ComponentRegistry cachedResolver = new CachedLibraryResolver(functionSource, factory.GetTypeMap());
            ComponentRegistry registry = new CompositeLibraryResolver(cachedResolver,functionSource);
			response.Store = registry;
        }

		/// <summary>
		/// Names that normalize to a leading '_' are reserved and left in place, and a name that
		/// NormalizeItemName rejects with a ScriptException is ignored. A removed item also has its
		/// Name cleared.
		/// </summary>
		public void ClearItem(String name) {
			try {
				String itemName = EngineHelpers.NormalizeItemName(name);
				if(itemName[0] == '_') {
					return;
				}

				DataItem item = (DataItem)this.GetItems().JY(itemName);
				if (item!=null)
				{
					this.GetItems().Jc(itemName);
					item.Name = "";
				}
			}
			catch(ScriptException) {}
		}
		
		public void NotifyObserver() {
			if(observer != null) {
				observer.H(this);
			}
		}
		
		public IFeedWriter PeekWriter() {
            IFeedWriter writer = (IFeedWriter)writerStack.Jc(0);
            return writer;
        }
		
		public DataItem PeekOutput() {
            DataItem item = (DataItem)outputStack.Jc(0);
            return item;
        }
		
		public NameTable GetItems() {
            NameTable table = items;
            return table;
        }

		public IFeedFormatter ResolveFunction(String name) {
			IFeedFormatter formatter = resolver.LoadFeedFormatter(name,this);
			return formatter;
		}
		
		public IFunction ResolveHandler(String name) {
            IFunction handler = resolver.LoadOutputFormatter(name,this);
            return handler;
        }

		/// <summary>
		/// The method is invoked with a null target, so it must be static. With args ["a","b"] and
		/// parameters (ScriptCaller, String, String), the call receives [caller, "a", "b"]. For any
		/// other parameter count nothing is invoked and null is returned. Any exception from
		/// loading or invoking is rethrown as a ScriptException carrying the inner message.
		/// </summary>
		public Object InvokeFunction(String library, String function, String[] args) {
			Object result = null;

			try {
				System.Reflection.MethodInfo method = resolver.LoadFunction(library,function,args,this);

				// A method that takes one more parameter than given gets a ScriptCaller as the first argument.
				System.Reflection.ParameterInfo[] parameters = method.GetParameters();
				if (parameters.Length == args.Length) {
					result = method.Invoke(null,args);
				} else {
					if (parameters.Length == args.Length + 1) {
						Object[] args2 = new Object[parameters.Length];
						args2[0] = new ScriptCaller(this);
						SystemHelper.CopyArray(args,0,args2,1,args.Length);
						result = method.Invoke(null,args2);
					}
				}
			} catch (System.Exception ex) {
				throw new ScriptException("rsb:invoke_function", "The function '" + library + "." + function + "' could not be found. The error was: " + CodedException.MessageOf(ex) );
			}

			return result;
		}
		
		public DataItem GetItem(String name) {
			return this.FindItem(name);
		}
		
		/// <summary>
		/// Unlike EnsureItem, the name is normalized and a missing name starting with '_' is
		/// refused, though an existing reserved item is still returned. A new item is stored under
		/// the normalized name and also takes it as its Name.
		/// </summary>
		public DataItem GetOrCreateItem(String name) {
            String itemName = EngineHelpers.NormalizeItemName(name);
            DataItem item = (DataItem)this.GetItems().JY(itemName);
            if(item == null) {
                if(itemName[0] == '_') {
                    throw new ScriptException("rsb:create_item", "Item names starting with the character '_' are reserved for internal items.Such items cannot be created.");
                }
                item = new DataItem();
                this.GetItems().Ji(itemName,item);
                item.Name = itemName;
            }
            DataItem result = item;
            return result;
        }
		
		/// <summary>
		/// Uses the raw name with no reserved-name check, which is how _input, _meta and _output
		/// are created here and by ContextFactory.
		/// </summary>
		public DataItem EnsureItem(String name) {
			DataItem item = (DataItem)this.GetItems().JY(name);
			if(item == null) {
				item = new DataItem();
				this.GetItems().Ji(name,item);
				item.Name = name;
			}
            DataItem result = item;
            return result;
        }
		
		public IItemFormatter ResolveSymbol(String name) {
			IItemFormatter formatter = resolver.LoadItemFormatter(name,this);
			return formatter;
		}
		
		/// <summary>
		/// Returns null instead of throwing when the name cannot be normalized.
		/// </summary>
		public DataItem FindItem(String name) {
			try {
                String itemName = EngineHelpers.NormalizeItemName(name);
                return (DataItem)this.GetItems().JY(itemName);
			} catch(ScriptException) {
				return null;
			}
		}
		
		public DataItem LookupItem(String name) {
            DataItem item = (DataItem)this.GetItems().JY(name);
            return item;
        }
		
		public ComponentRegistry GetInvoker() {
            ComponentRegistry registry = response.Store;
            return registry;
        }

		public IReportOperation ResolveProcessor(String name) {
			IReportOperation operation = resolver.LoadOperation(name,this);
			return operation;
		}
		
		public StreamWrapper GetParentWriter() {
            StreamWrapper stream = this.GetParentOutput();
            return stream;
        }
	
		/// <summary>
		/// The name is built before counter++ takes effect, so prefix "row" tries row1, row2 and so
		/// on and returns the first that LookupItem does not find; a null or empty prefix starts at
		/// "_default1". The name is not registered, so two calls with no item created between them
		/// return the same name. The lock only serializes the search.
		/// </summary>
		public String CreateUniqueName(String prefix) {
			// number-incremented
            lock (this)
			{
				String name;
				int counter;
				if ((prefix==null)||(prefix.Equals(""))) prefix = "_default";
				for(counter=1;this.LookupItem(name = prefix + counter++)!=null;);
				return name;
			}
		}
		
		/// <summary>
		/// The fork runs the full constructor, so it gets its own items, stacks and registry. Its
		/// cache is this context's table by reference, so settings registered through either
		/// context are seen by both.
		/// </summary>
		public RequestContext Fork(IFeedWriter writer, StreamWrapper output, StreamWrapper parent) {
            RequestContext forked = new RequestContext(factory, writer, output, parent);
            forked.cache = cache;
            RequestContext result = forked;
            return result;
        }
		
		/// <summary>
		/// Names are compared exactly and case-sensitively, and null or any unlisted name gives
		/// null. Each call builds a new service bound to this context.
		/// </summary>
		public Object CreateService(String name) {
			Object service;
			if(name == null) {
				service = null;
			} else {
				if(name.Equals("file.service")) {
					service = new RoutingFileService(this);
				} else {
					if(name.Equals("language.service")) {
						service = new LanguageServiceBridge(this);
					} else {
						if(name.Equals("log.service")) {
							service = new ErrorLogger(this);
						} else {
							if(name.Equals("event.service")) {
								service = new SubscriptionHandler(this);
							} else {
								service = null;
							}
						}
					}
				}
			}
            Object result = service;
            return result;
        }
		
		public IFeedWriter GetTopWriter() {
            IFeedWriter writer = (IFeedWriter)writerStack.Jv();
            return writer;
        }

		public DataItem GetTopItem() {
            DataItem item = (DataItem)itemStack.Jv();
            return item;
        }
		
		public DataItem GetTopOutput() {
            DataItem item = (DataItem)outputStack.Jv();
            return item;
        }
		
		public DataItem GetTopMeta() {
            DataItem item = (DataItem)this.metaStack.Jv();
            return item;
        }
		
		/// <summary>
		/// Any exception from the stack is turned into a null result; PopItem, PopOutput and
		/// PopMeta behave the same way.
		/// </summary>
		public IFeedWriter PopWriter() {
			IFeedWriter writer;
			try {
				writer = (IFeedWriter)writerStack.JH();
			} catch(System.Exception) {
				writer = null;
			}
			return writer;
		}
		
		public DataItem PopItem() {
			DataItem item;
			try {
				item = (DataItem)itemStack.JH();
			} catch(System.Exception) {
				item = null;
			}
			return item;
		}
		
		public DataItem PopOutput() {
			DataItem item;
			try {
				item = (DataItem)outputStack.JH();
			} catch(System.Exception) {
				item = null;
			}
			return item;
		}
		
		public DataItem PopMeta() {
			DataItem item;
			try {
				item = (DataItem)this.metaStack.JH();
			} catch(System.Exception) {
				item = null;
			}
			return item;
		}

		/// <summary>
		/// Reads each _input attribute name once, taking its first value, and acts only on names
		/// starting with '@'. Later keys overwrite response fields set by earlier ones, so the last
		/// format directive wins.
		/// </summary>
		public void ApplyFormatDirectives()
		{
			// process the magic arguments ...

			DataItem _input = this.EnsureItem("_input");
			DataItem _context = this.GetTopOutput();
			ObjectList _inputs = _input.GetAttributeValues("*");

			bool formatIsSet = false;

			for(int index = 0;index < _inputs.ItemCount();index ++) {
				String key = (String)_inputs.ItemAt(index);
				String value = (String)_input.CollectValues(key, true).ItemAt(0);

				if(key.StartsWith("@")) {				
					// @format turns its value into the directive name, so @format=json is handled
					// as @json. formatIsSet then stays true for the rest of the loop, so an
					// unrecognized key such as @format=custom, or any later unknown @ key, sets
					// Author to that key's value.
					if(key.Equals("@format")) {
						formatIsSet = true;
						key = "@" + value;
					} 
					if(key.Equals("@html")){
						response.Author = "html";
					} else if(key.Equals("@html-x")) {
						response.Author = "html";
						EngineHelpers.AppendIndentedLine("ex_non_rss",response);
					} else if(key.Equals("@info")) {
						response.Summary = "info";
					} else if(key.Equals("@x-http-method")) {
						// The method override applies only when the top output item's first value
						// is null or passes StringUtil's checks against "post" and "get". The
						// value is stored in lowercase, so PUT becomes put.
						String method = _context.GetFirstValue("", false);
						if (method == null || StringUtil.Jc(method, "post") || StringUtil.Jc(method, "get")) {
							_context.AssignAttribute("data:httpmethod", value.ToLower());
						}
					} else if(key.Equals("@odata")) {
						response.Author = "odata";				
					} else if(key.Equals("@odataj")) {
						response.Author = "odata_json";				
					} else if(key.Equals("@infoxml")) {
						response.Author = "infoxml";
						response.Summary = "info";
					} else if(key.Equals("@json")) {
						response.Author = "json";
					} else if(key.Equals("@json-x")) {
						response.Author = "json";
						EngineHelpers.AppendIndentedLine("ex_non_rss",response);
					} else if(key.Equals("@jsonp") || key.Equals("@callback")) {
						response.Author = "jsonp";
						if(EngineHelpers.IsNullOrEmpty(value)) {
							ObjectList callbackValues = _input.CollectValues("callback",true);
							if(callbackValues != null) {
								value = (String)callbackValues.ItemAt(0);
							}
						}
						if(EngineHelpers.IsNullOrEmpty(value)) {
							ObjectList jsonpValues = _input.CollectValues("jsonp",true);
							if(jsonpValues != null) {
								value = (String)jsonpValues.ItemAt(0);
							}
						}
						if(EngineHelpers.IsNullOrEmpty(value)) {
							value = "jsonpResponse";
						}
						response.Identifier = value;
					} else if(key.Equals("@rss")) {
						response.Author = "rss";
					} else if(key.Equals("@csv")) {
						response.Author = "csv";
					} else if(key.Equals("@console")) {
						response.Author = "console";
					} else if(key.Equals("@csv-x")) {
						response.Author = "csv";
						EngineHelpers.AppendIndentedLine("ex_non_rss",response);
					} else if(key.Equals("@tsv")) {
						response.Author = "tsv";
					} else if(key.Equals("@tsv-x")) {
						response.Author = "tsv";
						EngineHelpers.AppendIndentedLine("ex_non_rss",response);
					} else if(key.Equals("@ctable")) {
						response.IsEncrypted = true;
					} else if(key.Equals("@infocon")) {
						response.Summary = "info";
						response.Author = "infocon";
					} else if(key.Equals("@igoogle")) {
						// Only the exact value "info" selects the gadget info output; any other
						// value sets IsCompressed instead.
						if (value.Equals("info")) {
							response.Summary = "info";
							response.Author = "googlegadgetinfo";
						} else {
							response.IsCompressed = true;
						}
					} else if(key.Equals("@xls")) {
						response.Author = "iqy";
						response.Summary = "info";
					} else if(key.Equals("@xls-x")) {
						response.Author = "iqy";
						response.Summary = "info";
						EngineHelpers.AppendIndentedLine("ex_non_rss",response);
					} else if(key.Equals("@atom")) {
						response.Author = "atom";				
					} else if(key.Equals("@csize")) {
						response.UpdatedAt = value;
					} else if(key.Equals("@soap")) {
						response.Author = "soap";
					} else if(key.Equals("@fmtoptions")) {
						EngineHelpers.AppendIndentedLine(value,response);			
					} else if(key.Equals("@wsdl")) {
						response.Summary = "info";
						response.Author = "wsdl";
					} else if(key.StartsWith("@odata")) {
						response.Author = "odata";				
					} else if(key.StartsWith("@dsdefault")) {
						response.Author = "dsdefault";				
					} else if(key.Equals("@phone")) {
						response.Author = "phone";				
					} else if(key.Equals("@phoneinfo")) {
						response.Author = "phoneinfo";
						response.Summary = "info";
					} else if(key.Equals("@" + ProtocolKeys.AuthTokenKey)) {
						response.Version = value;
					} else {
					// Without @format, @ns: and @xmlns: keys become namespace declarations that
					// are added to _input when a prefix parses. Any other unknown @ key has its
					// values replaced with a null list.
					if(formatIsSet) {
						response.Author = value;				
					} else {
						if(key.StartsWith("@ns:")) {
							NamespaceDeclaration declaration = new NamespaceDeclaration();
							declaration.Parse("xml" + StringUtil.JY(key,1) + "=" + value);
							if(declaration.Prefix != null) {
								_input.AddHashAttribute(declaration.Prefix,declaration.NamespaceUri);
							}
						} else {
							if(key.StartsWith("@xmlns:")) {
								NamespaceDeclaration declaration = new NamespaceDeclaration();
								declaration.Parse(StringUtil.JY(key,1) + "=" + value);
								if(declaration.Prefix != null) {
									_input.AddHashAttribute(declaration.Prefix,declaration.NamespaceUri);
								}				
							} else {
								_input.AssignAttributeValues(key,(ObjectList)null);							
								}
							}
						}
				}
				}
			}
		}
		
		public void PushWriter(IFeedWriter writer) {
			writerStack.JY(writer);
		}
		
		public void PushItem(DataItem item) {
			itemStack.JY(item);
		}
		
		public void FlushToWriter(DataItem item) {
            IFeedWriter writer = this.GetTopWriter();
            writer.WriteResponseItem(this,item);
        }
		
		public void WriteToCurrent(DataItem item) {
            IFeedWriter writer = (IFeedWriter)writerStack.Jc(0);
            writer.WriteResponseItem(this,item);
        }
		
		public void PushOutput(DataItem item) {
			outputStack.JY(item);
		}
		
		public void PushMeta(DataItem item) {
			this.metaStack.JY(item);
		}
		
		public void InsertWriter(IFeedWriter writer) {
			writerStack.Ji(writer,0);
		}
		
		public void SetResultCode(int code) {
			resultCode = code;
		}

		public void SetParentOutput(StreamWrapper stream) {
			parentOutput = stream;
		}
		
		public StreamWrapper GetParentOutput() {
			StreamWrapper stream = parentOutput;
			return stream;
		}
		
		public ProcessingContext GetResponse() {
			ProcessingContext result = response;
			return result;
		}
	}
}
