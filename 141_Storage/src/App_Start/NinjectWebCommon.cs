using System;

namespace Storage.App_Start
{
    using System.Web;

    using Microsoft.Web.Infrastructure.DynamicModuleHelper;

    using Ninject;
    using Ninject.Web.Common;
    using System.Web.Http;
    using Ninject.Activation;

    /// <summary>
    /// Creates and holds the application's Ninject kernel and registers the HTTP modules that
    /// manage per-request lifetimes.
    /// </summary>
    public static class NinjectWebCommon 
    {
        private static readonly Bootstrapper bootstrapper = new Bootstrapper();
        public static IKernel Kernel { get; private set; }

        /// <summary>
        /// Starts the application
        /// </summary>
        public static void Start() 
        {
            // The modules must be registered before the bootstrapper initialises, so per-request
            // objects are released at the end of each request.
            DynamicModuleUtility.RegisterModule(typeof(OnePerRequestHttpModule));
            DynamicModuleUtility.RegisterModule(typeof(NinjectHttpModule));
            bootstrapper.Initialize(CreateKernel);
        }
        
        /// <summary>
        /// Stops the application.
        /// </summary>
        public static void Stop()
        {
            bootstrapper.ShutDown();
        }
        
        /// <summary>
        /// Creates the kernel that will manage your application.
        /// </summary>
        /// <returns>The created kernel.</returns>
        private static IKernel CreateKernel()
        {
            var mKernel = new StandardKernel();
            // The factory builds a new Bootstrapper on each call and returns its Kernel, not this
            // mKernel.
            mKernel.Bind<Func<IKernel>>().ToMethod(ctx => () => new Bootstrapper().Kernel);
            mKernel.Bind<IHttpModule>().To<HttpApplicationInitializationHttpModule>();

            RegisterServices(mKernel);
            
            // Kernel is published only after services are registered, so readers never see a
            // half-built kernel.
            Kernel = mKernel;
            return mKernel;
        }

        /// <summary>
        /// Load your modules or register your services here!
        /// </summary>
        /// <param name="kernel">The kernel.</param>
        private static void RegisterServices(IKernel kernel)
        {
        }
    }
}
