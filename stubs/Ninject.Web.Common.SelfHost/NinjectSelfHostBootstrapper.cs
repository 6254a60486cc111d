// Stand-in for Ninject's Web API self-host bootstrapper: builds the kernel, lets Web API resolve
// controllers and services from it, and serves the configuration with HttpSelfHostServer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Dependencies;
using System.Web.Http.SelfHost;
using Ninject.Parameters;

namespace Ninject.Web.Common.SelfHost
{
    public class NinjectSelfHostBootstrapper : IDisposable
    {
        readonly Func<IKernel> mCreateKernel;
        readonly HttpSelfHostConfiguration mConfiguration;
        HttpSelfHostServer mServer;

        public NinjectSelfHostBootstrapper(Func<IKernel> createKernelCallback, HttpSelfHostConfiguration configuration)
        {
            mCreateKernel = createKernelCallback;
            mConfiguration = configuration;
        }

        public IKernel Kernel { get; private set; }

        /// <summary>Returns once the server is listening.</summary>
        public void Start()
        {
            Kernel = mCreateKernel();
            mConfiguration.DependencyResolver = new KernelDependencyResolver(Kernel);
            mServer = new HttpSelfHostServer(mConfiguration);
            mServer.OpenAsync().Wait();
        }

        public void Dispose()
        {
            mServer?.CloseAsync().Wait();
            mServer?.Dispose();
            mServer = null;
            Kernel?.Dispose();
            Kernel = null;
        }
    }

    /// <summary>Web API's resolver over the kernel: unbound services resolve to null.</summary>
    internal class KernelDependencyResolver : IDependencyResolver
    {
        readonly IKernel mKernel;

        public KernelDependencyResolver(IKernel kernel) { mKernel = kernel; }

        public object GetService(Type serviceType) =>
            mKernel.Resolve(mKernel.CreateRequest(serviceType, null, new IParameter[0], true, true)).SingleOrDefault();

        public IEnumerable<object> GetServices(Type serviceType) =>
            mKernel.Resolve(mKernel.CreateRequest(serviceType, null, new IParameter[0], true, false)).ToList();

        public IDependencyScope BeginScope() => this;

        public void Dispose() { }
    }
}
