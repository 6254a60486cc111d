// Stand-in for Ninject.Web.Common: the bootstrapper that holds the application's kernel, the
// request scope (one instance per HttpContext) and the HTTP modules that end it.
using System;
using System.Collections.Generic;
using System.Web;
using Ninject.Activation.Caching;
using Ninject.Syntax;

namespace Ninject.Web.Common
{
    /// <summary>Holds the one kernel of the application; every Bootstrapper sees the same one.</summary>
    public class Bootstrapper
    {
        static IKernel sKernel;

        public IKernel Kernel => sKernel;

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            if (sKernel != null)
                throw new InvalidOperationException("The bootstrapper has already been initialized.");
            sKernel = createKernelCallback();
        }

        public void ShutDown()
        {
            sKernel?.Dispose();
            sKernel = null;
        }
    }

    public static class RequestScopeExtensionMethod
    {
        /// <summary>One instance per web request; outside a request each resolve gets a new one.</summary>
        public static IBindingNamedWithOrOnSyntax<T> InRequestScope<T>(this IBindingInSyntax<T> syntax)
        {
            return syntax.InScope(ctx => HttpContext.Current);
        }
    }

    /// <summary>At the end of each request, lets go of the instances made for it.</summary>
    public sealed class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.EndRequest += (sender, e) => new Bootstrapper().Kernel?.Components.Get<ICache>().Clear(((HttpApplication)sender).Context);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Starts every HTTP module that the kernel has bindings for.</summary>
    public sealed class NinjectHttpModule : IHttpModule
    {
        readonly List<IHttpModule> mModules = new List<IHttpModule>();

        public void Init(HttpApplication application)
        {
            var kernel = new Bootstrapper().Kernel;
            if (kernel == null) return;
            mModules.AddRange(kernel.GetAll<IHttpModule>());
            foreach (var module in mModules) module.Init(application);
        }

        public void Dispose()
        {
            foreach (var module in mModules) module.Dispose();
            mModules.Clear();
        }
    }

    /// <summary>Injects the kernel's bindings into the application's [Inject] members.</summary>
    public sealed class HttpApplicationInitializationHttpModule : IHttpModule
    {
        readonly Func<IKernel> mLazyKernel;

        public HttpApplicationInitializationHttpModule(Func<IKernel> lazyKernel) { mLazyKernel = lazyKernel; }

        public void Init(HttpApplication application)
        {
            mLazyKernel()?.Inject(application);
        }

        public void Dispose()
        {
        }
    }
}
