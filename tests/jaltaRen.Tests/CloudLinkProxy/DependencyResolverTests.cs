using System;
using System.Globalization;
using System.Linq;
using System.Web.Http.Dependencies;
using Ninject;
using Xunit;
using ProxyResolver = CloudLinkProxy.App_Start.NinjectDependencyResolver;
using MccwaResolver = jaltaRen.MCCWA.App_Start.NinjectDependencyResolver;
using StorageResolver = Storage.App_Start.NinjectDependencyResolver;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// The Web API dependency resolvers over a Ninject kernel: asked for all services of a type,
    /// they return every binding.
    /// </summary>
    public class DependencyResolverTests
    {
        [Theory]
        [InlineData(typeof(ProxyResolver))]
        [InlineData(typeof(MccwaResolver))]
        [InlineData(typeof(StorageResolver))]
        public void AllServicesOfATypeBoundTwiceAreReturned(Type resolverType)
        {
            var kernel = new StandardKernel();
            kernel.Bind<IFormatProvider>().ToConstant(CultureInfo.InvariantCulture);
            kernel.Bind<IFormatProvider>().ToConstant(NumberFormatInfo.InvariantInfo);
            var resolver = (IDependencyResolver)Activator.CreateInstance(resolverType, kernel);

            Assert.Equal(2, resolver.GetServices(typeof(IFormatProvider)).Count());
        }
    }
}
