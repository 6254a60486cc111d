using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices.Notify;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.ProxyServices;
using JalreNo;
using JalreNo.Notifications;
using JalreNo.Notifications.Generated.Model;
using Ninject;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// The proxy's directory sync with sync read turned off in settings: it still watches the
    /// proxy's own cloud client, and it starts and stops like the other services.
    /// </summary>
    public class SyncServiceTests
    {
        private sealed class Fake<T> : RealProxy
        {
            public readonly ConcurrentQueue<Tuple<string, object[]>> Calls = new ConcurrentQueue<Tuple<string, object[]>>();
            private readonly Func<string, object[], object> mAnswer;
            public Fake(Func<string, object[], object> answer) : base(typeof(T)) { mAnswer = answer; }
            public T Object => (T)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Calls.Enqueue(Tuple.Create(call.MethodName, call.Args));
                return new ReturnMessage(mAnswer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public async Task WithSyncReadOffStartSubscribesToTheProxyClientAndStopEnds()
        {
            var settings = new ApplicationSettings { EnableSyncServiceRead = false, CloudlinkClientId = "proxy-client" };
            var settingsService = new Fake<IApplicationSettingsService>((name, args) => name == "GetSettings" ? settings : null);
            var notifications = new Fake<ICloudlinkNotificationsService>((name, args) =>
                name == "CreateClientSubscription"
                    ? Task.FromResult(new ProxySubscription { Subscription = new Subscription { SubscriptionId = "client-sub" } })
                    : name == "DeleteSubscription" ? (object)Task.FromResult(0) : null);

            var kernel = new StandardKernel();
            kernel.Bind<IApplicationSettingsService>().ToConstant(settingsService.Object);
            kernel.Bind<ICloudlinkNotificationsService>().ToConstant(notifications.Object);
            kernel.Bind<IAlarmManagerService>().To<AlarmManagerService>().InSingletonScope();

            var previous = NotificationsUtility.NotificationsService;
            NotificationsUtility.NotificationsService = new NotificationsService(new CloudLinkParams { url = "http://localhost", http = new JalreNo.Http() });
            try
            {
                var sync = new SyncService(kernel);

                var start = sync.Start();
                Assert.Same(start, await Task.WhenAny(start, Task.Delay(TimeSpan.FromSeconds(10))));
                await start;
                Assert.Contains(notifications.Calls, c => c.Item1 == "CreateClientSubscription" && (string)c.Item2[0] == "proxy-client");

                await sync.Stop();
                Assert.False(sync.IsRunning);
            }
            finally
            {
                NotificationsUtility.NotificationsService = previous;
            }
        }
    }
}
