using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DraleLio.Installer.Core.Actions;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.Utils;
using Xunit;

namespace jaltaRen.Tests.Installer
{
    /// <summary>
    /// The Elasticsearch home the installer finds from the service's ImagePath: the folder above the
    /// executable's folder.
    /// </summary>
    public class ElasticsearchPathTests
    {
        /// <summary>Answers an interface's calls by name.</summary>
        private sealed class Fake<T> : RealProxy
        {
            private readonly Func<string, object[], object> mAnswer;
            public Fake(Func<string, object[], object> answer) : base(typeof(T)) { mAnswer = answer; }
            public T Object => (T)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(mAnswer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void AQuotedServicePathWithSpacesGivesTheHomeAboveTheExecutable()
        {
            var registry = new Fake<IRegistryManager>((name, args) =>
                "\"/opt/Program Files/Elastic/bin/elasticsearch-service-x64.exe\" //RS//elasticsearch-service-x64");

            Assert.Equal("/opt/Program Files/Elastic",
                ConfigureElasticSearchTask.GetElasticPath(registry.Object, new FileAndDirectoryManager()));
        }
    }
}
