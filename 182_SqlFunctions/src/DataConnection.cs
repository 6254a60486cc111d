/*
 * Connects callers to the script engine through a single static ContextFactory, which is created
 * by the first connection and shared by every later one. Each connection also holds its own
 * CommandRequest context, made with an empty FeedCommand. SetOptions pushes a writer that carries
 * a report handler, and AddParameters and ApplyParameters fill the context. Execute runs an
 * operation and records its results, which GetLastResults copies out. PrepareCommand instead fills
 * the results through the engine state.
 */
using System;
using System.Collections;

namespace SqlFunctions {

	/// <summary>
	/// Connection between the provider and the script engine.
	/// </summary>
	internal class DataConnection : IDisposable
	{
		public DataConnection() {
      string _location = @".";
      string _provider = null;
      // The factory is created only if none exists, so this location and provider are ignored once
      // another connection has initialized it.
      doInit( _location, _provider); 
      context = factory.CreateContext( new FeedCommand( null ), null, null );
    }
    

		public DataConnection( string location, string provider ) : this ( location, provider, null ) { }

		public DataConnection( string location, string provider,  EntryMap<string, Type> typeMap) {
      doInit( location, provider );
      // The type map goes to the shared factory, and the two-argument overload passes null here.
      factory.SetTypeMap( typeMap );
      context = factory.CreateContext( new FeedCommand(null), null, null );
    }
   
     
    public static String ProviderName = "MelmeTro ADO.NET Provider";

    internal static ContextFactory factory = null;

    public static String TargetRuntime = "net";
    public static bool EnableLogging = false;
    public static bool IsStrict = false;

    /// <summary>
    /// Reset the state of the operations by creating a new context.
    /// </summary>
    public void ResetContext(){
      context = factory.CreateContext( new FeedCommand( null ), null, null );
      // Clearing the results makes GetLastResults return null until the next run.
      results = null;
    }

    internal CommandRequest context = null;

    private void doInit( string name, string provider ) {
			// The lock on the string makes the first creation one-at-a-time, so concurrent
			// constructors build only one factory.
			lock ("v2")
			{
				if (factory == null) {
					factory = new ContextFactory( name, provider); 
				}
			}
    }

    private ObjectList results = null;

    public static string GetProviderVersion()
    {
      // Returns an empty string before any connection has created the factory.
      return factory == null ? "" : factory.GetBasePath();
    }
    
    public CommandRequest GetContext()
    {
        return context;
    }

    public bool IsSupported( string query)
    {
      if ( factory.GetEngineState() != null ){
         return factory.GetEngineState().Supports(query);
      }
      return false;
    }

    public void PrepareCommand(string name, ColumnInfo2 item)
    {
        if (factory.GetEngineState() != null)
        {
            // The item must be an RsbItemAdapter, otherwise the cast throws InvalidCastException.
            DataItem source = ((RsbItemAdapter)item).GetItem();
            results = factory.GetEngineState().Run(name, source);
        }
    }

        // <summary>
        // Pass a parameter table to the current context
        // </summary>
        public void ApplyParameters( Hashtable props )
        {
          factory.ApplyParameters( context, props );
        }

        public ColumnInfo2 GetResultSet()
        {
          return context.GetItem();
        }

        public ColumnInfo2 GetReader()
        {
          return context.CreateItem();
        }

        public void SetOptions( IReportHandler handler )
        {
          RequestContext requestContext = ((ScriptCaller)context).GetContext();
          requestContext.InsertWriter(new FeedCommand(handler));
        }

        public void AddParameters( IParameterSpec[] parameters )
        {
          RequestContext requestContext = ((ScriptCaller)context).GetContext();
          foreach (IParameterSpec parameter in parameters)
          {
            requestContext.response.ParameterNames.Add(parameter.GetName());
            requestContext.items[parameter.GetName()] = new ParameterWrapper(parameter);
          }
        }

        // <summary>
        // Return the items produced by the last execution
        // </summary>
        public ColumnInfo2[] GetLastResults() 
        {
            ColumnInfo2[] temp;
            if (results == null)
            {
                temp = null;
            }
            else
            {
                // When nothing has run the result is null, while an empty result list gives a
                // zero-length array.
                temp = new ColumnInfo2[results.ItemCount()];
                for (int i = 0; i < results.ItemCount(); i++)
                {
                    temp[i] = (ColumnInfo2)results.GetItem(i);
                }
            }
            return temp;
        }

        public void Execute( IReportOperation operation )
        {
          RequestContext requestContext = ((ScriptCaller)context).GetContext();
          FeedCommand command = (FeedCommand)requestContext.PeekWriter();
          try
          {
            ((ScriptCaller)context).CallOperation(operation);
          }
          catch (ScriptException ex)
          {
            // A ScriptException is logged and written to the output instead of being thrown. Other
            // exceptions propagate, but the finally block still collects the results and flushes.
            LogError(operation.ToString(), null, ex);
            command.WriteError(requestContext, ex);
          }
          finally
          {
            results = command.GetResults();
            command.Flush(requestContext);
          }
        }

        public void LogError( string message, string details, Exception error )
        {
          // Logging happens only once both the factory and its settings store exist.
          if (factory != null && factory.GetSettingsStore() != null)
            factory.GetSettingsStore().Log(message, details, error);
        }

        public void Dispose()
        {
        }
	}

}
