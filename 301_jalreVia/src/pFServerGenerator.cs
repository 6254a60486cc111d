/*
 * A lazily created singleton factory for server connections that keeps one realtime server per
 * factory object and builds a new search provider on each request.
 */
namespace jalreVia
{
    using jaltaRen.Application.Data;
    using Ignite.Extensibility.Enterprise;
    using Ignite.Extensibility.Services;
    using System;

    public class pFServerGenerator : IServerFactory
    {
        #region Members

        private static pFServerGenerator mInstance;
        private IRealtimeServer mRealtimeServerInstance = null;

        #endregion

        #region Public Properties

        public static pFServerGenerator Instance
        {
            get { return mInstance ?? (mInstance = new pFServerGenerator()); }
        }
            
        #endregion

        #region Constructors

        private pFServerGenerator()
        {
        }

        #endregion

        #region Abstract Methods

        public TServer Encapsulate<TServer>(object initData = null) where TServer : class, IServerConnection
        {
            Type rt = typeof(TServer);
            if (rt == typeof(IRealtimeServer))
            {
                // initData counts only on the first request: an IProviderManager is used if given,
                // else a new ProviderManager, and later calls return the cached server.
                if(mRealtimeServerInstance == null)
                    mRealtimeServerInstance = initData is IProviderManager ? new pFRealtimeServer((IProviderManager)initData) : new pFRealtimeServer(new ProviderManager());
                return mRealtimeServerInstance as TServer;
            }
            else if (rt == typeof(IMediaSearchProvider))
            {
                // The initData shape picks the pFSearchServer constructor: null uses the default,
                // a string the single-string one, a string array the array one.
                if (initData == null || initData is string || initData is string[])
                {
                    var details = new AuthenticationDetails();

                    TServer provider = 
                            initData == null ? new pFSearchServer() as TServer : 
                            initData is string ? new pFSearchServer((string)initData) as TServer: 
                            new pFSearchServer((string[])initData) as TServer;

                    // Connects only when the freshly built AuthenticationDetails report valid;
                    // otherwise the provider is returned unconnected.
                    if (details.IsValid && provider != null)
                    {
                        provider.Connect(details);
                    }

                    return provider;
                }
                else
                {
                    // Any other initData type throws, naming string as the expected type.
                    throw new InvalidServerDataTypeException(typeof(string), typeof(TServer));
                }
            }

            throw new InvalidServerException(rt);
        } 
        #endregion
    }
}
