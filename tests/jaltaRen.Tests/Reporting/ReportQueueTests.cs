using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.BAL.Client.ReportingServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Lookup;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Registry;
using Xunit;
using WcfConfiguration = jaltaRen.Framework.Common.WCF.Configuration;

namespace jaltaRen.Tests.Reporting
{
    [ServiceContract]
    public interface IAnyReportingCall
    {
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message Call(Message request);
    }

    /// <summary>
    /// Stands where the reporting service's net.tcp host stands: keeps each request's body, holds
    /// the first call until the test lets it go, and answers every call with a fault.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class HeldReportingHost : IAnyReportingCall
    {
        public readonly List<string> Bodies = new List<string>();
        public readonly ManualResetEvent Entered = new ManualResetEvent(false);
        public readonly ManualResetEvent Release = new ManualResetEvent(false);

        public Message Call(Message request)
        {
            lock (Bodies) Bodies.Add(request.GetReaderAtBodyContents().ReadOuterXml());
            Entered.Set();
            Release.WaitOne(TimeSpan.FromSeconds(30));
            throw new FaultException("not stored");
        }
    }

    /// <summary>
    /// Two pages of the web site in one process: one queues a report while the other's Update is
    /// waiting on the reporting service. The report queued meanwhile is not cleared with the
    /// other page's batch: the next Update sends it.
    /// </summary>
    public class ReportQueueTests
    {
        private const string cServer = "127.0.0.1";
        private const string cCommonKey = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";

        [Fact]
        public void AReportQueuedDuringAnUpdateGoesWithTheNextOne()
        {
            var late = SentLater(() => ReportCustomBusinessLinePerformanceByQueue.Add(ByQueue()),
                                 ReportCustomBusinessLinePerformanceByQueue.Update,
                                 () => { var r = ByQueue(); ReportCustomBusinessLinePerformanceByQueue.Add(r); return r.ReportUniqueID; });
            Assert.True(late.Item2.Contains(late.Item1.ToString()), "the report queued during the first Update was not sent by the next");
        }

        [Fact]
        public void ABenefitAndProviderReportQueuedDuringAnUpdateGoesWithTheNextOne()
        {
            var late = SentLater(() => ReportCustomBenefitAndProvider.Add(BenefitAndProvider()),
                                 ReportCustomBenefitAndProvider.Update,
                                 () => { var r = BenefitAndProvider(); ReportCustomBenefitAndProvider.Add(r); return r.ReportUniqueID; });
            Assert.True(late.Item2.Contains(late.Item1.ToString()), "the report queued during the first Update was not sent by the next");
        }

        private static ReportCustomBusinessLinePerformanceByQueue ByQueue()
        {
            return new ReportCustomBusinessLinePerformanceByQueue
            {
                StartDate = new DateTime(2024, 5, 1),
                EndDate = new DateTime(2024, 5, 1),
                QueueGroup = Guid.NewGuid(),
                Team = Guid.NewGuid(),
                UserKey = Guid.NewGuid(),
                LowTimeIntervalKey = TimeIntervals._0800_0815,
                HighTimeIntervalKey = TimeIntervals._1700_1715,
                IncludeDataForMon = true
            };
        }

        private static ReportCustomBenefitAndProvider BenefitAndProvider()
        {
            return new ReportCustomBenefitAndProvider
            {
                StartDate = new DateTime(2024, 5, 1),
                EndDate = new DateTime(2024, 5, 7),
                QueueBenefitKey = Guid.NewGuid(),
                QueueProviderKey = Guid.NewGuid(),
                UserKey = Guid.NewGuid(),
                LowTimeIntervalKey = TimeIntervals._0800_0815,
                HighTimeIntervalKey = TimeIntervals._1700_1715,
                IncludeDataForMon = true
            };
        }

        /// <summary>
        /// Queues a report and starts its Update; while the service holds that call, queues another
        /// from a second thread; then runs Update again. Returns the second report's id and the body
        /// of the last request the service got.
        /// </summary>
        private static Tuple<Guid, string> SentLater(Action addFirst, Action update, Func<Guid> addLate)
        {
            // The program's reporting factory reads the services URL from the registry.
            RegistryKey common = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, cCommonKey);
            object previousUrl = common.GetValue("EnterpriseServicesUrl");
            common.SetValue("EnterpriseServicesUrl", "http://" + cServer + "/ZENVAFENWeb/");
            // With no security host the login ends ServerUnavailable and keeps the server address.
            Authentication.Instance.LoginProcess(cServer);

            var service = new HeldReportingHost();
            var host = new ServiceHost(service);
            host.AddServiceEndpoint(typeof(IAnyReportingCall), WcfConfiguration.GetBinding<NetTcpBinding>(),
                                    ProxyHelper.GetBaseWCFTcpAddress() + "/EnterpriseReportingService");
            host.Open();
            try
            {
                addFirst();
                Task first = Task.Run(update);
                Assert.True(service.Entered.WaitOne(TimeSpan.FromSeconds(30)), "the first Update never reached the service");

                Task<Guid> late = Task.Run(addLate);
                // A queue that waits for the first Update to end lets this wait run out.
                late.Wait(TimeSpan.FromSeconds(1));
                service.Release.Set();
                Assert.IsType<FaultException>(Record.Exception(() => first.Wait()).InnerException);
                Guid lateId = late.Result;

                Assert.IsType<FaultException>(Record.Exception(update));
                lock (service.Bodies) return Tuple.Create(lateId, service.Bodies[service.Bodies.Count - 1]);
            }
            finally
            {
                host.Abort();
                if (previousUrl == null) common.DeleteValue("EnterpriseServicesUrl", false);
                else common.SetValue("EnterpriseServicesUrl", previousUrl);
            }
        }
    }
}
