/*
 * Builds request contexts for one base path and plugin path. The constructor ensures the base path
 * ends with a directory separator and creates an event dispatcher, an error logger that uses it,
 * and a plugin type loader that uses the logger. CreateContext makes a RequestContext, copies
 * values from a GlobalProfileStore in the base path onto its response, and returns it wrapped in a
 * ScriptCaller. ApplyParameters and ApplyRecord cast such a request back to its context, refill
 * the _input item and then apply format directives. The static processor and argument lists are
 * shared by every factory.
 */
namespace SqlFunctions {
    using System;
	using System.Collections; 
	using System.Security.Cryptography.X509Certificates;

	/// <summary>Creates and configures request contexts.</summary>
	sealed class ContextFactory {

		private String basePath = null;
		private String pluginPath = null;

		public static bool EnableTracing = false;

		private ErrorLogger2 errorLogger = null;
		private EventDispatcher eventDispatcher = null;

		public static String RuntimeName = ".NET";
		private String serialNumber = "INVALID_UNDEFINED_SNO";
		
		private int reservedValue = 0;

		private FunctionDispatcher dispatcher = null;
		
		/// <summary>
		/// A null or empty basePath falls back to "." and a separator is appended when missing, so
		/// "data" becomes "data" plus the separator. The collaborators are built in dependency
		/// order: the logger needs the event dispatcher and the type loader needs the logger.
		/// </summary>
		public ContextFactory(String basePath, String pluginPath) {
			if((basePath != null) && (!basePath.Equals(""))) {
				this.basePath = basePath;
			
			} else {
				this.basePath = ".";
			}
			if(this.basePath[this.basePath.Length - 1] != FileHandle.DirectorySeparatorChar()) {
				this.basePath = this.basePath + FileHandle.DirectorySeparatorChar();
			}
				
			this.pluginPath = pluginPath;

			eventDispatcher = new EventDispatcher(this);
			errorLogger = new ErrorLogger2(eventDispatcher);
			dispatcher = new AssemblyTypeLoader(this.pluginPath,errorLogger);
		}
		
		public FunctionDispatcher GetDispatcher() {
			FunctionDispatcher result = dispatcher;
			return result;
		}

		public String GetBasePath() {
			String result = this.basePath;
			return result;
		}
		
		public ErrorLogger2 GetSettingsStore() {
			ErrorLogger2 result = errorLogger;
			return result;
		}
		
		public EventDispatcher GetEngineState() {
			EventDispatcher result = eventDispatcher;
			return result;
		}
	
	private static void ApplyMetaLink(RequestContext context) {
			DataItem item = context.GetTopItem();

			String url = EngineHelpers.BuildQueryString(item);
			DataItem _meta = context.EnsureItem("_meta");
			_meta.AssignAttribute("rss:link",EngineHelpers.GetCurrentBaseUrl()+"?@html");
			context.response.Notes = url;
		}
	
	/// <summary>
	/// The request must be a ScriptCaller, as CreateContext returns, or the cast fails. Keys that
	/// EngineHelpers.ParseUri gives null for are renamed through CoreHelpers.ToIdentifier, but
	/// values are still read with the original key. A String sets one attribute, an
	/// IEnumerable&lt;String&gt; sets key+"#" once per element, and other value types are skipped.
	/// Directives run only after _input is refilled because they read it.
	/// </summary>
	public void ApplyParameters(CommandRequest request, System.Collections.Hashtable parameters) {
		RequestContext context = ((ScriptCaller)request).GetContext();
		// Nuke default input params, if any - inefficient, but cheap.
		DataItem _input = context.EnsureItem("_input");
		// Nuke everything
		_input.SelectAttributes("*");
		// Add in new params
		if (parameters != null) {
			System.Collections.IEnumerator en = parameters.Keys.GetEnumerator();
			while (en.MoveNext()) {
				String key = (String)en.Current;
				String origKey = key;
				if (EngineHelpers.ParseUri(key) == null)
					key = CoreHelpers.ToIdentifier(key);
				if (parameters[origKey] is String){
					_input.SetAttribute(key, (String) parameters[origKey]);
				} else if (parameters[origKey] is System.Collections.Generic.IEnumerable<String> ) {
					foreach(String val in (System.Collections.Generic.IEnumerable<String>)parameters[origKey]) {
						_input.SetAttribute(key+"#", val);
					}
				}
			}
		}
		context.ApplyFormatDirectives();
		ApplyMetaLink(context);
	}
		
		/// <summary>
		/// Follows the same flow as ApplyParameters, but _input is filled by copying the item
		/// behind record, which must be an RsbItemAdapter.
		/// </summary>
		public void ApplyRecord(CommandRequest request, ColumnInfo2 record) {
			RequestContext context = ((ScriptCaller)request).GetContext();
			
			// Nuke default input params, if any - inefficient, but cheap.
			DataItem _input = context.EnsureItem("_input");
			// Nuke everything
			_input.SelectAttributes("*");
			DataItem source = ((RsbItemAdapter)record).GetItem();
			_input.CopyFrom(source,false);
			
			context.ApplyFormatDirectives();
			
			ApplyMetaLink(context);
		}

		/// <summary>
		/// Each call reads a fresh GlobalProfileStore. A profile value is copied onto its response
		/// field only when the store returns non-null, so a missing key leaves that field as the
		/// new context set it.
		/// </summary>
		public CommandRequest CreateContext(FeedCommand command, StreamWrapper output, StreamWrapper parent) {
			RequestContext context = null;
			
			context = new RequestContext(this,command,output,parent);

            HeaderSource headerSource = ProviderFactory.Create();
			if(headerSource != null) {
				headerSource.l();
			}

			String proxy_server = null,
				proxy_port = null,
				proxy_user = null,
				proxy_password = null,
				proxy_ssl = null,
				proxy_auto = null;

			GlobalProfileStore cf = new GlobalProfileStore(this.basePath);
			{

			context.response.Filter = this.pluginPath;
		
			proxy_server = cf.GetValue("proxy_server");
			if (proxy_server != null) {
				context.response.Locale = proxy_server;
			} 
			proxy_port = cf.GetValue("proxy_port");
			if (proxy_port != null) {
				context.response.Encoding = proxy_port;
			} 
			proxy_user = cf.GetValue("proxy_user");
			if (proxy_user != null) {
				context.response.Origin = proxy_user;
			} 
			proxy_password = cf.GetValue("proxy_password");
			if (proxy_password != null) {
				context.response.Scope = proxy_password;
			} 
			proxy_ssl = cf.GetValue("proxy_ssl");
			if (proxy_ssl != null) {
				context.response.Marker = proxy_ssl;
			} 
			String token = cf.GetValue("");
			if (token != null) {
				context.response.Target = token;
			}
			proxy_auto = cf.GetValue("proxy_auto");
			if (proxy_auto != null) {
				context.response.Sender = proxy_auto;
			} 
			
			String slv = cf.GetValue("logoperation");
			if (slv != null) 
				context.response.Reference = slv;
			
			context.response.Mode = this.basePath;
			context.response.Revision = this.serialNumber;

			}
			
			ScriptCaller cmd = new ScriptCaller(context);
			return cmd;
		}
		
		/// <summary>
		/// A second call finds eventDispatcher null and skips Stop; after a call the getters hand
		/// null to contexts built later.
		/// </summary>
		public void ReleaseResources() {
			if(eventDispatcher != null) {
				eventDispatcher.Stop();
			}
			eventDispatcher = null;
			errorLogger = null;
		}

        ~ContextFactory()
        {
            try
            {
                this.ReleaseResources();
            }
            catch (Exception ignored)
            {
            }
        }

		/// <summary>
		/// Stays null until SetTypeMap is called. RequestContext reads it while being constructed,
		/// so the map must be set before CreateContext for it to reach that context's registry.
		/// </summary>
		private EntryMap<String,System.Type> typeMap = null;
		public EntryMap<String,System.Type> GetTypeMap() {
			EntryMap<String,System.Type> result = typeMap;
			return result;
		}
		
		public void SetTypeMap(EntryMap<String,System.Type> map) {
			typeMap = map;
		}
		
		private static ObjectList processors = new ObjectList();

		/// <summary>
		/// Compares exact runtime types, not identity or subclasses, and scans the whole list so
		/// the last match wins: for types [A, B, A] and an A operation the result is 2, and no
		/// match gives -1.
		/// </summary>
		public static int FindProcessorIndex(IReportOperation operation) {
			int result = -1;

			for(int index = 0; index < processors.ItemCount(); index++) {
				IReportOperation candidate = (IReportOperation)processors.GetItem(index);
				// not very OO but fast ...
				if(operation.GetType() == candidate.GetType())
					result = index;
			}
			return result;
		}
		
		private static ObjectList storedArgs = new ObjectList();
		
		/// <summary>
		/// An index of -1, as FindProcessorIndex returns on no match, gives null, while a found
		/// index with a null slot gives an empty array, so callers can tell "no processor" from "no
		/// arguments".
		/// </summary>
		public static ColumnInfo2[] GetStoredArgs(int index) {
			ColumnInfo2[] result = null;
			
			if(index != -1) {
				result = (ColumnInfo2[])storedArgs.GetItem(index);
				if(result == null) {
					result = new ColumnInfo2[0];
				}
			}
			
			return result;
		}
		
		private static ObjectList pendingArgs = new ObjectList();

		public static void StoreArgs(ColumnInfo2 record, int index) {
			pendingArgs.SetAt(index,record);
		}
	}
}
